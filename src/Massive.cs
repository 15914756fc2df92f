/*
 * Saves level progress shortly after a scene starts. When a level scene loads, it rewrites dialog
 * and completion-screen labels to Chinese text and restyles them. The label code expects a Canvas
 * with a child carrying Hint and children named "Complete" and "Countdown " (with a trailing
 * space).
 */
using UnityEngine;
using UnityEngine.UI;

public class Massive : MonoBehaviour {
    public GameObject[] trail;
    public int i;

    public GameObject thislevel;

    /// <summary>
    /// Refreshes the array of objects tagged "trail" and counts how many times this was called.
    /// </summary>
    public void Traip_up()
    {
        trail = GameObject.FindGameObjectsWithTag("trail");
        i++;
    }

    void Start()
    {
        // Progress is saved only in scenes that contain a spawned "ThisLevel" prefab instance.
        thislevel = GameObject.Find("ThisLevel(Clone)");

        // The 0.1 s delay lets several frames run first, including MaxLevel.Update, which can
        // raise max_ind, before the value is written.
        Invoke("Save", 0.1f);
    }

    public void Save()
    {
        if (thislevel != null)
        {
            PlayerPrefs.SetInt("level", LevelManager.max_ind);

        }
    }

    void OnLevelWasLoaded(int level)
    {
        Debug.Log("dev:OnLevelWasLoaded");
        var canvas = GameObject.Find("Canvas").transform;
        Hint hint = null;
        // Takes the first direct Canvas child that has a Hint component.
        foreach (Transform child in canvas){
            hint = child.GetComponent<Hint>();
            if (hint) break;
        }

        var trans = hint.transform;
        var complete = canvas.Find("Complete");
        var countdown = canvas.Find("Countdown ");
        // Adds a pale outline to the countdown text.
        countdown.gameObject.AddComponent<Outline>().effectColor = new Color(1f,233f / 255,233f / 255,1f);

        trans.Find("Fon/Message").GetComponent<Text>().text = "观看视频获取提示？";
        trans.Find("Fon/Message Error").GetComponent<Text>().text = "下载视频出错，请检查网络连接";
        trans.Find("Fon/Message/Button/Text").GetComponent<Text>().text = "否";
        trans.Find("Fon/Message/Button (1)/Text").GetComponent<Text>().text = "是";
        complete.Find("Complete/Text").GetComponent<Text>().text = "  恭喜过关！";
        // Moves the title down 4 units each time this runs.
        complete.Find("Complete/Text").localPosition -= new Vector3(0, 4, 0);
        complete.Find("Complete/Time").GetComponent<Text>().text = "时间:";
        complete.Find("Complete/Lines").GetComponent<Text>().text = "笔划:";
        trans.Find("Fon/Message").GetComponent<Text>().fontStyle = FontStyle.Bold;
        trans.Find("Fon/Message Error").GetComponent<Text>().fontStyle = FontStyle.Bold;
        trans.Find("Fon/Message/Button/Text").GetComponent<Text>().fontStyle = FontStyle.Bold;
        trans.Find("Fon/Message/Button (1)/Text").GetComponent<Text>().fontStyle = FontStyle.Bold;
        complete.Find("Complete/Text").GetComponent<Text>().fontStyle = FontStyle.Bold;
        complete.Find("Complete/Time").GetComponent<Text>().fontStyle = FontStyle.Bold;
        complete.Find("Complete/Lines").GetComponent<Text>().fontStyle = FontStyle.Bold;
    }
}
