/*
 * Checks the ad path by the text the stubs print. Start-up creates AdsManager and Zalrelix(Clone),
 * and the Android bridge receives reward and interstitial calls. A later reward request takes the
 * callback from an earlier one. With AdsManager.AdInstance cleared, each of three requests prints
 * the no-instance notice and nothing reaches the activity.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class AdsTests
{
    [Fact]
    public void StartUpMakesTheSingletonsAndHandsOnTheJavaAd()
    {
        Assert.Contains("analytics started: key " + UmengConfig.UmengAppId + ", channel " + UmengConfig.ChannelName, Game.StartUp);
        Assert.True(GameObject.Find("AdsManager") && GameObject.Find("Zalrelix(Clone)"));
        Game.Play();
        AdsManager.Instance.ShowRewardAd(success => { });
        Assert.Contains("android currentActivity.showRewardVideo()", Game.Screen);
        Assert.DoesNotContain("analytics started", Game.Load("start"));
        // wait 0.1 runs 5 frames, and the asserted order puts the exit line before the menu scene.
        Game.InOrder(Game.Play("call Init ExitGame", "call Init LoadMenuScene", "wait 0.1"), "currentActivity.exit()", "scene menu");
    }

    [Fact]
    public void OnlyTheLatestCallbackGetsTheReward()
    {
        bool? first = null, latest = null;
        AdsManager.Instance.ShowRewardAd(success => first = success);
        AdsManager.Instance.ShowRewardAd(success => latest = success);
        Game.Play("call AdsManager RewardVideoCallback 1");
        // After the text 1, the latest callback receives true and the first receives nothing.
        Assert.Equal((null, true), (first, latest));
        Game.Play("call AdsManager RewardVideoCallback 0");
        // The text 0 turns the latest result into false.
        Assert.False(latest);
    }

    [Fact]
    public void InterstitialsCallTheActivityAndNeedAnAdInstance()
    {
        Game.Play();
        AdsManager.Instance.ShowStaticIntersAd();
        AdsManager.Instance.ShowVideoIntersAd();
        Assert.Equal(2, Regex.Matches(Game.Screen, "currentActivity.showInterstitial\\(\\)").Count);
        var ad = AdsManager.AdInstance;
        AdsManager.AdInstance = null;
        try
        {
            Game.Play();
            AdsManager.Instance.ShowRewardAd(success => { });
            AdsManager.Instance.ShowStaticIntersAd();
            AdsManager.Instance.ShowVideoIntersAd();
            Assert.Equal(3, Regex.Matches(Game.Screen, "dev:no AdInstance").Count);
            Assert.DoesNotContain("currentActivity", Game.Screen);
        }
        finally { AdsManager.AdInstance = ad; }
    }
}
