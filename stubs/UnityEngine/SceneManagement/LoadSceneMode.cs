// A plain stand-in for the Unity engine: how a scene was loaded.
namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single
    }
}
