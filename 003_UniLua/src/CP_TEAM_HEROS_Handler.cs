using System.Collections.Generic;

/// <summary>
/// The reply to a role's team request: its heroes. A request marked by the friend panel (a
/// friend's defence team) keeps the heroes in the friend data and hands the team to the panel;
/// any other goes to the friend challenge, as error, reply and request.
/// </summary>
public class CP_TEAM_HEROS_Handler : IBaseMsgHandler
{
    private static int s_Mark;

    /// <summary>Marks the next reply not yet marked as the friend panel's.</summary>
    public static void setMark()
    {
        s_Mark++;
    }

    public void HandleMsg(ushort _usErrorcode, byte[] _MsgBuffer, byte[] _MsgSend = null)
    {
        // A marked friend's defence team is the panel's; a challenge asks for another team type.
        if (s_Mark == 0 || ProtoBuf.SerializerFunc.Deserialize<Cmd.GetTeam_Request>(_MsgSend).type != Cmd.TeamType.tType_FriendDefense)
        {
            Singleton<NotificationMG>.Ins.Broadcast<object>(AllEvent.Friend_Get_Challange_Team, new EventData(_usErrorcode, _MsgBuffer, _MsgSend));
            return;
        }
        s_Mark--;
        if (_usErrorcode != 0)
        {
            DebugEx.Error("Loading the friend's team failed, error " + _usErrorcode);
            return;
        }
        int uid = ProtoBuf.SerializerFunc.Deserialize<Cmd.GetTeam_Request>(_MsgSend).uid;
        List<int> team = new List<int>();
        foreach (Cmd.Hero_Response hero in ProtoBuf.SerializerFunc.Deserialize<Cmd.HeroList_Response>(_MsgBuffer).list)
        {
            RoleData role = RoleDataMG.GetRoleDataForPlayer(hero.herotid, hero.herolv);
            role.SetQuality(hero.quality, true);
            role.SetEvoloveStar(hero.advlv);
            Singleton<DataCenter>.Ins.m_FriendData.m_FriendDetailedInfor[hero.herotid.ToString() + uid.ToString()] = role;
            team.Add(hero.herotid);
        }
        Singleton<NotificationMG>.Ins.Broadcast<int, List<int>>(AllEvent.Friend_Recieve_Friend_Team_List, uid, team);
    }
}
