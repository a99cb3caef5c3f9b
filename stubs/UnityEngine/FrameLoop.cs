// Stand-in for the Unity engine (UnityEngine): the player loop, Time, coroutines and yield instructions.
// FrameLoop itself is the stand-in's own addition (Unity has no such class): the start program and the
// tests call FrameLoop.Step(deltaTime) to run one frame and FrameLoop.Reset() to forget all state.
// A frame runs: pending scene loads, Start, FixedUpdate, the triggers (Physics), Update, Invoke,
// coroutines, the animators, LateUpdate, WaitForEndOfFrame coroutines, then the objects destroyed
// during the frame are removed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Drives the engine's frame loop by hand, with all state kept in static lists that behaviours,
    /// animators, coroutines, invokes and pending destroys add themselves to. Step advances Time by
    /// the given seconds and then walks those lists. It sends messages only to behaviours that have
    /// started, are enabled, and sit in an active hierarchy. Errors thrown by frame-start actions,
    /// triggers and animators are logged, so the frame still completes. Reset marks every object
    /// destroyed and clears every list, the time, the scenes, loaded resources and PlayerPrefs, so
    /// tests can start from nothing.
    /// </summary>
    public static class FrameLoop
    {
        internal static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        internal static readonly List<Animator> s_Animators = new List<Animator>();
        internal static readonly List<Behaviour> s_PendingStart = new List<Behaviour>();
        internal static readonly List<Object> s_DestroyQueue = new List<Object>();
        internal static readonly List<KeyValuePair<float, Object>> s_DelayedDestroys = new List<KeyValuePair<float, Object>>();
        internal static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        internal static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
        internal static readonly List<Action> s_FrameStart = new List<Action>();
        internal class InvokeEntry { public MonoBehaviour Owner; public string Method; public float At, Rate; }

        /// <summary>Set by Application.Quit; the start program stops its loop when it sees it.</summary>
        public static bool QuitRequested { get; internal set; }

        /// <summary>Runs one frame of deltaTime seconds.</summary>
        public static void Step(float deltaTime)
        {
            Time.Advance(deltaTime);
            foreach (Action a in s_FrameStart.ToArray()) { s_FrameStart.Remove(a); Guard(a); }
            RunStarts();
            // FixedUpdate is sent exactly once per Step, whatever fixedDeltaTime is, whereas Unity
            // sends it zero or more times per frame to keep fixed time in step with real time.
            foreach (MonoBehaviour b in Live()) Messages.Call(b, "FixedUpdate");
            Guard(Physics.Triggers);
            foreach (MonoBehaviour b in Live()) Messages.Call(b, "Update");
            RunInvokes();
            RunCoroutines(false);
            foreach (Animator a in s_Animators.ToArray())
                if (!a.m_Destroyed && a.isActiveAndEnabled) Guard(() => a.Update(Time.deltaTime));
            foreach (MonoBehaviour b in Live()) Messages.Call(b, "LateUpdate");
            RunCoroutines(true);
            EndOfFrame();
        }

        /// <summary>Forgets every object, coroutine, invoke and the time, as at program start.</summary>
        public static void Reset()
        {
            foreach (GameObject g in GameObject.s_All.ToArray()) g.m_Destroyed = true;
            foreach (MonoBehaviour b in s_Behaviours) b.m_Destroyed = true;
            GameObject.s_All.Clear();
            ScriptableObject.s_All.Clear();
            s_Behaviours.Clear(); s_Animators.Clear(); s_PendingStart.Clear(); s_DestroyQueue.Clear(); s_DelayedDestroys.Clear();
            s_Coroutines.Clear(); s_Invokes.Clear(); s_FrameStart.Clear();
            QuitRequested = false;
            Time.ResetTime();
            UnityEngine.SceneManagement.SceneManager.ResetScenes();
            Resources.s_Loaded.Clear();
            Caching.s_Cached.Clear();
            PlayerPrefs.Reload();
        }

        static IEnumerable<MonoBehaviour> Live() =>
            s_Behaviours.ToArray().Where(b => b.m_Started && b.m_Live && !b.m_Destroyed && b.m_Enabled && b.m_GameObject.activeInHierarchy);

        static void Guard(Action a) { try { a(); } catch (Exception e) { Debug.LogException(e); } }

        internal static void RunStarts()
        {
            while (s_PendingStart.Count > 0)
            {
                Behaviour[] batch = s_PendingStart.ToArray();
                s_PendingStart.Clear();
                foreach (Behaviour b in batch)
                {
                    if (b.m_Started || b.m_Destroyed || !b.m_Live) continue;
                    b.m_Started = true;
                    Messages.Call(b, "Start");
                }
            }
        }

        static void RunInvokes()
        {
            foreach (InvokeEntry i in s_Invokes.ToArray())
            {
                if (!s_Invokes.Contains(i)) continue;
                if (i.Owner == null) { s_Invokes.Remove(i); continue; }
                if (Time.time < i.At) continue;
                if (i.Rate > 0) i.At += i.Rate; else s_Invokes.Remove(i);
                if (!Messages.Call(i.Owner, i.Method)) Debug.LogError("Trying to Invoke method: " + i.Owner.GetType().Name + "." + i.Method + " couldn't be called.");
            }
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float rate)
        {
            s_Invokes.Add(new InvokeEntry { Owner = owner, Method = method, At = Time.time + Math.Max(0, time), Rate = rate });
        }

        static void EndOfFrame()
        {
            foreach (var d in s_DelayedDestroys.ToArray())
                if (Time.time >= d.Key) { s_DelayedDestroys.Remove(d); Object.Destroy(d.Value); }
            while (s_DestroyQueue.Count > 0)
            {
                Object[] batch = s_DestroyQueue.ToArray();
                s_DestroyQueue.Clear();
                foreach (Object o in batch) if (!o.m_Destroyed) o.DestroyNow();
            }
            s_Behaviours.RemoveAll(b => b.m_Destroyed);
            s_Animators.RemoveAll(a => a.m_Destroyed);
            s_PendingStart.RemoveAll(b => b.m_Destroyed);
        }

        // ---- coroutines ----
        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null) return null;
            if (owner.m_GameObject == null || !owner.m_GameObject.activeInHierarchy || owner.m_Destroyed)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { m_Owner = owner, m_Routine = routine, m_MethodName = methodName };
            c.m_Stack.Push(routine);
            s_Coroutines.Add(c);
            Advance(c);
            return c;
        }

        internal static void Stop(MonoBehaviour owner, Predicate<Coroutine> match)
        {
            foreach (Coroutine c in s_Coroutines.ToArray())
                if (c.m_Owner == (object)owner && match(c)) Finish(c);
        }
        internal static void StopAll(MonoBehaviour owner, bool _) => Stop(owner, c => true);

        static void Finish(Coroutine c) { c.m_Done = true; s_Coroutines.Remove(c); }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine c in s_Coroutines.ToArray())
            {
                if (c.m_Done) continue;
                if (c.m_Owner.m_Destroyed) { Finish(c); continue; }
                object w = c.m_Wait;
                bool ready;
                // WaitForFixedUpdate has no case of its own and so falls to the last branch,
                // resuming in the next frame's Update-time pass, whereas Unity resumes it right
                // after FixedUpdate.
                if (w is WaitForEndOfFrame) ready = endOfFrame;
                else if (endOfFrame) ready = false;
                else if (c.m_Frame >= Time.frameCount) ready = false;
                else if (w is WaitForSeconds) ready = Time.time >= c.m_ResumeAt;
                else if (w is Coroutine other) ready = other.m_Done;
                else if (w is AsyncOperation op) ready = op.isDone;
                else ready = true;
                if (ready) Advance(c);
            }
        }

        static void Advance(Coroutine c)
        {
            while (!c.m_Done)
            {
                IEnumerator top = c.m_Stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); Finish(c); return; }
                if (c.m_Done) return;
                if (!more)
                {
                    c.m_Stack.Pop();
                    if (c.m_Stack.Count == 0) { Finish(c); return; }
                    continue;
                }
                object cur = top.Current;
                if (cur is IEnumerator nested && !(top is CustomYieldInstruction)) { c.m_Stack.Push(nested); continue; }
                if (cur is Coroutine co && co.m_Done) continue;
                if (cur is AsyncOperation op && op.isDone) continue;
                c.m_Wait = cur;
                c.m_Frame = Time.frameCount;
                if (cur is WaitForSeconds ws) c.m_ResumeAt = Time.time + ws.m_Seconds;
                return;
            }
        }
    }

    public static class Time
    {
        static float s_TimeScale = 1f;
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        /// <summary>
        /// This advances by each Step's dt rather than by wall-clock time, so
        /// WaitForSecondsRealtime waits on stepped seconds here, unlike Unity, which reads the real
        /// clock.
        /// </summary>
        public static float realtimeSinceStartup { get; private set; }
        public static float timeSinceLevelLoad => time - s_LevelLoadTime;
        /// <summary>
        /// This gives deltaTime unchanged, whereas Unity returns a smoothed average of recent frame
        /// times.
        /// </summary>
        public static float smoothDeltaTime => deltaTime;
        /// <summary>
        /// This equals time on every frame, whereas Unity advances fixedTime in steps of
        /// fixedDeltaTime.
        /// </summary>
        public static float fixedTime => time;
        public static float fixedUnscaledTime => unscaledTime;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        /// <summary>
        /// This value is stored but never used: Advance takes dt as given, whereas Unity caps each
        /// frame's deltaTime at maximumDeltaTime.
        /// </summary>
        public static float maximumDeltaTime { get; set; } = 0.3333333f;
        public static int frameCount { get; private set; }
        /// <summary>
        /// This value is stored but ignored, whereas Unity uses a nonzero captureFramerate to fix
        /// the time that passes each frame.
        /// </summary>
        public static int captureFramerate { get; set; }
        public static float timeScale { get { return s_TimeScale; } set { s_TimeScale = Math.Max(0, value); } }
        static float s_LevelLoadTime;

        internal static void Advance(float dt)
        {
            frameCount++;
            unscaledDeltaTime = dt;
            deltaTime = dt * s_TimeScale;
            time += deltaTime;
            unscaledTime += dt;
            realtimeSinceStartup += dt;
        }
        internal static void LevelLoaded() { s_LevelLoadTime = time; }
        internal static void ResetTime()
        {
            time = deltaTime = unscaledTime = unscaledDeltaTime = realtimeSinceStartup = s_LevelLoadTime = 0;
            frameCount = 0;
            s_TimeScale = 1f;
        }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_Owner;
        internal IEnumerator m_Routine;
        internal string m_MethodName;
        internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal object m_Wait;
        internal int m_Frame;
        internal float m_ResumeAt;
        internal bool m_Done;
        internal Coroutine() { }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public virtual void Reset() { }
    }

    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        float m_End = -1;
        public float waitTime { get; set; }
        public WaitForSecondsRealtime(float time) { waitTime = time; }
        public override bool keepWaiting
        {
            get
            {
                if (m_End < 0) m_End = Time.realtimeSinceStartup + waitTime;
                if (Time.realtimeSinceStartup < m_End) return true;
                m_End = -1;
                return false;
            }
        }
    }
    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> m_Predicate;
        public WaitUntil(Func<bool> predicate) { m_Predicate = predicate; }
        public override bool keepWaiting => !m_Predicate();
    }
    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> m_Predicate;
        public WaitWhile(Func<bool> predicate) { m_Predicate = predicate; }
        public override bool keepWaiting => m_Predicate();
    }

    public class AsyncOperation : YieldInstruction
    {
        internal bool m_Done;
        internal float m_Progress;
        public bool isDone => m_Done;
        public float progress => m_Done ? 1f : m_Progress;
        public int priority { get; set; }
        public bool allowSceneActivation { get; set; } = true;
        public event Action<AsyncOperation> completed;
        internal void Complete()
        {
            m_Done = true;
            m_Progress = 1f;
            completed?.Invoke(this);
        }
    }
}
