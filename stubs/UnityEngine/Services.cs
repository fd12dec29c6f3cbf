// Stand-in for Unity's static services (not a rebuild): time, saved prefs, touches, the application and the sign-in service.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace UnityEngine
{
    /// <summary>
    /// Nothing here advances on its own, unlike Unity, where these values move every frame; only
    /// code inside this assembly can set them, apart from timeScale.
    /// </summary>
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
        public static int frameCount { get; internal set; }
        public static float timeScale { get; set; } = 1;

        internal static void Reset() => (deltaTime, time, realtimeSinceStartup, frameCount, timeScale) = (0, 0, 0, 0, 1);
    }

    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value ?? "";
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteAll() => values.Clear();

        // One line per key: type (i, f or s), key and value, tab-separated; \ tab and newline escaped.
        public static void Save(string path)
        {
            IEnumerable<string> lines = values.OrderBy(p => p.Key, StringComparer.Ordinal).Select(p =>
                (p.Value is int ? "i" : p.Value is float ? "f" : "s") + "\t" + Escape(p.Key) + "\t"
                + Escape(Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
            File.WriteAllLines(path, lines);
        }

        public static void Load(string path)
        {
            string[] lines = File.Exists(path) ? File.ReadAllLines(path) : new string[0];
            foreach (string[] parts in lines.Select(line => line.Split('\t')).Where(parts => parts.Length == 3))
            {
                string key = Unescape(parts[1]), value = Unescape(parts[2]);
                values[key] = parts[0] == "i" ? (object)int.Parse(value, CultureInfo.InvariantCulture)
                    : parts[0] == "f" ? float.Parse(value, CultureInfo.InvariantCulture) : value;
            }
        }

        private static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");

        private static string Unescape(string s) => Regex.Replace(s, @"\\(.)", m => m.Groups[1].Value switch { "t" => "\t", "n" => "\n", "r" => "\r", string c => c });
    }

    public struct Touch
    {
        public Vector2 position;
    }

    public static class Input
    {
        public static Touch[] touches { get; set; } = new Touch[0];
        public static int touchCount => touches.Length;
    }

    public static class Application
    {
        public static bool isQuitting { get; internal set; }

        /// <summary>
        /// Prints the URL instead of opening it, as Unity does.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("open url: " + url);

        public static void Quit()
        {
            // Only prints and records the quit, where Unity closes the player.
            Console.WriteLine("quit");
            isQuitting = true;
        }
    }

    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    // The sign-in service: it signs in at once and keeps what was reported.
    public static class Social
    {
        private class LocalUser : ILocalUser
        {
            public bool authenticated { get; private set; }

            /// <summary>
            /// Signs in at once and always reports success, unlike Unity, whose result comes from
            /// the active social platform.
            /// </summary>
            public void Authenticate(Action<bool> callback)
            {
                authenticated = true;
                Console.WriteLine("signed in");
                callback?.Invoke(true);
            }
        }

        public static readonly Dictionary<string, long> bestScores = new Dictionary<string, long>();
        public static readonly Dictionary<string, double> achievementProgress = new Dictionary<string, double>();
        public static ILocalUser localUser { get; private set; } = new LocalUser();

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            bestScores[board] = bestScores.TryGetValue(board, out long best) ? Math.Max(best, score) : score;
            callback?.Invoke(true);
        }

        public static void ReportProgress(string achievementId, double progress, Action<bool> callback)
        {
            achievementProgress[achievementId] = progress;
            callback?.Invoke(true);
        }

        public static void ShowLeaderboardUI() => Console.WriteLine("leaderboard: " + string.Join(", ", bestScores.OrderBy(p => p.Key, StringComparer.Ordinal).Select(p => p.Key + " " + p.Value)));
        public static void ShowAchievementsUI() => Console.WriteLine("achievements: " + string.Join(", ", achievementProgress.Keys.OrderBy(k => k, StringComparer.Ordinal)));

        internal static void Reset()
        {
            bestScores.Clear();
            achievementProgress.Clear();
            localUser = new LocalUser();
        }
    }
}
