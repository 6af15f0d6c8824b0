/// <summary>
/// The guild battle's deaths: a monster's counts as killed (what its victory panel shows), a hero
/// of the team is marked dead in the combat data.
/// </summary>
public class GuildBattleMG : Singleton<GuildBattleMG>
{
    public void OnActorDie(int uid)
    {
        CombatData combat = Singleton<DataCenter>.Ins.m_CombatData;
        ActorData actor;
        if (combat.m_CombatActorDatas.TryGetValue(uid, out actor))
            actor.isDead = true;
        else
            combat.killed++;
    }
}
