/*
 * Plays the levels through the example host and checks race state through the LevelManager and
 * TimeManager beans and the HUD texts. A race counts down for about four seconds before its status
 * becomes RUNNING and the timer moves. Objectives advance through enter commands on trigger
 * objects, and a banner appears when the status turns to WIN or LOSE. Camera input, pause and
 * resume, and the scene changes LevelManager starts are checked on a started level.
 */
using Karting.Domain;
using Karting.Example;
using Karting.Logic;
using TMPro;
using UnityEngine;
using Xunit;

namespace Karting.Tests
{
    /// <summary>
    /// Jobs 6, 8 to 11: countdown and timer, objectives and win, timeout, camera, LevelManager calls.
    /// </summary>
    public class RaceTests
    {
        /// <summary>
        /// Toast [0] counts laps and toast [1] counts pickups in Level1, as the counters below
        /// show.
        /// </summary>
        private const string Toasts = Game.HUD + "ObjectivesRect/ObjectiveToastPrimary(Clone)";
        private const string Banner = Game.HUD + "DisplayMessageRect/GameMessageGeneric(Clone)/Text (TMP)";
        /// <summary>
        /// One lap means both checkpoints and then the start-finish line, kept as one string and
        /// split on '|' into commands.
        /// </summary>
        private const string Lap = "enter CheckPoint1|enter CheckPoint2|enter StartFinish";

        [Fact]
        public void CountdownThenTimerRunsOnlyWhileRunning()
        {
            Game.Start("Level1");
            // At 3.9 s the countdown is still on and the kart is at the origin. By 5.1 s the race
            // is RUNNING and the timer shows just over one second, so the clock starts about when
            // the countdown ends.
            EngineHost.Run(3.9f);
            Assert.Equal(GameStatus.COUNT_DOWN, Game.Bean<LevelManager>().GetStatus());
            Assert.Equal("00:00.00", Game.Get<TextMeshProUGUI>(Game.HUD + "Timer").text);
            Assert.Equal(Vector3.zero, EngineHost.Lookup("Kart").transform.position);
            EngineHost.Run(1.2f);
            Assert.Equal(GameStatus.RUNNING, Game.Bean<LevelManager>().GetStatus());
            Assert.StartsWith("00:01.", Game.Get<TextMeshProUGUI>(Game.HUD + "Timer").text);
        }

        [Fact]
        public void ObjectivesShowOnToastsAndAllDoneWins()
        {
            Game.Start("Level1");
            EngineHost.Run(4.5f);
            Assert.Equal("0/2", Game.Get<TextMeshProUGUI>(Toasts + "[0]/BackgroundImageSubTitle/CounterText (TMP)").text);
            Game.Do("enter Pickup1", "enter Pickup2");
            // After two pickups and one lap both counters show progress, but the banner stays
            // hidden until the second lap completes both objectives.
            Game.Do(Lap.Split('|'));
            Assert.Equal("1/2", Game.Get<TextMeshProUGUI>(Toasts + "[0]/BackgroundImageSubTitle/CounterText (TMP)").text);
            Assert.Equal("2/2", Game.Get<TextMeshProUGUI>(Toasts + "[1]/BackgroundImageSubTitle/CounterText (TMP)").text);
            Assert.False(Game.Active(Banner));
            Game.Do(Lap.Split('|'));
            Assert.Equal(GameStatus.WIN, Game.Bean<LevelManager>().GetStatus());
            Assert.True(Game.Active(Banner));
            Assert.Equal("恭喜过关 !!!", Game.Get<TextMeshProUGUI>(Banner).text);
            Assert.Equal(Game.Bean<TimeManager>().GetTime(), PlayerPrefs.GetFloat("bestScore1", -1f));
        }

        [Fact]
        public void BestTimeIsSavedOnlyWhenLower()
        {
            // The expected value is the lower of the saved time and the race time, so the check
            // holds on either side of the comparison; Clear resets the engine and the saved data
            // on each pass.
            foreach (float saved in new[] { 1f, 999f })
            {
                Game.Clear();
                PlayerPrefs.SetFloat("bestScore1", saved);
                KartingHost.Start("Level1");
                EngineHost.Run(4.5f);
                Game.Do("enter Pickup1", "enter Pickup2");
                Game.Do((Lap + "|" + Lap).Split('|'));
                float time = Game.Bean<TimeManager>().GetTime();
                Assert.Equal(saved < time ? saved : time, PlayerPrefs.GetFloat("bestScore1", -1f));
            }
        }

