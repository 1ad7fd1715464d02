/*
 * Tags messages with a module name and sends them either to LogCallback, when one is assigned, or
 * to Unity's console at the matching severity. Log, Error and Warning differ only in the LogType
 * they pass.
 */
using System;
using UnityEngine;

public static class Debuger
{
    public static bool enable = true;
    public static Action<LogType, string> LogCallback = null;

    private static void LogFormat(LogType type, string module, string format, params object[] args)
    {
        // With enable false, messages are dropped before any formatting work is done.
        if (!enable)
            return;
        // With module DebugLogEnum.COMMON, format "x={0}" and argument 5, str is "[Common] x=5".
        string str = "[" + module + "] " + string.Format(format, args);
        if (LogCallback != null)
            LogCallback(type, str);
        else
        {
            switch (type)
            {
                case LogType.Error:
                    Debug.LogError(str);
                    break;
                case LogType.Warning:
                    Debug.LogWarning(str);
                    break;
                case LogType.Log:
                    Debug.Log(str);
                    break;
            }
        }
    }

    public static void Log(string module, string format, params object[] log) { LogFormat(LogType.Log, module, format, log); }

    public static void Error(string module, string format, params object[] log) { LogFormat(LogType.Error, module, format, log); }

    public static void Warning(string module, string format, params object[] log) { LogFormat(LogType.Warning, module, format, log); }
}
