// Stand-in for the Unity engine (UnityEngine): Resources, TextAsset, AssetBundle, WWW, Hash128, Caching.
// Files are read for real: Resources.Load looks in a Resources folder beside the program (settable with
// Resources.rootPath, the stand-in's own addition), WWW reads file:// addresses and plain paths, and an
// http(s) address fails with an error as when offline. An AssetBundle file is read as a zip archive
// whose entries are its assets (any other file is one TextAsset). An asset with no file is a blank
// placeholder: a prefab is a GameObject named after the asset holding the MonoBehaviour of that class
// name where one exists, its serialized reference fields filled with blank children named after the
// field (a serializable group's widgets under its objParent); other asset types are a new instance of
// the asked type.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly byte[] m_Bytes;
        public TextAsset() : this("") { }
        public TextAsset(string text) { m_Bytes = Encoding.UTF8.GetBytes(text ?? ""); }
        internal TextAsset(string name, byte[] bytes) { this.name = name; m_Bytes = bytes; }
        public byte[] bytes => m_Bytes;
        public string text
        {
            get
            {
                int skip = m_Bytes.Length >= 3 && m_Bytes[0] == 0xEF && m_Bytes[1] == 0xBB && m_Bytes[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(m_Bytes, skip, m_Bytes.Length - skip);
            }
        }
        public long dataSize => m_Bytes.Length;
        public override string ToString() => text;
    }

    public class ResourceRequest : AsyncOperation
    {
        internal Object m_Asset;
        public Object asset => m_Asset;
    }

    public static class Resources
    {
        static string s_Root;
        internal static readonly Dictionary<string, Object> s_Loaded = new Dictionary<string, Object>();
        static readonly string[] s_TextExt = { ".txt", ".xml", ".bytes", ".json", ".csv", ".html", ".htm", ".yaml", ".fnt" };

        /// <summary>The folder Resources.Load reads (default: "Resources" beside the program). Stand-in addition.</summary>
        public static string rootPath
        {
            get { return s_Root ?? Path.Combine(AppContext.BaseDirectory, "Resources"); }
            set { s_Root = value; s_Loaded.Clear(); }
        }

        static readonly Dictionary<string, Object> s_Project = new Dictionary<string, Object>();

        /// <summary>
        /// Makes an asset of the Unity project (a prefab the stand-in can't make from its name) loadable
        /// at that path. Stand-in addition, for the start program.
        /// </summary>
        public static void AddAsset(string path, Object asset) => s_Project[path.ToLowerInvariant()] = asset;

        static readonly Dictionary<string, Object> s_FieldAssets = new Dictionary<string, Object>();

        /// <summary>
        /// Makes the project's prefab the placeholder of a serialized field ("Class.field"), where the
        /// prefab refers to another prefab rather than to a blank child. Stand-in addition, for the
        /// start program.
        /// </summary>
        public static void AddFieldAsset(string classDotField, Object asset) => s_FieldAssets[classDotField] = asset;

        static readonly Dictionary<string, int> s_FieldLengths = new Dictionary<string, int>();

        /// <summary>
        /// How many blank placeholders a serialized array field ("Class.field") of the project's
        /// prefabs holds (one unless set). Stand-in addition, for the start program.
        /// </summary>
        public static void SetFieldLength(string classDotField, int length) => s_FieldLengths[classDotField] = length;

        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        public static Object Load(string path, Type type)
        {
            if (s_Project.TryGetValue(path.ToLowerInvariant(), out Object asset) && type.IsInstanceOfType(asset)) return asset;
            string key = path.ToLowerInvariant() + "|" + type.FullName;
            if (s_Loaded.TryGetValue(key, out Object o) && o != null) return o;
            o = Create(FindFile(rootPath, path), Path.GetFileName(path), type);
            if (o != null) s_Loaded[key] = o;
            return o;
        }
        public static ResourceRequest LoadAsync(string path) => LoadAsync(path, typeof(Object));
        public static ResourceRequest LoadAsync<T>(string path) where T : Object => LoadAsync(path, typeof(T));
        public static ResourceRequest LoadAsync(string path, Type type)
        {
            // The request is finished before it is returned, so the asset is ready at once; in
            // Unity the load runs over later frames and isDone starts false.
            var r = new ResourceRequest { m_Asset = Load(path, type) };
            r.Complete();
            return r;
        }
        public static T[] LoadAll<T>(string path) where T : Object => LoadAll(path, typeof(T)).OfType<T>().ToArray();
        public static Object[] LoadAll(string path) => LoadAll(path, typeof(Object));
        public static Object[] LoadAll(string path, Type type)
        {
            string dir = FindDir(rootPath, path);
            // Only text files directly in the folder come back, as TextAssets; asking for any type
            // that a TextAsset can't be given gives an empty array, whereas Unity returns every
            // asset of that type under the path.
            if (dir == null || !type.IsAssignableFrom(typeof(TextAsset))) return new Object[0];
            return Directory.GetFiles(dir).Where(IsText).OrderBy(f => f, StringComparer.Ordinal)
                .Select(f => (Object)new TextAsset(Path.GetFileNameWithoutExtension(f), File.ReadAllBytes(f))).ToArray();
        }
        /// <summary>
        /// Nothing is freed here; Unity unloads the asset from memory.
        /// </summary>
        public static void UnloadAsset(Object assetToUnload) { }
        public static AsyncOperation UnloadUnusedAssets() { var op = new AsyncOperation(); op.Complete(); return op; }

        static bool IsText(string file) => s_TextExt.Contains(Path.GetExtension(file).ToLowerInvariant());

        // The asset for a file (or for no file: a placeholder) as the asked type.
        internal static Object Create(string file, string name, Type type)
        {
            name = Path.GetFileNameWithoutExtension(name);
            if (file != null && (type.IsAssignableFrom(typeof(TextAsset)) && (type != typeof(Object) || IsText(file))))
                return new TextAsset(name, File.ReadAllBytes(file));
            if (type == typeof(TextAsset)) return null;
            if (type == typeof(Object) || type == typeof(GameObject)) return Prefab(name);
            if (typeof(Component).IsAssignableFrom(type)) return Prefab(name, type).GetComponent(type);
            if (typeof(ScriptableObject).IsAssignableFrom(type)) { var so = ScriptableObject.CreateInstance(type); so.name = name; return so; }
            if (!type.IsAbstract && typeof(Object).IsAssignableFrom(type))
            {
                var o = (Object)Activator.CreateInstance(type, true);
                o.name = name;
                return o;
            }
            return null;
        }

        // File of a Resources path (no extension), matching names case-insensitively.
        internal static string FindFile(string root, string path)
        {
            string dir = FindDir(root, Path.GetDirectoryName(path) ?? "");
            if (dir == null) return null;
            string leaf = Path.GetFileName(path);
            string[] files = Directory.GetFiles(dir);
            return files.FirstOrDefault(f => string.Equals(Path.GetFileName(f), leaf, StringComparison.OrdinalIgnoreCase))
                ?? files.Where(f => string.Equals(Path.GetFileNameWithoutExtension(f), leaf, StringComparison.OrdinalIgnoreCase))
                        .OrderBy(f => IsText(f) ? 0 : 1).FirstOrDefault();
        }
        static string FindDir(string root, string path)
        {
            if (!Directory.Exists(root)) return null;
            string dir = root;
            foreach (string part in path.Split('/', '\\'))
            {
                if (part.Length == 0) continue;
                dir = Directory.GetDirectories(dir).FirstOrDefault(d => string.Equals(Path.GetFileName(d), part, StringComparison.OrdinalIgnoreCase));
                if (dir == null) return null;
            }
            return dir;
        }

        // ---- placeholders ----
        static readonly Dictionary<string, Type> s_ComponentTypes = new Dictionary<string, Type>();

        static Type ComponentType(string name)
        {
            lock (s_ComponentTypes)
            {
                if (s_ComponentTypes.TryGetValue(name, out Type t)) return t;
                foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
                {
                    Type[] types;
                    try { types = a.GetTypes(); } catch (ReflectionTypeLoadException ex) { types = ex.Types.Where(x => x != null).ToArray(); }
                    t = types.FirstOrDefault(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase) && !x.IsAbstract && !x.IsGenericTypeDefinition && typeof(MonoBehaviour).IsAssignableFrom(x));
                    if (t != null) break;
                }
                return s_ComponentTypes[name] = t;
            }
        }

        /// <summary>A blank prefab named after the asset, with the MonoBehaviour of that class name where one exists.</summary>
        internal static GameObject Prefab(string name, Type component = null)
        {
            GameObject go = GameObject.CreateAsset(name);
            Type t = component ?? ComponentType(name);
            if (t != null)
            {
                Component c = go.AddComponent(t);
                if (c is MonoBehaviour) Fill(c, 0);
            }
            return go;
        }

        /// <summary>
        /// Gives each empty serialized reference field of the component (public or [SerializeField],
        /// not [HideInInspector]; Component, GameObject or an array of them) a blank child named after
        /// the field, as a prefab's references would; other empty serialized fields read as Unity reads
        /// them back ("" for a string, an empty array or List, a new serializable class). Stand-in
        /// addition, also used by the start program.
        /// </summary>
        public static void FillPlaceholders(Component c) => Fill(c, 0);

        static void Fill(Component c, int depth) => Fill(c, c.gameObject, depth);

        // The fields of a component, or of a serializable class it holds, whose placeholders are
        // children of the given object. A serializable group with an objParent is hidden by hiding
        // that object, so its widgets (component fields and the groups it holds) are children of
        // it; its GameObject fields, which the code shows and hides itself, stay beside it.
        static void Fill(object c, GameObject parent, int depth)
        {
            // Nesting stops three levels down: a component that Child makes while filling at depth
            // 2 is filled at depth 3 and returns here, so its references stay unfilled. Unity has
            // no such step, since a real prefab's fields hold whatever the project assigned.
            if (depth > 2) return;
            GameObject group = parent;
            if (!(c is Component) && c.GetType().GetField("objParent") is FieldInfo p && p.FieldType == typeof(GameObject))
            {
                if ((p.GetValue(c) as Object) == null) p.SetValue(c, Child(parent, p.Name, typeof(GameObject), depth));
                group = (GameObject)p.GetValue(c);
            }
            foreach (FieldInfo f in Object.AllFields(c.GetType()))
            {
                if (!Object.IsSerialized(f) || f.DeclaringType.Assembly == typeof(Object).Assembly) continue;
                if (f.IsDefined(typeof(HideInInspector), true) && (typeof(Object).IsAssignableFrom(f.FieldType) || (f.FieldType.IsArray && typeof(Object).IsAssignableFrom(f.FieldType.GetElementType())))) continue;
                Type ft = f.FieldType;
                object cur = f.GetValue(c);
                GameObject owner = ft == typeof(GameObject) || ft == typeof(GameObject[]) ? parent : group;
                if (s_FieldAssets.TryGetValue(f.DeclaringType.Name + "." + f.Name, out Object asset))
                {
                    if (ft.IsArray && (cur == null || ((Array)cur).Length == 0))
                    {
                        // Every element of a prefab array field refers to the same prefab.
                        if (!s_FieldLengths.TryGetValue(f.DeclaringType.Name + "." + f.Name, out int n)) n = 1;
                        Type et = ft.GetElementType();
                        Array a = Array.CreateInstance(et, n);
                        for (int i = 0; i < n; i++) a.SetValue(asset is GameObject ga && et != typeof(GameObject) ? ga.GetComponent(et) : asset, i);
                        f.SetValue(c, a);
                    }
                    else if ((cur as Object) == null) f.SetValue(c, asset is GameObject g && ft != typeof(GameObject) ? g.GetComponent(ft) : asset);
                    continue;
                }
                if (ft.IsArray && IsRef(ft.GetElementType()) && (cur == null || ((Array)cur).Length == 0))
                {
                    if (!s_FieldLengths.TryGetValue(f.DeclaringType.Name + "." + f.Name, out int length)) length = 1;
                    Array a = Array.CreateInstance(ft.GetElementType(), length);
                    for (int i = 0; i < length; i++) a.SetValue(Child(owner, f.Name, ft.GetElementType(), depth), i);
                    f.SetValue(c, a);
                }
                else if (ft.IsArray && !typeof(Object).IsAssignableFrom(ft.GetElementType()) && ft.GetElementType().IsClass && Object.CanSerialize(ft)
                    && (cur == null || ((Array)cur).Length == 0) && s_FieldLengths.TryGetValue(f.DeclaringType.Name + "." + f.Name, out int count))
                {
                    // An array of a serializable class holds as many filled elements as its set length.
                    Array a = Array.CreateInstance(ft.GetElementType(), count);
                    for (int i = 0; i < count; i++) { object e = Object.Blank(ft.GetElementType(), 0); Fill(e, owner, depth + 1); a.SetValue(e, i); }
                    f.SetValue(c, a);
                }
                else if (IsRef(ft) && (cur as Object) == null)
                {
                    Object child = Child(owner, f.Name, ft, depth);
                    if (child != null) f.SetValue(c, child);
                }
                else if (!typeof(Object).IsAssignableFrom(ft) && Object.CanSerialize(ft))
                {
                    if (cur == null) f.SetValue(c, cur = Object.Blank(ft, 0));
                    if (cur != null && ft.IsClass && ft != typeof(string) && !ft.IsArray && !ft.IsGenericType) Fill(cur, owner, depth + 1);
                }
            }
        }

        static bool IsRef(Type t) => t == typeof(GameObject) || t == typeof(Transform) ||
            (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && !t.IsGenericTypeDefinition && !typeof(Transform).IsAssignableFrom(t));

        static Object Child(GameObject parent, string name, Type type, int depth)
        {
            var go = new GameObject(name, false);
            if (parent.m_IsAsset) { go.m_IsAsset = true; GameObject.s_All.Remove(go); }
            go.layer = parent.layer;
            go.m_ActiveSelf = false;
            go.transform.SetParentNoActivate(parent.transform, false);
            Object result = go;
            if (type == typeof(Transform)) result = go.transform;
            else if (type != typeof(GameObject))
            {
                try { result = go.AddComponent(type); }
                catch (Exception) { result = null; }
                if (result is MonoBehaviour mb && !(type.Namespace ?? "").StartsWith("UnityEngine")) Fill(mb, depth + 1);
            }
            go.m_ActiveSelf = true;
            go.ActiveChanged(false);
            return result;
        }
    }

    public class AssetBundle : Object
    {
        readonly Dictionary<string, byte[]> m_Entries = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);
        readonly List<Object> m_Loaded = new List<Object>();

        internal AssetBundle(string name, byte[] data)
        {
            this.name = name;
            try
            {
                using (var zip = new ZipArchive(new MemoryStream(data), ZipArchiveMode.Read))
                    foreach (ZipArchiveEntry e in zip.Entries)
                    {
                        if (e.FullName.EndsWith("/")) continue;
                        using (var s = e.Open()) using (var m = new MemoryStream()) { s.CopyTo(m); m_Entries[e.FullName] = m.ToArray(); }
                    }
            }
            catch (InvalidDataException) { m_Entries[name] = data; }
        }

        public static AssetBundle LoadFromFile(string path) => File.Exists(path) ? new AssetBundle(Path.GetFileName(path), File.ReadAllBytes(path)) : null;
        public static AssetBundle LoadFromMemory(byte[] binary) => binary == null ? null : new AssetBundle("memory", binary);
        /// <summary>
        /// Both async loaders finish before returning, unlike Unity, where the bundle is loaded
        /// over later frames.
        /// </summary>
        public static AssetBundleCreateRequest LoadFromFileAsync(string path) { var r = new AssetBundleCreateRequest { m_Bundle = LoadFromFile(path) }; r.Complete(); return r; }
        public static AssetBundleCreateRequest LoadFromMemoryAsync(byte[] binary) { var r = new AssetBundleCreateRequest { m_Bundle = LoadFromMemory(binary) }; r.Complete(); return r; }

        string Entry(string assetName)
        {
            string leaf = Path.GetFileName(assetName);
            return m_Entries.Keys.FirstOrDefault(k => string.Equals(k, assetName, StringComparison.OrdinalIgnoreCase))
                ?? m_Entries.Keys.FirstOrDefault(k => string.Equals(Path.GetFileName(k), leaf, StringComparison.OrdinalIgnoreCase))
                ?? m_Entries.Keys.FirstOrDefault(k => string.Equals(Path.GetFileNameWithoutExtension(k), Path.GetFileNameWithoutExtension(leaf), StringComparison.OrdinalIgnoreCase));
        }
        public bool Contains(string assetName) => Entry(assetName) != null;
        public string[] GetAllAssetNames() => m_Entries.Keys.ToArray();
        public Object LoadAsset(string assetName) => LoadAsset(assetName, typeof(Object));
        public T LoadAsset<T>(string assetName) where T : Object => LoadAsset(assetName, typeof(T)) as T;
        public Object LoadAsset(string assetName, Type type)
        {
            string e = Entry(assetName);
            Object o;
            if (e != null && type.IsAssignableFrom(typeof(TextAsset)) && (type != typeof(Object) || s_Text(e)))
                o = new TextAsset(Path.GetFileNameWithoutExtension(e), m_Entries[e]);
            else o = Resources.Create(null, assetName, type);
            if (o != null) m_Loaded.Add(o);
            return o;
        }
        static bool s_Text(string e) => new[] { ".txt", ".xml", ".bytes", ".json", ".csv" }.Contains(Path.GetExtension(e).ToLowerInvariant());
        public AssetBundleRequest LoadAssetAsync(string name, Type type) { var r = new AssetBundleRequest { m_Asset = LoadAsset(name, type) }; r.Complete(); return r; }
        public AssetBundleRequest LoadAssetAsync<T>(string name) where T : Object => LoadAssetAsync(name, typeof(T));
        public Object[] LoadAllAssets() => m_Entries.Keys.Select(k => LoadAsset(k)).ToArray();
        public T[] LoadAllAssets<T>() where T : Object => m_Entries.Keys.Select(k => LoadAsset<T>(k)).Where(x => x != null).ToArray();
        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects) foreach (Object o in m_Loaded) DestroyImmediate(o);
            m_Loaded.Clear();
            m_Destroyed = true;
        }
    }
    public class AssetBundleCreateRequest : AsyncOperation { internal AssetBundle m_Bundle; public AssetBundle assetBundle => m_Bundle; }
    public class AssetBundleRequest : AsyncOperation { internal Object m_Asset; public Object asset => m_Asset; }

    public class WWW : CustomYieldInstruction, IDisposable
    {
        readonly string m_Url;
        byte[] m_Bytes;
        AssetBundle m_Bundle;
        readonly bool m_AsBundle;

        public WWW(string url) : this(url, false) { }
        /// <summary>
        /// The form, post data and headers are dropped, so only the read by address happens; Unity
        /// sends them as a POST request.
        /// </summary>
        public WWW(string url, WWWForm form) : this(url, false) { }
        public WWW(string url, byte[] postData) : this(url, false) { }
        public WWW(string url, byte[] postData, Dictionary<string, string> headers) : this(url, false) { }
        WWW(string url, bool asBundle)
        {
            m_Url = url;
            m_AsBundle = asBundle;
            if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                error = "Cannot resolve destination host";
                return;
            }
            string path = url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? Uri.UnescapeDataString(url.Substring(7)) : url;
            int q = path.IndexOf('?');
            if (q >= 0) path = path.Substring(0, q);
            if (File.Exists(path)) { m_Bytes = File.ReadAllBytes(path); if (asBundle) Caching.s_Cached.Add(url); }
            else error = "Couldn't open file " + path;
        }
        /// <summary>
        /// version, hash and crc are ignored: every call reads the address again, whereas Unity
        /// picks the cached version by them and checks the CRC.
        /// </summary>
        public static WWW LoadFromCacheOrDownload(string url, int version) => new WWW(url, true);
        public static WWW LoadFromCacheOrDownload(string url, int version, uint crc) => new WWW(url, true);
        public static WWW LoadFromCacheOrDownload(string url, Hash128 hash) => new WWW(url, true);
        public static WWW LoadFromCacheOrDownload(string url, Hash128 hash, uint crc) => new WWW(url, true);
        public static string EscapeURL(string s) => Uri.EscapeDataString(s);
        public static string UnEscapeURL(string s) => Uri.UnescapeDataString(s);

        public string url => m_Url;
        public string error { get; private set; }
        /// <summary>
        /// True from construction, since the read happens in the constructor; in Unity it stays
        /// false until the download ends, and keepWaiting holds a coroutine until then.
        /// </summary>
        public bool isDone => true;
        public float progress => 1f;
        public float uploadProgress => 1f;
        public int bytesDownloaded => m_Bytes?.Length ?? 0;
        public Dictionary<string, string> responseHeaders => new Dictionary<string, string>();
        public byte[] bytes => m_Bytes ?? new byte[0];
        public string text => m_Bytes == null ? "" : new TextAsset("", m_Bytes).text;
        public AssetBundle assetBundle
        {
            get
            {
                if (m_Bundle == null && m_Bytes != null) m_Bundle = new AssetBundle(Path.GetFileName(m_Url), m_Bytes);
                return m_Bundle;
            }
        }
        public override bool keepWaiting => !isDone;
        public void Dispose() { }
    }

    public class WWWForm
    {
        readonly Dictionary<string, string> m_Fields = new Dictionary<string, string>();
        public void AddField(string fieldName, string value) { m_Fields[fieldName] = value; }
        public void AddField(string fieldName, int i) { m_Fields[fieldName] = i.ToString(); }
        /// <summary>
        /// The binary data is dropped here, so data and headers stay url-encoded; Unity switches
        /// the form to multipart once binary data is added.
        /// </summary>
        public void AddBinaryData(string fieldName, byte[] contents, string fileName = null, string mimeType = null) { }
        public byte[] data => Encoding.UTF8.GetBytes(string.Join("&", m_Fields.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value))));
        public Dictionary<string, string> headers => new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } };
    }

    public struct Hash128 : IEquatable<Hash128>
    {
        readonly uint m_U0, m_U1, m_U2, m_U3;
        public Hash128(uint u32_0, uint u32_1, uint u32_2, uint u32_3) { m_U0 = u32_0; m_U1 = u32_1; m_U2 = u32_2; m_U3 = u32_3; }
        public bool isValid => (m_U0 | m_U1 | m_U2 | m_U3) != 0;
        // 32 hex digits; shorter strings are read as far as they go.
        public static Hash128 Parse(string hashString)
        {
            uint[] u = new uint[4];
            string s = (hashString ?? "").Trim();
            for (int i = 0; i < 4; i++)
            {
                int start = i * 8;
                if (start >= s.Length) break;
                string part = s.Substring(start, Math.Min(8, s.Length - start));
                uint.TryParse(part, System.Globalization.NumberStyles.HexNumber, null, out u[i]);
            }
            return new Hash128(u[0], u[1], u[2], u[3]);
        }
        public override string ToString() => m_U0.ToString("x8") + m_U1.ToString("x8") + m_U2.ToString("x8") + m_U3.ToString("x8");
        public static bool operator ==(Hash128 a, Hash128 b) => a.Equals(b);
        public static bool operator !=(Hash128 a, Hash128 b) => !a.Equals(b);
        public bool Equals(Hash128 o) => m_U0 == o.m_U0 && m_U1 == o.m_U1 && m_U2 == o.m_U2 && m_U3 == o.m_U3;
        public override bool Equals(object o) => o is Hash128 h && Equals(h);
        public override int GetHashCode() => HashCode.Combine(m_U0, m_U1, m_U2, m_U3);
    }

    public struct Cache
    {
        internal static long s_MaxSpace = long.MaxValue;
        public bool valid => true;
        public bool ready => true;
        public string path => Application.temporaryCachePath;
        public long maximumAvailableStorageSpace { get { return s_MaxSpace; } set { s_MaxSpace = value; } }
        public long spaceOccupied => 0;
        public int expirationDelay { get; set; }
    }

    // The stand-in keeps no download cache: a bundle counts as cached once read from a local file.
    public static class Caching
    {
        internal static readonly HashSet<string> s_Cached = new HashSet<string>();
        public static bool compressionEnabled { get; set; }
        public static bool ready => true;
        public static Cache currentCacheForWriting { get { return new Cache(); } set { } }
        public static Cache defaultCache => new Cache();
        /// <summary>
        /// The hash and version are ignored: any address once read as a bundle from a local file
        /// counts as cached, while Unity checks that particular version.
        /// </summary>
        public static bool IsVersionCached(string url, Hash128 hash) => s_Cached.Contains(url);
        public static bool IsVersionCached(string url, int version) => s_Cached.Contains(url);
        public static bool ClearCache() { s_Cached.Clear(); return true; }
        public static bool CleanCache() => ClearCache();
    }
}
