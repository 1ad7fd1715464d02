/*
 * Starts this server's network endpoints and its Redis link from one call: Netty TCP listeners and
 * UDP datagram channels for two client groups, an HttpListener that serves a dashboard, a JSON API
 * and GM commands, four background loops that broadcast a status line on the LAN, and an
 * asynchronous Redis connection. Accepted TCP channels and bound UDP channels are registered with
 * NewGateMgr. New sessions and HTTP commands become events posted to NewGateService. API requests
 * park a TaskCompletionSource under a request id and wait up to five seconds for it to be
 * completed. Every Redis call takes the same one-slot semaphore, and Lua callbacks for Redis
 * results run through NewGameMgr timers.
 */
#region

using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using DotNetty.Buffers;
using DotNetty.Common.Concurrency;
using DotNetty.Transport.Bootstrapping;
using DotNetty.Transport.Channels;
using DotNetty.Transport.Channels.Sockets;
using Google.Protobuf;
using NLua;
using StackExchange.Redis;
using ServiceStack.Text;
using System.Net.NetworkInformation;

#endregion

/// <summary>
/// 初始化网络连接
/// </summary>
public class NetworkingInitHandler
{
    /// <summary>
    /// One-slot semaphore guarding redis_connection. The connect task, the status check, publish,
    /// subscribe, set and get all take it, so a call made while a connection attempt is running
    /// waits until that attempt ends.
    /// </summary>
    private readonly SemaphoreSlim m_LockRedisConnection = new SemaphoreSlim(1, 1);
    private ConnectionMultiplexer redis_connection;

    /// <summary>
    /// Shared by all four Netty bootstraps, so the TCP accept, TCP I/O and UDP channels all run on
    /// one group of event loops. It is static, so every instance of this class uses the same group.
    /// </summary>
    private static MultithreadEventLoopGroup smNettyGroup = new MultithreadEventLoopGroup();

    /// <summary>
    /// Port 55000 on every interface. InitWebServer falls back to the loopback-only prefix below
    /// when starting with this one throws.
    /// </summary>
    public static string url_all_ip = "http://+:" + 55000.ToString() + "/";
    public static string url_only_local = "http://127.0.0.1:" + 55000.ToString() + "/";
    public static int pageViews = 0;
    public static int requestCount = 0;

    public static string pageData =
        "<!DOCTYPE>" +
        "<html>" +
        "  <head>" +
        "    <title>HttpListener Example</title>" +
        "  </head>" +
        "  <body>" +
        "    <p>Page Views: {0}</p>" +
        "    <form method=\"post\" action=\"shutdown\">" +
        "      <input type=\"submit\" value=\"Shutdown\" {1}>" +
        "    </form>" +
        "  </body>" +
        "</html>";

    /// <summary>
    /// Static and assigned by InitWebServer. HandleIncomingConnections reads it, so InitWebServer
    /// must run first.
    /// </summary>
    public static HttpListener listener;

    /// <summary>
    /// Pending HTTP API requests keyed by request id. HandleApiRequest adds an entry before posting
    /// its command and removes it in its finally block, whatever the outcome.
    /// </summary>
    public static ConcurrentDictionary<string, TaskCompletionSource<string>> s_pendingWebQueries = new ConcurrentDictionary<string, TaskCompletionSource<string>>();

    // C#初始化网络
    public void InitNetworking()
    {
        // Order matters here. Each Init method below catches its own errors, so a failed bind is
        // printed and the next step still runs. A failure of the web server's loopback fallback is
        // not caught, however, and would end this method before broadcast and Redis start.
        InitS0ClientTcp();
        InitS0ClientUdp();
        InitS1ClientTcp();
        InitS1ClientUdp();
        InitWebServer();
        InitUDPBroadcast();
        ConnectRedis();
    }

    // C#初始化S0网络信息，为adapter提供服务
    private void InitS0ClientTcp()
    {
        try
        {
            // Option applies to the listening channel and ChildOption to each accepted connection.
            // Each accepted connection gets an unpooled buffer allocator and the per-connection
            // setup in OnS0ClientTcpAccepted.
            var bootstrap = new ServerBootstrap();
            bootstrap.Group(smNettyGroup);
            bootstrap.Channel<TcpServerSocketChannel>();
            bootstrap.Option(ChannelOption.TcpNodelay, true);
            bootstrap.Option(ChannelOption.SoKeepalive, true);
            bootstrap.ChildOption(ChannelOption.Allocator, UnpooledByteBufferAllocator.Default);
            bootstrap.ChildHandler(new ActionChannelInitializer<ISocketChannel>(OnS0ClientTcpAccepted));
            //Bind, only start listen after bind
            var task = bootstrap.BindAsync(25862);
            // Logged before waiting on the bind, so the message appears even if binding port 25862
            // then fails. The failure surfaces from Wait and is printed by the catch.
            Shell.LogInfo_Debug(LogType.Log_Other, 0, "S0 TCP GateSvr Listen in " + 25862.ToString());
            task.Wait();
        }
        catch (Exception e)
        {
            Utility.PrintException(e);
        }
    }

