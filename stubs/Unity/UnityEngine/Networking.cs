// Stand-in for UnityEngine.Networking: UnityWebRequest sends its HTTP request through .NET's HttpWebRequest on a worker thread.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class UploadHandler : IDisposable
    {
        internal byte[] data;
        public void Dispose() { }
    }

    public class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data) { this.data = data; }
    }

    public class DownloadHandler : IDisposable
    {
        public byte[] data { get; internal set; }
        public string text => data == null ? null : Encoding.UTF8.GetString(data);
        public void Dispose() { }
    }

    public class DownloadHandlerBuffer : DownloadHandler { }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal Task task;
        public override bool isDone { get => task.IsCompleted; internal set { } }
    }

    public class UnityWebRequest : IDisposable
    {
        public enum Result { InProgress, Success, ConnectionError, ProtocolError, DataProcessingError }

        readonly Dictionary<string, string> requestHeaders = new Dictionary<string, string>();
        WebHeaderCollection responseHeaders;
        public string url { get; set; }
        public string method { get; set; }
        public int timeout { get; set; }
        public UploadHandler uploadHandler { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public Result result { get; private set; }
        public string error { get; private set; }

        public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }

        public static UnityWebRequest Head(string uri) => new UnityWebRequest(uri, "HEAD");

        public void SetRequestHeader(string name, string value) => requestHeaders[name] = value;
        public string GetResponseHeader(string name) => responseHeaders?[name];

        public UnityWebRequestAsyncOperation SendWebRequest() => new UnityWebRequestAsyncOperation { task = Task.Run(Send) };

        void Send()
        {
            try
            {
                var req = (HttpWebRequest)WebRequest.Create(url);
                req.Method = method;
                if (timeout > 0) req.Timeout = timeout * 1000;
                foreach (var h in requestHeaders)
                    if (h.Key.Equals("Content-Type", StringComparison.OrdinalIgnoreCase)) req.ContentType = h.Value;
                    else req.Headers[h.Key] = h.Value;
                if (uploadHandler?.data != null)
                    using (Stream s = req.GetRequestStream()) s.Write(uploadHandler.data, 0, uploadHandler.data.Length);
                HttpWebResponse resp;
                int code;
                try { resp = (HttpWebResponse)req.GetResponse(); }
                catch (WebException e) when (e.Response is HttpWebResponse r) { resp = r; }
                using (resp)
                {
                    code = (int)resp.StatusCode;
                    responseHeaders = resp.Headers;
                    if (downloadHandler != null)
                        using (var ms = new MemoryStream()) { resp.GetResponseStream().CopyTo(ms); downloadHandler.data = ms.ToArray(); }
                }
                result = code >= 400 ? Result.ProtocolError : Result.Success;
                if (result == Result.ProtocolError) error = "HTTP/1.1 " + code;
            }
            catch (Exception e)
            {
                // Any failure, including a timeout or an unreadable body, becomes ConnectionError;
                // Unity reports download handler failures as DataProcessingError.
                result = Result.ConnectionError;
                error = e.Message;
            }
        }

        public void Dispose() { uploadHandler?.Dispose(); downloadHandler?.Dispose(); }
    }
}
