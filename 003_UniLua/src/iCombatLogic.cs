using UnityEngine;

/// <summary>
/// Base of a level's logics, the components that follow the level's events: ClientLogic hands them
/// every event CombatSystem carries.
/// </summary>
public class iCombatLogic : MonoBehaviour
{
    /// <summary>
    /// The event, the uid of the actor it is about (0 for none), its data and what to call when it
    /// is carried out; gives back whether the logic took it.
    /// </summary>
    public virtual bool OnRecvEvent(CombatEvent eventName, int targetid, object data, delEventFinished onfinish = null)
    {
        return false;
    }
}
