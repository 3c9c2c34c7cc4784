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
        /// uses the frame TICK, not FIXED_TICK.
        /// </summary>
        private void OnTick(GameEvent gameEvent)
        {
            if (!levelManager.IsRunning())
            {
                return;
            }
            var deltaTime = (float)gameEvent.Data;
            time += deltaTime;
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
