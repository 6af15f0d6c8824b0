/// <summary>
/// Runs level statistics for guild battles: a static factory finds or creates the GameObject named
/// GuildLevelStatLogic and adds this component to it. OnRecvEvent sends actor deaths to
/// GuildBattleMG and passes every other event to the base class.
/// </summary>
public class GuildLevelStatLogic : LevelStatLogic
{
    public static new GuildLevelStatLogic CreateLevelStatGoblinLogic()
    {
        UnityEngine.GameObject obj = UnityEngine.GameObject.Find("GuildLevelStatLogic");
        if (obj == null)
        {
            obj = new UnityEngine.GameObject("GuildLevelStatLogic");
        }
        // Adds a new component on each call, even if the found object already has one.
        return obj.AddComponent<GuildLevelStatLogic>();
    }
    public override bool OnRecvEvent(CombatEvent eventName, int targetid, object data, delEventFinished onfinish = null)
    {
        // Combat data is loaded lazily on the first event.
        if (_combatData == null)
        {
            _combatData = Singleton<DataCenter>.Ins.m_CombatData;
        }
        switch (eventName)
        {
            case CombatEvent.Actor_Action_Die:
                {
                    Singleton<GuildBattleMG>.Ins.OnActorDie(targetid);
                    break;
                }
            default:
                {
                    base.OnRecvEvent(eventName, targetid, data, onfinish);
                    break;
                }
        }
        // Returns false for every event, whatever the base handler returns.
        return false;
    }
}
