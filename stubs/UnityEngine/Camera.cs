// A plain stand-in for the Unity engine: no rendering; Camera.main is the scene's "Main Camera".
namespace UnityEngine
{
    public class Camera : Component
    {
        public static Camera main => GameObject.Find("Main Camera").GetComponent<Camera>();
    }
}
