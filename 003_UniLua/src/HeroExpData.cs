using UnityEngine;

/// <summary>
/// Per-hero experience snapshot. Per its field note, iQuality applies only to experience cards.
/// </summary>
public class HeroExpData
{
    public int iHeroID;             //英雄的stid
    public int iHeroType;           //英雄的类型
    public int iStarNum;            //星数
    public int iLevel;              //英雄等级
    public float fExpBarValue;      //当前经验
    public int iCurExpNum;          //该等级英雄的经验值
    public int iNeedExpNum;         //该等级升到下一等级需要的经验值
    public int iQuality;            //品质(只适用于被经验卡)
}
