/// <summary>
/// One hero of the player.
/// </summary>
public class RoleData
{
    public int heroID;
    public int _ConfigId;
    public int _Level;
    public int _EvoloveStar;

    public int GetEvoloveStar()
    {
        return _EvoloveStar;
    }
}
