/// <summary>
/// The player's resources and items, read from the player's data for the panels.
/// </summary>
public class PlayDataController
{
    /// <summary>The message that a resource is short (our own id: the game's is not known).</summary>
    private const int ResourceShortMsg = 210000047;

    /// <summary>Follows the changes of the player's gold and tokens.</summary>
    public PlayDataController()
    {
        Singleton<NotificationMG>.Ins.AddListener<int>(AllEvent.Player_Gold_Change, OnGoldChange);
        Singleton<NotificationMG>.Ins.AddListener<int>(AllEvent.Player_Token_Change, OnTokenChange);
    }

    /// <summary>Whether the player has at least that much of the resource.</summary>
    public bool GetResourceIsEnoughOrNot(ResourceType type, int num)
    {
        PlayerData player = Singleton<DataCenter>.Ins.m_PlayerData;
        return (type == ResourceType.GOLD ? player.gold : player.token) >= num;
    }

    /// <summary>As GetResourceIsEnoughOrNot; a shortage also pops the box that tells it.</summary>
    public bool GetResourceIsEnoughOrNotAndPopBox(ResourceType type, int num)
    {
        if (GetResourceIsEnoughOrNot(type, num))
            return true;
        BaseMonoMG<AlertMsgData>.Ins.addPopGameAlert(ProvisoAlertType.kProvisoNoneAlert, GameAlertType.kPopNormal, MsgAlertType.kNone, new CombatEventData(ResourceShortMsg));
        return false;
    }

    /// <summary>Sets the hero's equipment up from its items: the friend challenge's part, not written yet.</summary>
    public void InitHeroEquipment(RoleData role, Cmd.ItemList_Response items)
    {
        throw new System.NotImplementedException("PlayDataController.InitHeroEquipment");
    }

    private void OnGoldChange(int change)
    {
        Singleton<DataCenter>.Ins.m_PlayerData.gold += change;
    }

    private void OnTokenChange(int change)
    {
        Singleton<DataCenter>.Ins.m_PlayerData.token += change;
    }
}
