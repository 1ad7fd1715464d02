using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using StackExchange.Redis;
using Xunit;

public class AdapterTests
{
	[Fact]
	public void RobotLoginReachesServerItsAckReachesRobotAndLinkSpeedLandsInRedis()
	{
		var redis = ConnectionMultiplexer.Connect("127.0.0.1:6379").GetDatabase();
		redis.KeyDelete("robomaster");
		WithAdapter((server, robot) =>
		{
			SendFromRobot(robot, S0ProtoDef.RobotLoginReq, ProtoManager.StructToBytes(new RobotLoginReq { robotIdentifier = 77 }));

			var s1 = ReadS1(server, out ByteBuffer body);
			var req = new S1ProtoLoginReq();
			req.UnPack(s1, body);
			Assert.Equal(S1ProtoDef.ID_S1ProtoLoginReq, s1.protoID);
			Assert.Equal("s0unit_robot_3_16", req.account.TrimEnd('\0'));
			Assert.Equal(77, req.hash);

			var ack = new ByteBuffer();
			new S1ProtoLoginAck { resultID = e_LoginAck_ResultType.elrt_成功, token = "" }.Pack(ack);
			var ackHeader = new ByteBuffer();
			new S1ProtoHeader { protoID = (ushort)S1ProtoDef.ID_S1ProtoLoginAck, dataLen = (uint)ack.ToBytes().Length }.Pack(ackHeader);
			Send(server, ackHeader.ToBytes(), ack.ToBytes());
			var back = (ProtoV1Header)ProtoManager.BytesToStruct(Read(robot, System.Runtime.InteropServices.Marshal.SizeOf(typeof(ProtoV1Header))), 0, typeof(ProtoV1Header));
			Assert.Equal(S0ProtoDef.RobotLoginAck, back.protoid);

			RedisValue speed = RedisValue.Null;
			for (int i = 0; i < 30 && speed.IsNull; i++) { Thread.Sleep(200); speed = redis.HashGet("robomaster", "3_16_wifi_uplink_speed"); }
			Assert.Equal("0", (string)speed);
		});
	}

	[Fact]
	public void RobotArmorLifeReachesServerAsItsS1Message()
	{
		WithAdapter((server, robot) =>
		{
			var body = new byte[25]; // RobotArmorLife, declared in the adapter only: ID 5, target_mcu 9
			body[0] = 5;
			body[1] = 9;
			SendFromRobot(robot, S0ProtoDef.ArmorLifeNewResult, body);

			var s1 = ReadS1(server, out ByteBuffer msg);
			Assert.Equal(10247, s1.protoID);
			msg.ReadByte();
			Assert.Equal(5, msg.ReadByte());
			Assert.Equal(9, msg.ReadInt());
		});
	}

	[Fact]
	public void RepeatedSequenceNumberFromRobotIsDroppedOthersPass()
	{
		WithAdapter((server, robot) =>
		{
			foreach (var (seq, door) in new[] { (5, 1), (5, 2), (6, 3) })
				SendFromRobot(robot, S0ProtoDef.SiloStatusReq, ProtoManager.StructToBytes(new SiloStatus { door_status = (byte)door }), (ushort)seq);
			var doors = new byte[2];
			for (int i = 0; i < 2; i++)
			{
				var s1 = ReadS1(server, out ByteBuffer body);
				var silo = new S1BattleProto2022_SiloStatus();
				silo.UnPack(s1, body);
				doors[i] = silo.door_status;
			}
			Assert.Equal(new byte[] { 1, 3 }, doors);
		});
	}

	// Starts AdapterSvrS0.exe and hands the test the match server's link and a robot's link to it.
	static void WithAdapter(Action<TcpClient, TcpClient> run)
	{
		string exe = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../AdapterSvrS0/bin/Debug/net48/AdapterSvrS0.exe"));
		var p = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\"") { WorkingDirectory = Path.GetDirectoryName(exe), UseShellExecute = false });
		try
		{
			using var server = Connect(40002);
			Thread.Sleep(500); // the adapter takes the server's link as its S1 channel once it has accepted it
			using var robot = Connect(40001);
			run(server, robot);
		}
		finally { p.Kill(); p.WaitForExit(); }
	}

	// A V1 frame from robot 3 of type 0x10.
	static void SendFromRobot(TcpClient robot, int protoid, byte[] body, ushort seq = 0)
	{
		var header = new ProtoV1Header { protoid = (ushort)protoid, datalen = (ushort)body.Length, seqnum = seq };
		header.robot.id = 3;
		header.robot.type = 0x10;
		Send(robot, ProtoManager.StructToBytes(header), body);
	}

	static S1ProtoHeader ReadS1(TcpClient server, out ByteBuffer body)
	{
		var s1 = new S1ProtoHeader();
		s1.UnPack(null, new ByteBuffer(Read(server, 12)));
		body = new ByteBuffer(Read(server, (int)s1.dataLen));
		return s1;
	}

	static TcpClient Connect(int port)
	{
		for (int i = 0; ; i++)
		{
			try { return new TcpClient("127.0.0.1", port); }
			catch (SocketException) when (i < 50) { Thread.Sleep(200); }
		}
	}

	static void Send(TcpClient link, byte[] head, byte[] body)
	{
		link.GetStream().Write(head, 0, head.Length);
		link.GetStream().Write(body, 0, body.Length);
	}

	static byte[] Read(TcpClient link, int count)
	{
		link.ReceiveTimeout = 5000;
		var data = new byte[count];
		for (int read = 0; read < count; ) read += link.GetStream().Read(data, read, count - read);
		return data;
	}
}
