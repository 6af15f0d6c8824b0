/*
 * Keeps one combined delegate per event name in a dictionary. Every public AddListener,
 * RemoveListener and Broadcast overload funnels into three private helpers: Add, Remove and
 * Listeners. The first handler added under a name fixes that event's delegate type. Later adds,
 * and every broadcast, must use that same type. Cleanup empties the dictionary, after which
 * removes do nothing and broadcasts find no listeners.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Named events between the game's parts: listeners are added by event name, with zero to four
/// typed arguments, and each broadcast calls every listener of that name once, in the order they
/// were added. A handler added twice is kept once; a broadcast with no listener does nothing.
/// </summary>
public class NotificationMG : Singleton<NotificationMG>
{
    /// <summary>
    /// Each event name maps to one multicast delegate holding all its listeners, for example a
    /// single Callback&lt;int&gt; that chains every int handler of that event.
    /// </summary>
    private readonly Dictionary<string, Delegate> m_Listeners = new Dictionary<string, Delegate>();

    public void AddListener(string eventType, Callback handler) { Add(eventType, handler); }
    public void AddListener<T>(string eventType, Callback<T> handler) { Add(eventType, handler); }
    public void AddListener<T, U>(string eventType, Callback<T, U> handler) { Add(eventType, handler); }
    public void AddListener<T, U, V>(string eventType, Callback<T, U, V> handler) { Add(eventType, handler); }
    public void AddListener<T, U, V, X>(string eventType, Callback<T, U, V, X> handler) { Add(eventType, handler); }

    public void RemoveListener(string eventType, Callback handler) { Remove(eventType, handler); }
    public void RemoveListener<T>(string eventType, Callback<T> handler) { Remove(eventType, handler); }
    public void RemoveListener<T, U>(string eventType, Callback<T, U> handler) { Remove(eventType, handler); }
    public void RemoveListener<T, U, V>(string eventType, Callback<T, U, V> handler) { Remove(eventType, handler); }
    public void RemoveListener<T, U, V, X>(string eventType, Callback<T, U, V, X> handler) { Remove(eventType, handler); }

    public void Broadcast(string eventType)
    {
        Callback callback = Listeners<Callback>(eventType);
        if (callback != null) callback();
    }

    public void Broadcast<T>(string eventType, T arg1)
    {
        Callback<T> callback = Listeners<Callback<T>>(eventType);
        if (callback != null) callback(arg1);
    }

    public void Broadcast<T, U>(string eventType, T arg1, U arg2)
    {
        Callback<T, U> callback = Listeners<Callback<T, U>>(eventType);
        if (callback != null) callback(arg1, arg2);
    }

    public void Broadcast<T, U, V>(string eventType, T arg1, U arg2, V arg3)
    {
        Callback<T, U, V> callback = Listeners<Callback<T, U, V>>(eventType);
        if (callback != null) callback(arg1, arg2, arg3);
    }

    public void Broadcast<T, U, V, X>(string eventType, T arg1, U arg2, V arg3, X arg4)
    {
        Callback<T, U, V, X> callback = Listeners<Callback<T, U, V, X>>(eventType);
        if (callback != null) callback(arg1, arg2, arg3, arg4);
    }

    /// <summary>Removes every listener.</summary>
    public void Cleanup()
    {
        m_Listeners.Clear();
    }

    private void Add(string eventType, Delegate handler)
    {
        Delegate current;
        // A missing key or a null entry starts the event with this handler alone, which sets the
        // event's signature.
        if (!m_Listeners.TryGetValue(eventType, out current) || current == null)
        {
            m_Listeners[eventType] = handler;
            return;
        }
        // A handler of another delegate type, such as Callback<string> on an event whose listeners
        // are Callback<int>, throws instead of being combined.
        if (current.GetType() != handler.GetType())
            throw new ArgumentException("Listener of " + eventType + " has the signature " + handler.GetType() + ", but the event's listeners have " + current.GetType());
        // Delegate.Combine appends the handler, which gives add-order invocation. The
        // invocation-list check skips a handler already present with the same target and method.
        if (Array.IndexOf(current.GetInvocationList(), handler) < 0)
            m_Listeners[eventType] = Delegate.Combine(current, handler);
    }

    private void Remove(string eventType, Delegate handler)
    {
        Delegate current;
        if (!m_Listeners.TryGetValue(eventType, out current))
            return;
        // Delegate.Remove takes out the last matching entry. If the handler is not in the list, it
        // returns the delegate unchanged.
        current = Delegate.Remove(current, handler);
        // Removing the last listener leaves null, so the key is dropped. A later broadcast then
        // finds no entry and logs nothing.
        if (current == null)
            m_Listeners.Remove(eventType);
        else
            m_Listeners[eventType] = current;
    }

    private D Listeners<D>(string eventType) where D : class
    {
        Delegate current;
        if (!m_Listeners.TryGetValue(eventType, out current))
            return null;
        // If the broadcast's argument types differ from the listeners', the cast yields null. An
        // error is logged and the calling Broadcast invokes nothing.
        D callback = current as D;
        if (callback == null)
            Debug.LogError("Broadcast of " + eventType + " as " + typeof(D) + " does not match its listeners, " + current.GetType());
        return callback;
    }
}
