using UnityEngine;

/// <summary>
/// One row of the friend list: the friend's name and level, and the buttons of what the row offers:
/// praise, collect energy, challenge, and in delete mode delete. The friend panel fills it and
/// follows its energy countdown.
/// </summary>
public class FriendItemUILogic : MonoBehaviour
{
    public UILabel NameLabel;
    public UILabel LevelLabel;
    public GameObject SelectedMark;
    public GameObject FriendBtn;
    public UIButton PraiseBtn;
    public GameObject SendEnergyBtn;
    public UILabel SendEnergyBtnLabel;
    public GameObject ChallangeBtn;
    public UILabel ChallangeBtnLabel;
    public GameObject FriendDelBtn;

    /// <summary>Collects the energy of the friend of that uid.</summary>
    public Callback<int> onSendEnergyDelegate;
    /// <summary>Rebuilds the list once the friend is deleted.</summary>
    public FriendAddSuccessCallBack onFriendListUpdateDelegate;

    public Cmd.SimpleRole RoleInfor { get; private set; }

    void Awake()
    {
        UIEventListener.Get(PraiseBtn.gameObject).onClick = OnPraiseBtnClick;
        UIEventListener.Get(SendEnergyBtn).onClick = OnSendEnergyBtnClick;
        UIEventListener.Get(ChallangeBtn).onClick = OnChallangeBtnClick;
        UIEventListener.Get(FriendDelBtn).onClick = OnDelBtnClick;
        FriendDelBtn.SetActive(false);
        SelectedMark.SetActive(false);
    }

    public void SetData(Cmd.SimpleRole role)
    {
        RoleInfor = role;
        NameLabel.text = role.rolename;
        LevelLabel.text = role.level.ToString();
    }

    public int GetFriendItemUid()
    {
        return RoleInfor.uid;
    }

    public void SetFriendBtnActive(bool active)
    {
        FriendBtn.SetActive(active);
    }

    public void SetSelected(bool selected)
    {
        SelectedMark.SetActive(selected);
    }

    public void ShowFriendDelBtn(bool show)
    {
        FriendDelBtn.SetActive(show);
    }

    public void setPraiseBtnState(bool enable)
    {
        PraiseBtn.isEnabled = enable;
    }

    public void SetSendEnrgyBtnEnable(bool enable)
    {
        SendEnergyBtn.GetComponent<UIButton>().isEnabled = enable;
    }

    void OnPraiseBtnClick(GameObject go)
    {
        Singleton<GlobalMG>.Ins.m_FriendController.PraiseFriend(RoleInfor.uid);
    }

    void OnSendEnergyBtnClick(GameObject go)
    {
        if (onSendEnergyDelegate != null)
            onSendEnergyDelegate(RoleInfor.uid);
    }

    void OnChallangeBtnClick(GameObject go)
    {
        Singleton<GlobalMG>.Ins.m_FriendController.PrepareFriendChallange(RoleInfor.uid);
    }

    void OnDelBtnClick(GameObject go)
    {
        Singleton<GlobalMG>.Ins.m_FriendController.DeleteFriend(RoleInfor.uid, onFriendListUpdateDelegate);
    }
}
