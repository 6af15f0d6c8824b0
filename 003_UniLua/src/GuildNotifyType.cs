/// <summary>
/// The guild's news that shows a red point until it is seen.
/// </summary>
public enum GuildNotifyType
{
    Apply,
}
