/*
 * Round-trips protobuf messages through SerializerFunc.Serialize and Deserialize. It covers scalar
 * fields, a repeated int field, a list of nested messages and an enum field. It also checks that a
 * contract type SerializerFunc does not know is refused with an exception.
 */
using System;
using ProtoBuf;
using Xunit;

public class ProtocolTests
{
    [Fact]
    public void MessageRoundTripsThroughSerializeInterface()
    {
        Cmd.BusinessCheck_Response sent = new Cmd.BusinessCheck_Response { viplevel = 3, vipexp = 250, tokennum = 60 };
        // The zero in the middle checks that a default value inside a repeated field is kept.
        sent.product_idx_list.AddRange(new[] { 4, 0, 17 });
        Cmd.BusinessCheck_Response got = SerializerFunc.Deserialize<Cmd.BusinessCheck_Response>(SerializerFunc.Serialize(sent));
        Assert.Equal(new[] { 3, 250, 60 }, new[] { got.viplevel, got.vipexp, got.tokennum });
        Assert.Equal(new[] { 4, 0, 17 }, got.product_idx_list);
    }

    [Fact]
    public void NestedListOfMessagesKeepsEachMessage()
    {
        ClientProtocol.BannerList sent = new ClientProtocol.BannerList();
        sent.list.Add(new ClientProtocol.BannerInfo { msg = "first", interval = 5, repeat = 2, priority = 1, end_time = 1000 });
        // The second banner leaves interval, repeat and end_time unset and gives a negative
        // priority, to check both cases.
        sent.list.Add(new ClientProtocol.BannerInfo { msg = "second", priority = -3 });
        ClientProtocol.BannerList got = SerializerFunc.Deserialize<ClientProtocol.BannerList>(SerializerFunc.Serialize(sent));
        Assert.Equal(2, got.list.Count);
        Assert.Equal(("first", 5, 2, 1, 1000), (got.list[0].msg, got.list[0].interval, got.list[0].repeat, got.list[0].priority, got.list[0].end_time));
        Assert.Equal(("second", -3), (got.list[1].msg, got.list[1].priority));
    }

    [Fact]
    public void EnumFieldIsReadBackThroughTheReadOverload()
    {
        Cmd.GetTeam_Request sent = new Cmd.GetTeam_Request { uid = 42, type = Cmd.TeamType.tType_FriendDefense };
        Cmd.GetTeam_Request got = SerializerFunc.Deserialize<Cmd.GetTeam_Request>(SerializerFunc.Serialize(sent));
        Assert.Equal(42, got.uid);
        Assert.Equal(Cmd.TeamType.tType_FriendDefense, got.type);
    }

    [Fact]
    public void UnknownTypeIsRefusedNotWritten()
    {
        // ThrowsAny also accepts exceptions derived from InvalidOperationException.
        Assert.ThrowsAny<InvalidOperationException>(() => SerializerFunc.Serialize(new NotAMessage { value = 1 }));
    }

    /// <summary>
    /// Has a protobuf contract but is not a type SerializerFunc handles, which makes it the refused
    /// input.
    /// </summary>
    [ProtoContract]
    public class NotAMessage
    {
        [ProtoMember(1)] public int value;
    }
}
