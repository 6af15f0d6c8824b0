using UnityEngine;

/// <summary>
/// A rule popup: a title and the rule's text, which each rule panel sets in Init; the close button
/// closes it.
/// </summary>
public abstract class ChallengeRulePanelLogic : MonoBehaviour
{
    public UILabel TitleLabel;
    public UILabel rule;
    public GameObject CloseBtn;

    public abstract void Init();

    void Start()
    {
        Init();
        UIEventListener.Get(CloseBtn).onClick = OnCloseBtnClick;
    }

    void OnCloseBtnClick(GameObject go)
    {
        UiFactory.Ins.UnshowUI(gameObject);
    }
}
