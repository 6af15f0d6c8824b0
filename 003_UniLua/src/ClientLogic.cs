using UnityEngine;

/// <summary>
/// The client's side of a level: hands an event to the level's logics (the iCombatLogic components
/// of the scene, in the order they were made), with the uid it is about and its data.
/// </summary>
public class ClientLogic : Singleton<ClientLogic>
{
    public void SendEventToLogic(CombatEvent eventName, int uid, object data = null)
    {
        foreach (Object logic in Object.FindObjectsOfType(typeof(iCombatLogic)))
            ((iCombatLogic)logic).OnRecvEvent(eventName, uid, data);
    }
}
