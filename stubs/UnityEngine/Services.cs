// Stand-in for the Unity engine's services: time, application, saved prefs, input, logging, resources, quality, screen and immediate GUI.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public enum KeyCode { UpArrow, Escape }

    public enum RuntimePlatform { OSXEditor, Android }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
    }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.Android;
        public static int loadedLevel { get; internal set; }
        public static string loadedLevelName => SceneManager.scenes[loadedLevel].name;
        public static string openedURL { get; private set; }
        public static bool quit { get; private set; }

        public static void LoadLevel(string name)
        {
            SceneManager.LoadScene(name);
        }

        public static void LoadLevel(int index)
        {
            SceneManager.LoadScene(index);
        }

        public static void OpenURL(string url)
        {
            openedURL = url;
            Debug.Log("OpenURL " + url);
        }

        public static void Quit()
        {
            // Only sets the flag, whereas Unity's Quit closes the running player.
            quit = true;
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        static string path;

        public static void UseFile(string file)
        {
            path = file;
            values.Clear();
            if (File.Exists(file))
            {
                foreach (string[] pair in File.ReadAllLines(file).Select(l => l.Split('=')))
                {
                    values[pair[0]] = int.Parse(pair[1]);
                }
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
            // Rewrites the whole file on every set, whereas Unity keeps changes in memory until
            // PlayerPrefs.Save or quit.
            Save();
        }

        public static void DeleteAll()
        {
            values.Clear();
            Save();
        }

        static void Save()
        {
            if (path != null)
            {
                File.WriteAllLines(path, values.Select(p => p.Key + "=" + p.Value));
            }
        }
    }

    public static class Input
    {
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static readonly HashSet<int> mouseButtonsDown = new HashSet<int>();
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static Vector3 acceleration;

        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        public static bool GetMouseButtonDown(int button) => mouseButtonsDown.Contains(button);
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine("Error: " + message);
        }
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : Object, new()
        {
            // Always returns a new object named after the path, whereas Unity's Resources.Load
            // returns null when no asset is found there.
            return new T { name = path };
        }
    }

    public static class QualitySettings
    {
        public static int level { get; private set; }

        public static void SetQualityLevel(int index)
        {
            level = index;
        }
    }

    public static class Screen
    {
        public static int width = 800, height = 480;
    }

    public static class GUI
    {
        public static readonly List<string> drawn = new List<string>();

        public static void Box(Rect position, string text)
        {
            // Only records the text for tests to read; nothing is drawn.
            drawn.Add(text);
        }

        public static void Label(Rect position, string text)
        {
            drawn.Add(text);
        }
    }
}
