/*
 * The network edge of the server: TCP frames and UDP datagrams from clients become ToGameSvr
 * events posted to the game service, while NewGateService, on its own loop, turns send, close and
 * Redis events back into channel writes or handler calls. A session is the hash of a TCP channel's
 * id or of a UDP sender's address, and the same hash is computed again when a channel closes so
 * the game can drop it. NewLogService is a separate UDP server that registers log windows as they
 * log in and sends each log line to all of them.
 */
extern alias game;
using System;
using System.Collections.Concurrent;
using System.Configuration;
using System.Net;
using System.Text;
using System.Threading;
using DotNetty.Buffers;
using DotNetty.Codecs;
using DotNetty.Transport.Bootstrapping;
using DotNetty.Transport.Channels;
using DotNetty.Transport.Channels.Sockets;

/// <summary>
/// Members count up from 1, so ebd_byte is 2 and ebd_string1024 is 16.
/// </summary>
public enum e_ByteBuffer_DataType
{
    ebd_sbyte = 1, ebd_byte, ebd_short, ebd_ushort, ebd_int, ebd_uint, ebd_long, ebd_ulong, ebd_float, ebd_double,
    ebd_string32, ebd_string64, ebd_string128, ebd_string256, ebd_string512, ebd_string1024
}

// Sessions of the gate: TCP channels by session id, and the two UDP channels.
public class NewGateMgr
{
    public static readonly NewGateMgr Instance = new NewGateMgr();
    public NetworkingInitHandler m_network_handler;

    /// <summary>
    /// Concurrent tables, because ClientHandler removes sessions on socket threads while the gate
    /// thread looks them up.
    /// </summary>
    readonly ConcurrentDictionary<int, IChannel> m_s0tcp = new ConcurrentDictionary<int, IChannel>();
    readonly ConcurrentDictionary<int, IChannel> m_s1tcp = new ConcurrentDictionary<int, IChannel>();
    IChannel m_s0udp, m_s1udp;

    public void Add_S0TCP(int session, IChannel c) { m_s0tcp[session] = c; }
    public void Add_S1TCP(int session, IChannel c) { m_s1tcp[session] = c; }
    public bool ContainsKey_S0TCP(int session) { return m_s0tcp.ContainsKey(session); }
    public bool ContainsKey_S1TCP(int session) { return m_s1tcp.ContainsKey(session); }
    public void Remove_S0TCP(int session) { IChannel c; m_s0tcp.TryRemove(session, out c); }
    public void Remove_S1TCP(int session) { IChannel c; m_s1tcp.TryRemove(session, out c); }
    public int Count_S0TCP() { return m_s0tcp.Count; }
    public int Count_S1TCP() { return m_s1tcp.Count; }
    public int Count_S0UDP() { return m_s0udp == null ? 0 : 1; }
    public int Count_S1UDP() { return m_s1udp == null ? 0 : 1; }
    public void Set_S0UDPChannel(IChannel c) { m_s0udp = c; }
    public void Set_S1UDPChannel(IChannel c) { m_s1udp = c; }

    /// <summary>
    /// Only the TCP tables are searched, the S1 one first, so a session id held in both yields its
    /// S1 channel; null when it is in neither.
    /// </summary>
    public IChannel Find(int session)
    {
        IChannel c;
        return m_s1tcp.TryGetValue(session, out c) || m_s0tcp.TryGetValue(session, out c) ? c : null;
    }
}

// The gate service (id 0): sends what the game posts to the sessions' channels, and Redis writes.
public class NewGateService : BaseService
{
    static NewGateService s_curr;
    public static NewGateService CurrInstance { get { return s_curr; } }

    public NewGateService() { s_curr = this; }

    public override void Init()
    {
        base.Init();
        // With combine false each registration replaces any handler already held for that id.
        AddEvent(10005, new Action<ToGateSvr_SendProtoEvent>(OnSendProto), false);
        // Closing the channel later raises ChannelInactive, which removes the session from both
        // tables and tells the game.
        AddEvent(10006, new Action<ToGateSvr_RemoveSessionEvent>(ev => NewGateMgr.Instance.Find(ev.network_session)?.CloseAsync()), false);
        AddEvent(10007, new Action<ToGateSvr_RedisPublishEvent>(ev => NewGateMgr.Instance.m_network_handler?.RedisPublish(ev.channel_name, ev.data)), false);
        AddEvent(10008, new Action<ToGateSvr_RedisSetEvent>(ev => NewGateMgr.Instance.m_network_handler?.RedisSet(ev.key, ev.val)), false);
    }

