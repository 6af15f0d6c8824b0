/// <summary>
/// The expedition, over its data in the data centre.
/// </summary>
public class YuanzhengMG : Singleton<YuanzhengMG>
{
    /// <summary>The HP the player's hero has left in the expedition; 0 when it has none.</summary>
    public int getHeroHpById(int heroId)
    {
        int hp;
        Singleton<DataCenter>.Ins.m_YuanzhengData.m_HeroHP.TryGetValue(heroId, out hp);
        return hp;
    }

    /// <summary>The HP the opponent's hero has left; 0 when it has none.</summary>
    public int getEnemyHeroHpById(int heroId)
    {
        int hp;
        Singleton<DataCenter>.Ins.m_YuanzhengData.m_EnemyHeroHP.TryGetValue(heroId, out hp);
        return hp;
    }
}
