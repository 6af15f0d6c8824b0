[assembly: UnityEngine.StandIn]
