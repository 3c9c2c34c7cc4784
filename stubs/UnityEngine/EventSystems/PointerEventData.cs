// A plain stand-in for the Unity engine: what a pointer event carries (nothing the scripts read).
namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }
}
