using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

// HTTP downloads for the scripts; true when the file was written.
public class HttpHandler
{
    HttpClient m_client;

    public void InitHttpHandler()
    {
        m_client = new HttpClient();
    }

    // Called once at start to try protobuf-to-JSON; nothing in 002 declares what it checks.
    public void Test_PBToJson() { }

    public async Task<bool> AsyncDownloadFile(string url, string dfile)
    {
        return await AsyncDownloadFileRaw(url, dfile);
    }

    public async Task<bool> AsyncDownloadFileRaw(string url, string dfile)
    {
        try
        {
            byte[] bytes = await m_client.GetByteArrayAsync(url);
            File.WriteAllBytes(dfile, bytes);
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }
}

// SQL the scripts hand over, kept in order until written; the writer to MySQL is not in this build yet.
public class MySqlSyncService
{
    readonly Queue<string> m_sqls = new Queue<string>();
    string m_backup_name;

    public void Init() { }
    public void Shutdown() { lock (m_sqls) m_sqls.Clear(); }
    public void EnqueueSql(string sql) { lock (m_sqls) m_sqls.Enqueue(sql); }
    public void EnqueueEncodedSql(string sql) { EnqueueSql(sql); }
    public void EnqueueBatch(string sqlBatch)
    {
        foreach (var s in sqlBatch.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            EnqueueSql(s);
    }
    public int GetPendingCount() { lock (m_sqls) return m_sqls.Count; }
    public void SetBackupInfo(string sqlName) { m_backup_name = sqlName; }
    public void NotifyComplete() { }
}
