// A plain stand-in for the Unity engine: legacy Animation (named clips with a length, one playing at a
// time), AnimationState, AnimationClip and Animator (states are actions the scene registers in Engine).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AnimationClip : Object
    {
        public float length { get; internal set; }
        internal bool loop;
    }

    public class AnimationState
    {
        internal AnimationClip clip;

        public string name { get; internal set; }
        public float length => clip.length;
    }

    public class Animation : Behaviour, IEnumerable
    {
        List<AnimationState> states = new List<AnimationState>();
        AnimationState playing;
        double elapsed;

        public AnimationClip clip => states.Count > 0 ? states[0].clip : null;

        public void AddClip(AnimationClip clip, string newName)
        {
            states.Add(new AnimationState { clip = clip, name = newName });
        }

        public AnimationClip GetClip(string name)
        {
            AnimationState s = states.Find(x => x.name == name);
            return s == null ? null : s.clip;
        }

        public bool Play()
        {
            AnimationClip c = clip;
            return Start(states.Find(s => ReferenceEquals(s.clip, c)));
        }

        /// <summary>
        /// Unity fades over 0.3 seconds by default; this stub switches to the clip at once, with no
        /// blend.
        /// </summary>
        public void CrossFade(string animation) => Start(Find(animation));

        public bool IsPlaying(string name)
        {
            return playing != null && playing.name == name && (playing.clip.loop || elapsed + 1e-5 < playing.length);
        }

        public IEnumerator GetEnumerator() => states.GetEnumerator();

        AnimationState Find(string name)
        {
            AnimationState s = states.Find(x => x.name == name);
            if (s == null)
                Console.Out.WriteLine("The AnimationClip '" + name + "' could not be played because it couldn't be found!");
            return s;
        }

        // A clip that is already playing goes on; any other starts from its beginning.
        bool Start(AnimationState s)
        {
            if (s == null)
                return false;
            if (s != playing || !IsPlaying(s.name))
            {
                playing = s;
                elapsed = 0;
            }
            return true;
        }

        internal void Advance(float dt)
        {
            if (playing == null)
                return;
            elapsed += dt;
            if (!playing.clip.loop && elapsed + 1e-5 >= playing.length)
                playing = null;
        }

        internal override void Cloned()
        {
            states = states.ConvertAll(s => new AnimationState { clip = s.clip, name = s.name });
            playing = null;
            elapsed = 0;
        }
    }

    public class Animator : Behaviour
    {
        internal Dictionary<string, Action<Animator>> states = new Dictionary<string, Action<Animator>>();

        /// <summary>
        /// Unity blends into the controller state over the given duration; this stub runs the
        /// registered action at once and ignores the duration.
        /// </summary>
        public void CrossFade(string stateName, float transitionDuration)
        {
            if (states.TryGetValue(stateName, out Action<Animator> action))
                action(this);
        }
    }
}
