/*
 * Shows one exchange activity in a grid of up to three "itemN" slots, with its exchange button and
 * a label for the exchanges left. setExchangeActivityState fills the slots with condition items
 * first and then prize items, hides the slots it does not use and repositions the grid. It then
 * stores the activity id and refreshes the button and label from the config that NewActivityMG
 * returns for that id. setRewardBtnState, setLeftTimes and the click handler all read that stored
 * id, so they depend on it being set first.
 */
using System.Collections.Generic;

using UnityEngine;

public class BenefitActivityExchangeLogic : MonoBehaviour 
{
    public GameObject exchangeBtn;

    public GameObject gridPanel;
    public UILabel leftTimesLabel;
    public UILabel targetLabel;
    public GameObject backGround;
    private UIGrid grid;

    private int m_NewActivityId;
    /// <summary>
    /// Exposes the same field that getActivityId returns.
    /// </summary>
    public int ActivityId { get { return m_NewActivityId; } set { m_NewActivityId = value; } }
    private int leftExchangeTimes;
   
    // Use this for initialization
    void Start()
    {

        grid = gridPanel.GetComponent<UIGrid>();
        UIEventListener.Get(exchangeBtn).onClick = onClickExchangeBtn;
    }

    /// <summary>
    /// Sets the button's enabled state and the background's visibility from one flag, the same
    /// pairing that setRewardBtnState derives from canBeReward.
    /// </summary>
    public void refreshState(bool can)
    {
        exchangeBtn.GetComponent<UIButton>().isEnabled = can;
        backGround.SetActive(can);
    }
   
    public int getActivityId()
    {
        return m_NewActivityId;
    }
    private void setRewardBtnState(int _id)
    {
        UILabel btnlabel = exchangeBtn.GetComponentInChildren<UILabel>();
        // Looks the config up by the stored field, not by the argument.
        NewActivityConf config = NewActivityMG.Ins.getConfigById(m_NewActivityId);
        if(btnlabel != null)
        {
            btnlabel.text = config.AfterText;
            
        }
        // One canBeReward result decides both whether the button is enabled and whether the
        // background shows.
        bool bCan = NewActivityMG.Ins.canBeReward(config);
        exchangeBtn.GetComponent<UIButton>().isEnabled = bCan;
        backGround.SetActive(bCan);
        targetLabel.text = Localization.instance.Get(config.ConditionWord);
    }

    public void setExchangeActivityState(  List<NewActivityCondition> _conditionList , List<NewActivityPrize> _prizeList , int _activityId)
    {
        int conditionCount = _conditionList.Count;

        // Conditions take the first slots, so two conditions fill item1 and item2.
        for (int i = 0; i < conditionCount; i++)
        {
            GameObject child = gridPanel.transform.FindChild("item" + (i+1)).gameObject;
            var item = child.GetComponent<itemLogic>();
            int itemId = _conditionList[i].Target;
            ItemConfig itemConfig = ConfigMG.Ins.m_ItemTable.GetConfigByKey(itemId);
            item.setIconState(itemConfig, _conditionList[i].FinishValue);
        }

        int prizeCount = _prizeList.Count;
        // Prizes continue after the conditions. With 2 conditions and 1 prize, i runs from 2 to 2,
        // the prize list index is 2 - 2 = 0, and the prize lands in item3.
        for (int i = conditionCount; i < (prizeCount + conditionCount); i++)
        {
            var item = gridPanel.transform.FindChild("item" + (i + 1)).gameObject.GetComponent<itemLogic>();
            int itemId = _prizeList[i- conditionCount].ItemIdx;
            ItemConfig itemConfig = ConfigMG.Ins.m_ItemTable.GetConfigByKey(itemId);
            item.setIconState(itemConfig, _prizeList[i- conditionCount].ItemNum);
        }
       
        // With 1 condition and 1 prize, this loop hides item3. Nothing in this method turns a slot
        // back on.
        for (int i = (prizeCount + conditionCount); i < 3; i++)//需要隐藏掉多余的条件（有的活动没有3个条件）
        {
            gridPanel.transform.FindChild("item" + (i + 1)).gameObject.SetActive(false);
        }
        // Repositions the grid after hiding slots so the visible items close up.
        gridPanel.GetComponent<UIGrid>().Reposition();
        // Assigned only after the slots are filled but before the two refresh calls below, which
        // read it.
        m_NewActivityId = _activityId;
        setRewardBtnState( m_NewActivityId); 
        setLeftTimes();

    }
    public void setLeftTimes()
    {
        NewActivityConf config = NewActivityMG.Ins.getConfigById(m_NewActivityId);
        leftExchangeTimes = config.leftRepeatTimes;
        // The localized format receives the exchanges left as {0} and config.Repeat as {1}.
        leftTimesLabel.text = string.Format(Localization.instance.Get("prefabs_40_05"),leftExchangeTimes,config.Repeat);
    }

    private void onClickExchangeBtn(GameObject obj)
    {
        BenefitActivityLogic1.s_Instance.sendGetRewardRequest(this.m_NewActivityId, obj);
    }
}
