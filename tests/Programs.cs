using System;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Threading;

// The built programs as the tests run them: under Mono, in their own folder; the game server's web answers.
static class Programs
{
	public const string GameServer = "Server/bin/Debug/net48/GameServer.exe";
	public const string Adapter = "AdapterSvrS0/bin/Debug/net48/AdapterSvrS0.exe";

	public static Process Start(string program)
	{
		string exe = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../..", program));
		return Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\"") { WorkingDirectory = Path.GetDirectoryName(exe), UseShellExecute = false });
	}

	// The game server's answer to path once done(answer), else its last answer (null while it never answered).
	public static string Query(string path, Func<string, bool> done)
	{
		string answer = null;
		using var http = new HttpClient { Timeout = TimeSpan.FromSeconds(8) };
		for (int i = 0; i < 30 && (answer == null || !done(answer)); i++)
		{
			try { answer = http.GetStringAsync("http://127.0.0.1:55000" + path).Result; }
			catch (AggregateException) { }
			if (answer == null || !done(answer)) Thread.Sleep(500);
		}
		return answer;
	}
}
