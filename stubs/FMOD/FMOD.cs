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
        OK
    }
}

namespace FMOD.Studio
{
    public enum STOP_MODE
    {
        ALLOWFADEOUT
    }

    public class Bus
    {
        private bool mMute;

        public RESULT setMute(bool mute)
        {
            mMute = mute;
            return RESULT.OK;
        }

        public RESULT getMute(out bool mute)
        {
            mute = mMute;
            return RESULT.OK;
        }
    }

    public class ParameterInstance
    {
        private float mValue;

        public RESULT setValue(float value)
        {
            mValue = value;
            return RESULT.OK;
        }

        public RESULT getValue(out float value)
        {
            value = mValue;
            return RESULT.OK;
        }
    }

    public class EventInstance
    {
        private readonly Dictionary<string, ParameterInstance> mParameters = new Dictionary<string, ParameterInstance>();

        /// <summary>Stand-in only (FMOD reads this with getPlaybackState): true between start() and stop().</summary>
        public bool StandInPlaying { get; private set; }

        public RESULT start()
        {
            StandInPlaying = true;
            return RESULT.OK;
        }

        public RESULT stop(STOP_MODE mode)
        {
            StandInPlaying = false;
            return RESULT.OK;
        }

        public RESULT getParameter(string name, out ParameterInstance instance)
        {
            // One parameter object per name, so a value set through it reads back through any later lookup.
            if (!mParameters.TryGetValue(name, out instance))
            {
                instance = new ParameterInstance();
                mParameters[name] = instance;
            }
            return RESULT.OK;
        }
    }
}

namespace FMODUnity
{
    [AttributeUsage(AttributeTargets.Field)]
    public class EventRefAttribute : PropertyAttribute
    {
    }

    public class RuntimeManager : MonoBehaviour
    {
        // The same bus object for a path, as FMOD's bus handles all point at one mixer bus.
        private static readonly Dictionary<string, Bus> mBuses = new Dictionary<string, Bus>();

        public static void PlayOneShot(string path, Vector3 position = default(Vector3))
        {
            // A fire-and-forget sound: there is no audio device, and nothing is kept.
        }

        public static EventInstance CreateInstance(string path)
        {
            return new EventInstance();
        }

        public static Bus GetBus(string path)
        {
            Bus bus;
            if (!mBuses.TryGetValue(path, out bus))
            {
                bus = new Bus();
                mBuses[path] = bus;
            }
            return bus;
        }
    }
}
