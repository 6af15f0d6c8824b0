using UnityEngine;

/// <summary>
/// The level's statistics in the combat data: the count of monsters killed starts over when the
/// player enters the room, and the death of an actor outside the team adds one.
/// </summary>
public class LevelStatLogic : iCombatLogic
{
    protected CombatData _combatData;

    /// <summary>The statistics of a level with no logic of its own, on the object of its name.</summary>
    public static LevelStatLogic CreateLevelStatGoblinLogic()
    {
        GameObject obj = GameObject.Find("LevelStatLogic");
        if (obj == null)
        {
            obj = new GameObject("LevelStatLogic");
        }
        return obj.AddComponent<LevelStatLogic>();
    }

    public override bool OnRecvEvent(CombatEvent eventName, int targetid, object data, delEventFinished onfinish = null)
    {
        if (_combatData == null)
        {
            _combatData = Singleton<DataCenter>.Ins.m_CombatData;
        }
        switch (eventName)
        {
            case CombatEvent.Player_Enter_Room:
                _combatData.killed = 0;
                break;
            case CombatEvent.Actor_Action_Die:
                if (!_combatData.m_CombatActorDatas.ContainsKey(targetid))
                    _combatData.killed++;
                break;
        }
        return false;
    }
}
