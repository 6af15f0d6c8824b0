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
    /// <summary>The hero's attribute an equipment raises (by its number), and by how much.</summary>
    public int Attribute;
    public int AttributeValue;
    public string NameKey;
    /// <summary>The ItemJump rows of the ways to get the item, split by commas ("210200000": none).</summary>
    public string ItemJumpID;
    /// <summary>The shop that sells it; 0 for none.</summary>
    public int ShopId;

    public ItemConfig()
    {
    }
}
