/*
 * Runs the adapter as a process, and in one test the game server too, and checks traffic at both
 * ends: robot links go to port 40001, and WithAdapter listens on 54998 in the place of the
 * server's S1 gate. Robot-side frames are a marshalled V1 header and its body; server-side ones
 * are a 12-byte S1 header packed through ByteBuffer and its body. Each test writes on one link and
 * reads the translated message on the other, with reads that give up after five seconds.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using StackExchange.Redis;
using Xunit;

public class AdapterTests
{
	[Fact]
	public void TwoRobotsLoggedInAtOnceLogInToTheGameServerAndEachGetsItsOwnAck()
	{
		var server = Programs.Start(Programs.GameServer);
		var adapter = null as Process;
		try
		{
			Assert.NotNull(Programs.Query("/api/query", _ => true)); // the game server is up
			adapter = Programs.Start(Programs.Adapter);
			using var robotA = Connect(40001);
			using var robotB = Connect(40001);
			SendFromRobot(robotA, S0ProtoDef.RobotLoginReq, ProtoManager.StructToBytes(new RobotLoginReq { robotIdentifier = 77 }));
			// Robot B puts robot id 4 in its header and robot A the default 3, so each ack's robot
			// id shows which login it answers.
			SendFromRobot(robotB, S0ProtoDef.RobotLoginReq, ProtoManager.StructToBytes(new RobotLoginReq { robotIdentifier = 78 }), robotId: 4);

			foreach (var (robot, id) in new[] { (robotB, 4), (robotA, 3) })
			{
				var back = ReadFromAdapter(robot, out byte[] body);
				Assert.Equal(S0ProtoDef.RobotLoginAck, back.protoid);
				Assert.Equal(id, back.robot.id);
				Assert.Equal(0u, ((RobotLoginAck)ProtoManager.BytesToStruct(body, 0, typeof(RobotLoginAck))).result);
			}
			Assert.Contains("\"players\":2", Programs.Query("/api/query", answer => answer.Contains("\"players\":2")));
		}
		finally { foreach (var p in new[] { adapter, server }.Where(p => p != null)) { if (!p.HasExited) p.Kill(); p.WaitForExit(); } }
	}

	[Fact]
	public void ClosedRobotLinkClosesItsServerLink()
	{
		WithAdapter((server, robot) =>
		{
			robot.Close();
			// Read returns 0 only once the adapter has closed its side; the timeout makes a link
			// left open fail the test instead of hanging.
			server.ReceiveTimeout = 5000;
			Assert.Equal(0, server.GetStream().Read(new byte[1], 0, 1));
		});
	}

	[Fact]
	public void RobotV3LoginFrameReachesServer()
	{
		WithAdapter((server, robot) =>
		{
			byte[] body = ProtoManager.StructToBytes(new RobotLoginReq { robotIdentifier = 79 });
			var header = new ProtoV3Header { protoid = (ushort)S0ProtoDef.RobotLoginReq, datalen = (ushort)body.Length };
			// Robot type 0x10 is 16 in decimal, so the account name ends in _5_16.
			header.robot.id = 5;
			header.robot.type = 0x10;
			Send(robot, ProtoManager.StructToBytes(header), body);

			var req = ReadLoginReq(server);
			Assert.Equal("s0unit_robot_5_16", req.account.TrimEnd('\0'));
			Assert.Equal(79, req.hash);
		});
	}

	[Fact]
	public void LinkSpeedAndLossFromUdpPacketsLandInRedis()
	{
		var redis = ConnectionMultiplexer.Connect("127.0.0.1:6379").GetDatabase();
		// Clearing the hash stops values from an earlier run from matching the expected ones.
		redis.KeyDelete("robomaster");
		WithAdapter((server, robot) =>
		{
			// The login round trip runs in full first: the robot's request, its S1 login at the
			// server end, the server's ack, and that ack reaching the robot.
			SendFromRobot(robot, S0ProtoDef.RobotLoginReq, ProtoManager.StructToBytes(new RobotLoginReq()));
			ReadLoginReq(server);
			SendLoginAck(server);
			ReadFromAdapter(robot, out _);

			using var udp = new UdpClient();
			// Keys start with 3_16 for the frames' default robot id 3 and robot type 0x10.
			var keys = new RedisValue[] { "3_16_wifi_uplink_speed", "3_16_wifi_uplink_PLR", "3_16_video_uplink_speed", "3_16_vt_uplink_PLR", "3_16_wifi_downlink_speed" };
			var expected = new RedisValue[] { "57", "25", "76", "0", "20" }; // frames of 15 + 4 bytes; wifi lost 3 of 1-4; a heartbeat reply of 15 + 5 bytes
			RedisValue[] values = null;
			// values starts null and keys never equal expected, so the first round always runs;
			// later rounds stop once Redis holds the expected values, ten rounds at most.
			for (int i = 0; i < 10 && !(values ?? keys).SequenceEqual(expected); i++)
			{
				// Sequence 3 is left out on port 40003 and none on 40004, matching the expected
				// loss values of 25 and 0.
				foreach (ushort seq in new ushort[] { 1, 2, 4 })
					udp.Send(Frame(0, new byte[4], seq, senderType: 1), 19, "127.0.0.1", 40003);
				foreach (ushort seq in new ushort[] { 1, 2, 3, 4 })
					udp.Send(Frame(0, new byte[4], seq, senderType: 1), 19, "127.0.0.1", 40004);
				SendToAdapter(server, S1ProtoDef.ID_S1ProtoHeartBeatAck, new byte[0]);
				Thread.Sleep(1100); // one timer tick
				values = redis.HashGet("robomaster", keys);
			}
			Assert.Equal(expected.Select(v => (string)v), values.Select(v => (string)v));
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
			// The first byte of the S1 body is skipped; the robot's ID byte follows, then
			// target_mcu widened to an int.
			msg.ReadByte();
			Assert.Equal(5, msg.ReadByte());
			Assert.Equal(9, msg.ReadInt());
		});
	}

	[Fact]
	public void SiloCameraInfoReachesServerWithItsCameras()
	{
		WithAdapter((server, robot) =>
		{
			var body = new byte[4 + 8 * 40]; // SiloEnvCamerasInfo, declared in the adapter only: time stamp, then eight cameras of ten ints
			// With little-endian ints, this byte alone makes the time stamp 1, which comes back
			// right after the camera ints.
			body[0] = 1;
			body[4] = 7; // camera 0's errorcode
			body[4 + 40 + 36] = 40; // camera 1's temperature
			SendFromRobot(robot, S0ProtoDef.SiloEnvCamerasInfo, body);

			var s1 = ReadS1(server, out ByteBuffer msg);
			Assert.Equal(10280, s1.protoID);
			var ints = Enumerable.Range(0, (int)s1.dataLen / 4).Select(_ => msg.ReadInt()).ToArray();
			// Eighty camera ints come first, then two more: the time stamp and 8, the camera
			// count.
			Assert.Equal(8 * 10 + 2, ints.Length);
			Assert.Equal(7, ints[0]);
			// Camera 1 starts at int 10 and its temperature is the last of its ten ints, so it
			// lands at index 19.
			Assert.Equal(40, ints[19]);
			Assert.Equal(new[] { 1, 8 }, ints.Skip(80));
		});
	}

	[Fact]
	public void RepeatedSequenceNumberFromRobotIsDroppedOthersPass()
	{
		WithAdapter((server, robot) =>
		{
			// Two frames share sequence 5; if the second passed, the doors read would be 1 and 2
			// instead of 1 and 3.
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

	[Fact]
	public void RobotV1SNCodesReachServerWithTheirModule()
	{
		WithAdapter((server, robot) =>
		{
			// The whole V1 frame goes as the head with an empty body; its sender type 6 comes back
			// as ModuleType.
			Send(robot, Frame(S0ProtoDef.RobotSNCodes_Rsp, System.Text.Encoding.ASCII.GetBytes("SN0123456789AB"), senderType: 6), new byte[0]);

			var s1 = ReadS1(server, out ByteBuffer body);
			var ack = new S1ProtoRobotSNCodesAck();
			ack.UnPack(s1, body);
			Assert.Equal(S1ProtoDef.ID_S1ProtoRobotSNCodesAck, s1.protoID);
			Assert.Equal(("SN0123456789AB", 6), (ack.sn_code.TrimEnd('\0'), (int)ack.ModuleType));
		});
	}

	[Fact]
	public void ServerModuleQueryReachesRobotAsEmptyQueryInfo()
	{
		WithAdapter((server, robot) =>
		{
			var query = new ByteBuffer();
			new S1BattleProto2022QueryRobotInfo { ModuleType = 6, ModuleId = 2 }.Pack(query);
			SendToAdapter(server, 10142, query.ToBytes());

			var header = ReadFromAdapter(robot, out byte[] body);
			// The module type and id go into the receiver field of the V1 header, and the query
			// carries no body.
			Assert.Equal(S0ProtoDef.QueryInfo, header.protoid);
			Assert.Equal("6_2", $"{header.receiver.type}_{header.receiver.id}");
			Assert.Empty(body);
		});
	}

	[Fact]
	public void ServerBuffZoneStatusReachesRobotWithItsValues()
	{
		WithAdapter((server, robot) =>
		{
			var zones = new ByteBuffer();
			new S1BattleProto2022StuICRABuffDebuffZoneStatus { cmd = 0xA019, F1Status = 1, F1StatusInfo = 5, F6StatusInfo = 3 }.Pack(zones);
			SendToAdapter(server, 10165, zones.ToBytes());

			ReadFromAdapter(robot, out byte[] body);
			// 0xA019 goes out low byte first; F1Status takes bit 0 and F1StatusInfo the bits
			// above, so 1 | 5 << 1 is 11; F6StatusInfo 3 sits from bit 5 of the fifth byte, giving
			// 96.
			Assert.Equal(new byte[] { 0x19, 0xA0, 1 | 5 << 1, 0, 3 << 5 }, body);
		});
	}

	// Starts AdapterSvrS0.exe with a listener playing the game server's S1 gate (for the adapter's own translation);
	// the test links a robot to the adapter, with the server link the adapter opened for it.
	static void WithAdapter(Action<TcpClient, TcpClient> run)
	{
		// Listening before the adapter starts gives its server link somewhere to land; the robot
		// links in first and only then is the accept awaited.
		var gate = new TcpListener(IPAddress.Loopback, 54998);
		gate.Start();
		var p = Programs.Start(Programs.Adapter);
		TcpClient robot = null, server = null;
		try
		{
			robot = Connect(40001);
			var accept = gate.AcceptTcpClientAsync();
			Assert.True(accept.Wait(10000), "the adapter opened no link to the server's S1 gate");
			server = accept.Result;
			run(server, robot);
		}
		finally { gate.Stop(); robot?.Dispose(); server?.Dispose(); if (!p.HasExited) p.Kill(); p.WaitForExit(); }
	}

	// A V1 frame from robot robotId of type 0x10.
	static byte[] Frame(int protoid, byte[] body, ushort seq = 0, byte robotId = 3, byte senderType = 0)
	{
		var header = new ProtoV1Header { protoid = (ushort)protoid, datalen = (ushort)body.Length, seqnum = seq, version = 1 };
		header.robot.id = robotId;
		header.robot.type = 0x10;
		header.sender.type = senderType;
		return ProtoManager.StructToBytes(header).Concat(body).ToArray();
	}

	static void SendFromRobot(TcpClient robot, int protoid, byte[] body, ushort seq = 0, byte robotId = 3) => Send(robot, Frame(protoid, body, seq, robotId), new byte[0]);

	static ProtoV1Header ReadFromAdapter(TcpClient robot, out byte[] body)
	{
		// The header size comes from marshalling, then the header's datalen sizes the body read.
		var header = (ProtoV1Header)ProtoManager.BytesToStruct(Read(robot, System.Runtime.InteropServices.Marshal.SizeOf(typeof(ProtoV1Header))), 0, typeof(ProtoV1Header));
		body = Read(robot, header.datalen);
		return header;
	}

	static void SendToAdapter(TcpClient server, int protoId, byte[] body)
	{
		var header = new ByteBuffer();
		new S1ProtoHeader { protoID = (ushort)protoId, dataLen = (uint)body.Length }.Pack(header);
		Send(server, header.ToBytes(), body);
	}

	static void SendLoginAck(TcpClient server)
	{
		var ack = new ByteBuffer();
		new S1ProtoLoginAck { resultID = e_LoginAck_ResultType.elrt_成功, token = "" }.Pack(ack);
		SendToAdapter(server, S1ProtoDef.ID_S1ProtoLoginAck, ack.ToBytes());
	}

	static S1ProtoLoginReq ReadLoginReq(TcpClient server)
	{
		var s1 = ReadS1(server, out ByteBuffer body);
		Assert.Equal(S1ProtoDef.ID_S1ProtoLoginReq, s1.protoID);
		var req = new S1ProtoLoginReq();
		req.UnPack(s1, body);
		return req;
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
		// Retries every 200 ms while the process starts; from the 51st try the filter lets the
		// SocketException through, about ten seconds in.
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
		// One Read may return fewer bytes than asked, hence the loop; the five-second timeout
		// makes a stalled link throw instead of blocking.
		link.ReceiveTimeout = 5000;
		var data = new byte[count];
		for (int read = 0; read < count; ) read += link.GetStream().Read(data, read, count - read);
		return data;
	}
}
