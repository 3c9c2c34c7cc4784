/*
 * Pans the main camera on every tick while the input controller reports a drag, moving it across
 * the ground plane against the pointer's movement.
 */
using UnityEngine;
using Karting.Util;
using Karting.Logic;
using Karting.Render;
using Karting.Domain;

namespace Karting.UI
{
    public class ScreenDrag : UISupport
    {
        /// <summary>
        /// 45 screen units of drag move the camera 1 world unit.
        /// </summary>
        private static readonly float MOVE_SCALE = 1f / 45f;

        public ScreenDrag() : base()
        {
            GetGameEventManager().AddListener(GameEvent.TICK, OnTick);
        }

        private void OnTick(GameEvent gameEvent)
        {
            PointerInfo drag = GetInputController().GetDrag();
            if (drag == null) return;
            Vector3 offset = drag.CurrentPosition - drag.PreviousPosition;
            Vector3 cameraPos = GetCamera().localPosition;
            // Screen X moves world X and screen Y moves world Z, both in reverse, so a 90-unit
            // drag to the right moves the camera 2 units toward -X. Height is kept.
            cameraPos = new Vector3(cameraPos.x - offset.x * MOVE_SCALE, cameraPos.y, cameraPos.z - offset.y * MOVE_SCALE);
            GetCamera().localPosition = cameraPos;
        }

        private Transform GetCamera()
        {
            return Camera.main.transform;
        }
    }
}
