// Stand-in for Unity's engine (UnityEngine): time, touch input, screen, saved preferences, the log,
// and Social, which stands in for Google Play Games and records what is reported to it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time;
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended
    }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    /// <summary>One finger, put down, moved and lifted by the host.</summary>
    public static class Input
    {
        internal static readonly List<Touch> touches = new List<Touch>();

        public static int touchCount
        {
            get { return touches.Count; }
        }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }

        /// <summary>Puts the finger down at a pixel, or moves it there.</summary>
        public static void SetTouch(Vector2 position)
        {
            if (touches.Count == 0 || touches[0].phase == TouchPhase.Ended)
            {
                touches.Clear();
                touches.Add(new Touch { position = position, phase = TouchPhase.Began });
            }
            else if (touches[0].position != position)
                touches[0] = new Touch { position = position, phase = touches[0].phase == TouchPhase.Began ? TouchPhase.Began : TouchPhase.Moved };
        }

        public static void Lift()
        {
            if (touches.Count > 0)
                touches[0] = new Touch { position = touches[0].position, phase = TouchPhase.Ended };
        }

        internal static void NextFrame()
        {
            if (touches.Count > 0 && touches[0].phase == TouchPhase.Ended)
                touches.Clear();
            else if (touches.Count > 0)
                touches[0] = new Touch { position = touches[0].position, phase = TouchPhase.Stationary };
        }
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed at 1080 by 1920 here, where Unity reports the real screen or window
        /// size.
        /// </summary>
        public static int width
        {
            get { return 1080; }
        }

        public static int height
        {
            get { return 1920; }
        }
    }

    public static class Application
    {
        /// <summary>The folder named by the PERSISTENT_DATA_PATH environment variable.</summary>
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "snowboard");
                Directory.CreateDirectory(path);
                return path;
            }
        }
    }

    /// <summary>Kept in the file PlayerPrefs.txt of the persistent data folder.</summary>
    public static class PlayerPrefs
    {
        internal static string loadedFrom;
        private static Dictionary<string, int> _values;

        private static string file
        {
            get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); }
        }

        private static Dictionary<string, int> values
        {
            get
            {
                if (loadedFrom != file)
                {
                    loadedFrom = file;
                    _values = File.Exists(file)
                        ? File.ReadAllLines(file).Select(line => line.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
                        : new Dictionary<string, int>();
                }
                return _values;
            }
        }

        public static int GetInt(string key)
        {
            return values.TryGetValue(key, out int value) ? value : 0;
        }

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        /// <summary>
        /// The file is written at once on each change, where Unity keeps changes in memory until
        /// Save or quitting.
        /// </summary>
        public static void SetInt(string key, int value)
        {
            if (HasKey(key) && values[key] == value)
                return;
            values[key] = value;
            Save();
        }

        public static void Save()
        {
            File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
        }
    }

    /// <summary>Writes to Player.log in the persistent data folder, as Unity's player log.</summary>
    public static class Debug
    {
        public static void Log(object message)
        {
            File.AppendAllText(Path.Combine(Application.persistentDataPath, "Player.log"), message + Environment.NewLine);
        }

        public static void LogException(Exception exception)
        {
            Log(exception);
        }
    }

    public static class Social
    {
        /// <summary>What reached the service: each achievement once, and every score.</summary>
        public static readonly List<string> reports = new List<string>();

        /// <summary>
        /// The callback is told success at once, unlike Google Play Games, which answers later and
        /// can fail.
        /// </summary>
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            string report = "achievement " + achievementID;
            if (!reports.Contains(report))
                reports.Add(report);
            callback(true);
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            reports.Add("score " + board + " " + score);
            callback(true);
        }
    }
}
