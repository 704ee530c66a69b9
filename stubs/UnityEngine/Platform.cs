// Stand-in for the Unity engine (UnityEngine): the device and platform services the scripts call.
// PlayerPrefs are kept in a file in the working folder; the rest prints what it would do.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";

        /// <summary>Read from the file on each call, so a restart sees what was saved.</summary>
        static Dictionary<string, int> Values()
        {
            return File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
        }

        static void Write(Dictionary<string, int> values) { File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value)); }
        public static int GetInt(string key, int defaultValue = 0) { return Values().TryGetValue(key, out var v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { var v = Values(); v[key] = value; Write(v); }
        public static void DeleteAll() { Write(new Dictionary<string, int>()); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Application
    {
        public static string version { get { return "1.0"; } }
        public static bool quitRequested;
        public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
        public static void Quit() { Console.WriteLine("Application.Quit"); quitRequested = true; }
    }

    public static class Handheld
    {
        public static void Vibrate() { Console.WriteLine("Vibrate"); }
    }

    public static class Resources
    {
        /// <summary>Missing art: a blank placeholder object with that name.</summary>
        public static Object Load(string path) { return Engine.Prefab(new GameObject(path)); }
    }
}
