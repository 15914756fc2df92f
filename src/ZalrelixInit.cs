using UnityEngine;

public class ZalrelixInit : MonoBehaviour
{
    /// <summary>
    /// Static, so the initialisation runs once per process even when this scene is loaded again.
    /// </summary>
    private static bool _inited = false;
    // Use this for initialization
    void Start()
    {
        if (!_inited)
        {
            // Zalrelix is initialised before AdsManager, which also starts analytics.
            Zalrelix.Instance.Init();
            AdsManager.AdInstance = new JavaAd();
            AdsManager.Instance.Init();

            _inited = true;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ExitGame()
    {
        var jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        var jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("exit");
    }
}
