/*
 * Drives the menu scenes through the example host and checks what each screen shows and saves.
 * Each test starts from a cleared engine and empty PlayerPrefs. Tests that need saved values call
 * Game.Clear, write those values, and only then call KartingHost.Start, so the scene reads them
 * when it starts. Time moves only through EngineHost.Run, and input is sent as text commands such
 * as click, slide and toggle, each followed by a hierarchy path.
 */
using Karting.Example;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using Xunit;

namespace Karting.Tests
{
    /// <summary>
    /// Jobs 1 to 5: splash, intro menu, level select, settings, guide.
    /// </summary>
    public class MenuTests
    {
        [Fact]
        public void SplashOpensTheIntroMenuAfterTwoSeconds()
        {
            Game.Start("Splash");
            // At 1.9 s the splash must still show and by 2.1 s it must have switched, which pins
            // the change into that window.
            EngineHost.Run(1.9f);
            Assert.Equal("Splash", Game.Scene);
            EngineHost.Run(0.2f);
            Assert.Equal("IntroMenu", Game.Scene);
        }

        [Fact]
        public void IntroMenuShowsVersionChangesBackgroundAndExits()
        {
            Game.Start("IntroMenu");
            Assert.Matches(@"^V\d", Game.Get<Text>("Canvas/Version").text);
            var background = Game.Get<RawImage>("Canvas/BackgroundImage");
            // The texture is empty until some point between 2.9 s and 3.1 s; clearing it and
            // running 3 s more checks that it is set again, not just once.
            EngineHost.Run(2.9f);
            Assert.Null(background.texture);
            EngineHost.Run(0.2f);
            Assert.NotNull(background.texture);
            background.texture = null;
            EngineHost.Run(3f);
            Assert.NotNull(background.texture);
            Game.Do("click Canvas/ButtonPane/ExitButton");
            Assert.True(EngineHost.QuitRequested);
        }

        [Fact]
        public void LevelSelectListsCardsClosesAndPlays()
        {
            // Clear comes first and the best time is saved before the start, so the level list is
            // built with it.
            Game.Clear();
            PlayerPrefs.SetFloat("bestScore1", 83.456f);
            KartingHost.Start("IntroMenu");
            Game.Do("click Canvas/ButtonPane/StartButton");
            Assert.True(Game.Active("Canvas/LevelSelect"));
            Assert.False(Game.Active("Canvas/ButtonPane"));
            Assert.Equal(3, EngineHost.Lookup(Game.Cards.TrimEnd('/')).transform.childCount);
            Assert.Equal("LEVEL 3", Game.Get<Text>(Game.Cards + "LevelSelectItem(Clone)[2]/Title").text);
            Assert.Contains("最好成绩", Game.Get<Text>(Game.Cards + "LevelSelectItem(Clone)[0]/Score").text);
            // 83.456 s shows as 01:23.45, which is one minute and 23 seconds with the hundredths
            // cut rather than rounded, since rounding would give .46.
            Assert.Contains("01:23.45", Game.Get<Text>(Game.Cards + "LevelSelectItem(Clone)[0]/Score").text);
            // Level 2 has no saved time, so its score text stays empty.
            Assert.Equal("", Game.Get<Text>(Game.Cards + "LevelSelectItem(Clone)[1]/Score").text);
            Game.Do("click Canvas/LevelSelect/Scroll View/CloseButton");
            Assert.False(Game.Active("Canvas/LevelSelect"));
            Assert.True(Game.Active("Canvas/ButtonPane"));
            // The second card's play button leads to Level2; the Loading panel appears at once,
            // but the scene changes only after the next 0.02 s step.
            Game.Do("click Canvas/ButtonPane/StartButton", "click " + Game.Cards + "LevelSelectItem(Clone)[1]/PlayButton");
            Assert.True(Game.Active("Canvas/LevelSelect/Loading"));
            EngineHost.Run(0.02f);
            Assert.Equal("Level2", Game.Scene);
        }

        [Fact]
        public void SettingsShowSaveAndClean()
        {
            const string pane = "Canvas/SettingPane/CenterPane/";
            Game.Clear();
            PlayerPrefs.SetFloat("MasterVolume", 0.25f);
            PlayerPrefs.SetInt("DirectionControl", 1);
            KartingHost.Start("IntroMenu");
            Assert.False(Game.Active("Canvas/SettingPane"));
            Game.Do("click Canvas/ButtonPane/SettingButton");
            Assert.Equal(0.25f, Game.Get<Slider>(pane + "VLayout/SoundControl/Slider").value);
            // A stored DirectionControl of 1 shows as Gravity on and Button off; switching Button
            // on later stores 0.
            Assert.True(Game.Get<Toggle>(pane + "VLayout/DirectionControl/Gravity").isOn);
            Assert.False(Game.Get<Toggle>(pane + "VLayout/DirectionControl/Button").isOn);

            Game.Do("slide " + pane + "VLayout/SoundControl/Slider 0.5");
            // The slider's 0.5 must reach the mixer's MasterVolume parameter as about -12.1 dB,
            // compared to one decimal, and must also be saved as 0.5.
            Resources.Load<AudioMixer>("Audio/MainAudioMixer").GetFloat("MasterVolume", out float db);
            Assert.Equal(-12.1f, db, 1);
            Assert.Equal(0.5f, PlayerPrefs.GetFloat("MasterVolume", 1f));
            Game.Do("toggle " + pane + "VLayout/DirectionControl/Button on", "toggle " + pane + "VLayout/DevControl/DriftDisabled on");
            Assert.Equal(0, PlayerPrefs.GetInt("DirectionControl", -1));
            Assert.Equal(1, PlayerPrefs.GetInt("driftDisabled", -1));

            // Clean cache removes both saved keys, so the -1 defaults come back.
            Game.Do("click " + pane + "VLayout/DevControl/CleanCache");
            Assert.Equal(-1, PlayerPrefs.GetInt("driftDisabled", -1));
            Assert.Equal(-1f, PlayerPrefs.GetFloat("MasterVolume", -1f));
            Game.Do("click " + pane + "CloseButton");
            Assert.False(Game.Active("Canvas/SettingPane"));
            Assert.True(Game.Active("Canvas/ButtonPane"));
        }

        [Fact]
        public void GuideOpensAndCloses()
        {
            Game.Start("IntroMenu");
            Assert.False(Game.Active("Canvas/GuidePane"));
            Game.Do("click Canvas/ButtonPane/GuideButton");
            Assert.True(Game.Active("Canvas/GuidePane"));
            // The guide hides the title text while open; closing it brings back both the button
            // pane and the title.
            Assert.False(Game.Active("Canvas/TitleText"));
            Game.Do("click Canvas/GuidePane/CloseButton");
            Assert.False(Game.Active("Canvas/GuidePane"));
            Assert.True(Game.Active("Canvas/ButtonPane"));
            Assert.True(Game.Active("Canvas/TitleText"));
        }
    }
}
