// Stand-in for the Unity engine, not the engine: scene loading, saved preferences, resources,
// mouse input and the console.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Application
    {
        /// <summary>
        /// -1 until set, as in Unity.
        /// </summary>
        public static int targetFrameRate = -1;

        public static void LoadLevel(int index)
        {
            Load(index, null, false);
        }

        public static AsyncOperation LoadLevelAsync(int index)
        {
            Load(index, null, false);
            return new AsyncOperation();
        }

        public static AsyncOperation LoadLevelAdditiveAsync(string name)
        {
            Load(-1, name, true);
            return new AsyncOperation();
        }

        /// <summary>
        /// Loads at once: a load that is not additive first destroys every object that
        /// DontDestroyOnLoad did not keep.
        /// </summary>
        private static void Load(int index, string name, bool additive)
        {
            if (!additive)
            {
                foreach (var gameObject in GameObject.Scene.Where(o => o.transform.parent == null && !o.kept).ToList())
                {
                    gameObject.DestroyHierarchy();
                }
            }
            Engine.LoadScene(index, name);
        }
    }

    /// <summary>
    /// Scenes load at once here, so every operation is done.
    /// </summary>
    public class AsyncOperation
    {
        public bool isDone { get { return true; } }
    }

    /// <summary>
    /// Kept in PlayerPrefs.txt in the working folder, one "key=value" a line, so that a second
    /// start reads what the first saved.
    /// </summary>
    public static class PlayerPrefs
    {
        private const string FileName = "PlayerPrefs.txt";

        private static Dictionary<string, int> Read()
        {
            return File.Exists(FileName)
                ? File.ReadAllLines(FileName).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
                : new Dictionary<string, int>();
        }

        public static bool HasKey(string key)
        {
            return Read().ContainsKey(key);
        }

        public static int GetInt(string key)
        {
            int value;
            return Read().TryGetValue(key, out value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            var prefs = Read();
            prefs[key] = value;
            File.WriteAllLines(FileName, prefs.Select(p => p.Key + "=" + p.Value));
        }

        public static void DeleteAll()
        {
            File.Delete(FileName);
        }
    }

    /// <summary>
    /// The host puts prefabs and sprites here by path, as the project's Resources folders hold them.
    /// </summary>
    public static class Resources
    {
        internal static readonly List<KeyValuePair<string, Object>> Assets = new List<KeyValuePair<string, Object>>();

        public static void Add(string path, Object asset)
        {
            var gameObject = asset as GameObject;
            if (gameObject != null)
            {
                gameObject.MakeAsset();
            }
            Assets.Add(new KeyValuePair<string, Object>(path, asset));
        }

        public static T Load<T>(string path) where T : Object
        {
            return Assets.Where(a => a.Key == path).Select(a => a.Value).OfType<T>().FirstOrDefault();
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            return Assets.Where(a => a.Key.StartsWith(path + "/")).Select(a => a.Value).OfType<T>().ToArray();
        }
    }

    public static class Input
    {
        /// <summary>
        /// In pixels; the host sets it.
        /// </summary>
        public static Vector3 mousePosition { get; set; }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + message);
        }
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class HideInInspector : Attribute
    {
    }
}
