/*
 * Builds display data for four hero types from the actor config table. Initialize() resets the
 * list, then, in the fixed order ZS, FS, GJS, MS, reads each type's config row. It localizes the
 * name and description and copies the image fields unchanged. Each row must exist, since its
 * fields are read without a check.
 */
using ClientProtocol;
using System.Collections.Generic;
using UnityEngine;
using Cmd;

public class HeroInfoUIData
{
    public HeroType heroType;
    public string Name;
    public string ImageAtlas;            //这是英雄界面使用的人物头像
    public string InsetAtlas;            //这是招募界面使用的头像Inset的切图资源，即右边外包边框
    public string Describe;
    public string ImageIcon;
    public string Inset;                 //这是招募界面使用的头像Inset的具体图片，右边边框的ICON
}

public class GameHeroEmployUiData
{
    public List<HeroInfoUIData> mHeroInfoUIDataList;
    public int selectHero;
    /// <summary>
    /// The order filled in here sets the order of mHeroInfoUIDataList, so index 0 is always ZS.
    /// </summary>
    private HeroType[] mHeroTypes = new HeroType[4];

    public void Initialize()
    {
        mHeroInfoUIDataList = new List<HeroInfoUIData>();

        mHeroTypes[0] = HeroType.ZS;
        mHeroTypes[1] = HeroType.FS;
        mHeroTypes[2] = HeroType.GJS;
        mHeroTypes[3] = HeroType.MS;

        for (int length_cnt = 0; length_cnt < 4; length_cnt++)
        {
            HeroInfoUIData data = new HeroInfoUIData();
            ActorCommonConfig tmpActorCommonConfig = Singleton<ConfigMG>.Ins.m_ActorCommonTable.GetConfigByKey((int)mHeroTypes[length_cnt]);

            data.Name = Localization.instance.Get(tmpActorCommonConfig.Name);
            data.ImageAtlas = tmpActorCommonConfig.ImageAtlas;
            data.InsetAtlas = tmpActorCommonConfig.InsetAtlas;
            data.Describe = Localization.instance.Get(tmpActorCommonConfig.Describe);
            data.ImageIcon = tmpActorCommonConfig.ImageIcon;
            data.Inset = tmpActorCommonConfig.Inset;
            data.heroType = mHeroTypes[length_cnt];

            mHeroInfoUIDataList.Add(data);
        }
    }
}
