/// <summary>
/// One row of the "ClickGuide" table: the target of a step (the name of its object), where the
/// main scene scrolls to first, and the flags and places of the mask, the drag lock, the effect
/// and the arrow (its direction: 0 down, 1 up, 2 left, 3 right).
/// </summary>
public class ClickGuideConfig
{
    public int ID;
    public string ClickIndex;
    public int NeedMoveScene;
    public int ScenePosX;
    public int NeedMask;
    public int LockDrag;
    public int NeedEffect;
    public int EffectCenterX;
    public int EffectCenterY;
    public int NeedArrow;
    public int ArrowPosX;
    public int ArrowPosY;
    public int ArrowDir;

    public ClickGuideConfig()
    {
    }
}
