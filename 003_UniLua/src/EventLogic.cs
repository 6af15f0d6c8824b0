/// <summary>
/// The logic that counts one activity condition: it listens on EventMG.GameEvent for the event it
/// is interested in (by default the event of its condition's type), reports the progress to the
/// update callback, and calls the achieve callback once, when the count reaches the condition's
/// target.
/// </summary>
public class EventLogic
{
    public GameEventType _InterestingEvent;
    public GameEventConfig _Condition;
    public int m_Achieve;
    public object m_CallbackData;
    public CallbackDelegate m_UpdateCallback;
    public CallbackDelegate m_AchieveCallback;
    public bool _DeleteMark;

    protected virtual void InterestingEvent()
    {
        _InterestingEvent = (GameEventType)_Condition.Type;
    }

    protected virtual void Init()
    {
    }

    /// <summary>One event of interest: counts one.</summary>
    public virtual void Update(object _Data)
    {
        UpdateWithAchieveAddOneFunc();
    }

    /// <summary>Starts counting from init; with checkNow, a target already reached is reported at once.</summary>
    public void Accept(int init, object callbackData, CallbackDelegate onUpdate, CallbackDelegate onAchieve, bool checkNow)
    {
        m_Achieve = init;
        m_CallbackData = callbackData;
        m_UpdateCallback = onUpdate ?? delegate { };
        m_AchieveCallback = onAchieve;
        Init();
        InterestingEvent();
        EventMG.GameEvent.AddFunc(_InterestingEvent, Update);
        if (checkNow)
            Achieve();
    }

    /// <summary>Stops listening; the logic reports nothing more.</summary>
    public void Stop()
    {
        _DeleteMark = true;
        EventMG.GameEvent.DelFunc(_InterestingEvent, Update);
    }

    /// <summary>Calls the achieve callback, once, when the count has reached the target.</summary>
    protected void Achieve()
    {
        if (_DeleteMark || m_Achieve < _Condition.ConditionData)
            return;
        Stop();
        if (m_AchieveCallback != null)
            m_AchieveCallback(m_CallbackData);
    }

    protected void UpdateWithAchieveAddOneFunc()
    {
        m_Achieve++;
        m_UpdateCallback(new EventData(m_CallbackData, m_Achieve));
        Achieve();
    }

    /// <summary>Takes the count again from where Init reads it.</summary>
    protected void UpdateWithInitAchieveFunc()
    {
        Init();
        m_UpdateCallback(new EventData(m_CallbackData, m_Achieve));
        Achieve();
    }
}
