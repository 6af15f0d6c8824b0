/// <summary>
/// Plain row of the MonomerBuff table; StartEffect and AffectData hold raw cell text.
/// </summary>
public class MonomerBuffConfig
{
    public int ID;
    public string StartEffect;
    public int LifeTime;
    public int Interval;
    public int Resume;
    public string AffectData;

    public MonomerBuffConfig()
    {
    }
}
