// Stand-in for the Perfetto tracing wrapper (a native tracing SDK not served): it keeps the named sessions and events in memory.
using System.Collections.Generic;

public static class PerfettoWrapper
{
    public static readonly HashSet<string> Sessions = new HashSet<string>();
    public static readonly Stack<string> OpenEvents = new Stack<string>();

    public static void StartTracingSession(string name) { lock (Sessions) Sessions.Add(name); }
    public static void StopTracingSession(string name) { lock (Sessions) Sessions.Remove(name); }
    public static void EVENT_BEGIN(string name) { lock (OpenEvents) OpenEvents.Push(name); }
    public static void EVENT_END() { lock (OpenEvents) if (OpenEvents.Count > 0) OpenEvents.Pop(); }
}
