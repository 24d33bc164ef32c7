// Stand-in for the Unity engine (UnityEngine): legacy Animation, AnimationClip, AnimationEvent, AnimationState.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class AnimationEvent
    {
        public float time;
        public string functionName;
    }

    public sealed class AnimationClip : Object
    {
        readonly List<AnimationEvent> eventList = new List<AnimationEvent>();

        public float length;

        public AnimationEvent[] events { get { return eventList.ToArray(); } }

        public void AddEvent(AnimationEvent evt)
        {
            eventList.Add(evt);
        }
    }

    public sealed class AnimationState
    {
        internal AnimationState(string name, AnimationClip clip)
        {
            this.name = name;
            this.clip = clip;
        }

        public string name { get; }
        public AnimationClip clip { get; }
        public float time { get; set; }
        public float speed { get; set; } = 1f;
        public float length { get { return clip.length; } }
    }

    public sealed class Animation : Behaviour
    {
        [Serializable]
        class Entry
        {
            public string name;
            public AnimationClip clip;
        }

        internal static readonly List<Animation> playing = new List<Animation>();

        [SerializeField] AnimationClip m_Clip;
        [SerializeField] List<Entry> m_Clips = new List<Entry>();
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        readonly Queue<AnimationState> queued = new Queue<AnimationState>();
        AnimationState current;

        public AnimationClip clip
        {
            get { return m_Clip; }
            set { m_Clip = value; }
        }

        public string PlayingClip { get { return current?.name; } }

        public AnimationState this[string name] { get { return State(name); } }

        public void AddClip(AnimationClip clip, string newName)
        {
            m_Clips.RemoveAll(e => e.name == newName);
            m_Clips.Add(new Entry { name = newName, clip = clip });
            states.Remove(newName);
        }

        public AnimationClip GetClip(string name)
        {
            foreach (Entry e in m_Clips)
            {
                if (e.name == name) return e.clip;
            }
            return null;
        }

        AnimationState State(string name)
        {
            if (states.TryGetValue(name, out AnimationState s)) return s;
            AnimationClip c = GetClip(name);
            if (c == null) return null;
            return states[name] = new AnimationState(name, c);
        }

        public bool Play()
        {
            if (m_Clip == null) return false;
            if (GetClip(m_Clip.name) == null) AddClip(m_Clip, m_Clip.name);
            return Play(m_Clip.name);
        }

        public bool Play(string animation)
        {
            AnimationState s = State(animation);
            if (s == null)
            {
                Debug.LogWarning("The AnimationClip '" + animation + "' used by the Animation component '" + name + "' could not be found.");
                return false;
            }
            queued.Clear();
            Start(s);
            return true;
        }

        /// <summary>
        /// Both CrossFade overloads switch at once with no blend in this stub, unlike Unity, which
        /// fades between the two animations over fadeLength (0.3 seconds by default).
        /// </summary>
        public void CrossFade(string animation)
        {
            Play(animation);
        }

        public void CrossFade(string animation, float fadeLength)
        {
            Play(animation);
        }

        public AnimationState PlayQueued(string animation)
        {
            AnimationState s = State(animation);
            if (s == null) return null;
            if (current == null) Start(s);
            else queued.Enqueue(s);
            return s;
        }

        public void Stop()
        {
            queued.Clear();
            foreach (AnimationState s in states.Values) s.time = 0f;
            current = null;
        }

        void Start(AnimationState s)
        {
            if (current == s) return;
            if (current != null) current.time = 0f;
            current = s;
            if (!playing.Contains(this)) playing.Add(this);
        }

        internal static void AdvanceAll(float deltaTime)
        {
            foreach (Animation a in playing.ToArray())
            {
                if (a.current != null && !a.destroyed && a.enabled && a.gameObject.activeInHierarchy) a.Advance(deltaTime);
            }
            playing.RemoveAll(a => a.current == null || a.destroyed);
        }

        /// <summary>
        /// Only time and events advance here: no curves are sampled, so playing a clip changes no
        /// properties, unlike Unity, which animates what the clip's curves describe.
        /// </summary>
        void Advance(float deltaTime)
        {
            AnimationState s = current;
            float from = s.time;
            float to = from + deltaTime * s.speed;
            s.time = to;
            foreach (AnimationEvent e in s.clip.events)
            {
                bool reached = e.time <= to && (e.time > from || (from == 0f && e.time == 0f));
                if (!reached) continue;
                Messages.Send(gameObject, e.functionName, type => null,
                    "AnimationEvent '" + e.functionName + "' on animation '" + s.name + "' has no receiver!");
                if (current != s || destroyed) return;
            }
            if (to < s.length) return;
            s.time = 0f;
            current = null;
            if (queued.Count > 0)
            {
                current = queued.Dequeue();
                Advance(to - s.length);
            }
        }
    }
}
