// A plain stand-in for the Unity engine: Rigidbody, colliders as axis-aligned boxes, Collision,
// RaycastHit and Physics.Raycast (no real physics; the frame step lives in Engine).
using System;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public float drag { get; set; }
        public bool isKinematic { get; set; }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public Vector3 size { get; set; } = Vector3.one;

        /// <summary>
        /// The bounds are an axis-aligned box built from the position and lossy scale alone,
        /// ignoring rotation. A Unity BoxCollider, by contrast, turns with its transform.
        /// </summary>
        internal Vector3 Min => transform.position - Half;
        internal Vector3 Max => transform.position + Half;

        Vector3 Half
        {
            get
            {
                Vector3 s = Vector3.Scale(size, transform.lossyScale) * 0.5f;
                return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z));
            }
        }
    }

    public class BoxCollider : Collider { }

    /// <summary>
    /// A capsule is raycast as the same box as any other collider here, not as Unity's rounded
    /// capsule.
    /// </summary>
    public class CapsuleCollider : Collider { }

    public class Collision
    {
        public Vector3 relativeVelocity { get; internal set; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
    }

    public static class Physics
    {
        // The nearest box hit within maxDistance, skipping boxes that hold the origin.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default(RaycastHit);
            Vector3 d = direction.normalized;
            float[] o = { origin.x, origin.y, origin.z }, dir = { d.x, d.y, d.z };
            float best = float.MaxValue;
            foreach (Collider c in Engine.ActiveColliders())
            {
                Vector3 min = c.Min, max = c.Max;
                float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
                bool inside = true, hit = true;
                float near = 0f, far = maxDistance;
                for (int k = 0; k < 3; k++)
                {
                    inside &= o[k] >= lo[k] && o[k] <= hi[k];
                    if (Math.Abs(dir[k]) < 1e-9f)
                    {
                        hit &= o[k] >= lo[k] && o[k] <= hi[k];
                        continue;
                    }
                    float t1 = (lo[k] - o[k]) / dir[k], t2 = (hi[k] - o[k]) / dir[k];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (inside || !hit || near > far || d == Vector3.zero || near >= best)
                    continue;
                best = near;
                hitInfo = new RaycastHit { collider = c };
            }
            return hitInfo.collider != null;
        }
    }
}
