/*
 * Shows the race time from TimeManager on the HUD timer label, refreshed from the game tick but at
 * most once every 0.05 seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Karting.Util;
using Karting.Logic;
using Karting.Render;
using Karting.Domain;

namespace Karting.UI
{
    public class TimeLabel : UISupport
    {
        private Transform label;

        /// <summary>
        /// This is reset to 0 on each scene load, so the first tick after a load always refreshes
        /// the label.
        /// </summary>
        private float lastUpdateTime;

        private TimeManager timeManager;

        public TimeLabel() : base()
        {
            timeManager = BeanFactory.GetBean<TimeManager>();
            GetGameEventManager().AddListener(GameEvent.TICK, UpdateUI);
        }

        protected override void InitUI(GameEvent gameEvent = null)
        {
            label = GameObject.Find("GameManager/GameHUD/HUD/Timer").transform;
            lastUpdateTime = 0;
        }

        protected override void UpdateUI(GameEvent gameEvent = null)
        {
            // The throttle limits text updates to about 20 per second, however fast TICK fires.
            if (Time.time - lastUpdateTime < 0.05) return;
            lastUpdateTime = Time.time;

            base.UpdateUI(gameEvent);
            label.GetComponent<TextMeshProUGUI>().text = TimeFormater.Format(timeManager.GetTime());
        }

    }
}
