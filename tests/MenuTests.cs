/*
 * Drives the menu and level-select scenes through the Game harness: the privacy consent dialog and
 * how the saved AgreePrivate flag changes what Open and Play do, the privacy link, stars and
 * unlocked buttons on level select, the mirrored scrollbar and the back key. Menu resets the save
 * and can set consent before loading, so each test starts from a known PlayerPrefs state.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    static string Menu(bool agreed)
    {
        Game.Fresh();
        if (agreed)
            PlayerPrefs.SetInt("AgreePrivate", 1);
        return Game.Load("menu");
    }

    static bool Shown(string path) => GameObject.Find(path);

    [Fact]
    public void PrivacyDialogAsksForConsent()
    {
        // Without consent the dialog opens on load with Agree and Refuse but no Exit, and
        // ClickTerm and ClickPrivate each show their page while hiding the other.
        Game.InOrder(Menu(false), "shown Canvas/Private");
        Assert.True(Shown("Canvas/Private/Agree") && Shown("Canvas/Private/Refuse") && !Shown("Canvas/Private/Exit"));
        Game.InOrder(Game.Play("call Canvas/Private ClickTerm", "call Canvas/Private ClickPrivate"), "hidden Canvas/Private/Privacy",
            "shown Canvas/Private/Terms", "shown Canvas/Private/Privacy", "hidden Canvas/Private/Terms");
        // Agreeing saves the flag as 1 and closes the dialog.
        Game.Play("call Canvas/Private/Agree Agree");
        Assert.Equal(1, PlayerPrefs.GetInt("AgreePrivate"));
        Assert.False(Shown("Canvas/Private"));
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void ConsentDecidesWhatOpenAndPlayDo(bool agreed)
    {
        Menu(agreed);
        var dialog = GameObject.Find("Canvas").transform.Find("Private").gameObject;
        // The dialog is hidden first so Open must show it again: Agree appears only without
        // consent and Exit only with it.
        dialog.SetActive(false);
        Game.Play("call Canvas Open");
        Assert.Equal((true, !agreed, agreed), (Shown("Canvas/Private"), Shown("Canvas/Private/Agree"), Shown("Canvas/Private/Exit")));
        // Play loads scene 1 behind the loading screen only with consent; without it the dialog
        // opens instead.
        dialog.SetActive(false);
        var screen = Game.Play("call Canvas/Play Load", "wait 0.1");
        Assert.Equal((agreed, agreed, !agreed), (screen.Contains("shown Canvas/Loading"), screen.Contains("scene 1"), dialog.activeInHierarchy));
    }

    [Fact]
    public void LinkOpensItsUrl()
    {
        Menu(true);
        Assert.Contains("open https://example.com/privacy", Game.Play("call Canvas/Link OpenUrl"));
    }

    [Fact]
    public void LevelSelectShowsStarsAndUnlocksReachedLevels()
    {
        Game.Fresh();
        // Stars are saved per level index from 0, and a saved level of 1 leaves only the Level 1
        // button enabled, so calling Load on Level 2 never reaches scene 2.
        PlayerPrefs.SetInt("0", 3);
        PlayerPrefs.SetInt("1", 2);
        PlayerPrefs.SetInt("level", 1);
        Game.InOrder(Game.Load("levels"), "text Canvas/Level 1/Stars: 3", "text Canvas/Level 2/Stars: 2", "sprite Canvas/Level 1: active");
        Assert.True(GameObject.Find("Canvas/Level 1").GetComponent<Button>().enabled);
        Assert.False(GameObject.Find("Canvas/Level 2").GetComponent<Button>().enabled);
        PlayerPrefs.SetInt("AgreePrivate", 1);
        var screen = Game.Play("call Canvas/Level 2 Load", "wait 0.1", "call Canvas/Level 1 Load", "wait 0.1");
        Assert.Equal((false, true), (screen.Contains("scene 2"), screen.Contains("scene 1")));
    }

    [Fact]
    public void ScrollbarMirrorFollowsItsScrollbar()
    {
        Game.Load("levels");
        // The mirror takes the new value only after a frame passes.
        GameObject.Find("Canvas/Scrollbar").GetComponent<Scrollbar>().value = 0.7f;
        Game.Play("wait 0.1");
        Assert.Equal(0.7f, GameObject.Find("Canvas/Scrollbar Mirror").GetComponent<Scrollbar>().value);
    }

    [Fact]
    public void BackKeyLeavesTheLevelSelectAndExitsTheMenu()
    {
        Game.Load("levels");
        // The first Escape returns to the menu; a second one there calls exit on the Android
        // activity.
        Assert.Contains("scene menu", Game.Play("key Escape", "wait 0.1"));
        Assert.Contains("android currentActivity.exit()", Game.Play("key Escape"));
    }
}
