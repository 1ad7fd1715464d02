// Wire numbers of ServerLogNotify.logType / logmode: the game server sends them (its LogType, LogMode), the log window (003) reads them.
// 0 is never sent: the window's filter-only Log_All / Log_AllMode take it.
namespace ServerLog
{
    public enum LogType { Log_Robot = 1, Log_Client = 2, Log_GameProc = 3, Log_Other = 4 }
    public enum LogMode { Game = 1, Debug = 2 }
}
