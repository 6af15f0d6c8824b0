/// <summary>
/// A sub guide's data: its row of the SubGuide table.
/// </summary>
public class SubGuideData
{
    public SubGuideConfig _GuideConfig;
}
