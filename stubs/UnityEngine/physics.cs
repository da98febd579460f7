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

        static List<BoxCollider2D> colliders()
        {
            List<BoxCollider2D> found = new List<BoxCollider2D>();
            foreach (GameObject g in engine.objects)
                if (g.activeInHierarchy && g.GetComponent<BoxCollider2D>() is BoxCollider2D box) found.Add(box);
            return found;
        }

        /// <summary>The nearest non-trigger box on the mask; a ray that starts inside a box hits it at 0.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = -1)
        {
            RaycastHit2D hit = new RaycastHit2D();
            float nearest = float.PositiveInfinity;
            Vector2 d = ((Vector3)direction).normalized;
            foreach (BoxCollider2D box in colliders())
            {
                if (box.isTrigger || (layerMask & (1 << box.gameObject.layer)) == 0) continue;
                Vector2 c = box.transform.position;
                float near = 0, far = distance;
                for (int axis = 0; axis < 2; axis++)
                {
                    float o = axis == 0 ? origin.x : origin.y, v = axis == 0 ? d.x : d.y;
                    float low = (axis == 0 ? c.x - box.size.x / 2 : c.y - box.size.y / 2) - o;
                    float high = (axis == 0 ? c.x + box.size.x / 2 : c.y + box.size.y / 2) - o;
                    if (Math.Abs(v) < 1e-7f)
                    {
                        if (low > 0 || high < 0) far = -1;
                        continue;
                    }
                    near = Math.Max(near, Math.Min(low / v, high / v));
                    far = Math.Min(far, Math.Max(low / v, high / v));
                }
                if (near <= far && near < nearest) { nearest = near; hit.transform = box.transform; }
            }
            return hit;
        }

        /// <summary>One fixed step: bodies move, then overlapping pairs with a trigger get their messages.</summary>
        internal static void step()
        {
            foreach (GameObject g in engine.objects.ToArray())
                if (g.activeInHierarchy && g.GetComponent<Rigidbody2D>() is Rigidbody2D body)
                    body.position += body.velocity * Time.fixedDeltaTime;
            List<BoxCollider2D> boxes = colliders();
            HashSet<(BoxCollider2D, BoxCollider2D)> now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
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
