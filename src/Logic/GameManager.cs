/*
 * Builds each scene's screens and managers when its GameManager wakes, choosing them by scene
 * name. It then announces SCENE_LOAD and relays engine frames as TICK and FIXED_TICK events
 * through the scene's shared GameEventManager. Clearing BeanFactory first means every GetBean
 * after that returns an instance made for this scene.
 */
using System.Collections.Generic;
using Karting.Domain;
using Karting.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
namespace Karting.Logic
{
    /// <summary>
    /// The start: Unity puts it on the root object "GameManager" of every scene. It makes the
    /// scene's screens and managers and turns the engine's frames into TICK and FIXED_TICK.
    /// </summary>
    public class GameManager : MonoBehaviour
    {
        private GameEventManager gameEventManager;

        void Awake()
        {
            // Each scene starts with fresh managers.
            BeanFactory.Clear();
            string scene = SceneManager.GetActiveScene().name;
            if (scene == "IntroMenu")
            {
                new IntroMenu();
                new LevelSelect();
                new SettingPane();
                new GuidePane();
            }
            else if (scene.StartsWith("Level") || scene.Contains("Test"))
            {
                new TimeLabel();
                new ObjectivePane();
                new MessagePane();
                new KartJoystick();
                new KartBrakingButton();
                new KartTurboButton();
                new KartResetButton();
                new ScreenDrag();
                new ScreenZoom();
                InitKart();
            }
            else
            {
                // Any scene that is neither the intro menu nor a level or test scene gets only the
                // SplashManager.
                BeanFactory.GetBean<SplashManager>();
            }
            gameEventManager = BeanFactory.GetBean<GameEventManager>();
            // Comes after every screen and manager is made, so anything that subscribed during
            // construction receives it.
            gameEventManager.Broadcast(GameEvent.SCENE_LOAD);
        }

        private void InitKart()
        {
            // Copies the kart object's rigidbody, centre-of-mass transform and wheel transforms
            // into the player's kart attributes before KartTrigger is attached.
            Bot kart = BeanFactory.GetBean<KartPlayer>().GetKart();
            GameObject kartObject = GameObject.Find("Kart");
            kart.SetAttr("rigidbody", kartObject.GetComponent<Rigidbody>());
            kart.SetAttr("centerMass", kartObject.transform.Find("CenterMass"));
            var wheels = new List<Transform>();
            Transform wheelsParent = kartObject.transform.Find("Wheels");
            // Wheels are taken in child order, so their order in the list is the order under
            // "Wheels".
            for (int i = 0; i < wheelsParent.childCount; i++)
            {
                wheels.Add(wheelsParent.GetChild(i));
            }
            kart.SetAttr("wheels", wheels);
            kartObject.AddComponent<KartTrigger>();
        }

        void Update()
        {
            // The data is Time.deltaTime as a float, which GameTimer unboxes, so pausing the time
            // scale stops TICK-driven clocks.
            gameEventManager.Broadcast(GameEvent.TICK, Time.deltaTime);
        }

        void FixedUpdate()
        {
            gameEventManager.Broadcast(GameEvent.FIXED_TICK, Time.fixedDeltaTime);
        }

        void OnDestroy()
        {
            // Fires when the scene is unloaded, so listeners can release what they hold before
            // BeanFactory is cleared by the next scene.
            gameEventManager.Broadcast(GameEvent.SCENE_DESTROY);
        }
    }
}
