using Karting.Domain;
using UnityEngine;
namespace Karting.Logic
{
    public class InputController
    {
        private bool dragging;
        private Vector3 lastPosition;

        public float GetAxisX()
        {
            return Input.GetAxis("Horizontal");
        }

        public float GetAxisY()
        {
            return Input.GetAxis("Vertical");
        }

        /// <summary>
        /// The mouse wheel this frame; 0 without input.
        /// </summary>
        public float GetZoom()
        {
            return Input.GetAxis("Mouse ScrollWheel");
        }

        /// <summary>
        /// While mouse button 0 is held, the move from the last pointer position to the current one;
        /// otherwise null.
        /// </summary>
        public PointerInfo GetDrag()
        {
            if (!Input.GetMouseButton(0))
            {
                dragging = false;
                return null;
            }
            var pointerInfo = new PointerInfo();
            pointerInfo.CurrentPosition = Input.mousePosition;
            pointerInfo.PreviousPosition = dragging ? lastPosition : Input.mousePosition;
            dragging = true;
            lastPosition = Input.mousePosition;
            return pointerInfo;
        }
    }
}
