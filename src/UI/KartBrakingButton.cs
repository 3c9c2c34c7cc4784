/*
 * On each scene load, this adds a KartBrakingHandler to the HUD braking button, and that handler
 * then drives the kart's throttle.
 */
using UnityEngine;
using UnityEngine.UI;
using Karting.Util;
using Karting.Render;
using Karting.Logic;
using Karting.Domain;

namespace Karting.UI
{
    public class KartBrakingButton : UISupport
    {

        public KartBrakingButton() : base() {}

        protected override void InitUI(GameEvent gameEvent = null)
        {
            var button = GameObject.Find("GameManager/GameHUD/HUD/BrakingButton");
            button.AddComponent<KartBrakingHandler>();
        }
    }
}
