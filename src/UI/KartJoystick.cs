/*
 * Sets the player kart's steering, InputX, on every game tick, either from the phone's tilt or
 * from the input controller's X axis. It steps aside while an on-screen left or right button is
 * held, because those buttons write InputX themselves. The choice of tilt steering is read from
 * SettingManager once, when the object is built, so a later settings change does not reach this
 * instance.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Karting.Logic;
using Karting.Domain;
using Karting.Render;
using Karting.Util;
using LitJson;

namespace Karting.UI
{
    public class KartJoystick : UISupport
    {
        private KartJoystickButton left;
        private KartJoystickButton right;
        private bool gravityEnabled;

        private KartPlayer kartPlayer;
        private InputController inputController;

        public KartJoystick() : base() 
        {
            kartPlayer = BeanFactory.GetBean<KartPlayer>();
            inputController = BeanFactory.GetBean<InputController>();
            SettingManager settingManager = BeanFactory.GetBean<SettingManager>();
            // Direction control value 1 means gravity (tilt) steering, which matches the Gravity
            // toggle in SettingPane.
            gravityEnabled = settingManager.GetDirectionControl() == 1;
            GetGameEventManager().AddListener(GameEvent.TICK, OnTick);
        }

        protected override void InitUI(GameEvent gameEvent = null)
        {
            var pane = GameObject.Find("GameManager/GameHUD/HUD/Joystick").transform;
            this.left = pane.Find("Left").gameObject.AddComponent<KartJoystickButton>();
            this.right = pane.Find("Right").gameObject.AddComponent<KartJoystickButton>();
            this.left.SetDirection(false);
            this.right.SetDirection(true);
            if (gravityEnabled)
            {
                // In tilt mode the on-screen buttons are hidden. On a device without touch, OnTick
                // still falls back to the axis input.
                pane.gameObject.SetActive(false);
            }
        }

        private void OnTick(GameEvent gameEvent)
        {
            // This early return keeps the tick from overwriting the InputX that a held button sets
            // in its own Update.
            if (left.IsPressed() || right.IsPressed())
            {
                return;
            }
            var bot = kartPlayer.GetKart();
            if (gravityEnabled && Input.touchSupported)
            {
                // The X tilt is scaled by 2.5, so a tilt reading of 0.4 gives full steering of
                // 1.0. Larger tilts give values above 1.
                bot.InputX = Input.acceleration.x * 2.5F;
                
            } else
            {
                bot.InputX = inputController.GetAxisX();
            }
        }
    }
}
