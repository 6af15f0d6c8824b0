/*
 * Builds a dictionary of level config, team layout and jewel text, then passes it to LevelMG to
 * switch into the PrepareLevel state.
 */
using System.Collections.Generic;
using UnityEngine;
public class test_combat__ : MonoBehaviour
{
    void Awake()
    {
    }

    void prepareTestData(){

        Dictionary<int, object> test = new Dictionary<int, object>();

        //初始化关卡数据
        object levelData = Singleton<ConfigMG>.Ins.m_LevelTable.GetConfigByKey(100001);
        test.Add(0, levelData);


        //初始化队伍(使用hero_ui_data队伍ID代表个数)
        int[] teamRole = new int[] { 0, 1, 2, 2 };
        test.Add(1, teamRole);

        //初始化宝石信息
        string str_jewelData = Singleton<InputOutputMG>.Ins.LoadText("Level/test");
        // The keys used are 0, 1 and 3, with no entry under 2.
        test.Add(3, str_jewelData);


        LevelMG.Ins.SwitchToLevelState(LevelState.PrepareLevel,test);
    }

    void Update()
    {
    }
}
