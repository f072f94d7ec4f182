// Stand-in for the analytics service that the game's tracker reports to: it records each event
// and writes it to the log.
using System.Collections.Generic;
using UnityEngine;

public static class Analytics
{
    public static readonly List<string> events = new List<string>();

    public static void LogEvent(string category, string action, long value)
    {
        string line = category + "/" + action + " " + value;
        events.Add(line);
        Debug.Log("Analytics " + line);
    }
}
