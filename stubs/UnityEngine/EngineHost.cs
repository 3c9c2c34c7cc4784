// A plain stand-in for the Unity engine.
// Host-side entry, not part of Unity's API: the host program loads scenes, runs frames and sets
// the player's input through it, as the Unity player would.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
namespace UnityEngine
{
    public static class EngineHost
    {
        public const float FixedStep = 0.02f;
        internal static readonly List<GameObject> roots = new List<GameObject>();
        private static readonly List<GameObject> destroyQueue = new List<GameObject>();
        internal static string pendingScene;
        private static double fixedTime;

        /// <summary>
        /// Set by Application.Quit: the host ends its run.
        /// </summary>
        public static bool QuitRequested { get; internal set; }

        /// <summary>
        /// Frames of one fixed step each, for that many seconds of unscaled time.
        /// </summary>
        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / FixedStep) && !QuitRequested; i++)
            {
                Frame(FixedStep);
            }
        }

        /// <summary>
        /// One frame: a requested scene loads, Start runs for new scripts, the fixed steps that the
        /// scaled time covers run FixedUpdate and then physics, then Update, then Destroy takes effect.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            if (pendingScene != null)
            {
                LoadScene();
            }
            foreach (MonoBehaviour behaviour in Active<MonoBehaviour>())
            {
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    behaviour.Message("Start");
                }
            }
            float scaled = deltaTime * Time.timeScale;
            fixedTime += scaled;
            while (fixedTime >= FixedStep - 1e-6)
            {
                fixedTime -= FixedStep;
                Time.fixedDeltaTime = FixedStep;
                Send("FixedUpdate");
                Physics.Step(FixedStep);
            }
            Time.deltaTime = scaled;
            Time.now += scaled;
            Send("Update");
            foreach (GameObject gameObject in destroyQueue.ToArray())
            {
                DestroyNow(gameObject);
            }
            destroyQueue.Clear();
        }

        /// <summary>
        /// The object at that path from a root, or null where there is none.
        /// </summary>
        public static GameObject Lookup(string path)
        {
            return Locate(path, false)?.gameObject;
        }

        public static void SetAxis(string name, float value)
        {
            Input.axes[name] = value;
        }

        public static void SetMouse(bool held, Vector3 position)
        {
            Input.mouseHeld = held;
            Input.mousePosition = position;
        }

        public static void SetTouch(bool supported)
        {
            Input.touchSupported = supported;
        }

        public static void SetTilt(Vector3 acceleration)
        {
            Input.acceleration = acceleration;
        }

        /// <summary>
        /// Back to a new start: no scene, no objects, no input, time 0.
        /// </summary>
        public static void Reset()
        {
            UnloadScene();
            destroyQueue.Clear();
            pendingScene = null;
            fixedTime = 0;
            Time.now = 0;
            Time.timeScale = 1f;
            Input.axes.Clear();
            SetMouse(false, Vector3.zero);
            SetTouch(false);
            SetTilt(Vector3.zero);
            QuitRequested = false;
            SceneManager.activeScene = default;
        }

        internal static Transform Locate(string path, bool create)
        {
            string[] names = path.TrimStart('/').Split('/', 2);
            GameObject root = roots.Find(r => r.name == names[0]);
            if (root == null && create)
            {
                root = new GameObject(names[0]);
            }
            if (root == null || names.Length == 1)
            {
                return root?.transform;
            }
            return root.transform.Locate(names[1], create);
        }

        internal static void QueueDestroy(GameObject gameObject)
        {
            destroyQueue.Add(gameObject);
        }

        /// <summary>
        /// Every T on the active objects of the scene.
        /// </summary>
        internal static List<T> Active<T>()
        {
            var found = new List<T>();
            foreach (GameObject root in roots.ToArray())
            {
                Collect(root.transform, found);
            }
            return found;
        }

        private static void Collect<T>(Transform transform, List<T> found)
        {
            if (!transform.gameObject.activeSelf)
            {
                return;
            }
            found.AddRange(transform.gameObject.GetComponents<T>());
            for (int i = 0; i < transform.childCount; i++)
            {
                Collect(transform.GetChild(i), found);
            }
        }

        private static void Send(string message)
        {
            foreach (MonoBehaviour behaviour in Active<MonoBehaviour>())
            {
                if (!behaviour.gameObject.destroyed)
                {
                    behaviour.Message(message);
                }
            }
        }

        private static void LoadScene()
        {
            UnloadScene();
            SceneManager.activeScene = new Scene(pendingScene);
            pendingScene = null;
            SceneManager.RaiseLoaded();
        }

        private static void UnloadScene()
        {
            foreach (GameObject root in roots.ToArray())
            {
                DestroyNow(root);
            }
        }

        private static void DestroyNow(GameObject gameObject)
        {
            if (gameObject.destroyed)
            {
                return;
            }
            gameObject.destroyed = true;
            foreach (MonoBehaviour behaviour in gameObject.GetComponents<MonoBehaviour>())
            {
                behaviour.Message("OnDestroy");
            }
            while (gameObject.transform.childCount > 0)
            {
                DestroyNow(gameObject.transform.GetChild(0).gameObject);
            }
            if (gameObject.transform.parent == null)
            {
                roots.Remove(gameObject);
            }
            else
            {
                gameObject.transform.parent.RemoveChild(gameObject.transform);
            }
        }
    }
}
