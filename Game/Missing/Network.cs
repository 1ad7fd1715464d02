// App's link to the game server: frames a protocol as S1ProtoHeader + body for the socket, and tells App when it is closed.
// No file of the client opens the link (ServerIPConfig reads the address, no port is named), so Send drops packets until one is open.
using System.Net.Sockets;

public class Network
{
    Socket m_socket;
    byte m_sequence;

    public void Send(int protoID, S1ProtoBase proto)
    {
        if (m_socket == null || !m_socket.Connected)
        {
            Debuger.Log(DebugLogEnum.COMMON, "not connected, drop packet " + protoID);
            return;
        }
        ByteBuffer body = new ByteBuffer();
        proto.Pack(body);
        byte[] data = body.ToBytes();
        S1ProtoHeader header = new S1ProtoHeader { protoID = (ushort)protoID, dataLen = (uint)data.Length, sequenceID = m_sequence++ };
        ByteBuffer packet = new ByteBuffer();
        header.Pack(packet);
        packet.WriteBytes(data);
        m_socket.Send(packet.ToBytes());
    }

    public void Disconnect()
    {
        m_socket?.Close();
        m_socket = null;
        App.Instance.PostEvent(new DisConnectSuccessEvent());
    }
}
