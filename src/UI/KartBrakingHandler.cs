/*
 * Drives the player kart's InputY from a HUD brake button, and by default holds the kart at full
 * throttle.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Karting.Util;
using Karting.Logic;
using Karting.Render;
using Karting.Domain;

namespace Karting.UI
{
    public class KartBrakingHandler : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler
    {
        /// <summary>
        /// True while the button is held. Update then leaves InputY at the 0 set by OnPointerDown.
        /// </summary>
        private bool pressed;

        private KartPlayer kartPlayer;
        private InputController inputController;

        public void Start()
        {
            pressed = false;
            kartPlayer = BeanFactory.GetBean<KartPlayer>();
            inputController = BeanFactory.GetBean<InputController>();
        }

        public void Update()
        {
            if (pressed)
            {
                return;
            }
            var bot = kartPlayer.GetKart();
            var value = inputController.GetAxisY();
            // With no axis input the kart goes at full throttle. An axis of 0 gives InputY 1,
            // while an axis of -0.5 passes through as -0.5. The 0.01 threshold treats tiny axis
            // noise as no input.
            bot.InputY = Mathf.Abs(value) > 0.01 ? value : 1;
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            pressed = true;
            kartPlayer.GetKart().InputY = 0;
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            pressed = false;
            kartPlayer.GetKart().InputY = 1;
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            // On touch devices, sliding a finger off the button counts as a release and sliding
            // onto it counts as a press, so the brake follows the finger.
            if (Input.touchSupported) OnPointerUp(eventData);
        }

        public void OnPointerEnter(PointerEventData eventData)
        {
            if (Input.touchSupported) OnPointerDown(eventData);
        }
    }
}
