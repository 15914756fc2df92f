/// <summary>
/// An ad network that AdsManager forwards its requests to.
/// </summary>
public interface IAd
{
    void Init();
    void ShowRewardAd(string placeId);
    void ShowStaticIntersAd(string placeId);
    void ShowVideoIntersAd(string placeId);
}
