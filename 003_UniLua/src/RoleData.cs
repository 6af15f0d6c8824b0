/// <summary>
/// One hero of the player.
/// </summary>
public class RoleData
{
    public int heroID;
    public int _ConfigId;
    public int _Level;
    public int _EvoloveStar;
    public int _Quality;
    public int expQuality;
    public string _ImageIcon;
    public RoleSkillDatas _skillDatas = new RoleSkillDatas();
    public Cmd.ItemList_Response equipList = new Cmd.ItemList_Response();

    public int GetEvoloveStar()
    {
        return _EvoloveStar;
    }

    public void SetEvoloveStar(int star)
    {
        _EvoloveStar = star;
    }

    public int GetQuality()
    {
        return _Quality;
    }

    /// <summary>Sets the hero's quality (as the server gives it when isServerData).</summary>
    public void SetQuality(int quality, bool isServerData)
    {
        _Quality = quality;
    }

    /// <summary>The hero's attributes with its equipment: the friend challenge's part, not written yet.</summary>
    public void CalculateHeroAttribute(Cmd.ItemList_Response equips)
    {
        throw new System.NotImplementedException("RoleData.CalculateHeroAttribute");
    }
}
