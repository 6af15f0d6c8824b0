/// <summary>
/// One row of the "KeyWord" table; the fields are filled by KeyWordTable in column order.
/// </summary>
public class KeyWordConfig
{
    public int ID;
    public string KeyWord;

    public KeyWordConfig()
    {
    }
}
