// App's link to the game server: frames a protocol as S1ProtoHeader + body for the socket, posts each frame the server sends as a RecvProtoEvent, and tells App when it is closed.
// No file of the client opens the link, so the first Send opens it to ServerIPConfig's address on the server's S1 TCP gate port (002 NetworkingInitHandler binds 54998).
using System.Net.Sockets;
using System.Threading;

public class Network
{
    public const int ServerPort = 54998;
    Socket m_socket;
    byte m_sequence;

    public void Send(int protoID, S1ProtoBase proto)
    {
        if (m_socket == null || !m_socket.Connected)
        {
            try
            {
                Connect();
            }
            catch (SocketException e)
            {
                Debuger.Log(DebugLogEnum.COMMON, "not connected, drop packet " + protoID + ": " + e.Message);
                return;
            }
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

    void Connect()
    {
        Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        socket.Connect(ServerIPConfig.Instance.ServerIP.Trim(), ServerPort);
        m_socket = socket;
        new Thread(() => Receive(socket)) { IsBackground = true }.Start();
        App.Instance.PostEvent(new ConnectSuccessEvent());
    }

    void Receive(Socket socket)
    {
        try
        {
            while (true)
            {
                S1ProtoHeader header = new S1ProtoHeader();
                header.UnPack(null, new ByteBuffer(ReadExactly(socket, header.GetSize())));
                byte[] body = ReadExactly(socket, (int)header.dataLen);
                App.Instance.PostEvent(new RecvProtoEvent(header.protoID) { header = header, body = body });
            }
        }
        catch (SocketException) { }
        catch (System.ObjectDisposedException) { }
    }

    static byte[] ReadExactly(Socket socket, int count)
    {
        byte[] data = new byte[count];
        for (int read = 0; read < count; )
        {
            int n = socket.Receive(data, read, count - read, SocketFlags.None);
            if (n == 0) throw new SocketException((int)SocketError.ConnectionReset);
            read += n;
        }
        return data;
    }

    public void Disconnect()
    {
        m_socket?.Close();
        m_socket = null;
        App.Instance.PostEvent(new DisConnectSuccessEvent());
    }
}
