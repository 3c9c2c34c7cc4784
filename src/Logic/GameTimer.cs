/*
 * A game-time scheduler. AddCallback stores each callback with a due time of the current clock
 * plus its delay. Each TICK adds the frame's delta to the clock and runs every callback that has
 * come due.
 */
using System;
using System.Collections.Generic;
using Karting.Domain;
namespace Karting.Logic
{
    /// <summary>
    /// Runs callbacks after an amount of game time, counted from TICK's delta, so a paused game
    /// (time scale 0) stops the clock.
    /// </summary>
    public class GameTimer : IInitialize
    {
        /// <summary>
        /// Seconds of TICK time summed since this bean was made for the scene.
        /// </summary>
        private float time;
        private List<KeyValuePair<float, Action>> callbacks = new List<KeyValuePair<float, Action>>();

        public void Initialize()
        {
            BeanFactory.GetBean<GameEventManager>().AddListener(GameEvent.TICK, OnTick);
        }

        public void AddCallback(Action callback, float time, bool repeat = false)
        {
            Action action = callback;
            if (repeat)
            {
                // A repeating callback re-adds itself after running, measured from the clock at
                // firing. Delay 2 first due at 3.0 but run at 3.01 next falls due at 5.01.
                action = () => { callback(); AddCallback(callback, time, true); };
            }
            callbacks.Add(new KeyValuePair<float, Action>(this.time + time, action));
        }

        private void OnTick(GameEvent gameEvent)
        {
            time += (float)gameEvent.Data;
            // Iterates a copy, because running a callback may add new ones, a repeat included.
            // Those are first checked on the next tick.
            foreach (KeyValuePair<float, Action> callback in callbacks.ToArray())
            {
                // Several callbacks due in one tick all run, in the order they were added.
                if (callback.Key <= time)
                {
                    callbacks.Remove(callback);
                    callback.Value();
                }
            }
        }
    }
}
