// A plain stand-in for the Unity engine: a blank placeholder for image art.
namespace UnityEngine
{
    public class Texture : Object
    {
    }
}
