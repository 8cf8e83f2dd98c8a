// Stand-in for Unity's 2D physics, written from what the game's scripts call: gravity moves
// bodies, axis-aligned boxes report when they begin to touch, and nothing else responds.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class Collision2D
    {
        public Collider2D collider { get; }
        public GameObject gameObject => collider.gameObject;
        /// <summary>
        /// The other body's velocity less this one's.
        /// </summary>
        public Vector2 relativeVelocity { get; }

        internal Collision2D(Collider2D collider, Vector2 relativeVelocity)
        {
            this.collider = collider;
            this.relativeVelocity = relativeVelocity;
        }
    }

    internal static class Physics2D
    {
        const float Gravity = -9.81f;
        static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();

        internal static void Step()
        {
            // Velocities as the step leaves them, before any message changes one.
            List<(BoxCollider2D box, Rigidbody2D body, Vector2 velocity)> boxes = new List<(BoxCollider2D, Rigidbody2D, Vector2)>();
            foreach (GameObject o in GameObject.scene.ToArray())
            {
                if (!o.activeSelf)
                {
                    continue;
                }
                Rigidbody2D body = o.GetComponent<Rigidbody2D>();
                if (body != null)
                {
                    body.velocity.y += Gravity * Time.deltaTime;
                    o.transform.Translate(body.velocity.x * Time.deltaTime, body.velocity.y * Time.deltaTime, 0);
                }
                BoxCollider2D box = o.GetComponent<BoxCollider2D>();
                if (box != null)
                {
                    boxes.Add((box, body, body == null ? new Vector2(0, 0) : body.velocity));
                }
            }

            HashSet<(BoxCollider2D, BoxCollider2D)> now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    var (a, bodyA, va) = boxes[i];
                    var (b, bodyB, vb) = boxes[j];
                    bool trigger = a.isTrigger || b.isTrigger;
                    // A trigger pair with no Rigidbody2D on either box still reports here, unlike
                    // Unity, which needs a body on one of the two.
                    if ((bodyA == null && bodyB == null && !trigger) || !Overlap(a, b))
                    {
                        continue;
                    }
                    now.Add((a, b));
                    if (touching.Contains((a, b)))
                    {
                        continue;
                    }
                    // Only the Enter messages are sent, unlike Unity, which also sends Stay and
                    // Exit messages while and after boxes touch.
                    if (trigger)
                    {
                        a.gameObject.Send("OnTriggerEnter2D", b);
                        b.gameObject.Send("OnTriggerEnter2D", a);
                    }
                    else
                    {
                        a.gameObject.Send("OnCollisionEnter2D", new Collision2D(b, new Vector2(vb.x - va.x, vb.y - va.y)));
                        b.gameObject.Send("OnCollisionEnter2D", new Collision2D(a, new Vector2(va.x - vb.x, va.y - vb.y)));
                    }
                }
            }
            touching = now;
        }

        static bool Overlap(BoxCollider2D a, BoxCollider2D b)
        {
            Vector3 pa = a.transform.position, pb = b.transform.position;
            Vector3 sa = a.transform.localScale, sb = b.transform.localScale;
            return Math.Abs(pa.x - pb.x) * 2 < Math.Abs(a.size.x * sa.x) + Math.Abs(b.size.x * sb.x)
                && Math.Abs(pa.y - pb.y) * 2 < Math.Abs(a.size.y * sa.y) + Math.Abs(b.size.y * sb.y);
        }
    }
}
