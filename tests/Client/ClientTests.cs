/*
 * Runs the client in process through Program.Main and drives its frame loop by calling Update by
 * hand. Tests that talk to the server listen on Network.ServerPort and read the client's login and
 * then a GM order, or check that none is sent. UI pieces are built from bare GameObjects, and
 * clicks go straight to the Button handler.
 */
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Xunit;

public class ClientTests
{
	[Fact]
	public void HostRunsAppIntoSplashWithShippedConfig()
	{
		Assert.Equal(0, Program.Main(new[] { "2" }));
		Assert.Equal("127.0.0.1", ServerIPConfig.Instance.ServerIP);
		Assert.Equal(1, MCConfig.Instance.MCFlag);
		// Transform enumerates only as IEnumerable, so Cast gives the children typed for the name
		// test.
		Assert.Contains(App.Instance.transform.Cast<UnityEngine.Transform>(), t => t.name.StartsWith("splashpage"));
		Assert.True(new System.IO.FileInfo(LogOutput.GetOutPath()).Length > 0);
	}

	[Fact]
	public void FirstMessageOpensLinkToServerAndFramesFromItReachHandlers()
	{
		var server = new TcpListener(IPAddress.Loopback, Network.ServerPort);
		server.Start();
		try
		{
			Program.Main(new[] { "1" });
			Utility.SendGMOrder("pause {0}", 1);
			// This Update sends the queued order; the link it opens carries the login first, which
			// ReadGMOrder skips.
			UnityEngine.MonoBehaviour.CallOn(App.Instance, "Update");
			using var link = AcceptLink(server);
			var header = new S1ProtoHeader();
			var gm = ReadGMOrder(link, header);
			Assert.Equal(10064, header.protoID);
			Assert.Equal("pause 1", gm.cmd.TrimEnd((char)0));

			RecvProtoEvent got = null;
			// The handler is keyed by the protocol id just read and added before the echo, so it
			// is in place when the frame arrives.
			App.Instance.AddEvent<RecvProtoEvent>(10064, ev => got = ev);
			var reply = new ByteBuffer();
			header.Pack(reply);
			gm.Pack(reply);
			// Sends back the same header and body; the client must deliver a body of exactly
			// dataLen bytes.
			link.GetStream().Write(reply.ToBytes(), 0, reply.ToBytes().Length);
			// Up to 100 rounds of 20 ms, about two seconds, calling Update so the received frame
			// is dispatched.
			for (int i = 0; i < 100 && got == null; i++) { System.Threading.Thread.Sleep(20); UnityEngine.MonoBehaviour.CallOn(App.Instance, "Update"); }
			Assert.Equal(header.dataLen, (uint)got.body.Length);
		}
		finally { server.Stop(); }
	}

	[Fact]
	public void ClosedLinkPostsDisconnectAndALaterSendIsDropped()
	{
		var server = new TcpListener(IPAddress.Loopback, Network.ServerPort);
		server.Start();
		try
		{
			Program.Main(new[] { "1" });
			bool disconnected = false;
			App.Instance.AddEvent<DisConnectSuccessEvent>(7, ev => disconnected = true);
			Assert.True(App.Instance.m_net.Connect());
			// The accepted link is closed at once, and with the listener stopped no new link can
			// be accepted.
			server.AcceptTcpClient().Close();
			server.Stop();
			for (int i = 0; i < 100 && !disconnected; i++) { System.Threading.Thread.Sleep(20); UnityEngine.MonoBehaviour.CallOn(App.Instance, "Update"); }
			Assert.True(disconnected);
			// Nothing is listening now; the test passes if this order and the next Update throw
			// nothing.
			Utility.SendGMOrder("pause {0}", 1);
			UnityEngine.MonoBehaviour.CallOn(App.Instance, "Update");
		}
		finally { server.Stop(); }
	}

