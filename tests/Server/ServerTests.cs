/*
 * Starts the built game server as a separate process and checks its web answers on port 55000. One
 * test also runs the client in-process: it logs in, sends a GM order, and polls the server until
 * the room script reports that order. The last test loads the server's script manager in-process
 * without starting a server. Each test that starts the server kills it and waits for it to exit in
 * finally, so no process stays behind holding the port.
 */
extern alias server;
using System;
using System.Threading;
using Xunit;
using GSScriptMgr = server::GSScriptMgr;
using NewGameService = server::NewGameService;

public class ServerTests
{
    [Fact]
    public void UnknownWebCommandIsAnsweredByTheRoomScriptWithAnError()
    {
        var p = Programs.Start(Programs.GameServer);
        try
        {
            // The condition accepts any answer, so Query returns the first reply it gets. It
            // returns null if the server never answers within its 30 tries.
            Assert.Equal("{\"error\":\"unknown command\",\"command\":\"/api/status\"}", Programs.Query("/api/status", _ => true));
        }
        finally { p.Kill(); p.WaitForExit(); }
    }

    [Fact]
    public void GMPathAnswersThisHostAndRefusesAnother()
    {
        var p = Programs.Start(Programs.GameServer);
        try
        {
            // Waits until the server answers before opening a raw socket to it.
            Assert.NotNull(Programs.Query("/api/status", _ => true));
            Assert.StartsWith("HTTP/1.1 200", StatusLine("127.0.0.1"));
            Assert.StartsWith("HTTP/1.1 403", StatusLine("127.0.0.2"));
        }
        finally { p.Kill(); p.WaitForExit(); }
    }

    // The status line of a keep-alive GM request to the server, sent from the given loopback address.
    static string StatusLine(string from)
    {
        // Binding the local end to the given address, with port 0 so the system picks the port,
        // makes the request arrive from that address.
        using var tcp = new System.Net.Sockets.TcpClient(new System.Net.IPEndPoint(System.Net.IPAddress.Parse(from), 0));
        tcp.Connect("127.0.0.1", 55000);
        using var stream = tcp.GetStream();
        byte[] req = System.Text.Encoding.ASCII.GetBytes("GET /_webServer_keep_alive_ HTTP/1.1\r\nHost: 127.0.0.1\r\nConnection: close\r\n\r\n");
        stream.Write(req, 0, req.Length);
        // Only the first response line is read, which is the status line.
        return new System.IO.StreamReader(stream).ReadLine();
    }

    [Fact]
    public void ClientLogsInAndItsGMOrderReachesTheRoomScriptWhichAnswersTheWebQuery()
    {
        var p = Programs.Start(Programs.GameServer);
        try
        {
            Assert.NotNull(Programs.Query("/api/status", _ => true));
            Program.Main(new[] { "1" });
            App.Instance.ClientTid = 10006;
            App.Instance.ClientTeamId = 2;
            new RoomState().Init();
            // No engine loop runs, so Update is called by hand, up to 100 times at 20 ms apart,
            // until a login time is recorded.
            for (int i = 0; i < 100 && App.Instance.app_login_time <= 0; i++) { Thread.Sleep(20); UnityEngine.MonoBehaviour.CallOn(App.Instance, "Update"); }
            Assert.True(App.Instance.app_login_time > 0);

            Utility.JudgeSendGMOrder("pause {0}", 1);
            UnityEngine.MonoBehaviour.CallOn(App.Instance, "Update");
            string answer = null;
            // Polls for up to 50 rounds until the room script's answer mentions the order.
            for (int i = 0; i < 50 && (answer == null || !answer.Contains("pause 1")); i++) { Thread.Sleep(100); answer = Programs.Query("/api/query", _ => true); }
            Assert.Equal("{\"players\":1,\"gm_orders\":1,\"last_gm_order\":\"pause 1\"}", answer);
        }
        finally { p.Kill(); p.WaitForExit(); App.Instance.m_net.Disconnect(); }
    }

    [Fact]
    public void ScriptLoadedByPathComputes()
    {
        new NewGameService();
        GSScriptMgr.Instance.Init();
        object[] r = GSScriptMgr.Instance.m_lua.DoString("return dostring('score').total({10, 20, 5})");
        // The script's total of 10, 20 and 5 is 35, and Convert.ToInt64 compares it whatever
        // numeric type the result comes back as.
        Assert.Equal(35L, Convert.ToInt64(r[0]));
    }
}
