// Stands in for FMOD Studio's Unity integration (FMODUnity, FMOD.Studio, FMOD; the 1.x calls): no audio device, so nothing sounds, but event instances and buses keep their state to be read back.
using System;
using System.Collections.Generic;
using FMOD;
using FMOD.Studio;
using UnityEngine;

namespace FMOD
{
    public enum RESULT
    {
        OK,
        ERR_INVALID_HANDLE
    }
}

namespace FMOD.Studio
{
    public enum STOP_MODE
    {
        ALLOWFADEOUT
    }

    // Handles, as in FMOD: structs pointing at kept state. A default (never fetched) handle is invalid and changes nothing.
    internal class State
    {
        public bool Flag;
        public bool Released;
        public float Value;
        public Dictionary<string, State> Parameters;
    }

    public struct Bus
    {
        internal State mState;

        public RESULT setMute(bool mute)
        {
            if (mState == null) return RESULT.ERR_INVALID_HANDLE;
            mState.Flag = mute;
            return RESULT.OK;
        }

        public RESULT getMute(out bool mute)
        {
            mute = mState != null && mState.Flag;
            return mState == null ? RESULT.ERR_INVALID_HANDLE : RESULT.OK;
        }
    }

    public struct ParameterInstance
    {
        internal State mState;

        public RESULT setValue(float value)
        {
            if (mState == null) return RESULT.ERR_INVALID_HANDLE;
            mState.Value = value;
            return RESULT.OK;
        }
    }

    public struct EventInstance
    {
        internal State mState;

        // A released instance is gone: its handle, and every copy of it, is invalid.
        private bool Valid
        {
            get { return mState != null && !mState.Released; }
        }

        public RESULT start()
        {
            if (!Valid) return RESULT.ERR_INVALID_HANDLE;
            mState.Flag = true;
            return RESULT.OK;
        }

        public RESULT stop(STOP_MODE mode)
        {
            if (!Valid) return RESULT.ERR_INVALID_HANDLE;
            mState.Flag = false;
            return RESULT.OK;
        }

        public RESULT getParameter(string name, out ParameterInstance instance)
        {
            instance = new ParameterInstance();
            if (!Valid) return RESULT.ERR_INVALID_HANDLE;
            // One parameter per name, so a value set through it reads back through any later lookup.
            if (!mState.Parameters.TryGetValue(name, out instance.mState))
                mState.Parameters[name] = instance.mState = new State();
            return RESULT.OK;
        }

        // Frees the instance once it has stopped; with no audio device it stops at once.
        public RESULT release()
        {
            if (!Valid) return RESULT.ERR_INVALID_HANDLE;
            mState.Flag = false;
            mState.Released = true;
            return RESULT.OK;
        }
    }
}

namespace FMODUnity
{
    [AttributeUsage(AttributeTargets.Field)]
    public class EventRefAttribute : Attribute
    {
    }

    public static class RuntimeManager
    {
        // The same bus object for a path, as FMOD's bus handles all point at one mixer bus.
        private static readonly Dictionary<string, State> mBuses = new Dictionary<string, State>();

        public static void PlayOneShot(string path, Vector3 position)
        {
            // A fire-and-forget sound: there is no audio device, and nothing is kept.
        }

        public static EventInstance CreateInstance(string path)
        {
            return new EventInstance { mState = new State { Parameters = new Dictionary<string, State>() } };
        }

        public static Bus GetBus(string path)
        {
            State state;
            if (!mBuses.TryGetValue(path, out state))
                mBuses[path] = state = new State();
            return new Bus { mState = state };
        }
    }
}
