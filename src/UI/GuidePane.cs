/*
 * Guide pane of the intro menu. SHOW_GUIDE shows it; its close button hides it and broadcasts
 * SHOW_INTRO_MENU.
 */
using UnityEngine;
using UnityEngine.UI;
using Karting.Logic;
using Karting.Domain;

namespace Karting.UI
{
    /// <summary>
    /// Guide pane opened from the intro menu; closing it shows the menu again.
    /// </summary>
    public class GuidePane : UISupport
    {
        Transform pane;

        public GuidePane() : base()
        {
            GetGameEventManager().AddListener(GameEvent.SHOW_GUIDE, OnShow);
        }

        protected override void InitUI(GameEvent gameEvent = null)
        {
            pane = GameObject.Find("/Canvas").transform.Find("GuidePane");
            pane.Find("CloseButton").GetComponent<Button>().onClick.AddListener(OnHide);
            // Starts hidden until SHOW_GUIDE arrives.
            Hide(pane);
        }

        private void OnShow(GameEvent gameEvent = null)
        {
            Show(pane);
        }

        private void OnHide()
        {
            Hide(pane);
            // Hands the screen back to the intro menu's listener.
            GetGameEventManager().Broadcast(GameEvent.SHOW_INTRO_MENU);
        }
    }
}
