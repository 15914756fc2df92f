/*
 * Builds the level-select screen from saved progress: star counts per level and how many level
 * buttons are unlocked.
 */
using UnityEngine;
using System;

public class LevelManager : MonoBehaviour
{
    public GameObject[] levels;
    public static int[] stars = new int[100];
    public static int ind;
    public static int max_ind;
    public UnityEngine.UI.Text[] _stars;
    public Sprite activebutton;

    void Start()
    {
        for(int i=0;i<stars.Length;i++)
        {
            // Stars for level index i live under the key i.ToString(); missing keys read as 0.
            stars[i] = PlayerPrefs.GetInt(i.ToString());
        }
        // With no saved "level" key this is 0, so no button is unlocked.
        max_ind = PlayerPrefs.GetInt("level");

        for ( int i =0; i< _stars.Length;i++ )
        {
            _stars[i].text = stars[i].ToString();
        }

        // Unlocks the first max_ind buttons, so levels must hold at least that many entries.
        for (int i = 0; i < max_ind; i++)
        {
            levels[i].GetComponent<UnityEngine.UI.Image>().sprite = activebutton;
            levels[i].GetComponent<UnityEngine.UI.Button>().enabled = true;
        }
    }

    void Update()
    {

    }


}
