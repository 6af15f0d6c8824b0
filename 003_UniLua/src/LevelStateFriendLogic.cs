/*
 * Combat state handler for friend battles. The static factory finds or creates a GameObject named
 * after the type and adds this component to it. OnRecvEvent disables role control when the player
 * enters the room, forwards actor deaths to FriendMG, and returns false for every event.
 */
using UnityEngine;

public class LevelStateFriendLogic : LevelStatLogic
{
    public static LevelStateFriendLogic CreateLevelStatFriendLogic()
    {
        // An object with the type's name is reused if present. AddComponent still runs on every
        // call, so each call adds another component to that object.
        GameObject LevelStateFriendLogicObj = GameObject.Find(typeof(LevelStateFriendLogic).ToString());
        if (LevelStateFriendLogicObj == null)
            LevelStateFriendLogicObj = new GameObject(typeof(LevelStateFriendLogic).ToString());

        LevelStateFriendLogic combatInstance = LevelStateFriendLogicObj.AddComponent<LevelStateFriendLogic>();
        return combatInstance;
    }

    public override bool OnRecvEvent(CombatEvent eventName, int targetid, object data, delEventFinished onfinish = null)
    {
        // Combat data is fetched from DataCenter on the first event and cached after that.
        if (_combatData == null)
        {
            _combatData = Singleton<DataCenter>.Ins.m_CombatData;
        }

        switch (eventName)
        {
            case CombatEvent.Player_Enter_Room:
                {
                    CombatSystem.Ins.BroadcastEvent(CombatEvent.Role_Controller_Disable, null);
                }
                break;
            case CombatEvent.Actor_Action_Die:
                {
                    Singleton<FriendMG>.Ins.OnActorDie(targetid);
                }
                break;
            // This event is accepted with no action. Events not listed fall to default and are
            // also ignored, with no base call.
            case CombatEvent.Level_Arena_Start_Next_Combat:
                {

                }
                break;
            default:
                break;
        }


        return false;
    }


}
