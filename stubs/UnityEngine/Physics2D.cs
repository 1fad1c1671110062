// Stand-in for Unity's 2D physics: a collider is an axis-aligned box around its transform, a
// rigidbody moves by its velocity each fixed step, overlaps send the trigger and collision
// messages, and a raycast finds the nearest box on its way. No forces between bodies, no gravity.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    [Flags]
    public enum RigidbodyConstraints2D { None = 0, FreezePositionX = 1, FreezePositionY = 2 }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;
        public RigidbodyConstraints2D constraints;

        // A force on a body of mass 1, applied over one fixed step.
        public void AddForce(Vector2 force) => velocity += force * Time.fixedDeltaTime;
    }

    public class Collider2D : Behaviour
    {
        public Vector2 size = new Vector2(1, 1);
        public bool isTrigger;

        internal bool Contains(Vector2 point, float margin = 0f)
        {
            Vector2 centre = transform.position;
            return Math.Abs(point.x - centre.x) < size.x / 2 + margin && Math.Abs(point.y - centre.y) < size.y / 2 + margin;
        }
    }

    public class BoxCollider2D : Collider2D { }

    public class CapsuleCollider2D : Collider2D { }

    public class Collision2D
    {
        // The other object's collider.
        public Collider2D collider;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public float distance;
    }

    public static class Physics2D
    {
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        static List<Collider2D> Colliders() =>
            PlayerLoop.ActiveObjects().SelectMany(o => o.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();

        // Moves every body by its velocity, then sends Enter, Stay and Exit messages for the
        // overlapping pairs in which at least one collider has a Rigidbody2D.
        internal static void Simulate(float step)
        {
            foreach (Rigidbody2D body in PlayerLoop.ActiveObjects().SelectMany(o => o.components.OfType<Rigidbody2D>()))
            {
                Vector2 move = body.velocity * step;
                if ((body.constraints & RigidbodyConstraints2D.FreezePositionX) != 0) move.x = 0;
                if ((body.constraints & RigidbodyConstraints2D.FreezePositionY) != 0) move.y = 0;
                body.transform.position += (Vector3)move;
            }

            List<Collider2D> colliders = Colliders();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if (a.GetComponent<Rigidbody2D>() == null && b.GetComponent<Rigidbody2D>() == null) continue;
                    Vector3 gap = a.transform.position - b.transform.position;
                    if (Math.Abs(gap.x) < (a.size.x + b.size.x) / 2 && Math.Abs(gap.y) < (a.size.y + b.size.y) / 2)
                        now.Add((a, b));
                }
            foreach (var (a, b) in now)
                Message(a, b, touching.Contains((a, b)) ? "Stay2D" : "Enter2D");
            foreach (var (a, b) in touching.Where(pair => !now.Contains(pair)))
                if (a.isTrigger || b.isTrigger) Message(a, b, "Exit2D");
            touching = now;
        }

        static void Message(Collider2D a, Collider2D b, string phase)
        {
            bool trigger = a.isTrigger || b.isTrigger;
            foreach (var (self, other) in new[] { (a, b), (b, a) })
            {
                if (self.destroyed || other.destroyed) continue;
                object argument = trigger ? other : new Collision2D { collider = other };
                self.gameObject.SendMessage((trigger ? "OnTrigger" : "OnCollision") + phase, argument);
            }
        }

        // The nearest enabled collider within distance on the layers of the mask, triggers
        // included; a collider that holds the origin is not hit.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask = ~0)
        {
            var hit = new RaycastHit2D { distance = float.MaxValue };
            direction = direction.normalized;
            foreach (Collider2D box in Colliders())
            {
                if ((layerMask & (1 << box.gameObject.layer)) == 0 || box.Contains(origin, 1e-4f)) continue;
                float enter = 0f, leave = distance;
                Vector2 centre = box.transform.position;
                for (int axis = 0; axis < 2; axis++)
                {
                    float o = axis == 0 ? origin.x : origin.y, d = axis == 0 ? direction.x : direction.y;
                    float low = (axis == 0 ? centre.x : centre.y) - (axis == 0 ? box.size.x : box.size.y) / 2;
                    float high = low + (axis == 0 ? box.size.x : box.size.y);
                    if (Math.Abs(d) < 1e-6f)
                    {
                        if (o <= low || o >= high) leave = -1f;
                        continue;
                    }
                    float t1 = (low - o) / d, t2 = (high - o) / d;
                    enter = Math.Max(enter, Math.Min(t1, t2));
                    leave = Math.Min(leave, Math.Max(t1, t2));
                }
                if (enter <= leave && enter < hit.distance) hit = new RaycastHit2D { collider = box, distance = enter };
            }
            return hit.collider == null ? default : hit;
        }
    }
}
