// Stand-in for SQL Server, for dorvaVo's tests and example on machines that have none: it listens
// on 127.0.0.1, speaks the TDS 7.4 that Mono's System.Data.SqlClient sends (PRELOGIN without
// encryption, LOGIN7, SQL batches, RPC sp_executesql, transaction-manager requests and the MARS
// multiplexing layer) and runs every statement for real on SQLite (see Engine.cs).
// Usage: dotnet SqlServer.dll <port> [database file]
using System.Net;
using System.Net.Sockets;

namespace SqlServerStandIn;

public static class Program
{
    public static void Main(string[] args)
    {
        int port = int.Parse(args[0]);
        string database = args.Length > 1 ? args[1] : Path.Combine(Path.GetTempPath(), $"dorvaVo-sqlserver-{port}.db");
        // Every start deletes the database file and its -wal and -shm companions, so no data
        // survives a restart, unlike SQL Server, whose databases persist.
        foreach (var file in new[] { database, database + "-wal", database + "-shm" })
            File.Delete(file);
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine($"SQL Server stand-in listening on 127.0.0.1:{port}");
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            new Thread(() => new TdsConnection(client, database).Run()) { IsBackground = true }.Start();
        }
    }
}

/// <summary>
/// One client connection: TDS packets, optionally carried in MARS (SMP) sessions that share the
/// connection's SQLite engine.
/// </summary>
public sealed class TdsConnection
{
    private const byte SmpSyn = 0x01, SmpAck = 0x02, SmpFin = 0x04, SmpData = 0x08;

    private readonly TcpClient _client;
    private readonly NetworkStream _stream;
    private readonly Engine _engine;
    private bool _mars;
    private int _packetSize = 4096;
    private readonly Dictionary<ushort, Session> _sessions = new();

    private sealed class Session
    {
        public uint SendSequence;
        public uint ReceiveSequence;
        public readonly MemoryStream Message = new();
        public byte MessageType;
    }

    public TdsConnection(TcpClient client, string database)
    {
        _client = client;
        _stream = client.GetStream();
        _engine = new Engine(database);
    }

    public void Run()
    {
        try
        {
            var (type, message) = ReadMessage();
            if (type != 0x12)
                return;
            _mars = PreloginOption(message, 0x04) is { Length: > 0 } mars && mars[0] == 1;
            SendPlain(0x04, PreloginResponse());
            // LOGIN7 and its answer travel as plain TDS; MARS sessions start after them.
            (type, message) = ReadMessage();
            SendPlain(0x04, Handle(type, message));
            if (_mars)
                RunMars();
            else
                while (true)
                {
                    (type, message) = ReadMessage();
                    SendPlain(0x04, Handle(type, message));
                }
        }
        catch (EndOfStreamException) { }
        catch (IOException) { }
        finally
        {
            _engine.Dispose();
            _client.Close();
        }
    }

    private void RunMars()
    {
        while (true)
        {
            byte[] header = ReadExactly(16);
            ushort sid = BitConverter.ToUInt16(header, 2);
            int length = BitConverter.ToInt32(header, 4);
            uint sequence = BitConverter.ToUInt32(header, 8);
            byte flags = header[1];
            byte[] payload = ReadExactly(length - 16);
            if ((flags & SmpSyn) != 0)
                _sessions[sid] = new Session();
            else if ((flags & SmpFin) != 0)
                _sessions.Remove(sid);
            else if ((flags & SmpData) != 0)
            {
                Session session = _sessions[sid];
                session.ReceiveSequence = sequence;
                session.MessageType = payload[0];
                session.Message.Write(payload, 8, payload.Length - 8);
                if ((payload[1] & 0x01) == 0)
                {
                    SendSmp(sid, session, SmpAck, Array.Empty<byte>());
                    continue;
                }
                byte[] message = session.Message.ToArray();
                session.Message.SetLength(0);
                Send(sid, Handle(session.MessageType, message));
            }
            // ACK packets only move the client's window, which this server does not wait on.
        }
    }

