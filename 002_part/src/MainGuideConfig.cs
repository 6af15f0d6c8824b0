/// <summary>
/// One row of the "MainGuide" table: a main guide, its type (1: sub guides, else the first
/// level's guide), the GameEvent rows that activate it and (when positive) end it early, its first
/// and last sub guides, and the main guide that follows it (0: none).
/// </summary>
public class MainGuideConfig
{
    public int ID;
    public int Type;
    public int ActivaLevel;
    public int DethLevel;
    public int StartSubGuide;
    public int EndSubGuide;
    public int NextMainGuide;

    public MainGuideConfig()
    {
    }
}
