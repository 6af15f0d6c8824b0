/// <summary>
/// The floating text of a change in fighting power, signed.
/// </summary>
public class MsgFightChangedScript : CombatTextUIScript
{
    public void setFightChanged(int change)
    {
        textlabel.text = (change >= 0 ? "+" : "") + change;
    }
}