    // An S1 frame is its header and body; an S0 one the client header (datalen = body bytes) and the body struct.
    void OnSendProto(ToGateSvr_SendProtoEvent ev)
    {
        IChannel c = NewGateMgr.Instance.Find(ev.network_session);
        if (c == null)
            return;
        var bb = new ByteBuffer();
        if (ev.s1cheader != null)
        {
            ev.s1cheader.Pack(bb);
            if (ev.s1cbody != null)
                bb.WriteBytes(ev.s1cbody.ToBytes());
        }
        else
        {
            byte[] body = ev.s0cbody as byte[] ?? game::ProtoManager.StructToBytes(ev.s0cbody);
            // datalen is set before the header is marshalled, so the sent header carries the body
            // length; a body over 65535 bytes wraps in the ushort cast.
            ev.s0cheader.datalen = (ushort)body.Length;
            bb.WriteBytes(game::ProtoManager.StructToBytes(ev.s0cheader));
            bb.WriteBytes(body);
        }
        // Header and body go out as one buffer; the write is not awaited, so the count rises for
        // every frame handed to a found channel.
        c.WriteAndFlushAsync(Unpooled.WrappedBuffer(bb.ToBytes()));
        Common.g_send_packets_count++;
    }

    public override void OnCloseService() { }
}

// A client's frames, cut by their S1ProtoHeader (dataLen at byte 4, 4 header bytes after it), go to the game service one by one as received protos of its session; a closed channel leaves the gate and the game kicks its user.
public class ClientHandler : LengthFieldBasedFrameDecoder
{
    /// <summary>
    /// Little-endian, no length limit, a 4-byte length field at offset 4, 4 bytes added to dataLen,
    /// nothing stripped, fail fast. A frame is therefore 8 + dataLen + 4 bytes: with dataLen 10 the
    /// decoder waits for 22 bytes and passes on all 22, header included.
    /// </summary>
    public ClientHandler() : base(ByteOrder.LittleEndian, int.MaxValue, 4, 4, 4, 0, true) { }

    protected override object Decode(IChannelHandlerContext ctx, IByteBuffer input)
    {
        // Null while the frame is incomplete. Returning null after a frame was taken still lets
        // the decoder loop on, since the input shrank, so several frames in one read each become
        // an event.
        var frame = base.Decode(ctx, input) as IByteBuffer;
        if (frame == null)
            return null;
        var ev = new ToGameSvr_RecvProtoEvent();
        ev.network_session = ctx.Channel.Id.GetHashCode();
        ev.data = new byte[frame.ReadableBytes];
        frame.ReadBytes(ev.data);
        // The frame is released once copied, since nothing passes it further down the pipeline.
        frame.Release();
        NewGateService.CurrInstance.PostEvent((int)EventCategory.EventCategory_GM, ev);
        return null;
    }

    public override void ChannelInactive(IChannelHandlerContext ctx)
    {
        var ev = new ToGameSvr_RemoveSessionEvent();
        ev.network_session = ctx.Channel.Id.GetHashCode();
        // The session leaves both tables before the game hears of it, so a send queued meanwhile
        // finds no channel and is dropped.
        NewGateMgr.Instance.Remove_S0TCP(ev.network_session);
        NewGateMgr.Instance.Remove_S1TCP(ev.network_session);
        NewGateService.CurrInstance.PostEvent((int)EventCategory.EventCategory_GM, ev);
        base.ChannelInactive(ctx);
    }
}

public class S0ClientTcpHandler : ClientHandler { }
public class S1ClientTcpHandler : ClientHandler { }

// A datagram is a proto of its sender's session; a sender's first one makes the session first.
public class UdpClientHandler : SimpleChannelInboundHandler<DatagramPacket>
{
    /// <summary>
    /// Sender address by session id; TryAdd succeeds only for an id not yet seen, so the AddSession
    /// event fires once per id.
    /// </summary>
    static readonly ConcurrentDictionary<int, EndPoint> s_senders = new ConcurrentDictionary<int, EndPoint>();

    protected override void ChannelRead0(IChannelHandlerContext ctx, DatagramPacket msg)
    {
        var ev = new ToGameSvr_RecvProtoEvent();
        ev.network_session = msg.Sender.GetHashCode();
        // AddSession is posted ahead of the datagram's own proto event, on the same game queue.
        if (s_senders.TryAdd(ev.network_session, msg.Sender))
            NewGateService.CurrInstance.PostEvent((int)EventCategory.EventCategory_GM, new ToGameSvr_AddSessionEvent { network_session = ev.network_session });
        ev.data = new byte[msg.Content.ReadableBytes];
        msg.Content.ReadBytes(ev.data);
        NewGateService.CurrInstance.PostEvent((int)EventCategory.EventCategory_GM, ev);
    }
}

public class S0ClientUdpHandler : UdpClientHandler { }
public class S1ClientUdpHandler : UdpClientHandler { }

// The log service (id 2): the log windows (003) log in on its UDP port (setting LogPort) and get each line posted to it (event 10009: the Shell's lines, the scripts' CSAPI_Common_Log_Pro).
public class NewLogService : BaseService
{
    static NewLogService s_curr;
    public static NewLogService CurrInstance { get { return s_curr; } }
    public NewLogService() { s_curr = this; }

