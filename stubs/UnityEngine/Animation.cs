// Stand-in for the Unity engine (UnityEngine): animation. An Animator plays, on each layer of its
// controller, the state that the current parameter values enter, advances the state's normalized
// time each frame (run by the frame loop after Update) by deltaTime x speed / clip length and sends
// the clip's events to its object as they pass; no blending, no transition times, nothing is sampled.
// AnimationCurve evaluates its keys. AnimatorState and RuntimeAnimatorController.states are the
// stand-in's own additions: the placeholder of a controller asset's states and transitions.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct Keyframe
    {
        public float time;
        public float value;
        public float inTangent;
        public float outTangent;

        public Keyframe(float time, float value) : this(time, value, 0f, 0f) { }

        public Keyframe(float time, float value, float inTangent, float outTangent)
        {
            this.time = time;
            this.value = value;
            this.inTangent = inTangent;
            this.outTangent = outTangent;
        }
    }

    public class AnimationCurve
    {
        List<Keyframe> m_Keys = new List<Keyframe>();

        public AnimationCurve(params Keyframe[] keys)
        {
            if (keys != null) this.keys = keys;
        }

        public Keyframe[] keys
        {
            get { return m_Keys.ToArray(); }
            set
            {
                m_Keys = new List<Keyframe>(value ?? new Keyframe[0]);
                m_Keys.Sort((a, b) => a.time.CompareTo(b.time));
            }
        }

        public int length { get { return m_Keys.Count; } }

        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            float slope = timeEnd == timeStart ? 0f : (valueEnd - valueStart) / (timeEnd - timeStart);
            return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, slope), new Keyframe(timeEnd, valueEnd, slope, 0f));
        }

        // Cubic Hermite between the two keys around time, using their tangents; clamped outside the keys.
        public float Evaluate(float time)
        {
            if (m_Keys.Count == 0) return 0f;
            if (time <= m_Keys[0].time) return m_Keys[0].value;
            Keyframe last = m_Keys[m_Keys.Count - 1];
            if (time >= last.time) return last.value;
            int i = 1;
            while (m_Keys[i].time < time) i++;
            Keyframe a = m_Keys[i - 1], b = m_Keys[i];
            float dt = b.time - a.time;
            if (dt <= 0f) return b.value;
            float t = (time - a.time) / dt, t2 = t * t, t3 = t2 * t;
            return (2f * t3 - 3f * t2 + 1f) * a.value + (t3 - 2f * t2 + t) * dt * a.outTangent
                 + (-2f * t3 + 3f * t2) * b.value + (t3 - t2) * dt * b.inTangent;
        }
    }

    public class AnimationEvent
    {
        public string functionName;
        public string stringParameter;
        public int intParameter;
        public float time;
        public SendMessageOptions messageOptions;
    }

    public class AnimationClip : Object
    {
        List<AnimationEvent> m_Events = new List<AnimationEvent>();
        public float length;
        public bool isLooping;

        public AnimationEvent[] events
        {
            get { return m_Events.ToArray(); }
            set { m_Events = new List<AnimationEvent>(value ?? new AnimationEvent[0]); }
        }

        public void AddEvent(AnimationEvent evt) { m_Events.Add(evt); }
    }

    // A state of a controller's layer with its clip, entered while the parameter holds the value
    // (a bool as 0 or 1).
    public class AnimatorState
    {
        public string name;
        public int layer;
        public AnimationClip motion;
        public string parameter;
        public float value;
    }

    public class RuntimeAnimatorController : Object
    {
        public AnimatorState[] states = new AnimatorState[0];

        public AnimationClip[] animationClips { get { return states.Where(s => s.motion != null).Select(s => s.motion).Distinct().ToArray(); } }
    }

    public class AnimatorControllerParameter
    {
        public string name;
    }

    public struct AnimatorStateInfo
    {
        public int fullPathHash;
        public int shortNameHash;
        public float normalizedTime;
        public float length;

        public bool IsName(string name)
        {
            int hash = Animator.StringToHash(name);
            return hash == fullPathHash || hash == shortNameHash;
        }
    }

    public class Animator : Behaviour
    {
        [SerializeField] RuntimeAnimatorController m_Controller;
        // The parameters, layer weights and states played: each animator's own, a copy starts without them.
        [NonSerialized] readonly Dictionary<int, object> m_Values = new Dictionary<int, object>();
        [NonSerialized] readonly Dictionary<int, float> m_LayerWeights = new Dictionary<int, float>();
        [NonSerialized] readonly Dictionary<int, AnimatorStateInfo> m_States = new Dictionary<int, AnimatorStateInfo>();

        public float speed = 1f;

        public RuntimeAnimatorController runtimeAnimatorController
        {
            get { return m_Controller; }
            set { m_Controller = value; m_States.Clear(); }
        }

        AnimatorState[] States { get { return m_Controller != null ? m_Controller.states : new AnimatorState[0]; } }

        public AnimatorControllerParameter[] parameters
        {
            get { return States.Select(s => s.parameter).Distinct().Select(p => new AnimatorControllerParameter { name = p }).ToArray(); }
        }
        public int layerCount { get { return States.Select(s => s.layer + 1).DefaultIfEmpty(1).Max(); } }
        public bool isInitialized { get { return enabled && gameObject.activeInHierarchy; } }

        // Stable string hash (FNV-1a) standing in for the engine's name hash.
        public static int StringToHash(string name)
        {
            uint h = 2166136261;
            foreach (char c in name ?? string.Empty) { h ^= c; h *= 16777619; }
            return (int)h;
        }

        public void SetBool(string name, bool value) { m_Values[StringToHash(name)] = value; }
        public void SetBool(int id, bool value) { m_Values[id] = value; }
        public void SetFloat(string name, float value) { m_Values[StringToHash(name)] = value; }
        public void SetFloat(int id, float value) { m_Values[id] = value; }
        public void SetInteger(string name, int value) { m_Values[StringToHash(name)] = value; }
        public void SetInteger(int id, int value) { m_Values[id] = value; }

        public void SetLayerWeight(int layerIndex, float weight) { m_LayerWeights[layerIndex] = weight; }

        public bool HasState(int layerIndex, int stateID) { return States.Any(s => s.layer == layerIndex && StringToHash(s.name) == stateID); }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            AnimatorStateInfo info;
            m_States.TryGetValue(layerIndex, out info);
            return info;
        }

        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity)
        {
            Play(StringToHash(stateName), layer, normalizedTime);
        }

        // Plays the state on the layer (layer -1 means the first) until the animator's next update,
        // which plays the state the parameters enter.
        public void Play(int stateNameHash, int layer = -1, float normalizedTime = float.NegativeInfinity)
        {
            int l = layer < 0 ? 0 : layer;
            AnimatorStateInfo info = GetCurrentAnimatorStateInfo(l);
            if (!float.IsNegativeInfinity(normalizedTime)) info.normalizedTime = normalizedTime;
            else if (info.fullPathHash != stateNameHash) info.normalizedTime = 0f;
            info.fullPathHash = stateNameHash;
            info.shortNameHash = stateNameHash;
            m_States[l] = info;
        }

        public void Rebind() { m_States.Clear(); }

        float Value(string parameter)
        {
            object v;
            m_Values.TryGetValue(StringToHash(parameter), out v);
            return v is bool b ? (b ? 1f : 0f) : v is int i ? i : v is float f ? f : 0f;
        }

        // Each layer enters the first state its parameter value names (none: the layer plays nothing)
        // at time 0, or advances the state it plays; a clip's event is sent as the time passes it, on
        // each round of a looping clip.
        public void Update(float deltaTime)
        {
            if (m_Controller == null) return;
            for (int layer = 0; layer < layerCount; layer++)
            {
                AnimatorState state = States.FirstOrDefault(s => s.layer == layer && Value(s.parameter) == s.value);
                int hash = state != null ? StringToHash(state.name) : 0;
                AnimatorStateInfo info = GetCurrentAnimatorStateInfo(layer);
                if (info.fullPathHash != hash)
                    info = new AnimatorStateInfo { fullPathHash = hash, shortNameHash = hash };
                AnimationClip clip = state != null ? state.motion : null;
                if (clip == null || clip.length <= 0f) { m_States[layer] = info; continue; }
                float from = info.normalizedTime;
                info.normalizedTime += deltaTime * speed / clip.length;
                info.length = clip.length;
                m_States[layer] = info;
                foreach (AnimationEvent evt in clip.events)
                {
                    float at = evt.time / clip.length;
                    if (clip.isLooping ? Mathf.Ceil(info.normalizedTime - at) > Mathf.Ceil(from - at) : from <= at && at < info.normalizedTime)
                        gameObject.SendMessage(evt.functionName, evt.messageOptions);
                }
            }
        }
    }
}
