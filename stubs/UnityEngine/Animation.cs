// Stand-in for the Unity engine (UnityEngine): animation. Plain: an Animator keeps the parameters,
// layer weights and states it is given; nothing is sampled. AnimationCurve evaluates its keys.
using System;
using System.Collections.Generic;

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

        public AnimationEvent[] events
        {
            get { return m_Events.ToArray(); }
            set { m_Events = new List<AnimationEvent>(value ?? new AnimationEvent[0]); }
        }

        public void AddEvent(AnimationEvent evt) { m_Events.Add(evt); }
    }

    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips = new AnimationClip[0];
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
        readonly Dictionary<int, object> m_Values = new Dictionary<int, object>();
        readonly Dictionary<int, float> m_LayerWeights = new Dictionary<int, float>();
        readonly Dictionary<int, AnimatorStateInfo> m_States = new Dictionary<int, AnimatorStateInfo>();

        public float speed = 1f;

        public RuntimeAnimatorController runtimeAnimatorController
        {
            get { return m_Controller; }
            set { m_Controller = value; m_States.Clear(); }
        }

        // The stand-in has no controller data: it knows no parameters, one layer and no states.
        public AnimatorControllerParameter[] parameters { get { return new AnimatorControllerParameter[0]; } }
        public int layerCount { get { return 1; } }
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

        public bool HasState(int layerIndex, int stateID) { return false; }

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

        // Keeps the state played on the layer (layer -1 means the first); time is not advanced.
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

        public void Update(float deltaTime) { }
    }
}
