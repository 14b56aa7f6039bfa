// Stand-in for the util library's Messenger (ZalrevelUtil): a message bus keyed by message type;
// Publish hands the message to every subscriber of its type.
using System;
using System.Collections.Generic;

namespace ZalrevelUtil
{
    public static class Messenger
    {
        private static readonly Dictionary<Type, List<Delegate>> subscribers = new Dictionary<Type, List<Delegate>>();

        public static void Subscribe<T>(Action<T> handler)
        {
            lock (subscribers)
            {
                if (!subscribers.TryGetValue(typeof(T), out var list))
                    subscribers[typeof(T)] = list = new List<Delegate>();
                list.Add(handler);
            }
        }

        public static void Publish<T>(T message)
        {
            Delegate[] handlers;
            lock (subscribers)
            {
                if (!subscribers.TryGetValue(typeof(T), out var list))
                    return;
                handlers = list.ToArray();
            }
            foreach (Action<T> handler in handlers)
                handler(message);
        }
    }
}
