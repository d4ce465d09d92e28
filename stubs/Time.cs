// Stand-in for Unity: time, input and saved preferences.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine;

public static class Time
{
    public static float time, timeScale = 1, realtimeSinceStartup;
}

public static class Input
{
    public static float horizontal, vertical;
    public static bool leftClick;
    public static Vector3 mousePosition;

    public static float GetAxis(string axis) => axis == "Horizontal" ? horizontal : vertical;

    public static bool GetMouseButtonDown(int button) => button == 0 && leftClick;
}

public static class PlayerPrefs
{
    static string path;
    static Dictionary<string, int> values;

    public static void Load(string file) {
        path = file;
        values = File.Exists(file) ? File.ReadLines(file).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1])) : new();
    }

    public static bool HasKey(string key) => values.ContainsKey(key);

    public static int GetInt(string key) => values[key];

    public static void SetInt(string key, int value) => values[key] = value;

    public static void Save() => File.WriteAllLines(path, values.Select(pair => pair.Key + "=" + pair.Value));
}
