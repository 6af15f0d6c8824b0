/// <summary>
/// Events of the player's progress, which the activity conditions count. The counters' events
/// are also their conditions' types (as the activities and the GameEvent table give them), so
/// they keep fixed numbers.
/// </summary>
public enum GameEventType
{
    LoginVIPUser,
    RechargeToken,
    RechargeRokenToady,
    AddFriends,
    StealPhysicalTimes,
    CreateOrAddGuild,
    OutToFightHero,
    UpgradeHero = 201,
    UpgradeEquip = 202,
    UseAppointItem = 203,
    UseChallengePoint = 204,
    UseGuildContribution = 205,
    WearAppointedQualityEquip = 206,
    WonLevelStar = 207,
    PassAppointedLevel = 208,
}
