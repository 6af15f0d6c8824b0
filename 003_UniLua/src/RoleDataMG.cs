/// <summary>Makes the hero data of the game's roles.</summary>
public static class RoleDataMG
{
    /// <summary>A hero of a player's team: the hero of that id (its config id too) at that level.</summary>
    public static RoleData GetRoleDataForPlayer(int heroId, int level)
    {
        RoleData role = new RoleData();
        role.heroID = heroId;
        role._ConfigId = heroId;
        role._Level = level;
        return role;
    }

    /// <summary>The ActorAdvanced row of the actor at that evolve star; 0 when there is none.</summary>
    public static int GetActorAdvancedIdByEvolveStar(int configId, int star)
    {
        foreach (ActorAdvancedConfig config in Singleton<ConfigMG>.Ins.m_ActorAdvancedTable.GetConfig().Values)
            if (config.ActorID == configId && config.EvolveStar == star)
                return config.ID;
        return 0;
    }
}
