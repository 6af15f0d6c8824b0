using UnityEngine;

/// <summary>
/// The news that the guild was created; its button closes it and calls back the creator.
/// </summary>
public class GuildCreateSuccessPanelLogic : MonoBehaviour
{
    public GameObject OkBtn;

    private Callback m_CallBack;

    void Awake()
    {
        UIEventListener.Get(OkBtn).onClick = OnOkBtnClick;
    }

    public void setCallBackFunc(Callback callBack)
    {
        m_CallBack = callBack;
    }

    void OnOkBtnClick(GameObject obj)
    {
        UiFactory.Ins.UnshowUI(gameObject);
        if (m_CallBack != null)
            m_CallBack();
    }
}
