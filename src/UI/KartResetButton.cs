/*
 * Wires the HUD reset button to KartPlayer.Reset each time a scene loads, looking up the button
 * again after every load.
 */
using UnityEngine;
using UnityEngine.UI;
using Karting.Util;
using Karting.Render;
using Karting.Logic;
using Karting.Domain;

namespace Karting.UI
{
    public class KartResetButton : UISupport
    {
        private KartPlayer kartPlayer;

        public KartResetButton() : base() 
        {
            kartPlayer = BeanFactory.GetBean<KartPlayer>();
        }

        protected override void InitUI(GameEvent gameEvent = null)
        {
            var button = GameObject.Find("GameManager/GameHUD/HUD/ResetButton").GetComponent<Button>();
            // The method group is bound to the KartPlayer fetched in the constructor, so each
            // click resets that same instance.
            button.onClick.AddListener(kartPlayer.Reset);
        }
    }
}