    // C#初始化S1网络信息
    private void InitS1ClientTcp()
    {
        try
        {
            // Same setup as InitS0ClientTcp, on port 54998, with OnS1ClientTcpAccepted preparing
            // each accepted connection.
            var bootstrap = new ServerBootstrap();
            bootstrap.Group(smNettyGroup);
            bootstrap.Channel<TcpServerSocketChannel>();
            bootstrap.Option(ChannelOption.TcpNodelay, true);
            bootstrap.Option(ChannelOption.SoKeepalive, true);
            bootstrap.ChildOption(ChannelOption.Allocator, UnpooledByteBufferAllocator.Default);
            bootstrap.ChildHandler(new ActionChannelInitializer<ISocketChannel>(OnS1ClientTcpAccepted));
            //Bind, only start listen after bind
            var task = bootstrap.BindAsync(54998);
            Shell.LogInfo_Debug(LogType.Log_Other, 0, "S1 TCP GateSvr Listen in " + 54998.ToString());
            task.Wait();
        }
        catch (Exception e)
        {
            Utility.PrintException(e);
        }
    }

    // C#初始化S0 UDP网络信息
    private void InitS0ClientUdp()
    {
        try
        {
            // A connectionless Bootstrap: binding creates one datagram channel on port 52102, and
            // OnS0ClientUdpInitComplete runs once for that channel rather than once per peer.
            var bootstrap = new Bootstrap();
            bootstrap.Group(smNettyGroup);
            bootstrap.Channel<SocketDatagramChannel>();
            bootstrap.Option(ChannelOption.SoBroadcast, true);
            bootstrap.Handler(new ActionChannelInitializer<IChannel>(OnS0ClientUdpInitComplete));
            // Waits for the bind, so the log line below is written only after the port is actually
            // held.
            bootstrap.BindAsync(52102).Wait();
            Shell.LogInfo_Debug(LogType.Log_Other, 0, "S0 UDP GateSvr Listen in " + 52102.ToString());
        }
        catch (Exception e)
        {
            Utility.PrintException(e);
        }
    }

    // C#初始化S1 UDP网络信息
    private void InitS1ClientUdp()
    {
        try
        {
            // Mirror of InitS0ClientUdp for port 54999, handing the single channel to
            // OnS1ClientUdpInitComplete.
            var bootstrap = new Bootstrap();
            bootstrap.Group(smNettyGroup);
            bootstrap.Channel<SocketDatagramChannel>();
            bootstrap.Option(ChannelOption.SoBroadcast, true);
            bootstrap.Handler(new ActionChannelInitializer<IChannel>(OnS1ClientUdpInitComplete));
            bootstrap.BindAsync(54999).Wait();
            Shell.LogInfo_Debug(LogType.Log_Other, 0, "S1 UDP GateSvr Listen in " + 54999.ToString());
        }
        catch (Exception e)
        {
            Utility.PrintException(e);
        }
    }

    /// <summary>
    /// Accept loop that never returns. Contexts are taken one at a time, so anything awaited inline
    /// here delays the next request. Per-request exceptions are printed, the response is aborted,
    /// and the loop continues.
    /// </summary>
    public static async Task HandleIncomingConnections()
    {
        while (true)
        {
            HttpListenerContext ctx = await listener.GetContextAsync();
            HttpListenerRequest req = ctx.Request;
            HttpListenerResponse resp = ctx.Response;
            try
            {

            // CORS 支持
            if (!req.Url.AbsolutePath.StartsWith("/api/query") && !req.Url.AbsolutePath.StartsWith("/api/gm"))
                resp.AddHeader("Access-Control-Allow-Origin", "*");
            // The methods and headers are added to every response, while the wildcard origin is
            // added only outside the /api/query and /api/gm prefixes.
            resp.AddHeader("Access-Control-Allow-Methods", "GET, POST, OPTIONS");
            resp.AddHeader("Access-Control-Allow-Headers", "Content-Type");

            // OPTIONS 预检请求
            if (req.HttpMethod == "OPTIONS")
            {
                // A preflight request gets an empty 200 with the headers above and no further
                // routing.
                resp.StatusCode = 200;
                resp.Close();
                continue;
            }

            // Dashboard 页面
            if (req.Url.AbsolutePath == "/" || req.Url.AbsolutePath == "/dashboard")
            {
                await ServeDashboardPage(resp);
                continue;
            }

            // API 路由
            if (req.Url.AbsolutePath.StartsWith("/api/"))
            {
                // Not awaited, so an API call waiting up to five seconds on the game side does not
                // stall this loop. HandleApiRequest closes the response itself.
                _ = HandleApiRequest(req, resp);
                continue;
            }

            // 原有 GM 命令处理: 与 gm API 一样仅允许 localhost
            if (!req.IsLocal)
            {
                // The legacy GM path below accepts only local requests; others get an empty 403.
                resp.StatusCode = 403;
                resp.Close();
                continue;
            }
            if (req.HttpMethod == "GET")
            {
                // The raw query string still carries its leading '?', which
                // webServer_ProcessRequest strips.
                webServer_ProcessRequest(req.Url.AbsolutePath, req.Url.Query);
            }
            else if (req.HttpMethod == "POST")
            {
                using (var reader = new StreamReader(req.InputStream,
                                                     req.ContentEncoding))
                {
                    string content = await reader.ReadToEndAsync();
                    // For POST, the body replaces the query as the parameter string, in the same
                    // key=value&key=value form.
                    webServer_ProcessRequest(req.Url.AbsolutePath, content);
                }
            }
            else
            {
                Shell.LogWarning_Debug(LogType.Log_Other, 0, string.Format("未处理的HTTP方法:{0}, URL:{1}, Query:{2}", req.HttpMethod, req.Url.AbsolutePath, req.Url.Query));
            }

            // Whatever the command did, the caller gets the same HTML acknowledgement echoing
            // time, method, path and query. The command's result is not part of this reply.
            byte[] data = Encoding.UTF8.GetBytes(String.Format("<html><h1>I have got your msg {0} {1}. Method:{2}, Path:{3}, Query:{4}</h1></html>",
                Common.GetCurrDateTime(), Common.GetCurrTimeStamp(1), req.HttpMethod, req.Url.AbsolutePath, req.Url.Query));
            resp.ContentType = "text/html";
            resp.ContentEncoding = Encoding.UTF8;
            resp.ContentLength64 = data.LongLength;
            await resp.OutputStream.WriteAsync(data, 0, data.Length);
            resp.Close();
            }
            catch (Exception e)
            {
                Utility.PrintException(e);
                resp.Abort();
            }
        }
    }

