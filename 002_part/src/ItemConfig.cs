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

    public ItemConfig()
    {
    }
}
