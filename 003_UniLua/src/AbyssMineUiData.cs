/*
 * Plain holder of four integer counters and a list of item replies.
 */
using Cmd;
using ClientProtocol;
using System.Collections.Generic;
using UnityEngine;

public class AbyssMineUiData
{
    public int digElementNum;
    public int gold1time;
    public int gold10time;
    public int tokentime;

    public List<ItemData_Response> mItemIdList = new List<ItemData_Response>();
}
