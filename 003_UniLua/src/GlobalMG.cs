/// <summary>
/// The hub of the game's controllers; the boot component creates them at start.
/// </summary>
public class GlobalMG : Singleton<GlobalMG>
{
    public LoginMG m_LoginControl;
    public IThirdPlatformLoginMG m_IThirdPlatformLoginMG;
    public IChargeController m_ChargeController;
    public ChatMsgController m_ChatMsgController;
    public PlayDataController m_PlayDataController;
    public VIPController m_VIPController;
    public IFriendController m_FriendController;
    public MainSceneUiScript m_MainScene;
}
