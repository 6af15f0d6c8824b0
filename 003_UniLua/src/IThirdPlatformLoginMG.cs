/// <summary>
/// The login through a third platform's account: the platform's id (PID) and the game server's
/// address come from the platform's IPConfig row.
/// </summary>
public interface IThirdPlatformLoginMG
{
    /// <summary>Takes the PID and the server address of the platform of that name.</summary>
    void SetPidAndSrvAdressInit(string platformName);

    /// <summary>Logs in to the game server with the platform's account (open id, token).</summary>
    void Login_ThirdPlatform(string pid, EventData loginEvent);

    string GetCurrentPid();

    IPConfigConfig GetCurrentConfig();
}
