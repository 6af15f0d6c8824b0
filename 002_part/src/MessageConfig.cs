/// <summary>
/// One row of the "Message" table; the fields are filled by MessageTable in column order.
/// </summary>
public class MessageConfig
{
    public int ID;
    public int MessageType;
    public int PopupType;
    public string MessageContent;
    public string Button1;
    public string Button2;
    public string IconAtlas;
    public string IconName;
    public int Jump;

    public MessageConfig()
    {
    }
}
