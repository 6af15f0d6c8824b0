/// <summary>
/// The login through the platform chosen at start (see IThirdPlatformLoginMG).
/// </summary>
public class ThirdPlatformLoginMG : IThirdPlatformLoginMG
{
    /// <summary>
    /// The IPConfig table's row for the platform name given to SetPidAndSrvAdressInit; null until
    /// that call has run.
    /// </summary>
    private IPConfigConfig m_Config;

    public void SetPidAndSrvAdressInit(string platformName)
    {
        m_Config = Singleton<ConfigMG>.Ins.m_IPConfigTable.GetConfigByKey(platformName);
    }

    public void Login_ThirdPlatform(string pid, EventData loginEvent)
    {
        Cmd.LoginP_Request request = new Cmd.LoginP_Request();
        request.pid = pid;
        // The login event's first object is taken as the open id and its second as the token; any
        // type other than string in either throws InvalidCastException.
        request.openid = (string)loginEvent.m_FirstObject;
        request.token = (string)loginEvent.m_SecondObject;
        request.deviceid = LoginMG.GetDeviceID();
        BaseMonoMG<NetMG>.Ins.SendToMainSrv(Net.NetProtocol.CP_PLATFORM_LOGIN, request);
    }

    public string GetCurrentPid()
    {
        // Before a config is set, the pid is an empty string rather than null.
        return m_Config == null ? string.Empty : m_Config.PID;
    }

    public IPConfigConfig GetCurrentConfig()
    {
        return m_Config;
    }
}
