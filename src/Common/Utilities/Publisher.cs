/*
 * Passes messages of one type to every subscriber. The subscribers are one multicast delegate,
 * which Publish reads once, so a subscription made meanwhile on another thread is safe.
 */
using System;

namespace TalvaVel.Common.Utilities;

static class Publisher<T>
{
    private static readonly object _guard = new object();
    private static Action<T> _subscribers;

    public static void Subscribe(Action<T> subscriber)
    {
        lock (_guard)
        {
            _subscribers += subscriber;
        }
    }

    public static void Publish(T message)
    {
        _subscribers?.Invoke(message);
    }
}
