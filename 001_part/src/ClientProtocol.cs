// The protocol messages of the namespace ClientProtocol, shared by the client and the server stand-in.
// Tags are our own: the server's .proto files are not here.
using System.Collections.Generic;
using ProtoBuf;

namespace ClientProtocol
{
    [ProtoContract]
    public class BannerInfo
    {
        [ProtoMember(1)] public string msg;
        [ProtoMember(2)] public int interval;
        [ProtoMember(3)] public int repeat;
        [ProtoMember(4)] public int priority;
        [ProtoMember(5)] public int end_time;
    }

    [ProtoContract]
    public class BannerList
    {
        [ProtoMember(1)] public List<BannerInfo> list = new List<BannerInfo>();
    }

    [ProtoContract]
    public class ClientCustomData
    {
    }

    [ProtoContract]
    public class DelClientCustomData_Request
    {
    }

    [ProtoContract]
    public class GetClientCustomData_Request
    {
    }

    [ProtoContract]
    public class GetClientCustomData_Response
    {
    }

    [ProtoContract]
    public class HeartBeat_Response
    {
        [ProtoMember(1)] public int time;
    }

    [ProtoContract]
    public class RedPoint
    {
    }

    public enum RedPointType
    {
    }

    [ProtoContract]
    public class SetClientCustomData_Request
    {
    }

    [ProtoContract]
    public class UnlockHeroList
    {
    }

    [ProtoContract]
    public class UnlockHeroStuct
    {
    }
}
