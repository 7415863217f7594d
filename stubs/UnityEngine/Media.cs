// Stand-in for the Unity engine, which these machines lack: no sound or pictures are made; sources,
// animators, sprites and clips only keep their state.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>A named blank placeholder.</summary>
    public sealed class AudioClip : Object
    {
        public AudioClip(string name) => this.name = name;
    }

    /// <summary>A named blank placeholder.</summary>
    public sealed class Sprite : Object
    {
        public Sprite(string name) => this.name = name;
    }

    public sealed class AudioSource : Behaviour
    {
        float level = 1;
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        /// <summary>The clip of the last PlayOneShot.</summary>
        public AudioClip lastOneShot { get; private set; }

        public float volume
        {
            get => level;
            set => level = Mathf.Clamp(value, 0, 1);
        }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip clip) => lastOneShot = clip;
    }

    public sealed class Animator : Behaviour
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public IReadOnlyDictionary<string, bool> Bools => bools;
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;

        internal override Component Copy()
        {
            var copy = (Animator)base.Copy();
            copy.bools = new Dictionary<string, bool>(bools);
            return copy;
        }
    }
}
