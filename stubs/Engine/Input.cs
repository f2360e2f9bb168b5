// Plain stand-in for Unity's Input: keys, virtual buttons, axes, touches and the mouse, as fed by the host for the current frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { Escape = 27, Space = 32, A = 97, D = 100, I = 105, O = 111, S = 115, W = 119 }

    public enum TouchPhase { Began, Moved, Stationary, Ended }

    public struct Touch
    {
        public Vector2 position { get; internal set; }
        public TouchPhase phase { get; internal set; }
    }

    public static class Input
    {
        static readonly HashSet<string> sQueued = new HashSet<string>(), sNow = new HashSet<string>();
        static readonly Queue<Touch> sTouchQueue = new Queue<Touch>();
        static Touch[] sTouches = new Touch[0];
        static Vector3 sMouse = new Vector3(Screen.width / 2, Screen.height / 2, 0);

        internal static void Feed(string name) { sQueued.Add(name); }

        // A one-finger touch from the middle of the screen: Began, Moved frames covering dx pixels, Ended.
        internal static void FeedDrag(float dx)
        {
            var start = new Vector2(Screen.width / 2, Screen.height / 2);
            int moves = StandIn.DragFrames - 2;
            sTouchQueue.Enqueue(new Touch { position = start, phase = TouchPhase.Began });
            for (int i = 1; i <= moves; i++)
                sTouchQueue.Enqueue(new Touch { position = new Vector2(start.x + dx * i / moves, start.y), phase = TouchPhase.Moved });
            sTouchQueue.Enqueue(new Touch { position = new Vector2(start.x + dx, start.y), phase = TouchPhase.Ended });
        }

        internal static void BeginFrame()
        {
            sNow.Clear();
            sNow.UnionWith(sQueued);
            sQueued.Clear();
            sTouches = sTouchQueue.Count > 0 ? new[] { sTouchQueue.Dequeue() } : new Touch[0];
            if (sTouches.Length > 0) sMouse = new Vector3(sTouches[0].position.x, sTouches[0].position.y, 0);
        }

        internal static void EndFrame() { sNow.Clear(); sTouches = new Touch[0]; }

        internal static void Clear() { sQueued.Clear(); sNow.Clear(); sTouchQueue.Clear(); sTouches = new Touch[0]; }

        // A fed key or button is down, held and released within its one frame.
        public static bool GetKey(KeyCode key) { return sNow.Contains(key.ToString()); }
        public static bool GetKeyDown(KeyCode key) { return sNow.Contains(key.ToString()); }
        public static bool GetButtonDown(string buttonName) { return sNow.Contains(buttonName); }
        public static bool GetButtonUp(string buttonName) { return sNow.Contains(buttonName); }
        // An axis fed as "Name" reads 1, as "-Name" reads -1.
        public static float GetAxis(string axisName) { return sNow.Contains(axisName) ? 1f : sNow.Contains("-" + axisName) ? -1f : 0f; }
        public static string[] GetJoystickNames() { return new string[0]; }

        public static Vector3 mousePosition { get { return sMouse; } }
        public static int touchCount { get { return sTouches.Length; } }
        public static Touch[] touches { get { return (Touch[])sTouches.Clone(); } }
    }
}
