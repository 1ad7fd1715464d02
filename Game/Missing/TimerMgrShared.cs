/*
 * Keeps timers in a dictionary by id, each with its next due time on a Stopwatch clock in seconds.
 * Update works on a copy of the entries, fires each one that is due, counts its calls and drops it
 * after its last allowed call, then sets the next due time from the current time. AddTimer with an
 * id already in use replaces that timer.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

// Timers keyed by id, fired from Update(): callback(timerID, callcount) after each delay, callcount times (-1 for ever).
public class TimerMgrShared
{
    class Entry
    {
        public int id;
        public float delay;
        public long left;
        public long calls;
        public double due;
        public Delegate callback;
    }

    readonly Dictionary<int, Entry> m_timers = new Dictionary<int, Entry>();
    readonly Stopwatch m_clock = Stopwatch.StartNew();
    int m_next_id = 1000000;

    public void Init()
    {
        m_timers.Clear();
        m_clock.Restart();
    }

    // timerID -1 takes a new id; the id is returned
    public int AddTimer(int timerID, float delay, long callcount, Delegate callback)
    {
        if (timerID == -1)
            timerID = m_next_id++;
        m_timers[timerID] = new Entry { id = timerID, delay = delay, left = callcount, due = Now() + delay, callback = callback };
        return timerID;
    }

    public void RemoveTimer(int timerID)
    {
        m_timers.Remove(timerID);
    }

    public void Update()
    {
        double now = Now();
        foreach (var t in new List<Entry>(m_timers.Values))
        {
            // Skips entries that a callback earlier in this pass removed or replaced.
            if (t.due > now || !m_timers.TryGetValue(t.id, out var cur) || cur != t)
                continue;
            t.calls++;
            if (t.left > 0 && --t.left == 0)
                m_timers.Remove(t.id);
            t.due = now + t.delay;
            t.callback.DynamicInvoke(t.id, t.calls);
        }
    }

    double Now()
    {
        return m_clock.Elapsed.TotalSeconds;
    }
}
