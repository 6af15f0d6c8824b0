/*
 * Shows one application and, on a button press, sends the guild manager a review of that role
 * alone; setData must run before any click, since both handlers read the stored application's uid.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>One application to the guild: the role, its level and fight power, approve and refuse.</summary>
public class GuildApplyItemAreaLogic : MonoBehaviour
{
    public UILabel NameLabel;
    public UILabel LevelLabel;
    public UILabel FightPointLabel;
    public GameObject AgreeBtn;
    public GameObject RefuseBtn;

    private Cmd.GuildApplyData m_Apply;

    void Awake()
    {
        UIEventListener.Get(AgreeBtn).onClick = OnAgreeBtnClick;
        UIEventListener.Get(RefuseBtn).onClick = OnRefuseBtnClick;
    }

    public void setData(Cmd.GuildApplyData data)
    {
        m_Apply = data;
        NameLabel.text = data.rolename;
        LevelLabel.text = data.level.ToString();
        FightPointLabel.text = data.fightpoint.ToString();
    }

    void OnAgreeBtnClick(GameObject obj)
    {
        // The one uid goes in a list because CheckGuildApply reviews a batch, the same call that
        // refuses many applications at once.
        Singleton<GuildMG>.Ins.CheckGuildApply(new List<int> { m_Apply.uid }, EGuildApplyOperateType.Agree);
    }

    void OnRefuseBtnClick(GameObject obj)
    {
        Singleton<GuildMG>.Ins.CheckGuildApply(new List<int> { m_Apply.uid }, EGuildApplyOperateType.Refuse);
    }
}
