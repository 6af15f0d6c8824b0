// Plain stand-in of the game server, on 127.0.0.1. It speaks the client's frames (the length of
// the rest as 4 bytes, the protocol code as 2, the error code as 2, then the body; little-endian),
// logs each request (code and body length), and answers it with the same code: the body is the
// file <folder>/<code>.bin when there is one (else empty), the error code the number in
// <folder>/<code>.error (else 0). A list served a page at a time stands in <folder>/<code>.list in
// place of the .bin: a message whose rows are its field 1; the request's field 1 is the start of
// the page and its field 2 the count, and the reply holds those rows (the list's other fields as
// they are). On standard input, "push <code> <file>" sends the file's bytes to every client as a
// message of that code, unasked.
//   dotnet run --project stubs/GameServer -- [port] [reply folder]
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

public class GameServer
{
    private readonly string m_Folder;
    private readonly TextWriter m_Log;
    private readonly List<NetworkStream> m_Clients = new List<NetworkStream>();
    private readonly List<KeyValuePair<ushort, byte[]>> m_Requests = new List<KeyValuePair<ushort, byte[]>>();
    private TcpListener m_Listener;

    public GameServer(string replyFolder, TextWriter log)
    {
        m_Folder = replyFolder;
        m_Log = log;
    }

    /// <summary>Listens on 127.0.0.1 (port 0 takes a free port); gives back the port.</summary>
    public int Start(int port)
    {
        m_Listener = new TcpListener(IPAddress.Loopback, port);
        m_Listener.Start();
        new Thread(Accept) { IsBackground = true }.Start();
        return ((IPEndPoint)m_Listener.LocalEndpoint).Port;
    }

    public void Stop()
    {
        m_Listener.Stop();
        lock (m_Clients)
        {
            foreach (NetworkStream client in m_Clients)
                client.Close();
            m_Clients.Clear();
        }
    }

    /// <summary>The requests received so far: code and body, in order.</summary>
    public List<KeyValuePair<ushort, byte[]>> Requests
    {
        get { lock (m_Requests) return new List<KeyValuePair<ushort, byte[]>>(m_Requests); }
    }

    /// <summary>Sends a message the client did not ask for to every client.</summary>
    public void Push(ushort code, byte[] body)
    {
        lock (m_Clients)
            foreach (NetworkStream client in m_Clients)
                Send(client, code, 0, body);
        m_Log.WriteLine("push " + code + " " + body.Length);
    }

    private void Accept()
    {
        try
        {
            while (true)
            {
                TcpClient client = m_Listener.AcceptTcpClient();
                NetworkStream stream = client.GetStream();
                lock (m_Clients)
                    m_Clients.Add(stream);
                new Thread(() => Serve(stream)) { IsBackground = true }.Start();
            }
        }
        catch (SocketException)
        {
        }
        catch (ObjectDisposedException)
        {
        }
    }

    private void Serve(NetworkStream stream)
    {
        byte[] header = new byte[8];
        try
        {
            while (ReadFully(stream, header))
            {
                byte[] body = new byte[BitConverter.ToInt32(header, 0) - 4];
                if (!ReadFully(stream, body))
                    break;
                ushort code = BitConverter.ToUInt16(header, 4);
                lock (m_Requests)
                    m_Requests.Add(new KeyValuePair<ushort, byte[]>(code, body));
                m_Log.WriteLine("request " + code + " " + body.Length);
                byte[] reply = ReadReply(code + ".bin");
                byte[] list = ReadReply(code + ".list");
                byte[] error = ReadReply(code + ".error");
                ushort errorCode;
                ushort.TryParse(error == null ? "" : System.Text.Encoding.ASCII.GetString(error).Trim(), out errorCode);
                Send(stream, code, errorCode, list != null ? Page(list, body) : reply ?? new byte[0]);
            }
        }
        catch (IOException)
        {
        }
        catch (ObjectDisposedException)
        {
        }
        lock (m_Clients)
            m_Clients.Remove(stream);
    }

    /// <summary>The bytes of the reply file, or null when there is none (or it goes while being read).</summary>
    private byte[] ReadReply(string name)
    {
        try
        {
            return File.ReadAllBytes(Path.Combine(m_Folder, name));
        }
        catch (IOException)
        {
            return null;
        }
    }

    /// <summary>The list's rows (field 1) from the request's start (its field 1) for its count (field 2), in protobuf's wire format.</summary>
    private static byte[] Page(byte[] list, byte[] request)
    {
        long start = 0, count = 0;
        int at = 0;
        while (at < request.Length)
        {
            long key = Varint(request, ref at);
            if (key == 8)
                start = Varint(request, ref at);
            else if (key == 16)
                count = Varint(request, ref at);
            else
                Skip(request, ref at, (int)(key & 7));
        }
        MemoryStream page = new MemoryStream();
        int row = 0;
        at = 0;
        while (at < list.Length)
        {
            int from = at;
            long key = Varint(list, ref at);
            Skip(list, ref at, (int)(key & 7));
            bool isRow = key >> 3 == 1;
            if (!isRow || (row >= start && row < start + count))
                page.Write(list, from, at - from);
            if (isRow)
                row++;
        }
        return page.ToArray();
    }

    private static long Varint(byte[] bytes, ref int at)
    {
        long value = 0;
        for (int shift = 0; ; shift += 7)
        {
            byte b = bytes[at++];
            value |= (long)(b & 0x7f) << shift;
            if ((b & 0x80) == 0)
                return value;
        }
    }

    /// <summary>Steps over a field's value of that wire type.</summary>
    private static void Skip(byte[] bytes, ref int at, int wireType)
    {
        if (wireType == 0)
            Varint(bytes, ref at);
        else if (wireType == 1)
            at += 8;
        else if (wireType == 2)
        {
            int length = (int)Varint(bytes, ref at);
            at += length;
        }
        else if (wireType == 5)
            at += 4;
    }

    private static bool ReadFully(Stream stream, byte[] buffer)
    {
        int read = 0;
        while (read < buffer.Length)
        {
            int n = stream.Read(buffer, read, buffer.Length - read);
            if (n <= 0)
                return false;
            read += n;
        }
        return true;
    }

    private static void Send(Stream stream, ushort code, ushort error, byte[] body)
    {
        byte[] frame = new byte[8 + body.Length];
        BitConverter.GetBytes(4 + body.Length).CopyTo(frame, 0);
        BitConverter.GetBytes(code).CopyTo(frame, 4);
        BitConverter.GetBytes(error).CopyTo(frame, 6);
        body.CopyTo(frame, 8);
        lock (stream)
            stream.Write(frame, 0, frame.Length);
    }

    public static int Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : 7101;
        string folder = args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "replies");
        GameServer server = new GameServer(folder, Console.Out);
        Console.WriteLine("game server stand-in on 127.0.0.1:" + server.Start(port) + ", replies from " + folder);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 3 && words[0] == "push")
            {
                try { server.Push(ushort.Parse(words[1]), File.ReadAllBytes(words[2])); }
                catch (Exception e) { Console.WriteLine("push failed: " + e.Message); }
            }
            else if (words.Length > 0 && words[0] == "quit")
                break;
            else if (words.Length > 0)
                Console.WriteLine("Commands: push <code> <file>, quit");
        }
        server.Stop();
        return 0;
    }
}
