/// <summary>
/// The player's VIP privileges, from the VIP level and the Vip table.
/// </summary>
public class VIPController
{
    /// <summary>The privilege of the player's VIP level: the row 320000000 + level of the Vip table.</summary>
    public int GetVIPData(VIPDataType type)
    {
        VipConfig config = Singleton<ConfigMG>.Ins.m_VipTable.GetConfigByKey(320000000 + Singleton<DataCenter>.Ins.m_PlayerData.VIPLevel);
        switch (type)
        {
            case VIPDataType.MaxNumOfFriends:
                return config.MaxNumOfFriends;
            case VIPDataType.CurrentVIPExp:
                return Singleton<DataCenter>.Ins.m_PlayerData.VIPexp;
            case VIPDataType.CrystalNeedded:
                return config.CrystalNeedded;
            default:
                DebugEx.Error("No VIP data of the kind " + type);
                return 0;
        }
    }
}