    private byte[] Handle(byte type, byte[] message)
    {
        switch (type)
        {
            case 0x10:
                _packetSize = Math.Max(512, BitConverter.ToInt32(message, 8));
                return _engine.Login(_packetSize);
            case 0x01:
                return _engine.Batch(message);
            case 0x03:
                return _engine.Rpc(message);
            case 0x0E:
                return _engine.Transaction(message);
            case 0x06:
                var attention = new Tokens();
                attention.Done(0xFD, 0x20, 0, 0);
                return attention.ToArray();
            default:
                throw new IOException($"unsupported TDS message type {type:X2}");
        }
    }

    private static byte[] PreloginOption(byte[] message, byte token)
    {
        for (int i = 0; message[i] != 0xFF; i += 5)
        {
            if (message[i] == token)
            {
                int offset = message[i + 1] << 8 | message[i + 2];
                int length = message[i + 3] << 8 | message[i + 4];
                return message.AsSpan(offset, length).ToArray();
            }
        }
        return null;
    }

    /// <summary>
    /// VERSION 12.0, ENCRYPTION not supported, INSTOPT, THREADID, MARS as the client asked.
    /// </summary>
    private byte[] PreloginResponse()
    {
        var options = new (byte Token, byte[] Data)[]
        {
            (0x00, new byte[] { 12, 0, 0, 0, 0, 0 }),
            (0x01, new byte[] { 0x02 }),
            (0x02, new byte[] { 0x00 }),
            (0x03, Array.Empty<byte>()),
            (0x04, new byte[] { (byte)(_mars ? 1 : 0) }),
        };
        var result = new List<byte>();
        int offset = options.Length * 5 + 1;
        foreach (var (token, data) in options)
        {
            result.AddRange(new[] { token, (byte)(offset >> 8), (byte)offset, (byte)(data.Length >> 8), (byte)data.Length });
            offset += data.Length;
        }
        result.Add(0xFF);
        foreach (var (_, data) in options)
            result.AddRange(data);
        return result.ToArray();
    }

    private (byte Type, byte[] Message) ReadMessage()
    {
        var message = new MemoryStream();
        while (true)
        {
            byte[] header = ReadExactly(8);
            int length = header[2] << 8 | header[3];
            message.Write(ReadExactly(length - 8));
            if ((header[1] & 0x01) != 0)
                return (header[0], message.ToArray());
        }
    }

    private byte[] ReadExactly(int count)
    {
        var buffer = new byte[count];
        _stream.ReadExactly(buffer, 0, count);
        return buffer;
    }

    private void Send(ushort sid, byte[] message)
    {
        Session session = _sessions[sid];
        foreach (byte[] packet in Packets(0x04, message))
            SendSmp(sid, session, SmpData, packet);
    }

    private void SendPlain(byte type, byte[] message)
    {
        foreach (byte[] packet in Packets(type, message))
            _stream.Write(packet);
    }

    private IEnumerable<byte[]> Packets(byte type, byte[] message)
    {
        int chunk = _packetSize - 8;
        byte packetId = 1;
        for (int offset = 0; offset == 0 || offset < message.Length; offset += chunk)
        {
            int length = Math.Min(chunk, message.Length - offset);
            bool last = offset + length >= message.Length;
            var packet = new byte[length + 8];
            packet[0] = type;
            packet[1] = (byte)(last ? 0x01 : 0x00);
            packet[2] = (byte)((length + 8) >> 8);
            packet[3] = (byte)(length + 8);
            // Bytes 4 and 5, the SPID, stay zero in this stub, whereas SQL Server puts the
            // connection's server process id in the header of each packet it sends.
            packet[6] = packetId++;
            Buffer.BlockCopy(message, offset, packet, 8, length);
            yield return packet;
        }
    }

    private void SendSmp(ushort sid, Session session, byte flags, byte[] payload)
    {
        if (flags == SmpData)
            session.SendSequence++;
        var header = new byte[16];
        header[0] = 0x53;
        header[1] = flags;
        BitConverter.GetBytes(sid).CopyTo(header, 2);
        BitConverter.GetBytes(16 + payload.Length).CopyTo(header, 4);
        BitConverter.GetBytes(session.SendSequence).CopyTo(header, 8);
        BitConverter.GetBytes(session.ReceiveSequence + 16).CopyTo(header, 12);
        _stream.Write(header);
        _stream.Write(payload);
    }
}
