/// <summary>
/// Events of the player's progress, which the activity conditions count.
/// </summary>
public enum GameEventType
{
    LoginVIPUser,
    RechargeToken,
    RechargeRokenToady,
    AddFriends,
    StealPhysicalTimes,
    CreateOrAddGuild,
}