	[Fact]
	public void DartLauncherItemOpensItsPanelWhoseButtonSendsItsGMOrderOnceLoggedIn()
	{
		var server = new TcpListener(IPAddress.Loopback, Network.ServerPort);
		server.Start();
		try
		{
			Program.Main(new[] { "1" });
			UnityEngine.MonoBehaviour.CallOn(new UnityEngine.GameObject("SpriteManager").AddComponent<SpriteManager>(), "Awake");
			var control = new UnityEngine.GameObject("EnvDeviceControlPanel").AddComponent<EnvDeviceControlPanel>();
			// Each public field gets a fresh GameObject, so every such field must accept one;
			// RedDartWellPanel is then replaced.
			foreach (var panelField in typeof(EnvDeviceControlPanel).GetFields())
				panelField.SetValue(control, new UnityEngine.GameObject(panelField.Name));
			var panel = control.RedDartWellPanel = Prefab("DartwellPanel", control, "Title", "BaseStationary", "RandomlyStationary", "RandomlyMoving", "EndMoving", "ThrowDart", "DartsHitting", "Close");
			panel.SetActive(false);
			panel.AddComponent<DartwellPanel>().Init(0);
			var item = Prefab("Dartwell", control, "icon", "name", "status").AddComponent<Dartwell>();
			item.Init(0);
			App.Instance.CreateUsers();   // the robots' and devices' data, as the room state makes them
			// With device 0 online and a nonzero login time, the item's Update and click are
			// expected to set its status text and open the panel.
			App.Instance.dartwells[0].Online = 1;
			App.Instance.app_login_time = 1;

			UnityEngine.MonoBehaviour.CallOn(item, "Update");
			Click(item.gameObject);
			Assert.True(panel.activeSelf);
			Assert.Equal("闸门开启", item.transform.Find("status").GetComponent<TMPro.TextMeshProUGUI>().text);

			App.Instance.app_login_time = 0;
			Click(panel.transform.Find("ThrowDart").gameObject);
			UnityEngine.MonoBehaviour.CallOn(App.Instance, "Update");
			// With login time 0 the click sends nothing, so no connection is pending on the
			// listener.
			Assert.False(server.Pending());

			App.Instance.app_login_time = 1;
			Click(panel.transform.Find("ThrowDart").gameObject);
			UnityEngine.MonoBehaviour.CallOn(App.Instance, "Update");
			using var link = AcceptLink(server);
			var gm = ReadGMOrder(link, new S1ProtoHeader());
			Assert.Equal("-basedarttarget 1 3", gm.cmd.TrimEnd((char)0));
		}
		finally { server.Stop(); }
	}

	// A prefab as the stand-in cannot load: a button whose children are labels, images and buttons of the given names.
	static UnityEngine.GameObject Prefab(string name, UnityEngine.Component parent, params string[] children)
	{
		var obj = new UnityEngine.GameObject(name);
		// The root gets a Button so Click can reach it; each child gets an Image, a text and a
		// Button, so any can be found by name and clicked.
		obj.AddComponent<UnityEngine.UI.Button>();
		obj.transform.SetParent(parent.transform);
		foreach (string childName in children)
		{
			var child = new UnityEngine.GameObject(childName);
			child.AddComponent<UnityEngine.UI.Image>();
			child.AddComponent<TMPro.TextMeshProUGUI>();
			child.AddComponent<UnityEngine.UI.Button>();
			child.transform.SetParent(obj.transform);
		}
		return obj;
	}

	static void Click(UnityEngine.GameObject button)
	{
		// Calls the handler directly; the Button fires onClick only when active, interactable and
		// given a left-button event.
		button.GetComponent<UnityEngine.UI.Button>().OnPointerClick(new UnityEngine.EventSystems.PointerEventData());
	}

	static TcpClient AcceptLink(TcpListener server)
	{
		var accept = server.AcceptTcpClientAsync();
		Assert.True(accept.Wait(5000));
		return accept.Result;
	}

	// The client's first frame is its login; the next, read into header, a GM order.
	static S1BattleProto2022ClientGMCommand ReadGMOrder(TcpClient link, S1ProtoHeader header)
	{
		var login = new S1ProtoHeader();
		login.UnPack(null, new ByteBuffer(Read(link, 12)));
		Read(link, (int)login.dataLen);
		Assert.Equal(S1ProtoDef.ID_S1ProtoLoginReq, login.protoID);
		header.UnPack(null, new ByteBuffer(Read(link, 12)));
		var gm = new S1BattleProto2022ClientGMCommand();
		gm.UnPack(header, new ByteBuffer(Read(link, (int)header.dataLen)));
		return gm;
	}

	static byte[] Read(TcpClient link, int count)
	{
		var data = new byte[count];
		// Loops because one Read can return fewer bytes than asked; no receive timeout is set
		// here.
		for (int read = 0; read < count; ) read += link.GetStream().Read(data, read, count - read);
		return data;
	}
}
