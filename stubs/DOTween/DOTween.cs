// Stands in for DOTween (DG.Tweening): tweens and sequences that advance once a frame with the stand-in's frame loop (UnityEngine.StandIn.Step).
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// Only four of DOTween's eases exist here, so calling code that names any other ease will not
    /// compile against this stub.
    /// </summary>
    public enum Ease { Linear, InSine, OutSine, OutQuad }

    /// <summary>
    /// DOTween also has Incremental looping, which each loop adds the change again; only Restart
    /// and Yoyo exist here.
    /// </summary>
    public enum LoopType { Restart, Yoyo }

    /// <summary>
    /// DOTween also offers Default and Verbose logging; only ErrorsOnly exists here.
    /// </summary>
    public enum LogBehaviour { ErrorsOnly }

    /// <summary>
    /// DOTween's init object offers SetCapacity; this one has no members.
    /// </summary>
    public interface IDOTweenInit
    {
    }

    public static class DOTween
    {
        private sealed class Settings : IDOTweenInit
        {
        }

        // Tweens playing on their own (not inside a sequence).
        private static readonly List<Tween> m_Active = new List<Tween>();

        /// <summary>
        /// The log behaviour argument is ignored as well, unlike DOTween, which applies it.
        /// </summary>
        public static IDOTweenInit Init(bool? recycleAllByDefault = null, bool? useSafeMode = null, LogBehaviour? logBehaviour = null)
        {
            // Tweens are never recycled here, and every tween is safe: one whose target was destroyed is killed.
            return new Settings();
        }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return Play(new Tweener(null, getter, setter, endValue, duration));
        }

        public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            return Play(new Tweener(null, getter, setter, endValue, duration));
        }

        public static Sequence Sequence()
        {
            return Play(new Sequence());
        }

        internal static T Play<T>(T t) where T : Tween
        {
            m_Active.Add(t);
            return t;
        }

        // StandIn.Reset: no tween of one run plays on into the next.
        internal static void Clear()
        {
            m_Active.Clear();
        }

        internal static void Detach(Tween t)
        {
            m_Active.Remove(t);
        }

        // Called by StandIn.Step once a frame.
        internal static void Update()
        {
            // Tweens started during this update (by an OnComplete) begin on the next frame.
            foreach (Tween t in m_Active.ToArray())
            {
                if (!t.isActive)
                    continue;
                if (t.target != null && (t.target as UnityEngine.Object) == null)
                {
                    Kill(t);
                    continue;
                }
                // Every tween advances by scaled Time.deltaTime. This stub has neither DOTween's
                // SetUpdate option for unscaled time nor its global DOTween.timeScale.
                if (t.Goto(t.position + Time.deltaTime))
                {
                    Kill(t);
                    if (t.onComplete != null)
                        Callback(t.onComplete);
                }
            }
        }

        internal static void Kill(Tween t)
        {
            t.isActive = false;
            m_Active.Remove(t);
        }

        internal static int KillTarget(object target)
        {
            int killed = 0;
            foreach (Tween t in m_Active.ToArray())
            {
                if (t.isActive && t.target == target)
                {
                    Kill(t);
                    killed++;
                }
            }
            return killed;
        }

        // As DOTween's safe mode does, an error in a callback is logged and the other tweens go on.
        internal static void Callback(TweenCallback callback)
        {
            try
            {
                callback();
            }
            catch (Exception e)
            {
                Debug.LogError(e.ToString());
            }
        }
    }

    public abstract class Tween
    {
        internal object target;
        internal float delay;
        internal int loops = 1;
        internal LoopType loopType = LoopType.Restart;
        internal bool isRelative;
        internal Ease easeType = Ease.OutQuad;
        internal TweenCallback onComplete;
        internal bool isActive = true;
        internal bool isSequenced;
        internal bool startupDone;
        internal bool completeFired;
        // Time since the tween began, its delay included.
        internal float position;

        internal abstract float LoopDuration { get; }
        internal abstract void Startup();
        internal abstract void Apply(float loopPosition);

        internal float FullDuration
        {
            get { return loops < 0 ? float.PositiveInfinity : delay + LoopDuration * loops; }
        }

        // Sets the tween's value for time t; true once the last loop has ended.
        internal bool Goto(float t)
        {
            position = t;
            if (t < delay)
                return false;
            if (!startupDone)
            {
                startupDone = true;
                Startup();
            }
            float d = LoopDuration;
            if (d <= 0f)
            {
                Apply(d);
                return loops >= 0;
            }
            float elapsed = t - delay;
            bool done = loops >= 0 && elapsed >= d * loops;
            int loop;
            float pos;
            if (done)
            {
                loop = loops - 1;
                pos = d;
            }
            else
            {
                loop = (int)(elapsed / d);
                pos = elapsed - loop * d;
            }
            // Yoyo plays every other loop backwards.
            if (loopType == LoopType.Yoyo && loop % 2 == 1)
                pos = d - pos;
            Apply(pos);
            return done;
        }

        internal float Eased(float f)
        {
            switch (easeType)
            {
                case Ease.Linear: return f;
                case Ease.InSine: return 1f - (float)Math.Cos(f * Math.PI / 2);
                case Ease.OutSine: return (float)Math.Sin(f * Math.PI / 2);
                default: return -f * (f - 2f);
            }
        }
    }

    // One tweener for every value: a float is tweened as the x of a Vector3.
    public sealed class Tweener : Tween
    {
        private readonly DOGetter<Vector3> mGetter;
        private readonly DOSetter<Vector3> mSetter;
        private readonly float mDuration;
        private Vector3 mStart;
        private Vector3 mEnd;

        internal Tweener(object target, DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            this.target = target;
            mGetter = getter;
            mSetter = setter;
            mEnd = endValue;
            mDuration = duration;
        }

        internal Tweener(object target, DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
            : this(target, () => new Vector3(getter(), 0f, 0f), v => setter(v.x), new Vector3(endValue, 0f, 0f), duration)
        {
        }

        internal override float LoopDuration
        {
            get { return mDuration; }
        }

        internal override void Startup()
        {
            mStart = mGetter();
            if (isRelative)
                mEnd = mStart + mEnd;
        }

        internal override void Apply(float loopPosition)
        {
            float k = Eased(mDuration > 0f ? loopPosition / mDuration : 1f);
            mSetter(mStart + (mEnd - mStart) * k);
        }
    }

    public sealed class Sequence : Tween
    {
        private readonly List<KeyValuePair<float, Tween>> mItems = new List<KeyValuePair<float, Tween>>();
        private float mDuration;
        internal float lastInsertTime;

        internal Sequence()
        {
        }

        internal override float LoopDuration
        {
            get { return mDuration; }
        }

        internal void Add(float atPosition, Tween t)
        {
            // A nested tween is played by its sequence only.
            DOTween.Detach(t);
            t.isSequenced = true;
            mItems.Add(new KeyValuePair<float, Tween>(atPosition, t));
            lastInsertTime = atPosition;
            mDuration = Math.Max(mDuration, atPosition + t.FullDuration);
        }

        internal override void Startup()
        {
        }

        internal override void Apply(float loopPosition)
        {
            foreach (KeyValuePair<float, Tween> item in mItems)
            {
                Tween t = item.Value;
                float local = loopPosition - item.Key;
                if (local < 0f && !t.startupDone)
                    continue;
                bool done = t.Goto(Math.Clamp(local, 0f, t.FullDuration));
                if (done && !t.completeFired)
                {
                    t.completeFired = true;
                    if (t.onComplete != null)
                        DOTween.Callback(t.onComplete);
                }
            }
        }
    }
}
