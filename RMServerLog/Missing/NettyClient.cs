// UDP link to the server: binds a DotNetty datagram channel and posts what arrives to the window's loop.
using System;
using System.Net;
using DotNetty.Buffers;
using DotNetty.Transport.Bootstrapping;
using DotNetty.Transport.Channels;
using DotNetty.Transport.Channels.Sockets;

namespace RMServerLog
{
    /// <summary>
    /// One-thread loop group the datagram channel runs on; each call of RunUDPClient makes a new
    /// group and overwrites this field.
    /// </summary>
    public static class NettyClient
    {
        private static IEventLoopGroup group;

        /// <summary>
        /// Being async void, the caller can neither await it nor see its errors: a failed bind is
        /// only logged, and success is reported by posting the bound channel as a UDPConnectEvent
        /// to the main loop.
        /// </summary>
        public static async void RunUDPClient()
        {
            try
            {
                group = new MultithreadEventLoopGroup(1);
                var bootstrap = new Bootstrap()
                    .Group(group)
                    .Channel<SocketDatagramChannel>()
                    .Handler(new ActionChannelInitializer<IChannel>(ch => ch.Pipeline.AddLast(new UdpHandler())));
                // Port 0 lets the operating system pick a free local port on any address.
                IChannel channel = await bootstrap.BindAsync(new IPEndPoint(IPAddress.Any, 0));
                MainThreadMsgCenter.Instance.m_loop.PostEvent(new UDPConnectEvent(channel));
            }
            catch (Exception e)
            {
                Shell.LogError(e.Message);
            }
        }

        private class UdpHandler : SimpleChannelInboundHandler<DatagramPacket>
        {
            /// <summary>
            /// Runs on the channel's loop thread; only the finished event crosses over to the main
            /// loop.
            /// </summary>
            protected override void ChannelRead0(IChannelHandlerContext ctx, DatagramPacket packet)
            {
                IByteBuffer buf = packet.Content;
                byte[] data = new byte[buf.ReadableBytes];
                buf.ReadBytes(data);
                int headLen = ProtoManager.GetPCHeaderLen();
                // A datagram shorter than the client header is dropped without a log, and so is
                // one whose proto id maps to no type.
                if (data.Length < headLen)
                    return;
                var header = (ProtoClientHeader)ProtoManager.BytesToStruct(data, 0, typeof(ProtoClientHeader));
                Type type = ProtoDef.GetType(header.protoid);
                if (type == null)
                    return;
                var ev = new RecvProtoEvent(header.protoid);
                ev.header = header;
                // The body struct is read starting just after the header, as the type its proto id
                // maps to.
                ev.proto = ProtoManager.BytesToStruct(data, headLen, type);
                MainThreadMsgCenter.Instance.m_loop.PostEvent(ev);
            }
        }
    }
}
