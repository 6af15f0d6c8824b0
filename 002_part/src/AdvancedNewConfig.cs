/// <summary>
/// One row of the "AdvancedNew" table; the fields are filled by AdvancedNewTable in column order.
/// </summary>
public class AdvancedNewConfig
{
    /// <summary>The quality.</summary>
    public int ID;
    /// <summary>The colour of the quality (RRGGBB), as names show it.</summary>
    public string Colour;

    public AdvancedNewConfig()
    {
    }
}
