/*
 * Stand-in for Unity's 2D physics, plain axis-aligned boxes and no more: gravity and velocity on
 * bodies, a body's solid box coming to rest on top of a solid box that has no body, a raycast,
 * and the trigger and collision messages between boxes that start or stop overlapping.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// A box belongs to the nearest Rigidbody2D on its transform or an ancestor; pairs with no
    /// body, or sharing one body, never make contacts, and the contacts of one Simulate call are
    /// kept to tell new overlaps from old ones.
    /// </summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1;

        public Vector2 position
        {
            get { return transform.position; }
            set { transform.position = new Vector3(value.x, value.y, transform.position.z); }
        }

        /// <summary>The force over the mass, for one fixed step.</summary>
        public void AddForce(Vector2 force) { velocity += force / mass * Engine.Step; }
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;

        internal Vector2 Min { get { return (Vector2)transform.position + offset - size / 2; } }
        internal Vector2 Max { get { return (Vector2)transform.position + offset + size / 2; } }

        internal Rigidbody2D Body
        {
            get
            {
                for (var t = transform; t != null; t = t.parent)
                    if (t.GetComponent<Rigidbody2D>() is Rigidbody2D b) return b;
                return null;
            }
        }

        internal bool Overlaps(BoxCollider2D o)
        {
            const float touch = 1e-4f;
            return Min.x < o.Max.x + touch && o.Min.x < Max.x + touch && Min.y < o.Max.y + touch && o.Min.y < Max.y + touch;
        }
    }

    public class Collision2D
    {
        public Collider2D collider { get; }
        public Collision2D(Collider2D collider) { this.collider = collider; }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
    }

    public static class Physics2D
    {
        /// <summary>
        /// A float acting along y only, where Unity's Physics2D.gravity is a Vector2.
        /// </summary>
        public static float gravity = -9.81f;
        internal static readonly HashSet<(BoxCollider2D, BoxCollider2D)> contacts = new HashSet<(BoxCollider2D, BoxCollider2D)>();

        static List<BoxCollider2D> Boxes()
        {
            return Engine.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.Components.OfType<BoxCollider2D>()).ToList();
        }

        /// <summary>The nearest box on a layer of the mask that the segment meets; a start inside a box hits it.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            RaycastHit2D hit = default;
            float nearest = float.MaxValue;
            foreach (var box in Boxes().Where(b => (layerMask & 1 << b.gameObject.layer) != 0))
            {
                // The direction is not normalized, so the reach is distance times its length,
                // whereas Unity normalizes the direction.
                float enter = 0, exit = distance;
                if (!Slab(origin.x, direction.x, box.Min.x, box.Max.x, ref enter, ref exit)) continue;
                if (!Slab(origin.y, direction.y, box.Min.y, box.Max.y, ref enter, ref exit)) continue;
                if (enter < nearest) { nearest = enter; hit.collider = box; }
            }
            return hit;
        }

        static bool Slab(float start, float dir, float min, float max, ref float enter, ref float exit)
        {
            if (dir == 0) return start >= min && start <= max;
            float a = (min - start) / dir, b = (max - start) / dir;
            enter = Math.Max(enter, Math.Min(a, b));
            exit = Math.Min(exit, Math.Max(a, b));
            return enter <= exit;
        }

        /// <summary>One fixed step: moves the bodies, lands them, then sends the contact messages.</summary>
        internal static void Simulate()
        {
            var boxes = Boxes();
            foreach (var body in boxes.Select(b => b.Body).Where(b => b != null).Distinct().ToList())
            {
                var own = boxes.Where(b => b.gameObject == body.gameObject && !b.isTrigger).ToList();
                var bottoms = own.Select(b => b.Min.y).ToList();
                body.velocity += new Vector2(0, gravity * Engine.Step);
                body.position += body.velocity * Engine.Step;
                for (int i = 0; i < own.Count; i++)
                    foreach (var ground in boxes.Where(g => !g.isTrigger && g.Body == null && own[i].Overlaps(g)))
                        if (body.velocity.y <= 0 && bottoms[i] >= ground.Max.y - 0.01f)
                        {
                            body.position += new Vector2(0, ground.Max.y - own[i].Min.y);
                            body.velocity = new Vector2(body.velocity.x, 0);
                        }
            }

            var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    BoxCollider2D a = boxes[i], b = boxes[j];
                    if ((a.Body != null || b.Body != null) && a.Body != b.Body && a.Overlaps(b)) now.Add((a, b));
                }
            foreach (var (a, b) in now.Where(p => !contacts.Contains(p)).ToList())
            {
                if (a.isTrigger || b.isTrigger)
                {
                    Engine.SendAll(a.gameObject, "OnTriggerEnter2D", b);
                    Engine.SendAll(b.gameObject, "OnTriggerEnter2D", a);
                }
                else
                {
                    Engine.SendAll(a.gameObject, "OnCollisionEnter2D", new Collision2D(b));
                    Engine.SendAll(b.gameObject, "OnCollisionEnter2D", new Collision2D(a));
                }
            }
            // Only pairs with a trigger get an exit message: a solid pair that separates sends no
            // OnCollisionExit2D, and no Stay message is sent, unlike Unity.
            foreach (var (a, b) in contacts.Where(p => !now.Contains(p) && (p.Item1.isTrigger || p.Item2.isTrigger)).ToList())
            {
                Engine.SendAll(a.gameObject, "OnTriggerExit2D", b);
                Engine.SendAll(b.gameObject, "OnTriggerExit2D", a);
            }
            contacts.Clear();
            contacts.UnionWith(now);
        }
    }
}
