/*
 * Drives the host through each kind of command and checks its answers, then restarts to show that
 * saved values outlive the process.
 */
using UnityEngine;
using Xunit;

/// <summary>The start: the host's scenes, commands and saved values.</summary>
public class HostTests : GameTest
{
    [Fact]
    public void HostBuildsItsScenesRunsTheirScriptsAndAnswersItsCommands()
    {
        string log = Run("show", "load LevelFail", "wait 0.5", "show", "prefs", "NoSuch.Button", "MenuHandler.OnButtonClick Play");
        Assert.Contains("Scene: Splash", log);
        Assert.Contains("Scene: LevelFail", log);
        Assert.Contains("TotalCash text \"0\"", log);
        Assert.Contains("LF_COUNT = 1", log);
        Assert.Contains("Unknown command: NoSuch.Button", log);
        Assert.Contains("No active MenuHandler", log);
        Assert.False(Host.Execute("quit"));

        // Restart reuses the same prefs file, so the failure counted by load LevelFail is still
        // saved.
        Restart();
        Assert.Equal(1, PlayerPrefs.GetInt("LF_COUNT"));
    }
}
