// A plain stand-in for the Unity engine. Every object carries one, as objects on a canvas do.
namespace UnityEngine
{
    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }

        public Rect rect => new Rect(0f, 0f, sizeDelta.x, sizeDelta.y);
    }
}
