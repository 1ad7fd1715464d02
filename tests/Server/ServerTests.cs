extern alias server;
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Threading;
using Xunit;
using GSScriptMgr = server::GSScriptMgr;
using NewGameService = server::NewGameService;

public class ServerTests
{
    static Process StartServer()
    {
        string exe = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../Server/bin/Debug/net48/GameServer.exe"));
        return Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\"") { WorkingDirectory = Path.GetDirectoryName(exe), UseShellExecute = false, RedirectStandardOutput = true });
    }

    // Waits for the server's HTTP port; null when it never answers.
    static string Get(string path)
    {
        using (var http = new HttpClient { Timeout = TimeSpan.FromSeconds(8) })
            for (int i = 0; i < 30; i++)
            {
                try { return http.GetStringAsync("http://127.0.0.1:55000" + path).Result; }
                catch (AggregateException) { Thread.Sleep(500); }
            }
        return null;
    }

    [Fact]
    public void UnknownWebCommandIsAnsweredByTheRoomScriptWithAnError()
    {
        var p = StartServer();
        try
        {
            Assert.Equal("{\"error\":\"unknown command\",\"command\":\"/api/status\"}", Get("/api/status"));
        }
        finally { p.Kill(); p.WaitForExit(); }
    }

    [Fact]
    public void ClientLogsInAndItsGMOrderReachesTheRoomScriptWhichAnswersTheWebQuery()
    {
        var p = StartServer();
        try
        {
            Assert.NotNull(Get("/api/status"));
            Program.Main(new[] { "1" });
            App.Instance.ClientTid = 10006;
            App.Instance.ClientTeamId = 2;
            new RoomState().Init();
            for (int i = 0; i < 100 && App.Instance.app_login_time <= 0; i++) { Thread.Sleep(20); UnityEngine.MonoBehaviour.CallOn(App.Instance, "Update"); }
            Assert.True(App.Instance.app_login_time > 0);

            Utility.JudgeSendGMOrder("pause {0}", 1);
            UnityEngine.MonoBehaviour.CallOn(App.Instance, "Update");
            string answer = null;
            for (int i = 0; i < 50 && (answer == null || !answer.Contains("pause 1")); i++) { Thread.Sleep(100); answer = Get("/api/query"); }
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
        Assert.Equal(35L, Convert.ToInt64(r[0]));
    }
}
