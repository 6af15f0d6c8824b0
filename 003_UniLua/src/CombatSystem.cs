using UnityEngine;

/// <summary>
/// Carries the combat events: to the combat objects of the scene (every one, or the one an event
/// is sent to, by uid or by object), and through ClientLogic to the level's logics. The fight
/// itself is not among these files: what it would send (a death, a hit) reaches a level this way.
/// </summary>
public class CombatSystem : Singleton<CombatSystem>
{
    /// <summary>
    /// Sends the event to the combat objects (all of them, or the target: a uid or a GameObject),
    /// then to the logics with the target's uid (0 for none).
    /// </summary>
    public void BroadcastEvent(CombatEvent eventName, object target, object data = null)
    {
        SendEventToCombat(eventName, target, data);
        iCombatInstance instance = target is GameObject ? ((GameObject)target).GetComponent<iCombatInstance>() : null;
        ClientLogic.Ins.SendEventToLogic(eventName, target is int ? (int)target : instance != null ? instance.uid : 0, data);
    }

    /// <summary>Sends the event to every combat object (target null), or to the target's only.</summary>
    public void SendEventToCombat(CombatEvent eventName, object target, object data = null)
    {
        if (target == null)
        {
            foreach (Object instance in Object.FindObjectsOfType(typeof(iCombatInstance)))
                ((iCombatInstance)instance).OnRecvEvent(eventName, null, data);
            return;
        }
        iCombatInstance targetInstance = target is int ? getInstanceFromUid((int)target) : ((GameObject)target).GetComponent<iCombatInstance>();
        if (targetInstance != null)
            targetInstance.OnRecvEvent(eventName, targetInstance, data);
    }

    /// <summary>The combat object of that uid in the scene, or null.</summary>
    public iCombatInstance getInstanceFromUid(int uid)
    {
        foreach (Object instance in Object.FindObjectsOfType(typeof(iCombatInstance)))
            if (((iCombatInstance)instance).uid == uid)
                return (iCombatInstance)instance;
        return null;
    }
}
