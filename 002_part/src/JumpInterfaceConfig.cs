/// <summary>
/// One row of the "JumpInterface" table; the fields are filled by JumpInterfaceTable in column order.
/// </summary>
public class JumpInterfaceConfig
{
    public int ID;
    public int JumpSystem;
    public int Parameter2;

    public JumpInterfaceConfig()
    {
    }
}
