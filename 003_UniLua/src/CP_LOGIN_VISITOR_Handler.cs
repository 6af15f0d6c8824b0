/// <summary>
/// The reply to the guest login: the account and the server list.
/// The start screen is then told which server is chosen.
/// </summary>
public class CP_LOGIN_VISITOR_Handler : IBaseMsgHandler
{
    public void HandleMsg(ushort _usErrorcode, byte[] _MsgBuffer, byte[] _MsgSend = null)
    {
        MoreMessageSpin.Ins.Hide();
        if (_usErrorcode != 0)
        {
            DebugEx.Error("Login failed, error " + _usErrorcode);
            return;
        }

        Cmd.Balance_Reponse balance = ProtoBuf.SerializerFunc.Deserialize<Cmd.Balance_Reponse>(_MsgBuffer);
        GameLoginLogicData data = Singleton<DataCenter>.Ins.mGameLoginLogicData;
        data.srvList = balance.srvlist;
        data.Initialize();
        data.loginInfo.u_id = balance.uid;

        LoginDataMG.setValue("LoginMode", LoginMode.Visitor.ToString());
        Singleton<GlobalMG>.Ins.m_LoginControl.CloseLoginPanels();
        Singleton<NotificationMG>.Ins.Broadcast<int>(AllEvent.Refresh_CurrentSrv, StartGamePanelLogic.GetCurrentSrvId());
    }
}
