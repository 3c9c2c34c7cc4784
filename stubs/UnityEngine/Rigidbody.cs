// A plain stand-in for the Unity engine: a body that Physics.Step moves by its velocities.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 position
        {
            get => transform.position;
            set => transform.position = value;
        }

        public Quaternion rotation
        {
            get => transform.rotation;
            set => transform.rotation = value;
        }

        public Vector3 velocity { get; set; }

        /// <summary>
        /// Radians per second about the vector's direction.
        /// </summary>
        public Vector3 angularVelocity { get; set; }

        public Vector3 centerOfMass { get; set; }
    }
}
