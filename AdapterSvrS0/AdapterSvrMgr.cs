/*
 * The adapter server's manager and frame, written from S0RobotTranslator's calls: the translators
 * and their channels, the sends toward the robot (S0 frames) and toward the match server (S1
 * frames), the packet keys, the sequence filter and the log.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using DotNetty.Buffers;
using DotNetty.Transport.Channels;

namespace AdapterSvrS0
{
    /// <summary>The running server: the time step the translators' timers advance by.</summary>
    public class AdapterSvr
    {
        public static AdapterSvr CurrInstance = new AdapterSvr();
        public float DeltaTime = 1.0f;
    }

    /// <summary>The robot a send goes to: the last one heard on a connection.</summary>
    public class RecvInfo
    {
        public byte robot_id;
        public byte robot_type;
    }

    public class AdapterSvrMgr
    {
        public static AdapterSvrMgr Instance = new AdapterSvrMgr();

        public NetworkingInitHandler m_network_handler;

        private readonly List<Translator> m_translators = new List<Translator>();
        // A robot's tcp channel -> its translator's link to the game server; a robot's wifi UDP address -> its tcp channel.
        private readonly ConcurrentDictionary<IChannel, IChannel> m_s0robot_tcp = new ConcurrentDictionary<IChannel, IChannel>();
        private readonly ConcurrentDictionary<EndPoint, IChannel> m_s0robot_udp_wifi = new ConcurrentDictionary<EndPoint, IChannel>();
        private readonly HashSet<byte> m_redundant_link_types = new HashSet<byte>();
        private ushort m_seqnum;

        public void AddTranslator(Translator t) { lock (m_translators) m_translators.Add(t); }
        public void RemoveTranslator(Translator t) { lock (m_translators) m_translators.Remove(t); }
        public List<Translator> GetTranslators() { lock (m_translators) return m_translators.ToList(); }

        public bool IsSupportRedundantLink(byte robot_type) => m_redundant_link_types.Contains(robot_type);

        public void Add_S0RobotTCP(IChannel ch, IChannel server) => m_s0robot_tcp[ch] = server;
        public void Remove_S0RobotTCP(IChannel ch) => m_s0robot_tcp.TryRemove(ch, out _);
        public IChannel GetKey_S0RobotTCP(IChannel ch) { IChannel v; m_s0robot_tcp.TryGetValue(ch, out v); return v; }
        public int Count_S0RobotTCP() => m_s0robot_tcp.Count;
        public EndPoint GetKey_S0RobotUDP_Wifi(IChannel ch) => m_s0robot_udp_wifi.FirstOrDefault(kv => kv.Value == ch).Key;
        public void Add_S0RobotUDP_Wifi(EndPoint ep, IChannel ch) => m_s0robot_udp_wifi[ep] = ch;
        public void Remove_S0RobotUDP_Wifi(EndPoint ep) => m_s0robot_udp_wifi.TryRemove(ep, out _);
        public int Count_S0RobotUDP_Wifi() => m_s0robot_udp_wifi.Count;

        public List<Translator> getTranslator_From_S0Id_S0Type_LoginAck(byte s0Id, byte s0Type, e_LoginAck_ResultType result)
        {
            lock (m_translators)
                return m_translators.Where(t => t.m_data.m_s0_id == s0Id && t.m_data.m_s0_type == s0Type && t.m_data.m_login_ack.resultID == result).ToList();
        }

        public RecvInfo GetLastRecv(ulong uid)
        {
            lock (m_translators)
            {
                Translator t = m_translators.FirstOrDefault(x => x.m_data.m_uid == uid);
                return new RecvInfo { robot_id = t?.m_data.m_s0_id ?? 0, robot_type = t?.m_data.m_s0_type ?? 0 };
            }
        }

        /// <summary>An S1 header and the packed message, to the translator's "s1" channel.</summary>
        public void SendS1Proto(Translator t, int protoId, S1ProtoBase proto, SendProtoType type)
        {
            ByteBuffer body = new ByteBuffer();
            proto.Pack(body);
            byte[] data = body.ToBytes();
            S1ProtoHeader header = new S1ProtoHeader { protoID = (ushort)protoId, dataLen = (uint)data.Length };
            ByteBuffer buf = new ByteBuffer();
            header.Pack(buf);
            buf.WriteBytes(data);
            Write(t.m_data.GetServerChannel("s1"), buf.ToBytes());
        }

        public void SendS0RobotProto(Translator t, int protoId, object proto, SendProtoType type, DecoderSelecType version, byte ackType, byte receiverType, byte receiverId)
        {
            __SendS0RobotProto(t, protoId, proto, new RecvInfo { robot_id = t.m_data.m_s0_id, robot_type = t.m_data.m_s0_type }, type, version, ackType, receiverType, receiverId);
        }

        /// <summary>A V1 header (robot from recv, sender the server) and the struct's bytes (or the bytes given), to the robot's tcp channel; counted into the wifi downlink (the robot's TCP link runs over its wifi; nothing is sent on its video channel).</summary>
        public void __SendS0RobotProto(Translator t, int protoId, object proto, RecvInfo recv, SendProtoType type, DecoderSelecType version, byte ackType, byte receiverType, byte receiverId)
        {
            byte[] body = proto as byte[] ?? ProtoManager.StructToBytes(proto);
            ProtoV1Header header = new ProtoV1Header();
            header.robot.id = recv.robot_id;
            header.robot.type = recv.robot_type;
            header.receiver.type = receiverType;
            header.receiver.id = receiverId;
            header.sender.type = 1;
            header.seqnum = ++m_seqnum;
            header.protoid = (ushort)protoId;
            header.datalen = (ushort)body.Length;
            header.ack_type = ackType;
            header.version = (ushort)DecoderSelecType.V1_Decoder;
            byte[] frame = ProtoManager.StructToBytes(header).Concat(body).ToArray();
            t.m_data.m_wifi_downlink_speed += frame.Length;
            Write(t.m_data.GetServerChannel("tcp"), frame);
        }

        private static void Write(IChannel ch, byte[] data)
        {
            ch?.WriteAndFlushAsync(Unpooled.WrappedBuffer(data));
        }
    }

    /// <summary>Keys that tell one robot packet stream from another.</summary>
    public class Retransmis
    {
        public static Retransmis Instance = new Retransmis();

        public string BuildPacketKey(ProtoV1Header h) => $"{h.robot.type}_{h.robot.id}_{h.sender.type}_{h.sender.id}_{h.protoid}";
        public string BuildRedundantPacketKey(ProtoV1Header h) => $"{h.robot.type}_{h.robot.id}_{h.sender.type}_{h.sender.id}";
        public string BuildRedundantPacketKey(ProtoV3Header h) => $"{h.robot.type}_{h.robot.id}_{h.sender.type}_{h.sender.id}";
    }

    /// <summary>Remembers the sequence numbers seen on a redundant link; RecordSequence is false for a repeat.</summary>
    public class ProtoSeqNumFilter
    {
        private readonly HashSet<ushort> m_seen = new HashSet<ushort>();
        private readonly Queue<ushort> m_order = new Queue<ushort>();
        private const int Window = 1000;

        public int NSeq => m_seen.Count;

        public bool RecordSequence(ushort seq)
        {
            if (!m_seen.Add(seq))
                return false;
            m_order.Enqueue(seq);
            if (m_order.Count > Window)
                m_seen.Remove(m_order.Dequeue());
            return true;
        }
    }

    public static class Logger
    {
        public static void LogDebug(string msg) => Console.WriteLine($"[DEBUG] {msg}");
        public static void LogInfo(string msg) => Console.WriteLine($"[INFO] {msg}");
        public static void LogError(string msg) => Console.Error.WriteLine($"[ERROR] {msg}");
    }

    /// <summary>The log kind Shell's calls name.</summary>
    public enum LogType { Log_Other = 0 }

    /// <summary>The debug log the adapter also writes through (as the game server's Shell): into Logger.</summary>
    public static class Shell
    {
        public static void LogInfo_Debug(LogType type, int subid, string fmt, params object[] args) => Logger.LogDebug(args.Length == 0 ? fmt : string.Format(fmt, args));
    }

    /// <summary>The units Common.GetCurrTimeStamp takes (its int argument: 1 is milliseconds).</summary>
    public static class TimeStampType
    {
        public const int MilliSeconds = 1;
    }

    public static class TIME_STAMP_LEN
    {
        public const int UINT64 = 1;
    }

    /// <summary>pack_type of a V1 header; 1 is the marker the server drops.</summary>
    public static class E_Pack_Type
    {
        public const byte PT_Barrage = 1;
    }
}
