/// <summary>
/// One row of the "Sound" table; the fields are filled by SoundTable in column order.
/// </summary>
public class SoundConfig
{
    public int ID;
    public string SoundPath;

    public SoundConfig()
    {
    }
}
