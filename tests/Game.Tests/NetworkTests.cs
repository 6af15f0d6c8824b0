using System.Collections.Generic;
using System.Linq;
using ProtoBuf;
using Xunit;

public class NetworkTests
{
    private class Recorder : IBaseMsgHandler
    {
        /// <summary>
        /// Every HandleMsg call is kept in arrival order, so the first reply for a code is always
        /// at index 0.
        /// </summary>
        public readonly List<(ushort error, byte[] body, byte[] sent)> Messages = new List<(ushort, byte[], byte[])>();

        /// <summary>
        /// A caller that passes no sent bytes leaves sent as null, which is how a server push
        /// differs from a reply.
        /// </summary>
        public void HandleMsg(ushort error, byte[] body, byte[] sent = null) { Messages.Add((error, body, sent)); }
    }

    private static Recorder Listen(Net.NetProtocol code)
    {
        Recorder recorder = new Recorder();
        NetMG.Ins.RegisterHandler(code, recorder);
        return recorder;
    }

    [Fact]
    public void ReplyReachesTheHandlerWithTheBytesSent()
    {
        TestWorld.Boot();
        Recorder handler = Listen(Net.NetProtocol.CP_PLATFORM_CHECK);
        // The reply must be on disk before the send, because the server answers a code from the
        // files written for it.
        TestData.Reply(Net.NetProtocol.CP_PLATFORM_CHECK, new Cmd.BusinessCheck_Response { viplevel = 4 });
        Cmd.BusinessCheck_Request request = new Cmd.BusinessCheck_Request { order = "A-1" };
        BaseMonoMG<NetMG>.Ins.SendToMainSrv(Net.NetProtocol.CP_PLATFORM_CHECK, request);
        // RunUntil throws TimeoutException after 400 frames, so a reply that never comes fails the
        // test here rather than at the assertions.
        TestWorld.RunUntil(() => handler.Messages.Count > 0);

        Assert.Equal(0, handler.Messages[0].error);
        Assert.Equal(4, SerializerFunc.Deserialize<Cmd.BusinessCheck_Response>(handler.Messages[0].body).viplevel);
        Assert.Equal("A-1", SerializerFunc.Deserialize<Cmd.BusinessCheck_Request>(handler.Messages[0].sent).order);
        Assert.Contains(TestData.Server.Requests, r => r.Key == (ushort)Net.NetProtocol.CP_PLATFORM_CHECK);
    }

    [Fact]
    public void ErrorCodeAndUnaskedMessagesReachTheirHandlers()
    {
        TestWorld.Boot();
        Recorder order = Listen(Net.NetProtocol.CP_PLATFORM_ORDER);
        Recorder banner = Listen(Net.NetProtocol.CP_NOTIFY_NEW_BANNER);
        // A null message deletes the body file, and error 17 is written as text into the code's
        // .error file.
        TestData.Reply(Net.NetProtocol.CP_PLATFORM_ORDER, null, 17);
        NetMG.Ins.SendToMainSrv<object>(Net.NetProtocol.CP_PLATFORM_ORDER, null);
        TestWorld.RunUntil(() => order.Messages.Count > 0);
        // Pushed without any request, so the handler gets no sent bytes.
        TestData.Server.Push((ushort)Net.NetProtocol.CP_NOTIFY_NEW_BANNER, new byte[] { 1, 2 });
        TestWorld.RunUntil(() => banner.Messages.Count > 0);

        Assert.Equal((ushort)17, order.Messages[0].error);
        // A request with no message still reaches the handler with an empty byte array, not null.
        Assert.Empty(order.Messages[0].sent);
        Assert.Null(banner.Messages[0].sent);
        Assert.Equal(new byte[] { 1, 2 }, banner.Messages[0].body);
    }

    [Fact]
    public void NoAddressWithoutThePlatformAndNothingIsSent()
    {
        // Clear alone does not boot the game.
        TestWorld.Clear();
        // The assertions expect that, with a fresh platform login manager, the send finds no
        // server address.
        Singleton<GlobalMG>.Ins.m_IThirdPlatformLoginMG = new ThirdPlatformLoginMG();
        int before = TestData.Server.Requests.Count;
        List<string> errors = TestData.Errors(() => NetMG.Ins.SendToMainSrv<object>(Net.NetProtocol.CP_HEART_BEAT, null));
        Assert.Contains(errors, e => e.Contains("no game server address", System.StringComparison.OrdinalIgnoreCase));
        // An unchanged request count shows nothing went over the wire.
        Assert.Equal(before, TestData.Server.Requests.Count);
    }
}
