/// <summary>The item values that lists of the player's items are chosen by.</summary>
public enum ItemDataMemberType
{
    Quality,
}
