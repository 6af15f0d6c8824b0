/*
 * Holds the activity list received from the server together with per-id activity details.
 */
using System.Collections.Generic;
using Cmd;
public class ActivityNoticeDatas
{
    public ActivitySimpleList m_ActivitySimpleList;

    public Dictionary<int, Cmd.ActivityInfo> m_ActivityInfoDictionary = new Dictionary<int,ActivityInfo>();
}
