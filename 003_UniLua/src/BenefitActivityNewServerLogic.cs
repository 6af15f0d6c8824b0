/*
 * Fills one activity row from the prize list, condition word and id it is given, and reads the
 * rest from NewActivityMG's config for that id. The click looks up the id stored here, so
 * setNewServerActivityState must run before any click. While the activity is undone and has a jump
 * target, a click opens that panel; otherwise it asks BenefitActivityLogic1's instance to send the
 * claim.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A row of a new-server reward activity: its condition and progress, its prizes in the slots
/// item1 to item4, and a button that claims the reward once the activity is done (or, before that,
/// jumps to where it is done).
/// </summary>
public class BenefitActivityNewServerLogic : MonoBehaviour
{
    public UILabel conditionLabel;
    public UILabel progressLabel;
    public GameObject m_getRewardBtn;

    private int m_NewActivityId;

    public int getActivityId()
    {
        return m_NewActivityId;
    }

    void Awake()
    {
        UIEventListener.Get(m_getRewardBtn).onClick = onClickGetRewardBtn;
    }

    public void setNewServerActivityState(List<NewActivityPrize> _prizeList, string _conditionWord, int _activityId)
    {
        m_NewActivityId = _activityId;
        NewActivityConf config = Singleton<NewActivityMG>.Ins.getConfigById(_activityId);
        conditionLabel.text = Localization.instance.Get(_conditionWord);
        // Only the first condition's progress is shown, e.g. current 3 and finish 10 give "3/10".
        NewActivityCondition condition = config.ConditionList[0];
        progressLabel.gameObject.SetActive(config.ProgressHide == 0);
        progressLabel.text = condition.currentValue + "/" + condition.FinishValue;

        // Prizes fill item1 to item4 in list order: with two prizes, item3 and item4 are hidden,
        // and prizes past the fourth are never shown.
        for (int i = 1; i <= 4; i++)
        {
            GameObject slot = transform.FindChild("item" + i).gameObject;
            slot.SetActive(i <= _prizeList.Count);
            if (i <= _prizeList.Count)
                slot.GetComponent<itemLogic>().setIconState(Singleton<ConfigMG>.Ins.m_ItemTable.GetConfigByKey(_prizeList[i - 1].ItemIdx), _prizeList[i - 1].ItemNum);
        }

        // The button is hidden only when the activity is undone and JumpUI is 0 or less.
        m_getRewardBtn.SetActive(config.HasDone || config.JumpUI > 0);
        string state = Singleton<NewActivityMG>.Ins.ActivityStateString(_activityId, m_getRewardBtn);
        UILabel label = m_getRewardBtn.GetComponentInChildren<UILabel>();
        if (label != null)
            label.text = state;
    }

    private void onClickGetRewardBtn(GameObject obj)
    {
        NewActivityConf config = Singleton<NewActivityMG>.Ins.getConfigById(m_NewActivityId);
        if (!config.HasDone && config.JumpUI > 0)
        {
            Singleton<PanelJumpMG>.Ins.JumpByConfigID(config.JumpUI, null);
            return;
        }
        BenefitActivityLogic1.s_Instance.sendGetRewardRequest(m_NewActivityId, obj);
    }
}
