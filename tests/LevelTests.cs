/*
 * Plays level scenes through the Game harness and checks what they print, save and show: the goal
 * countdown and completion, star ratings kept in PlayerPrefs, interstitials on every third finish
 * or restart, the collider optimizer, level progress, the level buttons and the hint flow. Most
 * tests start from PlayLevel, which wipes the save and the reached level before loading scene 1,
 * so earlier tests leave nothing behind. Screen text is checked with Game.InOrder, which lets
 * other output sit between the expected lines.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Collider2DOptimization;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
    /// <summary>
    /// Only the output of the given lines is returned, because Play clears the captured screen
    /// before playing them; the load's own 0.1 s wait has already passed.
    /// </summary>
    static string PlayLevel(params string[] lines)
    {
        Game.Fresh();
        Game.Load("1");
        return Game.Play(lines);
    }

    static Transform Canvas => GameObject.Find("Canvas").transform;

    [Fact]
    public void BoxInTheGoalFinishesTheLevel()
    {
        // Waiting 4.5 s is enough for the 3, 2, 1 countdown to run out and the level to complete,
        // and the lines must appear in this order.
        var screen = PlayLevel("enter Goal box", "wait 4.5");
        Game.InOrder(screen, "Countdown : 3", "Countdown : 2", "Countdown : 1", "Timer: 4", "hidden Canvas/Swipe", "shown Canvas/Complete\n");
        // Completion saves the next level as 2 at once, but the stars for level index 0 are still
        // 0 here and are written only after one more second, when the timer has stopped printing.
        Assert.Equal(2, PlayerPrefs.GetInt("level"));
        Assert.Equal(0, PlayerPrefs.GetInt("0"));
        Assert.DoesNotContain("Timer", Game.Play("wait 1"));
        Assert.Equal(3, PlayerPrefs.GetInt("0"));
        // A finish with no strokes earns three stars, matching the saved value of 3.
        Assert.True(GameObject.Find("Canvas/Complete/Star 3"));
    }

    [Fact]
    public void StarsFollowTheStrokesAndTheBestIsKept()
    {
        // Each Traip_up call on Massive counts as one stroke; the scene is reloaded without Fresh,
        // so stars saved by earlier finishes in this test are kept.
        string Finish(int strokes)
        {
            var lines = new List<string>();
            for (int i = 0; i < strokes; i++)
                lines.Add("call Massive Traip_up");
            Game.Load("1");
            return Game.Play(lines.Concat(new[] { "enter Goal box", "wait 6" }).ToArray());
        }
        Game.Fresh();
        // Three strokes earn one star: Star 2 is absent and 1 is saved.
        Assert.DoesNotContain("Star 2", Finish(3));
        Assert.Equal(1, PlayerPrefs.GetInt("0"));
        // Two strokes earn fewer than three stars, and a later three-stroke finish must not lower
        // the saved best, which stays at 2.
        Assert.DoesNotContain("Star 3", Finish(2));
        Finish(3);
        Assert.Equal(2, PlayerPrefs.GetInt("0"));
    }

    [Fact]
    public void EveryThirdFinishShowsAVideoInterstitial()
    {
        // Three separately reset finishes are joined so that exactly one video interstitial across
        // them can be counted.
        var screen = "";
        for (int i = 0; i < 3; i++)
            screen += PlayLevel("enter Goal box", "wait 4.5");
        Assert.Single(Regex.Matches(screen, "interstitialVideoShow"));
    }

    [Fact]
    public void BoxLeavingTheGoalResetsTheCountdown()
    {
        // Leaving at 2.5 s, partway through the countdown, recolours the goal and hides the
        // countdown, and re-entering shows it again starting from 3.
        var screen = PlayLevel("enter Goal box", "wait 2.5", "leave Goal box", "enter Goal box", "wait 1.5");
        Game.InOrder(screen, "Countdown : 2", "colour Goal: Color { r = 1, g = 1", "hidden Canvas/Countdown ", "shown Canvas/Countdown ", "Countdown : 3");
        // Leaving at 3.5 s, just before the countdown would end, prevents completion, so the saved
        // level stays at 1.
        Assert.DoesNotContain("Complete", PlayLevel("enter Goal box", "wait 3.5", "leave Goal box", "wait 2"));
        Assert.Equal(1, PlayerPrefs.GetInt("level"));
    }

    [Fact]
    public void ColliderPathIsReducedAndRestored()
    {
        PlayLevel();
        var goal = GameObject.Find("Goal");
        var collider = goal.GetComponent<PolygonCollider2D>();
        // With the scene's tolerance the goal's path has 4 points; tolerance 0 plus OnValidate
        // brings back the full 5-point path.
        Assert.Equal(4, collider.GetPath(0).Length);
        goal.GetComponent<PolygonColliderOptimizer>().tolerance = 0;
        goal.SendMessage("OnValidate");
        Assert.Equal(5, collider.GetPath(0).Length);

        // With tolerance 0.5, (1, 0.6) lies 0.6 from the line between the ends and is kept,
        // splitting the path; (2, 0.1) then lies about 0.19 from the line from (1, 0.6) to (3, 0)
        // and is dropped.
        var bent = new List<Vector2> { new Vector2(0, 0), new Vector2(1, 0.6f), new Vector2(2, 0.1f), new Vector2(3, 0) };
        Assert.Equal(new[] { bent[0], bent[1], bent[3] }, ShapeOptimizationHelper.DouglasPeuckerReduction(bent, 0.5));
    }

    [Fact]
    public void ProgressFollowsTheLevelReached()
    {
        // After two strokes in scene 2 on a fresh save, max_ind, the saved level and Massive's i
        // all end at 2.
        Game.Fresh();
        Game.Load("2");
        Game.Play("wait 0.1", "call Massive Traip_up", "call Massive Traip_up");
        Assert.Equal(2, LevelManager.max_ind);
        Assert.Equal(2, PlayerPrefs.GetInt("level"));
        Assert.Equal(2, GameObject.Find("Massive").GetComponent<Massive>().i);
    }

    [Fact]
    public void MaxLevelSkipsOtherScenesAndFErasesTheSave()
    {
        // Loading levels after scene 2 must print no exception and leaves MaxLevel.level at 2; the
        // F key then erases the save, consent flag included.
        Game.Load("2");
        Assert.DoesNotContain("Exception", Game.Load("levels"));
        Assert.Equal(2, MaxLevel.level);
        PlayerPrefs.SetInt("AgreePrivate", 1);
        Game.Play("key F");
        Assert.Equal(0, PlayerPrefs.GetInt("AgreePrivate"));
    }

    [Fact]
    public void LevelTextsAreSetOnLoad()
    {
        PlayLevel();
        // The countdown object's name ends with a space, so the lookups must keep it.
        var message = Canvas.Find("Hint/Fon/Message").GetComponent<Text>();
        Assert.Equal(("观看视频获取提示？", FontStyle.Bold), (message.text, message.fontStyle));
        Assert.Equal(FontStyle.Bold, Canvas.Find("Complete/Complete/Lines").GetComponent<Text>().fontStyle);
        Assert.NotNull(Canvas.Find("Countdown ").GetComponent<Outline>());
    }

    [Fact]
    public void LevelButtonsCallTheActivityAndLoadScenes()
    {
        // The waits let the scene loads started by Next, Menu and Levels print before the next
        // call.
        var screen = PlayLevel("call Canvas Hint", "call Canvas Close", "call Canvas JumpToLeisure", "call Canvas Pay",
            "call Canvas Exit", "call Canvas Test", "call Canvas Next", "wait 0.1", "call Canvas Menu", "wait 0.1",
            "call Canvas Levels", "wait 0.1");
        Game.InOrder(screen, "hidden Canvas/Swipe", "shown Canvas/Hint", "play hint on Canvas/Hint", "shown Canvas/Swipe",
            "hidden Canvas/Hint", "jumpToLeisure()", "doPay()", "exit()", "interstitialADShow()", "interstitialADShow()",
            "shown Canvas/Loading", "scene 2", "shown Canvas/Loading", "scene menu", "interstitialADShow()", "scene levels");
    }

    [Fact]
    public void EveryThirdRestartShowsAnInterstitial()
    {
        // Each of the three restarts reloads scene 1, but only one of them shows an interstitial.
        var screen = PlayLevel("call Canvas Restart", "wait 0.1", "call Canvas Restart", "wait 0.1", "call Canvas Restart", "wait 0.1");
        Assert.Single(Regex.Matches(screen, "interstitialADShow"));
        Assert.Equal(3, Regex.Matches(screen, "scene 1").Count);
    }

    [Fact]
    public void HintByVideo()
    {
        // Warn shows the download error text, Show restores the prompt and starts the rewarded
        // video, and ShowHint false swaps the message for its error panel.
        var screen = PlayLevel("call Canvas Hint", "wait 0.1", "call Canvas/Hint/Fon/Message/Button Warn",
            "call Canvas/Hint/Fon/Message/Button (1) Show", "call Canvas/Hint ShowHint false");
        Game.InOrder(screen, "text Canvas/Hint/Fon/Message: 下载视频出错", "text Canvas/Hint/Fon/Message: 观看视频获取提示？",
            "starRewardViedeoActivity()", "hidden Canvas/Hint/Fon/Message", "shown Canvas/Hint/Fon/Message Error");
        // Reward reveals the hint and removes the error panel.
        Game.Play("call Canvas/Hint Reward");
        Assert.True(GameObject.Find("Canvas/Hint/Fon/Hint") && !GameObject.Find("Canvas/Hint/Fon/Message Error"));
    }

    [Fact]
    public void BackKeyClosesTheHint()
    {
        PlayLevel("call Canvas Hint");
        Assert.True(GameObject.Find("Canvas/Hint"));
        Game.Play("key Escape");
        Assert.False(GameObject.Find("Canvas/Hint"));
    }

    [Fact]
    public void AdCounterCountsLevelLoadsToThree()
    {
        // Starting from 1, one level load raises the counter to 2 and the next wraps it to 0.
        Show_Ad.counter = 1;
        PlayLevel();
        Assert.Equal(2, Show_Ad.counter);
        Game.Load("1");
        Assert.Equal(0, Show_Ad.counter);
    }
}
