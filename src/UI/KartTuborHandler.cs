/*
 * Switches the player kart's turbo on while the HUD button is held and off when it is released.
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
    public class KartTuborHandler : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler
    {
        private KartPlayer kartPlayer;

        public void Start()
        {
            kartPlayer = BeanFactory.GetBean<KartPlayer>();
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            kartPlayer.TurboOn();
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            kartPlayer.TurboOff();
        }

        public void OnPointerEnter(PointerEventData eventData)
        {
            // On touch devices, a finger sliding onto the button starts turbo and sliding off
            // stops it. Without touch, only a real press and release count.
            if (Input.touchSupported) OnPointerDown(eventData);
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            if (Input.touchSupported) OnPointerUp(eventData);
        }
    }
}
