// Stand-in for the Unity engine (not Unity itself): plain 2D physics with axis-aligned boxes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode2D { Force, Impulse }

    [Flags]
    public enum RigidbodyConstraints2D { None = 0, FreezePositionX = 1, FreezeRotation = 4 }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
        public bool isKinematic;
        public RigidbodyConstraints2D constraints;
        [NonSerialized] internal Vector2 force;

        public void AddForce(Vector2 amount, ForceMode2D mode = ForceMode2D.Force)
        {
            if (isKinematic || !gameObject.activeInHierarchy) return;
            // There is no mass in this stub: a force or impulse changes velocity as Unity would
            // for a body of mass 1.
            if (mode == ForceMode2D.Impulse) velocity += amount;
            else force += amount;
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;

        public Rigidbody2D attachedRigidbody
        {
            get
            {
                for (Transform t = transform; !(t is null); t = t.parent)
                {
                    Rigidbody2D body = t.GetComponent<Rigidbody2D>();
                    if (!(body is null)) return body;
                }
                return null;
            }
        }

        // The collider is a box the size of its object, centred on it.
        internal Vector2 Min => (Vector2)transform.position - Half;
        internal Vector2 Max => (Vector2)transform.position + Half;
        Vector2 Half
        {
            get
            {
                Vector3 scale = transform.lossyScale;
                Vector2 size = ((RectTransform)transform).sizeDelta;
                return new Vector2(Math.Abs(size.x * scale.x) / 2, Math.Abs(size.y * scale.y) / 2);
            }
        }
    }

    public class BoxCollider2D : Collider2D { }
    /// <summary>
    /// Capsule and circle colliders are the same box as BoxCollider2D in this stub, unlike Unity,
    /// which uses their own shapes.
    /// </summary>
    public class CapsuleCollider2D : Collider2D { }
    public class CircleCollider2D : Collider2D { }

    public class Collision2D
    {
        public Collider2D collider;
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0, -9.81f);
        static readonly HashSet<(Collider2D, Collider2D)> ignored = new HashSet<(Collider2D, Collider2D)>();
        static HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();
        const float Slop = 0.01f;

        public static void IgnoreCollision(Collider2D a, Collider2D b, bool ignore = true)
        {
            if (ignore) { ignored.Add((a, b)); ignored.Add((b, a)); }
            else { ignored.Remove((a, b)); ignored.Remove((b, a)); }
        }

        internal static void Reset()
        {
            ignored.Clear();
            touching.Clear();
        }

        static bool Dynamic(Rigidbody2D body) => !(body is null) && !body.isKinematic;

        static bool Touch(Collider2D a, Collider2D b)
        {
            Vector2 amin = a.Min, amax = a.Max, bmin = b.Min, bmax = b.Max;
            return amin.x <= bmax.x + Slop && bmin.x <= amax.x + Slop && amin.y <= bmax.y + Slop && bmin.y <= amax.y + Slop;
        }

        internal static void Step(float dt)
        {
            // Each collider with the body it belongs to, found once a step.
            List<(Collider2D col, Rigidbody2D body)> colliders = new List<(Collider2D, Rigidbody2D)>();
            foreach (Component c in Engine.components)
                if (c is Collider2D col && !col.destroyed && col.isActiveAndEnabled) colliders.Add((col, col.attachedRigidbody));

            foreach (Component c in Engine.components.ToArray())
            {
                if (!(c is Rigidbody2D body) || body.destroyed || !body.gameObject.activeInHierarchy) continue;
                if (!body.isKinematic)
                    body.velocity += (gravity * body.gravityScale + body.force) * dt;
                body.force = Vector2.zero;
                if ((body.constraints & RigidbodyConstraints2D.FreezePositionX) != 0) body.velocity.x = 0;
                body.transform.position += (Vector3)(body.velocity * dt);
                if (!body.isKinematic) PushOut(body, colliders);
            }

            Dictionary<(GameObject, GameObject), (Collider2D, Collider2D)> now = new Dictionary<(GameObject, GameObject), (Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    (Collider2D a, Rigidbody2D ra) = colliders[i];
                    (Collider2D b, Rigidbody2D rb) = colliders[j];
                    if (!(ra is null) && ReferenceEquals(ra, rb)) continue;
                    if (!Dynamic(ra) && !Dynamic(rb)) continue;
                    if (ignored.Contains((a, b)) || !Touch(a, b)) continue;
                    var key = a.gameObject.id < b.gameObject.id ? (a.gameObject, b.gameObject) : (b.gameObject, a.gameObject);
                    if (!now.ContainsKey(key)) now[key] = (a, b);
                }

            HashSet<(GameObject, GameObject)> before = touching;
            touching = new HashSet<(GameObject, GameObject)>(now.Keys);
            // Only enter messages are sent; unlike Unity, there is no OnCollisionExit2D,
            // OnTriggerExit2D or stay message.
            foreach (var pair in now)
            {
                if (before.Contains(pair.Key)) continue;
                (Collider2D a, Collider2D b) = pair.Value;
                if (a.isTrigger || b.isTrigger)
                {
                    Send(a, "OnTriggerEnter2D", b);
                    Send(b, "OnTriggerEnter2D", a);
                }
                else
                {
                    Send(a, "OnCollisionEnter2D", new Collision2D { collider = b });
                    Send(b, "OnCollisionEnter2D", new Collision2D { collider = a });
                }
            }
        }

        static void Send(Collider2D to, string message, object value)
        {
            if (to.gameObject.destroyed) return;
            foreach (Component c in to.gameObject.components.ToArray())
                if (c is MonoBehaviour b) Engine.Call(b, message, value);
        }

        // A body in a solid collider that has no body is pushed out on the shorter way and loses its speed on that axis.
        static void PushOut(Rigidbody2D body, List<(Collider2D col, Rigidbody2D body)> colliders)
        {
            foreach ((Collider2D mine, Rigidbody2D mineBody) in colliders)
            {
                if (mine.isTrigger || !ReferenceEquals(mineBody, body)) continue;
                foreach ((Collider2D wall, Rigidbody2D wallBody) in colliders)
                {
                    // Only walls without a body push; two dynamic bodies overlap freely here,
                    // while Unity separates solid bodies.
                    if (wall.isTrigger || !(wallBody is null) || ignored.Contains((mine, wall))) continue;
                    Vector2 amin = mine.Min, amax = mine.Max, bmin = wall.Min, bmax = wall.Max;
                    if (amin.x >= bmax.x - Slop || bmin.x >= amax.x - Slop || amin.y >= bmax.y - Slop || bmin.y >= amax.y - Slop) continue;
                    float left = amax.x - bmin.x, right = bmax.x - amin.x, down = amax.y - bmin.y, up = bmax.y - amin.y;
                    float dx = left < right ? -left : right;
                    float dy = down < up ? -down : up;
                    if (Math.Abs(dx) < Math.Abs(dy))
                    {
                        body.transform.position += new Vector3(dx, 0, 0);
                        body.velocity.x = 0;
                    }
                    else
                    {
                        body.transform.position += new Vector3(0, dy, 0);
                        body.velocity.y = 0;
                    }
                }
            }
        }
    }
}
