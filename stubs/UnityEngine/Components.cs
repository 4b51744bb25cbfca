// Stand-in for the Unity engine: cameras, colliders, raycasts and the plain components the scripts
// touch. There is no renderer and no physics simulation beyond rays and trigger overlaps.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        internal virtual Vector3 extents { get { return new Vector3(0.5f, 0.5f, 0.5f); } }
        Vector3 min { get { return transform.position - extents; } }
        Vector3 max { get { return transform.position + extents; } }

        internal static List<Collider> Active()
        {
            return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<Collider>()).Where(c => c.enabled).ToList();
        }

        internal bool Overlaps(Collider other)
        {
            Vector3 a = min, b = max, c = other.min, d = other.max;
            return a.x < d.x && c.x < b.x && a.y < d.y && c.y < b.y && a.z < d.z && c.z < b.z;
        }

        // Distance along the ray to where it enters this box; a ray that starts inside does not hit.
        internal bool Enter(Vector3 origin, Vector3 direction, out float distance)
        {
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
            float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
            for (int i = 0; i < 3; i++)
            {
                if (d[i] == 0)
                {
                    if (o[i] < lo[i] || o[i] > hi[i]) { distance = 0; return false; }
                    continue;
                }
                float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                near = System.Math.Max(near, System.Math.Min(t1, t2));
                far = System.Math.Min(far, System.Math.Max(t1, t2));
            }
            distance = near;
            return near > 0 && near <= far;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
        internal override Vector3 extents { get { return size * 0.5f; } }
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            return Raycast(ray.origin, ray.direction, out hit, float.PositiveInfinity);
        }

        // The nearest active collider that the ray enters within maxDistance.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
        {
            hit = new RaycastHit { distance = maxDistance };
            Vector3 dir = direction.normalized;
            foreach (Collider c in Collider.Active())
            {
                float distance;
                if (c.Enter(origin, dir, out distance) && distance <= hit.distance)
                {
                    hit.collider = c;
                    hit.distance = distance;
                }
            }
            hit.point = origin + dir * hit.distance;
            return hit.collider != null;
        }
    }

    public class Camera : Behaviour
    {
        const float unitsPerPixel = 0.1f;

        // The enabled camera tagged MainCamera.
        public static Camera main
        {
            get { return Engine.objects.Where(o => o.activeInHierarchy && o.tag == "MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled); }
        }

        // One plain projection: the screen point is moved across the camera's plane and cast along its forward.
        public Ray ScreenPointToRay(Vector3 position)
        {
            // Rays here are parallel, offset 0.1 units per pixel from the screen centre. Unity's
            // default perspective camera instead spreads its rays from the camera by its field of
            // view.
            Quaternion r = transform.rotation;
            Vector3 across = r * Vector3.right * ((position.x - Screen.width / 2f) * unitsPerPixel)
                + r * Vector3.up * ((position.y - Screen.height / 2f) * unitsPerPixel);
            return new Ray(transform.position + across, r * Vector3.forward);
        }

        // The reverse of ScreenPointToRay: the screen point whose ray passes through the position.
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 d = position - transform.position;
            Quaternion r = transform.rotation;
            return new Vector3(Vector3.Dot(d, r * Vector3.right) / unitsPerPixel + Screen.width / 2f,
                Vector3.Dot(d, r * Vector3.up) / unitsPerPixel + Screen.height / 2f, Vector3.Dot(d, r * Vector3.forward));
        }
    }

    /// <summary>
    /// No physics step runs in this stub, so velocity never moves the body, and AddTorque adds
    /// straight to angularVelocity. In Unity the simulation moves the body and scales torque by
    /// inertia and time.
    /// </summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public void AddTorque(Vector3 torque) { angularVelocity = angularVelocity + torque; }
    }

    public class Animation : Behaviour
    {
        string playing;
        /// <summary>
        /// IsPlaying stays true for the last crossfaded name until another CrossFade, unlike Unity,
        /// where a finished clip stops playing.
        /// </summary>
        public void CrossFade(string animation) { playing = animation; }
        public bool IsPlaying(string name) { return playing == name; }
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class AudioClip : Object
    {
    }
}
