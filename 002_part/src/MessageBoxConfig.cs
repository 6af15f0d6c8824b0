/// <summary>
/// One row of the "MessageBox" table: a step's message, the angle of its figure, its text key and
/// the centre of the box.
/// </summary>
public class MessageBoxConfig
{
    public int ID;
    public int NPCPos;
    public string MsgID;
    public int BoxCenterX;
    public int BoxCenterY;

    public MessageBoxConfig()
    {
    }
}
