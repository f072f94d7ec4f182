using System;
using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the host does, in a fresh data folder (or a given one, for a restart), and
/// runs the host's commands.
/// </summary>
public class Play
{
    public readonly string folder;

    public Play(string folder = null)
    {
        this.folder = folder ?? Path.Combine(Path.GetTempPath(), "snowboard-tests", Guid.NewGuid().ToString());
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", this.folder);
        Analytics.events.Clear();
        Store.pays = false;
        Program.Start();
    }

    public static GameData data
    {
        get { return GameData.instance; }
    }

    public static GameObject Find(string name)
    {
        return GameObject.Find(name);
    }

    /// <summary>Play from the menu, then the finger down in the middle: the rider goes straight.</summary>
    public string Ride()
    {
        return Do("click ButtonPlay", "wait 1.5", "touch 540 960");
    }

    /// <summary>Steers hard to the side until the avalanche catches the rider; the score screen shows.</summary>
    public string Die()
    {
        return Do("touch 1080 960", "wait 5");
    }

    public string Do(params string[] commands)
    {
        StringWriter output = new StringWriter();
        foreach (string command in commands)
            Commands.Run(command, output);
        return output.ToString();
    }
}
