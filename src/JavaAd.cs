/*
 * Implements IAd by calling same-named methods on the current Android activity through
 * UnityPlayer. The place id is ignored, and both interstitial kinds call the same activity method.
 */
using UnityEngine;

public class JavaAd : IAd
{
    public static void CallCurrentActivityMethod(string methodName, params object[] args)
    {
        Debug.Log("dev:CallCurrentActivityMethod methodName=" + methodName + " args=" + args);
        var jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        var jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        // The args array is passed on as the Java call arguments; every caller here passes none.
        jo.Call(methodName, args);
    }

    public void Init()
    {
        // Only logs the concrete type name.
        Debug.Log("dev:current adInstance = " + GetType().Name);
    }


    public void ShowRewardAd(string placeId)
    {
        CallCurrentActivityMethod("showRewardVideo");
    }

    public void ShowStaticIntersAd(string placeId)
    {
        CallCurrentActivityMethod("showInterstitial");
    }

    public void ShowVideoIntersAd(string placeId)
    {
        CallCurrentActivityMethod("showInterstitial");
    }
}
