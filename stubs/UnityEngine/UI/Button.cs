// A plain stand-in for the Unity engine: the host clicks it through onClick.
using UnityEngine.Events;
namespace UnityEngine.UI
{
    public class Button : Component
    {
        public UnityEvent onClick { get; } = new UnityEvent();
    }
}
