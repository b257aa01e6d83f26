// Stand-in for Unity's 2D physics, plain: bodies with gravity, forces and velocity; circle and box
// colliders (a polygon is a 1 x 1 box) scaled by their object; trigger and collision messages when
// two colliders start to overlap; bodies pushed out of static colliders and bounced by bounciness.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode2D
    {
        Force,
        Impulse
    }

    [Flags]
    public enum RigidbodyConstraints2D
    {
        None = 0,
        FreezeAll = 7
    }

    public class PhysicsMaterial2D : Object
    {
        public float bounciness;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;
        public float gravityScale = 1f;
        public RigidbodyConstraints2D constraints;
        internal Vector2? moveTo;

        // Mass 1: a force acts for one physics step, an impulse at once.
        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            // The step is taken as 1/60 s whatever dt Step is given; Unity's Force mode divides by
            // the body's mass and scales by its fixed timestep, 0.02 s by default.
            velocity += mode == ForceMode2D.Impulse ? force : force * (1f / 60f);
        }

        public void MovePosition(Vector2 position) => moveTo = position;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public PhysicsMaterial2D sharedMaterial;

        internal virtual Vector2 HalfSize => new Vector2(0.5f, 0.5f);
        internal virtual float Radius => -1;
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal override float Radius => radius * Math.Max(Math.Abs(transform.localScale.x), Math.Abs(transform.localScale.y));
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        /// <summary>
        /// The box stays aligned with the world axes even when its object is rotated; in Unity a
        /// box collider turns with its object.
        /// </summary>
        internal override Vector2 HalfSize => new Vector2(size.x * Math.Abs(transform.localScale.x) / 2, size.y * Math.Abs(transform.localScale.y) / 2);
    }

    public class PolygonCollider2D : Collider2D
    {
        internal override Vector2 HalfSize => new Vector2(Math.Abs(transform.localScale.x) / 2, Math.Abs(transform.localScale.y) / 2);
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public static class Physics2D
    {
        const float Touching = 0.01f;
        static HashSet<(int, int)> ignored = new HashSet<(int, int)>();
        static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
        {
            if (ignore)
            {
                ignored.Add((Math.Min(layer1, layer2), Math.Max(layer1, layer2)));
            }
            else
            {
                ignored.Remove((Math.Min(layer1, layer2), Math.Max(layer1, layer2)));
            }
        }

        public static Collider2D OverlapCircle(Vector2 point, float radius)
        {
            return Colliders().FirstOrDefault(c => Gap(c, point, radius, new Vector2(-1, -1)) <= 0);
        }

        internal static void Clear()
        {
            ignored.Clear();
            contacts.Clear();
        }

        static List<Collider2D> Colliders() => Engine.Active().SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();

        static Rigidbody2D Body(Component c)
        {
            for (Transform t = c.transform; t != null; t = t.parent)
            {
                Rigidbody2D rb = t.gameObject.GetComponent<Rigidbody2D>();
                if (rb != null)
                {
                    return rb;
                }
            }
            return null;
        }

        internal static void Step(float dt)
        {
            List<Collider2D> colliders = Colliders();
            foreach (Rigidbody2D rb in Engine.Active().Select(g => g.GetComponent<Rigidbody2D>()).Where(r => r != null).ToList())
            {
                if (rb.moveTo != null)
                {
                    rb.transform.position = new Vector3(rb.moveTo.Value.x, rb.moveTo.Value.y, rb.transform.position.z);
                    rb.moveTo = null;
                }
                else if (rb.constraints != RigidbodyConstraints2D.FreezeAll)
                {
                    // Gravity is fixed at -9.81 here; Unity reads Physics2D.gravity, which has
                    // that value by default but can be changed.
                    rb.velocity += new Vector2(0, -9.81f * rb.gravityScale * dt);
                    rb.transform.position += (Vector3)(rb.velocity * dt);
                    rb.transform.Rotate(0, 0, rb.angularVelocity * dt);
                }
            }
            List<Collider2D> solid = colliders.Where(c => !c.isTrigger).ToList();
            List<Collider2D> fixedOnes = solid.Where(c => Body(c) == null).ToList();
            // Only bodies against colliders with no body of their own are separated here; Unity
            // also resolves two bodies meeting each other.
            foreach (Collider2D moving in solid.Except(fixedOnes))
            {
                foreach (Collider2D fixedOne in fixedOnes.Where(c => !Ignored(c, moving)))
                {
                    PushOut(moving, fixedOne);
                }
            }

            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    Rigidbody2D bodyA = Body(a);
                    // A pair where neither collider has a Rigidbody2D still counts here; Unity
                    // sends no trigger or collision message unless one of the two has a body.
                    if ((bodyA != null && bodyA == Body(b)) || Ignored(a, b) || Gap(a, b.transform.position, b.Radius, b.HalfSize) > Touching)
                    {
                        continue;
                    }
                    now.Add((a, b));
                    if (!contacts.Contains((a, b)) && !contacts.Contains((b, a)))
                    {
                        Enter(a, b);
                    }
                }
            }
            // Only trigger pairs get an exit message here; Unity also sends OnCollisionExit2D when
            // solid colliders part, and Stay messages while they touch.
            foreach ((Collider2D a, Collider2D b) in contacts.Where(p => !now.Contains(p) && !now.Contains((p.Item2, p.Item1))))
            {
                if ((a.isTrigger || b.isTrigger) && a != null && b != null)
                {
                    Send(a, "OnTriggerExit2D", b);
                    Send(b, "OnTriggerExit2D", a);
                }
            }
            contacts = now;
        }

        static bool Ignored(Collider2D a, Collider2D b)
        {
            int la = a.gameObject.layer, lb = b.gameObject.layer;
            return ignored.Contains((Math.Min(la, lb), Math.Max(la, lb)));
        }

        static void Enter(Collider2D a, Collider2D b)
        {
            if (a.isTrigger || b.isTrigger)
            {
                Send(a, "OnTriggerEnter2D", b);
                Send(b, "OnTriggerEnter2D", a);
            }
            else
            {
                Send(a, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
                Send(b, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
            }
        }

        // To the collider's object and, where it has no body, to the nearest parent that has one.
        static void Send(Collider2D to, string message, object arg)
        {
            Engine.SendMessage(to.gameObject, message, arg);
            Rigidbody2D body = Body(to);
            if (body != null && body.gameObject != to.gameObject)
            {
                Engine.SendMessage(body.gameObject, message, arg);
            }
        }

        // Distance between a collider's surface and a circle (radius >= 0) or box (half size) at
        // center; negative when they overlap.
        static float Gap(Collider2D c, Vector2 center, float radius, Vector2 half)
        {
            return Separation(c.transform.position, c.Radius, c.HalfSize, center, radius, half, out Vector2 normal);
        }

        // Separation of shape A from shape B along the normal pointing from B to A.
        static float Separation(Vector2 a, float ra, Vector2 ha, Vector2 b, float rb, Vector2 hb, out Vector2 normal)
        {
            if (ra >= 0 && rb >= 0)
            {
                Vector2 d = a - b;
                float dist = d.magnitude;
                normal = dist > 0 ? d * (1 / dist) : new Vector2(0, 1);
                return dist - ra - rb;
            }
            if (ra < 0 && rb >= 0)
            {
                float gap = Separation(b, rb, hb, a, ra, ha, out normal);
                normal = normal * -1;
                return gap;
            }
            if (ra >= 0)
            {
                // Circle A against box B: from the closest point of the box.
                Vector2 closest = new Vector2(Mathf.Clamp(a.x, b.x - hb.x, b.x + hb.x), Mathf.Clamp(a.y, b.y - hb.y, b.y + hb.y));
                Vector2 d = a - closest;
                float dist = d.magnitude;
                if (dist > 0)
                {
                    normal = d * (1 / dist);
                    return dist - ra;
                }
                return BoxSeparation(a, new Vector2(ra, ra), b, hb, out normal);
            }
            return BoxSeparation(a, ha, b, hb, out normal);
        }

        static float BoxSeparation(Vector2 a, Vector2 ha, Vector2 b, Vector2 hb, out Vector2 normal)
        {
            float gapX = Math.Abs(a.x - b.x) - ha.x - hb.x;
            float gapY = Math.Abs(a.y - b.y) - ha.y - hb.y;
            if (gapX > gapY)
            {
                normal = new Vector2(a.x >= b.x ? 1 : -1, 0);
                return gapX;
            }
            normal = new Vector2(0, a.y >= b.y ? 1 : -1);
            return gapY;
        }

        // A body meeting a static collider is pushed out and its velocity along the normal is
        // reflected times the bounciness (0 stops it).
        static void PushOut(Collider2D moving, Collider2D fixedOne)
        {
            Vector2 normal;
            float gap = Separation(moving.transform.position, moving.Radius, moving.HalfSize,
                fixedOne.transform.position, fixedOne.Radius, fixedOne.HalfSize, out normal);
            if (gap >= 0)
            {
                return;
            }
            Rigidbody2D rb = Body(moving);
            rb.transform.position -= (Vector3)(normal * gap);
            float along = rb.velocity.x * normal.x + rb.velocity.y * normal.y;
            if (along < 0)
            {
                float bounce = Math.Max(moving.sharedMaterial?.bounciness ?? 0, fixedOne.sharedMaterial?.bounciness ?? 0);
                rb.velocity -= normal * (along * (1 + bounce));
            }
        }
    }
}
