// Stand-in for the Unity engine's physics: axis-aligned boxes and bodies that move by their
// velocity and report overlaps. Bodies pass through each other and through walls.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1;

        // Changes the velocity by force over mass over the physics step.
        public void AddForce(Vector2 force)
        {
            velocity += force / mass * Time.deltaTime;
        }
    }

    public abstract class Collider2D : Component
    {
        public bool isTrigger;

        public abstract Bounds bounds { get; }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        // Its box is the position and the size times the scale.
        public override Bounds bounds
        {
            get
            {
                Vector3 scale = transform.lossyScale;
                return new Bounds(transform.position, new Vector3(size.x * System.Math.Abs(scale.x), size.y * System.Math.Abs(scale.y), 0));
            }
        }
    }

    public class Collision2D
    {
        public Collider2D collider;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;
    }

    public static class Physics2D
    {
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        // The nearest box collider on the layer mask along the segment, or an empty hit.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            RaycastHit2D hit = new RaycastHit2D();
            foreach (GameObject obj in Engine.objects.Where(o => ((1 << o.layer) & layerMask) != 0))
            {
                foreach (BoxCollider2D box in obj.GetComponents<BoxCollider2D>())
                {
                    float enter = System.Math.Max(Physics.Enter(origin, direction, box.bounds, 2, distance, out int axis), 0);
                    if (enter <= distance)
                    {
                        distance = enter;
                        hit = new RaycastHit2D { collider = box, point = origin + direction * enter };
                    }
                }
            }
            return hit;
        }

        // Moves each body by its velocity, then tells the scripts on both sides of each overlap of
        // a body's collider with another collider.
        internal static void Step()
        {
            foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>())
            {
                body.transform.position += (Vector3)(body.velocity * Time.deltaTime);
            }
            var colliders = Object.FindObjectsOfType<Collider2D>()
                .Select(c => (collider: c, bounds: c.bounds, body: c.GetComponent<Rigidbody2D>() != null)).ToList();
            var now = new List<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                if (!colliders[i].body)
                {
                    continue;
                }
                for (int j = 0; j < colliders.Count; j++)
                {
                    // A pair of two bodies is taken once, from the first of them.
                    if ((colliders[j].body && j < i) || colliders[j].collider.gameObject == colliders[i].collider.gameObject)
                    {
                        continue;
                    }
                    Bounds a = colliders[i].bounds, b = colliders[j].bounds;
                    if (a.min.x < b.max.x && b.min.x < a.max.x && a.min.y < b.max.y && b.min.y < a.max.y)
                    {
                        now.Add((colliders[i].collider, colliders[j].collider));
                    }
                }
            }
            foreach ((Collider2D a, Collider2D b) in now)
            {
                if (a.isTrigger || b.isTrigger)
                {
                    if (!touching.Contains((a, b)))
                    {
                        a.gameObject.Send("OnTriggerEnter2D", b);
                        b.gameObject.Send("OnTriggerEnter2D", a);
                    }
                    a.gameObject.Send("OnTriggerStay2D", b);
                    b.gameObject.Send("OnTriggerStay2D", a);
                }
                else
                {
                    a.gameObject.Send("OnCollisionStay2D", new Collision2D { collider = b });
                    b.gameObject.Send("OnCollisionStay2D", new Collision2D { collider = a });
                }
            }
            touching = new HashSet<(Collider2D, Collider2D)>(now);
        }
    }

    public class BoxCollider : Component
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point, normal;
    }

    public static class Physics
    {
        // The nearest 3D box collider in front of the ray, with the point and the normal of the
        // face that it enters.
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = new RaycastHit();
            float nearest = float.PositiveInfinity;
            foreach (BoxCollider box in Object.FindObjectsOfType<BoxCollider>())
            {
                Vector3 scale = box.transform.lossyScale;
                Bounds bounds = new Bounds(box.transform.position + Vector3.Scale(box.center, scale), Vector3.Scale(box.size, scale));
                float enter = Enter(ray.origin, ray.direction, bounds, 3, nearest, out int axis);
                if (enter >= 0 && enter < nearest)
                {
                    nearest = enter;
                    float[] normal = new float[3];
                    normal[axis] = -Mathf.Sign(ray.direction[axis]);
                    hit = new RaycastHit { point = ray.origin + ray.direction * enter, normal = new Vector3(normal[0], normal[1], normal[2]) };
                }
            }
            return nearest < float.PositiveInfinity;
        }

        // How far along the ray it enters the box on its first axes, found on axis; NaN when it
        // misses the box before far.
        internal static float Enter(Vector3 origin, Vector3 direction, Bounds box, int axes, float far, out int axis)
        {
            float enter = float.NegativeInfinity, exit = far;
            axis = 0;
            for (int i = 0; i < axes; i++)
            {
                if (direction[i] == 0)
                {
                    if (origin[i] < box.min[i] || origin[i] > box.max[i])
                    {
                        return float.NaN;
                    }
                    continue;
                }
                float near = (box.min[i] - origin[i]) / direction[i], away = (box.max[i] - origin[i]) / direction[i];
                if (System.Math.Min(near, away) > enter)
                {
                    enter = System.Math.Min(near, away);
                    axis = i;
                }
                exit = System.Math.Min(exit, System.Math.Max(near, away));
            }
            return enter <= exit && exit >= 0 ? enter : float.NaN;
        }
    }
}
