/// <summary>
/// One row of the "Mine" table; the fields are filled by MineTable in column order.
/// </summary>
public class MineConfig
{
    public int ID;
    public int ConsumeCurrency;
    public int ConsumeNum;
    public int UnitNum;
    public int DropItem;

    public MineConfig()
    {
    }
}