    // logged-in windows by address, with their user id (150-155)
    readonly ConcurrentDictionary<EndPoint, byte> m_windows = new ConcurrentDictionary<EndPoint, byte>();
    IChannel m_udp;

    public override void Init()
    {
        base.Init();
        AddEvent(10009, new Action<ToLogSvr_RecvLogEvent>(OnRecvLog), false);
        try
        {
            var bootstrap = new Bootstrap();
            bootstrap.Group(new MultithreadEventLoopGroup(1));
            bootstrap.Channel<SocketDatagramChannel>();
            bootstrap.Handler(new ActionChannelInitializer<IChannel>(c => c.Pipeline.AddLast(new LogWindowUdpHandler())));
            // Result blocks Init until the port is bound; a missing or non-numeric LogPort or a
            // failed bind is caught and printed, and Init returns with no socket bound.
            m_udp = bootstrap.BindAsync(int.Parse(ConfigurationManager.AppSettings["LogPort"])).Result;
            Shell.LogInfo_Debug(LogType.Log_Other, 0, "UDP LogSvr Listen in " + ConfigurationManager.AppSettings["LogPort"]);
        }
        catch (Exception e)
        {
            Utility.PrintException(e);
        }
    }

    // A script's line (ToLua_Common_Log_Pro) has no bytes yet: its text is Base64 of gb2312, as ToLua_Common_Log's.
    void OnRecvLog(ToLogSvr_RecvLogEvent ev)
    {
        ServerLogNotify sc = ev.proto;
        try
        {
            if (sc.log == null)
                sc.log = Encoding.UTF8.GetBytes(Encoding.GetEncoding("gb2312").GetString(Convert.FromBase64String(ev.strLog)));
        }
        catch (Exception e)
        {
            // A line whose Base64 or text decoding fails is dropped with this warning and reaches
            // no window.
            Shell.LogWarning_Debug(LogType.Log_Other, 0, String.Format("LogSvr log error {0}", e.Message));
            return;
        }
        // The log field is forced to ServerLogNotify.size bytes: shorter text is padded with zero
        // bytes, longer text is cut.
        Array.Resize(ref sc.log, ServerLogNotify.size);
        sc.timestamp = Common.GetCurrTimeStamp(1);
        // Each logged-in window gets its own datagram; with none logged in the line goes nowhere.
        foreach (EndPoint window in m_windows.Keys)
            Send(window, S0ProtoDef.ServerLogNotify, sc);
    }

    // A window's login (101) is answered with result 0 (102), its heartbeat (119) while logged in with 120.
    public void OnWindowProto(EndPoint window, byte[] data)
    {
        var header = (ProtoClientHeader)game::ProtoManager.BytesToStruct(data, 0, typeof(ProtoClientHeader));
        if (header.protoid == S0ProtoDef.LoginClientReq)
        {
            // Any sender that sends a login is registered, and a repeated login only replaces its
            // stored id.
            m_windows[window] = header.sender_id;
            Send(window, S0ProtoDef.LoginClientAck, new ClientLoginAck { result = 0 });
        }
        else if (header.protoid == S0ProtoDef.ClientHeartBeat && m_windows.ContainsKey(window))
            Send(window, S0ProtoDef.ClientHeartBeatAck, new ClientHeartBeatDataAck { clientid = header.sender_id });
    }

    void Send(EndPoint window, int protoid, object body)
    {
        byte[] data = game::ProtoManager.StructToBytes(body);
        byte user_id;
        // For a window not in the table TryGetValue leaves user_id at 0, so receiver_id is 0.
        m_windows.TryGetValue(window, out user_id);
        var header = new ProtoClientHeader { prefix = 0xF1, receiver_id = user_id, protoid = (ushort)protoid, datalen = (ushort)data.Length };
        // Header bytes and body bytes are wrapped together into one datagram addressed to the
        // window.
        m_udp.WriteAndFlushAsync(new DatagramPacket(Unpooled.WrappedBuffer(game::ProtoManager.StructToBytes(header), data), window));
    }

    public override void OnCloseService() { }
}

public class LogWindowUdpHandler : SimpleChannelInboundHandler<DatagramPacket>
{
    protected override void ChannelRead0(IChannelHandlerContext ctx, DatagramPacket msg)
    {
        byte[] data = new byte[msg.Content.ReadableBytes];
        msg.Content.ReadBytes(data);
        // Called on the log socket's thread rather than through the service's event queue, which
        // is why m_windows is a concurrent table.
        NewLogService.CurrInstance.OnWindowProto(msg.Sender, data);
    }
}

public class ToLogSvr_RecvLogEvent : BaseEvent
{
    public string strLog;
    public ServerLogNotify proto;
    public int type;
    public ToLogSvr_RecvLogEvent() : base(10009) { }
}
