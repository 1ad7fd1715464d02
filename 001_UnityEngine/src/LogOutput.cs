/*
 * Copies every Unity log message, from any thread, into a shared buffer that a background thread
 * writes to a time-stamped file under persistentDataPath/Logs, sleeping WriteTimeSpan milliseconds
 * between passes. HandleLog appends while WriteLogs writes and clears, both under the same lock.
 * Initlize sets the path before turning IsWrite on, since the setter opens the writer there, and
 * then starts the thread; when a file passes MAXLOGFILESIZE characters and SplitByFileSize is set,
 * ResetWriter moves to a new file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using UnityEngine;

public class LogOutput : MonoSingleton<LogOutput>
{
    private string outpath;
    private StreamWriter writer;
    private System.Text.StringBuilder logs = new System.Text.StringBuilder("");
    private Thread thread;
    private readonly object _logLock = new object(); // 添加锁

    private bool threadFlag = true;
    private string persistentDataPath = "";
    private bool splitByFileSize;
    private int currentSize;
    public bool SplitByFileSize
    {
        get { return splitByFileSize; }
        set { splitByFileSize = value; }
    }

    private const int MAXLOGFILESIZE = 100 * 1024 * 1024; // 最大日志文件为100MB

    private bool isWrite;
    public bool IsWrite
    {
        get { return isWrite; }
        set
        {
            // Setting the same value again returns here, so HandleLog is not subscribed twice and
            // an open writer is not replaced.
            if(isWrite == value)
            {
                return;
            }
             
            isWrite = value;
            if (IsWrite)
            {
                writer = new StreamWriter(outpath, true, System.Text.Encoding.UTF8);
                Application.logMessageReceivedThreaded += HandleLog;
                Debuger.Log(DebugLogEnum.COMMON, "start to write log.");
            }
            else
            {
                // Turning writing off flushes the pending buffer under the lock, then unsubscribes
                // and closes the file.
                lock (_logLock)
                {
                    writer.WriteLine(logs);
                    logs.Clear();
                }
                Application.logMessageReceivedThreaded -= HandleLog;
                writer.Close();
            }
        }
    }

    private int writeTimeSpan;//写入间隔，默认200ms
    public int WriteTimeSpan
    {
        get { return writeTimeSpan; }
        set { writeTimeSpan = value; }
    }

    protected override void Initlize()
    {
        persistentDataPath = Application.persistentDataPath;
        // The name uses local time to the second; any file already at that path is deleted, so the
        // append-mode writer starts empty.
        outpath = persistentDataPath + "/Logs/" + "[" + System.DateTime.Now.ToString("yyyy-MM-dd HH_mm_ss") + "] " + "RMAutoOutLog.txt";
        if (File.Exists(outpath))
        {
            File.Delete(outpath);
        }

        string dir_path = Application.persistentDataPath + "/Logs";
        if (!Directory.Exists(dir_path)) // 创建目录
        {
            Directory.CreateDirectory(dir_path);
        }

        IsWrite = true;
        splitByFileSize = true;
        WriteTimeSpan = 200;
        Debuger.Log(DebugLogEnum.COMMON, "create application Log file : " + dir_path);

        thread = new Thread(WriteLogs);
        thread.IsBackground = true;
        thread.Start();
    }

    /// <summary>
    /// 重置
    /// </summary>
    public void ResetWriter()
    {
        outpath = persistentDataPath + "/Logs/" + "[" + System.DateTime.Now.ToString("yyyy-MM-dd HH_mm_ss") + "] " + "RMAutoOutLog.txt";
        if (File.Exists(outpath))
        {
            File.Delete(outpath);
        }

        string dir_path = persistentDataPath + "/Logs";
        if (!Directory.Exists(dir_path)) // 创建目录
        {
            Directory.CreateDirectory(dir_path);
        }

        writer.Close();
        writer = new StreamWriter(outpath, true, System.Text.Encoding.UTF8);
        currentSize = 0;
    }
    //隔断监听
    private void OnApplicationQuit()
    {
        // Stopping the loop and joining lets WriteLogs leave through its finally block, which
        // writes what is still buffered and closes the file; the join can wait about one
        // WriteTimeSpan.
        threadFlag = false;
        if (thread != null)
        {
            thread.Join();
        }
    }

    /// <summary>
    ///日志写入
    /// </summary>
    private void WriteLogs()
    {
        const int chunkSize = 8192; // 每次写入的最大字符数

        try
        {
        while (threadFlag)
        {
            if (IsWrite)
            {
                lock (_logLock)
                {
                    // Every HandleLog entry carries a time and type prefix plus \r\n, more than 10
                    // characters, so any queued entry passes this check.
                    if (logs.Length > 10)
                    {
                        // Drops the last entry's \r\n; the Write after the loop adds one back, so
                        // each pass ends with exactly one line break.
                        logs.Remove(logs.Length - 2, 2);

                        string logContent = logs.ToString();
                        int logLength = logContent.Length;

                        // 分块写入磁盘
                        for (int i = 0; i < logLength; i += chunkSize)
                        {
                            int charsToWrite = Math.Min(chunkSize, logLength - i);
                            writer.Write(logContent.Substring(i, charsToWrite));
                        }
                        writer.Write("\r\n");
                        writer.Flush();

                        currentSize += logLength;

                        // With splitting off, currentSize keeps growing and the same file is kept.
                        if (currentSize > MAXLOGFILESIZE)
                        {
                            if (splitByFileSize)
                            {
                                ResetWriter();
                            }
                        }
                    }

                    // The lock is still held, so nothing appended after the write can be cleared
                    // unwritten.
                    if (logs.Length > 0)
                    {
                        logs.Clear();
                    }
                }
            }
            Thread.Sleep(WriteTimeSpan);//日志写入停200ms
        }
        }
        finally
        {
            IsWrite = false;
        }
    }

    private void HandleLog(string logString, string stackTrace, LogType type)
    {
        lock (_logLock)
        {
            // Each entry reads "[time] [type] message" with \r\n, time in the culture's long time
            // pattern; the stack trace is not recorded.
            logs.Append("[" + DateTime.Now.ToString("T") + "] " + "[" + type.ToString() + "] " + logString + "\r\n");
        }
    }


    public static string GetOutPath()
    {
        return LogOutput.Instance.outpath;
    }
}
