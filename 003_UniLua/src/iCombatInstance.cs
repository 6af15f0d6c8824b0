using UnityEngine;

/// <summary>
/// Base for objects that take part in combat. Events go out through CombatSystem and arrive in
/// OnRecvEvent.
/// </summary>
public class iCombatInstance : MonoBehaviour {

    public virtual void OnRecvEvent(CombatEvent _Event, iCombatInstance _Object, object _FirstArgs)
    { }

    /**
     * get the uid of this instance
     * may be useful in some funcitons
     */
    public int uid { get; set; }

    public virtual void SendEvent( CombatEvent eventName,object data)
    {
        // This overload passes a null target. The other two name a target by id or by GameObject.
        CombatSystem.Ins.BroadcastEvent(eventName, null, data);
    }

    public virtual void SendEvent(CombatEvent eventName,int targetid, object data)
    {
        CombatSystem.Ins.BroadcastEvent(eventName,targetid, data);
    }
    public virtual void SendEvent(CombatEvent eventName, GameObject targetGo, object data)
    {
        CombatSystem.Ins.BroadcastEvent(eventName, targetGo, data);
    }

    /**
     * when event finished execute this function
     */
    public delEventFinished OnEventFinished;
    /// <summary>
    /// The argument is an event data pack, and its second element is cast to delEventFinished. A
    /// null pack leaves any earlier callback in place.
    /// </summary>
    public virtual void setCallBack(object callback)
    {
        if(null != callback)
            OnEventFinished = (delEventFinished)EventData.Second(callback);
    }

    /**
     * if the event has defined the callback, run it, used by owner
     */
    public virtual void triggerRecall()
    {
        // The field is cleared before the call, so each callback runs at most once. A callback
        // that sets a new one is not wiped.
        delEventFinished cb = OnEventFinished;
        if (OnEventFinished!=null)
        {
            OnEventFinished = null;
            cb();
        }
    }
}
