using UnityEngine;

/// <summary>
/// The waiting spinner: a modal window over the screen while the game waits on the server or the
/// platform. Show when it is up, and Hide when it is down, do nothing.
/// </summary>
public class MoreMessageSpin : Singleton<MoreMessageSpin>
{
    private GameObject m_Spinner;

    public void Show()
    {
        if (m_Spinner == null)
            m_Spinner = UiFactory.Ins.ShowModalUI(UiPrefabName.WaitProBar, false, UIEffectType.None);
    }

    public void Hide()
    {
        if (m_Spinner != null)
            UiFactory.Ins.UnshowUI(m_Spinner);
        m_Spinner = null;
    }
}
