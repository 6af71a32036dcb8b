// Stand-in for the Unity engine's static services (Time, Screen, Application, Input, PlayerPrefs,
// Resources, Random, Debug, Handheld) and small types: written from what the game's scripts call.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static int frameCount { get; private set; }
        public static float timeScale = 1f;

        internal static void Advance()
        {
            frameCount++;
            // deltaTime is a fixed 1/60 s scaled by timeScale instead of the measured frame time
            // Unity gives, so runs repeat exactly.
            deltaTime = FrameLoop.FrameTime * timeScale;
            time += deltaTime;
        }

        internal static void Reset()
        {
            time = deltaTime = 0f;
            frameCount = 0;
            timeScale = 1f;
        }
    }

    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
        public static bool lockCursor;
    }

    public enum RuntimePlatform { Android, WindowsEditor }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.Android;
        public static int loadedLevel => FrameLoop.level;
        public static string loadedLevelName => FrameLoop.levelName;
        public static bool isLoadingLevel => FrameLoop.isLoading;

        public static void LoadLevel(int index) => FrameLoop.RequestLoad(index);
        public static void LoadLevel(string name) => FrameLoop.RequestLoad(name);
        /// <summary>
        /// Only logs the address, where Unity opens it.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("open " + url);
    }

    public enum KeyCode { Escape }

    public struct Touch
    {
        public Vector2 position;
    }

    /// <summary>A touch counts as the mouse too; presses, keys and axes last one frame.</summary>
    public static class Input
    {
        static bool touching;
        static KeyCode? key;
        static Vector2 axes;
        internal static bool pressed;
        internal static Vector2 pressPoint;

        public static Vector3 mousePosition { get; private set; }
        public static int touchCount => touching ? 1 : 0;

        public static Touch GetTouch(int index) => new Touch { position = mousePosition };
        public static bool GetMouseButton(int button) => button == 0 && touching;
        public static bool GetKeyDown(KeyCode code) => key == code;
        public static float GetAxis(string axisName) => axisName == "Mouse X" ? axes.x : axisName == "Mouse Y" ? axes.y : 0f;

        /// <summary>A finger goes down at a GUI point (origin top left) and stays until TouchUp.</summary>
        public static void TouchDown(Vector2 guiPoint)
        {
            touching = pressed = true;
            pressPoint = guiPoint;
            mousePosition = new Vector3(guiPoint.x, Screen.height - guiPoint.y, 0f);
        }

        public static void TouchUp() => touching = false;
        public static void PressKey(KeyCode code) => key = code;
        public static void MoveMouse(float x, float y) => axes = new Vector2(x, y);

        internal static void EndFrame()
        {
            pressed = false;
            key = null;
            axes = new Vector2(0f, 0f);
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetString(string key, string value) => values[key] = value;
        /// <summary>
        /// Save does nothing and the values live only in memory, so they are lost when the program
        /// ends, unlike Unity, which keeps them on the device.
        /// </summary>
        public static void Save() { }
        public static void DeleteAll() => values.Clear();
    }

    /// <summary>Loads from the Resources folder beside the program: png as a Texture, wav as an AudioClip.</summary>
    public static class Resources
    {
        public static Object Load(string path) => Load(path, typeof(Object));

        public static Object Load(string path, Type systemTypeInstance)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            Object loaded = null;
            if (File.Exists(file + ".png"))
            {
                byte[] png = File.ReadAllBytes(file + ".png");
                loaded = new Texture { width = BigEndian(png, 16), height = BigEndian(png, 20) };
            }
            else if (File.Exists(file + ".wav"))
                loaded = new AudioClip();
            if (loaded != null)
                loaded.name = path;
            return systemTypeInstance.IsInstanceOfType(loaded) ? loaded : null;
        }

        static int BigEndian(byte[] bytes, int at) => bytes[at] << 24 | bytes[at + 1] << 16 | bytes[at + 2] << 8 | bytes[at + 3];
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        /// <summary>The maximum is excluded.</summary>
        public static int Range(int min, int max) => generator.Next(min, max);
    }

    public static class Debug
    {
        public static void Log(object message) => FrameLoop.Write(message);
    }

    public enum AndroidActivityIndicatorStyle { Large }

    public static class Handheld
    {
        /// <summary>
        /// Both do nothing here, while Unity on Android shows a spinning activity indicator.
        /// </summary>
        public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { }
        public static void StartActivityIndicator() { }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is ignored, so adding the script adds no required component, unlike Unity.
        /// </summary>
        public RequireComponent(Type type) { }
    }
}
