// Stand-in for the Unity engine: axis-aligned box colliders, the character controller and triggers.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        internal virtual Vector3 size
        {
            get { return transform.localScale; }
        }

        internal bool Overlaps(Collider other)
        {
            Vector3 a = transform.position, b = other.transform.position, sa = size, sb = other.size;
            return Within(a.x, b.x, sa.x + sb.x) && Within(a.z, b.z, sa.z + sb.z) && Within(a.y, b.y, sa.y + sb.y);
        }

        static bool Within(float a, float b, float sizes)
        {
            return Mathf.Abs(a - b) < sizes / 2;
        }

        internal static List<Collider> Active()
        {
            return GameObject.scene.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).ToList();
        }

        internal static void Reset()
        {
            touching.Clear();
        }

        internal static void Triggers()
        {
            List<Collider> all = Active();
            foreach (Collider a in all.Where(c => c.isTrigger))
            {
                // Trigger events need no rigidbody here, unlike Unity, where one of the pair must
                // have one; each pair is checked once, with the trigger first.
                foreach (Collider b in all.Where(b => b != a && (!b.isTrigger || all.IndexOf(b) > all.IndexOf(a))))
                {
                    bool now = a.Overlaps(b);
                    if (now ? touching.Add((a, b)) : touching.Remove((a, b)))
                    {
                        string message = now ? "OnTriggerEnter" : "OnTriggerExit";
                        Application.Send(a.gameObject, message, b);
                        Application.Send(b.gameObject, message, a);
                    }
                }
            }
        }
    }

    public class ControllerColliderHit
    {
        public GameObject gameObject;
    }

    /// <summary>
    /// Stands on a collider while its centre is over it, as a capsule slides off an edge once its
    /// centre has passed it.
    /// </summary>
    public class CharacterController : Collider
    {
        float fallSpeed;
        bool grounded;

        internal override Vector3 size
        {
            get { return new Vector3(1, 2, 1); }
        }

        /// <summary>
        /// Returns nothing, unlike Unity, which returns collision flags; only landing on a top face
        /// stops the motion, so other colliders are passed through and just reported as hits.
        /// </summary>
        public void Move(Vector3 motion)
        {
            float bottomBefore = transform.position.y - 1;
            List<Collider> others = Active().Where(c => c != this && !c.isTrigger).ToList();
            List<Collider> before = others.Where(c => Overlaps(c)).ToList();
            transform.position += motion;
            float bottom = transform.position.y - 1;
            grounded = false;
            var hits = new List<Collider>();
            foreach (Collider c in others)
            {
                Vector3 p = transform.position, q = c.transform.position;
                float top = q.y + c.size.y / 2;
                if (top <= bottomBefore && top >= bottom && Mathf.Abs(p.x - q.x) <= c.size.x / 2 && Mathf.Abs(p.z - q.z) <= c.size.z / 2)
                {
                    transform.position += new Vector3(0, top - bottom, 0);
                    bottom = top;
                    grounded = true;
                    hits.Add(c);
                }
            }
            hits.AddRange(others.Where(c => !hits.Contains(c) && !before.Contains(c) && Overlaps(c)));
            foreach (Collider c in hits)
            {
                Application.Send(gameObject, "OnControllerColliderHit", new ControllerColliderHit { gameObject = c.gameObject });
            }
        }

        public void SimpleMove(Vector3 speed)
        {
            fallSpeed = grounded ? 0 : fallSpeed + 9.81f * Time.deltaTime;
            Move(new Vector3(speed.x, -fallSpeed, speed.z) * Time.deltaTime);
        }
    }
}
