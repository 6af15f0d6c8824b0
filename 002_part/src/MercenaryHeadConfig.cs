/// <summary>
/// One row of the "MercenaryHead" table; the fields are filled by MercenaryHeadTable in column order.
/// </summary>
public class MercenaryHeadConfig
{
    public int ID;
    public string ImageIcon;
    public string ImageAtlas;
    public int Quality;

    public MercenaryHeadConfig()
    {
    }
}
