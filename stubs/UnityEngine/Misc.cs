// Stand-in for the Unity engine (not Unity itself): time, screen, saved settings, logging, sound and art.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        internal static double now, real;
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float time => (float)now;
        public static float realtimeSinceStartup => (float)real;
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1024;
        public static int height { get; private set; } = 768;

        /// <summary>
        /// The fullscreen argument is ignored in this stub, while Unity also switches full-screen
        /// mode.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }

        internal static void Reset() => SetResolution(1024, 768, false);
    }

    // Kept in a file (PLAYERPREFS_PATH, else in the user's local data folder) so that they last from one run to the next.
    public static class PlayerPrefs
    {
        static string FilePath => Environment.GetEnvironmentVariable("PLAYERPREFS_PATH")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-stand-in", "PlayerPrefs.txt");

        static Dictionary<string, int> Load()
        {
            Dictionary<string, int> prefs = new Dictionary<string, int>();
            if (File.Exists(FilePath))
                foreach (string line in File.ReadAllLines(FilePath))
                {
                    string[] parts = line.Split('\t');
                    if (parts.Length == 2 && int.TryParse(parts[1], out int value)) prefs[parts[0]] = value;
                }
            return prefs;
        }

        static void Save(Dictionary<string, int> prefs)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
            List<string> lines = new List<string>();
            foreach (var pair in prefs) lines.Add(pair.Key + "\t" + pair.Value);
            File.WriteAllLines(FilePath, lines);
        }

        public static bool HasKey(string key) => Load().ContainsKey(key);
        public static int GetInt(string key, int defaultValue = 0) => Load().TryGetValue(key, out int value) ? value : defaultValue;

        /// <summary>
        /// Each SetInt rewrites the file at once in this stub; Unity keeps changes in memory until
        /// PlayerPrefs.Save or quit.
        /// </summary>
        public static void SetInt(string key, int value)
        {
            Dictionary<string, int> prefs = Load();
            prefs[key] = value;
            Save(prefs);
        }

        public static void DeleteAll() => Save(new Dictionary<string, int>());
    }

    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Debug
    {
        public static void Log(object message) => Write(message, LogType.Log);
        public static void LogError(object message) => Write(message, LogType.Error);
        internal static void LogException(Exception e) => Write(e, LogType.Exception);

        static void Write(object message, LogType type)
        {
            Console.Error.WriteLine(message);
            Application.Raise(message?.ToString(), type);
        }
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        public static event Action quitting;

        /// <summary>
        /// Quit only raises quitting in this stub and the process keeps running, unlike a Unity
        /// player, which exits.
        /// </summary>
        public static void Quit() => quitting?.Invoke();

        /// <summary>
        /// The stack trace passed to listeners is always empty here, unlike Unity, which passes the
        /// call stack for errors and exceptions.
        /// </summary>
        internal static void Raise(string condition, LogType type) => logMessageReceived?.Invoke(condition, "", type);

        internal static void Reset()
        {
            logMessageReceived = null;
            quitting = null;
        }
    }

    // There is no sound: a source that is not looping plays a blank clip of one second.
    public class AudioSource : Behaviour
    {
        public bool loop;
        [NonSerialized] bool playing;
        [NonSerialized] double startedAt;

        public void Play()
        {
            playing = true;
            startedAt = Time.real;
        }

        public void Stop() => playing = false;

        public bool isPlaying => playing && (loop || Time.real - startedAt < 1);
    }

    // Blank art: a sprite is only its name.
    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
        public float fillAmount = 1;
        public RectTransform rectTransform => (RectTransform)transform;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }
}
