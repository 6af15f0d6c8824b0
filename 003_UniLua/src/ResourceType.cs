/// <summary>The player's resources that a cost is paid in.</summary>
public enum ResourceType
{
    GOLD,
    TOKEN,
    CONSUME_ITEM,
}