    // 路径1: HTTP API
    private static async Task HandleApiRequest(HttpListenerRequest req, HttpListenerResponse resp)
    {
        // Handles everything under /api/. It reads the parameters, posts a GM command event with a
        // request id and completion source, waits up to five seconds for a string result and
        // writes that result as JSON. The response is closed on every path.
        string apiPath = req.Url.AbsolutePath;

        // 安全检查: query 和 gm API 仅允许 localhost
        if (apiPath.StartsWith("/api/query") || apiPath.StartsWith("/api/gm"))
        {
            // A forbidden remote caller gets a JSON 403 and the method returns before any request
            // id is registered.
            if (!req.IsLocal)
            {
                var errData = Encoding.UTF8.GetBytes("{\"error\":\"forbidden\",\"message\":\"query/gm API is only accessible from localhost\"}");
                resp.StatusCode = 403;
                resp.ContentType = "application/json";
                resp.ContentEncoding = Encoding.UTF8;
                resp.ContentLength64 = errData.LongLength;
                await resp.OutputStream.WriteAsync(errData, 0, errData.Length);
                resp.Close();
                return;
            }
        }

        // The "N" format gives 32 hex digits without hyphens. The same id and completion source go
        // into s_pendingWebQueries and onto the command, so code handling the event can complete
        // the wait.
        string requestId = Guid.NewGuid().ToString("N");
        TaskCompletionSource<string> tcs = new TaskCompletionSource<string>();
        s_pendingWebQueries[requestId] = tcs;

        try
        {
            string pars = "";
            if (req.HttpMethod == "POST")
            {
                using (var reader = new StreamReader(req.InputStream, req.ContentEncoding))
                {
                    pars = await reader.ReadToEndAsync();
                }
            }
            else
            {
                // GET parameters come from the query without its '?'. For example,
                // "?id=7&name=a%20b" becomes "id=7&name=a%20b" in pars0.
                pars = req.Url.Query;
                if (pars.StartsWith("?"))
                {
                    pars = pars.Substring(1);
                }
            }

            // 构建命令
            var cmd = new ToGameSvr_GMCommandEvent();
            // Every API path goes to the Match object of GameSvr, with the full path as the
            // command name.
            cmd.svr_name = "GameSvr";
            cmd.obj_name = "Match";
            cmd.command = apiPath;
            cmd.pars0 = pars;
            cmd.requestId = requestId;
            cmd.responseTcs = tcs;
            cmd.pars1 = new Dictionary<string, string>();

            // 解析 query 参数到 pars1（兼容）
            if (req.HttpMethod == "GET" && !string.IsNullOrEmpty(pars))
            {
                foreach (var param in pars.Split('&'))
                {
                    // Splitting into at most two parts keeps '=' inside values, so "k=a=b" yields
                    // key "k" and value "a=b". A repeated key keeps its first value, a part with
                    // no '=' is dropped, and values are URL-decoded, so "name=a%20b" gives "a b".
                    // POST bodies leave pars1 empty.
                    var kv = param.Split(new[] { '=' }, 2);
                    if (kv.Length == 2 && !cmd.pars1.ContainsKey(kv[0]))
                    {
                        cmd.pars1[kv[0]] = System.Net.WebUtility.UrlDecode(kv[1]);
                    }
                }
            }

            // 发送到 Lua 队列（head 优先）
            NewGateService.CurrInstance.PostEventAtHead((int)EventCategory.BoardClientMsg, cmd);

            // 等待结果，5 秒超时
            string result;
            // Races the game's answer against a 5000 ms delay; whichever finishes first decides
            // the response body.
            var completedTask = await Task.WhenAny(tcs.Task, Task.Delay(5000));
            if (completedTask == tcs.Task)
            {
                // Result does not block here because the task has already finished.
                result = tcs.Task.Result;
            }
            else
            {
                // On timeout, the completion source is cancelled so its task ends, and the caller
                // gets a fixed timeout JSON object. The HTTP status stays at its default of 200.
                tcs.TrySetCanceled();
                result = "{\"error\":\"timeout\",\"message\":\"Lua processing exceeded 5 seconds\"}";
            }

            byte[] data = Encoding.UTF8.GetBytes(result);
            resp.ContentType = "application/json";
            resp.ContentEncoding = Encoding.UTF8;
            resp.ContentLength64 = data.LongLength;
            await resp.OutputStream.WriteAsync(data, 0, data.Length);
        }
        catch (Exception e)
        {
            // Only double quotes in the message are escaped before it is placed inside the JSON
            // string.
            string err = "{\"error\":\"exception\",\"message\":\"" + e.Message.Replace("\"", "\\\"") + "\"}";
            byte[] data = Encoding.UTF8.GetBytes(err);
            resp.ContentType = "application/json";
            resp.ContentEncoding = Encoding.UTF8;
            resp.ContentLength64 = data.LongLength;
            await resp.OutputStream.WriteAsync(data, 0, data.Length);
        }
        finally
        {
            // Runs after success, timeout or exception, so an entry never outlives its request.
            s_pendingWebQueries.TryRemove(requestId, out TaskCompletionSource<string> dummy);
            resp.Close();
        }
    }

