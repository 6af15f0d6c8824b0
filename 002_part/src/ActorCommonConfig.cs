/// <summary>
/// One row of the "ActorCommon" table; the fields are filled by ActorCommonTable in column order.
/// </summary>
public class ActorCommonConfig
{
    public int ID;
    public string Name;
    public string Describe;
    public string ImageAtlas;
    public string ImageIcon;
    public string InsetAtlas;
    public string Inset;

    public ActorCommonConfig()
    {
    }
}
