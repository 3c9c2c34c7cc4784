using Karting.Example;
using Karting.Logic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Karting.Tests
{
    /// <summary>
    /// Starts the game through the example host and plays it as the player would.
    /// </summary>
    public static class Game
    {
        public const string HUD = "GameManager/GameHUD/HUD/";
        public const string Cards = "Canvas/LevelSelect/Scroll View/Viewport/Content/";

        /// <summary>
        /// A new start with nothing saved.
        /// </summary>
        public static void Start(string scene)
        {
            Clear();
            KartingHost.Start(scene);
        }

        public static void Clear()
        {
            EngineHost.Reset();
            PlayerPrefs.DeleteAll();
        }

        public static void Do(params string[] commands)
        {
            foreach (string command in commands)
            {
                KartingHost.Execute(command);
            }
        }

        public static T Get<T>(string path)
        {
            return EngineHost.Lookup(path).GetComponent<T>();
        }

        public static bool Active(string path)
        {
            return EngineHost.Lookup(path).activeInHierarchy;
        }

        public static string Scene => SceneManager.GetActiveScene().name;

        public static T Bean<T>() where T : new()
        {
            return BeanFactory.GetBean<T>();
        }
    }
}
