/// <summary>
/// One row of the "Setting1" table; the fields are filled by Setting1Table in column order.
/// </summary>
public class Setting1Config
{
    public string Key;
    public int Value;

    public Setting1Config()
    {
    }
}
