/*
 * Stand-ins for Unity's Time, Input, Application, PlayerPrefs, Debug and LayerMask: only the
 * members the scripts call. PlayerPrefs keeps its values in a file under persistentDataPath, a
 * setting, so that the saved values outlive the program and each test or try has its own folder.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// PlayerPrefs reads its file again whenever persistentDataPath differs from the path it last
    /// loaded.
    /// </summary>
    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
        public static float time { get { return (float)Engine.now; } }
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool GetButtonDown(string buttonName) { return Engine.ButtonsDown.Contains(buttonName); }
    }

    public static class Application
    {
        public static string persistentDataPath = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "runner");

        public static int loadedLevel { get { return Engine.SceneIndex; } }
        public static string loadedLevelName { get { return Engine.SceneName; } }

        public static void LoadLevel(string name) { Engine.RequestLoad(name); }
        public static void LoadLevel(int index) { Engine.RequestLoad(index); }
        public static void LoadLevelAsync(string name) { Engine.RequestLoad(name); }

        public static void Quit()
        {
            Engine.HasQuit = true;
            Engine.Print("quit");
        }

        public static void OpenURL(string url) { Engine.Print("url " + url); }

        /// <summary>Writes a blank placeholder image where the engine would write the capture, at the end of the frame.</summary>
        public static void CaptureScreenshot(string filename)
        {
            string path = Path.Combine(persistentDataPath, filename);
            Engine.EndOfFrame += () =>
            {
                Directory.CreateDirectory(persistentDataPath);
                File.WriteAllBytes(path, new byte[0]);
                Engine.Print("screenshot " + path);
            };
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, float> values;
        static string loadedFrom;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "prefs.txt"); } }

        static Dictionary<string, float> Values
        {
            get
            {
                if (loadedFrom == FilePath) return values;
                loadedFrom = FilePath;
                values = File.Exists(FilePath)
                    ? File.ReadAllLines(FilePath).Select(l => l.Split('=')).ToDictionary(p => p[0], p => float.Parse(p[1], CultureInfo.InvariantCulture))
                    : new Dictionary<string, float>();
                return values;
            }
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        /// <summary>
        /// Ints and floats share one float table here, so GetInt truncates a float key and GetFloat
        /// reads an int key, while Unity keeps the two types apart.
        /// </summary>
        public static void SetInt(string key, int value) { Values[key] = value; }
        public static int GetInt(string key) { return Values.TryGetValue(key, out float v) ? (int)v : 0; }
        public static void SetFloat(string key, float value) { Values[key] = value; }
        public static float GetFloat(string key) { return Values.TryGetValue(key, out float v) ? v : 0; }

        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(FilePath, Values.Select(p => p.Key + "=" + p.Value.ToString("R", CultureInfo.InvariantCulture)));
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Print("log " + message); }
    }

    public struct LayerMask
    {
        static readonly List<string> names = new List<string> { "Default" };

        public static int NameToLayer(string layerName)
        {
            // An unknown name is added as a new layer, where Unity returns -1; only Default has a
            // fixed index.
            if (!names.Contains(layerName)) names.Add(layerName);
            return names.IndexOf(layerName);
        }

        public static int GetMask(params string[] layerNames) { return layerNames.Aggregate(0, (m, n) => m | 1 << NameToLayer(n)); }
    }
}
