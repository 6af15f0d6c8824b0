using UnityEngine;

/// <summary>
/// The game's alerts; a second alert is one shown over a first dialog.
/// </summary>
public class AlertMsgData : BaseMonoMG<AlertMsgData>
{
    private GameObject m_SecondAlert;

    /// <summary>
    /// Shows the alert of the message id that the data carries first, through the message panel;
    /// the buttons' callbacks go to its dialog. A second alert is the dialog that this call shows.
    /// </summary>
    public void addPopGameAlert(ProvisoAlertType proviso, GameAlertType alertType, MsgAlertType msgType, CombatEventData data, MsgPanelBoxDelegate button1Del = null, MsgPanelBoxDelegate button2Del = null)
    {
        GameObject before, shown;
        UiFactory.Ins.cachePrefab.TryGetValue(UiPrefabName.MsgPanel, out before);
        if (alertType == GameAlertType.kPopWithCombatEventData)
            Singleton<NotificationMG>.Ins.Broadcast<CombatEventData, MsgPanelBoxDelegate, MsgPanelBoxDelegate>(AllEvent.Popup_One_Message_With_CombatEventData, data, button1Del, button2Del);
        else
            Singleton<NotificationMG>.Ins.Broadcast<int, MsgPanelBoxDelegate, MsgPanelBoxDelegate>(AllEvent.Popup_One_Message, (int)data.m_FirstObject, button1Del, button2Del);
        if (msgType == MsgAlertType.kMsgSecondAlert && UiFactory.Ins.cachePrefab.TryGetValue(UiPrefabName.MsgPanel, out shown) && shown != before)
            m_SecondAlert = shown;
    }

    /// <summary>Closes the second alert, if one is up.</summary>
    public void CloseSecondAlert()
    {
        if (m_SecondAlert != null)
            Destroy(m_SecondAlert);
        m_SecondAlert = null;
    }
}
