// Stand-in for the Unity engine (UnityEngine): the object model. Object (name, Instantiate, Destroy,
// FindObjectOfType, "== null" once destroyed), GameObject with its components, Component, Behaviour,
// MonoBehaviour (life cycle messages found by reflection, driven by FrameLoop), ScriptableObject.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSaveInEditor = 4, NotEditable = 8, DontSaveInBuild = 16, DontUnloadUnusedAsset = 32, DontSave = 52, HideAndDontSave = 61 }
    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }
    public enum PrimitiveType { Sphere, Capsule, Cylinder, Cube, Plane, Quad }

    public class Object
    {
        static int s_NextId = 1;
        readonly int m_InstanceID = System.Threading.Interlocked.Increment(ref s_NextId);
        internal bool m_Destroyed;
        internal bool m_DestroyPending;
        string m_Name = "";

        public virtual string name { get { return m_Name; } set { m_Name = value ?? ""; } }
        public HideFlags hideFlags { get; set; }
        public int GetInstanceID() => m_InstanceID;

        public static bool operator ==(Object a, Object b)
        {
            bool an = a is null || a.m_Destroyed, bn = b is null || b.m_Destroyed;
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !(o is null) && !o.m_Destroyed;
        public override bool Equals(object o) => o is Object other ? this == other : (o == null && m_Destroyed);
        public override int GetHashCode() => m_InstanceID;
        public override string ToString() => name + " (" + GetType().FullName + ")";

        // ---- Instantiate ----
        public static Object Instantiate(Object original) => Clone(original, null, false, null, null);
        public static Object Instantiate(Object original, Transform parent) => Clone(original, parent, false, null, null);
        public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace) => Clone(original, parent, instantiateInWorldSpace, null, null);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Clone(original, null, true, position, rotation);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) => Clone(original, parent, true, position, rotation);
        public static T Instantiate<T>(T original) where T : Object => (T)Clone(original, null, false, null, null);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Clone(original, parent, false, null, null);
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object => (T)Clone(original, parent, worldPositionStays, null, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Clone(original, null, true, position, rotation);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object => (T)Clone(original, parent, true, position, rotation);

        static Object Clone(Object original, Transform parent, bool worldStays, Vector3? pos, Quaternion? rot)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (original is Material material) return new Material(material) { name = original.name + "(Clone)" };
            if (srcGo == null)
            {
                Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
                var plainMap = new Dictionary<Object, Object> { { original, copy } };
                CopyFields(original, copy, plainMap);
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<Object, Object>();
            GameObject clone = CloneTree(srcGo, map);
            foreach (var pair in map.ToList())
                if (pair.Key is Component c && !(c is Transform)) CopyFields(c, pair.Value, map);
            clone.name = srcGo.name + "(Clone)";
            Transform t = clone.transform;
            if (parent != null) t.SetParentNoActivate(parent, worldStays && !pos.HasValue);
            if (pos.HasValue) { t.position = pos.Value; t.rotation = rot.Value; }
            if (clone.activeInHierarchy) GameObject.Activate(clone);
            return original is GameObject ? clone : map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name, false);
            go.m_ActiveSelf = src.m_ActiveSelf;
            go.layer = src.layer;
            go.tag = src.tag;
            map[src] = go;
            Transform st = src.transform, dt = go.transform;
            dt.m_LocalPosition = st.m_LocalPosition; dt.m_LocalRotation = st.m_LocalRotation; dt.m_LocalScale = st.m_LocalScale;
            map[st] = dt;
            foreach (Component c in src.m_Components)
            {
                if (c is Transform) continue;
                Component nc = go.AddComponentInternal(c.GetType(), false);
                if (c is Behaviour b) ((Behaviour)nc).m_Enabled = b.m_Enabled;
                map[c] = nc;
            }
            foreach (Transform ch in st.m_Children)
            {
                GameObject cc = CloneTree(ch.gameObject, map);
                cc.transform.m_Parent = dt;
                dt.m_Children.Add(cc.transform);
            }
            return go;
        }

        internal static bool IsSerialized(FieldInfo f) =>
            !f.IsStatic && !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && !f.IsLiteral &&
            (f.IsPublic || f.IsDefined(typeof(SerializeField), true));

        internal static IEnumerable<FieldInfo> AllFields(Type t)
        {
            for (; t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    yield return f;
        }

        // Copies what Unity would serialize: for the game's own classes the public and [SerializeField]
        // fields of serializable types; for the engine and SDK stand-ins' classes (whose state stands for
        // the engine's serialized data) every field but delegates and [NonSerialized] ones (their runtime
        // state). References into the copied hierarchy point to the copies.
        static void CopyFields(object src, object dst, Dictionary<Object, Object> map, int depth = 0)
        {
            foreach (FieldInfo f in AllFields(src.GetType()))
            {
                Type d = f.DeclaringType;
                if (f.IsStatic || f.IsLiteral || f.IsNotSerialized || d == typeof(Component) || d == typeof(Behaviour) || d == typeof(MonoBehaviour)) continue;
                bool engine = d.Assembly == typeof(Object).Assembly;
                if (engine ? typeof(Delegate).IsAssignableFrom(f.FieldType) : !(IsSerialized(f) && CanSerialize(f.FieldType))) continue;
                object v = CloneValue(f.GetValue(src), map, depth);
                f.SetValue(dst, v ?? (engine ? null : Blank(f.FieldType, depth)));
            }
        }

        // What a serialized field that was null reads back as in Unity: "" for a string, an empty
        // array or List, a new instance of a serializable class; null for an object reference.
        internal static object Blank(Type t, int depth)
        {
            if (t == typeof(string)) return "";
            if (t.IsArray) return t.GetArrayRank() == 1 && CanSerialize(t) ? Array.CreateInstance(t.GetElementType(), 0) : null;
            if (typeof(Object).IsAssignableFrom(t) || !CanSerialize(t) || t.IsValueType || depth > 6) return null;
            if (t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null) return null;
            object o = Activator.CreateInstance(t, true);
            if (!(o is IList))
                foreach (FieldInfo f in AllFields(t))
                    if (IsSerialized(f) && CanSerialize(f.FieldType) && f.GetValue(o) == null) f.SetValue(o, Blank(f.FieldType, depth + 1));
            return o;
        }

        internal static bool CanSerialize(Type t)
        {
            // Every value type passes here, so a struct without a [Serializable] attribute is
            // copied field by field on Instantiate, while Unity serializes only custom structs
            // that carry [Serializable].
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t.IsValueType || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return t.GetArrayRank() == 1 && CanSerialize(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return CanSerialize(t.GetGenericArguments()[0]);
            if (typeof(Delegate).IsAssignableFrom(t) || t.IsInterface || t.IsAbstract) return false;
            return t.Assembly == typeof(Object).Assembly || (t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly != typeof(object).Assembly);
        }

        static object CloneValue(object v, Dictionary<Object, Object> map, int depth)
        {
            if (v == null || depth > 10) return v;
            if (v is Object uo) return map.TryGetValue(uo, out Object m) ? m : uo;
            Type t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || v is string || t.IsValueType || v is Delegate) return v;
            if (v is Array a)
            {
                Array na = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) na.SetValue(CloneValue(a.GetValue(i), map, depth + 1), i);
                return na;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList nl = (IList)Activator.CreateInstance(t);
                foreach (object o in (IList)v) nl.Add(CloneValue(o, map, depth + 1));
                return nl;
            }
            if (CanSerialize(t) && t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
            {
                object copy = Activator.CreateInstance(t, true);
                CopyFields(v, copy, map, depth + 1);
                return copy;
            }
            return v;
        }

        // ---- Destroy ----
        public static void Destroy(Object obj) => Destroy(obj, 0f);
        public static void Destroy(Object obj, float t)
        {
            if (obj == null) return;
            if (t > 0) { FrameLoop.s_DelayedDestroys.Add(new KeyValuePair<float, Object>(Time.time + t, obj)); return; }
            if (obj.m_DestroyPending) return;
            obj.m_DestroyPending = true;
            FrameLoop.s_DestroyQueue.Add(obj);
        }
        public static void DestroyImmediate(Object obj) => DestroyImmediate(obj, false);
        /// <summary>
        /// The flag is ignored and any object is destroyed at once, whereas Unity refuses to
        /// destroy an asset unless allowDestroyingAssets is true.
        /// </summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
        {
            if (obj == null) return;
            obj.DestroyNow();
        }
        public static void DestroyObject(Object obj) => Destroy(obj);
        internal virtual void DestroyNow() { m_Destroyed = true; }

        /// <summary>
        /// Here a child object, or a component on one, marks the root of its hierarchy, whereas
        /// Unity acts only on root objects or components on them and logs a warning for any other.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.m_DontDestroyOnLoad = true;
        }

        // ---- Find ----
        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
        public static T FindObjectOfType<T>(bool includeInactive) where T : Object => (T)FindObjectOfType(typeof(T), includeInactive);
        public static Object FindObjectOfType(Type type) => FindObjectOfType(type, false);
        public static Object FindObjectOfType(Type type, bool includeInactive) => Find(type, includeInactive).FirstOrDefault();
        public static T[] FindObjectsOfType<T>() where T : Object => Find(typeof(T), false).Cast<T>().ToArray();
        public static T[] FindObjectsOfType<T>(bool includeInactive) where T : Object => Find(typeof(T), includeInactive).Cast<T>().ToArray();
        public static Object[] FindObjectsOfType(Type type) => Find(type, false).ToArray();

        static IEnumerable<Object> Find(Type type, bool includeInactive)
        {
            foreach (GameObject go in GameObject.s_All.ToArray())
            {
                if (go.m_Destroyed || !(includeInactive || go.activeInHierarchy)) continue;
                if (type.IsInstanceOfType(go)) yield return go;
                foreach (Component c in go.m_Components.ToArray())
                    if (!c.m_Destroyed && type.IsInstanceOfType(c)) yield return c;
            }
            foreach (Object o in ScriptableObject.s_All.ToArray())
                if (!o.m_Destroyed && type.IsInstanceOfType(o)) yield return o;
        }
    }

    public class Component : Object
    {
        internal GameObject m_GameObject;
        public GameObject gameObject => m_GameObject;
        public Transform transform => m_GameObject?.transform;
        public override string name { get { return m_GameObject != null ? m_GameObject.name : base.name; } set { if (m_GameObject != null) m_GameObject.name = value; else base.name = value; } }
        public string tag { get { return m_GameObject.tag; } set { m_GameObject.tag = value; } }
        public bool CompareTag(string t) => m_GameObject.CompareTag(t);

        public T GetComponent<T>() => m_GameObject.GetComponent<T>();
        public Component GetComponent(Type type) => m_GameObject.GetComponent(type);
        public Component GetComponent(string type) => m_GameObject.GetComponent(type);
        public bool TryGetComponent<T>(out T component) => m_GameObject.TryGetComponent(out component);
        public T GetComponentInChildren<T>() => m_GameObject.GetComponentInChildren<T>();
        public T GetComponentInChildren<T>(bool includeInactive) => m_GameObject.GetComponentInChildren<T>(includeInactive);
        public Component GetComponentInChildren(Type type) => m_GameObject.GetComponentInChildren(type);
        public Component GetComponentInChildren(Type type, bool includeInactive) => m_GameObject.GetComponentInChildren(type, includeInactive);
        public T GetComponentInParent<T>() => m_GameObject.GetComponentInParent<T>();
        public Component GetComponentInParent(Type type) => m_GameObject.GetComponentInParent(type);
        public T[] GetComponents<T>() => m_GameObject.GetComponents<T>();
        public void GetComponents<T>(List<T> results) => m_GameObject.GetComponents(results);
        public Component[] GetComponents(Type type) => m_GameObject.GetComponents(type);
        public T[] GetComponentsInChildren<T>() => m_GameObject.GetComponentsInChildren<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive) => m_GameObject.GetComponentsInChildren<T>(includeInactive);
        public void GetComponentsInChildren<T>(List<T> results) => m_GameObject.GetComponentsInChildren(false, results);
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> results) => m_GameObject.GetComponentsInChildren(includeInactive, results);
        public Component[] GetComponentsInChildren(Type type) => m_GameObject.GetComponentsInChildren(type);
        public Component[] GetComponentsInChildren(Type type, bool includeInactive) => m_GameObject.GetComponentsInChildren(type, includeInactive);
        public T[] GetComponentsInParent<T>() => m_GameObject.GetComponentsInParent<T>();
        public T[] GetComponentsInParent<T>(bool includeInactive) => m_GameObject.GetComponentsInParent<T>(includeInactive);

        public void SendMessage(string methodName) => m_GameObject.SendMessage(methodName);
        public void SendMessage(string methodName, object value) => m_GameObject.SendMessage(methodName, value);
        public void SendMessage(string methodName, SendMessageOptions options) => m_GameObject.SendMessage(methodName, options);
        public void SendMessage(string methodName, object value, SendMessageOptions options) => m_GameObject.SendMessage(methodName, value, options);
        public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) => m_GameObject.SendMessageUpwards(methodName, value, options);
        public void BroadcastMessage(string methodName) => m_GameObject.BroadcastMessage(methodName);
        public void BroadcastMessage(string methodName, object parameter) => m_GameObject.BroadcastMessage(methodName, parameter);
        public void BroadcastMessage(string methodName, SendMessageOptions options) => m_GameObject.BroadcastMessage(methodName, options);
        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options) => m_GameObject.BroadcastMessage(methodName, parameter, options);

        internal override void DestroyNow()
        {
            if (m_Destroyed) return;
            // Destroying a Transform here destroys its whole game object, whereas Unity refuses to
            // destroy a Transform component and logs an error instead.
            if (this is Transform) { m_GameObject?.DestroyNow(); return; }
            if (this is Behaviour b) b.Teardown();
            m_Destroyed = true;
            m_GameObject?.m_Components.Remove(this);
        }
    }

    public class Behaviour : Component
    {
        internal bool m_Enabled = true;
        internal bool m_Awoken, m_Started, m_Live;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                if (m_Destroyed || m_GameObject == null || !m_Awoken || !m_GameObject.activeInHierarchy) return;
                if (value) Enable(); else Disable();
            }
        }
        public bool isActiveAndEnabled => m_Enabled && m_GameObject != null && m_GameObject.activeInHierarchy;

        internal void Enable()
        {
            if (m_Live || !m_Enabled) return;
            m_Live = true;
            Messages.Call(this, "OnEnable");
            if (!m_Started && !FrameLoop.s_PendingStart.Contains(this)) FrameLoop.s_PendingStart.Add(this);
        }
        internal void Disable()
        {
            if (!m_Live) return;
            m_Live = false;
            Messages.Call(this, "OnDisable");
        }
        // Awake then OnEnable, when the object becomes active for the first time.
        internal void Activate()
        {
            if (m_Destroyed) return;
            if (!m_Awoken)
            {
                m_Awoken = true;
                if (this is MonoBehaviour) FrameLoop.s_Behaviours.Add((MonoBehaviour)this);
                if (this is Animator) FrameLoop.s_Animators.Add((Animator)this);
                Messages.Call(this, "Awake");
                if (m_Destroyed || !m_GameObject.activeInHierarchy) return;
            }
            Enable();
        }
        internal void Teardown()
        {
            if (m_Live) Disable();
            if (this is MonoBehaviour mb) FrameLoop.StopAll(mb, true);
            if (m_Awoken) Messages.Call(this, "OnDestroy");
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public bool useGUILayout { get; set; } = true;
        public static void print(object message) => Debug.Log(message);

        public Coroutine StartCoroutine(IEnumerator routine) => FrameLoop.Start(this, routine, null);
        public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = Messages.Find(GetType(), methodName, value == null ? 0 : 1);
            if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            var routine = (IEnumerator)m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
            return FrameLoop.Start(this, routine, methodName);
        }
        public void StopCoroutine(IEnumerator routine) => FrameLoop.Stop(this, c => c.m_Routine == routine);
        public void StopCoroutine(Coroutine routine) => FrameLoop.Stop(this, c => c == routine);
        public void StopCoroutine(string methodName) => FrameLoop.Stop(this, c => c.m_MethodName == methodName);
        public void StopAllCoroutines() => FrameLoop.StopAll(this, false);

        public void Invoke(string methodName, float time) => FrameLoop.AddInvoke(this, methodName, time, -1);
        public void InvokeRepeating(string methodName, float time, float repeatRate) => FrameLoop.AddInvoke(this, methodName, time, repeatRate);
        public void CancelInvoke() => FrameLoop.s_Invokes.RemoveAll(i => i.Owner == this);
        public void CancelInvoke(string methodName) => FrameLoop.s_Invokes.RemoveAll(i => i.Owner == this && i.Method == methodName);
        public bool IsInvoking() => FrameLoop.s_Invokes.Exists(i => i.Owner == this);
        public bool IsInvoking(string methodName) => FrameLoop.s_Invokes.Exists(i => i.Owner == this && i.Method == methodName);
    }

    public class ScriptableObject : Object
    {
        internal static readonly List<ScriptableObject> s_All = new List<ScriptableObject>();
        public ScriptableObject() { s_All.Add(this); }
        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));
        /// <summary>
        /// An unknown name makes FindType give null, so Activator.CreateInstance throws
        /// ArgumentNullException here, whereas Unity logs a warning and returns null.
        /// </summary>
        public static ScriptableObject CreateInstance(string className) => CreateInstance(Messages.FindType(className));
        public static ScriptableObject CreateInstance(Type type)
        {
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            Messages.Call(so, "Awake");
            Messages.Call(so, "OnEnable");
            return so;
        }
        internal override void DestroyNow()
        {
            if (m_Destroyed) return;
            Messages.Call(this, "OnDisable");
            Messages.Call(this, "OnDestroy");
            m_Destroyed = true;
            s_All.Remove(this);
        }
    }

    // Finds and calls the message methods (Awake, Update, OnClick...) by name, public or private.
    internal static class Messages
    {
        static readonly Dictionary<(Type, string, int), MethodInfo> s_Cache = new Dictionary<(Type, string, int), MethodInfo>();
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        // argCount 0: prefers a method with no parameter; 1: prefers one parameter; falls back to the other.
        internal static MethodInfo Find(Type type, string name, int argCount)
        {
            lock (s_Cache)
            {
                if (s_Cache.TryGetValue((type, name, argCount), out MethodInfo found)) return found;
                MethodInfo best = null;
                for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
                {
                    foreach (MethodInfo m in t.GetMethods(Flags))
                    {
                        if (m.Name != name || m.IsGenericMethodDefinition) continue;
                        int n = m.GetParameters().Length;
                        if (n == argCount) { best = m; break; }
                        if (n <= 1 && best == null) best = m;
                    }
                    if (best != null && best.GetParameters().Length == argCount) break;
                }
                s_Cache[(type, name, argCount)] = best;
                return best;
            }
        }

        internal static bool Call(object target, string name) => Call(target, name, null, false);

        internal static bool Call(object target, string name, object arg, bool hasArg)
        {
            MethodInfo m = Find(target.GetType(), name, hasArg ? 1 : 0);
            if (m == null) return false;
            try
            {
                ParameterInfo[] ps = m.GetParameters();
                object[] args = ps.Length == 0 ? null : new[] { hasArg ? arg : (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
                object r = m.Invoke(target, args);
                if (r is IEnumerator e && target is MonoBehaviour mb) FrameLoop.Start(mb, e, name);
            }
            catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException ?? ex); }
            return true;
        }

        static readonly Dictionary<string, Type> s_Types = new Dictionary<string, Type>();
        // A type by its name or full name across the loaded assemblies (game classes first).
        internal static Type FindType(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            lock (s_Types)
            {
                if (s_Types.TryGetValue(name, out Type t)) return t;
                foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies().Reverse())
                {
                    Type[] types;
                    try { types = a.GetTypes(); } catch (ReflectionTypeLoadException ex) { types = ex.Types.Where(x => x != null).ToArray(); }
                    t = types.FirstOrDefault(x => x.FullName == name) ?? types.FirstOrDefault(x => x.Name == name);
                    if (t != null) break;
                }
                s_Types[name] = t;
                return t;
            }
        }
    }
}
