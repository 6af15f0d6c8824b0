/// <summary>
/// One row of the local "PlayerData" table (the player's equipment kept on this device); the
/// fields are its columns, in order.
/// </summary>
public class PlayerDataConfig
{
    public short listId;
    public int currentLevel;
}
