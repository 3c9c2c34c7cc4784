/*
 * Builds the main menu. On each scene load it looks up the 3D kart display, the button pane and
 * the title, wires the four buttons, prints the app version and loads seven background textures
 * for a timed random slideshow. Start, Settings and Guide hide the display and buttons and then
 * broadcast an event that another pane listens for. Guide also hides the title. When
 * SHOW_INTRO_MENU arrives, which LevelSelect and SettingPane broadcast when they close, all three
 * parts are shown again.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Karting.Logic;
using Karting.Domain;
using System.Collections;
using System.Collections.Generic;
using Karting.Util;

namespace Karting.UI
{
    public class IntroMenu : UISupport
    {
        Transform scene3d;
        Transform buttonPane;
        Transform titlePane;

        RawImage bgImage;
        IList<Texture> bgTextures;
        private GameTimer gameTimer;

        public IntroMenu() : base()
        {
            // The listener is registered in the constructor, so the menu answers SHOW_INTRO_MENU
            // even before the scene objects are looked up in InitUI.
            gameTimer = BeanFactory.GetBean<GameTimer>();
            GetGameEventManager().AddListener(GameEvent.SHOW_INTRO_MENU, OnShow);
        }

        protected override void InitUI(GameEvent gameEvent = null)
        {
            scene3d = GameObject.Find("Kart_Display").transform;
            buttonPane = GameObject.Find("Canvas/ButtonPane").transform;
            titlePane = GameObject.Find("Canvas/TitleText").transform;

            buttonPane.Find("StartButton").GetComponent<Button>().onClick.AddListener(StartGame);
            buttonPane.Find("ExitButton").GetComponent<Button>().onClick.AddListener(ExitGame);
            buttonPane.Find("SettingButton").GetComponent<Button>().onClick.AddListener(ShowSetting);
            buttonPane.Find("GuideButton").GetComponent<Button>().onClick.AddListener(ShowGuide);
            GameObject.Find("Canvas/Version").GetComponent<Text>().text = "V" + Application.version;

            bgImage = GameObject.Find("Canvas/BackgroundImage").GetComponent<RawImage>();
            bgTextures = new List<Texture>();
            // The loop runs for i = 1 to 7, so the background files are numbered _1 to _7.
            for (var i = 1; i < 8; i++)
            {
                bgTextures.Add(ResourceLoader.Load<Texture>("Art/Textures/IntroSceneBackgrounds/IntroSceneBackground_" + i));
            }
            // The shared GameTimer receives SwitchBg together with the arguments 3 and true, and
            // from then on drives the background changes.
            gameTimer.AddCallback(SwitchBg, 3, true);
        }

        void SwitchBg()
        {
            // Each change picks a random texture from the seven, so the same image can be picked
            // twice in a row.
            bgImage.texture = RandomUtils.Select(bgTextures);
        }

        void ShowSetting()
        {
            ShowPane(GameEvent.SHOW_SETTING);
        }

        void ShowGuide()
        {
            ShowPane(GameEvent.SHOW_GUIDE, true);
        }

        void ExitGame()
        {
            Application.Quit();
        }

        void StartGame()
        {
            ShowPane(GameEvent.SHOW_LEVEL_SELECT);
        }

        /// <summary>
        /// The scene objects are hidden before the broadcast, so the pane that opens appears over a
        /// clear screen.
        /// </summary>
        void ShowPane(string eventType, bool hideTitle = false)
        {
            Hide(scene3d);
            Hide(buttonPane);
            if (hideTitle)
            {
                Hide(titlePane);
            }
            GetGameEventManager().Broadcast(eventType);
        }

        private void OnShow(GameEvent gameEvent = null)
        {
            Show(scene3d);
            Show(buttonPane);
            Show(titlePane);
        }

    }
}
