/*
 * Checks the data rules behind a race: level records built with their saved best times, how
 * objective counters advance and stop at their targets, and how buff factors combine and expire.
 */
using Karting.Domain;
using Karting.Logic;
using UnityEngine;
using Xunit;

namespace Karting.Tests
{
    /// <summary>
    /// The rules that the level data, the objectives and the buffs carry.
    /// </summary>
    public class RuleTests
    {
        [Fact]
        public void LevelsAreReadWithTheirSavedTimes()
        {
            Game.Clear();
            PlayerPrefs.SetFloat("bestScore2", 42.5f);
            Karting.Example.KartingHost.Start("IntroMenu");
            var levels = Game.Bean<LevelManager>().GetLevels();
            Assert.Equal(new[] { "1", "2", "3" }, new[] { levels[0].ID, levels[1].ID, levels[2].ID });
            Assert.Equal(-1f, levels[0].BestScore);
            // A saved bestScore2 shows on the level with ID 2, while level 1, with nothing saved,
            // reads -1.
            Assert.Equal(42.5f, levels[1].BestScore);
            Assert.Equal(2, levels[0].CheckPoints);
            Assert.Equal(Objective.TYPE_PICKUP, levels[0].Objectives[1].Type);
        }

        [Fact]
        public void LapCountsOnlyAfterEnoughDistinctCheckPointsAndCountsCap()
        {
            Game.Start("Level1");
            EngineHost.Run(4.1f);
            var objectives = Game.Bean<ObjectiveManager>().GetObjectives();
            // Entering CheckPoint1 twice counts as one distinct checkpoint, short of the level's
            // two, so crossing StartFinish adds no lap; a second Pickup1 adds nothing either.
            Game.Do("enter CheckPoint1", "enter CheckPoint1", "enter StartFinish");
            Assert.Equal(0, objectives[0].CurrentCount);
            Game.Do("enter Pickup1", "enter Pickup1");
            Assert.Equal(1, objectives[1].CurrentCount);
            // A full lap now counts. Pickup2 and Pickup3 would make three, but the counter stops
            // at its target of 2.
            Game.Do("enter CheckPoint1", "enter CheckPoint2", "enter Pickup2", "enter Pickup3", "enter StartFinish");
            Assert.Equal(1, objectives[0].CurrentCount);
            Assert.Equal(2, objectives[1].CurrentCount);
        }

        [Fact]
        public void TurboFactorMultipliesLiveBuffsAndDropsExpiredOnes()
        {
            Game.Clear();
            var bot = new Bot();
            var turbo = new TurboBuff { Factor = 1.5f };
            var collide = new TurboBuff { Factor = 0.3f, RemainTime = 1f };
            bot.AddBuff(turbo);
            bot.AddBuff(collide);
            // Factors multiply, so 1.5 × 0.3 = 0.45; after 1.1 s the buff that had one second left
            // is removed, leaving 1.5.
            Assert.Equal(0.45f, bot.GetTurboFactor(), 5);
            EngineHost.Run(1.1f);
            Assert.Equal(1.5f, bot.GetTurboFactor(), 5);
            Assert.False(bot.ContainsBuff(collide));
        }
    }
}
