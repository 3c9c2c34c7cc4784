// A plain stand-in for the Unity engine: what a ray met.
namespace UnityEngine
{
    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 normal;
        public float distance;
    }
}
