// Log lines of the window and the rule that picks which ones it shows.
extern alias game;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace RMServerLog
{
    // Values as the server sends them in ServerLogNotify.logType / logmode (Game's ServerLog numbers); the filter-only Log_All / Log_AllMode is never sent.
    public enum LogType
    {
        Log_All = 0,
        Log_Robot = (int)game::ServerLog.LogType.Log_Robot,
        Log_Client = (int)game::ServerLog.LogType.Log_Client,
        Log_GameProc = (int)game::ServerLog.LogType.Log_GameProc,
        Log_Other = (int)game::ServerLog.LogType.Log_Other,
    }

    public enum LogMode
    {
        Log_AllMode = 0,
        Log_GameMode = (int)game::ServerLog.LogMode.Game,
        Log_DebugMode = (int)game::ServerLog.LogMode.Debug,
    }

    public enum LogLoadType
    {
        Log_RealTime = 0,
        Log_Local = 1,
    }

    // Text of each log type in the saved csv, and back.
    public static class LogTypeDescription
    {
        public static readonly string[] TxtArray = Enum.GetNames(typeof(LogType));

        public static readonly Dictionary<string, LogType> TypeDic = new Dictionary<string, LogType>();

        static LogTypeDescription()
        {
            foreach (LogType t in Enum.GetValues(typeof(LogType)))
                TypeDic[t.ToString()] = t;
        }
    }

    public class LogDataItem
    {
        public int num { get; set; }
        public string local_time { get; set; }
        public string server_time { get; set; }
        public int log_type { get; set; }
        public int sub_type { get; set; }
        public int logmode { get; set; }
        public int colorid { get; set; }
        public string log_content { get; set; }
    }

    public class LogCount
    {
        public int CurentLogCount { get; set; }
    }

    public class FilterRule
    {
        public LogMode mode;
        public LogType type;
        // robot or client id the line is about (its sub type); 0 for all of the type
        public int log_id;
        public LogLoadType load_type = LogLoadType.Log_RealTime;
        public string[] keywords = new string[] { "" };
        public string keyWordsPattern = "";
        // show the lines that do not match the keywords
        public bool reverse_search;
        // the window's level boxes 错误/警告/成功/正常 (MainWindow.m_checkbox_state_*, handed on by UpdateUI)
        public bool m_checkbox_state_errorrr = true;
        public bool m_checkbox_state_warning = true;
        public bool m_checkbox_state_success = true;
        public bool m_checkbox_state_normall = true;

        public bool FilterLogByRealTime(LogDataItem item)
        {
            // a line's level is its colour as the server's Shell gives it: red error, yellow warning, green success, else normal
            ConsoleColor color = (ConsoleColor)item.colorid;
            if (!(color == ConsoleColor.Red ? m_checkbox_state_errorrr : color == ConsoleColor.Yellow ? m_checkbox_state_warning : color == ConsoleColor.Green ? m_checkbox_state_success : m_checkbox_state_normall))
                return false;
            if (mode != LogMode.Log_AllMode && item.logmode != (int)mode)
                return false;
            if (type != LogType.Log_All && (item.log_type != (int)type || (log_id != 0 && item.sub_type != log_id)))
                return false;
            if (string.IsNullOrEmpty(keyWordsPattern) || keyWordsPattern == "()")
                return true;
            return Regex.IsMatch(item.log_content ?? "", keyWordsPattern, RegexOptions.IgnoreCase) != reverse_search;
        }
    }

    public class LogManager
    {
        public static readonly LogManager Instance = new LogManager();
    }

    public static class Shell
    {
        public static void LogError(string msg)
        {
            Console.WriteLine(msg);
        }
    }
}
