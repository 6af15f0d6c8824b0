// Stand-in of the engine's network calls: the old networking's Network.Connect (here a plain TCP
// connect that answers whether it was made) and the reachability that Application reports.
using System.Net.Sockets;

namespace UnityEngine
{
    public enum NetworkConnectionError
    {
        NoError = 0,
        ConnectionFailed = 15
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork
    }

    public static class Network
    {
        /// <summary>Connects to the server and closes again: NoError when the connection was made.</summary>
        public static NetworkConnectionError Connect(string IP, int remotePort)
        {
            try
            {
                using (TcpClient client = new TcpClient())
                    client.Connect(IP, remotePort);
                return NetworkConnectionError.NoError;
            }
            catch (SocketException e)
            {
                Debug.Log("Failed to connect to " + IP + ":" + remotePort + ": " + e.Message);
                return NetworkConnectionError.ConnectionFailed;
            }
        }
    }
}
