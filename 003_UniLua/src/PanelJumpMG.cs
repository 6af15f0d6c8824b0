using System.Collections.Generic;

/// <summary>
/// Jumps between the game's systems: a JumpInterface row names the system (a PanelType) whose
/// panel opens, and for the levels the stage (Parameter2) that the panel is then taken to. It also
/// keeps the system whose panel showed last.
/// </summary>
public class PanelJumpMG : Singleton<PanelJumpMG>
{
    private static readonly Dictionary<PanelType, UiPrefabName> s_Panels = new Dictionary<PanelType, UiPrefabName>
    {
        { PanelType.Level, UiPrefabName.LevelSelectPanel },
        { PanelType.MainLandScape, UiPrefabName.MainScene },
        { PanelType.Friend, UiPrefabName.FriendPanel },
        { PanelType.Log, UiPrefabName.MailPanel },
        { PanelType.Charge, UiPrefabName.ChargePanel },
    };

    private PanelType m_CurrentPanelType = PanelType.Default;

    /// <summary>Starts following the panels as they show.</summary>
    public void Init()
    {
        EventMG.SysEvent.AddFunc(SysEventType.UISys_EnableUI, OnEnableUI);
    }

    private void OnEnableUI(object panelType)
    {
        m_CurrentPanelType = (PanelType)(int)panelType;
    }

    public PanelType GetCurrentPanelType()
    {
        return m_CurrentPanelType;
    }

    /// <summary>Opens the panel of the row's system; data, else the row's Parameter2, goes on to the panel's JumpToUI.</summary>
    public void JumpByConfigID(int id, object data)
    {
        JumpInterfaceConfig config = Singleton<ConfigMG>.Ins.m_JumpInterfaceTable.GetConfigByKey(id);
        UiPrefabName panel;
        if (config == null || !s_Panels.TryGetValue((PanelType)config.JumpSystem, out panel))
            return;
        UiFactory.Ins.ShowUI(panel, true, false);
        if (data != null || config.Parameter2 > 0)
            UiFactory.Ins.JumpToUI(panel, data ?? config.Parameter2);
    }
}