    // Serve Dashboard HTML page
    private static async Task ServeDashboardPage(HttpListenerResponse resp)
    {
        try
        {
            // Read from disk on each request, relative to the application base directory, so
            // replacing the file changes the page without a restart.
            string htmlPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Lua", "web", "dashboard.html");
            if (File.Exists(htmlPath))
            {
                byte[] data = File.ReadAllBytes(htmlPath);
                resp.ContentType = "text/html";
                resp.ContentEncoding = Encoding.UTF8;
                resp.ContentLength64 = data.LongLength;
                await resp.OutputStream.WriteAsync(data, 0, data.Length);
            }
            else
            {
                // When the file is missing, a 200 page naming the expected path is returned
                // instead of an error status.
                string fallback = "<html><body><h1>Dashboard not found</h1><p>Expected at: " + htmlPath + "</p></body></html>";
                byte[] data = Encoding.UTF8.GetBytes(fallback);
                resp.ContentType = "text/html";
                resp.ContentEncoding = Encoding.UTF8;
                resp.ContentLength64 = data.LongLength;
                await resp.OutputStream.WriteAsync(data, 0, data.Length);
            }
        }
        finally
        {
            // Closed in finally so the response is released even if reading or writing throws. The
            // exception still propagates to the accept loop, which then aborts the response.
            resp.Close();
        }
    }


    //Web Server
    private void InitWebServer()
    {
        try
        {
            // The all-interfaces prefix is tried first. If creating or starting that listener
            // throws, a new listener is made for loopback only.
            listener = new HttpListener();
            listener.Prefixes.Add(url_all_ip);
            listener.Start();
            Console.WriteLine("Listening for http on {0}", url_all_ip);
        }
        catch (Exception)
        {
            // Not guarded: if this also throws, the exception leaves both InitWebServer and
            // InitNetworking.
            listener = new HttpListener();
            listener.Prefixes.Add(url_only_local);
            listener.Start();

            Console.WriteLine("Listening for http on {0}", url_only_local);
        }
        // Handle requests
        Task listenTask = Task.Run(async () =>
        {
            // Started on the thread pool and not awaited, so InitWebServer returns while the
            // accept loop keeps running.
            await HandleIncomingConnections();
        });
    }

