// Stand-in for the Unity engine, not the engine itself: levels, time, saved preferences and
// resources shipped in the build output.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        /// <summary>The level replaces the scene at the end of the frame.</summary>
        public static void LoadLevel(int index) => Engine.pending = index;
        public static void LoadLevel(string name) => Engine.pending = Engine.levels.FindIndex(l => l.name == name);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public class WaitForSeconds
    {
        public WaitForSeconds(float seconds)
        {
        }
    }

    /// <summary>Preferences kept in a file of the working folder, read back at the next start.</summary>
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";

        static readonly Dictionary<string, string> values = File.Exists(FileName)
            ? File.ReadAllLines(FileName).Select(l => l.Split('\t', 2)).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();

        public static string GetString(string key) => values.GetValueOrDefault(key, "");
        public static void SetString(string key, string value) => values[key] = value;
        public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out string value) ? int.Parse(value) : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value.ToString();
        public static void DeleteAll() => values.Clear();
        public static void Save() => File.WriteAllLines(FileName, values.Select(p => p.Key + "\t" + p.Value));
    }

    public static class Resources
    {
        /// <summary>The texture Resources/name.png beside the program, or null when there is none.</summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
            if (!File.Exists(file))
                return null;
            // A PNG's IHDR chunk holds the width and height as big-endian ints at bytes 16 and 20.
            byte[] png = File.ReadAllBytes(file);
            return new Texture2D(BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16)), BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(20))) { name = path };
        }
    }
}
