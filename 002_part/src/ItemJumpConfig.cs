/// <summary>
/// One row of the "ItemJump" table; the fields are filled by ItemJumpTable in column order.
/// </summary>
public class ItemJumpConfig
{
    public int ID;
    public string IconAtlas;
    public string IconName;
    public string JumpName;
    /// <summary>The JumpInterface row the way jumps by.</summary>
    public int JumpInterfaceID;
    /// <summary>The team level from which the way opens.</summary>
    public int UnlockLevel;
    /// <summary>The system (its Mercenary row) the way belongs to.</summary>
    public int RelateSystemID;

    public ItemJumpConfig()
    {
    }
}
