using UnityEngine;

/// <summary>
/// The formation panel before a fight: the reserve (the hired heroes, those in the team ticked) and
/// the team as hero slots, made again whenever the team changes; in an expedition the opponent's
/// team too, and the HP left. Its confirm button closes it and goes on through mCallback.
/// </summary>
public class EditYuanzhengRoleQueue : MonoBehaviour
{
    public Callback mCallback;
    public GameObject ConfirmBtn;
    public UIGrid ReserveGrid;
    public UIGrid TeamGrid;
    public UIGrid EnemyGrid;
    /// <summary>The hero slot that the grids' slots are made from.</summary>
    public GameObject SlotPrefab;

    void Awake()
    {
        UIEventListener.Get(ConfirmBtn).onClick = OnConfirmBtnClick;
        Singleton<NotificationMG>.Ins.AddListener(AllEvent.Role_Out_Fight_Refresh, Refresh);
    }

    void Start()
    {
        Refresh();
    }

    void OnDestroy()
    {
        Singleton<NotificationMG>.Ins.RemoveListener(AllEvent.Role_Out_Fight_Refresh, Refresh);
    }

    void Refresh()
    {
        DataCenter data = Singleton<DataCenter>.Ins;
        bool expedition = data.m_YuanzhengData.isInYuanzheng;
        Clear(ReserveGrid);
        Clear(TeamGrid);
        Clear(EnemyGrid);
        foreach (RoleData role in data.mGameRoleSystemUiData.mHireHeroList)
        {
            bool dead = expedition && Singleton<YuanzhengMG>.Ins.getHeroHpById(role.heroID) <= 0;
            AddSlot(ReserveGrid, role, "Reserve").SetHeroItemData(Shop(role), true, data.choosedRole.Contains(role), dead);
        }
        foreach (RoleData role in data.choosedRole)
        {
            HeroAvatarSlot slot = AddSlot(TeamGrid, role, "Team");
            slot.SetHeroItemData(Shop(role), false, false);
            if (expedition)
                slot.setHeroState(HeroState.My);
        }
        if (expedition)
        {
            foreach (RoleData role in data.m_YuanzhengData.m_ChallengePlayer.choosedRole)
            {
                HeroAvatarSlot slot = AddSlot(EnemyGrid, role, "Enemy");
                slot.SetHeroItemData(Shop(role), false, false, false, true);
                slot.setHeroState(HeroState.Enemy);
            }
        }
        ReserveGrid.Reposition();
        TeamGrid.Reposition();
        EnemyGrid.Reposition();
    }

    private static ShopHeroData Shop(RoleData role)
    {
        return Singleton<HeroShopMG>.Ins.GetShopHeroDataByHeroId(role._ConfigId);
    }

    /// <summary>A slot of the hero's quality in the grid, named after the group and the hero.</summary>
    private HeroAvatarSlot AddSlot(UIGrid grid, RoleData role, string group)
    {
        HeroAvatarSlot slot = NGUITools.AddChild(grid.gameObject, SlotPrefab).GetComponent<HeroAvatarSlot>();
        slot.name = group + role.heroID;
        slot.setQuality(role.GetQuality());
        return slot;
    }

    private static void Clear(UIGrid grid)
    {
        foreach (Transform child in grid.transform)
        {
            child.gameObject.SetActive(false);
            Destroy(child.gameObject);
        }
    }

    void OnConfirmBtnClick(GameObject go)
    {
        UiFactory.Ins.UnshowUI(gameObject);
        if (mCallback != null)
            mCallback();
    }
}
