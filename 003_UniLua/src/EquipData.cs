/*
 * Turns stored player-data rows into EquipData objects and writes a level back to local storage.
 * EquipData.Deserialization copies listId and currentLevel, and returns null for a null row.
 * Serialization updates the currentLevel column of the local row whose listId matches.
 * EquipData_Dictionary.Deserialization keeps the keys but gives each one a new EquipData with
 * listId 0 and currentLevel 1.
 */
using UnityEngine;
using ClientProtocol;
using System.Collections.Generic;

public class EquipData
{
    public short listId;
    public int currentLevel = 1;
    public EquipData()
    {

    }
    public static EquipData Deserialization(PlayerDataConfig equipConfig)
    {
        if (equipConfig == null) return null;
        EquipData equipData = new EquipData();
        equipData.listId = equipConfig.listId;
        equipData.currentLevel = equipConfig.currentLevel;
        return equipData;
    }
    public void Serialization()
    {
        DataCenter.Ins.mLocalDataMg.m_PlayerDataLocal.UpdateIntoDB(new string[] { "currentLevel" }, new string[] { currentLevel.ToString() }, "listId", listId.ToString());
    }
}
public class EquipData_Dictionary
{
    public EquipData_Dictionary()
    {

    }
    public static Dictionary<string, EquipData> Deserialization(Dictionary<string,PlayerDataConfig> equipdatas)
    {
        if (equipdatas == null) return null;
        Dictionary<string, EquipData> dic = new Dictionary<string, EquipData>();
        foreach (var item in equipdatas)
        {
            EquipData equipData = new EquipData();
            dic.Add(item.Key, equipData);
        }
        return dic;
    }
    public Dictionary<string, object> Serialization()
    {
        Dictionary<string, object> dic = new Dictionary<string, object>();

        return dic;
    }
}
