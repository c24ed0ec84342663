// A plain stand-in for the Unity engine: the values and services that the game's scripts call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine;

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 operator *(Vector3 v, float d) => new(v.x * d, v.y * d, v.z * d);
    public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
}

public record struct Vector2(float x, float y);

public struct Quaternion
{
    public static Quaternion identity => new();
}

public record struct Color(float r, float g, float b)
{
    public static Color blue => new(0, 0, 1);
    public static Color red => new(1, 0, 0);
    public static Color white => new(1, 1, 1);
    public static Color green => new(0, 1, 0);
    public static Color black => new(0, 0, 0);
    public static Color magenta => new(1, 0, 1);
    public static Color gray => new(0.5f, 0.5f, 0.5f);
}

public static class Mathf
{
    public static float Clamp(float value, float min, float max) => Math.Max(min, Math.Min(max, value));
}

public static class Random
{
    static readonly System.Random generator = new();

    // Both ends included.
    public static float Range(float minInclusive, float maxInclusive) => minInclusive + (maxInclusive - minInclusive) * (float)(generator.Next(int.MaxValue) / (double)(int.MaxValue - 1));

    public static int Range(int minInclusive, int maxExclusive) => generator.Next(minInclusive, maxExclusive);
}

// A 16:9 screen.
public static class Screen
{
    public static int width => 1920;
    public static int height => 1080;
}

public static class Time
{
    // The fixed frame, in Update as in FixedUpdate.
    public static float deltaTime => 0.02f;
}

public enum KeyCode { Space, LeftArrow, RightArrow, UpArrow, DownArrow }

// The keys that the host holds, with no smoothing of the axes.
public static class Input
{
    public static bool GetKey(KeyCode key) => Engine.Held.Contains(key);

    public static float GetAxis(string axisName) => axisName == "Horizontal" ? Axis(KeyCode.RightArrow, KeyCode.LeftArrow) : Axis(KeyCode.UpArrow, KeyCode.DownArrow);

    static float Axis(KeyCode positive, KeyCode negative) => (GetKey(positive) ? 1 : 0) - (GetKey(negative) ? 1 : 0);
}

// Kept in a small file in the user's application-data folder, so it survives a restart.
public static class PlayerPrefs
{
    static string FilePath => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.Create), "unity-stand-in.prefs");

    // Read once; HighScore asks every frame.
    static Dictionary<string, int> prefs;

    static Dictionary<string, int> Load() => prefs ??= File.Exists(FilePath) ? File.ReadAllLines(FilePath).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new();

    public static int GetInt(string key, int defaultValue) => Load().TryGetValue(key, out int value) ? value : defaultValue;

    public static void SetInt(string key, int value)
    {
        var prefs = Load();
        prefs[key] = value;
        File.WriteAllLines(FilePath, prefs.Select(p => p.Key + "=" + p.Value));
    }
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public static class Application
{
    // Stops the frame loop.
    public static void Quit() => Engine.HasQuit = true;
}

public record WaitForSecondsRealtime(float time);
