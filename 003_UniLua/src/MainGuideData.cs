using System.Collections.Generic;

/// <summary>
/// The main tutorial's data: the main guide's id and row, and its sub guides made so far, by id.
/// </summary>
public class MainGuideData
{
    public int _GuideID;
    public MainGuideConfig _GuideConfig;
    public Dictionary<int, SubGuide> _SubGuides = new Dictionary<int, SubGuide>();
}
