// A plain stand-in for the Unity engine: a blank placeholder for sprite art.
namespace UnityEngine
{
    public class Sprite : Object
    {
    }
}
