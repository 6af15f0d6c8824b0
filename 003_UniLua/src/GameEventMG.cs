using System.Collections.Generic;

/// <summary>
/// Makes the event logics that count conditions: one factory a condition type (a GameEventType),
/// registered when the manager is created.
/// </summary>
public class GameEventMG : Singleton<GameEventMG>
{
    private readonly Dictionary<int, EventLogicFactory> m_Factories = new Dictionary<int, EventLogicFactory>();

    public GameEventMG()
    {
        m_Factories[(int)GameEventType.UpgradeHero] = new UpGradeHeroTimesLogicFactory();
        m_Factories[(int)GameEventType.UpgradeEquip] = new UpgradeEquipTimesLogicFactory();
        m_Factories[(int)GameEventType.UseAppointItem] = new UseAppointItemLogicFactory();
        m_Factories[(int)GameEventType.UseChallengePoint] = new UseChallengePointLogicFactory();
        m_Factories[(int)GameEventType.UseGuildContribution] = new UseGuildContributionLogicFactory();
        m_Factories[(int)GameEventType.WearAppointedQualityEquip] = new WearAppointedQualityEquipLogicFactory();
        m_Factories[(int)GameEventType.WonLevelStar] = new WonLevelStarLogicFactory();
    }

    /// <summary>The logic of the GameEvent table's row, or null when the row or its type is unknown.</summary>
    public EventLogic GetEventLogic(int _GameEventId)
    {
        GameEventConfig condition = Singleton<ConfigMG>.Ins.m_GameEventTable.GetConfigByKey(_GameEventId);
        return condition == null ? null : Create(condition);
    }

    /// <summary>The logic of the condition, or null when its type has no logic.</summary>
    public EventLogic GetEventLogicByType(int _Type, int _AdditionalID, int _ConditionData)
    {
        return Create(new GameEventConfig { Type = _Type, AdditionalID = _AdditionalID, ConditionData = _ConditionData });
    }

    public void DelEvent(EventLogic _Logic)
    {
        _Logic.Stop();
    }

    private EventLogic Create(GameEventConfig _Condition)
    {
        EventLogicFactory factory;
        if (!m_Factories.TryGetValue(_Condition.Type, out factory))
            return null;
        EventLogic logic = factory.Create();
        logic._Condition = _Condition;
        return logic;
    }
}
