// A plain stand-in for the Unity engine: a trigger is passed over by raycasts.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger { get; set; }
    }
}
