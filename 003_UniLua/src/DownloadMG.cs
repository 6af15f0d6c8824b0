using UnityEngine;

/// <summary>
/// The downloads' manager: whether the device is on a local (Wi-Fi) network, where downloading
/// costs nothing.
/// </summary>
public class DownloadMG : Singleton<DownloadMG>
{
    public bool isOnWifi()
    {
        return Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork;
    }
}
