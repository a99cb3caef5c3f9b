// Stand-in for the Unity engine (UnityEngine): physics. Geometry only, no simulation: casts and
// overlaps test the enabled colliders (box, sphere, capsule, character controller) of active objects on
// the masked layers, trigger colliders included as Unity's default does; bodies keep what is set.
// Each frame a trigger hears OnTriggerEnter/OnTriggerExit as character controllers start or stop
// overlapping it.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Ray
    {
        Vector3 m_Direction;
        public Vector3 origin;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            m_Direction = direction.normalized;
        }

        public Vector3 direction
        {
            get { return m_Direction; }
            set { m_Direction = value.normalized; }
        }

        public Vector3 GetPoint(float distance) { return origin + m_Direction * distance; }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Vector3 normal;
        public float distance;
        public Collider collider;
        public Rigidbody rigidbody { get { return collider != null ? collider.attachedRigidbody : null; } }
        // The body the hit collider belongs to, else the collider's own transform.
        public Transform transform { get { return rigidbody != null ? rigidbody.transform : collider != null ? collider.transform : null; } }
    }

    public class Collider : Component
    {
        internal static readonly List<Collider> s_All = new List<Collider>();

        public bool enabled = true;
        public bool isTrigger;

        protected Collider() { s_All.Add(this); }

        public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }

        // The collider in world space: a capsule (a sphere when both ends meet) or a box.
        internal virtual Shape WorldShape() { return null; }

        // Radius and segment of a capsule along the local axis (0 x, 1 y, 2 z), scaled as Unity scales it.
        internal Shape Capsule(Vector3 localCenter, float radius, float height, int axis)
        {
            Vector3 scale = transform.lossyScale;
            Vector3 abs = new Vector3(Mathf.Abs(scale.x), Mathf.Abs(scale.y), Mathf.Abs(scale.z));
            float r = radius * Mathf.Max(abs[(axis + 1) % 3], abs[(axis + 2) % 3]);
            float half = Mathf.Max(height * abs[axis] * 0.5f - r, 0f);
            Vector3 dir = Vector3.zero;
            dir[axis] = 1f;
            Vector3 c = transform.TransformPoint(localCenter);
            Vector3 d = transform.TransformDirection(dir) * half;
            return new Shape { a = c - d, b = c + d, radius = r };
        }
    }

    // A collider's shape in world space: a box (center, rotation, half sizes) or a capsule (segment a-b, radius).
    internal class Shape
    {
        public bool box;
        public Vector3 a, b;
        public float radius;
        public Quaternion rotation;
        public Vector3 half;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal override Shape WorldShape()
        {
            Vector3 s = Vector3.Scale(size, transform.lossyScale) * 0.5f;
            return new Shape { box = true, a = transform.TransformPoint(center), rotation = transform.rotation, half = new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)) };
        }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;

        internal override Shape WorldShape() { return Capsule(center, radius, 0f, 1); }
    }

    public class CapsuleCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        public float height = 2f;
        public int direction = 1;

        internal override Shape WorldShape() { return Capsule(center, radius, height, direction); }
    }

    // Nothing moves a controller in the stand-in (no gravity, no Move), so it stays on the ground it
    // was placed on: isGrounded starts true.
    public class CharacterController : Collider
    {
        public float radius = 0.5f;
        public float height = 2f;
        public Vector3 center;
        public float slopeLimit = 45f;
        public bool isGrounded = true;

        internal override Shape WorldShape() { return Capsule(center, radius, height, 1); }

        /// <summary>Moves the object; with no ground colliders here, a grounded controller keeps its height.</summary>
        public void Move(Vector3 motion)
        {
            if (isGrounded && motion.y < 0f) motion.y = 0f;
            transform.position += motion;
        }
    }

    public class Rigidbody : Component
    {
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier = 0f) { }
        public void AddRelativeForce(float x, float y, float z) { }
        public void AddRelativeTorque(float x, float y, float z) { }
    }

    public class Collision
    {
        public Collider collider;
        public GameObject gameObject { get { return collider != null ? collider.gameObject : null; } }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
    }

    public class ControllerColliderHit
    {
        public CharacterController controller;
        public Collider collider;
        public Vector3 point;
        public Vector3 normal;
        public GameObject gameObject { get { return collider != null ? collider.gameObject : null; } }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = -5;
        public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);

        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) { RaycastHit hit; return Raycast(origin, direction, out hit, maxDistance, layerMask); }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) { return SphereCast(origin, 0f, direction, out hitInfo, maxDistance, layerMask); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) { return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask); }
        public static int RaycastNonAlloc(Ray ray, RaycastHit[] results, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) { return RaycastNonAlloc(ray.origin, ray.direction, results, maxDistance, layerMask); }

        /// <summary>Every collider along the ray, nearest first, as many as the array holds.</summary>
        public static int RaycastNonAlloc(Vector3 origin, Vector3 direction, RaycastHit[] results, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            List<RaycastHit> hits = Casts(origin, 0f, direction, maxDistance, layerMask);
            int count = System.Math.Min(hits.Count, results.Length);
            hits.CopyTo(0, results, 0, count);
            return count;
        }

        public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            List<RaycastHit> hits = Casts(origin, radius, direction, maxDistance, layerMask);
            hitInfo = hits.Count > 0 ? hits[0] : default(RaycastHit);
            return hits.Count > 0;
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = -1) { return Overlaps(position, position, radius, layerMask).ToArray(); }

        public static int OverlapCapsuleNonAlloc(Vector3 point0, Vector3 point1, float radius, Collider[] results, int layerMask = -1)
        {
            List<Collider> found = Overlaps(point0, point1, radius, layerMask);
            int count = System.Math.Min(found.Count, results.Length);
            found.CopyTo(0, results, 0, count);
            return count;
        }

        public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore = true) { }

        // The enabled colliders of active objects on the masked layers, with their world shapes.
        static List<KeyValuePair<Collider, Shape>> Colliders(int layerMask)
        {
            Collider.s_All.RemoveAll(c => c.m_Destroyed);
            var found = new List<KeyValuePair<Collider, Shape>>();
            foreach (Collider c in Collider.s_All)
            {
                if (!c.enabled || c.gameObject == null || !c.gameObject.activeInHierarchy || (layerMask & (1 << c.gameObject.layer)) == 0)
                    continue;
                Shape shape = c.WorldShape();
                if (shape != null)
                    found.Add(new KeyValuePair<Collider, Shape>(c, shape));
            }
            return found;
        }

        // A sphere of the radius (0: a ray) swept along the direction: each collider it first touches
        // within the distance, nearest first. A collider it touches at the start is not found, as in Unity.
        static List<RaycastHit> Casts(Vector3 origin, float radius, Vector3 direction, float maxDistance, int layerMask)
        {
            var hits = new List<RaycastHit>();
            if (direction.sqrMagnitude < 1e-12f || maxDistance < 0f)
                return hits;
            Vector3 d = direction.normalized;
            foreach (KeyValuePair<Collider, Shape> c in Colliders(layerMask))
            {
                Shape s = c.Value;
                if (Distance(s, origin) <= radius)
                    continue;
                float t = s.box ? SweepBox(s, origin, d, radius) : RayCapsule(origin, d, s.a, s.b, s.radius + radius);
                if (float.IsInfinity(t) || t > maxDistance)
                    continue;
                Vector3 center = origin + d * t;
                Vector3 point = ClosestPoint(s, center);
                Vector3 normal = radius > 0f ? (center - point).normalized : Normal(s, point);
                hits.Add(new RaycastHit { point = point, normal = normal, distance = t, collider = c.Key });
            }
            hits.Sort((x, y) => x.distance.CompareTo(y.distance));
            return hits;
        }

        // The colliders within the radius of the segment (a point when both ends meet).
        static List<Collider> Overlaps(Vector3 point0, Vector3 point1, float radius, int layerMask)
        {
            var found = new List<Collider>();
            foreach (KeyValuePair<Collider, Shape> c in Colliders(layerMask))
            {
                // The distance to a convex shape is convex along the segment: its least value by
                // ternary search.
                float lo = 0f, hi = 1f;
                for (int i = 0; i < 40 && point0 != point1; i++)
                {
                    float m1 = lo + (hi - lo) / 3f, m2 = hi - (hi - lo) / 3f;
                    if (Distance(c.Value, Vector3.Lerp(point0, point1, m1)) < Distance(c.Value, Vector3.Lerp(point0, point1, m2)))
                        hi = m2;
                    else
                        lo = m1;
                }
                if (Distance(c.Value, Vector3.Lerp(point0, point1, (lo + hi) * 0.5f)) <= radius)
                    found.Add(c.Key);
            }
            return found;
        }

        // The trigger colliders that character controllers overlapped at the last check.
        static HashSet<(Collider trigger, Collider other)> s_Touching = new HashSet<(Collider, Collider)>();

        // Run by the frame loop after FixedUpdate, as Unity's physics step: the components of a trigger
        // get OnTriggerEnter when an active character controller starts overlapping it and
        // OnTriggerExit when the two move apart. As in Unity, a deactivated, disabled or destroyed
        // collider leaves its triggers with no message.
        internal static void Triggers()
        {
            List<KeyValuePair<Collider, Shape>> live = Colliders(-1);
            var touching = new HashSet<(Collider trigger, Collider other)>();
            foreach (KeyValuePair<Collider, Shape> c in live)
            {
                if (c.Key is CharacterController)
                    foreach (Collider trigger in Overlaps(c.Value.a, c.Value.b, c.Value.radius, -1))
                        if (trigger.isTrigger && trigger != c.Key)
                            touching.Add((trigger, c.Key));
            }
            foreach ((Collider trigger, Collider other) in s_Touching)
                if (!touching.Contains((trigger, other)) && live.Exists(c => c.Key == trigger) && live.Exists(c => c.Key == other))
                    trigger.gameObject.SendMessage("OnTriggerExit", other, SendMessageOptions.DontRequireReceiver);
            foreach ((Collider trigger, Collider other) in touching)
                if (!s_Touching.Contains((trigger, other)))
                    trigger.gameObject.SendMessage("OnTriggerEnter", other, SendMessageOptions.DontRequireReceiver);
            s_Touching = touching;
        }

        // Where the sphere swept from o along d first touches the box: the box grown by the radius along
        // each axis in turn and the capsules around its twelve edges make up the box grown by the radius.
        static float SweepBox(Shape s, Vector3 o, Vector3 d, float r)
        {
            Quaternion inverse = Quaternion.Inverse(s.rotation);
            Vector3 lo = inverse * (o - s.a), ld = inverse * d;
            float best = float.PositiveInfinity;
            for (int axis = 0; axis < 3; axis++)
            {
                Vector3 grown = s.half;
                grown[axis] += r;
                best = Mathf.Min(best, RayBox(lo, ld, grown));
                if (r <= 0f)
                    continue;
                for (int corner = 0; corner < 4; corner++)
                {
                    Vector3 a = Vector3.zero;
                    a[(axis + 1) % 3] = (corner & 1) == 0 ? -s.half[(axis + 1) % 3] : s.half[(axis + 1) % 3];
                    a[(axis + 2) % 3] = (corner & 2) == 0 ? -s.half[(axis + 2) % 3] : s.half[(axis + 2) % 3];
                    Vector3 b = a;
                    a[axis] = -s.half[axis];
                    b[axis] = s.half[axis];
                    best = Mathf.Min(best, RayCapsule(lo, ld, a, b, r));
                }
            }
            return best;
        }

        // Entry distance of the ray into the box of half sizes h around the origin (infinity: missed).
        static float RayBox(Vector3 o, Vector3 d, Vector3 h)
        {
            float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                if (Mathf.Abs(d[i]) < 1e-9f)
                {
                    if (Mathf.Abs(o[i]) > h[i])
                        return float.PositiveInfinity;
                    continue;
                }
                float t1 = (-h[i] - o[i]) / d[i], t2 = (h[i] - o[i]) / d[i];
                enter = Mathf.Max(enter, Mathf.Min(t1, t2));
                exit = Mathf.Min(exit, Mathf.Max(t1, t2));
            }
            return exit < enter || exit < 0f ? float.PositiveInfinity : Mathf.Max(enter, 0f);
        }

        // Entry distance of the ray into the capsule a-b of radius r: its side or either end sphere.
        static float RayCapsule(Vector3 o, Vector3 d, Vector3 a, Vector3 b, float r)
        {
            float best = Mathf.Min(RaySphere(o, d, a, r), RaySphere(o, d, b, r));
            float length = Vector3.Distance(a, b);
            if (length < 1e-6f)
                return best;
            Vector3 axis = (b - a) / length;
            Vector3 oa = o - a;
            Vector3 dp = d - axis * Vector3.Dot(d, axis), op = oa - axis * Vector3.Dot(oa, axis);
            float A = Vector3.Dot(dp, dp), B = Vector3.Dot(dp, op), C = Vector3.Dot(op, op) - r * r;
            float disc = B * B - A * C;
            if (A < 1e-12f || disc < 0f)
                return best;
            float t = (-B - Mathf.Sqrt(disc)) / A;
            float along = Vector3.Dot(oa + d * t, axis);
            return t >= 0f && along >= 0f && along <= length ? Mathf.Min(best, t) : best;
        }

        static float RaySphere(Vector3 o, Vector3 d, Vector3 c, float r)
        {
            Vector3 oc = o - c;
            float b = Vector3.Dot(oc, d), disc = b * b - (Vector3.Dot(oc, oc) - r * r);
            if (disc < 0f)
                return float.PositiveInfinity;
            float t = -b - Mathf.Sqrt(disc);
            return t >= 0f ? t : float.PositiveInfinity;
        }

        static Vector3 OnSegment(Vector3 a, Vector3 b, Vector3 p)
        {
            Vector3 ab = b - a;
            float len2 = Vector3.Dot(ab, ab);
            return len2 < 1e-12f ? a : a + ab * Mathf.Clamp01(Vector3.Dot(p - a, ab) / len2);
        }

        // Distance from the point to the shape's surface; 0 or less inside.
        static float Distance(Shape s, Vector3 p)
        {
            if (!s.box)
                return Vector3.Distance(p, OnSegment(s.a, s.b, p)) - s.radius;
            Vector3 local = Quaternion.Inverse(s.rotation) * (p - s.a);
            return Vector3.Distance(local, Vector3.Max(-s.half, Vector3.Min(s.half, local)));
        }

        // The point of the shape nearest to a point outside it.
        static Vector3 ClosestPoint(Shape s, Vector3 p)
        {
            if (!s.box)
            {
                Vector3 q = OnSegment(s.a, s.b, p);
                return q + (p - q).normalized * s.radius;
            }
            Vector3 local = Quaternion.Inverse(s.rotation) * (p - s.a);
            return s.a + s.rotation * Vector3.Max(-s.half, Vector3.Min(s.half, local));
        }

        // The outward normal at a point of the shape's surface: for a box, of the face the point lies on.
        static Vector3 Normal(Shape s, Vector3 point)
        {
            if (!s.box)
                return (point - OnSegment(s.a, s.b, point)).normalized;
            Vector3 local = Quaternion.Inverse(s.rotation) * (point - s.a);
            int face = 0;
            for (int i = 1; i < 3; i++)
            {
                if (Mathf.Abs(local[i]) - s.half[i] > Mathf.Abs(local[face]) - s.half[face])
                    face = i;
            }
            Vector3 n = Vector3.zero;
            n[face] = local[face] < 0f ? -1f : 1f;
            return s.rotation * n;
        }
    }
}

namespace UnityEngine.AI
{
    public class NavMeshPath
    {
        internal Vector3[] m_Corners = new Vector3[0];

        public Vector3[] corners { get { return m_Corners; } }

        public int GetCornersNonAlloc(Vector3[] results)
        {
            int n = System.Math.Min(results.Length, m_Corners.Length);
            System.Array.Copy(m_Corners, results, n);
            return n;
        }
    }

    public static class NavMesh
    {
        public const int AllAreas = -1;

        // No navigation mesh is baked in the stand-in and a map has no geometry: the path is the
        // straight line from the source to the target.
        public static bool CalculatePath(Vector3 sourcePosition, Vector3 targetPosition, int areaMask, NavMeshPath path)
        {
            path.m_Corners = new[] { sourcePosition, targetPosition };
            return true;
        }
    }
}
