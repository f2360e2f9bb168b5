// Plain stand-in for Unity's Time, Debug, Application, Screen, Cursor and the attributes and enums the scripts name.
using System;

namespace UnityEngine
{
    public static class Time
    {
        internal static double mTime, mUnscaledTime;
        internal static float mDeltaTime;

        public static float time { get { return (float)mTime; } }
        public static float deltaTime { get { return mDeltaTime; } }
        public static float timeScale { get; set; } = 1f;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    public static class Application
    {
        /// <summary>
        /// These are fixed values, a Windows player and English, whatever machine runs the code,
        /// where Unity reports the real platform and language.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.WindowsPlayer; } }
        public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }
        public static int targetFrameRate { get; set; } = -1;
        /// <summary>
        /// Only logs the address and opens nothing, unlike Unity.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
        internal static void Quit() { StandIn.QuitRequested = true; }
    }

    public static class Screen
    {
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
        /// <summary>
        /// A fixed 1920 by 1080, where Unity gives the current screen size.
        /// </summary>
        internal static int width { get { return 1920; } }
        internal static int height { get { return 1080; } }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        internal const int SystemSetting = -2;
    }

    public static class Cursor
    {
        public static CursorLockMode lockState { get; set; }
    }

    public enum CursorLockMode { None, Locked }

    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, Android = 11 }

    public enum SystemLanguage
    {
        Chinese = 6, English = 10, Finnish = 13, French = 14, German = 15, Italian = 21, Japanese = 22, Korean = 23,
        Portuguese = 28, Russian = 30, Spanish = 34, Turkish = 37, Vietnamese = 39, ChineseSimplified = 40, ChineseTraditional = 41
    }

    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
        public int refreshRate { get; set; }
    }

    public struct LayerMask { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        // The host's scenes add the required components themselves.
        public RequireComponent(Type requiredComponent) { }
    }
}
