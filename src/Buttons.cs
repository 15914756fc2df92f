/*
 * Holds the UI button handlers for in-level and menu screens: scene changes, the hint panel, and
 * calls into Android activity methods. Restart shows an interstitial only on every third call.
 * Levels and Next show one on every call. Scene loads switch on the loading overlay first.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Buttons : MonoBehaviour {
    public GameObject loading;
    public GameObject hint;
    public GameObject swipe;
    /// <summary>
    /// Static, so the restart count survives the scene reload that Restart itself triggers.
    /// </summary>
    static int levelCounter = 0;

    public void Restart()
    {
        levelCounter++;
        // For example, the third and sixth restarts call the interstitial, and the others skip it.
        if (levelCounter % 3 == 0) {
            var jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            var jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("interstitialADShow");

        }

        loading.SetActive (true);
        // Reloads the current scene by its build index.
        Application.LoadLevel (Application.loadedLevel);
    }

    public void Menu()
    {
        loading.SetActive(true);
        Application.LoadLevel("menu");

    }

    public void Levels()
    {
        var jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        var jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("interstitialADShow");

        loading.SetActive(true);
        Application.LoadLevel("levels");

    }

    public void Next()
    {
        var jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        var jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("interstitialADShow");

        loading.SetActive(true);
        // Loads the next scene by build index, so level scenes must sit in order in the build
        // settings.
        Application.LoadLevel(Application.loadedLevel + 1);
    }

    public void Hint()
    {
        // Hint and Close swap visibility, so the swipe area and the hint panel are never shown
        // together.
        swipe.SetActive(false);
        hint.SetActive(true);
        hint.GetComponent<Animation>().Play("hint");
    }

    public void Close()
    {
        swipe.SetActive(true);
        hint.SetActive(false);
    }

    public void JumpToLeisure()
    {
        var jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        var jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("jumpToLeisure");

    }

    public void Pay()
    {
        var jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        var jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("doPay");

    }

    public void Exit()
    {
        var jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        var jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("exit");

    }
    public void Test()
    {
        var jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        var jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("interstitialADShow");
    }
}
