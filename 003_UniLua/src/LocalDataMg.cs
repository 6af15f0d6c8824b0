/// <summary>
/// The local tables the client keeps on this device.
/// </summary>
public class LocalDataMg
{
    public PlayerDataLocal m_PlayerDataLocal;

    public void initialize()
    {
        m_PlayerDataLocal = new PlayerDataLocal();
    }
}