    /// <summary>
    /// Broadcast loop for one port, 55001 + offset, running forever on its own thread-pool task.
    /// Every 3 seconds it sends one datagram per local IPv4 address. Any error ends only the
    /// current round and is logged before the sleep.
    /// </summary>
    private void TaskUDPBroadcast(int offset, long timeStamp)
    {
        while (true)
        {
            try
            {
                int port = 55001 + offset;
                // If a TCP listener already holds this port on the host, the round is skipped by
                // throwing and retried after the sleep.
                if (Common.CheckPortInUse(port, Common.PortType.TCP))
                {
                    throw new Exception("UPD 通知端口被占用");
                }
                ArrayList ipv4_list = new ArrayList();
                string ip_s = Common.GetAllIPv4Address(ref ipv4_list);
                string[] ip_arr = ip_s.Split(',');
                for (int i = 0; i < ip_arr.Length; i++)
                {
                    // Empty entries in the comma-separated address list, such as one after a
                    // trailing comma, are skipped.
                    if (ip_arr[i] == "")
                    {
                        continue;
                    }
                    using (var socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
                    {
                    socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1);
                    // Binding to each local address with port 0 picks an ephemeral source port and
                    // makes the broadcast leave from that address, so each interface's network
                    // receives it.
                    socket.Bind(new IPEndPoint(IPAddress.Parse(ip_arr[i]), 0));
                    int num = 0;
                    // The user count is summed fresh for every datagram from whichever of Room and
                    // Match currently exists. With neither present, it is 0.
                    if (Room.CurrInstance != null)
                    {
                        num += Room.CurrInstance.Get_User_Count();
                    }
                    if (Match.CurrInstance != null)
                    {
                        num += Match.CurrInstance.Get_User_Count();
                    }
                    string svr_name = Common.g_svr_name;
                    // The start timestamp and process id stay fixed for this process, so the value
                    // differs between processes on one host and changes after a restart.
                    string svr_desc = string.Format("{0}_{1}", timeStamp, System.Diagnostics.Process.GetCurrentProcess().Id);
                    //  currMatchID 可用于观赛邀请提示
                    string RTBC = string.Format("{0}|{1}|{2}|{3}|{4}|{5}|{6}", ip_s, svr_name, num, Common.g_curr_match, Common.g_curr_division1,
                        Common.g_curr_division2, svr_desc);
                    // Seven '|'-separated fields: the whole address list, server name, user count,
                    // current match, the two division values and the timestamp_pid value. The
                    // address field keeps its own commas.
                    byte[] bRTBC = Encoding.UTF8.GetBytes(RTBC);
                    socket.SendTo(bRTBC, new IPEndPoint(IPAddress.Broadcast, port));
                    socket.Close();
                    }
                }
            }
            catch (Exception e)
            {
                Shell.LogError_Debug(LogType.Log_Other, 0, "UDP Broadcast error {0}", e.Message);
            }
            System.Threading.Thread.Sleep(3000);
        }
    }

    //UDP Broadcast
    private void InitUDPBroadcast()
    {
        // Servers whose name contains "S0Server" do not broadcast; all others start four loops,
        // for ports 55001 to 55004.
        if (Common.g_svr_name.IndexOf("S0Server") == -1)
        {
            // Taken once, so all four loops send the same value for the whole life of the process.
            long timeStamp = Common.GetCurrTimeStamp(0);
            Task.Run(() =>
            {
                TaskUDPBroadcast(0, timeStamp);
            });
            Task.Run(() =>
            {
                TaskUDPBroadcast(1, timeStamp);
            });
            Task.Run(() =>
            {
                TaskUDPBroadcast(2, timeStamp);
            });
            Task.Run(() =>
            {
                TaskUDPBroadcast(3, timeStamp);
            });
        }
    }

    /// <summary>
    /// Returns at once when already connected or when no address is configured. Otherwise it
    /// connects on the thread pool so startup is not blocked.
    /// </summary>
    public void ConnectRedis()
    {
        if (IsConnectedRedis())
        {
            return;
        }
        if (GameSystemManagerConfig.GRedisAddr == null)
        {
            return;
        }
        Task<bool> task = Task.Run(() =>
        {
            // The lock is held for the whole connect, so other Redis calls wait for the attempt to
            // end.
            m_LockRedisConnection.Wait();
            try
            {
                ConfigurationOptions config = new ConfigurationOptions();
                config.EndPoints.Add(GameSystemManagerConfig.GRedisAddr);
                // Sets a 50 ms limit for synchronous Redis operations.
                config.SyncTimeout = 50;
                // With AbortOnConnectFail off, Connect returns a multiplexer even when the server
                // is unreachable and keeps retrying in the background. As a result,
                // redis_connection can be non-null while IsConnected is false.
                config.AbortOnConnectFail = false;
                this.redis_connection = ConnectionMultiplexer.Connect(config);
                Shell.LogSuc_Debug(LogType.Log_Other, 0, "Redis connection success");
                return true;
            }
            catch (Exception e)
            {
                Common._Trace(string.Format("Redis connection exception : {0}", e.Message));
                Shell.LogError_Debug(LogType.Log_Other, 0, "Redis connection exception : {0}", e.Message);
                return false;
            }
            finally
            {
                m_LockRedisConnection.Release();
            }
        });
    }

    /// <summary>
    /// Takes the lock synchronously, so a call made during a pending connect, including the one at
    /// the start of ConnectRedis, blocks until that attempt finishes. A null connection or any
    /// exception reads as not connected.
    /// </summary>
    public bool IsConnectedRedis()
    {
        m_LockRedisConnection.Wait();
        try
        {
            if (this.redis_connection == null)
            {
                return false;
            }
            return (bool)this.redis_connection.IsConnected;
        }
        catch (Exception e)
        {
            Shell.LogWarning_Debug(LogType.Log_Other, 0, string.Format("IsConnected Redis exception {0}", e.GetType().ToString()));
            return false;
        }
        finally
        {
            m_LockRedisConnection.Release();
        }
    }

