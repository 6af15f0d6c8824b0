/// <summary>
/// One row of the "SubGuide" table: a step of a guide, the panel it shows on (a PanelType), how it
/// ends (0 at once, 1 on the EndEventID GameEvent row, 2 at the talk's end, 3 on a click on its
/// target), the steps that follow (ids split by commas, "0" for none), and its pieces: the
/// ClickGuide, EventBase (talk) and MessageBox rows (0 for none) and the skip button (0: none).
/// </summary>
public class SubGuideConfig
{
    public int ID;
    public int ActiveUI;
    public int EndControlType;
    public int EndEventID;
    public string NextSubGuide;
    public int ClickGuideID;
    public int DialogueID;
    public int MessageBoxID;
    public int SkipBox;

    public SubGuideConfig()
    {
    }
}
