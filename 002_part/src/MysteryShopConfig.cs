/// <summary>
/// One MysteryShop row; ListID keeps its cell's raw text rather than a parsed number.
/// </summary>
public class MysteryShopConfig
{
    public int ID;
    public string ListID;
    public int ShowType;

    public MysteryShopConfig()
    {
    }
}
