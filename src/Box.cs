/*
 * Runs a level-completion countdown while this object overlaps a trigger tagged "box". On contact
 * it turns red and counts down once per second. Leaving the overlap cancels and resets everything.
 * If the overlap lasts, it shows the completion screen, may advance the saved level, and every
 * third completion calls an Android interstitial.
 */
using UnityEngine;
using UnityEngine.UI;

public class Box : MonoBehaviour
{
    public Text coutText;
    public GameObject complete;
    public Stars star;
    public GameObject swipe;
    /// <summary>
    /// Countdown start value, restored on every exit.
    /// </summary>
    int time = 4;

    void OnTriggerEnter2D(Collider2D other)
    {

        if (other.tag == "box")
        {
            GetComponent<SpriteRenderer>().color = Color.red;
            // With time starting at 4, ticks show 3, 2, 1; at 1 the timer stops and ComleteActive
            // follows one second later, about four seconds after contact.
            InvokeRepeating("RunTimer", 1.0f, 1.0f);
            coutText.gameObject.SetActive(true);
            Debug.Log(other);
        }
       
    }
    void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "box")
        {
            GetComponent<SpriteRenderer>().color = Color.white;
            CancelInvoke("RunTimer");
            // Also cancels a pending completion, so leaving during the last second prevents the
            // win.
            CancelInvoke("ComleteActive");
            time = 4;
            coutText.text = string.Empty;
            coutText.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Shared by all Box instances, so the every-third count spans levels and restarts.
    /// </summary>
    static int levelCounter = 0;

    void RunTimer()
    {


        time--;

        coutText.text = time.ToString();
        coutText.gameObject.GetComponent<Animation>().Play("numb");
        if (time < 2)
        {
            CancelInvoke("RunTimer");
            Invoke("ComleteActive", 1.0f );

        }
    }

    void ComleteActive()
    {

        swipe.SetActive(false);
        Timer.cancel = true;
        complete.SetActive(true);

        Time.timeScale = 1;
        int level = PlayerPrefs.GetInt("level", 1);
        // Advances the saved level only when the saved level equals the level being played, so
        // replaying an earlier level leaves progress unchanged.
        if(level == MaxLevel.level)
        {
            PlayerPrefs.SetInt("level", level = level + 1);
        }

        complete.GetComponent<Animation>().Play("complete");
        Invoke("Stars_Complete", 1.0f);
        levelCounter++;
        if (levelCounter % 3 == 0) {
            var jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            var jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("interstitialVideoShow");
        }

    }


    void Stars_Complete()
    {
        star.Star();
    }

    void ShowStaticIntersAd() {
        AdsManager.Instance.ShowStaticIntersAd();
    }

    void ShowVideoIntersAd() {
        AdsManager.Instance.ShowVideoIntersAd();
    }

}
