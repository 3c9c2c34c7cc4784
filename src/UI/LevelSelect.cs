/*
 * Builds the level-select screen, a horizontal scroll view with one card per level from
 * LevelManager. Each card shows the level image, its title, the best time if one exists, and a
 * Play button. The pane starts hidden, opens on SHOW_LEVEL_SELECT and returns to the intro menu
 * when closed. Pressing Play shows a loading overlay and asks LevelManager to load that level.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Karting.Logic;
using Karting.Domain;
using System.Collections.Generic;
using Karting.Util;
using Karting.Render;

namespace Karting.UI
{
    public class LevelSelect : UISupport
    {
        Transform pane;
        Transform loading;
        PrefabFactory prefabFactory;
        LevelManager levelManager;

        public LevelSelect() : base()
        {
            prefabFactory = BeanFactory.GetBean<PrefabFactory>();
            levelManager = BeanFactory.GetBean<LevelManager>();
            GetGameEventManager().AddListener(GameEvent.SHOW_LEVEL_SELECT, OnShow);
        }

        protected override void InitUI(GameEvent gameEvent = null)
        {
            Transform canvas = GameObject.Find("/Canvas").transform;
            pane = canvas.Find("LevelSelect");
            Hide(pane);
            this.loading = pane.transform.Find("Loading");
            Hide(loading);
            var scrollView = pane.Find("Scroll View");
            RectTransform scrollViewRect = scrollView.GetComponent<RectTransform>();
            scrollView.transform.Find("CloseButton").GetComponent<Button>().onClick.AddListener(OnHide);
            var content = scrollView.GetComponent<ScrollRect>().content;
            var template = prefabFactory.GetPrefab("Prefabs/UI/LevelSelectItem");
            // Each card is 1.5 times as wide as the view is high, capped at 80% of the view's
            // width. A view 400 high and 1000 wide gives min(600, 800) = 600.
            var selectPaneWidth = Mathf.Min(scrollViewRect.rect.height * 1.5f, scrollViewRect.rect.width * 0.8f);
            var selectPaneHeight = scrollViewRect.rect.height;
            IList<LevelInfo> levels = levelManager.GetLevels();
            // The content width leaves room for all the cards plus a 10-unit gap each. With
            // 600-wide cards and 3 levels, this is 610 × 3 = 1830.
            content.GetComponent<RectTransform>().sizeDelta = new Vector2((selectPaneWidth + 10) * levels.Count, selectPaneHeight);

            foreach (LevelInfo level in levels)
            {
                var item = Object.Instantiate(template, content);
                item.GetComponent<RectTransform>().sizeDelta = new Vector2(selectPaneWidth, selectPaneHeight);
                // The foreach variable is a fresh variable on each pass, so each Play button
                // captures and loads its own level.
                item.transform.Find("PlayButton").GetComponent<Button>().onClick.AddListener(()=> { LoadLevel(level); });
                item.GetComponent<Image>().sprite = ResourceLoader.Load<Sprite>("Art/Textures/Levels/Level" + level.ID);
                item.transform.Find("Title").GetComponent<Text>().text = "LEVEL " + level.ID;
                var scoreText = item.transform.Find("Score").GetComponent<Text>();
                // A BestScore of 0 or less counts as never finished, and the score line is left
                // empty.
                if (level.BestScore > 0) 
                {
                    // The label reads "best score". The time is formatted by TimeFormater and
                    // coloured by FormatScore.
                    scoreText.text = FormatScore("最好成绩 ", TimeFormater.Format(level.BestScore));
                }
                else 
                {
                    scoreText.text = "";
                }
            }
        }

        private string FormatScore(string label, object value)
        {
            return string.Format("{0}  <color=#F1BA0D>{1}</color>", label, value);
        }

        void LoadLevel(LevelInfo level)
        {
            // The loading overlay inside the pane is shown before the load request, so it is
            // visible while LevelManager loads the level.
            this.Show(loading);
            levelManager.LoadLevel(level.ID);
        }

        private void OnShow(GameEvent gameEvent = null)
        {
            Show(pane);
        }

        private void OnHide()
        {
            Hide(pane);
            GetGameEventManager().Broadcast(GameEvent.SHOW_INTRO_MENU);
        }
    }
}
