// The protocol messages of the namespace ChatProtocol, shared by the client and the server stand-in.
// Tags are our own: the server's .proto files are not here.
using System.Collections.Generic;
using ProtoBuf;

namespace ChatProtocol
{
    [ProtoContract]
    public class BillboardList
    {
    }

    [ProtoContract]
    public class Chat_RoleInfo
    {
    }

    [ProtoContract]
    public class Chat_RoleInfo_List
    {
    }

    [ProtoContract]
    public class ChatLocal_Request
    {
    }

    [ProtoContract]
    public class ChatRecord_List
    {
    }

    [ProtoContract]
    public class ChatToLocal_Request
    {
    }

    [ProtoContract]
    public class ChatToLocal_Response
    {
    }

    [ProtoContract]
    public class ChatToRole_Request
    {
    }

    [ProtoContract]
    public class ChatToRole_Response
    {
    }

    [ProtoContract]
    public class LoadTalk_Request
    {
    }

    [ProtoContract]
    public class RoleUid_Request
    {
        [ProtoMember(1)] public int uid;
    }
}
