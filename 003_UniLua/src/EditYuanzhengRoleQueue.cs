using UnityEngine;

/// <summary>The formation panel before a fight; its confirm button closes it and goes on through mCallback.</summary>
public class EditYuanzhengRoleQueue : MonoBehaviour
{
    public Callback mCallback;
    public GameObject ConfirmBtn;

    void Awake()
    {
        UIEventListener.Get(ConfirmBtn).onClick = OnConfirmBtnClick;
    }

    void OnConfirmBtnClick(GameObject go)
    {
        UiFactory.Ins.UnshowUI(gameObject);
        if (mCallback != null)
            mCallback();
    }
}
