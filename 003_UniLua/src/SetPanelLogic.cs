using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The settings panel; logging out starts the game over at the start screen, with no login.
/// </summary>
public class SetPanelLogic : MonoBehaviour
{
    public static void PlayerLogOut()
    {
        BaseMonoMG<NetMG>.Ins.Close();
        LoginDataMG.setValue("LoginMode", LoginMode.None.ToString());
        foreach (KeyValuePair<UiPrefabName, GameObject> window in new List<KeyValuePair<UiPrefabName, GameObject>>(UiFactory.Ins.cachePrefab))
        {
            if (window.Key != UiPrefabName.MsgPanel && window.Value != null)
                UiFactory.Ins.UnshowUI(window.Value);
        }
        Singleton<DataCenter>.Ins.initialize();
        UiFactory.Ins.ShowUI(UiPrefabName.StartGamePanel, true, false);
        Singleton<GlobalMG>.Ins.m_LoginControl.AutoLogin();
    }
}
