/// <summary>
/// One row of the "Item" table; the fields are filled by ItemTable in column order.
/// </summary>
public class ItemConfig
{
    public int ID;
    public string IconAtlas;
    public string IconName;
    public int MainType;
    public int Type;
    public int Quality;

    public ItemConfig()
    {
    }
}
