// Stand-in for Unity's audio mixer (UnityEngine.Audio): it keeps its exposed parameters and the
// snapshot last transitioned to.
using System;
using System.Collections.Generic;

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> parameters = new Dictionary<string, float>();
        internal AudioMixerSnapshot snapshot;

        public bool SetFloat(string name, float value)
        {
            parameters[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value) => parameters.TryGetValue(name, out value);
    }

    public class AudioMixerSnapshot : Object
    {
        public AudioMixer audioMixer;

        public void TransitionTo(float timeToReach)
        {
            audioMixer.snapshot = this;
            Console.WriteLine("Audio: snapshot " + name);
        }
    }
}
