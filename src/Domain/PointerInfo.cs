using UnityEngine;
namespace Karting.Domain
{
    /// <summary>
    /// One step of a drag, in screen coordinates.
    /// </summary>
    public class PointerInfo
    {
        public Vector3 PreviousPosition { get; set; }
        public Vector3 CurrentPosition { get; set; }
    }
}
