/*
 * A slot in the friend-praise reward list. setFriendItemData stores the reward config and shows a
 * VIP badge when NeedVIp is above zero. setReceivedState clears the slot and then applies one of
 * three display states. OnClick shows a VIP alert when the player's VIP level is too low, does
 * nothing when the praise count is below NeedNum, and otherwise requests the reward through the
 * friend controller.
 */
using UnityEngine;

public class GetRewardItemLogic : itemLogic
{
    public GameObject HasRewardMark;
    public UITexture HasRewardMarkTexture;
    public GameObject VIPMark;
    public UITexture VIRMarkTexture;
    public GameObject VIPLabel;
    public GameObject RewardEffect;
    private FriendPraiseConfig config;
    private BoxCollider boxCollider;

    public GetRewardItemLogic()
    { 
    }

	void Start()
    {
        // The collider starts disabled so the slot ignores clicks until setReceivedState enables
        // it. setReceivedState and setInitState use boxCollider, which is assigned only here.
        boxCollider = gameObject.GetComponent<BoxCollider>();
        if (boxCollider != null)
        {
            boxCollider.enabled = false;
        } 
        TexTexture tex = Singleton<TextureAtlasMG>.Ins.getTextureByName("layer_40_5", "IconAtlas", null);
        if (tex != null)
        {
            tex.setUITexture(VIRMarkTexture);
        }
        TexTexture tex2 = Singleton<TextureAtlasMG>.Ins.getTextureByName("chengjiu_4", "IconAtlas", null);
        if (tex2 != null)
        {
            tex2.setUITexture(HasRewardMarkTexture);
        }       
	}

    public virtual void OnClick()
    {
        FriendPraiseConfig rConfig = Singleton<ConfigMG>.Ins.m_FriendPraiseTable.GetConfigByKey(config.ID);
        // NeedVIp is a string parsed on every use. For example, "3" against VIP level 2 shows an
        // alert whose confirm opens the VIP panel.
        if (int.Parse(rConfig.NeedVIp) > Singleton<DataCenter>.Ins.m_PlayerData.VIPLevel)
        {
            BaseMonoMG<AlertMsgData>.Ins.addPopGameAlert(ProvisoAlertType.kProvisoNoneAlert, GameAlertType.kPopNormal, MsgAlertType.kMsgSecondAlert, new CombatEventData(210000058), goToVIPPanel, null);
            return;
        }
        if (rConfig.NeedNum > Singleton<DataCenter>.Ins.m_FriendData.m_BePraiseCount)
        {
            return;
        }

        Singleton<GlobalMG>.Ins.m_FriendController.GetPraisedReward(config.ID);
    }

    public FriendPraiseConfig GetCurrentFriendPraiseConfig()
    {
        return config;
    }

    public void setFriendItemData(FriendPraiseConfig _conf)
    {
        config = _conf;
        setVip();
    }

    public void setReceivedState(RewardState _state)
    {
        // The slot is reset first so only the marks of the chosen state stay visible.
        setInitState();
        switch (_state)
        {
            case RewardState.HasReceive:
                HasRewardMark.SetActive(true);
                break;
            case RewardState.CanReceive:
                boxCollider.enabled = true;
                RewardEffect.SetActive(true);
                break;
            case RewardState.CannotReceive:
                // A slot that cannot be received is greyed but still takes clicks, so OnClick runs
                // its VIP and count checks.
                ItemIcon.color = Color.grey;
                boxCollider.enabled = true;
                break;
            default:
                break;
        }
    }

    void setInitState()
    {
        HasRewardMark.SetActive(false);
        ItemIcon.color = Color.white;
        boxCollider.enabled = false;
        RewardEffect.SetActive(false);
    }
    
    void setVip()
    {
        if (int.Parse(config.NeedVIp) > 0)
        {
            VIPMark.SetActive(true);
            // For example, NeedVIp "2" shows the text "VIP2".
            VIPLabel.GetComponent<UILabel>().text = "VIP" + config.NeedVIp;
        }
        else
        {
            VIPMark.SetActive(false);
            VIPLabel.GetComponent<UILabel>().text = string.Empty;
        }
    }

    void goToVIPPanel()
    {
        UiFactory.Ins.ShowModalUI(UiPrefabName.VIPPanel);
    }
}
