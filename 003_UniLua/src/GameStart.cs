using System.Collections;
using UnityEngine;

/// <summary>
/// The first scene's boot object: it creates the game's managers and controllers, starts the
/// platform, and opens the message layer, the banner panel and the start screen; then the login
/// begins.
/// </summary>
public class GameStart : MonoBehaviour
{
    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        gameObject.AddComponent<EventMG>();
        GlobalMG hub = Singleton<GlobalMG>.Ins;
        hub.m_IThirdPlatformLoginMG = new ThirdPlatformLoginMG();
        hub.m_LoginControl = new LoginMG();
        hub.m_ChatMsgController = new ChatMsgController();
        hub.m_PlayDataController = new PlayDataController();
        hub.m_VIPController = new VIPController();
        Singleton<DataCenter>.Ins.initialize();
        hub.m_FriendController = FriendControllerMG.Initialize();
        hub.m_ChargeController = ChargeController.Initialize();
        UiFactory.Ins.InitPrefabPath();
        Singleton<PanelJumpMG>.Ins.Init();
        LevelMG.Ins.Init();
    }

    IEnumerator Start()
    {
        PlatformMG.Ins.IntializePlatformMG();
        yield return PlatformMG.Ins.StartCoroutine(PlatformMG.Ins.InitializePlatform());

        UiFactory.Ins.ShowUI(UiPrefabName.MsgPanel, false, false, new Vector3(0, 0, -3000), UIEffectType.None, false);
        WorldBroadcastMG.Instance();
        GameObject bannerPanel = NGUITools.AddChild(Singleton<UIMG>.Ins.UIRoot, DynamicResourceMG.Ins.WWWLoadAssetbundlePrefab("Prefab/UI/MsgPanel/WorldBroadcastPanel", typeof(GameObject)) as GameObject);
        bannerPanel.transform.localPosition = new Vector3(0, 280, -2900);
        UiFactory.Ins.ShowUI(UiPrefabName.StartGamePanel, true, false);
        Singleton<GlobalMG>.Ins.m_LoginControl.AutoLogin();
    }
}
