/*
 * Keeps one multicast delegate per event name: subscribing combines each handler into it, and
 * publishing calls it only when it is an Action of the published type.
 */
using System;
using System.Collections.Generic;
using Communication.Interface;

namespace Example
{
    /// <summary>
    /// The game core's event bus, as the caller hands it in.
    /// </summary>
    public class EventBus : ICommunication
    {
        private readonly Dictionary<string, Delegate> handlers = new Dictionary<string, Delegate>();

        public void SubscribeToEvent<T>(string eventName, Action<T> handler)
        {
            // For a new name the lookup gives null, and combining with null yields the handler
            // alone; the same handler added twice runs twice.
            this.handlers[eventName] = Delegate.Combine(this.handlers.GetValueOrDefault(eventName), handler);
        }

        /// <summary>
        /// With no subscribers, or a different T, the cast gives null and nothing runs.
        /// </summary>
        public void Publish<T>(string eventName, T args)
        {
            (this.handlers.GetValueOrDefault(eventName) as Action<T>)?.Invoke(args);
        }
    }
}
