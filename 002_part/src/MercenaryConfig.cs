/// <summary>
/// One row of the "Mercenary" table (the systems that open as the player's team grows).
/// </summary>
public class MercenaryConfig
{
    public int ID;
    public int GameEventID;

    public MercenaryConfig()
    {
    }
}
