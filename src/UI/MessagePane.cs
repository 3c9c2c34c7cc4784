/*
 * Shows a short win or lose banner on the HUD when the game status changes, and hides it again
 * through the shared GameTimer after a delay. A fresh message prefab is added under the HUD
 * rectangle on each scene load, and its text field is reused for every message.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Karting.Util;
using Karting.Logic;
using Karting.Domain;
using Karting.Render;

namespace Karting.UI
{
    public class MessagePane : UISupport
    {
        private Transform pane;
        private TextMeshProUGUI text;
        private GameTimer gameTimer;

        private PrefabFactory prefabFactory;

        public MessagePane() : base()
        {
            prefabFactory = BeanFactory.GetBean<PrefabFactory>();
            gameTimer = BeanFactory.GetBean<GameTimer>();
            GetGameEventManager().AddListener(GameEvent.GAME_STATUS_CHANGE, OnStatusChange);
        }

        protected override void InitUI(GameEvent gameEvent = null)
        {
            pane = GameObject.Find("/GameManager/GameHUD/HUD/DisplayMessageRect").transform;
            Hide(pane);
            GameObject textGo = Object.Instantiate(prefabFactory.GetPrefab("Prefabs/UI/GameMessageGeneric"), pane.transform);
            text = textGo.transform.Find("Text (TMP)").GetComponent<TextMeshProUGUI>();
        }

        private void OnStatusChange(GameEvent gameEvent)
        {
            // Event data for GAME_STATUS_CHANGE is cast straight to GameStatus. Statuses other
            // than WIN and LOSE show nothing.
            GameStatus status = (GameStatus)gameEvent.Data;
            if (status == GameStatus.WIN)
            {
                // The win text is a congratulation for clearing the level. The lose text below
                // says the challenge failed.
                Show("恭喜过关 !!!");
                return;
            }
            if (status == GameStatus.LOSE)
            {
                Show("挑战失败 :(");
                return;
            }
        }

        /// <summary>
        /// This Show(string) hides the inherited Show(Transform), so the pane is shown through
        /// base.Show. A time of 0 or less leaves the message up until something else hides it.
        /// </summary>
        private void Show(string message, float time = 2)
        {
            base.Show(pane);
            text.text = message;
            if (time > 0)
            {
                gameTimer.AddCallback(()=> { Hide(pane);}, time);
            }
        }
    }
}
