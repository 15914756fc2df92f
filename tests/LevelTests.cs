using System.Collections.Generic;
using Collider2DOptimization;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelTests
{
    static string PlayLevel(params string[] lines)
    {
        Game.Play();
        Game.Fresh();
        SceneManager.LoadScene("1");
        return Game.Play(lines);
    }

    [Fact]
    public void BoxInTheGoalFinishesTheLevel()
    {
        var screen = PlayLevel("wait 0.5", "enter Goal box", "wait 4.5");
        Assert.Matches("Countdown : 3(.|\n)*Countdown : 2(.|\n)*Countdown : 1(.|\n)*shown Canvas/Complete\n", screen);
        Assert.Equal(2, PlayerPrefs.GetInt("level"));
        Assert.Equal(0, PlayerPrefs.GetInt("0"));
        Game.Play("wait 1");
        Assert.Equal(3, PlayerPrefs.GetInt("0"));
        Assert.True(GameObject.Find("Canvas/Complete/Star 3"));
    }

    [Fact]
    public void ColliderPathIsReducedAndRestored()
    {
        PlayLevel("wait 0.1");
        var goal = GameObject.Find("Goal");
        var collider = goal.GetComponent<PolygonCollider2D>();
        Assert.Equal(4, collider.GetPath(0).Length);
        goal.GetComponent<PolygonColliderOptimizer>().tolerance = 0;
        goal.SendMessage("OnValidate");
        Assert.Equal(5, collider.GetPath(0).Length);

        var bent = new List<Vector2> { new Vector2(0, 0), new Vector2(1, 0.6f), new Vector2(2, 0.1f), new Vector2(3, 0) };
        Assert.Equal(new[] { bent[0], bent[1], bent[3] }, ShapeOptimizationHelper.DouglasPeuckerReduction(bent, 0.5));
    }
}
