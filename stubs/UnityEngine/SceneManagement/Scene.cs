// A plain stand-in for the Unity engine: a scene is its name; its content is laid by the host.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public Scene(string name)
        {
            this.name = name;
        }

        public string name { get; }
    }
}
