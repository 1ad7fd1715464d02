/*
 * The translator base of the robot adapter server, written from S0RobotTranslator's calls: the
 * per-connection data (m_data), the packet event it is handed, and the dispatch into
 * ProcessS0RobotPacket / ProcessS1Packet / UpdateTimers.
 */
using System;
using System.Collections.Generic;
using System.Net;
using DotNetty.Transport.Channels;

namespace AdapterSvrS0
{
    /// <summary>Which decoder read the robot packet: the old (V1) or the new (V3) header.</summary>
    public enum DecoderSelecType
    {
        V1_Decoder = 1,
        V3_0_Decoder = 3,
        V3_Decoder = V3_0_Decoder,
    }

    /// <summary>Direction of a send: toward the match server or toward the robot.</summary>
    public enum SendProtoType
    {
        esp_To_Server,
        esp_To_Client,
    }

    /// <summary>One decoded packet: from a robot (s0r*) or from the match server (s1c*).</summary>
    public class ToAdapterSvr_RecvProtoEvent
    {
        public string channel_type;
        public int datalen;
        public int s0rptype;
        public object s0rheader;
        public object s0rbody;
        public object s1cheader;
        public object s1cbody;
    }

    /// <summary>What the adapter keeps for one robot connection.</summary>
    public class VistorData
    {
        public ulong m_uid;
        public byte m_s0_id;
        public byte m_s0_type;
        public string m_ip_hash;
        public long m_mac_hash;
        public S1ProtoLoginReq m_login_req = new S1ProtoLoginReq();
        public S1ProtoLoginAck m_login_ack = new S1ProtoLoginAck();

        public Dictionary<string, long> m_vistor_timestamps = new Dictionary<string, long>();
        public Dictionary<string, long> m_server_timestamps = new Dictionary<string, long>();

        public Dictionary<int, bool> m_wifi_uplink_packets = new Dictionary<int, bool>();
        public Dictionary<int, bool> m_video_uplink_packets = new Dictionary<int, bool>();
        public long m_wifi_uplink_speed;
        public long m_video_uplink_speed;
        public long m_wifi_downlink_speed;
        public long m_video_downlink_speed;
        public ushort m_wifi_uplink_PLR;
        public ushort m_video_uplink_PLR;

        /// <summary>The server-side channel of each channel type ("tcp", "udp_wifi", ...).</summary>
        public Dictionary<string, IChannel> m_server_channels = new Dictionary<string, IChannel>();

        public IChannel GetServerChannel(string channel_type)
        {
            IChannel ch;
            m_server_channels.TryGetValue(channel_type, out ch);
            return ch;
        }
    }

    public abstract class Translator
    {
        public VistorData m_data = new VistorData();

        public virtual void Release(System.Object param)
        {
            AdapterSvrMgr.Instance.RemoveTranslator(this);
        }

        /// <summary>Hands one decoded packet to the robot or the server side.</summary>
        public void OnRecvProto(ToAdapterSvr_RecvProtoEvent ev)
        {
            if (ev.s1cheader != null)
                ProcessS1Packet(ev);
            else
                ProcessS0RobotPacket(ev);
        }

        public void Update()
        {
            UpdateTimers();
        }

        protected abstract void ProcessS0RobotPacket(ToAdapterSvr_RecvProtoEvent ev);
        protected abstract void ProcessS1Packet(ToAdapterSvr_RecvProtoEvent ev);
        protected abstract void UpdateTimers();
    }

    /// <summary>A translator fed by a robot's channel (the visitor).</summary>
    public abstract class TranslatorVistor : Translator
    {
        /// <summary>Remote address, remote port and the "address:port" key of the robot's tcp channel.</summary>
        protected Tuple<string, string, string> GetVistorChannelInfo()
        {
            IPEndPoint ep = m_data.GetServerChannel("tcp")?.RemoteAddress as IPEndPoint;
            if (ep == null)
                return Tuple.Create("", "", "");
            return Tuple.Create(ep.Address.ToString(), ep.Port.ToString(), $"{ep.Address}:{ep.Port}");
        }

        /// <summary>One match-frequency entry of the server's camera table for the robot's table: both are the same layout.</summary>
        protected static brirerel_match_frequency_info_t ConvertMatchInfo(brirerel_match_frequency_info_t info) => info;
    }
}
