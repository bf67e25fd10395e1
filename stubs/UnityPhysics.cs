// Stand-in for the Unity engine (not rebuilt): colliders, raycasts against boxes, rigid bodies
// moved each frame by their velocity, and collision data.
using System;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
    }

    public static class Physics
    {
        /// <summary>The nearest active box, axis-aligned, that the ray enters within maxDistance; a box
        /// holding the origin is skipped.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default(RaycastHit);
            bool found = false;
            Vector3 d = direction.normalized;
            // Only BoxColliders are tested, so a ray in this stub never hits any other collider
            // type, whereas Unity's raycast hits every collider type.
            foreach (BoxCollider box in Object.FindObjectsOfType<BoxCollider>())
            {
                float distance = Enter(origin - (box.transform.position + box.center), d, box.size / 2);
                if (distance >= 0 && distance <= maxDistance && (!found || distance < hitInfo.distance))
                {
                    hitInfo = new RaycastHit { collider = box, point = origin + d * distance, distance = distance };
                    found = true;
                }
            }
            return found;
        }

        /// <summary>Distance to where the ray enters the box around the origin, or -1.</summary>
        static float Enter(Vector3 from, Vector3 d, Vector3 half)
        {
            float[] o = { from.x, from.y, from.z }, dir = { d.x, d.y, d.z }, h = { half.x, half.y, half.z };
            if (Math.Abs(o[0]) <= h[0] && Math.Abs(o[1]) <= h[1] && Math.Abs(o[2]) <= h[2]) return -1;
            float near = 0, far = float.MaxValue;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(dir[i]) < 1e-9f)
                {
                    if (Math.Abs(o[i]) > h[i]) return -1;
                    continue;
                }
                float t1 = (-h[i] - o[i]) / dir[i], t2 = (h[i] - o[i]) / dir[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= far ? near : -1;
        }
    }

    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0,
        FreezePositionX = 2,
        FreezePositionY = 4,
        FreezePositionZ = 8,
        FreezeRotation = 112,
        FreezeAll = 126,
    }

    public class Rigidbody : Component
    {
        public float mass = 1;
        public bool useGravity = true;
        public RigidbodyConstraints constraints;
        public Vector3 velocity;
        internal Vector3 angularVelocity;

        public void AddForce(Vector3 force) { velocity += force / mass * 0.02f; }

        /// <summary>
        /// The position is ignored, so a force off the centre adds no spin here, whereas Unity also
        /// applies the resulting torque.
        /// </summary>
        public void AddForceAtPosition(Vector3 force, Vector3 position) { AddForce(force); }

        /// <summary>Recorded; nothing turns.</summary>
        public void AddTorque(float x, float y, float z) { angularVelocity += new Vector3(x, y, z) / mass * 0.02f; }

        internal void Step(float dt)
        {
            if (useGravity) velocity.y -= 9.81f * dt;
            if ((constraints & RigidbodyConstraints.FreezePositionX) != 0) velocity.x = 0;
            if ((constraints & RigidbodyConstraints.FreezePositionY) != 0) velocity.y = 0;
            if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0) velocity.z = 0;
            transform.position += velocity * dt;
        }
    }

    public struct ContactPoint
    {
        public Vector3 point { get; internal set; }
        public Vector3 normal { get; internal set; }
    }

    public class Collision
    {
        /// <summary>The other object.</summary>
        public GameObject gameObject { get; internal set; }
        public ContactPoint[] contacts { get; internal set; }
    }
}
