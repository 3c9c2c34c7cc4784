/*
 * Zooms the main camera by changing its local height on every tick that has zoom input, keeping
 * the height between 10 and 36.
 */
using UnityEngine;
using Karting.Util;
using Karting.Logic;
using Karting.Render;
using Karting.Domain;

namespace Karting.UI
{
    public class ScreenZoom : UISupport
    {
        private static readonly float ZOOM_SCALE = 10F;
        private static readonly float Y_MAX = 36;
        private static readonly float Y_MIN = 10;

        public ScreenZoom() : base()
        {
            GetGameEventManager().AddListener(GameEvent.TICK, OnTick);
        }

        private void OnTick(GameEvent gameEvent)
        {
            float zoom = GetInputController().GetZoom();
            if (zoom == 0) return;
            Debug.Log("screen zoom : " + zoom);
            Vector3 cameraPos = GetCamera().localPosition;
            // Each unit of zoom moves the camera 10 units in height. From a height of 30, a zoom
            // of 1 gives 40, which is clamped to 36.
            float posY = cameraPos.y + zoom * ZOOM_SCALE;
            posY = Mathf.Max(posY, Y_MIN);
            posY = Mathf.Min(posY, Y_MAX);
            cameraPos = new Vector3(cameraPos.x, posY, cameraPos.z);
            GetCamera().localPosition = cameraPos;
        }

        private Transform GetCamera()
        {
            return Camera.main.transform;
        }
    }
}
