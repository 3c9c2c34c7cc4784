/*
 * Publish-subscribe keyed by string event type. AddListener files a callback under its type.
 * Broadcast wraps the type and optional data in one GameEvent and calls that type's callbacks in
 * the order they were added. A callback added twice runs twice.
 */
using System;
using System.Collections.Generic;
using Karting.Domain;
namespace Karting.Logic
{
    public class GameEventManager
    {
        private IDictionary<string, List<Action<GameEvent>>> listeners = new Dictionary<string, List<Action<GameEvent>>>();

        public void AddListener(string type, Action<GameEvent> listener)
        {
            if (!listeners.ContainsKey(type))
            {
                listeners.Add(type, new List<Action<GameEvent>>());
            }
            listeners[type].Add(listener);
        }

        public void Broadcast(string type)
        {
            Broadcast(type, null);
        }

        public void Broadcast(string type, object data)
        {
            // A type with no listener returns before any event is built, so broadcasting before
            // anyone subscribes does nothing.
            if (!listeners.ContainsKey(type))
            {
                return;
            }
            var gameEvent = new GameEvent(type, data);
            // A copy, so a listener may add listeners while the event is handed round.
            foreach (Action<GameEvent> listener in new List<Action<GameEvent>>(listeners[type]))
            {
                listener(gameEvent);
            }
        }
    }
}
