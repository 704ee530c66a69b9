// Stand-in for the Unity engine (UnityEngine): axis-aligned box colliders, raycasts, falling
// rigidbodies, trigger and collision messages, and 2D raycasts. Not Unity's physics.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Vector3 point, normal;
        public Collider collider;
    }

    public class Collision
    {
        public Collider collider;
        public GameObject gameObject { get { return collider.gameObject; } }
    }

    public class Collider : Component
    {
        public bool isTrigger;
        internal virtual void Bounds(out Vector3 min, out Vector3 max) { min = max = transform.position; }
    }

    /// <summary>Centre and size in local space, scaled by the transform; rotation is ignored.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        internal override void Bounds(out Vector3 min, out Vector3 max)
        {
            var s = transform.lossyScale;
            var c = transform.position + Vector3.Scale(center, s);
            var e = Vector3.Scale(size, s) / 2;
            e = new Vector3(Math.Abs(e.x), Math.Abs(e.y), Math.Abs(e.z));
            min = c - e; max = c + e;
        }
    }

    public class Rigidbody : Component
    {
        public bool useGravity = true;
        public bool isKinematic;
        public Vector3 velocity;
    }

    public static class Physics
    {
        static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

        /// <summary>The nearest solid collider along the ray; triggers are not hit.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            hit = default(RaycastHit);
            float best = maxDistance;
            // This stub always skips triggers, while Unity's Raycast also hits them unless
            // Physics.queriesHitTriggers is false.
            foreach (var c in Object.FindObjectsOfType<Collider>().Where(c => !c.isTrigger))
            {
                c.Bounds(out var min, out var max);
                float near = 0, far = float.MaxValue;
                int axis = -1;
                bool missed = false;
                for (int i = 0; i < 3 && !missed; i++)
                {
                    float o = Get(ray.origin, i), d = Get(ray.direction, i), lo = Get(min, i), hi = Get(max, i);
                    if (Math.Abs(d) < 1e-9f) { missed = o < lo || o > hi; continue; }
                    float t1 = (lo - o) / d, t2 = (hi - o) / d;
                    if (t1 > t2) { var t = t1; t1 = t2; t2 = t; }
                    if (t1 > near) { near = t1; axis = i; }
                    far = Math.Min(far, t2);
                    missed = near > far;
                }
                if (missed || axis < 0 || near > best) continue;
                best = near;
                var n = new float[3];
                n[axis] = -Math.Sign(Get(ray.direction, axis));
                hit = new RaycastHit { collider = c, point = ray.origin + ray.direction * near, normal = new Vector3(n[0], n[1], n[2]) };
            }
            return hit.collider != null;
        }

        static float Get(Vector3 v, int i) { return i == 0 ? v.x : i == 1 ? v.y : v.z; }

        /// <summary>One fixed step: gravity, then OnTriggerStay for overlaps with a trigger and
        /// OnCollisionEnter on the first step of a solid contact.</summary>
        internal static void Step()
        {
            foreach (var rb in Object.FindObjectsOfType<Rigidbody>())
                if (rb.useGravity && !rb.isKinematic)
                {
                    rb.velocity.y -= 9.81f * 0.02f;
                    rb.transform.position += rb.velocity * 0.02f;
                }
            var cols = Object.FindObjectsOfType<Collider>();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < cols.Length; i++)
                for (int j = i + 1; j < cols.Length; j++)
                {
                    Collider a = cols[i], b = cols[j];
                    // This stub sends messages for any overlapping pair, with or without a
                    // Rigidbody, and never sends OnTriggerEnter, OnTriggerExit, OnCollisionStay or
                    // OnCollisionExit; Unity needs a Rigidbody on at least one of the two and
                    // sends those messages too.
                    if (a.gameObject == b.gameObject || !a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy) continue;
                    a.Bounds(out var amin, out var amax);
                    b.Bounds(out var bmin, out var bmax);
                    if (amin.x > bmax.x || bmin.x > amax.x || amin.y > bmax.y || bmin.y > amax.y || amin.z > bmax.z || bmin.z > amax.z) continue;
                    if (a.isTrigger || b.isTrigger)
                    {
                        Engine.Send(a.gameObject, "OnTriggerStay", b, false);
                        Engine.Send(b.gameObject, "OnTriggerStay", a, false);
                    }
                    else
                    {
                        now.Add((a, b));
                        if (contacts.Contains((a, b))) continue;
                        Engine.Send(a.gameObject, "OnCollisionEnter", new Collision { collider = b }, false);
                        Engine.Send(b.gameObject, "OnCollisionEnter", new Collision { collider = a }, false);
                    }
                }
            contacts = now;
        }
    }

    public class Collider2D : Component { }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
    }

    public static class Physics2D
    {
        /// <summary>Straight up or down only, as the scripts cast: the first box the ray meets.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            Collider2D best = null;
            float bestDistance = float.MaxValue;
            foreach (var c in Object.FindObjectsOfType<BoxCollider2D>())
            {
                var p = c.transform.position;
                var s = c.transform.lossyScale;
                float hx = c.size.x * s.x / 2, hy = c.size.y * s.y / 2;
                if (origin.x < p.x - hx || origin.x > p.x + hx) continue;
                float d = direction.y >= 0 ? p.y - hy - origin.y : origin.y - (p.y + hy);
                if (Math.Abs(origin.y - p.y) <= hy) d = 0;
                if (d >= 0 && d < bestDistance) { bestDistance = d; best = c; }
            }
            return new RaycastHit2D { collider = best };
        }
    }
}
