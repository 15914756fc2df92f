/*
 * Wraps an ad backend and the analytics SDK behind one scene-persistent object. Callers reach it
 * through Instance, which loads the "AdsManager" prefab from Resources if no copy exists yet. The
 * static AdInstance must be assigned before Init or any Show call, or those calls only log.
 * ShowRewardAd stores the caller's callback, and RewardVideoCallback later reports the outcome to
 * it.
 */
using UnityEngine;

public class AdsManager : MonoBehaviour
{
    /// <summary>
    /// Set by whichever comes first: the lazy getter or Start on a scene-placed copy.
    /// </summary>
    private static AdsManager _instance;
    public static IAd AdInstance;
    /// <summary>
    /// Static and single-slot, so each ShowRewardAd replaces the callback from the previous
    /// request.
    /// </summary>
    private static System.Action<bool> _rewardCallback;

    public static AdsManager Instance
    {
        get
        {
            if (_instance == null)
            {
                // Requires a prefab named "AdsManager" under a Resources folder whose root has
                // this component.
                _instance = (Instantiate(Resources.Load("AdsManager")) as GameObject).GetComponent<AdsManager>();
                _instance.name = "AdsManager";
            }
            return _instance;
        }
    }

    private void Start()
    {
        _instance = this;
        // Keeps the manager, and so its callback handling, alive across scene loads.
        DontDestroyOnLoad(gameObject);
    }

    public void Init()
    {
        print("dev:UmengAppId=" + UmengConfig.UmengAppId + " ChannelName=" + UmengConfig.ChannelName);
        Umeng.Analytics.StartWithAppKeyAndChannelId(UmengConfig.UmengAppId, UmengConfig.ChannelName);

        if (AdInstance != null)
            AdInstance.Init();
    }

    public void ShowRewardAd(System.Action<bool> callback)
    {
        print("dev:AdsManager ShowRewardVideo");
        _rewardCallback = callback;
        if (AdInstance != null)
            AdInstance.ShowRewardAd(string.Empty);
        else
            print("dev:no AdInstance");
    }

    public void ShowStaticIntersAd()
    {
        print("dev:AdsManager ShowStaticIntersAd");
        if (AdInstance != null)
            AdInstance.ShowStaticIntersAd(string.Empty);
        else
            print("dev:no AdInstance");
    }

    public void ShowVideoIntersAd()
    {
        print("dev:AdsManager ShowVideoIntersAd");
        if (AdInstance != null)
            AdInstance.ShowVideoIntersAd(string.Empty);
        else
            print("dev:no AdInstance");
    }

    /// <summary>
    /// Maps the string result to a bool: "1" (also the default) gives true, and any other text such
    /// as "0" gives false. The stored callback is not cleared, so a second call fires it again.
    /// </summary>
    public void RewardVideoCallback(string argStr = "1")
    {
        print("dev:AdsManager RewardVideoCallback success=" + argStr);
        var isSuccess = argStr == "1";
        if (_rewardCallback != null)
            _rewardCallback(isSuccess);
    }
}
