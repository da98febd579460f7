// Stand-in for the Unity engine's 2D physics: axis-aligned boxes, rays, triggers and plain velocities.
// No gravity and no collision response.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    /// <summary>An axis-aligned box of this size at its object's world position.</summary>
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public Vector2 position
        {
            get => transform.position;
            set => transform.position = new Vector3(value.x, value.y, transform.position.z);
        }
        public void MovePosition(Vector2 to) => position = to;
        /// <summary>The force acts for one fixed step on a body of mass 1.</summary>
        public void AddForce(Vector2 force) => velocity += force * Time.fixedDeltaTime;
    }

    public struct RaycastHit2D
    {
        /// <summary>null when the ray met nothing.</summary>
        public Transform transform;
    }

    public static class LayerMask
    {
        static readonly string[] layers = { "enemy", "ground" };
        /// <summary>The project's user layers start at 8, as the engine's do.</summary>
        public static int NameToLayer(string name) => Array.IndexOf(layers, name) + 8;
        public static int GetMask(params string[] names)
        {
            int mask = 0;
            foreach (string n in names) mask |= 1 << NameToLayer(n);
            return mask;
        }
    }

    public static class Physics2D
    {
        static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();

        /// <summary>The nearest non-trigger box on the mask; a ray that starts inside a box hits it at 0.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = -1)
        {
            RaycastHit2D hit = new RaycastHit2D();
            float nearest = float.PositiveInfinity;
            Vector2 d = ((Vector3)direction).normalized;
            foreach (BoxCollider2D box in Object.FindObjectsOfType<BoxCollider2D>())
            {
                if (box.isTrigger || (layerMask & (1 << box.gameObject.layer)) == 0) continue;
                Vector2 c = box.transform.position, half = box.size * 0.5f;
                float near = 0, far = distance;
                clip(origin.x, d.x, c.x - half.x, c.x + half.x, ref near, ref far);
                clip(origin.y, d.y, c.y - half.y, c.y + half.y, ref near, ref far);
                if (near <= far && near < nearest) { nearest = near; hit.transform = box.transform; }
            }
            return hit;
        }

        /// <summary>Narrows the ray's near..far span to where it lies between low and high on one axis.</summary>
        static void clip(float origin, float direction, float low, float high, ref float near, ref float far)
        {
            if (Math.Abs(direction) < 1e-7f)
            {
                if (origin < low || origin > high) far = -1;
                return;
            }
            float a = (low - origin) / direction, b = (high - origin) / direction;
            near = Math.Max(near, Math.Min(a, b));
            far = Math.Min(far, Math.Max(a, b));
        }

        /// <summary>One fixed step: bodies move, then overlapping pairs with a trigger get their messages.</summary>
        internal static void step()
        {
            foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>())
                body.position += body.velocity * Time.fixedDeltaTime;
            BoxCollider2D[] boxes = Object.FindObjectsOfType<BoxCollider2D>();
            HashSet<(BoxCollider2D, BoxCollider2D)> now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < boxes.Length; i++)
                for (int j = i + 1; j < boxes.Length; j++)
                {
                    BoxCollider2D a = boxes[i], b = boxes[j];
                    Vector2 gap = a.transform.position - b.transform.position;
                    if ((a.isTrigger || b.isTrigger) && Math.Abs(gap.x) < (a.size.x + b.size.x) / 2 && Math.Abs(gap.y) < (a.size.y + b.size.y) / 2)
                        now.Add((a, b));
                }
            foreach ((BoxCollider2D a, BoxCollider2D b) in now)
            {
                if (!touching.Contains((a, b))) { send(a, "OnTriggerEnter2D", b); send(b, "OnTriggerEnter2D", a); }
                send(a, "OnTriggerStay2D", b);
                send(b, "OnTriggerStay2D", a);
            }
            touching = now;
        }

        static void send(Collider2D to, string message, Collider2D other)
        {
            foreach (Component c in to.gameObject.components.ToArray())
                if (c is MonoBehaviour b) engine.call(b, message, other);
        }
    }
}
