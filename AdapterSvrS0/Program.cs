/*
 * Start of the robot adapter server: one S0RobotTranslator behind DotNetty listeners on this
 * machine, robots (S0 V1 frames) on the S0Port setting and the match server (S1 frames) on the
 * S1Port setting; each decoded packet goes to the translator.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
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
        public static void Main(string[] args)
        {
            AdapterSvrMgr.Instance.m_network_handler = new NetworkingInitHandler();
            var translator = new S0RobotTranslator();
            AdapterSvrMgr.Instance.AddTranslator(translator);
            var group = new MultithreadEventLoopGroup();
            Listen(group, translator, int.Parse(ConfigurationManager.AppSettings["S0Port"]), false);
            Listen(group, translator, int.Parse(ConfigurationManager.AppSettings["S1Port"]), true);
            while (true)
            {
                Thread.Sleep((int)(AdapterSvr.CurrInstance.DeltaTime * 1000));
                translator.Update();
            }
        }

        public static IChannel Listen(IEventLoopGroup group, Translator translator, int port, bool s1)
        {
            return new ServerBootstrap()
                .Group(group)
                .Channel<TcpServerSocketChannel>()
                .ChildHandler(new ActionChannelInitializer<IChannel>(ch =>
                {
                    translator.m_data.m_server_channels[s1 ? "s1" : "tcp"] = ch;
                    ch.Pipeline.AddLast(new PacketDecoder(s1), new PacketHandler(translator));
                }))
                .BindAsync(IPAddress.Loopback, port).Result;
        }
    }

    /// <summary>Cuts the stream into packets: an S1 header and its dataLen bytes, or a V1 header and its datalen bytes.</summary>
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
            int headLen = m_s1 ? 12 : System.Runtime.InteropServices.Marshal.SizeOf(typeof(ProtoV1Header));
            if (input.ReadableBytes < headLen)
                return;
            byte[] head = new byte[headLen];
            input.GetBytes(input.ReaderIndex, head);
            var ev = new ToAdapterSvr_RecvProtoEvent { channel_type = "tcp" };
            int bodyLen;
            if (m_s1)
            {
                var h = new S1ProtoHeader();
                h.UnPack(null, new ByteBuffer(head));
                bodyLen = (int)h.dataLen;
                ev.s1cheader = h;
            }
            else
            {
                var h = (ProtoV1Header)ProtoManager.BytesToStruct(head, 0, typeof(ProtoV1Header));
                bodyLen = h.datalen;
                ev.s0rheader = h;
                ev.s0rptype = (int)DecoderSelecType.V1_Decoder;
            }
            if (input.ReadableBytes < headLen + bodyLen)
                return;
            input.SkipBytes(headLen);
            byte[] body = new byte[bodyLen];
            input.ReadBytes(body);
            ev.datalen = headLen + bodyLen;
            if (m_s1)
                ev.s1cbody = body;
            else
            {
                Type t = s_bodyTypes.GetOrAdd(((ProtoV1Header)ev.s0rheader).protoid, BodyType);
                ev.s0rbody = t == null ? null : ProtoManager.BytesToStruct(body, 0, t);
            }
            output.Add(ev);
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
    }
}
