// Stand-in for the Unity engine (written from the scripts' calls, not Unity's code):
// plain physics. Every collider is an axis-aligned box; rotation and scale are not applied.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
        public override string ToString() => value.ToString();
    }

    /// <summary>
    /// Holds only transform and distance, while Unity's RaycastHit also gives the collider, hit
    /// point and normal.
    /// </summary>
    public struct RaycastHit
    {
        public Transform transform;
        public float distance;
    }

    /// <summary>
    /// Only the other object is given, while Unity's Collision also carries contact points and
    /// relative velocity.
    /// </summary>
    public class Collision
    {
        public GameObject gameObject;
    }

    public abstract class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        internal abstract (Vector3 min, Vector3 max) Box { get; }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        internal override (Vector3 min, Vector3 max) Box => (transform.position + center - size / 2, transform.position + center + size / 2);
    }

    public class CharacterController : Collider
    {
        public float radius = 0.5f;
        public float height = 2;
        public Vector3 center;
        internal override (Vector3 min, Vector3 max) Box
        {
            get
            {
                var half = new Vector3(radius, height / 2, radius);
                return (transform.position + center - half, transform.position + center + half);
            }
        }

        // Moves along each axis in turn, up to the first solid collider in the way.
        public void Move(Vector3 motion)
        {
            // Unlike Unity, which returns CollisionFlags, this Move returns nothing and applies no
            // slope limit, step offset or skin width.
            var solid = Physics.Colliders(~0).Where(c => !c.isTrigger && c.transform.root != transform.root).ToList();
            for (int a = 0; a < 3; a++)
            {
                var (min, max) = Box;
                float d = motion[a];
                foreach (var (cmin, cmax) in solid.Select(c => c.Box))
                {
                    if (Enumerable.Range(0, 3).Any(b => b != a && (min[b] >= cmax[b] - 1e-4f || max[b] <= cmin[b] + 1e-4f))) continue;
                    if (d > 0 && max[a] <= cmin[a] + 1e-4f) d = Math.Min(d, cmin[a] - max[a]);
                    if (d < 0 && min[a] >= cmax[a] - 1e-4f) d = Math.Max(d, cmax[a] - min[a]);
                }
                var p = transform.position;
                p[a] += d;
                transform.position = p;
            }
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1;
        public bool useGravity = true;
        public bool isKinematic;
        public bool freezeRotation;
        // A force over one step of the loop.
        public void AddForce(Vector3 force) => velocity = velocity + force / mass * Time.deltaTime;
    }

    public static class Physics
    {
        static HashSet<(Collider, Collider)> touching = new();

        internal static List<Collider> Colliders(int mask) => SceneManager.Objects(true)
            .Where(g => (mask & 1 << g.layer) != 0).SelectMany(g => g.GetComponents<Collider>()).Where(c => c.enabled).ToList();

        static bool Overlap((Vector3 min, Vector3 max) a, (Vector3 min, Vector3 max) b) =>
            Enumerable.Range(0, 3).All(i => a.min[i] < b.max[i] && a.max[i] > b.min[i]);

        public static bool CheckSphere(Vector3 position, float radius, int layerMask) => Colliders(layerMask).Any(c =>
        {
            var (min, max) = c.Box;
            var nearest = new Vector3(Math.Clamp(position.x, min.x, max.x), Math.Clamp(position.y, min.y, max.y), Math.Clamp(position.z, min.z, max.z));
            return (nearest - position).magnitude <= radius;
        });

        // Each collider that the sphere meets on its way, nearest first.
        public static RaycastHit[] SphereCastAll(Vector3 origin, float radius, Vector3 direction, float maxDistance, int layerMask)
        {
            // Unity's own SphereCastAll gives hits in no set order, but this one sorts them.
            var hits = new List<RaycastHit>();
            direction = direction.normalized;
            foreach (var c in Colliders(layerMask))
            {
                var (min, max) = c.Box;
                float near = 0, far = maxDistance;
                for (int i = 0; i < 3 && near <= far; i++)
                {
                    float lo = min[i] - radius, hi = max[i] + radius;
                    if (Math.Abs(direction[i]) < 1e-6f)
                    {
                        if (origin[i] < lo || origin[i] > hi) near = far + 1;
                        continue;
                    }
                    float t1 = (lo - origin[i]) / direction[i], t2 = (hi - origin[i]) / direction[i];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near <= far) hits.Add(new RaycastHit { transform = c.transform, distance = near });
            }
            return hits.OrderBy(h => h.distance).ToArray();
        }

        internal static void Clear() => touching.Clear();

        // Rigidbodies move; a trigger starting or ending an overlap sends OnTriggerEnter/OnTriggerExit to
        // both objects; a moving rigidbody touching a solid collider sends OnCollisionEnter to both.
        internal static void Step()
        {
            // Moved bodies get no collision response, so they pass through solid colliders, which
            // Unity's physics would stop.
            foreach (var rb in SceneManager.Objects(true).SelectMany(g => g.GetComponents<Rigidbody>()).Where(r => !r.isKinematic).ToList())
            {
                if (rb.useGravity) rb.velocity.y -= 9.81f * Time.deltaTime;
                rb.transform.position = rb.transform.position + rb.velocity * Time.deltaTime;
            }
            var all = Colliders(~0);
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                    if (all[i].transform.root != all[j].transform.root && Overlap(all[i].Box, all[j].Box))
                        now.Add(Key(all[i], all[j]));
            foreach (var (a, b) in now.Except(touching).ToList())
            {
                // Unlike Unity, no rigidbody is needed for trigger messages here, and
                // OnTriggerStay, OnCollisionStay and OnCollisionExit are never sent.
                if (a.isTrigger || b.isTrigger)
                {
                    Engine.SendAll(a.gameObject, "OnTriggerEnter", b);
                    Engine.SendAll(b.gameObject, "OnTriggerEnter", a);
                }
                else if (Moving(a) || Moving(b))
                {
                    Engine.SendAll(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
                    Engine.SendAll(b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject });
                }
            }
            foreach (var (a, b) in touching.Except(now).Where(p => all.Contains(p.Item1) && all.Contains(p.Item2)).ToList())
                if (a.isTrigger || b.isTrigger)
                {
                    Engine.SendAll(a.gameObject, "OnTriggerExit", b);
                    Engine.SendAll(b.gameObject, "OnTriggerExit", a);
                }
            touching = now;
        }

        static (Collider, Collider) Key(Collider a, Collider b) => a.GetHashCode() < b.GetHashCode() ? (a, b) : (b, a);
        static bool Moving(Collider c) => c.GetComponent<Rigidbody>() is Rigidbody r && !r.isKinematic && r.velocity.magnitude > 0;
    }
}
