// Stand-in for the Unity engine (UnityEngine): GameObject (components, active state, layer, tag,
// Find, SendMessage) and Transform (hierarchy, local and world position, rotation and scale).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Builds the object tree: each GameObject owns an ordered component list whose first entry is
    /// its Transform, and it counts as active only while it and every ancestor are active and none
    /// is a loaded prefab. Changes to the active state or the parent compare activeInHierarchy
    /// before and after the change, then wake or enable the behaviours of the newly active subtree,
    /// or disable them and stop their coroutines. Lookups, messages and Find skip destroyed
    /// components and objects. DestroyNow first destroys the children, then disables the object's
    /// behaviours, sends OnDestroy, and unlinks the object from its parent and from the global
    /// list.
    /// </summary>
    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> s_All = new List<GameObject>();
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_ActiveSelf = true;
        internal bool m_DontDestroyOnLoad;
        internal bool m_IsAsset;   // a loaded prefab: outside the scene, no life cycle until instantiated
        readonly Transform m_Transform;
        string m_Tag = "Untagged";

        public GameObject() : this("New Game Object", true) { }
        public GameObject(string name) : this(name, true) { }
        public GameObject(string name, params Type[] components) : this(name, true)
        {
            foreach (Type t in components) AddComponent(t);
        }
        internal GameObject(string name, bool live)
        {
            this.name = name;
            m_Transform = (Transform)AddComponentInternal(typeof(Transform), false);
            s_All.Add(this);
        }

        public Transform transform => m_Transform;
        public GameObject gameObject => this;
        /// <summary>
        /// Any int is accepted here, unlike Unity, which rejects layers outside 0 to 31 with an
        /// error.
        /// </summary>
        public int layer { get; set; }
        /// <summary>
        /// Any string is accepted, even a tag that has not been defined, and null becomes
        /// "Untagged"; Unity throws when the tag is not defined.
        /// </summary>
        public string tag { get { return m_Tag; } set { m_Tag = value ?? "Untagged"; } }
        public bool isStatic { get; set; }
        public bool CompareTag(string t) => m_Tag == t;
        public bool activeSelf => m_ActiveSelf;
        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = m_Transform; t != null; t = t.m_Parent)
                    if (!t.m_GameObject.m_ActiveSelf || t.m_GameObject.m_IsAsset) return false;
                return true;
            }
        }
        /// <summary>
        /// This always gives the active scene, even for objects marked DontDestroyOnLoad, whereas
        /// Unity gives the scene that the object actually belongs to.
        /// </summary>
        public UnityEngine.SceneManagement.Scene scene => UnityEngine.SceneManagement.SceneManager.GetActiveScene();

        internal static GameObject CreateAsset(string name)
        {
            var go = new GameObject(name, false) { m_IsAsset = true };
            s_All.Remove(go);
            return go;
        }

        /// <summary>
        /// Only a named object with a Transform is created here, whereas Unity also adds a mesh
        /// filter, a renderer and a collider of the requested shape.
        /// </summary>
        public static GameObject CreatePrimitive(PrimitiveType type) => new GameObject(type.ToString());

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value) return;
            bool was = activeInHierarchy;
            m_ActiveSelf = value;
            ActiveChanged(was);
        }
        internal void ActiveChanged(bool was)
        {
            bool now = activeInHierarchy;
            if (was == now) return;
            if (now) Activate(this); else Deactivate(this);
        }
        // Awake/OnEnable for every behaviour of the subtree that is now active.
        internal static void Activate(GameObject go)
        {
            if (!go.m_ActiveSelf || go.m_Destroyed) return;
            foreach (Component c in go.m_Components.ToArray())
            {
                if (c is Behaviour b) b.Activate();
                if (!go.activeInHierarchy) return;
            }
            foreach (Transform ch in go.m_Transform.m_Children.ToArray()) Activate(ch.m_GameObject);
        }
        static void Deactivate(GameObject go, bool root = true)
        {
            if (!root && !go.m_ActiveSelf) return;
            foreach (Component c in go.m_Components.ToArray())
            {
                if (c is Behaviour b) b.Disable();
                if (c is MonoBehaviour mb) FrameLoop.StopAll(mb, true);
            }
            foreach (Transform ch in go.m_Transform.m_Children.ToArray()) Deactivate(ch.m_GameObject, false);
        }

        // ---- components ----
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        /// <summary>
        /// RequireComponent is honoured, but DisallowMultipleComponent is not checked, so a second
        /// copy of such a component is added here where Unity refuses it.
        /// </summary>
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (Type need in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
                    if (need != null && GetComponent(need) == null) AddComponent(need);
            return AddComponentInternal(type, true);
        }
        internal Component AddComponentInternal(Type type, bool awake)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.m_GameObject = this;
            m_Components.Add(c);
            if (awake && c is Behaviour b && activeInHierarchy) b.Activate();
            return c;
        }

        static bool Live(Component c) => !c.m_Destroyed;

        public T GetComponent<T>() { foreach (Component c in m_Components) if (c is T t && Live(c)) return t; return default(T); }
        public Component GetComponent(Type type) { foreach (Component c in m_Components) if (type.IsInstanceOfType(c) && Live(c)) return c; return null; }
        public Component GetComponent(string type) { foreach (Component c in m_Components) if (c.GetType().Name == type && Live(c)) return c; return null; }
        public bool TryGetComponent<T>(out T component) { component = GetComponent<T>(); return component != null; }
        public T[] GetComponents<T>() => m_Components.Where(Live).OfType<T>().ToArray();
        public void GetComponents<T>(List<T> results) { results.Clear(); results.AddRange(GetComponents<T>()); }
        public Component[] GetComponents(Type type) => m_Components.Where(c => Live(c) && type.IsInstanceOfType(c)).ToArray();

        IEnumerable<GameObject> Subtree(bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) yield break;
            var stack = new Stack<GameObject>();
            stack.Push(this);
            while (stack.Count > 0)
            {
                GameObject g = stack.Pop();
                yield return g;
                List<Transform> ch = g.m_Transform.m_Children;
                for (int i = ch.Count - 1; i >= 0; i--)
                    if (includeInactive || ch[i].m_GameObject.m_ActiveSelf) stack.Push(ch[i].m_GameObject);
            }
        }
        IEnumerable<Component> InChildren(bool includeInactive) => Subtree(includeInactive).SelectMany(g => g.m_Components.Where(Live).ToArray());
        IEnumerable<Component> InParents(bool includeInactive)
        {
            for (Transform t = m_Transform; t != null; t = t.m_Parent)
                if (includeInactive || t.m_GameObject.activeInHierarchy)
                    foreach (Component c in t.m_GameObject.m_Components.ToArray()) if (Live(c)) yield return c;
        }

        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
        public T GetComponentInChildren<T>(bool includeInactive) => InChildren(includeInactive).OfType<T>().FirstOrDefault();
        public Component GetComponentInChildren(Type type) => GetComponentInChildren(type, false);
        public Component GetComponentInChildren(Type type, bool includeInactive) => InChildren(includeInactive).FirstOrDefault(type.IsInstanceOfType);
        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive) => InChildren(includeInactive).OfType<T>().ToArray();
        public void GetComponentsInChildren<T>(List<T> results) => GetComponentsInChildren(false, results);
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> results) { results.Clear(); results.AddRange(GetComponentsInChildren<T>(includeInactive)); }
        public Component[] GetComponentsInChildren(Type type) => GetComponentsInChildren(type, false);
        public Component[] GetComponentsInChildren(Type type, bool includeInactive) => InChildren(includeInactive).Where(type.IsInstanceOfType).ToArray();
        public T GetComponentInParent<T>() => InParents(false).OfType<T>().FirstOrDefault();
        public Component GetComponentInParent(Type type) => InParents(false).FirstOrDefault(type.IsInstanceOfType);
        public T[] GetComponentsInParent<T>() => GetComponentsInParent<T>(false);
        public T[] GetComponentsInParent<T>(bool includeInactive) => InParents(includeInactive).OfType<T>().ToArray();

        // ---- messages ----
        public void SendMessage(string methodName) => SendMessage(methodName, null, false, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, object value) => SendMessage(methodName, value, true, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, false, options);
        public void SendMessage(string methodName, object value, SendMessageOptions options) => SendMessage(methodName, value, true, options);
        void SendMessage(string methodName, object value, bool hasArg, SendMessageOptions options)
        {
            if (!Send(methodName, value, hasArg) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
        bool Send(string methodName, object value, bool hasArg)
        {
            if (m_Destroyed || !activeInHierarchy) return false;
            bool any = false;
            foreach (Component c in m_Components.ToArray())
                if (c is MonoBehaviour && Live(c)) any |= Messages.Call(c, methodName, value, hasArg);
            return any;
        }
        public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool any = false;
            for (Transform t = m_Transform; t != null; t = t.m_Parent) any |= t.m_GameObject.Send(methodName, value, value != null);
            if (!any && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
        public void BroadcastMessage(string methodName) => Broadcast(methodName, null, false, SendMessageOptions.RequireReceiver);
        public void BroadcastMessage(string methodName, object parameter) => Broadcast(methodName, parameter, true, SendMessageOptions.RequireReceiver);
        public void BroadcastMessage(string methodName, SendMessageOptions options) => Broadcast(methodName, null, false, options);
        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options) => Broadcast(methodName, parameter, true, options);
        void Broadcast(string methodName, object value, bool hasArg, SendMessageOptions options)
        {
            bool any = false;
            foreach (GameObject g in Subtree(false).ToArray()) any |= g.Send(methodName, value, hasArg);
            if (!any && options == SendMessageOptions.RequireReceiver) Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
        }

        // ---- find ----
        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            string path = name.TrimStart('/');
            string first = path.Split('/')[0];
            foreach (GameObject g in s_All.ToArray())
            {
                if (g.m_Destroyed || !g.activeInHierarchy) continue;
                if (name.StartsWith("/") && g.m_Transform.m_Parent != null) continue;
                if (path.IndexOf('/') < 0) { if (g.name == path) return g; continue; }
                if (g.name != first) continue;
                Transform t = g.m_Transform.Find(path.Substring(first.Length + 1));
                if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
            }
            return null;
        }
        public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
        /// <summary>
        /// A tag that is not defined simply matches nothing and gives an empty array here, unlike
        /// Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => s_All.Where(g => !g.m_Destroyed && g.activeInHierarchy && g.m_Tag == tag).ToArray();

        internal override void DestroyNow()
        {
            if (m_Destroyed) return;
            bool active = activeInHierarchy;
            foreach (Transform ch in m_Transform.m_Children.ToArray()) ch.m_GameObject.DestroyNow();
            foreach (Component c in m_Components.ToArray())
            {
                if (c is Behaviour b)
                {
                    if (b.m_Live) b.Disable();
                    if (b is MonoBehaviour mb) FrameLoop.StopAll(mb, true);
                }
            }
            foreach (Component c in m_Components.ToArray())
                if (c is Behaviour b && b.m_Awoken && !b.m_Destroyed) Messages.Call(b, "OnDestroy");
            foreach (Component c in m_Components) c.m_Destroyed = true;
            m_Destroyed = true;
            if (m_Transform.m_Parent != null) m_Transform.m_Parent.m_Children.Remove(m_Transform);
            s_All.Remove(this);
        }
    }

    public enum Space { World = 0, Self = 1 }

    public class Transform : Component, IEnumerable
    {
        internal Vector3 m_LocalPosition = Vector3.zero;
        internal Quaternion m_LocalRotation = Quaternion.identity;
        internal Vector3 m_LocalScale = Vector3.one;
        internal Transform m_Parent;
        internal readonly List<Transform> m_Children = new List<Transform>();

        protected Transform() { }
        public bool hasChanged { get; set; } = true;

        public Vector3 localPosition { get { return m_LocalPosition; } set { m_LocalPosition = value; hasChanged = true; } }
        public Quaternion localRotation { get { return m_LocalRotation; } set { m_LocalRotation = Quaternion.Normalize(value); hasChanged = true; } }
        public Vector3 localScale { get { return m_LocalScale; } set { m_LocalScale = value; hasChanged = true; } }
        public Vector3 localEulerAngles { get { return m_LocalRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }

        public Vector3 position
        {
            get { return m_Parent == null ? m_LocalPosition : m_Parent.TransformPoint(m_LocalPosition); }
            set { localPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value); }
        }
        public Quaternion rotation
        {
            get { return m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation; }
            set { localRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
        }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 lossyScale => m_Parent == null ? m_LocalScale : Vector3.Scale(m_Parent.lossyScale, m_LocalScale);

        public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }
        public Vector3 right { get { return rotation * Vector3.right; } set { rotation = Quaternion.FromToRotation(Vector3.right, value); } }
        public Vector3 up { get { return rotation * Vector3.up; } set { rotation = Quaternion.FromToRotation(Vector3.up, value); } }

        public Matrix4x4 localToWorldMatrix => m_Parent == null ? Matrix4x4.TRS(m_LocalPosition, m_LocalRotation, m_LocalScale) : m_Parent.localToWorldMatrix * Matrix4x4.TRS(m_LocalPosition, m_LocalRotation, m_LocalScale);

        public Vector3 TransformPoint(Vector3 p) { for (Transform t = this; t != null; t = t.m_Parent) p = t.m_LocalRotation * Vector3.Scale(t.m_LocalScale, p) + t.m_LocalPosition; return p; }
        public Vector3 TransformPoint(float x, float y, float z) => TransformPoint(new Vector3(x, y, z));
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            if (m_Parent != null) p = m_Parent.InverseTransformPoint(p);
            p = Quaternion.Inverse(m_LocalRotation) * (p - m_LocalPosition);
            return new Vector3(Div(p.x, m_LocalScale.x), Div(p.y, m_LocalScale.y), Div(p.z, m_LocalScale.z));
        }
        public Vector3 InverseTransformPoint(float x, float y, float z) => InverseTransformPoint(new Vector3(x, y, z));
        static float Div(float a, float b) => b == 0 ? 0 : a / b;
        public Vector3 TransformDirection(Vector3 d) => rotation * d;
        public Vector3 TransformDirection(float x, float y, float z) => TransformDirection(new Vector3(x, y, z));
        public Vector3 InverseTransformDirection(Vector3 d) => Quaternion.Inverse(rotation) * d;
        public Vector3 InverseTransformDirection(float x, float y, float z) => InverseTransformDirection(new Vector3(x, y, z));
        public Vector3 TransformVector(Vector3 v) => TransformPoint(v) - TransformPoint(Vector3.zero);
        public Vector3 InverseTransformVector(Vector3 v) => InverseTransformPoint(v) - InverseTransformPoint(Vector3.zero);

        public void Translate(Vector3 t) => Translate(t, Space.Self);
        public void Translate(Vector3 t, Space relativeTo) { position += relativeTo == Space.World ? t : TransformDirection(t); }
        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z), Space.Self);
        public void Translate(float x, float y, float z, Space relativeTo) => Translate(new Vector3(x, y, z), relativeTo);
        public void Translate(Vector3 t, Transform relativeTo) { position += relativeTo != null ? relativeTo.TransformDirection(t) : t; }
        public void Rotate(Vector3 eulers) => Rotate(eulers, Space.Self);
        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            Quaternion q = Quaternion.Euler(eulers);
            if (relativeTo == Space.Self) localRotation = m_LocalRotation * q;
            else rotation = q * rotation;
        }
        public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z), Space.Self);
        public void Rotate(float x, float y, float z, Space relativeTo) => Rotate(new Vector3(x, y, z), relativeTo);
        public void Rotate(Vector3 axis, float angle) => Rotate(axis, angle, Space.Self);
        public void Rotate(Vector3 axis, float angle, Space relativeTo)
        {
            if (relativeTo == Space.Self) localRotation = m_LocalRotation * Quaternion.AngleAxis(angle, axis);
            else rotation = Quaternion.AngleAxis(angle, axis) * rotation;
        }
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }
        public void LookAt(Transform target) => LookAt(target.position, Vector3.up);
        public void LookAt(Transform target, Vector3 worldUp) => LookAt(target.position, worldUp);
        public void LookAt(Vector3 worldPosition) => LookAt(worldPosition, Vector3.up);
        public void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            Vector3 d = worldPosition - position;
            if (d.sqrMagnitude > 1e-12f) rotation = Quaternion.LookRotation(d, worldUp);
        }
        public void SetPositionAndRotation(Vector3 p, Quaternion q) { position = p; rotation = q; }

        // ---- hierarchy ----
        public Transform parent { get { return m_Parent; } set { SetParent(value, true); } }
        public Transform root { get { Transform t = this; while (t.m_Parent != null) t = t.m_Parent; return t; } }
        public int childCount => m_Children.Count;
        /// <summary>
        /// An out-of-range index throws the list's ArgumentOutOfRangeException here, whereas Unity
        /// throws a UnityException reporting that the child is out of bounds.
        /// </summary>
        public Transform GetChild(int index) => m_Children[index];
        public void SetParent(Transform p) => SetParent(p, true);
        public void SetParent(Transform p, bool worldPositionStays)
        {
            bool was = m_GameObject.activeInHierarchy;
            SetParentNoActivate(p, worldPositionStays);
            m_GameObject.ActiveChanged(was);
        }
        internal void SetParentNoActivate(Transform p, bool worldPositionStays)
        {
            if (p == m_Parent) return;
            for (Transform t = p; t != null; t = t.m_Parent) if (t == this) return;
            Vector3 pos = position, scale = lossyScale; Quaternion rot = rotation;
            m_Parent?.m_Children.Remove(this);
            m_Parent = p;
            p?.m_Children.Add(this);
            if (worldPositionStays)
            {
                position = pos; rotation = rot;
                Vector3 ps = p == null ? Vector3.one : p.lossyScale;
                m_LocalScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
        }
        public void DetachChildren() { foreach (Transform c in m_Children.ToArray()) c.SetParent(null); }
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                if (part.Length == 0) continue;
                t = t.m_Children.FirstOrDefault(c => c.name == part && !c.m_Destroyed);
                if (t == null) return null;
            }
            return t;
        }
        public Transform FindChild(string n) => Find(n);
        public bool IsChildOf(Transform p) { for (Transform t = this; t != null; t = t.m_Parent) if (t == p) return true; return false; }
        /// <summary>
        /// A root transform always reports 0 here and ignores SetSiblingIndex, whereas Unity orders
        /// root objects within their scene.
        /// </summary>
        public int GetSiblingIndex() => m_Parent == null ? 0 : m_Parent.m_Children.IndexOf(this);
        public void SetSiblingIndex(int i) { if (m_Parent == null) return; var l = m_Parent.m_Children; l.Remove(this); l.Insert(Mathf.Clamp(i, 0, l.Count), this); }
        public void SetAsFirstSibling() => SetSiblingIndex(0);
        public void SetAsLastSibling() => SetSiblingIndex(int.MaxValue);
        public IEnumerator GetEnumerator() => m_Children.ToList().GetEnumerator();
    }
}
