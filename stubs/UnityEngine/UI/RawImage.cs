// A plain stand-in for the Unity engine: a UI element that is not drawn.
namespace UnityEngine.UI
{
    public class RawImage : Component
    {
        public Texture texture { get; set; }
    }
}
