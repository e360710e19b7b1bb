// Stand-in for the Unity engine: time, chance, logging, the application, input, JSON and web requests,
// as the game's scripts call them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>The frame's step, scaled by timeScale.</summary>
        public static float deltaTime { get; internal set; }

        public static float timeScale = 1f;

        public static float fixedDeltaTime = 0.02f;
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        public static void InitState(int seed)
        {
            generator = new System.Random(seed);
        }

        /// <summary>From min to max, max excluded (unless equal), bounds in either order.</summary>
        public static int Range(int min, int max)
        {
            if (min < max)
            {
                return generator.Next(min, max);
            }
            return min - generator.Next(0, min - max);
        }

        /// <summary>From min to max, both included, bounds in either order.</summary>
        public static float Range(float min, float max)
        {
            return min + (float)(generator.Next() / (double)(int.MaxValue - 1)) * (max - min);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        static string dataPath = Path.Combine(Path.GetTempPath(), "unity-stand-in-data");

        /// <summary>The addresses asked for with OpenURL; nothing is opened here.</summary>
        public static readonly List<string> openedURLs = new List<string>();

        public static bool quitRequested;

        /// <summary>A folder that exists; a host or test may point it elsewhere.</summary>
        public static string persistentDataPath
        {
            get
            {
                Directory.CreateDirectory(dataPath);
                return dataPath;
            }
            set { dataPath = value; }
        }

        public static void OpenURL(string url)
        {
            openedURLs.Add(url);
            Console.WriteLine("OpenURL " + url);
        }

        public static void Quit()
        {
            quitRequested = true;
            Console.WriteLine("Quit");
        }
    }

    public static class Input
    {
        /// <summary>Whether the screen (the left mouse button) is held, as a host sets it.</summary>
        public static bool pressed;

        public static bool GetMouseButton(int button)
        {
            return button == 0 && pressed;
        }
    }

    /// <summary>Public fields of [Serializable] classes to and from JSON, handed on to System.Text.Json.</summary>
    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj)
        {
            return JsonSerializer.Serialize(obj, obj.GetType(), options);
        }

        /// <summary>No text, as a missing line reads, gives null.</summary>
        public static T FromJson<T>(string json)
        {
            return string.IsNullOrEmpty(json) ? default(T) : JsonSerializer.Deserialize<T>(json, options);
        }
    }

    /// <summary>A request that reads file addresses. This machine has no network and no application
    /// for other schemes (fb://, http://), so those end with an error.</summary>
    public class WWW
    {
        public WWW(string url)
        {
            Uri uri;
            if (Uri.TryCreate(url, UriKind.Absolute, out uri) && uri.IsFile)
            {
                try
                {
                    text = File.ReadAllText(uri.LocalPath);
                }
                catch (IOException e)
                {
                    error = e.Message;
                }
            }
            else
            {
                error = "Cannot open " + url + ": no network and no application for this address";
            }
            isDone = true;
        }

        public string text { get; private set; }

        public string error { get; private set; }

        public bool isDone { get; private set; }
    }
}
