// Stand-in for Unity's physics (UnityEngine: Rigidbody, Collider, SphereCollider, BoxCollider,
// Physics, RaycastHit, Collision): bodies move by their velocity with gravity and turn by their
// spin, rays hit the nearest sphere or box, and a body's object gets OnCollisionEnter once when
// one of its spheres starts touching another object's collider. Torque is taken as a change of
// spin in degrees per second (unit mass); box-to-box contact and collider scale are left out.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public bool useGravity { get; set; } = true;
        internal Vector3 spin;

        public void AddTorque(Vector3 torque) { spin += torque; }
    }

    public abstract class Collider : Component
    {
        internal Rigidbody body
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    Rigidbody r = t.GetComponent<Rigidbody>();
                    if (r != null)
                    {
                        return r;
                    }
                }
                return null;
            }
        }

        /// <summary>Distance along the ray to where it enters, or -1 for a miss.</summary>
        internal abstract float Enter(Vector3 origin, Vector3 direction);
    }

    public class SphereCollider : Collider
    {
        public float radius { get; set; } = 0.5f;

        internal override float Enter(Vector3 origin, Vector3 direction)
        {
            Vector3 toCenter = transform.position - origin;
            float along = Vector3.Dot(toCenter, direction);
            float offSquared = Vector3.Dot(toCenter, toCenter) - along * along;
            if (offSquared > radius * radius)
            {
                return -1;
            }
            return along - (float)Math.Sqrt(radius * radius - offSquared);
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size { get; set; } = Vector3.one;

        internal override float Enter(Vector3 origin, Vector3 direction)
        {
            Quaternion back = Quaternion.Inverse(transform.rotation);
            Vector3 o = back * (origin - transform.position), d = back * direction;
            float near = float.MinValue, far = float.MaxValue;
            float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, half = { size.x / 2, size.y / 2, size.z / 2 };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(ds[i]) < 1e-8f)
                {
                    if (Math.Abs(os[i]) > half[i])
                    {
                        return -1;
                    }
                    continue;
                }
                float a = (-half[i] - os[i]) / ds[i], b = (half[i] - os[i]) / ds[i];
                near = Math.Max(near, Math.Min(a, b));
                far = Math.Min(far, Math.Max(a, b));
            }
            return near <= far ? near : -1;
        }

        internal Vector3 Closest(Vector3 point)
        {
            Vector3 p = Quaternion.Inverse(transform.rotation) * (point - transform.position);
            var clamped = new Vector3(Math.Clamp(p.x, -size.x / 2, size.x / 2), Math.Clamp(p.y, -size.y / 2, size.y / 2), Math.Clamp(p.z, -size.z / 2, size.z / 2));
            return transform.position + transform.rotation * clamped;
        }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; internal set; }
    }

    public class Collision
    {
        /// <summary>The transform of the collider that was touched.</summary>
        public Transform transform { get; internal set; }
    }

    public static class Physics
    {
        static HashSet<(Rigidbody, Collider)> touching = new HashSet<(Rigidbody, Collider)>();

        static List<Collider> Colliders()
        {
            return Engine.Live().SelectMany(go => go.components).OfType<Collider>().ToList();
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            direction = direction.normalized;
            hitInfo = new RaycastHit();
            float nearest = float.MaxValue;
            foreach (Collider c in Colliders())
            {
                float distance = c.Enter(origin, direction);
                if (distance >= 0 && distance < nearest)
                {
                    nearest = distance;
                    hitInfo = new RaycastHit { collider = c, point = origin + direction * distance };
                }
            }
            return hitInfo.collider != null;
        }

        static bool Touch(SphereCollider s, Collider other)
        {
            Vector3 closest = other is BoxCollider box ? box.Closest(s.transform.position) : other.transform.position;
            float reach = s.radius + (other is SphereCollider o ? o.radius : 0);
            return Vector3.Distance(s.transform.position, closest) <= reach;
        }

        internal static void Step(float deltaTime)
        {
            List<Rigidbody> bodies = Engine.Live().SelectMany(go => go.components).OfType<Rigidbody>().ToList();
            foreach (Rigidbody r in bodies)
            {
                if (r.useGravity)
                {
                    r.velocity += new Vector3(0, -9.81f, 0) * deltaTime;
                }
                r.transform.position += r.velocity * deltaTime;
                r.transform.rotation = Quaternion.Euler(r.spin * deltaTime) * r.transform.rotation;
            }
            List<Collider> colliders = Colliders();
            var now = new HashSet<(Rigidbody, Collider)>();
            foreach (Rigidbody r in bodies)
            {
                foreach (SphereCollider mine in colliders.OfType<SphereCollider>().Where(c => c.body == r))
                {
                    foreach (Collider other in colliders.Where(c => c.body != r && Touch(mine, c)))
                    {
                        if (now.Add((r, other)) && !touching.Contains((r, other)))
                        {
                            // Only the moving body's own scripts hear of the contact, while Unity
                            // would also tell the other object's scripts and later send
                            // OnCollisionStay and OnCollisionExit; neither body's velocity
                            // changes, so they pass through each other rather than being pushed
                            // apart.
                            foreach (MonoBehaviour b in r.gameObject.components.OfType<MonoBehaviour>())
                            {
                                Engine.Send(b, "OnCollisionEnter", new Collision { transform = other.transform });
                            }
                        }
                    }
                }
            }
            touching = now;
        }
    }
}
