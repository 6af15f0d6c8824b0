using UnityEngine;

/// <summary>
/// The game's alerts; a second alert is one shown over a first dialog.
/// </summary>
public class AlertMsgData : BaseMonoMG<AlertMsgData>
{
    private GameObject m_SecondAlert;

    /// <summary>Closes the second alert, if one is up.</summary>
    public void CloseSecondAlert()
    {
        if (m_SecondAlert != null)
            Destroy(m_SecondAlert);
        m_SecondAlert = null;
    }
}
