using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game through the host, on saved values of its own, and drives it with the
/// host's commands; the printed output is what a user would read.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly string prefs = Path.GetTempFileName();
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected GameTest()
    {
        Console.SetOut(output);
        Restart();
    }

    /// <summary>A new start of the game's process on the same saved values; returns what it printed.</summary>
    protected string Restart()
    {
        int from = output.GetStringBuilder().Length;
        StaticVariables.isLS = false;
        MyAdsManager._discountVisitCounted = false;
        AdIDs.CurrentDownloadGame = 1;
        AppStore.Pays = false;
        Host.Boot(prefs);
        return output.ToString().Substring(from);
    }

    /// <summary>Runs the commands and returns what they printed.</summary>
    protected string Run(params string[] commands)
    {
        int from = output.GetStringBuilder().Length;
        foreach (string command in commands) Host.Execute(command);
        return output.ToString().Substring(from);
    }

    /// <summary>Closes the Splash ad and waits until the menu takes input.</summary>
    protected string ToMenu() => Run("MenuAdHandler.Close", "wait 4");

    protected static bool Active(string name) => GameObject.Find(name);
    protected static string TextOf(string name) => GameObject.Find(name).GetComponent<Text>().text;

    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete(prefs);
    }
}
