// Single-instance guard, match-log zipping and the PC load record of the log window.
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Threading;

namespace RMServerLog
{
    // Only one log window per machine: a second one exits at once.
    public class SingleProcess
    {
        public static readonly SingleProcess singleProcess = new SingleProcess();

        private readonly Mutex m_mutex;

        private SingleProcess()
        {
            m_mutex = new Mutex(true, "RMServerLog_SingleProcess", out bool createdNew);
            if (!createdNew)
                Environment.Exit(0);
        }
    }

    public class ZipUtility
    {
        // level 0 stores, 1-3 compress fast, higher compress best; blockSize is the copy buffer.
        public void ZipFile(string fileToZip, string zipedFile, bool deleteSource, int level, int blockSize)
        {
            CompressionLevel compression = level <= 0 ? CompressionLevel.NoCompression : level <= 3 ? CompressionLevel.Fastest : CompressionLevel.Optimal;
            using (FileStream zipStream = File.Create(zipedFile))
            using (var archive = new ZipArchive(zipStream, ZipArchiveMode.Create))
            using (Stream entry = archive.CreateEntry(Path.GetFileName(fileToZip), compression).Open())
            using (FileStream source = File.OpenRead(fileToZip))
            {
                source.CopyTo(entry, blockSize);
            }
            if (deleteSource)
                File.Delete(fileToZip);
        }
    }

    public static class PCMonitorService
    {
        private static TimeSpan lastCpu;
        private static DateTime lastTime = DateTime.Now;

        // Appends one line of this process's CPU share and memory to a daily csv beside the logs.
        public static void RecordPcPerformanceToCSV(MainWindow window)
        {
            Process proc = Process.GetCurrentProcess();
            DateTime now = DateTime.Now;
            TimeSpan cpu = proc.TotalProcessorTime;
            double cpuPercent = (cpu - lastCpu).TotalMilliseconds / ((now - lastTime).TotalMilliseconds * Environment.ProcessorCount) * 100;
            lastCpu = cpu;
            lastTime = now;

            string dir = Path.Combine(window.m_SavePath, "PCMonitor");
            if (!Directory.Exists(dir))
                Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, $"{now.Year}-{now.Month}-{now.Day}_PC.csv");
            if (!File.Exists(file))
                File.AppendAllText(file, "Time,CPU%,WorkingSetMB\r\n");
            File.AppendAllText(file, $"{now:HH:mm:ss},{cpuPercent:F1},{proc.WorkingSet64 / (1024 * 1024)}\r\n");
        }
    }
}
