// Log lines of the window and the rule that picks which ones it shows.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace RMServerLog
{
    // Values as the server sends them in ServerLogNotify.logType / logmode.
    public enum LogType
    {
        Log_All = 0,
        Log_Robot = 1,
        Log_Client = 2,
        Log_GameProc = 3,
        Log_Other = 4,
    }

    public enum LogMode
    {
        Log_AllMode = 0,
        Log_GameMode = 1,
        Log_DebugMode = 2,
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

        public bool FilterLogByRealTime(LogDataItem item)
        {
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
