/*
 * Drives the game from text commands, as the Unity player would. Start hooks scene loading once,
 * asks for the first scene and runs one frame. Each loaded scene then gets the level layout, when
 * it is a level or test scene, and a new GameManager object. Execute splits a command line into a
 * verb and its arguments. It turns them into frames, input values set on EngineHost, or calls on
 * components found by path, and prints a line when a target is missing.
 */
using System;
using System.Globalization;
using Karting.Logic;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
namespace Karting.Example
{
    /// <summary>
    /// Plays the host's part: puts GameManager (and a level's content) on every scene it loads, and
    /// turns the player's commands into input, frames and clicks.
    /// </summary>
    public static class KartingHost
    {
        /// <summary>
        /// Guards the sceneLoaded subscription, so calling Start again does not make each load
        /// build the layout and GameManager twice.
        /// </summary>
        private static bool started;

        public static void Start(string scene)
        {
            if (!started)
            {
                SceneManager.sceneLoaded += OnSceneLoaded;
                started = true;
            }
            SceneManager.LoadSceneAsync(scene);
            // One fixed-step frame, because EngineHost.Frame is where a pending scene gets loaded.
            EngineHost.Frame(EngineHost.FixedStep);
        }

        private static void OnSceneLoaded(Scene scene, LoadSceneMode mode)
        {
            Console.WriteLine("scene loaded : " + scene.name);
            // The same name test GameManager.Awake uses to pick its level branch, so the layout
            // exists exactly when that branch will look for "Kart".
            if (scene.name.StartsWith("Level") || scene.name.Contains("Test"))
            {
                LevelLayout.Build();
            }
            // Comes after Build because adding the component calls GameManager's Awake at once,
            // and in a level that reads the Kart object and its parts.
            new GameObject("GameManager").AddComponent<GameManager>();
        }

        /// <summary>
        /// One command; one that names nothing it can use says so and goes on.
        /// </summary>
        public static void Execute(string line)
        {
            // For "slide /Canvas/Volume 0.5": rest is "/Canvas/Volume 0.5", path is
            // "/Canvas/Volume" and last is "0.5". With no space in rest, LastIndexOf gives -1, so
            // path and last are both the whole of rest. An empty line leaves words[0] empty and
            // falls to the default case.
            string[] words = line.Split(' ', 2);
            string rest = words.Length > 1 ? words[1] : "";
            string path = rest.Contains(' ') ? rest.Substring(0, rest.LastIndexOf(' ')) : rest;
            string last = rest.Substring(rest.LastIndexOf(' ') + 1);
            string[] numbers = rest.Split(' ');
            switch (words[0])
            {
                case "wait":
                    // Runs seconds / FixedStep frames, so "wait 1" runs 50 frames.
                    EngineHost.Run(Number(rest));
                    break;
                case "click":
                    Use<Button>(rest, button => button.onClick.Invoke());
                    break;
                case "press":
                    Use<IPointerDownHandler>(rest, handler => handler.OnPointerDown(new PointerEventData()));
                    break;
                case "release":
                    Use<IPointerUpHandler>(rest, handler => handler.OnPointerUp(new PointerEventData()));
                    break;
                case "slide":
                    Use<Slider>(path, slider => slider.value = Number(last));
                    break;
                case "toggle":
                    Use<Toggle>(path, toggle => toggle.isOn = last == "on");
                    break;
                case "axis":
                    EngineHost.SetAxis(path, Number(last));
                    break;
                case "drag":
                    // Needs four numbers. A missing one throws IndexOutOfRangeException and a bad
                    // one throws FormatException, and Program catches both and prints "cannot
                    // read".
                    var from = new Vector3(Number(numbers[0]), Number(numbers[1]), 0f);
                    var to = new Vector3(Number(numbers[2]), Number(numbers[3]), 0f);
                    EngineHost.SetMouse(true, from);
                    EngineHost.Frame(EngineHost.FixedStep);
                    EngineHost.SetMouse(true, to);
                    EngineHost.Frame(EngineHost.FixedStep);
                    // Held at from for one frame, then at to for one more, so
                    // InputController.GetDrag reports a move from from to to. Then the button is
                    // released where the mouse is.
                    EngineHost.SetMouse(false, Input.mousePosition);
                    break;
                case "scroll":
                    EngineHost.SetAxis("Mouse ScrollWheel", Number(rest));
                    EngineHost.Frame(EngineHost.FixedStep);
                    // The wheel value lasts one frame; resetting it to 0 stops the zoom from
                    // repeating on later frames.
                    EngineHost.SetAxis("Mouse ScrollWheel", 0f);
                    break;
                case "touch":
                    EngineHost.SetTouch(rest == "on");
                    break;
                case "tilt":
                    EngineHost.SetTilt(new Vector3(Number(rest), 0f, 0f));
                    break;
                case "enter":
                    Enter(rest);
                    break;
                case "show":
                    Show(rest);
                    break;
                default:
                    Console.WriteLine("unknown command : " + line);
                    break;
            }
        }

        private static float Number(string text)
        {
            return float.Parse(text, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Hands each T on the active object at path to use, as a pointer on the screen would.
        /// </summary>
        private static void Use<T>(string path, Action<T> use)
        {
            GameObject target = EngineHost.Lookup(path);
            // Lookup does not create objects, so a wrong path or an inactive object gives an empty
            // array. The message prints and the loop does nothing.
            T[] parts = target == null || !target.activeInHierarchy ? new T[0] : target.GetComponents<T>();
            if (parts.Length == 0)
            {
                Console.WriteLine("nothing to use at " + path);
            }
            foreach (T part in parts)
            {
                use(part);
            }
        }

        private static void Enter(string name)
        {
            GameObject kart = EngineHost.Lookup("Kart");
            if (kart == null)
            {
                Console.WriteLine("no kart in this scene");
                return;
            }
            // Unlike Lookup, GameObject.Find and GetComponent create what is missing here, so any
            // name yields a collider. It is made a trigger and handed to every script on the kart,
            // such as the KartTrigger that InitKart adds.
            BoxCollider trigger = GameObject.Find(name).GetComponent<BoxCollider>();
            trigger.isTrigger = true;
            kart.SendMessage("OnTriggerEnter", trigger);
        }

        private static void Show(string path)
        {
            GameObject target = EngineHost.Lookup(path);
            if (target == null)
            {
                Console.WriteLine("nothing at " + path);
                return;
            }
            string text = path + " : active=" + target.activeInHierarchy;
            // Text and TextMeshPro labels are both checked, so an object with both shows two text
            // entries.
            if (target.TryGetComponent(out Text label))
            {
                text += ", text=" + label.text;
            }
            if (target.TryGetComponent(out TextMeshProUGUI textMesh))
            {
                text += ", text=" + textMesh.text;
            }
            text += ", position=" + target.transform.position;
            if (target.TryGetComponent(out Rigidbody body))
            {
                text += ", velocity=" + body.velocity;
            }
            Console.WriteLine(text);
        }
    }
}