        [Fact]
        public void TimeoutLosesTheRace()
        {
            Game.Start("Level1");
            // The time limit falls between 89.8 s and 90.2 s after the four-second countdown: the
            // race is RUNNING just before it and LOSE just after.
            EngineHost.Run(4f + 89.8f);
            Assert.Equal(GameStatus.RUNNING, Game.Bean<LevelManager>().GetStatus());
            EngineHost.Run(0.4f);
            Assert.Equal(GameStatus.LOSE, Game.Bean<LevelManager>().GetStatus());
            Assert.True(Game.Active(Banner));
            Assert.Equal("挑战失败 :(", Game.Get<TextMeshProUGUI>(Banner).text);
        }

        [Fact]
        public void CameraPansByDragAndZoomsWithinLimits()
        {
            Game.Start("Level1");
            Transform camera = Camera.main.transform;
            // A drag of 90 px on x and 45 px on y moves the camera -2 on x and -1 on z, which is
            // against the drag at 45 px per unit.
            Game.Do("drag 100 100 190 145");
            Assert.Equal(-2f, camera.localPosition.x, 3);
            Assert.Equal(-1f, camera.localPosition.z, 3);
            Game.Do("scroll 1.5");
            Assert.Equal(15f, camera.localPosition.y, 3);
            // The height is expected to stop at 36 here and at 10 after the negative scroll, the
            // limits the test name refers to.
            Game.Do("scroll 3");
            Assert.Equal(36f, camera.localPosition.y, 3);
            Game.Do("scroll -5");
            Assert.Equal(10f, camera.localPosition.y, 3);
        }

        [Fact]
        public void PauseStopsTheClockAndResumeRestartsIt()
        {
            Game.Start("Level1");
            EngineHost.Run(5f);
            LevelManager levelManager = Game.Bean<LevelManager>();
            float time = Game.Bean<TimeManager>().GetTime();
            levelManager.Pause();
            EngineHost.Run(1f);
            // While paused, a second of engine time leaves the race time unchanged; after Resume,
            // one more second adds about one, checked to two decimals.
            Assert.Equal(time, Game.Bean<TimeManager>().GetTime());
            levelManager.Resume();
            EngineHost.Run(1f);
            Assert.Equal(time + 1f, Game.Bean<TimeManager>().GetTime(), 2);
        }

        [Fact]
        public void ResetNextAndMainMenuLoadTheirScenes()
        {
            Game.Start("Level1");
            EngineHost.Run(5f);
            // Reset and MainMenu from the pause screen: the new scene runs unpaused.
            Game.Bean<LevelManager>().Pause();
            Game.Bean<LevelManager>().Reset();
            // Each scene load is checked only after a 0.02 s step, because the new scene is in
            // place only after that run.
            EngineHost.Run(0.02f);
            Assert.Equal("Level1", Game.Scene);
            Assert.Equal(GameStatus.COUNT_DOWN, Game.Bean<LevelManager>().GetStatus());
            EngineHost.Run(4.5f);
            Assert.Equal(GameStatus.RUNNING, Game.Bean<LevelManager>().GetStatus());
            Game.Bean<LevelManager>().Next();
            EngineHost.Run(0.02f);
            Assert.Equal("Level2", Game.Scene);
            Game.Bean<LevelManager>().Pause();
            Game.Bean<LevelManager>().MainMenu();
            EngineHost.Run(0.02f);
            Assert.Equal("IntroMenu", Game.Scene);
            Assert.Equal(1f, Time.timeScale);
        }

        [Fact]
        public void NextAfterTheLastLevelStays()
        {
            Game.Start("Level3");
            GameObject kart = EngineHost.Lookup("Kart");
            Game.Bean<LevelManager>().Next();
            EngineHost.Run(0.02f);
            // Level3 has no next level, so Next keeps the same Kart object instead of loading a
            // new scene.
            Assert.Same(kart, EngineHost.Lookup("Kart"));
        }
    }
}
