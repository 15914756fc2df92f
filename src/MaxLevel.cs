/*
 * Tracks the current level number from the scene name and keeps LevelManager.max_ind at least that
 * high. It persists across scenes and rechecks every frame.
 */
using UnityEngine;
using System;

public class MaxLevel : MonoBehaviour
{
    public int maxlevel;
    public static int level;

    string sceneName;

    void Awake()
    {
        DontDestroyOnLoad(this);
    }

    void Update()
    {
        // The F key wipes all saved progress and consent.
        if(Input.GetKeyDown(KeyCode.F))
        {
            PlayerPrefs.DeleteAll();
        }

        maxlevel = LevelManager.max_ind;
        sceneName = Application.loadedLevelName;
        // Only scenes whose names start with a digit count as levels, so scene "12" sets level to
        // 12. Menu scenes keep the last value.
        if (Char.IsNumber(sceneName[0]))
        {
            level = Convert.ToInt32(sceneName);
        }

        if (LevelManager.max_ind < level)
            LevelManager.max_ind = level;
    }

}
