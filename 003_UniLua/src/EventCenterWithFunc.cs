using System.Collections.Generic;

/// <summary>
/// Functions registered by event type; a posted event calls them with its first value, at once or
/// (InUpdate) when EventMG next updates.
/// </summary>
public class EventCenterWithFunc<T>
{
    public delegate void EventFunc(object _Obj);

    private readonly Dictionary<T, EventFunc> m_Funcs = new Dictionary<T, EventFunc>();
    private readonly List<KeyValuePair<T, object>> m_Queue = new List<KeyValuePair<T, object>>();

    public void AddFunc(T type, EventFunc func)
    {
        EventFunc current;
        m_Funcs.TryGetValue(type, out current);
        m_Funcs[type] = (EventFunc)System.Delegate.Combine(System.Delegate.Remove(current, func), func);
    }

    public void DelFunc(T type, EventFunc func)
    {
        EventFunc current;
        if (m_Funcs.TryGetValue(type, out current))
            m_Funcs[type] = (EventFunc)System.Delegate.Remove(current, func);
    }

    public void PostEvent(T type, object obj1 = null, object obj2 = null, EventHandleType handleType = EventHandleType.Immediately)
    {
        if (handleType == EventHandleType.InUpdate)
            m_Queue.Add(new KeyValuePair<T, object>(type, obj1));
        else
            Call(type, obj1);
    }

    /// <summary>Delivers the events posted for the update.</summary>
    public void Update()
    {
        KeyValuePair<T, object>[] queued = m_Queue.ToArray();
        m_Queue.Clear();
        foreach (KeyValuePair<T, object> e in queued)
            Call(e.Key, e.Value);
    }

    private void Call(T type, object obj)
    {
        EventFunc func;
        if (m_Funcs.TryGetValue(type, out func) && func != null)
            func(obj);
    }
}
