using System;

namespace Communication.Interface
{
    /// <summary>
    /// The game's event bus.
    /// </summary>
    public interface ICommunication
    {
        void SubscribeToEvent<T>(string eventName, Action<T> handler);
    }
}
