/*
 * A press-and-hold steering button. While it is held, it ramps the kart's InputX from 20% to full
 * strength over a tenth of a second, in the direction set by SetDirection, and it clears InputX on
 * release.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Karting.Logic;
using Karting.Domain;
using Karting.Render;

namespace Karting.UI
{
    public class KartJoystickButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler
    {
        /// <summary>
        /// True steers right (+1) and false steers left (-1). KartJoystick sets this right after
        /// adding the component.
        /// </summary>
        private bool direction;
        private bool pressed;
        private float pressTime;

        private KartPlayer kartPlayer;

        public void SetDirection(bool direction)
        {
            this.direction = direction;
        }

        public bool IsPressed()
        {
            return pressed;
        }

        public void Start()
        {
            pressed = false;
            kartPlayer = BeanFactory.GetBean<KartPlayer>();
        }

        public void Update()
        {
            if (!pressed)
            {
                return;
            }
            float value = (direction ? 1 : -1);
            float delta = Time.time - pressTime;
            // The strength is clamped to the range 0.2 to 1 and rises at 10 per second of hold. At
            // 0 s the value is ±0.2, at 0.05 s it is ±0.5, and from 0.1 s on it is ±1.
            value *= Mathf.Max(0.2f, Mathf.Min(10 * delta, 1));
            kartPlayer.GetKart().InputX = value;
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            pressed = true;
            pressTime = Time.time;
            // Calling Update at once applies the 0.2 starting value in the same frame as the
            // press.
            Update();
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            pressed = false;
            kartPlayer.GetKart().InputX = 0;
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            // On touch devices, dragging off or onto the button releases or presses it, as in the
            // brake handler.
            if (Input.touchSupported) OnPointerUp(eventData);
        }

        public void OnPointerEnter(PointerEventData eventData)
        {
            if (Input.touchSupported) OnPointerDown(eventData);
        }
    }
}
