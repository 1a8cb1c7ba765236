// Stand-in for the Unity engine, not Unity's code: values, time, input, the application and
// PlayerPrefs, with only the members that the scripts call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        /// <summary>
        /// Unity prints each part with a fixed number of decimals; this prints each float in its
        /// default form, such as (0, 0.1, 0).
        /// </summary>
        public override string ToString() => $"({x}, {y}, {z})";
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public override string ToString() => $"RGBA({r}, {g}, {b}, {a})";
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float time => (float)Engine.now;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.keyDown == key;
    }

    public static class Application
    {
        public static void LoadLevel(string name) => SceneManager.LoadScene(name);

        public static void OpenURL(string url) => Console.WriteLine("url: " + url);

        public static void Quit()
        {
            Console.WriteLine("quit");
            // Unity's Quit closes the player; here it only prints quit and sets the flag that
            // stops Engine.Run and Program's loop.
            Engine.quit = true;
        }
    }

    /// <summary>Values in memory, kept as key=value lines in PlayerPrefs.txt in the working folder.</summary>
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var value) ? value : defaultValue;

        public static void SetInt(string key, int value) => values[key] = value;

        public static void Save() => File.WriteAllLines(FileName, values.Select(p => p.Key + "=" + p.Value));

        /// <summary>The host's start: what the last run saved, or nothing on a fresh install.</summary>
        public static void Load()
        {
            values.Clear();
            if (!File.Exists(FileName)) return;
            foreach (var line in File.ReadAllLines(FileName))
            {
                var i = line.LastIndexOf('=');
                values[line.Substring(0, i)] = int.Parse(line.Substring(i + 1));
            }
        }
    }
}
