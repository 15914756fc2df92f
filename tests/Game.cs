using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The scripts keep static state, as in one game process: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The game started once, as the example starts it, with its screen captured.</summary>
static class Game
{
    static readonly StringWriter screen = new StringWriter();

    /// <summary>What start-up printed.</summary>
    public static string StartUp { get; }

    static Game()
    {
        Console.SetOut(screen);
        Program.Start();
        Host.Wait(0.5f);
        StartUp = screen.ToString();
    }

    /// <summary>What was printed since the last Play began.</summary>
    public static string Screen => screen.ToString();

    /// <summary>Forgets the saved data and the highest level reached, as on a fresh install.</summary>
    public static void Fresh()
    {
        PlayerPrefs.DeleteAll();
        LevelManager.max_ind = 0;
    }

    /// <summary>Plays the example's input lines and returns what they printed.</summary>
    public static string Play(params string[] lines)
    {
        screen.GetStringBuilder().Clear();
        foreach (var line in lines)
            Program.Play(line);
        return Screen;
    }

    /// <summary>Loads the scene and lets its first frames pass; returns what they printed.</summary>
    public static string Load(string scene)
    {
        SceneManager.LoadScene(scene);
        return Play("wait 0.1");
    }

    /// <summary>Fails unless each text appears on the screen after the one before it.</summary>
    public static void InOrder(string screen, params string[] lines)
    {
        int at = 0;
        foreach (var line in lines)
        {
            at = screen.IndexOf(line, at);
            Assert.True(at >= 0, "not in order: " + line + "\n" + screen);
            at += line.Length;
        }
    }
}
