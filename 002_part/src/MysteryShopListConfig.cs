/// <summary>
/// One MysteryShopList row of four int cells in field order.
/// </summary>
public class MysteryShopListConfig
{
    public int ID;
    public int ItemID;
    public int CurrencyType;
    public int Price;

    public MysteryShopListConfig()
    {
    }
}
