// Stand-in for the Unity engine (not Unity itself): box colliders, bodies, contacts and raycasts.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.AI;

namespace UnityEngine
{
    /// <summary>Every collider is its axis-aligned box; rotation and scale are ignored.</summary>
    public abstract class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Vector3 center;

        internal abstract Vector3 Extents { get; }
        internal Vector3 Middle => transform.position + center;
        internal bool Live => enabled && gameObject.activeInHierarchy;

        internal bool Overlaps(Collider other)
        {
            Vector3 gap = Middle - other.Middle, reach = Extents + other.Extents;
            return Math.Abs(gap.x) < reach.x && Math.Abs(gap.y) < reach.y && Math.Abs(gap.z) < reach.z;
        }

        /// <summary>How far along the ray it enters the box, or -1 if it misses.</summary>
        internal float Hit(Ray ray)
        {
            float near = 0, far = float.MaxValue;
            for (int i = 0; i < 3; i++)
            {
                float low = Middle[i] - Extents[i] - ray.origin[i], high = Middle[i] + Extents[i] - ray.origin[i];
                if (ray.direction[i] == 0)
                {
                    if (low > 0 || high < 0)
                        return -1;
                    continue;
                }
                float t1 = low / ray.direction[i], t2 = high / ray.direction[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= far ? near : -1;
        }
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        internal override Vector3 Extents => new Vector3(radius, radius, radius);
    }

    public class CapsuleCollider : Collider
    {
        public float radius = 0.5f;
        public float height = 2.0f;
        internal override Vector3 Extents => new Vector3(radius, Math.Max(height / 2, radius), radius);
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
        internal override Vector3 Extents => size * 0.5f;
    }

    /// <summary>Moves only through Move, and keeps its bottom on the ground plane y = 0.</summary>
    public class CharacterController : CapsuleCollider
    {
        public bool isGrounded { get; private set; }

        /// <summary>
        /// Unlike Unity's Move, which returns CollisionFlags and is stopped by other colliders,
        /// this returns nothing, and only the plane y = 0 stops the motion and sets isGrounded.
        /// </summary>
        public void Move(Vector3 motion)
        {
            Vector3 p = transform.position + motion;
            isGrounded = p.y + center.y - Extents.y <= 0;
            if (isGrounded)
                p.y = Extents.y - center.y;
            transform.position = p;
        }
    }

    public enum RigidbodyConstraints
    {
        None
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true;
        public RigidbodyConstraints constraints;
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public static class LayerMask
    {
        static readonly string[] layers = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Floor" };

        public static int GetMask(params string[] layerNames) => layerNames.Sum(n => 1 << Array.IndexOf(layers, n));
    }

    public static class Physics
    {
        internal static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

        /// <summary>
        /// Moves bodies and agents, then sends the trigger and collision messages of each pair of
        /// colliders that overlaps, to every script of both objects.
        /// </summary>
        internal static void Step()
        {
            foreach (Rigidbody body in Engine.Components<Rigidbody>().Where(b => b.gameObject.activeInHierarchy))
            {
                if (body.useGravity)
                    body.velocity.y -= 9.81f * Time.deltaTime;
                // Bodies get no collision response, so they pass through colliders and the floor.
                // Constraints are never read, unlike in Unity.
                body.transform.position += body.velocity * Time.deltaTime;
            }
            foreach (NavMeshAgent agent in Engine.Components<NavMeshAgent>())
                if (agent.enabled && agent.gameObject.activeInHierarchy)
                    agent.Step();

            List<Collider> live = Engine.Components<Collider>().Where(c => c.Live).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < live.Count; i++)
                for (int j = i + 1; j < live.Count; j++)
                    if (live[i].Overlaps(live[j]))
                        now.Add((live[i], live[j]));
            foreach (var (a, b) in now)
            {
                bool known = contacts.Contains((a, b));
                // Any overlapping live pair gets messages here, with no need of a Rigidbody on
                // either object as Unity requires.
                if (a.isTrigger || b.isTrigger)
                    Send(a, b, known ? "OnTriggerStay" : "OnTriggerEnter");
                else if (!known)
                    Send(a, b, "OnCollisionEnter");
            }
            foreach (var (a, b) in contacts.Where(p => !now.Contains(p) && p.Item1 && p.Item2))
                if (a.isTrigger || b.isTrigger)
                    Send(a, b, "OnTriggerExit");
            contacts = now;
        }

        static void Send(Collider a, Collider b, string message)
        {
            foreach (var (to, from) in new[] { (a, b), (b, a) })
                foreach (MonoBehaviour script in to.gameObject.components.OfType<MonoBehaviour>().ToList())
                    script.Send(message, message == "OnCollisionEnter" ? new Collision { gameObject = from.gameObject } : from);
        }

        /// <summary>Hits the nearest enabled collider whose layer is in the mask.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            float best = maxDistance;
            bool hit = false;
            hitInfo = new RaycastHit();
            foreach (Collider c in Engine.Components<Collider>().Where(c => c.Live && (layerMask & 1 << c.gameObject.layer) != 0))
            {
                float d = c.Hit(ray);
                if (d >= 0 && d <= best)
                {
                    best = d;
                    hit = true;
                    // Only point is filled in. Collider, distance and normal keep their default
                    // values, unlike in Unity.
                    hitInfo.point = ray.origin + ray.direction * d;
                }
            }
            return hit;
        }
    }
}
