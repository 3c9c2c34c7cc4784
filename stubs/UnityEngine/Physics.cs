// A plain stand-in for the Unity engine: rays against boxes, and bodies moved by their velocities
// that come to rest on the top of a box. No gravity and no other collision response.
using System;
namespace UnityEngine
{
    public static class Physics
    {
        /// <summary>
        /// The nearest face of a non-trigger box that the ray enters from outside.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            Vector3 d = direction.normalized;
            float[] o = { origin.x, origin.y, origin.z };
            float[] dir = { d.x, d.y, d.z };
            foreach (BoxCollider box in EngineHost.Active<BoxCollider>())
            {
                // Trigger boxes are skipped here; by default Unity's Raycast hits triggers too, as
                // Physics.queriesHitTriggers starts true.
                if (box.isTrigger)
                {
                    continue;
                }
                Vector3 boxMin = box.min;
                Vector3 boxMax = box.max;
                float[] min = { boxMin.x, boxMin.y, boxMin.z };
                float[] max = { boxMax.x, boxMax.y, boxMax.z };
                float enter = float.NegativeInfinity;
                float exit = float.PositiveInfinity;
                int faceAxis = -1;
                bool miss = false;
                for (int axis = 0; axis < 3 && !miss; axis++)
                {
                    if (Math.Abs(dir[axis]) < 1e-7f)
                    {
                        miss = o[axis] < min[axis] || o[axis] > max[axis];
                        continue;
                    }
                    float t1 = (min[axis] - o[axis]) / dir[axis];
                    float t2 = (max[axis] - o[axis]) / dir[axis];
                    if (Math.Min(t1, t2) > enter)
                    {
                        enter = Math.Min(t1, t2);
                        faceAxis = axis;
                    }
                    exit = Math.Min(exit, Math.Max(t1, t2));
                }
                if (miss || faceAxis < 0 || enter < 0f || enter > exit || enter > maxDistance)
                {
                    continue;
                }
                if (hitInfo.collider == null || enter < hitInfo.distance)
                {
                    float[] n = new float[3];
                    n[faceAxis] = dir[faceAxis] > 0f ? -1f : 1f;
                    hitInfo = new RaycastHit { collider = box, normal = new Vector3(n[0], n[1], n[2]), distance = enter };
                }
            }
            return hitInfo.collider != null;
        }

        internal static void Step(float deltaTime)
        {
            var boxes = EngineHost.Active<BoxCollider>();
            foreach (Rigidbody body in EngineHost.Active<Rigidbody>())
            {
                Vector3 previous = body.position;
                Vector3 position = previous + body.velocity * deltaTime;
                // Spin never decays here, while a Unity Rigidbody by default loses angular
                // velocity to its angular drag of 0.05.
                Vector3 spin = body.angularVelocity;
                if (spin.magnitude > 0f)
                {
                    body.rotation = Quaternion.AngleAxis(spin.magnitude * deltaTime * Mathf.Rad2Deg, spin) * body.rotation;
                }
                foreach (BoxCollider box in boxes)
                {
                    Vector3 min = box.min;
                    Vector3 max = box.max;
                    bool over = position.x >= min.x && position.x <= max.x && position.z >= min.z && position.z <= max.z;
                    if (!box.isTrigger && over && body.velocity.y < 0f && previous.y >= max.y && position.y < max.y)
                    {
                        position.y = max.y;
                        Vector3 velocity = body.velocity;
                        velocity.y = 0f;
                        body.velocity = velocity;
                    }
                }
                body.position = position;
            }
        }
    }
}
