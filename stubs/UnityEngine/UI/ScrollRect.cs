// A plain stand-in for the Unity engine: the content sits at "Viewport/Content", as Unity lays it.
namespace UnityEngine.UI
{
    public class ScrollRect : Component
    {
        public RectTransform content => (RectTransform)transform.Find("Viewport/Content");
    }
}
