/*
 * Shows one leaderboard row, either a ranked player or a guild, along with up to four prize slots
 * and a reward button. setLeaderBoardActivityState stores the activity id, caches its config and
 * then sets up the button. setRewardBtnState reads that cached config, so it only works after the
 * cache is filled. On click, the row either jumps to another panel or sends a reward request
 * through BenefitActivityLogic1.s_Instance.
 */
using System.Collections.Generic;
using UnityEngine;

public class BenefitActivityLeaderBoardLogic : MonoBehaviour 
{
    public UILabel playerName;
    public UILabel fightPoint;
    public GameObject m_getRewardBtn;
    public GameObject m_sprite;
    
    private int _NewActivityId;
    private NewActivityConf m_config;

    public int getActivityId()
    {
        return this._NewActivityId;
    }
    void Awake()
    {
        UIEventListener.Get(m_getRewardBtn).onClick = onClickgetRewardBtn;
    }

	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {

    }

    public void setLeaderBoardInfo(Cmd.AllRankingData _data , int index)
    {
        // For index 3 this builds "NO3:" plus the role name wrapped in an NGUI colour tag, which
        // [-] closes.
        string p_name = "NO" + index + ":[60f0ff]" + _data.rolename + "[-]";
        string p_fightpoint = "战力: [60f0ff]" + _data.num + "[-]";

        this.playerName.text = Localization.instance.Get(p_name);
        this.fightPoint.text = Localization.instance.Get(p_fightpoint);
    }

    public void setLeaderBoardInfo(NewActivityConf config, Cmd.Guild_Response _data, int index)
    {
        // Uses config.ConditionWord as the format template, with the guild name as {0}.
        string guildname = string.Format(config.ConditionWord, _data.guildname);

        this.playerName.text = Localization.instance.Get(guildname);
        if(m_sprite != null)
        {
            // The marker shows only when the activity is done and its reward has not been
            // collected yet.
            if (config.HasDone && !config.HasGetReward)
            {
                m_sprite.SetActive(true);
            }
            else
            {
                m_sprite.SetActive(false);
            }
        }
    }

    public void setLeaderBoardActivityState(List<NewActivityPrize> _prizeList, int _activityId)
    {
        int prizeCount = _prizeList.Count;
        // 奖励
        for (int i = 1; i <= prizeCount && i <= 4; i++)
        {
            var item = this.transform.FindChild("item" + i).gameObject.GetComponent<itemLogic>();
            int itemIndex = _prizeList[i-1].ItemIdx;
            ItemConfig itemConfig = ConfigMG.Ins.m_ItemTable.GetConfigByKey(itemIndex);
            item.setIconState(itemConfig, _prizeList[i-1].ItemNum);
        }

        // With 2 prizes, this loop hides item3 and item4.
        for (int i = prizeCount + 1; i <= 4; i++)//需要隐藏掉多余的条件（有的活动没有3个条件）
        {
            this.transform.FindChild("item" + i).gameObject.SetActive(false);
        }

        this._NewActivityId = _activityId;
        // Fills m_config before setRewardBtnState reads it.
        m_config = Singleton<NewActivityMG>.Ins.getConfigById(_NewActivityId);
        setRewardBtnState(this._NewActivityId);
    }

    private void setRewardBtnState(int _id)
    {
        UILabel btnlabel = m_getRewardBtn.GetComponentInChildren<UILabel>();
        if (btnlabel != null)
        {
            btnlabel.text = NewActivityMG.Ins.ActivityStateString(_id, m_getRewardBtn);
        }

        // Hides the button only when the activity is not done and has no jump target. Otherwise
        // the button shows, either to claim the reward or to jump.
        if (!m_config.HasDone && m_config.JumpUI <= 0)
        {
            m_getRewardBtn.SetActive(false);
        }
        else
        {
            m_getRewardBtn.SetActive(true);
        }
    }

    private void setRewardBtnStateByTime()
    {
        // BeginTime and EndTime are strings, and int.Parse throws if either is not numeric.
        int begintime = int.Parse(m_config.BeginTime);
        int endtime = int.Parse(m_config.EndTime);
        // Changes visibility only for a done, unclaimed activity with a valid window. For example,
        // with begin 100 and end 200, a current time of 150 shows the button and 250 hides it.
        if (m_config.HasDone && !m_config.HasGetReward && begintime > 0 && endtime > begintime)
        {
            int currenttime = TimeMG.Instance().getCurrentTime();
            if (currenttime >= begintime && currenttime <= endtime)
            {
                m_getRewardBtn.SetActive(true);
            }
            else
            {
                m_getRewardBtn.SetActive(false);
            }
        }
    }


    private void onClickgetRewardBtn(GameObject obj)
    {
        // Fetches the config again instead of using m_config.
        NewActivityConf config = NewActivityMG.Ins.getConfigById(_NewActivityId);

        // An unfinished activity with a jump target opens that panel instead of requesting the
        // reward.
        if (!config.HasDone && config.JumpUI > 0)
        {
            Singleton<PanelJumpMG>.Ins.JumpByConfigID(config.JumpUI, null);
            return;
        }

        BenefitActivityLogic1.s_Instance.sendGetRewardRequest(_NewActivityId, obj);
    }
   
}
