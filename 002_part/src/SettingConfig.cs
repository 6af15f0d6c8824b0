/// <summary>
/// One row of the "Setting" table; the fields are filled by SettingTable in column order.
/// </summary>
public class SettingConfig
{
    public string Key;
    public string Value;

    public SettingConfig()
    {
    }
}