    /// <summary>
    /// PublishAsync is only started, not awaited, so the timing measures just issuing the call. The
    /// warning fires when the GetCurrTimeStamp(1) difference exceeds 1. A null connection makes
    /// this a no-op, and exceptions are logged by type only.
    /// </summary>
    public void RedisPublish(string channel_name, string data)
    {
        m_LockRedisConnection.Wait();
        try
        {
            long timeStart = Common.GetCurrTimeStamp(1);
            if (this.redis_connection == null)
            {
                return;
            }
            ISubscriber pubsub = this.redis_connection.GetSubscriber();
            pubsub.PublishAsync(channel_name, data);
            long timeEnd = Common.GetCurrTimeStamp(1);
            if ((timeEnd - timeStart) > 1)
            {
                Shell.LogWarning_Debug(LogType.Log_Other, 0, string.Format("Redis Publish used time {0}", (timeEnd - timeStart).ToString()));
            }
        }
        catch (Exception e)
        {
            Shell.LogWarning_Debug(LogType.Log_Other, 0, string.Format("Redis Publish exception {0}", e.GetType().ToString()));
        }
        finally
        {
            m_LockRedisConnection.Release();
        }
    }

    /// <summary>
    /// Registers a handler while holding the lock. The handler itself runs later, on the Redis
    /// library's thread and outside the lock.
    /// </summary>
    public void RedisSubscribe(string channel_name, LuaFunction callback)
    {
        m_LockRedisConnection.Wait();
        try
        {
            if (this.redis_connection == null)
            {
                return;
            }
            ISubscriber pubsub = this.redis_connection.GetSubscriber();
            pubsub.Subscribe(channel_name, (channel, message) =>
            {
                // Each message is handed to NewGameMgr.Instance.AddTimer rather than calling Lua
                // in the Redis handler. The Lua function is called from that timer with the
                // message converted by CSharpStr_to_LuaStr.
                NewGameMgr.Instance.AddTimer(-1, 0, 1, new Func<int, long, int>((ti, cc) =>
                {
                    if (callback != null)
                    {
                        callback.Call(Common.CSharpStr_to_LuaStr((string)message));
                    }
                    return 1;
                }));
            });
        }
        catch (Exception e)
        {
            Shell.LogWarning_Debug(LogType.Log_Other, 0, string.Format("Redis Subscribe exception {0}", e.GetType().ToString()));
        }
        finally
        {
            m_LockRedisConnection.Release();
        }
    }

    /// <summary>
    /// Writes the key as a field of one fixed Redis hash, the same hash RedisGet reads. The write
    /// is started but not awaited, so only issuing it is timed.
    /// </summary>
    public void RedisSet(string key, string val)
    {
        m_LockRedisConnection.Wait();
        try
        {
            if (this.redis_connection == null)
            {
                return;
            }
            long timeStart = Common.GetCurrTimeStamp(1);
            IDatabaseAsync dba = this.redis_connection.GetDatabase();
            dba.HashSetAsync("robomaster", key, val);
            long timeEnd = Common.GetCurrTimeStamp(1);
            if ((timeEnd - timeStart) > 1)
            {
                Shell.LogWarning_Debug(LogType.Log_Other, 0, string.Format("Redis Set used time {0}", (timeEnd - timeStart).ToString()));
            }
        }
        catch (Exception e)
        {
            Shell.LogWarning_Debug(LogType.Log_Other, 0, string.Format("Redis Set exception {0}", e.GetType().ToString()));
        }
        finally
        {
            m_LockRedisConnection.Release();
        }
    }

    /// <summary>
    /// Runs entirely on the thread pool and returns at once. WaitAsync takes the lock without
    /// blocking a thread, and the lock is held across the Redis round trip.
    /// </summary>
    public void RedisGet(string keys, LuaFunction callback)
    {
        Task.Run(async () =>
        {
            await m_LockRedisConnection.WaitAsync();
            try
            {
                // keys is a comma-separated field list. Each field becomes one HashGetAsync queued
                // on a batch, and Execute sends them together.
                string[] key_arr = keys.Split(',');
                IBatch batch = redis_connection.GetDatabase().CreateBatch();
                List<Task<RedisValue>> tasks = new List<Task<RedisValue>>();
                for (int i = 0; i < key_arr.Length; i++)
                {
                    tasks.Add(batch.HashGetAsync("robomaster", key_arr[i]));
                }
                batch.Execute();
                // WhenAll keeps the order of the tasks, so the values line up with key_arr.
                RedisValue[] vals = await Task.WhenAll(tasks);
                string s_vals = "";
                foreach (RedisValue val in vals)
                {
                    // A missing field is written as "0", and every value is followed by a comma.
                    // For example, keys "a,b" with a = "5" and b absent give "5,0,".
                    if (val.IsNull)
                    {
                        s_vals += "0";
                    }
                    else
                    {
                        s_vals += (string)val;
                    }
                    s_vals += ",";
                }
                // Delivered to Lua through a NewGameMgr timer, as in RedisSubscribe. If an
                // exception occurs, the callback is never called.
                NewGameMgr.Instance.AddTimer(-1, 0, 1, new Func<int, long, int>((ti, cc) =>
                {
                    if (callback != null)
                    {
                        callback.Call(Common.CSharpStr_to_LuaStr(s_vals));
                    }
                    return 1;
                }));
            }
            catch (Exception e)
            {
                Shell.LogWarning_Debug(LogType.Log_Other, 0, string.Format("Redis Get exception {0}", e.GetType().ToString()));
            }
            finally
            {
                m_LockRedisConnection.Release();
            }
        });
    }

