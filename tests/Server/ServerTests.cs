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
    [Fact]
    public void HttpQueryIsAnsweredByTheGameService()
    {
        string exe = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../Server/bin/Debug/net48/GameServer.exe"));
        var p = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\"") { WorkingDirectory = Path.GetDirectoryName(exe), UseShellExecute = false, RedirectStandardOutput = true });
        try
        {
            string answer = null;
            using (var http = new HttpClient { Timeout = TimeSpan.FromSeconds(8) })
                for (int i = 0; i < 30 && answer == null; i++)
                {
                    try { answer = http.GetStringAsync("http://127.0.0.1:55000/api/status").Result; }
                    catch (AggregateException) { Thread.Sleep(500); }
                }
            Assert.Equal("{\"error\":\"no room or match instance\"}", answer);
        }
        finally { p.Kill(); p.WaitForExit(); }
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
