// App's link to the game server: frames a protocol as S1ProtoHeader + body for the socket, posts each frame the server sends as a RecvProtoEvent (of its proto id, and of event 1 for App.OnRecvProto), and tells App when it is closed.
// Connect opens it to ServerIPConfig's address on the server's S1 TCP gate port (002 NetworkingInitHandler binds 54998) and logs in with the judge ids App holds; the room state connects, and a send while closed connects first.
using System;
using System.Net.Sockets;
using System.Threading;

public class Network
{
    public const int ServerPort = 54998;
    Socket m_socket;
    byte m_sequence;

    public Network()
    {
        App.Instance.AddEvent<RecvProtoEvent>(S1ProtoDef.ID_S1ProtoLoginAck, OnLoginAck);
    }

    public bool Connect()
    {
        if (m_socket != null)
            return true;
        Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        try
        {
            socket.Connect(ServerIPConfig.Instance.ServerIP.Trim(), ServerPort);
        }
        catch (SocketException e)
        {
            socket.Close();
            Debuger.Log(DebugLogEnum.COMMON, "connect server failed: " + e.Message);
            return false;
        }
        m_socket = socket;
        new Thread(() => Receive(socket)) { IsBackground = true }.Start();
        App.Instance.PostEvent(new ConnectSuccessEvent());
        Send(S1ProtoDef.ID_S1ProtoLoginReq, new S1ProtoLoginReq { account = App.Instance.ClientId.ToString(), tid = App.Instance.ClientTid, teamid = App.Instance.ClientTeamId });
        return true;
    }

    public void Send(int protoID, S1ProtoBase proto)
    {
        if (!Connect())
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
        Socket socket = m_socket;
        try
        {
            socket.Send(packet.ToBytes());
        }
        catch (Exception e) when (e is SocketException || e is ObjectDisposedException || e is NullReferenceException)
        {
            Debuger.Log(DebugLogEnum.COMMON, "link lost, drop packet " + protoID + ": " + e.Message);
            Close(socket);
        }
    }

    void OnLoginAck(RecvProtoEvent ev)
    {
        S1ProtoLoginAck ack = new S1ProtoLoginAck();
        ack.UnPack(ev.header, new ByteBuffer(ev.body));
        if (ack.resultID == e_LoginAck_ResultType.elrt_成功)
            App.Instance.app_login_time = Common.GetCurrTimeStamp(0);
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
                App.Instance.PostEvent(new RecvProtoEvent(1) { header = header, body = body });
            }
        }
        catch (SocketException) { }
        catch (ObjectDisposedException) { }
        Close(socket);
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
        Close(m_socket);
    }

    // Closes the link still in use (once) and tells App (DisConnectSuccessEvent).
    void Close(Socket socket)
    {
        if (socket == null || Interlocked.CompareExchange(ref m_socket, null, socket) != socket)
            return;
        socket.Close();
        App.Instance.PostEvent(new DisConnectSuccessEvent());
    }
}