    /// <summary>
    /// Runs once per accepted S0 connection: it installs S0ClientTcpHandler, registers the channel
    /// in NewGateMgr and posts an AddSession event. excpos records the last step reached so the
    /// trace shows where an exception came from.
    /// </summary>
    private void OnS0ClientTcpAccepted(ISocketChannel channel)
    {
        int excpos = 0;
        try
        {
            // The session id is the hash of the channel id, so two channels can map to the same
            // number. An existing entry with this id is removed before the new channel is added.
            int sessionID = channel.Id.GetHashCode();
            excpos = 1;
            IChannelPipeline pipeline = channel.Pipeline;
            excpos = 2;
            pipeline.AddLast(new S0ClientTcpHandler());
            excpos = 3;
            if (NewGateMgr.Instance.ContainsKey_S0TCP(sessionID))
            {
                NewGateMgr.Instance.Remove_S0TCP(sessionID);
            }
            excpos = 4;
            NewGateMgr.Instance.Add_S0TCP(sessionID, channel);
            excpos = 5;
            ToGameSvr_AddSessionEvent add_session_event = new ToGameSvr_AddSessionEvent();
            excpos = 6;
            add_session_event.network_session = sessionID;
            excpos = 7;
            // The game side learns of the session through this GM-category event, which carries
            // only the id.
            NewGateService.CurrInstance.PostEvent((int)EventCategory.EventCategory_GM, add_session_event);
            excpos = 8;
        }
        catch (Exception e)
        {
            Common._Trace(string.Format("S0 Client Tcp Accept exception {0}, excpos={1}", e.Message, excpos));
        }
    }

    /// <summary>
    /// Same steps as OnS0ClientTcpAccepted for S1 connections, plus logging the remote address when
    /// an entry is replaced and when the channel is registered.
    /// </summary>
    private void OnS1ClientTcpAccepted(ISocketChannel channel)
    {
        int excpos = 0;
        try
        {
            int sessionID = channel.Id.GetHashCode();
            excpos = 1;
            IChannelPipeline pipeline = channel.Pipeline;
            excpos = 2;
            pipeline.AddLast(new S1ClientTcpHandler());
            excpos = 3;
            // Read after the handler is added; RemoteAddress is used only in the log lines.
            System.Net.EndPoint ip_port = channel.RemoteAddress;
            if (NewGateMgr.Instance.ContainsKey_S1TCP(sessionID))
            {
                NewGateMgr.Instance.Remove_S1TCP(sessionID);
                Shell.LogInfo_Debug(LogType.Log_Other, 0, "S0 TCP GateSvr Connection From Adapter Remove!. AdapterIP: "
                    + ip_port.ToString() + " HashCode:" + sessionID.ToString());
            }
            excpos = 4;
            Shell.LogInfo_Debug(LogType.Log_Other, 0, "S0 TCP GateSvr Connection From Adapter. AdapterIP: "
                + ip_port.ToString() + " HashCode:" + sessionID.ToString());
            NewGateMgr.Instance.Add_S1TCP(sessionID, channel);
            excpos = 5;
            ToGameSvr_AddSessionEvent add_session_event = new ToGameSvr_AddSessionEvent();
            excpos = 6;
            add_session_event.network_session = sessionID;
            excpos = 7;
            NewGateService.CurrInstance.PostEvent((int)EventCategory.EventCategory_GM, add_session_event);
            excpos = 8;
        }
        catch (Exception e)
        {
            Common._Trace(string.Format("S1 Client Tcp Accept exception {0}, excpos={1}", e.Message, excpos));
        }
    }

    private void OnS0ClientUdpInitComplete(IChannel channel)
    {
        // The single bound channel gets its handler first and is then stored through
        // Set_S0UDPChannel.
        channel.Pipeline.AddLast(new S0ClientUdpHandler());
        NewGateMgr.Instance.Set_S0UDPChannel(channel);
    }

    private void OnS1ClientUdpInitComplete(IChannel channel)
    {
        // Same as the S0 version, for the S1 UDP channel.
        channel.Pipeline.AddLast(new S1ClientUdpHandler());
        NewGateMgr.Instance.Set_S1UDPChannel(channel);
    }

