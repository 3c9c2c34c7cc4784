// A plain stand-in for the Unity engine: a requested scene loads at the next frame.
using UnityEngine.Events;
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static Scene activeScene;

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene()
        {
            return activeScene;
        }

        public static void LoadSceneAsync(string sceneName)
        {
            EngineHost.pendingScene = sceneName;
        }

        internal static void RaiseLoaded()
        {
            sceneLoaded?.Invoke(activeScene, LoadSceneMode.Single);
        }
    }
}
