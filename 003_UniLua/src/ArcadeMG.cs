/// <summary>
/// The arcade mode.
/// </summary>
public class ArcadeMG : Singleton<ArcadeMG>
{
    public ArcadeData m_ArcadeData = new ArcadeData();
}
