// Stand-in for the Unity engine (UnityEngine): Time, PlayerPrefs (ints kept in memory), Input, Debug,
// Application, Social with a leaderboard that keeps the scores reported, and Gizmos that keep the
// cubes drawn. What they keep is for the host to read.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in this dictionary for the run, unlike Unity, which saves PlayerPrefs
        /// between runs.
        /// </summary>
        internal static readonly Dictionary<string, int> prefs = new Dictionary<string, int>();

        public static int GetInt(string key) => prefs.TryGetValue(key, out var v) ? v : 0;
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static bool HasKey(string key) => prefs.ContainsKey(key);

        public static void DeleteAll()
        {
            Console.WriteLine("[PlayerPrefs] DeleteAll");
            prefs.Clear();
        }
    }

    public enum KeyCode { R, LeftArrow, RightArrow }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => StandIn.Engine.pressed.Contains(key);
        public static bool GetKeyUp(KeyCode key) => StandIn.Engine.released.Contains(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine("[Log] " + message);
        public static void LogError(object message) => Console.WriteLine("[Error] " + message);
    }

    public static class Application
    {
        public static readonly List<string> openedURLs = new List<string>();

        /// <summary>
        /// Nothing opens here, unlike Unity, which hands the URL to the system; the URL is only
        /// logged and kept.
        /// </summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine("[Application] OpenURL " + url);
            openedURLs.Add(url);
        }
    }

    public static class Social
    {
        public static readonly Dictionary<string, List<long>> scores = new Dictionary<string, List<long>>();
        public static int leaderboardShown;

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Console.WriteLine($"[Social] ReportScore {score} to {board}");
            if (!scores.ContainsKey(board)) scores[board] = new List<long>();
            scores[board].Add(score);
            callback(true);
        }

        public static void ShowLeaderboardUI()
        {
            Console.WriteLine("[Social] ShowLeaderboardUI");
            leaderboardShown++;
        }
    }

    public static class Gizmos
    {
        public static Matrix4x4 matrix = Matrix4x4.identity;
        public static Color color;
        public static readonly List<(Matrix4x4 matrix, Color color, Vector3 center, Vector3 size)> cubes =
            new List<(Matrix4x4, Color, Vector3, Vector3)>();

        public static void DrawCube(Vector3 center, Vector3 size)
        {
            Console.WriteLine($"[Gizmos] DrawCube {size}");
            cubes.Add((matrix, color, center, size));
        }
    }
}
