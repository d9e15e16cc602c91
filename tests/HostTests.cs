/*
 * Runs the program's entry point twice with console output captured, checking the start-up path up
 * to the boss and that a second launch reuses the saved guest.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class HostTests
{
    /// <summary>
    /// Resets the engine loop, Config and PlayerPrefs so each run acts as a fresh launch; the
    /// finally block restores the console even when the assert on Main throws.
    /// </summary>
    static string Run()
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            EngineLoop.Reset();
            Config.Reload();
            PlayerPrefs.Reload();
            Assert.Equal(0, Program.Main());
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    [Fact]
    public void TheStartRunsFromTheIntroToTheBossAndASecondRunUsesTheSavedGuest()
    {
        // One fresh data path, shared by both runs, is what lets the second run find the saved
        // guest.
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "host-tests", Guid.NewGuid().ToString("N"));
        string first = Run();
        foreach (string line in new[] { "[Host] Guest login pressed", "[Intro] Lobby opened on Borealis", "[Host] First hero chosen: Aria", "[Host] Town entered: 3 heroes", "[BGM] BGM_A_StoryDungeon", "Sky Garden: Storm Lord appears", "[Host] The boss appeared 2.0 s after the start" })
        {
            Assert.Contains(line, first);
        }

        string second = Run();
        Assert.DoesNotContain("Guest login pressed", second);
        Assert.Contains("[Host] The boss appeared", second);
    }
}
