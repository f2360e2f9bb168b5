// Stand-in-only controls for the host and the tests: the frame loop, scenes, input feed and reset.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class StandIn
    {
        public static float FrameStep = 1f / 30f;
        internal static int FrameCount;
        public static bool QuitRequested;
        public static readonly List<string> SceneLog = new List<string>();
        public static string PlayerPrefsPath;
        public const int DragFrames = 12;

        internal static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        internal static string PendingScene;

        public static void Step()
        {
            FrameCount++;
            // Every frame here lasts exactly FrameStep (scaled by timeScale for game time), unlike
            // Unity, where deltaTime follows the real time each frame took.
            Time.mDeltaTime = FrameStep * Time.timeScale;
            Time.mTime += Time.mDeltaTime;
            Time.mUnscaledTime += FrameStep;
            Input.BeginFrame();
            Engine.RunStarts();
            Engine.RunMessage("Update");
            Engine.RunCoroutines();
            try { DG.Tweening.DOTween.Update(); } catch (Exception e) { Debug.LogError(e.ToString()); }
            Engine.RunMessage("LateUpdate");
            // Physics is stepped after LateUpdate here, while Unity runs its physics step
            // (FixedUpdate) before Update in a frame.
            Engine.RunPhysics();
            Engine.RunInvokes();
            Engine.RunDestroys();
            if (PendingScene != null && !QuitRequested)
            {
                string scene = PendingScene;
                PendingScene = null;
                LoadSceneNow(scene);
            }
            Input.EndFrame();
        }

        // Runs frames until that much game time has passed (unscaled frames while time is stopped).
        public static void RunSeconds(float seconds)
        {
            float passed = 0;
            while (passed < seconds - FrameStep * 0.001f && !QuitRequested)
            {
                Step();
                passed += Time.timeScale > 0 ? Time.deltaTime : FrameStep;
            }
        }

        public static void RegisterScene(string name, Action build) { Scenes[name] = build; }

        // Destroys the roots not kept with DontDestroyOnLoad, then builds the scene.
        public static void LoadSceneNow(string name)
        {
            if (!Scenes.TryGetValue(name, out Action build))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            foreach (GameObject root in Engine.Roots()) if (!root.mKeep) Engine.DestroyNow(root);
            build();
        }

        public static IEnumerable<GameObject> RootObjects() { return Engine.Roots(); }

        public static void PressKey(string name) { Input.Feed(name); }
        public static void Drag(float dx) { Input.FeedDrag(dx); }

        // Back to a fresh start: every object destroyed, tweens, time, input, scenes asked for and PlayerPrefs' cache cleared.
        public static void Reset()
        {
            foreach (GameObject root in Engine.Roots()) Engine.DestroyNow(root);
            Engine.Coroutines.Clear();
            Engine.Invokes.Clear();
            Engine.PendingDestroy.Clear();
            Engine.PendingStart.Clear();
            Engine.Touching.Clear();
            DG.Tweening.DOTween.Clear();
            PendingScene = null;
            SceneLog.Clear();
            Input.Clear();
            FrameCount = 0;
            Time.mTime = Time.mUnscaledTime = 0;
            Time.mDeltaTime = 0;
            Time.timeScale = 1f;
            PlayerPrefs.Forget();
            QuitRequested = false;
        }
    }
}