    /// <summary>
    /// Maps a legacy GM path to a target object by substring and posts it as a command event.
    /// Nothing waits for an answer, since no request id or completion source is set.
    /// </summary>
    private static void webServer_ProcessRequest(string cmd, string pars)
    {
        // Keep-alive pings are dropped without posting anything.
        if (cmd.Contains("_webServer_keep_alive_"))
        {
            return;
        }
        string svr_name = null;
        string obj_name = null;
        // The tests run in order and the first substring found wins. For example,
        // "/run/_set_curr_match_" goes to Room, and a path matching none of them goes to Match.
        if (cmd.Contains("_test_"))
        {
            svr_name = "GameSvr";
            obj_name = "Global";
        }
        else if (cmd.Contains("_set_wifi_info_"))
        {
            svr_name = "GameSvr";
            obj_name = "Global";
        }
        else if (cmd.Contains("_set_team_player_num_"))
        {
            svr_name = "GameSvr";
            obj_name = "Room";
        }
        else if (cmd.Contains("_set_lock_seat_"))
        {
            svr_name = "GameSvr";
            obj_name = "Room";
        }
        else if (cmd.Contains("_set_curr_match_"))
        {
            svr_name = "GameSvr";
            obj_name = "Room";
        }
        else if (cmd.Contains("_GSRoom_Wait_"))
        {
            svr_name = "GameSvr";
            obj_name = "Room";
        }
        else if (cmd.Contains("_GSRoom_CountDown_1_"))
        {
            svr_name = "GameSvr";
            obj_name = "Room";
        }
        else if (cmd.Contains("_GSRoom_CountDown_2_"))
        {
            svr_name = "GameSvr";
            obj_name = "Room";
        }
        else if (cmd.Contains("_GSRoom_CountDown_3_"))
        {
            svr_name = "GameSvr";
            obj_name = "Room";
        }
        else if (cmd.Contains("_GSRoom_CountDown_Set_"))
        {
            svr_name = "GameSvr";
            obj_name = "Room";
        }
        else if (cmd.Contains("_GSRoom_Start_Game_"))
        {
            svr_name = "GameSvr";
            obj_name = "Room";
        }
        else if (cmd.Contains("_GSRoom_End_Game_"))
        {
            svr_name = "GameSvr";
            obj_name = "Room";
        }
        else if (cmd.Contains("_GSRoom_Auto_Battle_"))
        {
            svr_name = "GameSvr";
            obj_name = "Room";
        }
        else if (cmd.Contains("_GSRoom_Show_Win_"))
        {
            svr_name = "GameSvr";
            obj_name = "Room";
        }
        else if (cmd.Contains("_GSRoom_Exit_App_"))
        {
            svr_name = "GameSvr";
            obj_name = "Room";
        }
        else if (cmd.Contains("_GSRoom_Disconnect_"))
        {
            svr_name = "GameSvr";
            obj_name = "Room";
        }
        else if (cmd.Contains("_GSRoom_ReLoad_Script_"))
        {
            svr_name = "GameSvr";
            obj_name = "Room";
        }
        else if (cmd.Contains("_GSRoom_Package_Lua_"))
        {
            svr_name = "GameSvr";
            obj_name = "Room";
        }
        else if (cmd.Contains("_GSRoom_Upload_Exception_Info"))
        {
            svr_name = "GameSvr";
            obj_name = "Room";
        }
        else if (cmd.Contains("_GSRoom_SendDefault_"))
        {
            svr_name = "GameSvr";
            obj_name = "Room";
        }
        else
        {
            svr_name = "GameSvr";
            obj_name = "Match";
        }
        if (svr_name == null || obj_name == null)
        {
            return;
        }
        // Empty parameters, or only "?", become "a=1&b=2", so the split below always has input and
        // pars[0] cannot fail.
        if (pars == "" || pars == "?")
        {
            pars = "a=1&b=2";
        }
        // A POST body or an already stripped query passes through unchanged; only a leading '?'
        // from a GET query is removed.
        if (pars[0] == '?')
        {
            pars = pars.Substring(1);
        }
        Dictionary<string, string> pars1 = new Dictionary<string, string>();
        string[] p1s = pars.Split('&');
        foreach (string p in p1s)
        {
            // Unlike the API path, values are not URL-decoded and '=' splits fully, so "k=a=b" has
            // three parts and is dropped. A repeated key keeps its first value, so "a=1&b=2&a=3"
            // yields a=1 and b=2.
            string[] k_v = p.Split('=');
            if (k_v.Length == 2 && !pars1.ContainsKey(k_v[0]))
            {
                pars1.Add(k_v[0], k_v[1]);
            }
        }
        var cmd_event = new ToGameSvr_GMCommandEvent();
        cmd_event.svr_name = svr_name;
        cmd_event.obj_name = obj_name;
        cmd_event.command = cmd;
        cmd_event.pars0 = pars;
        cmd_event.pars1 = pars1;
        // Every branch above sets GameSvr, so each command is posted at the head of the queue.
        if (svr_name == "GameSvr")
        {
            NewGateService.CurrInstance.PostEventAtHead((int)EventCategory.BoardClientMsg, cmd_event);
        }
    }
}
