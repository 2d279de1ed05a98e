// Plain stand-in for the Unity engine: bodies, box-shaped colliders, trigger and collision
// messages, and raycasts. No real physics engine.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1, gravityScale = 1;
        public bool isKinematic;

        public Vector2 position { get => transform.position; set => transform.position = value; }
        /// <summary>
        /// The move is instant in this stub, while Unity applies MovePosition during the next
        /// physics step.
        /// </summary>
        public void MovePosition(Vector2 target) => position = target;
        public void AddForce(Vector2 force) => velocity += force * (Time.deltaTime / mass);
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        /// <summary>
        /// Colliders here are boxes centred on the transform's position, with no offset, scale or
        /// rotation, unlike Unity, whose colliders follow the transform's scale and rotation and
        /// their own offset.
        /// </summary>
        internal virtual Vector2 half => default;

        internal Rigidbody2D body
        {
            get
            {
                for (var t = transform; t != null; t = t.parent)
                    if (t.GetComponent<Rigidbody2D>() is Rigidbody2D b) return b;
                return null;
            }
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        /// <summary>
        /// A circle is handled as the square around it in this stub, while Unity tests a true
        /// circle.
        /// </summary>
        internal override Vector2 half => new Vector2(radius, radius);
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override Vector2 half => size * 0.5f;
    }

    /// <summary>
    /// This stub's Collision2D carries no data, unlike Unity's, which gives the other collider and
    /// the contact points.
    /// </summary>
    public class Collision2D { }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;
    }

    public static class Physics2D
    {
        internal static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        /// <summary>How deep two colliders' boxes overlap on each axis; negative is a gap.</summary>
        static Vector2 Overlap(Collider2D a, Collider2D b)
        {
            Vector2 d = a.transform.position - b.transform.position, h = a.half + b.half;
            return new Vector2(h.x - Math.Abs(d.x), h.y - Math.Abs(d.y));
        }

        internal static void Step()
        {
            foreach (var b in Engine.Live<Rigidbody2D>())
            {
                if (!b.isKinematic) b.velocity.y -= 9.81f * b.gravityScale * Time.deltaTime;
                b.position += b.velocity * Time.deltaTime;
            }
            var colliders = Engine.Live<Collider2D>().Where(c => c.enabled).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    var a = colliders[i]; var b = colliders[j];
                    if (!a.enabled || !b.enabled || !a.gameObject.Live || !b.gameObject.Live) continue;
                    if (a.body == null && b.body == null) continue;
                    var o = Overlap(a, b);
                    bool before = contacts.Contains((a, b));
                    if (a.isTrigger || b.isTrigger)
                    {
                        if (o.x <= 0 || o.y <= 0) continue;
                        now.Add((a, b));
                        string message = before ? "OnTriggerStay2D" : "OnTriggerEnter2D";
                        Engine.SendToObject(a.gameObject, message, b);
                        Engine.SendToObject(b.gameObject, message, a);
                        continue;
                    }
                    if (b.body != null && !b.body.isKinematic && (a.body == null || a.body.isKinematic)) (a, b) = (b, a);
                    if (a.body.isKinematic || o.x < -0.01f || o.y < -0.01f) continue;
                    now.Add((colliders[i], colliders[j]));
                    if (!before)
                    {
                        Engine.SendToObject(a.gameObject, "OnCollisionEnter2D", new Collision2D());
                        Engine.SendToObject(b.gameObject, "OnCollisionEnter2D", new Collision2D());
                    }
                    if (o.x <= 0 || o.y <= 0) continue;
                    // The dynamic body is pushed out along the shallower axis.
                    var push = a.transform.position - b.transform.position;
                    if (o.x < o.y) { a.body.position += new Vector2(Math.Sign(push.x) * o.x, 0); a.body.velocity.x = 0; }
                    else { a.body.position += new Vector2(0, Math.Sign(push.y) * o.y); a.body.velocity.y = 0; }
                }
            contacts = now;
        }

        /// <summary>The nearest enabled collider along the ray whose object's layer is in the mask.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            var d = direction.normalized;
            var hit = new RaycastHit2D();
            foreach (var c in Engine.Live<Collider2D>().Where(c => c.enabled && (layerMask & (1 << c.gameObject.layer)) != 0))
            {
                Vector2 min = (Vector2)c.transform.position - c.half, max = (Vector2)c.transform.position + c.half;
                float near = 0, far = distance;
                for (int axis = 0; axis < 2; axis++)
                {
                    float o = axis == 0 ? origin.x : origin.y, v = axis == 0 ? d.x : d.y;
                    float lo = axis == 0 ? min.x : min.y, hi = axis == 0 ? max.x : max.y;
                    if (Math.Abs(v) < 1e-6f) { if (o < lo || o > hi) far = -1; continue; }
                    float t1 = (lo - o) / v, t2 = (hi - o) / v;
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near <= far) { hit = new RaycastHit2D { collider = c, point = origin + d * near }; distance = near; }
            }
            return hit;
        }
    }
}
