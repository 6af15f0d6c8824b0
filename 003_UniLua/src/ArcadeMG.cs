/// <summary>
/// The arcade mode.
/// </summary>
public class ArcadeMG : Singleton<ArcadeMG>
{
    public ArcadeData m_ArcadeData = new ArcadeData();

    /// <summary>The HP the player's hero has left in the arcade; 0 when it has none.</summary>
    public int getMyRealTimeHP(int heroId)
    {
        int hp;
        m_ArcadeData.m_MyRealTimeHP.TryGetValue(heroId, out hp);
        return hp;
    }
}
