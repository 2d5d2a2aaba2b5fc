// Stand-in for the Unity engine: axis-aligned box colliders, triggers, raycasts, CharacterController, Rigidbody.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public class Collider : Component
    {
        public bool isTrigger;
        public bool enabled = true;

        // Half size and center in local space.
        internal virtual Vector3 LocalCenter { get { return Vector3.zero; } }
        internal virtual Vector3 LocalExtents { get { return new Vector3(0.5f, 0.5f, 0.5f); } }

        /// <summary>World axis-aligned bounds of the rotated box.</summary>
        internal void Bounds(out Vector3 min, out Vector3 max)
        {
            // Every collider is treated as a box. Bounds wraps the rotated box in its world
            // axis-aligned bounds, so a rotated collider overlaps, blocks and is hit over more
            // space than in Unity, which tests the collider's true shape.
            Transform t = transform;
            Quaternion r = t.rotation;
            Vector3 c = t.position + r * LocalCenter;
            Vector3 e = LocalExtents;
            Vector3 ax = r * new Vector3(e.x, 0, 0), ay = r * new Vector3(0, e.y, 0), az = r * new Vector3(0, 0, e.z);
            var w = new Vector3(Math.Abs(ax.x) + Math.Abs(ay.x) + Math.Abs(az.x),
                                Math.Abs(ax.y) + Math.Abs(ay.y) + Math.Abs(az.y),
                                Math.Abs(ax.z) + Math.Abs(ay.z) + Math.Abs(az.z));
            min = c - w;
            max = c + w;
        }

        // Enabled, on a live scene object that is active in the hierarchy.
        internal bool Usable
        {
            get
            {
                GameObject g = go;
                return enabled && !destroyed && g != null && !g.destroyed && !g.isPrefab && !g.deferred && g.activeInHierarchy;
            }
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        public Vector3 center = Vector3.zero;
        internal override Vector3 LocalCenter { get { return center; } }
        internal override Vector3 LocalExtents { get { return size * 0.5f; } }
    }

    /// <summary>A box of (2*radius, height, 2*radius) around center.</summary>
    public class CharacterController : Collider
    {
        public float height = 2f;
        public float radius = 0.5f;
        public Vector3 center = Vector3.zero;
        bool grounded;

        internal override Vector3 LocalCenter { get { return center; } }
        internal override Vector3 LocalExtents { get { return new Vector3(radius, height * 0.5f, radius); } }

        public bool isGrounded { get { return grounded; } }

        /// <summary>Moves; when moving down it stops on the top of a solid box below and is grounded.</summary>
        public void Move(Vector3 motion)
        {
            // Unlike Unity's CharacterController, the shape is a box rather than a capsule, and
            // Move returns nothing where Unity returns CollisionFlags. It only stops on the tops
            // of boxes when moving down or level, and never blocks sideways or upward motion or
            // climbs steps and slopes.
            Bounds(out Vector3 min0, out Vector3 max0);
            Transform t = transform;
            t.position = t.position + motion;
            grounded = false;
            if (motion.y > 0f) return;
            Bounds(out Vector3 min, out Vector3 max);
            float bestTop = float.NegativeInfinity;
            foreach (Collider c in Physics.UsableColliders())
            {
                if (c.isTrigger || c == this || IsOwn(c)) continue;
                c.Bounds(out Vector3 bmin, out Vector3 bmax);
                if (!(bmin.x < max.x && bmax.x > min.x && bmin.z < max.z && bmax.z > min.z)) continue;
                float top = bmax.y;
                if (top <= min0.y + 0.01f && top >= min.y - 0.01f && top > bestTop) bestTop = top;
            }
            if (float.IsNegativeInfinity(bestTop)) return;
            grounded = true;
            if (bestTop > min.y) t.position = t.position + new Vector3(0, bestTop - min.y, 0);
        }

        // Colliders on this object or its children.
        bool IsOwn(Collider c)
        {
            for (Transform x = c.transform; x != null; x = x.parentT) if (x.go == go) return true;
            return false;
        }
    }

    public class Rigidbody : Component
    {
        /// <summary>
        /// Velocity is only stored here: nothing applies gravity or moves the object by it, as
        /// Unity's physics would.
        /// </summary>
        public Vector3 velocity;

        public void AddForceAtPosition(Vector3 force, Vector3 position) { AddForceAtPosition(force, position, ForceMode.Force); }
        /// <summary>Only changes velocity: force*deltaTime for Force/Acceleration, force for Impulse/VelocityChange.</summary>
        public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode)
        {
            // The position and any mass are ignored here, while Unity divides Force and Impulse by
            // mass and adds torque when the point is off the centre of mass.
            velocity = velocity + (mode == ForceMode.Force || mode == ForceMode.Acceleration ? force * Time.deltaTime : force);
        }
    }

    public struct RaycastHit
    {
        internal Collider mCollider;
        internal Vector3 mPoint;
        internal float mDistance;
        public Collider collider { get { return mCollider; } }
        public Vector3 point { get { return mPoint; } }
        public float distance { get { return mDistance; } }
    }

    public static class Physics
    {
        /// <summary>
        /// Gravity is a fixed value in this stub, while Unity lets it be set.
        /// </summary>
        public static Vector3 gravity { get { return new Vector3(0f, -9.81f, 0f); } }

        // Overlapping trigger pairs, keyed by instance ids (lower first).
        static Dictionary<(int, int), (Collider, Collider)> touching = new Dictionary<(int, int), (Collider, Collider)>();

        internal static void ResetState() { touching = new Dictionary<(int, int), (Collider, Collider)>(); }

        internal static List<Collider> UsableColliders()
        {
            var list = new List<Collider>();
            foreach (GameObject g in Runtime.AllObjects())
                foreach (Component c in g.components)
                    if (c is Collider col && col.Usable) list.Add(col);
            return list;
        }

        // The nearest object (self or a parent) with a CharacterController or Rigidbody, or null.
        static GameObject Body(Collider c)
        {
            for (Transform t = c.transform; t != null; t = t.parentT)
                if (t.go.GetComponent(typeof(CharacterController)) != null || t.go.GetComponent(typeof(Rigidbody)) != null) return t.go;
            return null;
        }

        /// <summary>Each frame before Update: OnTriggerEnter/Stay/Exit for overlapping pairs.</summary>
        internal static void UpdateTriggers()
        {
            // Trigger events are sent once per rendered frame here, while Unity sends them after
            // each physics step.
            List<Collider> cols = UsableColliders();
            int n = cols.Count;
            var mins = new Vector3[n];
            var maxs = new Vector3[n];
            var bodies = new GameObject[n];
            for (int i = 0; i < n; i++) { cols[i].Bounds(out mins[i], out maxs[i]); bodies[i] = Body(cols[i]); }
            var now = new Dictionary<(int, int), (Collider, Collider)>();
            var events = new List<(Collider, Collider, string)>();
            for (int i = 0; i < n; i++)
            {
                for (int j = i + 1; j < n; j++)
                {
                    Collider a = cols[i], b = cols[j];
                    if (!a.isTrigger && !b.isTrigger) continue;
                    if (a.go == b.go) continue;
                    if (bodies[i] == null && bodies[j] == null) continue;
                    if (bodies[i] != null && bodies[i] == bodies[j]) continue;
                    if (!(mins[i].x < maxs[j].x && maxs[i].x > mins[j].x && mins[i].y < maxs[j].y && maxs[i].y > mins[j].y
                          && mins[i].z < maxs[j].z && maxs[i].z > mins[j].z)) continue;
                    if (a.instanceId > b.instanceId) { Collider x = a; a = b; b = x; }
                    var key = (a.instanceId, b.instanceId);
                    now[key] = (a, b);
                    events.Add((a, b, touching.ContainsKey(key) ? "OnTriggerStay" : "OnTriggerEnter"));
                }
            }
            foreach (var pair in touching)
            {
                var (a, b) = pair.Value;
                if (!now.ContainsKey(pair.Key) && a.Usable && b.Usable) events.Add((a, b, "OnTriggerExit"));
            }
            touching = now;
            foreach (var (a, b, message) in events)
            {
                if (a.destroyed || b.destroyed) continue;
                SendTrigger(a.go, b, message);
                SendTrigger(b.go, a, message);
            }
        }

        static void SendTrigger(GameObject g, Collider other, string message)
        {
            if (g == null || g.destroyed) return;
            foreach (Component c in g.components.ToArray())
                if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed) Messages.Send(mb, message, other);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            return Raycast(new Ray(origin, direction), out hitInfo);
        }

        /// <summary>The nearest box hit (triggers included); boxes holding the origin are not hit.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            Vector3 o = ray.origin, d = ray.direction;
            if (d.sqrMagnitude < 1e-12f) return false;
            float best = float.PositiveInfinity;
            foreach (Collider c in UsableColliders())
            {
                c.Bounds(out Vector3 min, out Vector3 max);
                if (!Slab(o.x, d.x, min.x, max.x, out float n1, out float f1)) continue;
                if (!Slab(o.y, d.y, min.y, max.y, out float n2, out float f2)) continue;
                if (!Slab(o.z, d.z, min.z, max.z, out float n3, out float f3)) continue;
                float tNear = Math.Max(n1, Math.Max(n2, n3)), tFar = Math.Min(f1, Math.Min(f2, f3));
                if (tNear > tFar || tNear < 0f) continue;
                if (tNear < best)
                {
                    best = tNear;
                    hitInfo.mCollider = c;
                    hitInfo.mDistance = tNear;
                    hitInfo.mPoint = ray.GetPoint(tNear);
                }
            }
            return hitInfo.mCollider != null;
        }

        static bool Slab(float o, float d, float min, float max, out float tNear, out float tFar)
        {
            if (Math.Abs(d) < 1e-9f)
            {
                tNear = float.NegativeInfinity; tFar = float.PositiveInfinity;
                return o >= min && o <= max;
            }
            float t1 = (min - o) / d, t2 = (max - o) / d;
            tNear = Math.Min(t1, t2); tFar = Math.Max(t1, t2);
            return true;
        }
    }
}
