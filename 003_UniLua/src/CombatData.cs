using System.Collections.Generic;

/// <summary>
/// The heroes as they fight, by hero id.
/// </summary>
public class CombatData
{
    public Dictionary<int, ActorData> m_CombatActorDatas = new Dictionary<int, ActorData>();
}
