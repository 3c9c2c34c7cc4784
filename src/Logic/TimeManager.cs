using Karting.Domain;
using Karting.Util;
namespace Karting.Logic
{
    public class TimeManager : IInitialize
    {
        private float time;
        private float totalTime;
        private LevelManager levelManager;
        private GameEventManager gameEventManager;

        public TimeManager()
        {
        }

        public void Initialize()
        {
            time = 0f;
            levelManager = BeanFactory.GetBean<LevelManager>();
            // Requires a current level; the scene must match a level or be a Test scene.
            totalTime = levelManager.GetCurrentLevel().TotalTime;
            gameEventManager = BeanFactory.GetBean<GameEventManager>();
            gameEventManager.AddListener(GameEvent.TICK, OnTick);
        }

        /// <summary>
        /// Counts only while RUNNING, so the countdown and time after win or lose are excluded. It
        /// uses the frame TICK, not FIXED_TICK. Reaching the level's TotalTime loses the race.
        /// </summary>
        private void OnTick(GameEvent gameEvent)
        {
            if (!levelManager.IsRunning())
            {
                return;
            }
            var deltaTime = (float)gameEvent.Data;
            time += deltaTime;
            // A TotalTime of 0, as Test scenes have, never runs out.
            if (totalTime > 0f && time >= totalTime)
            {
                levelManager.Timeout();
            }
        }

        public float GetTime()
        {
            return time;
        }

        public float GetTotalTime()
        {
            return totalTime;
        }
    }
}
