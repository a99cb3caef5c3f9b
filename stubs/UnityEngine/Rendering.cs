// Stand-in for the Unity engine (UnityEngine): rendering. Plain: nothing is drawn. Renderers,
// materials, textures and cameras keep what is set; a camera's point conversions do the real
// projection math from its transform, field of view and the screen size.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Shader : Object
    {
        static readonly Dictionary<string, object> s_Globals = new Dictionary<string, object>();

        /// <summary>
        /// Always true here, whereas Unity reports whether the shader can run on the current
        /// graphics hardware.
        /// </summary>
        public bool isSupported { get { return true; } }

        // Shaders are not compiled in the stand-in: Find hands back a shader of that name.
        public static Shader Find(string name) { return new Shader { name = name }; }

        public static void SetGlobalFloat(string name, float value) { s_Globals[name] = value; }
        public static void SetGlobalInt(string name, int value) { s_Globals[name] = value; }
        public static void SetGlobalColor(string name, Color value) { s_Globals[name] = value; }
        public static void SetGlobalVector(string name, Vector4 value) { s_Globals[name] = value; }
        public static void SetGlobalTexture(string name, Texture value) { s_Globals[name] = value; }
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> m_Values = new Dictionary<string, object>();

        public Shader shader;

        public Material(Shader shader) { this.shader = shader; }
        Material() { }
        public Material(Material source) { shader = source.shader; foreach (var v in source.m_Values) m_Values[v.Key] = v.Value; name = source.name; }


        T Get<T>(string name) { object v; return m_Values.TryGetValue(name, out v) && v is T ? (T)v : default(T); }

        // Shader tags are not compiled in the stand-in: every lookup gives the default.
        public string GetTag(string tag, bool searchFallbacks, string defaultValue) { return defaultValue; }
        public void SetFloat(string name, float value) { m_Values[name] = value; }
        /// <summary>
        /// A value stored by SetInt reads back as 0 here, because the boxed int is not a float;
        /// Unity stores SetInt values as floats, so GetFloat returns them.
        /// </summary>
        public float GetFloat(string name) { return Get<float>(name); }
        public void SetInt(string name, int value) { m_Values[name] = value; }
        public void SetColor(string name, Color value) { m_Values[name] = value; }
        public void SetVector(string name, Vector4 value) { m_Values[name] = value; }
        public void SetTexture(string name, Texture value) { m_Values[name] = value; }
    }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public class Texture2D : Texture { }

    public enum RenderTextureFormat { ARGB32 = 0, Depth = 1 }

    public class RenderTexture : Texture
    {
        /// <summary>
        /// The depth and format arguments are dropped here, while Unity keeps them on the texture's
        /// depth and format properties.
        /// </summary>
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
        {
            this.width = width;
            this.height = height;
        }

        public bool Create() { return true; }
        public void Release() { }
    }

    public class Sprite : Object { }

    public class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0];
        public int subMeshCount = 1;

        // Joins the meshes' vertices; with mergeSubMeshes false each input stays its own submesh.
        public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes, bool useMatrices)
        {
            // Vertices are appended untransformed: useMatrices and each instance's transform and
            // subMeshIndex are ignored, whereas Unity applies each instance's matrix when
            // useMatrices is true.
            var verts = new List<Vector3>();
            foreach (var c in combine)
                if (c.mesh != null) verts.AddRange(c.mesh.vertices);
            vertices = verts.ToArray();
            subMeshCount = mergeSubMeshes ? 1 : System.Math.Max(1, combine.Length);
        }
    }

    public struct CombineInstance
    {
        public Mesh mesh;
        public int subMeshIndex;
        public Matrix4x4 transform;
    }

    public class Renderer : Component
    {
        [SerializeField] Material[] m_Materials = new Material[0];

        public bool enabled = true;
        public bool receiveShadows = true;
        public bool allowOcclusionWhenDynamic = true;
        public int sortingOrder;
        public string sortingLayerName = "Default";
        public Rendering.LightProbeUsage lightProbeUsage = Rendering.LightProbeUsage.BlendProbes;
        public Rendering.ReflectionProbeUsage reflectionProbeUsage = Rendering.ReflectionProbeUsage.BlendProbes;

        public Material[] sharedMaterials
        {
            get { return (Material[])m_Materials.Clone(); }
            set { m_Materials = value != null ? (Material[])value.Clone() : new Material[0]; }
        }

        public Material sharedMaterial
        {
            get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
            set { if (m_Materials.Length == 0) m_Materials = new Material[1]; m_Materials[0] = value; }
        }

        /// <summary>
        /// material and materials hand back the shared instances here, so a change reaches every
        /// renderer that shares them; Unity gives this renderer its own copy on first access.
        /// </summary>
        public Material[] materials { get { return sharedMaterials; } set { sharedMaterials = value; } }
        public Material material { get { return sharedMaterial; } set { sharedMaterial = value; } }
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh;
        public Transform[] bones = new Transform[0];
        public bool updateWhenOffscreen;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class LineRenderer : Renderer
    {
        [SerializeField] Vector3[] m_Positions = new Vector3[0];

        public int positionCount
        {
            get { return m_Positions.Length; }
            set { System.Array.Resize(ref m_Positions, System.Math.Max(0, value)); }
        }

        public void SetPosition(int index, Vector3 position) { m_Positions[index] = position; }
        public Vector3 GetPosition(int index) { return m_Positions[index]; }
    }

    public class TrailRenderer : Renderer { }

    public class ParticleSystemRenderer : Renderer { }

    public class ParticleSystem : Component
    {
        public void Play() { }
        public void Clear() { }
    }

    public class Light : Behaviour { }

    public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }

    [System.Flags]
    public enum DepthTextureMode { None = 0, Depth = 1, DepthNormals = 2 }

    public class Camera : Behaviour
    {
        static readonly List<Camera> s_Cameras = new List<Camera>();

        public float fieldOfView = 60f;
        public float nearClipPlane = 0.3f;
        public float farClipPlane = 1000f;
        public bool orthographic;
        public float orthographicSize = 5f;
        public float depth;
        public int cullingMask = -1;
        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
        public Color backgroundColor = Color.black;
        public DepthTextureMode depthTextureMode;
        public RenderTexture targetTexture;
        public float[] layerCullDistances = new float[32];
        Shader m_ReplacementShader;

        public Camera() { s_Cameras.Add(this); }

        // The first enabled camera, in an active object tagged "MainCamera".
        public static Camera main
        {
            get
            {
                s_Cameras.RemoveAll(c => c == null);
                foreach (var c in s_Cameras)
                    if (c.enabled && c.gameObject.activeInHierarchy && c.gameObject.tag == "MainCamera") return c;
                return null;
            }
        }

        public int pixelWidth { get { return targetTexture != null ? targetTexture.width : Screen.width; } }
        public int pixelHeight { get { return targetTexture != null ? targetTexture.height : Screen.height; } }
        public float aspect { get { return pixelHeight > 0 ? (float)pixelWidth / pixelHeight : 1f; } }

        public void Render() { }
        public void SetReplacementShader(Shader shader, string replacementTag) { m_ReplacementShader = shader; }

        // Half extents of the view at distance 1 (perspective) or absolute (orthographic).
        Vector2 HalfExtents(float distance)
        {
            float h = orthographic ? orthographicSize : Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * distance;
            return new Vector2(h * aspect, h);
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            Vector2 half = HalfExtents(local.z);
            if (half.x == 0f || half.y == 0f) return new Vector3(0.5f, 0.5f, local.z);
            return new Vector3(local.x / half.x * 0.5f + 0.5f, local.y / half.y * 0.5f + 0.5f, local.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            Vector2 half = HalfExtents(position.z);
            Vector3 local = new Vector3((position.x - 0.5f) * 2f * half.x, (position.y - 0.5f) * 2f * half.y, position.z);
            return transform.position + transform.rotation * local;
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = WorldToViewportPoint(position);
            return new Vector3(v.x * pixelWidth, v.y * pixelHeight, v.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return ViewportToWorldPoint(new Vector3(position.x / pixelWidth, position.y / pixelHeight, position.z));
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 near = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
            Vector3 far = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane + 1f));
            return new Ray(near, far - near);
        }
    }

    public static class Gizmos
    {
        public static Color color = Color.white;
        public static void DrawLine(Vector3 from, Vector3 to) { }
        public static void DrawSphere(Vector3 center, float radius) { }
        public static void DrawWireCube(Vector3 center, Vector3 size) { }
    }

    public static class Graphics
    {
        /// <summary>
        /// Neither overload copies anything, so dest keeps its old contents; Unity draws source
        /// into dest, through mat when one is given.
        /// </summary>
        public static void Blit(Texture source, RenderTexture dest) { }
        public static void Blit(Texture source, RenderTexture dest, Material mat) { }
    }

    public static class RenderSettings
    {
        public static bool fog;
    }

    public enum AnisotropicFiltering { Disable = 0, Enable = 1, ForceEnable = 2 }

    public enum ShadowQuality { Disable = 0, HardOnly = 1, All = 2 }

    public static class QualitySettings
    {
        public static ShadowQuality shadows = ShadowQuality.All;
        public static float shadowDistance = 150f;
        public static int vSyncCount = 1;
        public static int masterTextureLimit;
        public static int antiAliasing;
        public static AnisotropicFiltering anisotropicFiltering;

        /// <summary>
        /// The static fields above keep their values here, while Unity applies the settings of the
        /// chosen quality level.
        /// </summary>
        public static void SetQualityLevel(int index, bool applyExpensiveChanges = true) { }
    }

    public static class ColorUtility
    {
        public static string ToHtmlStringRGB(Color color)
        {
            Color32 c = color;
            return c.r.ToString("X2") + c.g.ToString("X2") + c.b.ToString("X2");
        }
    }
}

namespace UnityEngine.Rendering
{
    public enum LightProbeUsage { Off = 0, BlendProbes = 1 }
    public enum ReflectionProbeUsage { Off = 0, BlendProbes = 1 }
}

namespace UnityEngine.Profiling
{
    public static class Profiler
    {
        /// <summary>
        /// Only the .NET managed heap is measured through System.GC, unlike Unity, whose counters
        /// cover the engine's own native allocations.
        /// </summary>
        public static long GetTotalAllocatedMemoryLong() { return System.GC.GetTotalMemory(false); }
        public static long GetTotalReservedMemoryLong() { return System.GC.GetGCMemoryInfo().HeapSizeBytes; }
        public static long GetTotalUnusedReservedMemoryLong() { return System.Math.Max(0, GetTotalReservedMemoryLong() - GetTotalAllocatedMemoryLong()); }
    }
}
