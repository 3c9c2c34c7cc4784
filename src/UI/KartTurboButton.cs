/*
 * On each scene load, this adds a KartTuborHandler to the HUD turbo button, and that handler then
 * switches the kart's turbo on and off.
 */
using UnityEngine;
using UnityEngine.UI;
using Karting.Util;
using Karting.Render;
using Karting.Logic;
using Karting.Domain;

namespace Karting.UI
{
    public class KartTurboButton : UISupport
    {
        private KartPlayer kartPlayer;

        public KartTurboButton() : base() 
        {
            kartPlayer = BeanFactory.GetBean<KartPlayer>();
        }

        protected override void InitUI(GameEvent gameEvent = null)
        {
            var button = GameObject.Find("GameManager/GameHUD/HUD/TurboButton");
            button.AddComponent<KartTuborHandler>();
        }
    }
}
