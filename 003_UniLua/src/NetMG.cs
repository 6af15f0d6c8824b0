/*
 * Keeps one TCP connection to the game server, opened by the first send. It writes framed requests
 * on that connection, while a background thread reads framed replies into a queue. Update, on the
 * main thread, empties that queue. It pairs each reply with the oldest unanswered request body of
 * the same code, gives the reply to that code's handler, and then posts it as a protocol event.
 * Close runs on destroy and after a failed write. It stops the heartbeat, drops the connection and
 * forgets the pending requests, so the next send connects again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using Net;
using ProtoBuf;
using UnityEngine;

/// <summary>
/// The connection to the main game server: one TCP connection, made on the first request, to the
/// address of the platform's IPConfig row. A frame is the length of the rest (4 bytes), the
/// protocol code (2), the error code (2) and the body, little-endian. The server's messages are
/// read off the connection on a thread of their own and handed, in Update on the main thread, to
/// the handler registered for their code, with the bytes of the request each answers; then each is
/// posted to the protocol event of its code, as an EventData of the error code, the body and the
/// request's bytes.
/// </summary>
public class NetMG : BaseMonoMG<NetMG>
{
    /// <summary>
    /// One frame as the reader thread parsed it, waiting in the received queue for Update.
    /// </summary>
    private class Frame
    {
        public ushort code;
        public ushort error;
        public byte[] body;
    }

    /// <summary>Seconds between two heartbeats, which also bring the server's clock.</summary>
    private const float HeartBeatInterval = 30f;

    /// <summary>
    /// Handlers by protocol code, filled in Awake. A code with no handler still gets its protocol
    /// event.
    /// </summary>
    private readonly Dictionary<ushort, IBaseMsgHandler> m_Handlers = new Dictionary<ushort, IBaseMsgHandler>();
    /// <summary>
    /// Bodies of requests sent and not yet answered, per code, in send order. Update matches
    /// replies of one code to these first in, first out. A code the server sends unasked finds an
    /// empty queue, and its handler gets null.
    /// </summary>
    private readonly Dictionary<ushort, Queue<byte[]>> m_Sent = new Dictionary<ushort, Queue<byte[]>>();
    /// <summary>
    /// The reader thread fills this queue and Update empties it, so every access holds its lock.
    /// </summary>
    private readonly Queue<Frame> m_Received = new Queue<Frame>();
    private TcpClient m_Client;
    /// <summary>
    /// A null stream means not connected; SendToMainSrv connects when it finds one.
    /// </summary>
    private NetworkStream m_Stream;

    void Awake()
    {
        RegisterHandler(NetProtocol.CP_HEART_BEAT, new CP_HEART_BEAT_Handler());
        RegisterHandler(NetProtocol.CP_LOGIN_VISITOR, new CP_LOGIN_VISITOR_Handler());
        RegisterHandler(NetProtocol.CP_LOGIN_SRV, new CP_LOGIN_SRV_Handler());
        RegisterHandler(NetProtocol.CP_PLATFORM_CHECK, new CP_PLATFORM_CHECK_Handler());
        RegisterHandler(NetProtocol.CP_PLATFORM_ORDER, new CP_PLATFORM_ORDER_Handler());
        RegisterHandler(NetProtocol.CP_LOAD_PFMDATA, new CP_LOAD_PFMDATA_Handler());
        RegisterHandler(NetProtocol.CP_NOTIFY_NEW_BANNER, new CP_NOTIFY_NEW_BANNER_Handler());
        RegisterHandler(NetProtocol.CP_LOAD_FRIEND, new CP_LOAD_FRIEND_Handler());
        RegisterHandler(NetProtocol.CP_FIND_ROLE, new CP_FIND_ROLE_Handler());
        RegisterHandler(NetProtocol.CP_SEEK_ROLE, new CP_SEEK_ROLE_Handler());
        RegisterHandler(NetProtocol.CP_ADD_FRIEND, new CP_ADD_FRIEND_Handler());
        RegisterHandler(NetProtocol.CP_DEL_FRIEND, new CP_DEL_FRIEND_Handler());
        RegisterHandler(NetProtocol.CP_LOAD_FRIENDSENERGY, new CP_LOAD_FRIENDSENERGY_Handler());
        RegisterHandler(NetProtocol.CP_GET_FRIENDSENERGY, new CP_GET_FRIENDSENERGY_Handler());
        RegisterHandler(NetProtocol.CP_AWARD_FRIENDSENERGY, new CP_AWARD_FRIENDSENERGY_Handler());
        RegisterHandler(NetProtocol.CP_ROLE_PRAISE, new CP_ROLE_PRAISE_Handler());
        RegisterHandler(NetProtocol.CP_RECV_PRAISE_REWARD, new CP_RECV_PRAISE_REWARD_Handler());
        RegisterHandler(NetProtocol.CP_REFRESH_PRAISE_REWARD, new CP_REFRESH_PRAISE_REWARD_Handler());
        RegisterHandler(NetProtocol.CP_LOAD_FRIEND_LOG, new CP_LOAD_FRIEND_LOG_Handler());
        RegisterHandler(NetProtocol.CP_TEAM_HEROS, new CP_TEAM_HEROS_Handler());
        RegisterHandler(NetProtocol.CP_GET_TEAM, new CP_GET_TEAM_Handler());
        RegisterHandler(NetProtocol.CP_GET_ROLES, new CP_GET_ROLES_Handler());
        RegisterHandler(NetProtocol.CP_ARENA_ITEMS, new CP_ARENA_ITEMS_Handler());
        RegisterHandler(NetProtocol.CP_FRIEND_PVP_RESULT, new CP_FRIEND_PVP_RESULT_Handler());
        RegisterHandler(NetProtocol.CP_LOAD_NEW_ACTIVITY, new CP_LOAD_NEW_ACTIVITY_Handler());
        RegisterHandler(NetProtocol.CP_SYNC_NEW_ACTIVITY_STATE, new CP_SYNC_NEW_ACTIVITY_STATE_Handler());
        RegisterHandler(NetProtocol.CP_RECV_NEW_ACTIVITY_REWARD, new CP_RECV_NEW_ACTIVITY_REWARD_Handler());
        RegisterHandler(NetProtocol.CP_LOAD_RANKING, new CP_LOAD_RANKING_Handler());
        RegisterHandler(NetProtocol.CP_LOAD_ROLEGUILD, new CP_LOAD_ROLEGUILD_Handler());
        RegisterHandler(NetProtocol.CP_LOAD_GUILDLIST, new CP_LOAD_GUILDLIST_Handler());
        RegisterHandler(NetProtocol.CP_LOAD_GUILDLOG, new CP_LOAD_GUILDLOG_Handler());
        RegisterHandler(NetProtocol.CP_LOAD_GUILDMEMBER, new CP_LOAD_GUILDMEMBER_Handler());
        RegisterHandler(NetProtocol.CP_LOAD_GUILDAPPLY, new CP_LOAD_GUILDAPPLY_Handler());
        RegisterHandler(NetProtocol.CP_GUILD_APPLY, new CP_GUILD_APPLY_Handler());
        RegisterHandler(NetProtocol.CP_GUILD_CANCEL_APPLY, new CP_GUILD_CANCEL_APPLY_Handler());
        RegisterHandler(NetProtocol.CP_GUILD_REVIEW, new CP_GUILD_REVIEW_Handler());
        RegisterHandler(NetProtocol.CP_EXIT_GUILD, new CP_EXIT_GUILD_Handler());
        RegisterHandler(NetProtocol.CP_NOTIFY_NEW_GUILD_APPLY, new CP_NOTIFY_NEW_GUILD_APPLY_Handler());
        RegisterHandler(NetProtocol.CP_LOAD_INVITE_INFO, new CP_LOAD_INVITE_INFO_Handler());
        RegisterHandler(NetProtocol.CP_GET_INVITE_REWARD, new CP_GET_INVITE_REWARD_Handler());
        RegisterHandler(NetProtocol.CP_ACTIVE_INVITATION_CODE, new CP_ACTIVE_INVITATION_CODE_Handler());
        RegisterHandler(NetProtocol.CP_LOAD_EMAIL, new CP_LOAD_EMAIL_Handler());
        RegisterHandler(NetProtocol.CP_EMAIL_ITEMS, new CP_EMAIL_ITEMS_Handler());
        RegisterHandler(NetProtocol.TP_NOTIFY_EMAIL_BC, new TP_NOTIFY_EMAIL_BC_Handler());
    }

    public void RegisterHandler(NetProtocol code, IBaseMsgHandler handler)
    {
        // A second registration for the same code replaces the first.
        m_Handlers[(ushort)code] = handler;
    }

    /// <summary>Sends the message (a null one is an empty body) to the main server.</summary>
    public void SendToMainSrv<T>(NetProtocol code, T message)
    {
        // A null message goes out with a zero-length body, as the heartbeat does.
        byte[] body = message == null ? new byte[0] : SerializerFunc.Serialize(message);
        // If connecting fails, the message is dropped and nothing is left pending for it.
        if (m_Stream == null && !Connect())
            return;
        lock (m_Sent)
        {
            if (!m_Sent.ContainsKey((ushort)code))
                m_Sent[(ushort)code] = new Queue<byte[]>();
            // Queued under its code so that Update can hand it to the handler of the reply.
            m_Sent[(ushort)code].Enqueue(body);
        }
        // A 10-byte body makes an 18-byte frame whose length field is 14 (code, error and body).
        // Bytes 6 and 7, the error code, stay zero.
        byte[] frame = new byte[8 + body.Length];
        BitConverter.GetBytes(4 + body.Length).CopyTo(frame, 0);
        BitConverter.GetBytes((ushort)code).CopyTo(frame, 4);
        body.CopyTo(frame, 8);
        try
        {
            m_Stream.Write(frame, 0, frame.Length);
        }
        catch (IOException e)
        {
            DebugEx.Error("Send " + code + " failed: " + e.Message);
            // A failed write closes the connection, dropping every pending request, this one
            // included; the next send reconnects.
            Close();
        }
    }

    /// <summary>Ends the connection.</summary>
    public void Close()
    {
        // Without this, the next heartbeat would find no stream and connect again.
        CancelInvoke("SendHeartBeat");
        if (m_Client != null)
            m_Client.Close();
        m_Client = null;
        // With the stream cleared, the next send connects again. Pending bodies are dropped
        // because their replies cannot come back on the closed connection.
        m_Stream = null;
        lock (m_Sent)
            m_Sent.Clear();
    }

    private bool Connect()
    {
        // The address is the platform login's current IPConfig row. Before the platform is set up
        // there is none, and no connection is tried.
        IPConfigConfig address = Singleton<GlobalMG>.Ins.m_IThirdPlatformLoginMG == null ? null : Singleton<GlobalMG>.Ins.m_IThirdPlatformLoginMG.GetCurrentConfig();
        if (address == null)
        {
            DebugEx.Error("No game server address: the platform has not been started");
            return false;
        }
        try
        {
            TcpClient client = new TcpClient();
            // This blocks the calling thread until the connection is made or fails.
            client.Connect(address.IP, address.Port);
            m_Client = client;
            m_Stream = client.GetStream();
        }
        catch (SocketException e)
        {
            DebugEx.Error("Cannot connect to the game server " + address.IP + ":" + address.Port + ": " + e.Message);
            return false;
        }
        // A background thread does not keep the process alive. It is given the stream so it reads
        // the one it was started on.
        Thread reader = new Thread(Read) { IsBackground = true, Name = "NetMG reader" };
        reader.Start(m_Stream);
        // Listeners hear of the connection only once the reader is running.
        EventMG.NetEvent.PostEvent(NetEventType.EndConnect);
        // The first heartbeat goes without delay, then one every 30 seconds until Close.
        InvokeRepeating("SendHeartBeat", 0f, HeartBeatInterval);
        return true;
    }

    private void SendHeartBeat()
    {
        SendToMainSrv<object>(NetProtocol.CP_HEART_BEAT, null);
    }

    /// <summary>Reads the frames off the connection until it ends.</summary>
    private void Read(object stream)
    {
        // Runs on the reader thread and touches no Unity object; its only shared state is
        // m_Received.
        Stream input = (Stream)stream;
        byte[] header = new byte[8];
        try
        {
            // Each pass reads the 8-byte header, then the length minus 4 bytes of body. For
            // example, a length of 14 is followed by 10 bytes of body.
            while (ReadFully(input, header, 8))
            {
                byte[] body = new byte[BitConverter.ToInt32(header, 0) - 4];
                // A stream that ends mid-frame stops the reader, and the partial frame is dropped.
                if (!ReadFully(input, body, body.Length))
                    break;
                lock (m_Received)
                    m_Received.Enqueue(new Frame { code = BitConverter.ToUInt16(header, 4), error = BitConverter.ToUInt16(header, 6), body = body });
            }
        }
        catch (IOException)
        {
        }
        catch (ObjectDisposedException)
        {
        }
    }

    /// <summary>
    /// Stream.Read can return fewer bytes than asked, so this loops until count bytes are in. A
    /// return of 0 means the stream ended and gives false.
    /// </summary>
    private static bool ReadFully(Stream input, byte[] buffer, int count)
    {
        int read = 0;
        while (read < count)
        {
            int n = input.Read(buffer, read, count - read);
            if (n <= 0)
                return false;
            read += n;
        }
        return true;
    }

    void Update()
    {
        // Handles every frame received so far in one call. The lock is held only to dequeue, so
        // the reader is not held up while handlers run.
        while (true)
        {
            Frame frame;
            lock (m_Received)
            {
                if (m_Received.Count == 0)
                    break;
                frame = m_Received.Dequeue();
            }
            byte[] sent = null;
            lock (m_Sent)
            {
                Queue<byte[]> queue;
                // The reply takes the oldest pending body of its code, or null when none is
                // pending.
                if (m_Sent.TryGetValue(frame.code, out queue) && queue.Count > 0)
                    sent = queue.Dequeue();
            }
            IBaseMsgHandler handler;
            if (m_Handlers.TryGetValue(frame.code, out handler))
                handler.HandleMsg(frame.error, frame.body, sent);
            EventMG.ProtocolEvent.PostEvent((NetProtocol)frame.code, new EventData(frame.error, frame.body, sent));
        }
    }

    void OnDestroy()
    {
        // Destroying the manager closes the connection and stops the heartbeat.
        Close();
    }
}
