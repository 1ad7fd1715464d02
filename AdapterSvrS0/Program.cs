/*
 * Start of the robot adapter server: DotNetty listeners on this machine for robots (S0 V1/V3
 * frames), over TCP on the S0Port setting and over UDP on the WifiPort / VideoPort settings. Each
 * robot TCP connection gets its own S0RobotTranslator and its own TCP link to the game server's S1
 * gate (ServerAddr:ServerPort), closed with the robot's; each decoded packet goes to its translator.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Threading;
using DotNetty.Buffers;
using DotNetty.Codecs;
using DotNetty.Transport.Bootstrapping;
using DotNetty.Transport.Channels;
using DotNetty.Transport.Channels.Sockets;

namespace AdapterSvrS0
{
    public static class Program
    {
        // The links to the game server run on their own loops: a robot's loop waits for its link while accepting.
        private static readonly IEventLoopGroup s_server_group = new MultithreadEventLoopGroup();

        public static void Main(string[] args)
        {
            AdapterSvrMgr.Instance.m_network_handler = new NetworkingInitHandler();
            var group = new MultithreadEventLoopGroup();
            Listen(group, int.Parse(ConfigurationManager.AppSettings["S0Port"]));
            ListenUdp(group, int.Parse(ConfigurationManager.AppSettings["WifiPort"]), "udp_wifi");
            ListenUdp(group, int.Parse(ConfigurationManager.AppSettings["VideoPort"]), "udp_video");
            while (true)
            {
                Thread.Sleep((int)(AdapterSvr.CurrInstance.DeltaTime * 1000));
                foreach (Translator translator in AdapterSvrMgr.Instance.GetTranslators())
                    lock (translator)
                        translator.Update();
            }
        }

        public static IChannel Listen(IEventLoopGroup group, int port)
        {
            return new ServerBootstrap()
                .Group(group)
                .Channel<TcpServerSocketChannel>()
                .ChildHandler(new ActionChannelInitializer<IChannel>(ch =>
                {
                    var translator = new S0RobotTranslator();
                    translator.m_data.m_server_channels["tcp"] = ch;
                    translator.m_data.m_server_channels["s1"] = ConnectServer(translator);
                    AdapterSvrMgr.Instance.Add_S0RobotTCP(ch, translator.m_data.GetServerChannel("s1"));
                    AdapterSvrMgr.Instance.AddTranslator(translator);
                    ch.Pipeline.AddLast(new PacketDecoder(false), new PacketHandler(translator));
                }))
                .BindAsync(IPAddress.Loopback, port).Result;
        }

        /// <summary>The translator's TCP link to the game server's S1 gate; the S1 frames it brings go to the translator.</summary>
        private static IChannel ConnectServer(Translator translator)
        {
            // Started off the robot's loop, so its continuations don't queue behind the wait for it.
            return System.Threading.Tasks.Task.Run(() => new Bootstrap()
                .Group(s_server_group)
                .Channel<TcpSocketChannel>()
                .Handler(new ActionChannelInitializer<IChannel>(ch => ch.Pipeline.AddLast(new PacketDecoder(true), new PacketHandler(translator))))
                .ConnectAsync(IPAddress.Parse(ConfigurationManager.AppSettings["ServerAddr"]), int.Parse(ConfigurationManager.AppSettings["ServerPort"]))).Result;
        }

        public static IChannel ListenUdp(IEventLoopGroup group, int port, string channel_type)
        {
            return new Bootstrap()
                .Group(group)
                .Channel<SocketDatagramChannel>()
                .Handler(new ActionChannelInitializer<IChannel>(ch => ch.Pipeline.AddLast(new UdpPacketHandler(channel_type))))
                .BindAsync(IPAddress.Loopback, port).Result;
        }
    }

    /// <summary>Cuts the stream into packets: an S1 header and its dataLen bytes, or a V1 or V3 header and its datalen bytes.</summary>
    public class PacketDecoder : ByteToMessageDecoder
    {
        private readonly bool m_s1;
        public PacketDecoder(bool s1) { m_s1 = s1; }

        // Each robot proto id's body type, looked up once.
        private static readonly System.Collections.Concurrent.ConcurrentDictionary<int, Type> s_bodyTypes = new System.Collections.Concurrent.ConcurrentDictionary<int, Type>();

        // The adapter's own struct of the name S0ProtoDef records (else of the registered type's name: the adapter's 002 copies stand in for Game's), else Game's of the recorded name, else the registered type.
        private static Type BodyType(int protoid)
        {
            Type t = S0ProtoDef.GetType(protoid);
            string name = S0ProtoDef.GetTypeName(protoid) ?? t?.FullName;
            return (name == null ? null : typeof(PacketDecoder).Assembly.GetType(name) ?? typeof(S0ProtoDef).Assembly.GetType(name)) ?? t;
        }

        protected override void Decode(IChannelHandlerContext context, IByteBuffer input, List<object> output)
        {
            var ev = Read(input, m_s1, "tcp");
            if (ev != null)
                output.Add(ev);
        }

        /// <summary>Reads one whole packet off input, tagged with channel_type; null (nothing read) while it is not all there.</summary>
        public static ToAdapterSvr_RecvProtoEvent Read(IByteBuffer input, bool s1, string channel_type)
        {
            if (input.ReadableBytes < 3)
                return null;
            // A V1 header carries its version (1) in the top four bits of the word after the flag;
            // a V3 header's word there is its whole datalen, so those bits read 0 (frames under 4 KiB).
            bool v1 = input.GetUnsignedShortLE(input.ReaderIndex + 1) >> 12 == (int)DecoderSelecType.V1_Decoder;
            int headLen = s1 ? 12 : System.Runtime.InteropServices.Marshal.SizeOf(v1 ? typeof(ProtoV1Header) : typeof(ProtoV3Header));
            if (input.ReadableBytes < headLen)
                return null;
            byte[] head = new byte[headLen];
            input.GetBytes(input.ReaderIndex, head);
            var ev = new ToAdapterSvr_RecvProtoEvent { channel_type = channel_type };
            int bodyLen, protoid = 0;
            if (s1)
            {
                var h = new S1ProtoHeader();
                h.UnPack(null, new ByteBuffer(head));
                bodyLen = (int)h.dataLen;
                ev.s1cheader = h;
            }
            else if (v1)
            {
                var h = (ProtoV1Header)ProtoManager.BytesToStruct(head, 0, typeof(ProtoV1Header));
                bodyLen = h.datalen;
                protoid = h.protoid;
                ev.s0rheader = h;
                ev.s0rptype = (int)DecoderSelecType.V1_Decoder;
            }
            else
            {
                var h = (ProtoV3Header)ProtoManager.BytesToStruct(head, 0, typeof(ProtoV3Header));
                bodyLen = h.datalen;
                protoid = h.protoid;
                ev.s0rheader = h;
                ev.s0rptype = (int)DecoderSelecType.V3_0_Decoder;
            }
            if (input.ReadableBytes < headLen + bodyLen)
                return null;
            input.SkipBytes(headLen);
            byte[] body = new byte[bodyLen];
            input.ReadBytes(body);
            ev.datalen = headLen + bodyLen;
            if (s1)
                ev.s1cbody = body;
            else
            {
                Type t = s_bodyTypes.GetOrAdd(protoid, BodyType);
                ev.s0rbody = t == null ? null : ProtoManager.BytesToStruct(body, 0, t);
            }
            return ev;
        }
    }

    public class PacketHandler : SimpleChannelInboundHandler<ToAdapterSvr_RecvProtoEvent>
    {
        private readonly Translator m_translator;
        public PacketHandler(Translator translator) { m_translator = translator; }

        protected override void ChannelRead0(IChannelHandlerContext ctx, ToAdapterSvr_RecvProtoEvent ev)
        {
            lock (m_translator)
                m_translator.OnRecvProto(ev);
        }

        // A closed robot channel releases its translator, which closes its link to the game server.
        public override void ChannelInactive(IChannelHandlerContext ctx)
        {
            if (ctx.Channel == m_translator.m_data.GetServerChannel("tcp"))
            {
                lock (m_translator)
                    m_translator.Release(ctx);
                AdapterSvrMgr.Instance.Remove_S0RobotTCP(ctx.Channel);
            }
            base.ChannelInactive(ctx);
        }
    }

    /// <summary>A robot's UDP datagram (one V1 or V3 packet), tagged with its channel type, to the translator of the logged-in robot its header names.</summary>
    public class UdpPacketHandler : SimpleChannelInboundHandler<DatagramPacket>
    {
        private readonly string m_channel_type;
        public UdpPacketHandler(string channel_type) { m_channel_type = channel_type; }

        protected override void ChannelRead0(IChannelHandlerContext ctx, DatagramPacket msg)
        {
            var ev = PacketDecoder.Read(msg.Content, false, m_channel_type);
            if (ev == null)
                return;
            robot_property_t robot = ev.s0rheader is ProtoV1Header h1 ? h1.robot : ((ProtoV3Header)ev.s0rheader).robot;
            Translator translator = AdapterSvrMgr.Instance.getTranslator_From_S0Id_S0Type_LoginAck(robot.id, robot.type, e_LoginAck_ResultType.elrt_成功).FirstOrDefault();
            if (translator == null)
                return;
            if (m_channel_type == "udp_wifi")
                AdapterSvrMgr.Instance.Add_S0RobotUDP_Wifi(msg.Sender, translator.m_data.GetServerChannel("tcp"));
            lock (translator)
                translator.OnRecvProto(ev);
        }
    }
}
