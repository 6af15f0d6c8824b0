/*
 * Shows one invite-reward row. setData stores the config, and RefreshUI fills the title and up to
 * four reward slots taken from the grid's first four children, then sets the claim state. A slot
 * is shown only when its item ID is positive and the item table has that ID. RewardState chooses
 * between the claimed mark and a claim button with a progress bar, and the button sends a request
 * keyed by the config ID.
 */
using UnityEngine;

public class FriendInviteRewardItemLogic : MonoBehaviour
{
    public UIGrid GridLayer;
    public GameObject GetRewardNode;
    public UIButton GetRewardBtn;
    public UISlider GetRewardProgress;
    public GameObject HasRewardedNode;
    public UILabel TitleLabel;

    /// <summary>
    /// Config of the bound row; set only by setData, and every other method reads it.
    /// </summary>
    private InviteFriendConfig m_config;

    private void Awake()
    {
        UIEventListener.Get(GetRewardBtn.gameObject).onClick = OnGetRewardBtnClick;
        
        UnityUtility.SetChildObjectValue(HasRewardedNode, "Label", Localization.instance.Get("Friend_Invite_007"));
    }

    private void RefreshUI()
    {
        // RewardDesc is a localization key.
        TitleLabel.text = Localization.instance.Get(m_config.RewardDesc);

        // A non-positive ID hides the matching slot, so a row rebound to a config with fewer
        // rewards hides the extras.
        if (m_config.RewardItemID1 > 0)
        {
            setAward(GridLayer.transform.GetChild(0).gameObject, m_config.RewardItemID1, m_config.RewardItemNum1);
        }
        else
        {
            GridLayer.transform.GetChild(0).gameObject.SetActive(false);
        }

        if (m_config.RewardItemID2 > 0)
        {
            setAward(GridLayer.transform.GetChild(1).gameObject, m_config.RewardItemID2, m_config.RewardItemNum2);
        }
        else
        {
            GridLayer.transform.GetChild(1).gameObject.SetActive(false);
        }

        if (m_config.RewardItemID3 > 0)
        {
            setAward(GridLayer.transform.GetChild(2).gameObject, m_config.RewardItemID3, m_config.RewardItemNum3);
        }
        else
        {
            GridLayer.transform.GetChild(2).gameObject.SetActive(false);
        }

        if (m_config.RewardItemID4 > 0)
        {
            setAward(GridLayer.transform.GetChild(3).gameObject, m_config.RewardItemID4, m_config.RewardItemNum4);
        }
        else
        {
            GridLayer.transform.GetChild(3).gameObject.SetActive(false);
        }

        GridLayer.Reposition();
        RewardState();
    }

    /// <summary>
    /// If the item ID is not in the item table, the slot is left as it was, neither shown nor
    /// hidden here.
    /// </summary>
    private void setAward(GameObject item, int ItemId, int ItemNums)
    {
        ItemConfig _config = Singleton<ConfigMG>.Ins.m_ItemTable.GetConfigByKey(ItemId);

        if (_config == null)
        {
            return;
        }

        item.SetActive(true);
        item.GetComponent<itemLogic>().setIconState(_config, ItemNums);
    }

    private void RewardState()
    {
        // Without invite info, both nodes keep their previous state.
        if (Singleton<DataCenter>.Ins.m_FriendData.m_myInviteInfo == null)
        {
            return;
        }

        if (Singleton<DataCenter>.Ins.m_FriendData.ifHasRewardedInInviteReward(m_config.ID))
        {
            HasRewardedNode.SetActive(true);
            GetRewardNode.SetActive(false);
        }
        else
        {
            HasRewardedNode.SetActive(false);
            GetRewardNode.SetActive(true);

            int num = Singleton<DataCenter>.Ins.m_FriendData.getRewardStateValueByID(m_config.ID);

            // The target is ConditionNum when PlayerNum is 0 and PlayerNum otherwise; the button
            // is enabled once num reaches the target. With num 3 and a target of 5, the label
            // reads 3/5, the slider sits at 0.6 and the button stays disabled.
            if (m_config.PlayerNum == 0)
            {
                int con_num = m_config.ConditionNum;
                if (num >= con_num)
                {
                    UnityUtility.SetChildObjectValue(GetRewardBtn.gameObject, "Label", Localization.instance.Get("Friend_Invite_009"));
                    GetRewardBtn.isEnabled = true;
                }
                else
                {
                    UnityUtility.SetChildObjectValue(GetRewardBtn.gameObject, "Label", Localization.instance.Get("Friend_Invite_010"));
                    GetRewardBtn.isEnabled = false;
                }

                UnityUtility.SetChildObjectValue(GetRewardProgress.gameObject, "ProgressLabel", (num + "/" + con_num).ToString());
                GetRewardProgress.sliderValue = (float)num / (float)con_num;
            }
            else
            {
                if (num >= m_config.PlayerNum)
                {
                    UnityUtility.SetChildObjectValue(GetRewardBtn.gameObject, "Label", Localization.instance.Get("Friend_Invite_009"));
                    GetRewardBtn.isEnabled = true;
                }
                else
                {
                    UnityUtility.SetChildObjectValue(GetRewardBtn.gameObject, "Label", Localization.instance.Get("Friend_Invite_010"));
                    GetRewardBtn.isEnabled = false;
                }

                UnityUtility.SetChildObjectValue(GetRewardProgress.gameObject, "ProgressLabel", (num + "/" + m_config.PlayerNum).ToString());
                GetRewardProgress.sliderValue = (float)num / (float)m_config.PlayerNum;
            }
        }
    }

    private void OnGetRewardBtnClick(GameObject obj)
    {
        // The row itself does not change here; the list panel removes the entry when
        // Get_Invite_Reward_Success arrives.
        Singleton<GlobalMG>.Ins.m_FriendController.sendInviteRewardRequest(m_config.ID);
    }

    /// <summary>
    /// Called from the reward list's bind callback; each call redraws the whole row.
    /// </summary>
    public void setData(InviteFriendConfig config)
    {
        m_config = config;
        RefreshUI();
    }
}
