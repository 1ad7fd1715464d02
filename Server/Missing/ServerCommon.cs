/*
 * Holds the server's process-wide settings, names and counters as static fields of Common, with
 * helpers for hashing, script file lookup and port and address checks. Some helpers forward to the
 * client's Common through the extern alias game. Shell prints each log line to the console in a
 * color chosen by its level, then posts it to the log service when an instance exists. Utility
 * sends an exception's full text through Shell's debug error log.
 */
extern alias game;
global using LogType = ServerLog.LogType;
global using LogMode = ServerLog.LogMode;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;

// The server's shared state and helpers (001's Common is the client's, with other members).
public static class Common
{
    public enum PortType { TCP, UDP }

    public static int g_sleep_factor = 10;
    public static string g_svr_name = "GameSvr";
    public static string g_wifi_name = "";
    public static string g_wifi_password = "";
    public static string g_curr_match = "";
    public static string g_curr_division1 = "";
    public static string g_curr_division2 = "";
    public static byte g_team_player_num;
    public static int g_recv_packets_count;
    public static int g_send_packets_count;
    public static int Room_CountDown_1, Room_CountDown_2, Room_CountDown_3, Room_Battle;
    public static Dictionary<string, string> g_lua_super_global_vals = new Dictionary<string, string>();

    // the client's (001 Common.cs): type 0 seconds, 1 milliseconds since the Unix epoch
    public static long GetCurrTimeStamp(int type) { return game::Common.GetCurrTimeStamp(type); }

    public static string GetCurrDateTime() { return game::Common.GetCurrDateTime(); }

    public static void _Trace(string msg) { Trace.WriteLine(msg); }

    // the client's (001 Common.cs): gb2312 bytes in base64
    public static string CSharpStr_to_LuaStr(string str) { return game::Common.CSharpStr_to_LuaStr(str); }

    /// <summary>
    /// Hashes the UTF-8 bytes with MD5 and reads the first 8 of the 16 hash bytes as a ulong in the
    /// machine's byte order. The same string therefore always gives the same UID, while two
    /// different strings can, rarely, share one.
    /// </summary>
    public static ulong BuildUID(string str)
    {
        using (var md5 = MD5.Create())
            return BitConverter.ToUInt64(md5.ComputeHash(Encoding.UTF8.GetBytes(str)), 0);
    }

    /// <summary>
    /// Streams the file through MD5 and turns the 16-byte hash into 32 lowercase hex digits, e.g.
    /// BitConverter's "0A-FF-..." becomes "0aff...". A missing file throws from File.OpenRead.
    /// </summary>
    public static string BuildMD5File(string file)
    {
        using (var md5 = MD5.Create())
        using (var fs = File.OpenRead(file))
            return BitConverter.ToString(md5.ComputeHash(fs)).Replace("-", "").ToLowerInvariant();
    }

    // A script stored under Lua/<path>.lua beside the server; null when there is none.
    public static byte[] DumpFileFromDB(string path)
    {
        // For path "scene/main" this reads <base directory>/Lua/scene/main.lua. A rooted path such
        // as one starting with a slash makes Path.Combine drop the base and the Lua folder.
        string full = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Lua", path + ".lua");
        return File.Exists(full) ? File.ReadAllBytes(full) : null;
    }

    public static void CompressImage(string sfile, string dfile) { File.Copy(sfile, dfile, true); }

    public static bool CheckPortInUse(int port, PortType type)
    {
        // Only listening sockets are checked, TCP listeners or bound UDP endpoints, and they match
        // by port alone whatever the address. An outgoing TCP connection on that port does not
        // count.
        var props = IPGlobalProperties.GetIPGlobalProperties();
        IPEndPoint[] eps = type == PortType.TCP ? props.GetActiveTcpListeners() : props.GetActiveUdpListeners();
        foreach (var ep in eps)
            if (ep.Port == port)
                return true;
        return false;
    }

    // The machine's IPv4 addresses joined by ',' (also added to list)
    public static string GetAllIPv4Address(ref ArrayList list)
    {
        foreach (var ip in Dns.GetHostAddresses(Dns.GetHostName()))
            if (ip.AddressFamily == AddressFamily.InterNetwork && !list.Contains(ip.ToString()))
                list.Add(ip.ToString());
        return string.Join(",", list.ToArray());
    }
}

// The server's console log; each line also goes to the log service (id 2), which sends it to the log windows.
public static class Shell
{
    public static void LogDispatcher(ConsoleColor color, LogType type, int subid, LogMode mode, string str)
    {
        // The lock keeps setting the color, writing the line and resetting the color together, so
        // two threads logging at once cannot print in each other's color or interleave.
        lock (typeof(Shell))
        {
            Console.ForegroundColor = color;
            Console.WriteLine("[{0}] {1}", mode, str);
            Console.ResetColor();
        }
        // Posting happens outside the lock and only when a log service instance exists; without
        // one the line goes to the console alone. colorID carries the ConsoleColor's numeric
        // value.
        var sc = new ServerLogNotify { colorID = (byte)color, logType = (int)type, subTypeId = subid, logmode = (int)mode, log = Encoding.UTF8.GetBytes(str) };
        NewLogService.CurrInstance?.PostEvent(2, new ToLogSvr_RecvLogEvent { strLog = str, proto = sc });
    }

    static void Log(ConsoleColor c, LogType t, int subid, LogMode m, string fmt, object[] args)
    {
        // With no arguments the text is printed as given, so a message holding braces, such as an
        // exception's text from Utility, never reaches string.Format, which would throw a
        // FormatException on them.
        LogDispatcher(c, t, subid, m, args.Length == 0 ? fmt : string.Format(fmt, args));
    }

    /// <summary>
    /// Debug mode has four levels colored gray, green, yellow and red; Game mode has only info and
    /// error.
    /// </summary>
    public static void LogInfo_Debug(LogType t, int subid, string fmt, params object[] a) { Log(ConsoleColor.Gray, t, subid, LogMode.Debug, fmt, a); }
    public static void LogSuc_Debug(LogType t, int subid, string fmt, params object[] a) { Log(ConsoleColor.Green, t, subid, LogMode.Debug, fmt, a); }
    public static void LogWarning_Debug(LogType t, int subid, string fmt, params object[] a) { Log(ConsoleColor.Yellow, t, subid, LogMode.Debug, fmt, a); }
    public static void LogError_Debug(LogType t, int subid, string fmt, params object[] a) { Log(ConsoleColor.Red, t, subid, LogMode.Debug, fmt, a); }
    public static void LogInfo_Game(LogType t, int subid, string fmt, params object[] a) { Log(ConsoleColor.Gray, t, subid, LogMode.Game, fmt, a); }
    public static void LogError_Game(LogType t, int subid, string fmt, params object[] a) { Log(ConsoleColor.Red, t, subid, LogMode.Game, fmt, a); }
}

public static class Utility
{
    public static void PrintException(Exception e) { Shell.LogError_Debug(LogType.Log_Other, 0, e.ToString()); }
}
