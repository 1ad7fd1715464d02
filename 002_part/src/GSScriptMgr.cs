/*
 * Hosts the Lua state that runs game scripts and exposes C# services to it. Init creates the
 * interpreter, binds each public ToLua_ method to a CSAPI_ global, starts a background InfluxDB
 * reconnect loop and the MySQL write service, hooks the engine's player and script events, and
 * defines a Lua dostring helper that loads script files fetched from the database. Scripts call
 * back into the singleton synchronously: sends and queries look users up by uid, while HTTP and
 * downloads run on pool tasks whose Lua callbacks are handed to NewGameMgr timers. Engine events
 * flow the other way, as ToScript_ handlers wrap each event and DispatchEvent_Scene delivers it to
 * every registered ScriptObject listening for that id. Many string parameters arrive as Base64 of
 * gb2312 bytes and are decoded here, and members that use the Lua state, the script table or the
 * clients need Init to have run first.
 */
using ICSharpCode.SharpZipLib.Zip;
using InfluxDB.Client;
using InfluxDB.Client.Api.Domain;
using InfluxDB.Client.Writes;
using NLua;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using OfficeOpenXml;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;

/// <summary>
/// One instance, reached through Instance, owns the Lua state and everything scripts can reach; the
/// public ToLua_ methods are the script-callable surface, each bound in Init to a CSAPI_ global,
/// and the ToScript_ and Dispatch methods carry engine events back into the scripts.
/// </summary>
public class GSScriptMgr
{
    /// <summary>
    /// Interpreter shared by all scripts; Init closes and replaces it, and BatchHitDetect also uses
    /// it to create the tables it returns.
    /// </summary>
    public Lua m_lua;
    /// <summary>
    /// Registered script objects keyed by their GetHashCode value, which is the id scripts pass as
    /// script_obj_id; null until Init, and every member that reads it returns false or does nothing
    /// while it is null.
    /// </summary>
    public Dictionary<int, ScriptObject> m_script_objects;
    /// <summary>
    /// One client serves every HttpGet and HttpPost call, so a header set on its
    /// DefaultRequestHeaders by one request stays in place for all later requests.
    /// </summary>
    private HttpClient m_httpClient;
    /// <summary>
    /// Owned by the background loop started in Init, which disposes and replaces it whenever a ping
    /// fails.
    /// </summary>
    private InfluxDBClient m_influxClient;//influxDB client
    /// <summary>
    /// Null whenever no connection has been confirmed; ToLua_InfluxDB_Insert checks it and drops
    /// the point while it is null.
    /// </summary>
    private WriteApi m_InfluxDBwriteApi;
    /// <summary>
    /// The background reconnect loop; set by the first Init and reused by later calls.
    /// </summary>
    private Task m_influxLoop;
    /// <summary>
    /// Queue for SQL sent by scripts; on each Init the previous service is shut down before a new
    /// one is created.
    /// </summary>
    private MySqlSyncService m_mysqlSync;
    /// <summary>
    /// Hash of the last serial-code package that was extracted; DownloadAndExtractZip compares each
    /// new download with it, and ToLua_Common_GetSNCodesMD5 returns it to scripts.
    /// </summary>
    private string m_sncodes_md5 = "";
 

    //********************************************************
    //********************************************************
    // 单例
    private static GSScriptMgr s_instance = null;
    /// <summary>
    /// Creates the instance on the first read and returns that same instance on every later read.
    /// </summary>
    public static GSScriptMgr Instance
    {
        get
        { 
            if (s_instance == null)
            {
                s_instance = new GSScriptMgr();
            }
            return s_instance;
        }
    }
    /// <summary>
    /// Private, so Instance is the only way to get an object; all fields keep their default values
    /// until Init runs.
    /// </summary>
    private GSScriptMgr()
    {
    }

    //********************************************************
    //********************************************************
    public void Init()
    {
        // Closing the old state lets Init be called again to start over; the script-object table
        // is also replaced further down, so objects registered before a second Init are dropped.
        if (m_lua != null)
        {
            m_lua.Close();
        }

        // Shutdown any previous MySQL sync service
        if (m_mysqlSync != null)
        {
            // The old service is stopped before the field is cleared, so the one created later in
            // Init is the only service that receives SQL.
            m_mysqlSync.Shutdown();
            m_mysqlSync = null;
        }

        // All functions are registered here, before any script runs, because the dostring helper
        // defined at the end of Init calls CSAPI_Common_DumpFileFromDB each time a script is
        // loaded.
        m_lua = new Lua();
        // 1. regist all api first
        // LUA api
        m_lua.RegisterFunction("CSAPI_ScriptMgr_IsExistScriptObj", this, GetType().GetMethod("ToLua_ScriptMgr_IsExistScriptObj"));
        m_lua.RegisterFunction("CSAPI_ScriptMgr_ListenEvent", this, GetType().GetMethod("ToLua_ScriptMgr_ListenEvent"));
        m_lua.RegisterFunction("CSAPI_ScriptMgr_UnListenEvent", this, GetType().GetMethod("ToLua_ScriptMgr_UnListenEvent"));
        m_lua.RegisterFunction("CSAPI_ScriptMgr_SendEvent", this, GetType().GetMethod("ToLua_ScriptMgr_SendScriptEvent"));
        m_lua.RegisterFunction("CSAPI_ScriptMgr_TimeGetTime", this, GetType().GetMethod("ToLua_ScriptMgr_TimeGetTime"));
        m_lua.RegisterFunction("CSAPI_ScriptMgr_GetTimeStampWithZone", this, GetType().GetMethod("ToLua_ScriptMgr_GetTimeStampWithZone"));
        m_lua.RegisterFunction("CSAPI_ScriptMgr_Sleep", this, GetType().GetMethod("ToLua_ScriptMgr_Sleep"));
        // These six names are extra bindings to methods already registered above; a script may
        // call either name and reaches the same C# code.
        m_lua.RegisterFunction("CSAPI_03845093473946734", this, GetType().GetMethod("ToLua_ScriptMgr_IsExistScriptObj"));
        m_lua.RegisterFunction("CSAPI_08573746456456456", this, GetType().GetMethod("ToLua_ScriptMgr_ListenEvent"));
        m_lua.RegisterFunction("CSAPI_9397497567112df34", this, GetType().GetMethod("ToLua_ScriptMgr_UnListenEvent"));
        m_lua.RegisterFunction("CSAPI_834foeorh3493497f", this, GetType().GetMethod("ToLua_ScriptMgr_SendScriptEvent"));
        m_lua.RegisterFunction("CSAPI_a03845oj34j5uuuuc", this, GetType().GetMethod("ToLua_ScriptMgr_TimeGetTime"));
        m_lua.RegisterFunction("CSAPI_9238942hkhsuuufec", this, GetType().GetMethod("ToLua_ScriptMgr_Sleep"));

        // Sends and kicks take a uid and resolve the user themselves; the broadcast forms take a
        // comma-separated list of uids.
        m_lua.RegisterFunction("CSAPI_NetWork_SendS0Proto", this, GetType().GetMethod("ToLua_NetWork_SendS0Proto"));
        m_lua.RegisterFunction("CSAPI_NetWork_SendS1Proto", this, GetType().GetMethod("ToLua_NetWork_SendS1Proto"));
        m_lua.RegisterFunction("CSAPI_NetWork_S0Broadcast", this, GetType().GetMethod("ToLua_NetWork_S0Broadcast"));
        m_lua.RegisterFunction("CSAPI_NetWork_S1Broadcast", this, GetType().GetMethod("ToLua_NetWork_S1Broadcast"));
        m_lua.RegisterFunction("CSAPI_NetWork_Kick", this, GetType().GetMethod("ToLua_NetWork_Kick"));

        // Buffers are created in C# and handed to Lua as objects; scripts write typed values,
        // rewind with ResetPos and read the values back in the same order.
        m_lua.RegisterFunction("CSAPI_ByteBuffer_New", this, GetType().GetMethod("ToLua_ByteBuffer_New"));
        m_lua.RegisterFunction("CSAPI_ByteBuffer_ResetPos", this, GetType().GetMethod("ToLua_ByteBuffer_ResetPos"));
        m_lua.RegisterFunction("CSAPI_ByteBuffer_Read", this, GetType().GetMethod("ToLua_ByteBuffer_Read"));
        m_lua.RegisterFunction("CSAPI_ByteBuffer_Read_SByte", this, GetType().GetMethod("ToLua_ByteBuffer_Read_SByte"));
        m_lua.RegisterFunction("CSAPI_ByteBuffer_Read_Byte", this, GetType().GetMethod("ToLua_ByteBuffer_Read_Byte"));
        m_lua.RegisterFunction("CSAPI_ByteBuffer_Read_Short", this, GetType().GetMethod("ToLua_ByteBuffer_Read_Short"));
        m_lua.RegisterFunction("CSAPI_ByteBuffer_Read_UShort", this, GetType().GetMethod("ToLua_ByteBuffer_Read_UShort"));
        m_lua.RegisterFunction("CSAPI_ByteBuffer_Read_Int", this, GetType().GetMethod("ToLua_ByteBuffer_Read_Int"));
        m_lua.RegisterFunction("CSAPI_ByteBuffer_Read_UInt", this, GetType().GetMethod("ToLua_ByteBuffer_Read_UInt"));
        m_lua.RegisterFunction("CSAPI_ByteBuffer_Read_Long", this, GetType().GetMethod("ToLua_ByteBuffer_Read_Long"));
        m_lua.RegisterFunction("CSAPI_ByteBuffer_Read_ULong", this, GetType().GetMethod("ToLua_ByteBuffer_Read_ULong"));
        m_lua.RegisterFunction("CSAPI_ByteBuffer_Read_Float", this, GetType().GetMethod("ToLua_ByteBuffer_Read_Float"));
        m_lua.RegisterFunction("CSAPI_ByteBuffer_Read_Double", this, GetType().GetMethod("ToLua_ByteBuffer_Read_Double"));
        m_lua.RegisterFunction("CSAPI_ByteBuffer_Read_String", this, GetType().GetMethod("ToLua_ByteBuffer_Read_String"));
        m_lua.RegisterFunction("CSAPI_ByteBuffer_Write", this, GetType().GetMethod("ToLua_ByteBuffer_Write"));
        m_lua.RegisterFunction("CSAPI_ByteBuffer_Write_SByte", this, GetType().GetMethod("ToLua_ByteBuffer_Write_SByte"));
        m_lua.RegisterFunction("CSAPI_ByteBuffer_Write_Byte", this, GetType().GetMethod("ToLua_ByteBuffer_Write_Byte"));
        m_lua.RegisterFunction("CSAPI_ByteBuffer_Write_Short", this, GetType().GetMethod("ToLua_ByteBuffer_Write_Short"));
        m_lua.RegisterFunction("CSAPI_ByteBuffer_Write_UShort", this, GetType().GetMethod("ToLua_ByteBuffer_Write_UShort"));
        m_lua.RegisterFunction("CSAPI_ByteBuffer_Write_Int", this, GetType().GetMethod("ToLua_ByteBuffer_Write_Int"));
        m_lua.RegisterFunction("CSAPI_ByteBuffer_Write_UInt", this, GetType().GetMethod("ToLua_ByteBuffer_Write_UInt"));
        m_lua.RegisterFunction("CSAPI_ByteBuffer_Write_Long", this, GetType().GetMethod("ToLua_ByteBuffer_Write_Long"));
        m_lua.RegisterFunction("CSAPI_ByteBuffer_Write_ULong", this, GetType().GetMethod("ToLua_ByteBuffer_Write_ULong"));
        m_lua.RegisterFunction("CSAPI_ByteBuffer_Write_Float", this, GetType().GetMethod("ToLua_ByteBuffer_Write_Float"));
        m_lua.RegisterFunction("CSAPI_ByteBuffer_Write_Double", this, GetType().GetMethod("ToLua_ByteBuffer_Write_Double"));
        m_lua.RegisterFunction("CSAPI_ByteBuffer_Write_String", this, GetType().GetMethod("ToLua_ByteBuffer_Write_String"));

        // Room queries read Room.CurrInstance; index parameters are zero-based positions in the
        // list the room returns, not Lua-style one-based indexes.
        m_lua.RegisterFunction("CSAPI_Room_SetGameStateTime", this, GetType().GetMethod("ToLua_Room_SetGameStateTime"));
        m_lua.RegisterFunction("CSAPI_Room_SetTeamMaxCount", this, GetType().GetMethod("ToLua_Room_SetTeamMaxCount"));
        m_lua.RegisterFunction("CSAPI_Room_GetAllUserCount", this, GetType().GetMethod("ToLua_Room_GetAllUserCount"));
        m_lua.RegisterFunction("CSAPI_Room_GetAllUserUid", this, GetType().GetMethod("ToLua_Room_GetAllUserUid"));
        m_lua.RegisterFunction("CSAPI_Room_GetUserUid", this, GetType().GetMethod("ToLua_Room_GetUserUid"));
        m_lua.RegisterFunction("CSAPI_Room_GetUserTid", this, GetType().GetMethod("ToLua_Room_GetUserTid"));
        m_lua.RegisterFunction("CSAPI_Room_GetTeamUserCount", this, GetType().GetMethod("ToLua_Room_GetTeamUserCount"));
        m_lua.RegisterFunction("CSAPI_Room_GetTeamUserUid", this, GetType().GetMethod("ToLua_Room_GetTeamUserUid"));
        m_lua.RegisterFunction("CSAPI_Room_GetTeamUserTid", this, GetType().GetMethod("ToLua_Room_GetTeamUserTid"));
        m_lua.RegisterFunction("CSAPI_Room_GetTeamUserSeatIndex", this, GetType().GetMethod("ToLua_Room_GetTeamUserSeatIndex"));
        m_lua.RegisterFunction("CSAPI_Room_GetTeamUserReadyState", this, GetType().GetMethod("ToLua_Room_GetTeamUserReadyState"));
        m_lua.RegisterFunction("CSAPI_Room_LeaveScene", this, GetType().GetMethod("ToLua_Room_LeaveScene"));

        // User queries resolve the uid on every call and return a marker value instead of failing
        // when it is unknown.
        m_lua.RegisterFunction("CSAPI_User_GetAccount", this, GetType().GetMethod("ToLua_User_GetAccount"));
        m_lua.RegisterFunction("CSAPI_User_GetNickName", this, GetType().GetMethod("ToLua_User_GetNickName"));
        m_lua.RegisterFunction("CSAPI_User_GetLoginTime", this, GetType().GetMethod("ToLua_User_GetLoginTime"));
        m_lua.RegisterFunction("CSAPI_User_GetCurrLocation", this, GetType().GetMethod("ToLua_User_GetCurrLocation"));
        m_lua.RegisterFunction("CSAPI_User_GetLastLocation", this, GetType().GetMethod("ToLua_User_GetLastLocation"));
        m_lua.RegisterFunction("CSAPI_User_GetUserTid", this, GetType().GetMethod("ToLua_User_GetUserTid"));
        m_lua.RegisterFunction("CSAPI_User_GetUserSeatIndex", this, GetType().GetMethod("ToLua_User_GetUserSeatIndex"));
        m_lua.RegisterFunction("CSAPI_User_GetUserReadyState", this, GetType().GetMethod("ToLua_User_GetUserReadyState"));

        // General helpers; several of them decode Base64 gb2312 text before use, and the HTTP and
        // download calls return at once and finish on pool tasks.
        m_lua.RegisterFunction("CSAPI_Common_BuildUID", this, GetType().GetMethod("ToLua_Common_BuildUID"));
        m_lua.RegisterFunction("CSAPI_Common_GetWifiName", this, GetType().GetMethod("ToLua_Common_GetWifiName"));
        m_lua.RegisterFunction("CSAPI_Common_GetWifiPassword", this, GetType().GetMethod("ToLua_Common_GetWifiPassword"));
        m_lua.RegisterFunction("CSAPI_Common_ScreenRecord", this, GetType().GetMethod("ToLua_Common_ScreenRecord"));
        m_lua.RegisterFunction("CSAPI_Common_Log", this, GetType().GetMethod("ToLua_Common_Log"));
        m_lua.RegisterFunction("CSAPI_Common_Log_Pro", this, GetType().GetMethod("ToLua_Common_Log_Pro"));
        m_lua.RegisterFunction("CSAPI_Common_GetEventCount", this, GetType().GetMethod("ToLua_Common_GetEventCount"));
        m_lua.RegisterFunction("CSAPI_Common_EventDump", this, GetType().GetMethod("ToLua_Common_EventDump"));
        m_lua.RegisterFunction("CSAPI_Common_DelAllEvent", this, GetType().GetMethod("ToLua_Common_DelAllEvent"));
        m_lua.RegisterFunction("CSAPI_Common_HttpGet", this, GetType().GetMethod("ToLua_Common_HttpGet"));
        m_lua.RegisterFunction("CSAPI_Common_HttpPost", this, GetType().GetMethod("ToLua_Common_HttpPost"));
        m_lua.RegisterFunction("CSAPI_Common_XmlToJson", this, GetType().GetMethod("ToLua_Common_XmlToJson"));
        m_lua.RegisterFunction("CSAPI_Common_UrlEncode", this, GetType().GetMethod("ToLua_Common_UrlEncode"));
        m_lua.RegisterFunction("CSAPI_Common_UrlDecode", this, GetType().GetMethod("ToLua_Common_UrlDecode"));
        m_lua.RegisterFunction("CSAPI_Common_GetMatchUrl", this, GetType().GetMethod("ToLua_Common_GetMatchUrl"));
        m_lua.RegisterFunction("CSAPI_Common_GetMatchToken", this, GetType().GetMethod("ToLua_Common_GetMatchToken"));
        m_lua.RegisterFunction("CSAPI_Common_GetPresentUrl", this, GetType().GetMethod("ToLua_Common_GetPresentUrl"));
        m_lua.RegisterFunction("CSAPI_Common_GetCurrentDirectory", this, GetType().GetMethod("ToLua_Common_GetCurrentDirectory"));
        m_lua.RegisterFunction("CSAPI_Common_GetFiles", this, GetType().GetMethod("ToLua_Common_GetFiles"));
        m_lua.RegisterFunction("CSAPI_Common_DumpFileFromDB", this, GetType().GetMethod("ToLua_Common_DumpFileFromDB"));
        m_lua.RegisterFunction("CSAPI_Common_CompressImage", this, GetType().GetMethod("ToLua_Common_CompressImage"));
        m_lua.RegisterFunction("CSAPI_Common_FileToBase64", this, GetType().GetMethod("ToLua_Common_FileToBase64"));
        m_lua.RegisterFunction("CSAPI_Common_AsyncDownloadFile", this, GetType().GetMethod("ToLua_Common_AsyncDownloadFile"));
        m_lua.RegisterFunction("CSAPI_Common_DownloadAndExtractZip", this, GetType().GetMethod("ToLua_Common_DownloadAndExtractZip"));
        m_lua.RegisterFunction("CSAPI_Common_GetSNCodeUrl", this, GetType().GetMethod("ToLua_Common_GetSNCodeUrl"));
        m_lua.RegisterFunction("CSAPI_Common_GetSNCodesMD5", this, GetType().GetMethod("ToLua_Common_GetSNCodesMD5"));
        m_lua.RegisterFunction("CSAPI_Common_SetCurrMatchInfo", this, GetType().GetMethod("ToLua_Common_SetCurrMatchInfo"));
        m_lua.RegisterFunction("CSAPI_Common_SetBitValue", this, GetType().GetMethod("ToLua_Common_SetBitValue"));
        m_lua.RegisterFunction("CSAPI_Common_GetBitValue", this, GetType().GetMethod("ToLua_Common_GetBitValue"));
        m_lua.RegisterFunction("CSAPI_Common_GetQps", this, GetType().GetMethod("ToLua_Common_GetQps"));
        m_lua.RegisterFunction("CSAPI_Common_GetRps", this, GetType().GetMethod("ToLua_Common_GetRps"));
        m_lua.RegisterFunction("CSAPI_Common_Global_Set", this, GetType().GetMethod("ToLua_Common_Global_Set"));
        m_lua.RegisterFunction("CSAPI_Common_Global_Get", this, GetType().GetMethod("ToLua_Common_Global_Get"));
        m_lua.RegisterFunction("CSAPI_Common_Global_Set_By_Prefix", this, GetType().GetMethod("ToLua_Common_Global_Set_By_Prefix"));
        m_lua.RegisterFunction("CSAPI_Common_DetectAttacker", this, GetType().GetMethod("ToLua_Common_DetectAttacker"));
        m_lua.RegisterFunction("CSAPI_Common_BatchHitDetect", this, GetType().GetMethod("ToLua_Common_BatchHitDetect"));

        // Set and Publish are posted as events to the game service, while Get and Subscribe call
        // the gate network handler directly and deliver their results through the Lua callback.
        m_lua.RegisterFunction("CSAPI_Redis_Publish", this, GetType().GetMethod("ToLua_Redis_Publish"));
        m_lua.RegisterFunction("CSAPI_Redis_Subscribe", this, GetType().GetMethod("ToLua_Redis_Subscribe"));
        m_lua.RegisterFunction("CSAPI_Redis_Set", this, GetType().GetMethod("ToLua_Redis_Set"));
        m_lua.RegisterFunction("CSAPI_Redis_Get", this, GetType().GetMethod("ToLua_Redis_Get"));

        m_lua.RegisterFunction("CSAPI_Test", this, GetType().GetMethod("ToLua_Test"));
        // Here the Lua and C# names differ: CSAPI_Mk_Dir reaches ToLua_MkDir and CSAPI_CopySqlFile
        // reaches ToLua_CopyFile.
        m_lua.RegisterFunction("CSAPI_Mk_Dir", this, GetType().GetMethod("ToLua_MkDir"));
        m_lua.RegisterFunction("CSAPI_CopySqlFile", this, GetType().GetMethod("ToLua_CopyFile"));
        m_lua.RegisterFunction("CSAPI_CopyFile_Base64", this, GetType().GetMethod("ToLua_CopyFile_Base64"));


        m_lua.RegisterFunction("CSAPI_GetThreadId", this, GetType().GetMethod("ToLua_GetThreadId"));
        m_lua.RegisterFunction("CSAPI_SetSleepFactor", this, GetType().GetMethod("ToLua_SetSleepFactor"));
        // The CtrExcel names map onto the ToLua_Excel methods; a script opens a package with
        // CSAPI_GetExcelHandler, writes cells of its worksheets, then saves with
        // CSAPI_CtrExcelSaveAs, which disposes the package when the save succeeds.
        m_lua.RegisterFunction("CSAPI_GetExcelHandler", this, GetType().GetMethod("ToLua_GetExcelHandler"));
        m_lua.RegisterFunction("CSAPI_CtrExcelCellWrite", this, GetType().GetMethod("ToLua_ExcelCellWrite"));
        m_lua.RegisterFunction("CSAPI_CtrExcelSaveAs", this, GetType().GetMethod("ToLua_ExcelSaveAs"));
        m_lua.RegisterFunction("CSAPI_CtrExcelCellWriteByTag", this, GetType().GetMethod("ToLua_ExcelCellWriteByTag"));
        m_lua.RegisterFunction("CSAPI_CtrExcelCellsLocate", this, GetType().GetMethod("ToLua_ExcelCellsLocate"));
        m_lua.RegisterFunction("CSAPI_CtrExcelCellsClearTags", this, GetType().GetMethod("ToLua_ExcelCellsClearTags"));
        m_lua.RegisterFunction("CSAPI_CtrExcelCellWriteByPosXY", this, GetType().GetMethod("ToLua_ExcelCellWriteByPosXY"));

        m_lua.RegisterFunction("CSAPI_SetGameSystemToken", this, GetType().GetMethod("ToLua_SetGameSystemToken"));
        m_lua.RegisterFunction("CSAPI_GetGameSystemToken", this, GetType().GetMethod("ToLua_GetGameSystemToken"));
        m_lua.RegisterFunction("CSAPI_GetServerVersion", this, GetType().GetMethod("ToLua_GetServerVersion"));

        // Reloads a script into the room's script object; nothing happens when the room has none
        // loaded.
        m_lua.RegisterFunction("CSAPI_LoadScriptHotfix", this, GetType().GetMethod("ToLua_LoadScriptHotfix"));

        // perfetto
        m_lua.RegisterFunction("CSAPI_Perfetto_StartTracingSession", this, GetType().GetMethod("ToLua_Perfetto_StartTracingSession"));
        // The Perfetto wrappers swallow every exception, so a tracing call cannot stop a script.
        m_lua.RegisterFunction("CSAPI_Perfetto_StopTracingSession", this, GetType().GetMethod("ToLua_Perfetto_StopTracingSession"));
        m_lua.RegisterFunction("CSAPI_Perfetto_Event_Begin", this, GetType().GetMethod("ToLua_Perfetto_EVENT_BEGIN"));
        m_lua.RegisterFunction("CSAPI_Perfetto_Event_End", this, GetType().GetMethod("ToLua_Perfetto_EVENT_END"));

        // InfluxDB
        m_lua.RegisterFunction("CSAPI_InfluxDB_Insert", this, GetType().GetMethod("ToLua_InfluxDB_Insert"));
        m_lua.RegisterFunction("CSAPI_Find_MaxTimestampExcelPath", this, GetType().GetMethod("ToLua_Find_MaxTimestampExcelPath"));
        m_lua.RegisterFunction("CSAPI_WebQuery_SetResult", this, GetType().GetMethod("ToLua_WebQuery_SetResult"));
        // The MySQL calls only hand SQL to the sync service created below and return; each one
        // does nothing when that service is absent.
        m_lua.RegisterFunction("CSAPI_MySQL_Insert", this, GetType().GetMethod("ToLua_MySQL_Insert"));
        m_lua.RegisterFunction("CSAPI_MySQL_BatchInsert", this, GetType().GetMethod("ToLua_MySQL_BatchInsert"));
        m_lua.RegisterFunction("CSAPI_MySQL_InsertEncoded", this, GetType().GetMethod("ToLua_MySQL_InsertEncoded"));
        m_lua.RegisterFunction("CSAPI_MySQL_GetPendingCount", this, GetType().GetMethod("ToLua_MySQL_GetPendingCount"));
        m_lua.RegisterFunction("CSAPI_MySQL_SetBackupInfo", this, GetType().GetMethod("ToLua_MySQL_SetBackupInfo"));
        m_lua.RegisterFunction("CSAPI_MySQL_NotifyComplete", this, GetType().GetMethod("ToLua_MySQL_NotifyComplete"));

        // A new table on each Init, so ids registered before are no longer found.
        m_script_objects = new Dictionary<int, ScriptObject>();
        // The 15 second timeout covers every request sent through this client; a request that
        // takes longer fails and reaches the catch blocks of HttpGet or HttpPost, whose callback
        // then receives -1.
        m_httpClient = new HttpClient();
        m_httpClient.Timeout = TimeSpan.FromSeconds(15);

        // 后台持续连接/重试 InfluxDB（fire-and-forget）
        string url = "http://localhost:8086";
        // An empty configured token is replaced by a non-empty placeholder before the client is
        // built.
        string token = GameSystemManagerConfig.HmsToken;
        if ("".Equals(token)) token = "nothing";
        // A configured host replaces the local default; only the scheme is added, so the setting
        // has to carry any port number itself.
        if (!"".Equals(GameSystemManagerConfig.HmsIP))
            url = "http://" + GameSystemManagerConfig.HmsIP;
        // The reconnect loop is started once and not awaited; it runs for the life of the process
        // and checks the connection every three seconds.
        if (m_influxLoop == null) m_influxLoop = Task.Run(async () =>
        {
            while (true)
            {
                try
                {
                    // A missing client and a failed ping both lead to a rebuild.
                    bool needReconnect = m_influxClient == null || !await m_influxClient.PingAsync();
                    if (needReconnect)
                    {
                        Console.WriteLine("InfluxDB 连接已断开或未初始化。正在尝试重新连接...");
                        m_influxClient?.Dispose();
                        // The write API is cleared before the new client is created, so inserts
                        // that arrive during the reconnect are dropped instead of going to the
                        // disposed client.
                        m_InfluxDBwriteApi = null;
                        m_influxClient = new InfluxDBClient(url, token);
                        if (await m_influxClient.PingAsync())
                        {
                            // The write API is taken only after a successful ping, which keeps it
                            // null until the server answers.
                            m_InfluxDBwriteApi = m_influxClient.GetWriteApi();
                            Console.WriteLine("InfluxDB 重新连接成功！");
                        }
                        else
                        {
                            Console.WriteLine("创建新客户端后 Ping 失败。3 秒后重试...");
                            // A client that cannot ping is disposed at once, and the next pass
                            // starts again from a null client.
                            m_influxClient.Dispose();
                            m_influxClient = null;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("InfluxDB 连接任务出现严重错误: " + ex.Message + "。3 秒后重试...");
                    // Any exception in a pass puts all three fields back into the disconnected
                    // state; the loop itself keeps running.
                    m_influxClient?.Dispose();
                    m_influxClient = null;
                    m_InfluxDBwriteApi = null;
                }
                // The delay follows every pass, whether it connected, reconnected or did nothing.
                await Task.Delay(3000);
            }
        });

        // Init MySQL sync service
        m_mysqlSync = new MySqlSyncService();
        // The MySQL APIs depend on this service; they all skip their call while the field is null.
        m_mysqlSync.Init();

        // 2. Hook gloabl events
        NewGameService.CurrInstance.AddEvent(10014, new Action<ToScript_CreatePlayer_Event>(ToScript_CreatePlayer), true);
        NewGameService.CurrInstance.AddEvent(10015, new Action<ToScript_HeartBeat_Event>(ToScript_HeartBeat), true);
        NewGameService.CurrInstance.AddEvent(10016, new Action<ToScript_GMCommand_Event>(ToScript_GMCommand), true);
        NewGameService.CurrInstance.AddEvent(10017, new Action<ToScript_ReLogin_Event>(ToScript_ReLogin), true);
        NewGameService.CurrInstance.AddEvent(10018, new Action<ToScript_Common_Event>(ToScript_Common), true);

        // 3. Finally load overload lua file
        string lua_path_base64 = "function dostring(path)\n" +
            "-- dump file from Disk\n" +
            "-- local dir = CSAPI_Common_GetCurrentDirectory()..'\\\\Lua\\\\'\n" +
            "-- local fullpath = dir..path..'.lua'\n" +
            "-- dump file from DB\n" +
            "local fullpath = CSAPI_Common_DumpFileFromDB(path)\n" +
            "-- file to bytes\n" +
            "local rf = io.open(fullpath, 'rb')\n" +
            "local len = rf:seek('end')\n" +
            "if len == 0 then rf:close() return nil end\n" +
            "rf:seek('set', 0)\n" +
            "local bytes = rf:read(len)\n" +
            "-- bytes to func\n" +
            "local func = load(bytes)\n" +
            "-- close file\n" +
            "rf:close()\n" +
            "-- call it\n" +
            "return func()\n" +
            "end";
        // The chunk defines a global dostring(path): it asks CSAPI_Common_DumpFileFromDB to write
        // the stored file to disk, reads that file back as bytes, returns nil for an empty file,
        // and otherwise compiles the bytes with load and returns what the loaded chunk returns.
        // Each dump overwrites the same temporary file, so the file only ever holds the script of
        // the latest call.
        m_lua.DoString(lua_path_base64, "chunk");
    }

    // ***************************************
    // 管理 script对象
    public bool AddScriptObj(ScriptObject obj)
    {
        try
        {
            // Before Init there is no table, so registration answers false instead of throwing.
            if (m_script_objects == null)
            {
                return false;
            }
            // The key is GetHashCode, so two objects with equal hash codes cannot both be
            // registered; the second call returns false.
            if (m_script_objects.ContainsKey(obj.GetHashCode()))
            {
                return false;
            }
            m_script_objects.Add(obj.GetHashCode(), obj);
            return true;
        }
        catch (Exception e)
        {
            // Errors go to both the debug log and the trace and are reported as false.
            string exception = String.Format("AddScriptObj exception {0}", e.Message);
            Shell.LogError_Debug(LogType.Log_Other, 0, exception);
            Common._Trace(exception);
            return false;
        }
    }
    /// <summary>
    /// Removal uses the same GetHashCode key as AddScriptObj and returns false when the table is
    /// missing or the object was never added.
    /// </summary>
    public bool RemoveScriptObj(ScriptObject obj)
    {
        try
        {
            if (m_script_objects == null)
            {
                return false;
            }
            if (!m_script_objects.ContainsKey(obj.GetHashCode()))
            {
                return false;
            }

            return m_script_objects.Remove(obj.GetHashCode());
        }
        catch (Exception e)
        {
            string exception = String.Format("RemoveScriptObj exception {0}", e.Message);
            Shell.LogError_Debug(LogType.Log_Other, 0, exception);
            Common._Trace(exception);
            return false;
        }
    }

    // ***************************************
    // ScriptObject相关API
    public bool ToLua_ScriptMgr_IsExistScriptObj(int script_obj_id)
    {
        try
        {
            // script_obj_id is the GetHashCode value AddScriptObj used as the key.
            if (m_script_objects == null)
            {
                return false;
            }
            else
            {
                return m_script_objects.ContainsKey(script_obj_id);
            }
        }
        catch (Exception e)
        {
            Shell.LogWarning_Debug(LogType.Log_Other, 0, String.Format("ToLua ScriptMgr IsExistScriptObj error {0}", e));
            return false;
        }
    }
    /// <summary>
    /// Listening is idempotent: asking for an event already in the set returns true and changes
    /// nothing. Only key presence matters; DispatchEvent_Scene checks ContainsKey and never reads
    /// the stored value.
    /// </summary>
    public bool ToLua_ScriptMgr_ListenEvent(int script_obj_id, int event_id)
    {
        try
        {
            if (m_script_objects == null)
            {
                return false;
            }
            if (!ToLua_ScriptMgr_IsExistScriptObj(script_obj_id))
            {
                return false;
            }
            ScriptObject obj = m_script_objects[script_obj_id];
            if (obj.m_eventsToListen.ContainsKey(event_id))
            {
                return true;
            }
            obj.m_eventsToListen.Add(event_id, true);
            return true;
        }
        catch (Exception e)
        {
            Shell.LogWarning_Debug(LogType.Log_Other, 0, String.Format("ToLua ScriptMgr ListenEvent error {0}", e));
            return false;
        }
    }
    /// <summary>
    /// Unlike ListenEvent, removing an event that is not in the set returns false.
    /// </summary>
    public bool ToLua_ScriptMgr_UnListenEvent(int script_obj_id, int event_id)
    {
        try
        {
            if (m_script_objects == null)
            {
                return false;
            }
            if (!ToLua_ScriptMgr_IsExistScriptObj(script_obj_id))
            {
                return false;
            }
            ScriptObject obj = m_script_objects[script_obj_id];
            if (!obj.m_eventsToListen.ContainsKey(event_id))
            {
                return false;
            }
            obj.m_eventsToListen.Remove(event_id);
            return true;
        }
        catch (Exception e)
        {
            Shell.LogWarning_Debug(LogType.Log_Other, 0, String.Format("ToLua ScriptMgr UnListenEvent error {0}", e));
            return false;
        }
    }
    /// <summary>
    /// script_obj_id does not pick a receiver: the event is posted to the game service, and
    /// ToScript_Common later hands it to every script object listening for event_id and to the room
    /// script. True means the post was made, not that any handler ran.
    /// </summary>
    public bool ToLua_ScriptMgr_SendScriptEvent(int script_obj_id, int event_id, LuaTable pars)
    {
        try
        {
            // 在主线程内推送事件，分发给 脚本和引擎
            ToScript_Common_Event es = new ToScript_Common_Event();
            es.script_event_id = event_id;
            es.pars = pars;
            // The pars table travels inside the event object unchanged, so handlers receive the
            // same LuaTable the caller passed.
            NewGameService.CurrInstance.PostEvent(-1, es);
            return true;
        }
        catch (Exception e)
        {
            Shell.LogWarning_Debug(LogType.Log_Other, 0, String.Format("ToLua ScriptMgr SendScriptEvent error {0}", e));
            return false;
        }
    }

    /// <summary>
    /// Wraps Common.GetCurrTimeStamp(1); ToLua_ExcelSaveAs uses the same value to name its fallback
    /// file.
    /// </summary>
    public Int64 ToLua_ScriptMgr_TimeGetTime()
    {
        return Common.GetCurrTimeStamp(1);
    }

    /// <summary>
    /// The epoch is taken as a local wall-clock time, so the result counts local seconds since
    /// 1970: in a zone eight hours ahead of UTC it is 28800 above the Unix timestamp. The cast to
    /// UInt32 drops the fraction of a second.
    /// </summary>
    public UInt32 ToLua_ScriptMgr_GetTimeStampWithZone()
    {
        TimeSpan cha = (DateTime.Now - TimeZoneInfo.ConvertTime(new DateTime(1970, 1, 1), TimeZoneInfo.Local));
        //获取当前时区, 时间戳=本地时间-格林时间
        return (UInt32)cha.TotalSeconds;
    }
    /// <summary>
    /// Blocks the thread running the calling script for the given milliseconds; nothing else on
    /// that thread runs meanwhile.
    /// </summary>
    public void ToLua_ScriptMgr_Sleep(int millisecondsTimeout)
    {
        Thread.Sleep(millisecondsTimeout);
    }

    // ***************************************
    // Network相关API
    public bool ToLua_NetWork_SendS0Proto(UInt64 uid, int protoID, ByteBuffer body)
    {
        try
        {
            // The value is first matched as a uid and, failing that, as the user's hash, so
            // scripts may pass either; false means neither lookup found a user.
            User u = NewGameMgr.Instance.FindUser_ByUID(uid);
            if (u == null)
            {
                u = NewGameMgr.Instance.FindUser_ByHash((Int64)uid);
            }
            if (u == null)
            {
                return false;
            }
            NewGameMgr.Instance.SendS0Proto(u, protoID, body);
            return true;
        }
        catch (Exception e)
        {
            Shell.LogWarning_Debug(LogType.Log_Other, 0, String.Format("ToLua NetWork SendS0Proto error {0}", e));
            return false;
        }
    }
    /// <summary>
    /// Same two-step lookup as SendS0Proto; bodyLen and ackType are passed to NewGameMgr unchanged.
    /// </summary>
    public bool ToLua_NetWork_SendS1Proto(UInt64 uid, int protoID, UInt16 bodyLen, ByteBuffer body, int ackType)
    {
        try
        {
            User u = NewGameMgr.Instance.FindUser_ByUID(uid);
            if (u == null)
            {
                u = NewGameMgr.Instance.FindUser_ByHash((Int64)uid);
            }
            if (u == null)
            {
                return false;
            }
            NewGameMgr.Instance.SendS1Proto(u, protoID, bodyLen, body, ackType);
            return true;
        }
        catch (Exception e)
        {
            Shell.LogWarning_Debug(LogType.Log_Other, 0, String.Format("ToLua NetWork SendS1Proto error {0}", e));
            return false;
        }
    }

    /// <summary>
    /// The body is encoded once from the Lua table and the same buffer is sent to each uid. All ids
    /// are converted before the first send, so an entry that does not convert, such as the empty
    /// entry after the trailing comma in "101,202,", throws, is logged, and stops the whole
    /// broadcast.
    /// </summary>
    public void ToLua_NetWork_S0Broadcast(string users, int protoID, LuaTable body)
    {
        try
        {
            if (users.Length == 0) return;

            string[] us = users.Split(new char[] { ',' });
            if (us.Length == 0) return;

            // A null buffer from ProtoManager ends the call without a log line.
            ByteBuffer bb = ProtoManager.GetByteBuffer_Of_Proto(protoID, body);
            if (bb == null)
            {
                return;
            }
            UInt64[] uids = new UInt64[us.Length];
            for (int i = 0; i < us.Length; i++)
            {
                uids[i] = Convert.ToUInt64(us[i]);
            }
            for (int i = 0; i < uids.Length; i++)
            {
                // Uids that match no user are skipped quietly, because SendS0Proto returns false
                // for them and that result is ignored.
                ToLua_NetWork_SendS0Proto(uids[i], protoID, bb);
            }
        }
        catch (Exception e)
        {
            Shell.LogWarning_Debug(LogType.Log_Other, 0, String.Format("ToLua NetWork S0Broadcast error {0}", e));
        }
    }
    /// <summary>
    /// Same flow as S0Broadcast, with ackType added and the length taken from the encoded buffer.
    /// </summary>
    public void ToLua_NetWork_S1Broadcast(string users, int protoID, LuaTable body, int ackType)
    {
        try
        {
            if (users.Length == 0) return;

            string[] us = users.Split(new char[] { ',' });
            if (us.Length == 0) return;

            ByteBuffer bb = ProtoManager.GetByteBuffer_Of_Proto(protoID, body);
            if (bb == null)
            {
                return;
            }
            UInt64[] uids = new UInt64[us.Length];
            for (int i = 0; i < us.Length; i++)
            {
                uids[i] = Convert.ToUInt64(us[i]);
            }
            for (int i = 0; i < uids.Length; i++)
            {
                // The buffer length is cast to UInt16, so a buffer longer than 65535 bytes would
                // report its length modulo 65536.
                ToLua_NetWork_SendS1Proto(uids[i], protoID, (UInt16)bb.GetLength(), bb, ackType);
            }
        }
        catch (Exception e)
        {
            Shell.LogWarning_Debug(LogType.Log_Other, 0, String.Format("ToLua NetWork S1Broadcast error {0}", e));
        }
    }
    /// <summary>
    /// Same two-step lookup as the send methods; the user's network session is what
    /// NewGameMgr.KickUser receives.
    /// </summary>
    public bool ToLua_NetWork_Kick(UInt64 uid)
    {
        try
        {
            User u = NewGameMgr.Instance.FindUser_ByUID(uid);
            if (u == null)
            {
                u = NewGameMgr.Instance.FindUser_ByHash((Int64)uid);
            }
            if (u == null)
            {
                return false;
            }
            NewGameMgr.Instance.KickUser(u.m_network_session);
            return true;
        }
        catch (Exception e)
        {
            Shell.LogWarning_Debug(LogType.Log_Other, 0, String.Format("ToLua NetWork Kick error {0}", e));
            return false;
        }
    }

    // ***************************************
    // ByteBuffer相关API
    public ByteBuffer ToLua_ByteBuffer_New()
    {
        // Each call returns a new empty buffer that the script holds.
        return new ByteBuffer();
    }
    /// <summary>
    /// Rewinds the position so a buffer that was just written can be read from its start.
    /// </summary>
    public bool ToLua_ByteBuffer_ResetPos(ByteBuffer bb)
    {
        bb.resetPosition();
        return true;
    }
    public object ToLua_ByteBuffer_Read(ByteBuffer bb, int type)
    {
        try
        {
            // Zero and negative types yield 0 without touching the buffer.
            if (type <= 0)
            {
                return 0;
            }
            // The int is cast to the enum without a range check; a value matching none of the
            // named cases reaches the default branch, where the number itself is used as the
            // string length for ReadString.
            e_ByteBuffer_DataType dt = (e_ByteBuffer_DataType)type;
            switch (dt)
            {
                case e_ByteBuffer_DataType.ebd_sbyte:
                    {
                        return bb.ReadSByte();
                    }
                case e_ByteBuffer_DataType.ebd_byte:
                    {
                        return bb.ReadByte();
                    }
                case e_ByteBuffer_DataType.ebd_short:
                    {
                        return bb.ReadShort();
                    }
                case e_ByteBuffer_DataType.ebd_ushort:
                    {
                        return bb.ReadUShort();
                    }
                case e_ByteBuffer_DataType.ebd_int:
                    {
                        return bb.ReadInt();
                    }
                case e_ByteBuffer_DataType.ebd_uint:
                    {
                        return bb.ReadUInt();
                    }
                case e_ByteBuffer_DataType.ebd_long:
                    {
                        return bb.ReadLong();
                    }
                case e_ByteBuffer_DataType.ebd_ulong:
                    {
                        return bb.ReadULong();
                    }
                case e_ByteBuffer_DataType.ebd_float:
                    {
                        return bb.ReadFloat();
                    }
                case e_ByteBuffer_DataType.ebd_double:
                    {
                        return bb.ReadDouble();
                    }
                case e_ByteBuffer_DataType.ebd_string32:
                    {
                        return bb.ReadString(32);
                    }
                case e_ByteBuffer_DataType.ebd_string64:
                    {
                        return bb.ReadString(64);
                    }
                case e_ByteBuffer_DataType.ebd_string128:
                    {
                        return bb.ReadString(128);
                    }
                case e_ByteBuffer_DataType.ebd_string256:
                    {
                        return bb.ReadString(256);
                    }
                case e_ByteBuffer_DataType.ebd_string512:
                    {
                        return bb.ReadString(512);
                    }
                case e_ByteBuffer_DataType.ebd_string1024:
                    {
                        return bb.ReadString(1024);
                    }
                default:
                    {
                        return bb.ReadString(type);
                    }
            }
        }
        catch (Exception e)
        {
            Shell.LogWarning_Debug(LogType.Log_Other, 0, String.Format("ToLua ByteBuffer Read error {0}", e));
            // A failed read returns null here, while the typed readers below return 0 or an empty
            // string.
            return null;
        }
    }
    /// <summary>
    /// Each typed reader returns 0 on failure, which a script cannot tell apart from a real zero
    /// read from the buffer.
    /// </summary>
    public sbyte ToLua_ByteBuffer_Read_SByte(ByteBuffer bb)
    {
        try
        {
            return bb.ReadSByte();
        }
        catch (Exception e)
        {
            Shell.LogWarning_Debug(LogType.Log_Other, 0, String.Format("ToLua ByteBuffer Read Sbyte error {0}", e));
            return 0;
        }
    }
    public byte ToLua_ByteBuffer_Read_Byte(ByteBuffer bb)
    {
        try
        {
            return bb.ReadByte();
        }
        catch (Exception e)
        {
            Shell.LogWarning_Debug(LogType.Log_Other, 0, String.Format("ToLua ByteBuffer Read Byte error {0}", e));
            return 0;
        }
    }
    public Int16 ToLua_ByteBuffer_Read_Short(ByteBuffer bb)
    {
        try
        {
            return bb.ReadShort();
        }
        catch (Exception e)
        {
            Shell.LogWarning_Debug(LogType.Log_Other, 0, String.Format("ToLua ByteBuffer Read Short error {0}", e));
            return 0;
        }
    }
    public UInt16 ToLua_ByteBuffer_Read_UShort(ByteBuffer bb)
    {
        try
        {
            return bb.ReadUShort();
        }
        catch (Exception e)
        {
            Shell.LogWarning_Debug(LogType.Log_Other, 0, String.Format("ToLua ByteBuffer Read UShort error {0}", e));
            return 0;
        }
    }
    public int ToLua_ByteBuffer_Read_Int(ByteBuffer bb)
    {
        try
        {
            return bb.ReadInt();
        }
        catch (Exception e)
        {
            Shell.LogWarning_Debug(LogType.Log_Other, 0, String.Format("ToLua ByteBuffer Read Int error {0}", e));
            return 0;
        }
    }
    public UInt32 ToLua_ByteBuffer_Read_UInt(ByteBuffer bb)
    {
        try
        {
            return bb.ReadUInt();
        }
        catch (Exception e)
        {
            Shell.LogWarning_Debug(LogType.Log_Other, 0, String.Format("ToLua ByteBuffer Read UInt error {0}", e));
            return 0;
        }
    }
    public Int64 ToLua_ByteBuffer_Read_Long(ByteBuffer bb)
    {
        try
        {
            return bb.ReadLong();
        }
        catch (Exception e)
        {
            Shell.LogWarning_Debug(LogType.Log_Other, 0, String.Format("ToLua ByteBuffer Read Long error {0}", e));
            return 0;
        }
    }
    public UInt64 ToLua_ByteBuffer_Read_ULong(ByteBuffer bb)
    {
        try
        {
            return bb.ReadULong();
        }
        catch (Exception e)
        {
            Shell.LogWarning_Debug(LogType.Log_Other, 0, String.Format("ToLua ByteBuffer Read ULong error {0}", e));
            return 0;
        }
    }
    public float ToLua_ByteBuffer_Read_Float(ByteBuffer bb)
    {
        try
        {
            return bb.ReadFloat();
        }
        catch (Exception e)
        {
            Shell.LogWarning_Debug(LogType.Log_Other, 0, String.Format("ToLua ByteBuffer Read Float error {0}", e));
            return 0.0f;
        }
    }
    public double ToLua_ByteBuffer_Read_Double(ByteBuffer bb)
    {
        try
        {
            return bb.ReadDouble();
        }
        catch (Exception e)
        {
            Shell.LogWarning_Debug(LogType.Log_Other, 0, String.Format("ToLua ByteBuffer Read Double error {0}", e));
            return 0.0f;
        }
    }
    /// <summary>
    /// A failed read gives an empty string, the same as an empty string in the buffer.
    /// </summary>
    public string ToLua_ByteBuffer_Read_String(ByteBuffer bb, int len)
    {
        try
        {
            return bb.ReadString(len);
        }
        catch (Exception e)
        {
            Shell.LogWarning_Debug(LogType.Log_Other, 0, String.Format("ToLua ByteBuffer Read Double error {0}", e));
            return "";
        }
    }


    // 写
    public void ToLua_ByteBuffer_Write(ByteBuffer bb, int type, Object val)
    {
        try
        {
            // Same rule as Read: zero or negative types write nothing.
            if (type <= 0)
            {
                return;
            }
            e_ByteBuffer_DataType dt = (e_ByteBuffer_DataType)type;
            switch (dt)
            {
                case e_ByteBuffer_DataType.ebd_sbyte:
                    {
                        bb.WriteSByte((sbyte)Convert.ToDouble(val));
                        break;
                    }
                case e_ByteBuffer_DataType.ebd_byte:
                    {
                        bb.WriteByte((byte)Convert.ToDouble(val));
                        break;
                    }
                case e_ByteBuffer_DataType.ebd_short:
                    {
                        bb.WriteShort((Int16)Convert.ToDouble(val));
                        break;
                    }
                case e_ByteBuffer_DataType.ebd_ushort:
                    {
                        bb.WriteUShort((UInt16)Convert.ToDouble(val));
                        break;
                    }
                case e_ByteBuffer_DataType.ebd_int:
                    {
                        bb.WriteInt((int)Convert.ToDouble(val));
                        break;
                    }
                case e_ByteBuffer_DataType.ebd_uint:
                    {
                        bb.WriteUInt((UInt32)Convert.ToDouble(val));
                        break;
                    }
                case e_ByteBuffer_DataType.ebd_long:
                    {
                        bb.WriteLong((Int64)Convert.ToDouble(val));
                        break;
                    }
                case e_ByteBuffer_DataType.ebd_ulong:
                    {
                        bb.WriteULong((UInt64)Convert.ToDouble(val));
                        break;
                    }
                case e_ByteBuffer_DataType.ebd_float:
                    {
                        bb.WriteFloat((float)Convert.ToDouble(val));
                        break;
                    }
                case e_ByteBuffer_DataType.ebd_double:
                    {
                        bb.WriteDouble(Convert.ToDouble(val));
                        break;
                    }
                case e_ByteBuffer_DataType.ebd_string32:
                    {
                        // String types pass val.ToString() together with the fixed length for that
                        // type to WriteString.
                        bb.WriteString(val.ToString(), 32);
                        break;
                    }
                case e_ByteBuffer_DataType.ebd_string64:
                    {
                        bb.WriteString(val.ToString(), 64);
                        break;
                    }
                case e_ByteBuffer_DataType.ebd_string128:
                    {
                        bb.WriteString(val.ToString(), 128);
                        break;
                    }
                case e_ByteBuffer_DataType.ebd_string256:
                    {
                        bb.WriteString(val.ToString(), 256);
                        break;
                    }
                case e_ByteBuffer_DataType.ebd_string512:
                    {
                        bb.WriteString(val.ToString(), 512);
                        break;
                    }
                case e_ByteBuffer_DataType.ebd_string1024:
                    {
                        bb.WriteString(val.ToString(), 1024);
                        break;
                    }
                default:
                    {
                        // As in Read, a type matching no named case is used as the string length.
                        bb.WriteString(val.ToString(), type);
                        break;
                    }
            }
        }
        catch (Exception e)
        {
            Shell.LogWarning_Debug(LogType.Log_Other, 0, String.Format("ToLua ByteBuffer Write error {0}", e));
        }
    }
    /// <summary>
    /// The typed writers rely on NLua converting the Lua argument to the parameter type; ByteBuffer
    /// errors are logged and not reported to the script.
    /// </summary>
    public void ToLua_ByteBuffer_Write_SByte(ByteBuffer bb, sbyte val)
    {
        try
        {
            bb.WriteSByte(val);
        }
        catch (Exception e)
        {
            Shell.LogWarning_Debug(LogType.Log_Other, 0, String.Format("ToLua ByteBuffer Write Sbyte error {0}", e));
        }
    }
    public void ToLua_ByteBuffer_Write_Byte(ByteBuffer bb, byte val)
    {
        try
        {
            bb.WriteByte(val);
        }
        catch (Exception e)
        {
            Shell.LogWarning_Debug(LogType.Log_Other, 0, String.Format("ToLua ByteBuffer Write Byte error {0}", e));
        }
    }
    public void ToLua_ByteBuffer_Write_Short(ByteBuffer bb, Int16 val)
    {
        try
        {
            bb.WriteShort(val);
        }
        catch (Exception e)
        {
            Shell.LogWarning_Debug(LogType.Log_Other, 0, String.Format("ToLua ByteBuffer Write Short error {0}", e));
        }
    }
    public void ToLua_ByteBuffer_Write_UShort(ByteBuffer bb, UInt16 val)
    {
        try
        {
            bb.WriteUShort(val);
        }
        catch (Exception e)
        {
            Shell.LogWarning_Debug(LogType.Log_Other, 0, String.Format("ToLua ByteBuffer Write UShort error {0}", e));
        }
    }
    public void ToLua_ByteBuffer_Write_Int(ByteBuffer bb, int val)
    {
        try
        {
            bb.WriteInt(val);
        }
        catch (Exception e)
        {
            Shell.LogWarning_Debug(LogType.Log_Other, 0, String.Format("ToLua ByteBuffer Write Int error {0}", e));
        }
    }
    public void ToLua_ByteBuffer_Write_UInt(ByteBuffer bb, UInt32 val)
    {
        try
        {
            bb.WriteUInt(val);
        }
        catch (Exception e)
        {
            Shell.LogWarning_Debug(LogType.Log_Other, 0, String.Format("ToLua ByteBuffer Write UInt error {0}", e));
        }
    }
    public void ToLua_ByteBuffer_Write_Long(ByteBuffer bb, Int64 val)
    {
        try
        {
            bb.WriteLong(val);
        }
        catch (Exception e)
        {
            Shell.LogWarning_Debug(LogType.Log_Other, 0, String.Format("ToLua ByteBuffer Write Long error {0}", e));
        }
    }
    public void ToLua_ByteBuffer_Write_ULong(ByteBuffer bb, UInt64 val)
    {
        try
        {
            bb.WriteULong(val);
        }
        catch (Exception e)
        {
            Shell.LogWarning_Debug(LogType.Log_Other, 0, String.Format("ToLua ByteBuffer Write ULong error {0}", e));
        }
    }
    public void ToLua_ByteBuffer_Write_Float(ByteBuffer bb, float val)
    {
        try
        {
            bb.WriteFloat(val);
        }
        catch (Exception e)
        {
            Shell.LogWarning_Debug(LogType.Log_Other, 0, String.Format("ToLua ByteBuffer Write Float error {0}", e));
        }
    }
    public void ToLua_ByteBuffer_Write_Double(ByteBuffer bb, double val)
    {
        try
        {
            bb.WriteDouble(val);
        }
        catch (Exception e)
        {
            Shell.LogWarning_Debug(LogType.Log_Other, 0, String.Format("ToLua ByteBuffer Write Double error {0}", e));
        }
    }
    public void ToLua_ByteBuffer_Write_String(ByteBuffer bb, string val, int len)
    {
        try
        {
            bb.WriteString(val, len);
        }
        catch (Exception e)
        {
            Shell.LogWarning_Debug(LogType.Log_Other, 0, String.Format("ToLua ByteBuffer Write String error {0}", e));
        }
    }

    // ***************************************
    // Room相关API
    public void ToLua_Room_SetGameStateTime(int t1, int t2, int t3, int t4)
    {
        // The four values are stored in Common statics as given, with no check for zero or
        // negative values.
        Common.Room_CountDown_1 = t1;
        Common.Room_CountDown_2 = t2;
        Common.Room_CountDown_3 = t3;
        Common.Room_Battle = t4;
    }

    public void ToLua_Room_SetTeamMaxCount(int count)
    {
        // Counts of zero or below become 1; the cast to Byte then wraps anything above 255, so 300
        // is stored as 44.
        if (count <= 0)
        {
            count = 1;
        }
        Common.g_team_player_num = (Byte)count;
    }

    public int ToLua_Room_GetAllUserCount()
    {
        // Counts every user the room returns, across all teams.
        return Room.CurrInstance.GetUsers().Count;
    }

    public string ToLua_Room_GetAllUserUid()
    {
        // Each uid is followed by a comma, so two users give "101,202," and an empty room gives an
        // empty string; the trailing comma has to be dropped before the list goes to the broadcast
        // APIs.
        string tmp = "";
        List<User> users = Room.CurrInstance.GetUsers();
        for (int i = 0; i < users.Count; i++)
        {
            tmp += users[i].m_data.m_uid.ToString();
            tmp += ",";
        }
        return tmp;
    }
    public UInt64 ToLua_Room_GetUserUid(int index)
    {
        // The loop returns the element at the zero-based index; an index outside the list returns
        // 0, which cannot be told apart from a uid of 0.
        List<User> users = Room.CurrInstance.GetUsers();
        for (int i = 0; i < users.Count; i++)
        {
            if (i == index)
            {
                return users[i].m_data.m_uid;
            }
        }
        return 0;
    }
    public UInt32 ToLua_Room_GetUserTid(int index)
    {
        // Same positional lookup; 0 for an index out of range.
        List<User> users = Room.CurrInstance.GetUsers();
        for (int i = 0; i < users.Count; i++)
        {
            if (i == index)
            {
                return users[i].m_data.m_tid;
            }
        }
        return 0;
    }


    public int ToLua_Room_GetTeamUserCount(int teamid)
    {
        // teamid is cast to SByte, so values outside -128 to 127 wrap; for example 200 becomes
        // -56.
        return Room.CurrInstance.GetUser_ByTeamID((SByte)(teamid)).Count;
    }
    public UInt64 ToLua_Room_GetTeamUserUid(int teamid, int index)
    {
        // Positional lookup inside one team's list, zero-based, returning 0 when the index is out
        // of range.
        List<User> users = Room.CurrInstance.GetUser_ByTeamID((SByte)(teamid));
        for (int i = 0; i < users.Count; i++)
        {
            if (i == index)
            {
                return users[i].m_data.m_uid;
            }
        }
        return 0;
    }

    public UInt32 ToLua_Room_GetTeamUserTid(int teamid, int index)
    {
        List<User> users = Room.CurrInstance.GetUser_ByTeamID((SByte)(teamid));
        for (int i = 0; i < users.Count; i++)
        {
            if (i == index)
            {
                return users[i].m_data.m_tid;
            }
        }
        return 0;
    }

    /// <summary>
    /// An index outside the team list returns -1, which keeps it apart from a seat index of 0.
    /// </summary>
    public int ToLua_Room_GetTeamUserSeatIndex(int teamid, int index)
    {
        List<User> users = Room.CurrInstance.GetUser_ByTeamID((SByte)(teamid));
        for (int i = 0; i < users.Count; i++)
        {
            if (i == index)
            {
                return users[i].m_data.m_seat_index;
            }
        }
        return -1;
    }

    /// <summary>
    /// An index out of range returns 0, the same as a ready state of 0.
    /// </summary>
    public int ToLua_Room_GetTeamUserReadyState(int teamid, int index)
    {
        List<User> users = Room.CurrInstance.GetUser_ByTeamID((SByte)(teamid));
        for (int i = 0; i < users.Count; i++)
        {
            if (i == index)
            {
                return users[i].m_data.m_ready_state;
            }
        }
        return 0;
    }


    /// <summary>
    /// lua的脚本 重新进入房间
    /// </summary>
    /// <param name="uid"></param>
    public int ToLua_Room_LeaveScene(UInt64 uid)
    {
        // Returns 0 when the uid is unknown, -1 when Match refuses the leave, and 1 once re-entry
        // is scheduled; Room.Enter is handed to a NewGameMgr timer instead of being called here.
        User u = NewGameMgr.Instance.FindUser_ByUID(uid);
        if (null == u)
        {
            return 0;
        }
        if (!Match.CurrInstance.Leave(u))  // 脚本自己离开
        {
            return -1;
        }

        NewGameMgr.Instance.AddTimer(-1, 0.5f, 1, (int timerID, long callcount) =>
        {
            // 主动进入目标场景
            Room.CurrInstance.Enter(u);
            // The callback returns EATIMER_CONTINUE, the same code every timer callback in this
            // class returns.
            return (int)AITIMER_RETCODE.EATIMER_CONTINUE;
        });
        return 1;
    }

    // ***************************************
    // User相关API
    public string ToLua_User_GetAccount(UInt64 uid)
    {
        // The user getters use only the uid lookup, without the hash fallback the network APIs
        // have.
        User u = NewGameMgr.Instance.FindUser_ByUID(uid);
        if (null == u)
        {
            // An unknown uid yields the literal text "null", not a Lua nil.
            return Common.CSharpStr_to_LuaStr("null");
        }
        return Common.CSharpStr_to_LuaStr(u.m_data.m_account);
    }
    public string ToLua_User_GetNickName(UInt64 uid)
    {
        User u = NewGameMgr.Instance.FindUser_ByUID(uid);
        if (null == u)
        {
            return Common.CSharpStr_to_LuaStr("null");
        }
        return Common.CSharpStr_to_LuaStr(u.m_data.m_nickname);
    }

    public Int64 ToLua_User_GetLoginTime(UInt64 uid)
    {
        User u = NewGameMgr.Instance.FindUser_ByUID(uid);
        if (null == u)
        {
            // -1 marks an unknown uid here and for the location and seat getters, while tid and
            // ready state use 0.
            return -1;
        }
        return u.m_data.m_login_time;
    }
    public int ToLua_User_GetCurrLocation(UInt64 uid)
    {
        User u = NewGameMgr.Instance.FindUser_ByUID(uid);
        if (null == u)
        {
            return -1;
        }
        return (int)u.m_data.m_curr_location;
    }
    public int ToLua_User_GetLastLocation(UInt64 uid)
    {
        User u = NewGameMgr.Instance.FindUser_ByUID(uid);
        if (null == u)
        {
            return -1;
        }
        return (int)u.m_data.m_last_location;
    }

    public UInt32 ToLua_User_GetUserTid(UInt64 uid)
    {
        User u = NewGameMgr.Instance.FindUser_ByUID(uid);
        if (null == u)
        {
            return 0;
        }
        return u.m_data.m_tid;
    }
    public int ToLua_User_GetUserSeatIndex(UInt64 uid)
    {
        User u = NewGameMgr.Instance.FindUser_ByUID(uid);
        if (null == u)
        {
            return -1;
        }
        return u.m_data.m_seat_index;
    }
    public int ToLua_User_GetUserReadyState(UInt64 uid)
    {
        User u = NewGameMgr.Instance.FindUser_ByUID(uid);
        if (null == u)
        {
            return 0;
        }
        return u.m_data.m_ready_state;
    }

    // ***************************************
    // Common相关API
    public UInt64 ToLua_Common_BuildUID(string str)
    {
        // Wraps Common.BuildUID so scripts can turn a string into the numeric form that the
        // uid-taking APIs accept.
        return Common.BuildUID(str);
    }
    public string ToLua_Common_GetWifiName()
    {
        return Common.g_wifi_name;
    }
    public string ToLua_Common_GetWifiPassword()
    {
        return Common.g_wifi_password;
    }

    public void ToLua_Common_ScreenRecord(int type)
    {

    }
    /// <summary>
    /// str is Base64 of gb2312 bytes; after decoding, braces are swapped for square brackets, so
    /// "{hp}" is logged as "[hp]". The ints are cast straight to ConsoleColor, LogType and LogMode
    /// with no range check.
    /// </summary>
    public void ToLua_Common_Log(int color, int _logtype, int _subid, int _logmode_, string str)
    {
        try
        {
            // Base64解密
            byte[] decodebytes = Convert.FromBase64String(str);
            string decodestr = System.Text.Encoding.GetEncoding("gb2312").GetString(decodebytes);
            decodestr = decodestr.Replace('{', '[');
            decodestr = decodestr.Replace('}', ']');
            Shell.LogDispatcher((ConsoleColor)(color), (LogType)_logtype, _subid, (LogMode)_logmode_, decodestr);
        }
        catch (Exception e)
        {
            Shell.LogWarning_Debug(LogType.Log_Other, 0, String.Format("ToLua Common Log error {0}", e));
        }
    }
    /// <summary>
    /// Unlike Log, str is passed on without Base64 decoding and sc.log is left null; the room's
    /// remaining time is attached when a room exists, otherwise 0.
    /// </summary>
    public void ToLua_Common_Log_Pro(int color, int _logtype, int _subid, int _logmode, string str, int type = 1)
    {
        try
        {
            ServerLogNotify sc = new ServerLogNotify();
            sc.logmode = _logmode;
            sc.logType = _logtype;
            sc.subTypeId = _subid;
            sc.time = Room.CurrInstance == null ? 0 : Room.CurrInstance.m_timer_state.m_left_time;
            sc.log = null;
            sc.colorID = (byte)color;
            ToLogSvr_RecvLogEvent slm = new ToLogSvr_RecvLogEvent();
            slm.strLog = str;
            slm.proto = sc;
            slm.type = type;
            // LogSvr的唯一入口
            NewLogService.CurrInstance.PostEvent(2, slm);
        }
        catch (Exception e)
        {
            Shell.LogWarning_Debug(LogType.Log_Other, 0, String.Format("ToLua Common Log Pro error {0}", e));
        }
    }
    /// <summary>
    /// Only service ids 0, 1 and 2 are looked up; any other id returns 0, as if the queue were
    /// empty.
    /// </summary>
    public int ToLua_Common_GetEventCount(int SvrID)
    {
        BaseService svc = null;
        if (SvrID == 0)
        {
            svc = ServiceManager.GetService(0);
        }
        if (SvrID == 1)
        {
            svc = ServiceManager.GetService(1);
        }
        if (SvrID == 2)
        {
            svc = ServiceManager.GetService(2);
        }
        if (svc != null)
        {
            return svc.m_eventLoop.GetEventCount();
        }
        return 0;
    }

    /// <summary>
    /// Dumps the event loop of service 0, 1 or 2; other ids do nothing.
    /// </summary>
    public void ToLua_Common_EventDump(int SvrID)
    {
        BaseService svc = null;
        if (SvrID == 0)
        {
            svc = ServiceManager.GetService(0);
        }
        if (SvrID == 1)
        {
            svc = ServiceManager.GetService(1);
        }
        if (SvrID == 2)
        {
            svc = ServiceManager.GetService(2);
        }

        if (svc != null)
        {
            svc.m_eventLoop.Dump();
        }
    }

    /// <summary>
    /// Drains the chosen service's queue by taking events one at a time until the count reaches
    /// zero; the events taken are discarded, not handled.
    /// </summary>
    public void ToLua_Common_DelAllEvent(int SvrID)
    {
        BaseService svc = null;
        if (SvrID == 0)
        {
            svc = ServiceManager.GetService(0);
        }
        if (SvrID == 1)
        {
            svc = ServiceManager.GetService(1);
        }
        if (SvrID == 2)
        {
            svc = ServiceManager.GetService(2);
        }
        while (svc != null)
        {
            if (svc.m_eventLoop.GetEventCount() > 0)
            {
                svc.m_eventLoop.GetEvent();
            }
            else
            {
                svc = null;
            }
        }
    }

    /// <summary>
    /// The request runs on a pool task, so the call returns at once. The Lua callback receives
    /// (status, body) on a reply or (-1, message) on an exception, and it is handed to a NewGameMgr
    /// timer instead of being called from the pool thread.
    /// </summary>
    public void ToLua_Common_HttpGet(string url, LuaFunction callback)
    {
        _ = Task.Run(async () =>
        {
            try
            {
                var client = m_httpClient;
                var request = new HttpRequestMessage(HttpMethod.Get, url);
                string _gtok = GameSystemManagerConfig.GToken;
                // The token becomes the scheme of the Authorization header with no parameter, set
                // on this request only.
                if (_gtok != null && _gtok.Length > 0)
                {
                    request.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue(_gtok);
                }
                Shell.LogInfo_Debug(LogType.Log_Other, 0, String.Format("ToLua Common HttpGet step 1 {0}", url));
                var response = await client.SendAsync(request);
                Shell.LogInfo_Debug(LogType.Log_Other, 0, String.Format("ToLua Common HttpGet step 2 {0}", url));
                var content = await response.Content.ReadAsStringAsync();
                // A status other than 200 is logged, but the body is still passed to the callback
                // with that status.
                if (response.StatusCode != System.Net.HttpStatusCode.OK)
                {
                    Shell.LogError_Debug(LogType.Log_Other, 0, String.Format("ToLua Common HttpGet step 3 {0} {1}", response.StatusCode, url));
                }
                NewGameMgr.Instance.AddTimer(-1, 0.0f, 1, (int timerID, long callcount) =>
                {
                    if (callback != null)
                    {
                        callback.Call((int)response.StatusCode, Common.CSharpStr_to_LuaStr(content));
                    }
                    return (int)AITIMER_RETCODE.EATIMER_CONTINUE;
                });
            }
            catch (HttpRequestException e)
            {
                // The inner exception's message is preferred when there is one; both catch blocks
                // act the same, and a timeout ends in the general one.
                var msg = e.InnerException != null ? e.InnerException.Message : e.Message;
                Shell.LogWarning_Debug(LogType.Log_Other, 0, String.Format("ToLua Common HttpGet error {0} {1}", msg, url));
                NewGameMgr.Instance.AddTimer(-1, 0.0f, 1, (int timerID, long callcount) =>
                {
                    if (callback != null)
                    {
                        callback.Call((int)-1, Common.CSharpStr_to_LuaStr(msg));
                    }
                    return (int)AITIMER_RETCODE.EATIMER_CONTINUE;
                });
            }
            catch (Exception e)
            {
                var msg = e.InnerException != null ? e.InnerException.Message : e.Message;
                Shell.LogWarning_Debug(LogType.Log_Other, 0, String.Format("ToLua Common HttpGet error {0} {1}", msg, url));
                NewGameMgr.Instance.AddTimer(-1, 0.0f, 1, (int timerID, long callcount) =>
                {
                    if (callback != null)
                    {
                        callback.Call((int)-1, Common.CSharpStr_to_LuaStr(msg));
                    }
                    return (int)AITIMER_RETCODE.EATIMER_CONTINUE;
                });
            }
        });
    }
    /// <summary>
    /// Same task and callback scheme as HttpGet. When isBase64 is true the json is first decoded
    /// from Base64 as gb2312; either way it is sent as UTF-8 with content type application/json,
    /// and a bad Base64 string ends in the general catch, so the callback gets -1.
    /// </summary>
    public void ToLua_Common_HttpPost(string url, string json, bool isBase64, LuaFunction callback)
    {
        _ = Task.Run(async () =>
        {
            try
            {
                if (isBase64)
                {
                    byte[] decodebytes = Convert.FromBase64String(json);
                    json = System.Text.Encoding.GetEncoding("gb2312").GetString(decodebytes);
                }
                var client = m_httpClient;
                var content = new System.Net.Http.StringContent(json, System.Text.Encoding.UTF8, "application/json");
                var request = new HttpRequestMessage(HttpMethod.Post, url) { Content = content };
                string _gtok = GameSystemManagerConfig.GToken;
                if (_gtok != null && _gtok.Length > 0)
                {
                    request.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue(_gtok);
                }
                Shell.LogInfo_Debug(LogType.Log_Other, 0, String.Format("ToLua Common HttpPost step 1 {0}", url));
                var response = await client.SendAsync(request);
                Shell.LogInfo_Debug(LogType.Log_Other, 0, String.Format("ToLua Common HttpPost step 2 {0}", url));
                var ret = await response.Content.ReadAsStringAsync();
                if (response.StatusCode != System.Net.HttpStatusCode.OK)
                {
                    Shell.LogError_Debug(LogType.Log_Other, 0, String.Format("ToLua Common HttpPost step 3 {0} {1}", response.StatusCode, url));
                }
                NewGameMgr.Instance.AddTimer(-1, 0.0f, 1, (int timerID, long callcount) =>
                {
                    if (callback != null)
                    {
                        callback.Call((int)response.StatusCode, Common.CSharpStr_to_LuaStr(ret));
                    }
                    return (int)AITIMER_RETCODE.EATIMER_CONTINUE;
                });
            }
            catch (HttpRequestException e)
            {
                var msg = e.InnerException != null ? e.InnerException.Message : e.Message;
                Shell.LogWarning_Debug(LogType.Log_Other, 0, String.Format("ToLua Common HttpPost error {0} {1}", msg, url));
                NewGameMgr.Instance.AddTimer(-1, 0.0f, 1, (int timerID, long callcount) =>
                {
                    if (callback != null)
                    {
                        callback.Call((int)-1, Common.CSharpStr_to_LuaStr(msg));
                    }
                    return (int)AITIMER_RETCODE.EATIMER_CONTINUE;
                });
            }
            catch (Exception e)
            {
                var msg = e.InnerException != null ? e.InnerException.Message : e.Message;
                Shell.LogWarning_Debug(LogType.Log_Other, 0, String.Format("ToLua Common HttpPost error {0} {1}", msg, url));
                NewGameMgr.Instance.AddTimer(-1, 0.0f, 1, (int timerID, long callcount) =>
                {
                    if (callback != null)
                    {
                        callback.Call((int)-1, Common.CSharpStr_to_LuaStr(msg));
                    }
                    return (int)AITIMER_RETCODE.EATIMER_CONTINUE;
                });
            }
        });
    }
    /// <summary>
    /// The XML arrives as Base64 of gb2312 bytes. The declaration node is removed so it does not
    /// become a JSON property, the true argument omits the root element, and the @ and # prefixes
    /// are stripped afterwards: &lt;r a="1"&gt;&lt;b&gt;x&lt;/b&gt;&lt;/r&gt; becomes
    /// {"a":"1","b":"x"}. Any failure returns "{}".
    /// </summary>
    public string ToLua_Common_XmlToJson(string base64Xml)
    {
        try
        {
            byte[] decodebytes = Convert.FromBase64String(base64Xml);
            string xml = System.Text.Encoding.GetEncoding("gb2312").GetString(decodebytes);
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            XmlNode decl = doc.FirstChild;
            if (decl != null && decl.NodeType == XmlNodeType.XmlDeclaration)
                doc.RemoveChild(decl);
            string result = JsonConvert.SerializeXmlNode(doc, Newtonsoft.Json.Formatting.None, true);
            JToken token = JToken.Parse(result);
            StripNewtonsoftPrefixes(token);
            return Common.CSharpStr_to_LuaStr(token.ToString(Newtonsoft.Json.Formatting.None));
        }
        catch (Exception e)
        {
            string msg = e.InnerException != null ? e.InnerException.Message : e.Message;
            Shell.LogWarning_Debug(LogType.Log_Other, 0, String.Format("ToLua_Common_XmlToJson error: {0}", msg));
            return Common.CSharpStr_to_LuaStr("{}");
        }
    }
    private static void StripNewtonsoftPrefixes(JToken token)
    {
        if (token is JObject obj)
        {
            var props = new List<JProperty>(obj.Properties());
            foreach (var prop in props)
            {
                StripNewtonsoftPrefixes(prop.Value);
                var name = prop.Name;
                if (name.StartsWith("@") || name.StartsWith("#"))
                {
                    var clean = name.TrimStart('@', '#');
                    if (clean.Length > 0 && obj[clean] == null)
                        prop.Replace(new JProperty(clean, prop.Value));
                }
            }
        }
        else if (token is JArray arr)
        {
            foreach (var item in arr)
                StripNewtonsoftPrefixes(item);
        }
    }
    /// <summary>
    /// Decodes Base64 as gb2312, then applies HttpUtility.UrlEncode, which encodes as UTF-8 and
    /// turns spaces into '+'. There is no catch, so invalid Base64 surfaces as an exception in the
    /// script.
    /// </summary>
    public string ToLua_Common_UrlEncode(string val)
    {
        byte[] decodebytes = Convert.FromBase64String(val);
        val = System.Text.Encoding.GetEncoding("gb2312").GetString(decodebytes);
        val = System.Web.HttpUtility.UrlEncode(val);
        return Common.CSharpStr_to_LuaStr(val);
    }
    /// <summary>
    /// Same decoding, then UrlDecode, so "a+b%20c" becomes "a b c"; invalid Base64 is not caught
    /// here either.
    /// </summary>
    public string ToLua_Common_UrlDecode(string val)
    {
        byte[] decodebytes = Convert.FromBase64String(val);
        val = System.Text.Encoding.GetEncoding("gb2312").GetString(decodebytes);
        val = System.Web.HttpUtility.UrlDecode(val);
        return Common.CSharpStr_to_LuaStr(val);
    }
    public string ToLua_Common_GetMatchUrl()
    {
        return GameSystemManagerConfig.GSUrl;
    }
    public string ToLua_Common_GetSNCodeUrl()
    {
        return GameSystemManagerConfig.SNCodeUrl;
    }

    /// <summary>
    /// Returns the hash stored by the last DownloadAndExtractZip call that extracted a package.
    /// </summary>
    public string ToLua_Common_GetSNCodesMD5()
    {
        return m_sncodes_md5;
    }
    

    public string ToLua_Common_GetMatchToken()
    {
        return GameSystemManagerConfig.GToken;
    }
    public string ToLua_Common_GetPresentUrl()
    {
        return GameSystemManagerConfig.PSUrl;
    }
    public string ToLua_Common_GetCurrentDirectory()
    {
        // The process working directory, which is also where DumpFileFromDB writes its temporary
        // file.
        return Environment.CurrentDirectory;
    }
    /// <summary>
    /// Fills the caller's table from index 1 with full paths of matching files in that folder only,
    /// not subfolders, and returns the same table; entries beyond the new count that the table
    /// already held stay in place. On error the table comes back unchanged.
    /// </summary>
    public LuaTable ToLua_Common_GetFiles(string filepath, string searchPattern, LuaTable luaTable)
    {
        try
        {
            string[] matchingFiles = Directory.GetFiles(filepath, searchPattern, SearchOption.TopDirectoryOnly);
            int index = 1;
            foreach (string file in matchingFiles)
            {
                // fullpath filename
                luaTable[index++] = file;
            }
            return luaTable;
        }
        catch (Exception e)
        {
            Shell.LogWarning_Debug(LogType.Log_Other, 0, String.Format("ToLua Common GetFiles error {0}", e));
            return luaTable;
        }
    }
    public string ToLua_Common_DumpFileFromDB(string filepath)
    {
        try
        {
            // A missing file (null bytes) is written as an empty file, which the dostring helper
            // turns into nil instead of compiling. The fixed name in the working directory means
            // each call overwrites the last; "" is returned on failure.
            byte[] bytes = Common.DumpFileFromDB(filepath);
            if (bytes == null)
            {
                bytes = new byte[0];
            }
            File.WriteAllBytes("tmp.tmp", bytes);
            return "tmp.tmp";
        }
        catch (Exception e)
        {
            Shell.LogWarning_Debug(LogType.Log_Other, 0, String.Format("ToLua Common DumpFileFromDB error {0}", e));
            return "";
        }
    }
    public void ToLua_Common_CompressImage(string sfile, string dfile)
    {
        try
        {
            // Errors from Common.CompressImage are logged and not reported to the script.
            Common.CompressImage(sfile, dfile);
        }
        catch (Exception e)
        {
            Shell.LogWarning_Debug(LogType.Log_Other, 0, String.Format("ToLua Common CompressImage error {0}", e));
        }
    }
    public string ToLua_Common_FileToBase64(string sfile)
    {
        try
        {
            // Reads the whole file into memory before encoding; "" on any failure.
            return System.Convert.ToBase64String(File.ReadAllBytes(sfile));
        }
        catch (Exception e)
        {
            Shell.LogWarning_Debug(LogType.Log_Other, 0, String.Format("ToLua Common FileToBase64 error {0}", e));
            return "";
        }
    }

    /// <summary>
    /// Returns at once; the URL is decoded from Base64 as gb2312 inside the task. With the default
    /// retry of 3 the loop makes at most three attempts, since the post-decrement test passes for
    /// 3, 2 and 1. The outcome is only logged and nothing goes back to Lua.
    /// </summary>
    public void ToLua_Common_AsyncDownloadFile(string url, string dfile, int retry = 3)
    {
        _ = Task.Run(async () =>
        {
            try
            {
                byte[] decodebytes = Convert.FromBase64String(url);
                url = System.Text.Encoding.GetEncoding("gb2312").GetString(decodebytes);
                while (retry-- > 0)
                {
                    int threadId1 = Thread.CurrentThread.ManagedThreadId;
                    bool result = await NewGameMgr.Instance.m_http_handler.AsyncDownloadFile(url, dfile);
                    int threadId2 = Thread.CurrentThread.ManagedThreadId;
                    Shell.LogWarning_Debug(LogType.Log_Other, 0, String.Format($"outside async function ---> id1:{threadId1}, id2:{threadId2} retry:{retry} <---"));
                    if (result) break;
                }
            }
            catch (Exception e)
            {
                Shell.LogWarning_Debug(LogType.Log_Other, 0, String.Format("ToLua Common AsyncDownloadFile error {0}", e));
            }
        });
    }

    public void ToLua_Common_DownloadAndExtractZip(string url, string extractPath, int retry = 3)
    {
        // Does nothing unless SNCodeDown is enabled in the config.
        if (!GameSystemManagerConfig.SNCodeDown)
        {
            return;
        }

        _ = Task.Run(async () =>
        {
            try
            {
                // A url that is not valid Base64 is used as given, so both encoded and plain URLs
                // are accepted.
                string decodedUrl = url;
                try
                {
                    byte[] decodebytes = Convert.FromBase64String(url);
                    decodedUrl = System.Text.Encoding.GetEncoding("gb2312").GetString(decodebytes);
                }
                catch
                {
                    decodedUrl = url;
                }

                // The zip always goes to the same name in the temp folder, so two downloads
                // running at once share one file.
                string tempZipPath = Path.Combine(Path.GetTempPath(), "sncode_download.zip");

                int currentRetry = retry;
                bool downloadSuccess = false;

                // A retry of 0 or less makes no attempt and goes straight to the all-failed log.
                while (currentRetry > 0 && !downloadSuccess)
                {
                    currentRetry--;
                    // Each failed attempt logs how many attempts remain.
                    downloadSuccess = await NewGameMgr.Instance.m_http_handler.AsyncDownloadFileRaw(decodedUrl, tempZipPath);
                    if (!downloadSuccess)
                    {
                        Shell.LogWarning_Debug(LogType.Log_Other, 0, String.Format("Download failed, retry: {0}", currentRetry));
                    }
                }

                if (!downloadSuccess)
                {
                    Shell.LogError_Debug(LogType.Log_Other, 0, "Download SNCode all retries failed");
                    return;
                }

                // A reported success with no file on disk is logged as an error and changes
                // nothing else.
                if (File.Exists(tempZipPath))
                {
                    try
                    {
                        string newMd5 = Common.BuildMD5File(tempZipPath);
                        // An unchanged package is deleted without touching the extracted folder.
                        if (newMd5 == m_sncodes_md5)
                        {
                            File.Delete(tempZipPath);
                            return;
                        }
                        // The hash is stored only after extraction, so if extraction throws, a
                        // later download with the same content is extracted again.
                        // The old folder is deleted as a whole, so files missing from the new
                        // package do not remain.
                        if (Directory.Exists(extractPath))
                        {
                            Directory.Delete(extractPath, true);
                        }
                        ExtractZipWithinFolder(tempZipPath, extractPath);
                        m_sncodes_md5 = newMd5;
                        Shell.LogSuc_Debug(LogType.Log_Other, 0, "SNCode MD5 updated: " + m_sncodes_md5);
                        Shell.LogSuc_Debug(LogType.Log_Other, 0, String.Format("Extract success to: {0}", extractPath));
                        File.Delete(tempZipPath);
                        // Runs after the temp zip is deleted; it only reports whether the folder
                        // exists.
                        UpdateSNCodesToTarget(extractPath);
                    }
                    catch (Exception e)
                    {
                        Shell.LogError_Debug(LogType.Log_Other, 0, String.Format("Extract failed: {0}", e.Message));
                    }
                }
                else
                {
                    Shell.LogError_Debug(LogType.Log_Other, 0, "Downloaded SNCode file not found");
                }
            }
            catch (Exception e)
            {
                Shell.LogError_Debug(LogType.Log_Other, 0, String.Format("DownloadAndExtractZip error: {0}", e.Message));
            }
        });
    }

    /// <summary>
    /// Entries are resolved against the full base path, and the prefix ends with a separator so
    /// that a base of "C:\sn" does not accept "C:\sn2\x". An entry resolving outside the base
    /// throws IOException, leaving entries written before it in place. An empty extractPath means
    /// the working directory.
    /// </summary>
    private static void ExtractZipWithinFolder(string zipPath, string extractPath)
    {
        string baseDir = Path.GetFullPath(string.IsNullOrEmpty(extractPath) ? "." : extractPath);
        string basePrefix = baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()) ? baseDir : baseDir + Path.DirectorySeparatorChar;
        Directory.CreateDirectory(baseDir);
        using (ZipFile zip = new ZipFile(zipPath))
        {
            foreach (ZipEntry entry in zip)
            {
                string target = Path.GetFullPath(Path.Combine(baseDir, entry.Name));
                if (!target.StartsWith(basePrefix, StringComparison.OrdinalIgnoreCase))
                {
                    throw new IOException("Zip entry outside extract folder: " + entry.Name);
                }
                if (entry.IsDirectory)
                {
                    Directory.CreateDirectory(target);
                    continue;
                }
                // Entries that are neither directories nor files are skipped; file entries
                // overwrite existing files through File.Create.
                if (!entry.IsFile)
                {
                    continue;
                }
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                using (Stream input = zip.GetInputStream(entry))
                using (FileStream output = File.Create(target))
                {
                    input.CopyTo(output);
                }
            }
        }
    }

    /// <summary>
    /// Path.Combine returns targetDir unchanged when it is absolute and otherwise places it under
    /// the working directory; the method only logs whether that folder exists and moves nothing.
    /// </summary>
    private void UpdateSNCodesToTarget(string targetDir)
    {
        try
        {
            string sourceSNCodesDir = Path.Combine(Environment.CurrentDirectory, targetDir);
            if (Directory.Exists(sourceSNCodesDir))
            {
                Shell.LogSuc_Debug(LogType.Log_Other, 0, "SN codes updated successfully from " + sourceSNCodesDir);
            }
            else
            {
                Shell.LogWarning_Debug(LogType.Log_Other, 0, "Source directory does not exist: " + sourceSNCodesDir);
            }
        }
        catch (Exception e)
        {
            Shell.LogWarning_Debug(LogType.Log_Other, 0, "Error updating SN codes: " + e.Message);
        }
    }

    public void ToLua_Common_SetCurrMatchInfo(string str1, string str2)
    {
        try
        {
            // Both strings are decoded before either field is assigned, so a bad second string
            // leaves both old values in place.
            byte[] decodebytes = Convert.FromBase64String(str1);
            byte[] decodebytes2 = Convert.FromBase64String(str2);
            string decodestr = System.Text.Encoding.GetEncoding("gb2312").GetString(decodebytes);
            string decodestr2 = System.Text.Encoding.GetEncoding("gb2312").GetString(decodebytes2);
            Common.g_curr_division1 = decodestr;
            Common.g_curr_division2 = decodestr2;
        }
        catch (Exception e)
        {
            Shell.LogWarning_Debug(LogType.Log_Other, 0, String.Format("ToLua Common SetCurrMatchInfo error {0}", e));
        }
    }
    /// <summary>
    /// ProtoManager changes the local copy through ref and that copy is returned; 0 on error, which
    /// is also a valid result.
    /// </summary>
    public byte ToLua_Common_SetBitValue(byte srcValue, byte setValue, byte bitIndex, byte bitLen)
    {
        try
        {
            ProtoManager.SetBitValue(ref srcValue, setValue, bitIndex, bitLen);
            return srcValue;
        }
        catch (Exception e)
        {
            Shell.LogWarning_Debug(LogType.Log_Other, 0, String.Format("ToLua Common SetBitValue error {0}", e));
            return 0;
        }
    }

    public byte ToLua_Common_GetBitValue(byte srcValue, byte bitIndex, byte bitLen)
    {
        try
        {
            return ProtoManager.GetBitValue(srcValue, bitIndex, bitLen);
        }
        catch (Exception e)
        {
            Shell.LogWarning_Debug(LogType.Log_Other, 0, String.Format("ToLua Common GetBitValue error {0}", e));
            return 0;
        }
    }
    public Int32 ToLua_Common_GetQps()
    {
        // Returns Common's received-packet counter as it stands; the sent-packet counter below is
        // read the same way.
        return Common.g_recv_packets_count;
    }
    public Int32 ToLua_Common_GetRps()
    {
        return Common.g_send_packets_count;
    }

    /// <summary>
    /// Removing then adding overwrites an existing key; values are strings held in a Common table
    /// that every script shares.
    /// </summary>
    public void ToLua_Common_Global_Set(string key, string val)
    {
        if (Common.g_lua_super_global_vals.ContainsKey(key))
        {
            Common.g_lua_super_global_vals.Remove(key);
        }
        Common.g_lua_super_global_vals.Add(key, val);
    }

    public string ToLua_Common_Global_Get(string key)
    {
        // A missing key yields the string "0", not nil.
        if (Common.g_lua_super_global_vals.ContainsKey(key))
        {
            return Common.g_lua_super_global_vals[key];
        }
        return "0";
    }

    /// <summary>
    /// Keys are matched with Contains, not as a prefix, so "hp" updates both "hp_1" and "max_hp".
    /// Only existing keys change and none are created. Keys are gathered first because assigning
    /// through the indexer while enumerating Keys throws InvalidOperationException.
    /// </summary>
    public void ToLua_Common_Global_Set_By_Prefix(string keyPrefixName, string targetValue)
    {
        List<string> keysToUpdate = new List<string>();

        foreach (string key in Common.g_lua_super_global_vals.Keys)
        {
            if (key.Contains(keyPrefixName))
            {
                keysToUpdate.Add(key);
            }
        }

        foreach (string key in keysToUpdate)
        {
            Common.g_lua_super_global_vals[key] = targetValue;
        }
    }

    /// <summary>
    /// 攻击者置信度检测 - 供Lua调用
    /// </summary>
    /// <param name="value1">受伤位置 {x, y, z, timestamp}</param>
    /// <param name="value2">攻击射线 {x, y, z, yaw, pitch, speed, timestamp}</param>
    /// <returns>置信度结果</returns>
    public AttackerWeightData ToLua_Common_DetectAttacker(LuaTable value1, LuaTable value2)
    {
        // A missing table field reads as null, which Convert turns into 0, so an absent "speed"
        // silently becomes 0. The second table's yaw and pitch fill gunYaw and gunPitch. Distance
        // weighting runs before angle weighting, both writing into the same result through ref,
        // and only its weight is returned; any exception gives the default weight.
        try
        {
            // 解析 DamageSrcData
            DamageSrcData damageSrc = new DamageSrcData
            {
                timeStamp = Convert.ToUInt64(value1["timestamp"]),
                x = Convert.ToSingle(value1["x"]),
                y = Convert.ToSingle(value1["y"]),
                z = Convert.ToSingle(value1["z"])
            };

            // 解析 AttackResult
            AttackResult attackRes = new AttackResult();
            attackRes.src.timeStamp = Convert.ToUInt64(value2["timestamp"]);
            attackRes.src.x = Convert.ToSingle(value2["x"]);
            attackRes.src.y = Convert.ToSingle(value2["y"]);
            attackRes.src.z = Convert.ToSingle(value2["z"]);
            attackRes.src.speed = Convert.ToSingle(value2["speed"]);
            attackRes.src.gunYaw = Convert.ToSingle(value2["yaw"]);
            attackRes.src.gunPitch = Convert.ToSingle(value2["pitch"]);

            // 执行核心检测逻辑
            DetectAttacker.WeightFunc_Distance(damageSrc, ref attackRes);
            DetectAttacker.WeightFunc_Angle(damageSrc, ref attackRes);

            // 返回置信度结果
            return attackRes.weight;
        }
        catch (Exception e)
        {
            String exception = String.Format("ToLua Common ProcessAttack exception {0}", e.Message);
            Shell.LogError_Debug(LogType.Log_Other, 0, exception);
            Common._Trace(exception);
            return default(AttackerWeightData);
        }
    }

    // ***************************************
    // 批量命中检测相关API
    public LuaTable ToLua_Common_BatchHitDetect(LuaTable dmgTable, LuaTable attackPool, int targetTeamId, int bulletType, float yawOffset)
    {
        // Returns null when no pool entry qualifies or no match is found, otherwise a new Lua
        // table with the chosen key and its scores. yawOffset is subtracted from every fired yaw
        // before scoring, and bulletType goes to the model unchanged.
        try
        {
            // 解析受击位置
            DamageSrcData damageSrc = new DamageSrcData
            {
                timeStamp = Convert.ToUInt64(dmgTable["timestamp"]),
                x = Convert.ToSingle(dmgTable["x"]),
                y = Convert.ToSingle(dmgTable["y"]),
                z = Convert.ToSingle(dmgTable["z"])
            };

            // 遍历攻击池，筛选符合条件的候选者
            List<object> keys = new List<object>();
            // Keys are copied out first; the pool is read again by key in the later steps.
            foreach (object key in attackPool.Keys)
            {
                keys.Add(key);
            }

            List<object> candidateKeys = new List<object>();
            List<ulong> candidateFireSeqs = new List<ulong>();
            HashSet<string> candidateAttackerUids = new HashSet<string>();
            foreach (object key in keys)
            {
                // An entry qualifies only if it is a table, its team id equals targetTeamId and it
                // holds a fire-request table; its fire timestamp and shooter uid are recorded in
                // the same order as its key. A missing uid becomes an empty string through
                // Convert.ToString, so all missing uids count as one.
                LuaTable atkData = attackPool[key] as LuaTable;
                if (atkData == null) continue;

                int atkTeamId = Convert.ToInt32(atkData["_teamid_"]);
                if (atkTeamId != targetTeamId) continue;

                LuaTable fireReq = atkData["_fire_req_"] as LuaTable;
                if (fireReq == null) continue;

                candidateKeys.Add(key);
                candidateFireSeqs.Add(Convert.ToUInt64(fireReq["timeStamp"]));
                candidateAttackerUids.Add(Convert.ToString(atkData["_attacker_uid_"]));
            }

            if (candidateKeys.Count == 0)
                return null;

            // 短路优化：只有一个候选攻击者时，直接返回最早开火的候选结果
            // 仍保留所有计算，只是跳过权重比较循环
            if (candidateAttackerUids.Count == 1)
            {
                // When every candidate has the same uid, only the earliest fire timestamp is
                // scored: timestamps 120, 95, 95 pick the second entry, since the strict
                // comparison keeps the first of equal values. The result carries detectType 4 and
                // the full candidate count, and BatchDetect is not called.
                int earliestIdx = 0;
                ulong earliestFireSeq = candidateFireSeqs[0];
                for (int ei = 1; ei < candidateFireSeqs.Count; ei++)
                {
                    if (candidateFireSeqs[ei] < earliestFireSeq)
                    {
                        earliestFireSeq = candidateFireSeqs[ei];
                        earliestIdx = ei;
                    }
                }
                object earliestKey = candidateKeys[earliestIdx];
                string earliestKeyStr = Convert.ToString(earliestKey);
                // The pool is read again by key, so these null checks repeat those made while
                // filtering.
                LuaTable earliestAtkData = attackPool[earliestKey] as LuaTable;
                if (earliestAtkData == null)
                    return null;
                LuaTable earliestFireReq = earliestAtkData["_fire_req_"] as LuaTable;
                if (earliestFireReq == null)
                    return null;

                int earliestAttackerTid = Convert.ToInt32(earliestAtkData["_attacker_tid_"]);
                AttackSrcData earliestAttackSrc = new AttackSrcData
                {
                    timeStamp = Convert.ToUInt64(earliestFireReq["timeStamp"]),
                    x = Convert.ToSingle(earliestAtkData["_x_"]),
                    y = Convert.ToSingle(earliestAtkData["_y_"]),
                    z = Convert.ToSingle(earliestAtkData["_z_"]),
                    speed = Convert.ToSingle(earliestFireReq["speed"]),
                    gunYaw = Convert.ToSingle(earliestFireReq["yaw"]) - yawOffset,
                    gunPitch = Convert.ToSingle(earliestFireReq["pitch"])
                };

                HitDetectModel.CandidateResult singleAttackerResult = HitDetectModel.EvaluateCandidate(damageSrc, earliestAttackSrc, earliestKeyStr, earliestAttackerTid, bulletType);
                string singleAttackerUid = "";
                // The set holds exactly one uid here; the loop only takes it out.
                foreach (string uid in candidateAttackerUids)
                {
                    singleAttackerUid = uid;
                    break;
                }

                // A fresh table is created in the current Lua state so the result can be returned
                // as a LuaTable.
                LuaTable singleResultTable = (LuaTable)m_lua.DoString("return {}", "chunk")[0];
                singleResultTable["key"] = earliestKeyStr;
                singleResultTable["yawDistance"] = singleAttackerResult.YawDistance;
                singleResultTable["pitchDistance"] = singleAttackerResult.PitchDistance;
                singleResultTable["angle"] = singleAttackerResult.Angle;
                singleResultTable["bulletDistance"] = singleAttackerResult.BulletDistance;
                singleResultTable["robotDistance"] = singleAttackerResult.RobotDistance;
                singleResultTable["fromNewModel"] = singleAttackerResult.PassedNewModel;
                singleResultTable["attackerTid"] = earliestAttackerTid;
                singleResultTable["sectorScore"] = singleAttackerResult.SectorScore;
                singleResultTable["yawDistanceScore"] = singleAttackerResult.YawDistanceScore;
                singleResultTable["shiftAngleStandard"] = singleAttackerResult.ShiftAngleStandard;
                singleResultTable["detectType"] = 4;
                // detectDetail is JSON built by hand: numbers are rounded to two decimals and
                // formatted with the invariant culture, so the decimal separator is a dot on every
                // server locale, and the doubled braces in the format string produce literal
                // braces.
                singleResultTable["detectDetail"] = String.Format(
                    "{{\"matchedIdx\":0,\"detectType\":4,\"candidateCount\":{0},\"singleAttacker\":\"{1}\",\"yawDist\":{2},\"angle\":{3},\"bulletDist\":{4},\"robotDist\":{5},\"nm_pass\":{6},\"nm_angDiff\":{7},\"nm_angTol\":{8}}}",
                    candidateKeys.Count, singleAttackerUid,
                    Math.Round(singleAttackerResult.YawDistance, 2).ToString(CultureInfo.InvariantCulture),
                    Math.Round(singleAttackerResult.Angle, 2).ToString(CultureInfo.InvariantCulture),
                    Math.Round(singleAttackerResult.BulletDistance, 2).ToString(CultureInfo.InvariantCulture),
                    Math.Round(singleAttackerResult.RobotDistance, 2).ToString(CultureInfo.InvariantCulture),
                    singleAttackerResult.PassedNewModel ? "true" : "false",
                    Math.Round(singleAttackerResult.NewModelAngleDiff, 2).ToString(CultureInfo.InvariantCulture),
                    Math.Round(singleAttackerResult.NewModelAngleTolerance, 2).ToString(CultureInfo.InvariantCulture));

                return singleResultTable;
            }

            // 多候选路径：解析每个候选者的攻击射线并收集，然后批量调用C#扫描
            List<HitDetectModel.CandidateResult> candidateResults = new List<HitDetectModel.CandidateResult>();

            // Every candidate is scored on its own first; BatchDetect then chooses among those
            // scores.
            for (int i = 0; i < candidateKeys.Count; i++)
            {
                object key = candidateKeys[i];
                string keyStr = Convert.ToString(key);
                LuaTable atkData = attackPool[key] as LuaTable;
                if (atkData == null) continue;

                LuaTable fireReq = atkData["_fire_req_"] as LuaTable;
                if (fireReq == null) continue;

                AttackSrcData attackSrc = new AttackSrcData
                {
                    timeStamp = Convert.ToUInt64(fireReq["timeStamp"]),
                    x = Convert.ToSingle(atkData["_x_"]),
                    y = Convert.ToSingle(atkData["_y_"]),
                    z = Convert.ToSingle(atkData["_z_"]),
                    speed = Convert.ToSingle(fireReq["speed"]),
                    gunYaw = Convert.ToSingle(fireReq["yaw"]) - yawOffset,
                    gunPitch = Convert.ToSingle(fireReq["pitch"])
                };

                int attackerTid = Convert.ToInt32(atkData["_attacker_tid_"]);

                HitDetectModel.CandidateResult candidateResult = HitDetectModel.EvaluateCandidate(damageSrc, attackSrc, keyStr, attackerTid, bulletType);
                candidateResults.Add(candidateResult);
            }

            // Null when every candidate was skipped while scoring.
            if (candidateResults.Count == 0)
                return null;

            // BatchDetect gets the damage point, all scored candidates and bulletType; Found false
            // becomes a null return.
            HitDetectModel.BatchDetectResult batchResult = HitDetectModel.BatchDetect(damageSrc, candidateResults.ToArray(), bulletType);
            if (!batchResult.Found)
                return null;

            // Unlike the single-uid path, detectType and detectDetail come from BatchDetect, and a
            // null detail becomes an empty string.
            LuaTable resultTable = (LuaTable)m_lua.DoString("return {}", "chunk")[0];
            resultTable["key"] = batchResult.MatchedKey;
            resultTable["yawDistance"] = batchResult.YawDistance;
            resultTable["pitchDistance"] = batchResult.PitchDistance;
            resultTable["angle"] = batchResult.Angle;
            resultTable["bulletDistance"] = batchResult.BulletDistance;
            resultTable["robotDistance"] = batchResult.RobotDistance;
            resultTable["fromNewModel"] = batchResult.FromNewModel;
            resultTable["attackerTid"] = batchResult.AttackerTid;
            resultTable["sectorScore"] = batchResult.SectorScore;
            resultTable["yawDistanceScore"] = batchResult.YawDistanceScore;
            resultTable["shiftAngleStandard"] = batchResult.ShiftAngleStandard;
            resultTable["detectType"] = batchResult.DetectType;
            resultTable["detectDetail"] = batchResult.DetectDetail ?? "";

            return resultTable;
        }
        catch (Exception e)
        {
            // Any exception, such as a field that cannot convert, is logged with its stack trace
            // and returns null, the same value as no match.
            String exception = String.Format("ToLua_Common_BatchHitDetect exception: {0}\n{1}", e.Message, e.StackTrace);
            Shell.LogError_Debug(LogType.Log_Other, 0, exception);
            Common._Trace(exception);
            return null;
        }
    }

    // ***************************************
    // Redis相关API
    public void ToLua_Redis_Publish(string channel_name, string data)
    {
        // Publish and Set are posted to the game service with target 0 and return before Redis is
        // touched.
        ToGateSvr_RedisPublishEvent grpe = new ToGateSvr_RedisPublishEvent();
        grpe.channel_name = channel_name;
        grpe.data = data;
        NewGameService.CurrInstance.PostEvent(0, grpe);
    }
    public void ToLua_Redis_Subscribe(string channel_name, LuaFunction callback)
    {
        // Subscribe and Get skip the event queue and call the gate handler directly; results come
        // back through the Lua callback.
        NewGateMgr.Instance.m_network_handler.RedisSubscribe(channel_name, callback);
    }
    public void ToLua_Redis_Set(string key, string val)
    {
        ToGateSvr_RedisSetEvent grse = new ToGateSvr_RedisSetEvent();
        grse.key = key;
        grse.val = val;
        NewGameService.CurrInstance.PostEvent(0, grse);
    }
    public void ToLua_Redis_Get(string key, LuaFunction callback)
    {
        NewGateMgr.Instance.m_network_handler.RedisGet(key, callback);
    }

    // ***************************************
    // 测试专用API
    public void ToLua_Test(LuaFunction func, LuaTable vals = null, string str = null)
    {
        // Calls func with a fixed string; only func is used.
        if (func != null)
        {
            func.Call("1234567890abcdefg");
        }
    }

    public void ToLua_MkDir(string dir, bool isBase64)
    {
        try
        {
            // CreateDirectory also creates missing parent folders and does nothing when the folder
            // already exists. On failure the log shows dir as it was at that point, still encoded
            // if decoding failed.
            if (isBase64)
            {
                dir = EncodeFromBase64(dir);
            }
            Directory.CreateDirectory(dir);
        }
        catch (Exception e)
        {
            Shell.LogError_Game(LogType.Log_Other, 0, "目录：" + dir + " isbase64:" + isBase64 + " e:" + e.Message);
            return;
        }
    }
    public void ToLua_CopyFile(string srcFilePath, string dstFilePath)
    {
        // No catch and no overwrite: an existing target throws out of the call to the script.
        File.Copy(srcFilePath, dstFilePath);
    }

    public void ToLua_CopyFile_Base64(string srcFilePath, string dstFilePath,bool isCover)
    {
        try
        {
            // Both paths are Base64 gb2312 text; isCover lets the copy replace an existing target.
            srcFilePath = EncodeFromBase64(srcFilePath);
            dstFilePath = EncodeFromBase64(dstFilePath);
            File.Copy(srcFilePath, dstFilePath, isCover);
        }
        catch (Exception e)
        {
            Shell.LogError_Game(LogType.Log_Other, 0, "ToLua_CopyFile_Base64 e:" + e.Message + " src:" + srcFilePath + "dst:" + dstFilePath);
            return;
        }
    }

    // ***************************************
    // 多线程相关API
    // Thread
    public int ToLua_GetThreadId()
    {
        // ManagedThreadId of whatever thread is running the script call.
        return Thread.CurrentThread.ManagedThreadId;
    }
    public void ToLua_SetSleepFactor(int factor)
    {
        // Factors of zero or below are stored as 1.
        if (factor <= 0) factor = 1;
        Common.g_sleep_factor = factor;
    }

    // ***************************************
    // 脚本事件触发函数
    public void DispatchPacket_Scene(object pars)
    {
        // Every registered object receives the packet, without the listen-set filter used for
        // events.
        if (m_script_objects == null)
        {
            return;
        }
        foreach (KeyValuePair<int, ScriptObject> entry in m_script_objects)
        {
            entry.Value.Scene_ProcessPaacket(new object[] { pars });
        }
    }
    /// <summary>
    /// Only objects whose listen set holds event_id are called, in dictionary order; handlers must
    /// not add or remove script objects during the loop, since changing the dictionary inside
    /// foreach throws InvalidOperationException.
    /// </summary>
    public void DispatchEvent_Scene(int event_id, object pars)
    {
        if (m_script_objects == null)
        {
            return;
        }
        foreach (KeyValuePair<int, ScriptObject> entry in m_script_objects)
        {
            ScriptObject scriptObject = entry.Value;
            if (scriptObject.m_eventsToListen.ContainsKey(event_id))
            {
                scriptObject.Scene_ProcessEvent(new object[] { event_id, pars });
            }
        }
    }

    // ***************************************
    // 引擎事件转发给脚本
    public void ToScript_CreatePlayer(ToScript_CreatePlayer_Event ev)
    {
        if (ev == null)
        {
            return;
        }
        // The event's user fields are copied into an anonymous object; strings go through
        // CSharpStr_to_LuaStr like other text sent to Lua.
        var pars = new
        {
            uid = ev.user.m_data.m_uid,
            tid = ev.user.m_data.m_tid,
            account = Common.CSharpStr_to_LuaStr(ev.user.m_data.m_account),
            nickname = Common.CSharpStr_to_LuaStr(ev.user.m_data.m_nickname),
            teamid = ev.user.m_data.m_team_id
        };
        DispatchEvent_Scene(10014, pars);
    }
    public void ToScript_HeartBeat(ToScript_HeartBeat_Event ev)
    {
        if (ev == null)
        {
            return;
        }
        // Only the uid is sent for a heartbeat; ReLogin below sends the same shape.
        var pars = new { uid = ev.user.m_data.m_uid };
        DispatchEvent_Scene(10015, pars);
    }
    public void ToScript_GMCommand(ToScript_GMCommand_Event ev)
    {
        if (ev == null)
        {
            return;
        }
        // A null requestId becomes an empty string so scripts always receive a string.
        var pars = new
        {
            command = Common.CSharpStr_to_LuaStr(ev.command),
            pars = Common.CSharpStr_to_LuaStr(ev.pars),
            requestId = ev.requestId ?? ""
        };
        DispatchEvent_Scene(10016, pars);
    }
    public void ToScript_ReLogin(ToScript_ReLogin_Event ev)
    {
        if (ev == null)
        {
            return;
        }
        var pars = new { uid = ev.user.m_data.m_uid };
        DispatchEvent_Scene(10017, pars);
    }
    public void ToScript_Common(ToScript_Common_Event ev)
    {
        if (ev == null)
        {
            return;
        }
        // Script objects get the event first, then the room's script object when one is loaded;
        // Room.CurrInstance itself is used without a null check.
        DispatchEvent_Scene(ev.script_event_id, ev.pars);
        if (Room.CurrInstance.m_rooom != null)
        {
            Room.CurrInstance.m_rooom.Room_ProcessEvent(new object[] { ev.script_event_id, ev.pars });
        }
    }

    // 打开Excel文件，返回 ExcelPackage
    public OfficeOpenXml.ExcelPackage ToLua_GetExcelHandler(string path)
    {
        // The path is Base64 gb2312 text. The file is opened with FileShare.None and the stream is
        // closed once the package has been built from it. An
        // open failure returns null; a package failure is rethrown to the script.
        path = EncodeFromBase64(path);
        FileStream file=null;
        try
        {
            file = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.None);
        }
        catch(Exception e)
        {
            Shell.LogError_Game(LogType.Log_Other, 0, "请检查文件路径, exception {0}", e);
            return null;
        }
        try
        {
            // 实例化 ExcelPackage 对象
            ExcelPackage.LicenseContext = LicenseContext.Commercial;
            // The license context is set on every call, before the package is built from the
            // stream.
            ExcelPackage package = new ExcelPackage(file);
            return package;
        }
        catch (Exception e)
        {
            
            Shell.LogError_Game(LogType.Log_Other, 0, "获取Excel操作Handler失败，exception：{0}", e);
            throw;
        }
        finally
        {
            file.Dispose();
        }
    }

    // 写入到目的Cell
    public void ToLua_ExcelCellWrite(ExcelWorksheet sheet, string pos, string val)
    {
        // pos is an A1-style address such as "B3"; the value is stored as text, so numbers written
        // this way are strings in the sheet. Errors are logged and rethrown.
        try {
            val = EncodeFromBase64(val);
            ExcelRange range = sheet.Cells[pos];
            range.Value = val;
        }
        catch (Exception e)
        {
            Shell.LogError_Game(LogType.Log_Other, 0, "写入Cell pos:{0}, val:{1} 失败，exception:{2}", pos, val, e);
            throw;
        }
    }

    // 写入到目的Cell
    public void ToLua_ExcelCellWriteByPosXY(ExcelWorksheet sheet,int x,int y,string val)
    {
        // x is the row and y the column, so x 2 and y 3 write cell C2; the value is stored as text
        // here as well.
        try
        {
            val = EncodeFromBase64(val);
            ExcelRange range = sheet.Cells[x, y];
            range.Value = val;
        }
        catch (Exception e)
        {
            Shell.LogError_Game(LogType.Log_Other, 0, "写入Cell x:{0},y{1} val:{2} 失败，exception:{3}", x,y, val, e);
            throw;
        }
    }

    public void ToLua_ExcelCellWriteByTag(ExcelWorksheet sheet, string tag, string val)
    {
        try
        {
            // WriteCellByTag catches its own errors, so the rethrow here only covers Base64
            // decoding.
            tag = EncodeFromBase64(tag);
            val = EncodeFromBase64(val);
            WriteCellByTag(sheet, tag, val);
        }
        catch (Exception e)
        {
            Shell.LogError_Game(LogType.Log_Other, 0, "写入Cell tag:{0}, val:{1} 失败，exception:{2}", tag, val, e);
            throw;
        }
    }
    public void ToLua_ExcelCellsLocate(ExcelWorksheet sheet,string prefix, LuaTable posTable)
    {
        try
        {
            // prefix is used as given, not Base64-decoded, unlike the tag in
            // ToLua_ExcelCellWriteByTag.
            ExcelValLocations(sheet, prefix, posTable);
        }
        catch (Exception e)
        {
            Shell.LogError_Game(LogType.Log_Other, 0, "ExcelValLocations 失败，exception:{2}", e);
            throw;
        }
    }

    public void ToLua_ExcelCellsClearTags(ExcelWorksheet sheet, string prefix)
    {
        try
        {
            // prefix is passed undecoded here too; errors are rethrown only if ExcelCellsClearTags
            // lets them through, which it does not.
            ExcelCellsClearTags(sheet, prefix);
        }
        catch (Exception e)
        {
            Shell.LogError_Game(LogType.Log_Other, 0, "ExcelCellsClearTags 失败，exception:{2}", e);
            throw;
        }
    }

    /// <summary>
    /// Return codes: 1 saved to path; -1 the file name had invalid characters, so the package went
    /// under GameData/ScoreConfirmExcel named by ToLua_ScriptMgr_TimeGetTime; 2 the save threw but
    /// a copy was written under GameData/ExceptionScoreConfirmExcel; 0 both attempts failed. Only
    /// the code-1 path disposes the package.
    /// </summary>
    public int ToLua_ExcelSaveAs(ExcelPackage package, string path , bool isSaveAs = true)
    {
        try
        {
            // The path is logged before decoding, so the log shows its Base64 form.
            Shell.LogWarning_Debug(LogType.Log_Other, 0, "Excel Save package path:" + path);
            // A null package is only logged: its first use below throws, and the fallback save in
            // the catch throws too, so the call returns 0.
            if (package == null)
            {
                Shell.LogError_Game(LogType.Log_Other, 0, "Excel Save error package is null");
            }
            path = EncodeFromBase64(path);
            if (!IsPathValid(path))
            {
                long time = ToLua_ScriptMgr_TimeGetTime();
                package.SaveAs("./GameData/ScoreConfirmExcel/" + time.ToString()+"请检查校名包含特殊字符.xlsx");
                return -1;
            }

            // With isSaveAs false the package is saved to its own file and then written to path as
            // well.
            if (!isSaveAs)
            {
                // 保存到原文件
                Shell.LogInfo_Game(LogType.Log_Other, 0, "Excel Save In original File {0}", path);
                package.Save();
                package.SaveAs(path);
            }
            else
            {
                // 保存为新文件
                Shell.LogInfo_Game(LogType.Log_Other, 0, "Excel Save As another File {0}", path);
                package.SaveAs(path);
            }
            package.Dispose();

            return 1;
        }
        catch (Exception e)
        {
            Shell.LogError_Game(LogType.Log_Other, 0, "Excel Save {0} error，exception:{1}", path, e);
            try
            {
                // 设置当前目录下的子文件夹名称
                string subfolderName = "ExceptionScoreConfirmExcel";

                // 组合完整的文件路径
                string directoryPath = "./GameData/" + subfolderName;

                // 创建文件夹
                Directory.CreateDirectory(directoryPath);
                // The fallback keeps the target's file name behind a
                // year_month_day_hour_minute_second prefix taken from the local clock.
                string fileName = Path.GetFileName(path);
                fileName = DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss").ToString() + "_" + fileName;
                string fullPath = Path.Combine(directoryPath, fileName);
                package.SaveAs(fullPath);
                Shell.LogError_Game(LogType.Log_Other, 0, "Excel Save {0} error，new file:{1}", path, fullPath);
                return 2;
            }
            catch (Exception e2)
            {
                Shell.LogError_Game(LogType.Log_Other, 0, "Exception_Excel Save，exception:{0}", e2);
                return 0;
            }
        }
    }

    public void ToLua_SetGameSystemToken(string newToken)
    {
        try
        {
            // The token is written to GameSystemConfig.xml in the working directory through
            // GameSystemManagerConfig; failures are logged and rethrown.
            string filePath = "GameSystemConfig.xml";
            GameSystemManagerConfig.SetGameTokenConfig(filePath, newToken);
        }
        catch (Exception e)
        {
            Shell.LogError_Game(LogType.Log_Other, 0, "Excel Save {0} error，exception:{1}", newToken, e);
            throw;
        }
    }
    public string ToLua_GetGameSystemToken()
    {
        return GameSystemManagerConfig.GToken;
    }

    public string ToLua_GetServerVersion()
    {
        return GameSystemManagerConfig.Version;
    }

    public void ToLua_LoadScriptHotfix(string path)
    {
        if(Room.CurrInstance.m_rooom != null)
        {
            // The path is URL-unescaped, so "a%20b.lua" becomes "a b.lua"; nothing happens when
            // the room has no script object.
            path = Uri.UnescapeDataString(path);
            Room.CurrInstance.m_rooom.LoadScript(path, true);
        }
    }
    // ***************************************
    // Perfetto Call
    public void ToLua_Perfetto_StartTracingSession(string traceName)
    {
        // Exceptions from PerfettoWrapper are swallowed so tracing never interrupts the script;
        // the three methods below do the same.
        try
        {
            PerfettoWrapper.StartTracingSession(traceName);
        }
        catch (Exception)
        {
            // ignored
        }
    }
    public void ToLua_Perfetto_StopTracingSession(string traceName)
    {
        try
        {
            PerfettoWrapper.StopTracingSession(traceName);
        }
        catch (Exception)
        {
            // ignored
        }
    }
    public void ToLua_Perfetto_EVENT_BEGIN(string eventName)
    {
        try
        {
            PerfettoWrapper.EVENT_BEGIN(eventName);
        }
        catch (Exception)
        {
            // ignored
        }
    }
    public void ToLua_Perfetto_EVENT_END()
    {
        try
        {
            PerfettoWrapper.EVENT_END();
        }
        catch (Exception)
        {
            // ignored
        }
    }

    // influxDB insert
    public void ToLua_InfluxDB_Insert(string measurement, object luaTable, long timestamp)
    {
        try
        {
            // Only values whose text parses as a double become fields; others such as "abc" or
            // nested tables are dropped without a log. Keys go through ToString, and every field
            // value is a double.
            Dictionary<string, double> csharpDict = new Dictionary<string, double>();

            if (luaTable is LuaTable table)
            {
                foreach (var key in table.Keys)
                {
                    // 转换值类型为double
                    if (double.TryParse(table[key].ToString(), out double val))
                    {
                        csharpDict.Add(key.ToString(), val);
                    }
                }
            }
            else
            {
                Console.WriteLine("传入的对象不是 LuaTable 类型");
                return;
            }

            // timestamp is read as Unix milliseconds and written with nanosecond precision, so
            // 1500 becomes 1.5 seconds after the epoch.
            var point = PointData.Measurement(measurement)
                .Timestamp(DateTimeOffset.FromUnixTimeMilliseconds(timestamp), WritePrecision.Ns);

            foreach (var kvp in csharpDict)
            {
                point = point.Field(kvp.Key, kvp.Value);
            }

            // While the background loop has no connection the write API is null and the point is
            // dropped without a log.
            if (m_InfluxDBwriteApi != null)
            {
                // Bucket and organization are fixed strings in this call, not taken from the
                // config.
                m_InfluxDBwriteApi.WritePoint(point, "DataCenter", "Pelsano");
            }
        }
        catch (Exception e)
        {
            String exception = String.Format("ToLua InfluxDB Insert exception {0}", e.Message);
            Shell.LogError_Debug(LogType.Log_Other, 0, exception);
            Common._Trace(exception);
        }
    }

    public string ToLua_Find_MaxTimestampExcelPath(string folderPath)
    {
        try
        {
            // Only .xlsx files whose name without extension parses as a long count: "1700.xlsx",
            // "1800.xlsx" and "report.xlsx" give "1800.xlsx". The result is a bare file name, not
            // a path, and "" when none qualify; equal values keep the first file found.
            folderPath = EncodeFromBase64(folderPath);
            string[] files = Directory.GetFiles(folderPath, "*.xlsx");
            long maxTimestamp = -1;
            string fileWithMaxTimestamp = null;

            foreach (string file in files)
            {
                string fileName = Path.GetFileNameWithoutExtension(file);
                if (long.TryParse(fileName, out long timestamp))
                {
                    if (timestamp > maxTimestamp)
                    {
                        maxTimestamp = timestamp;
                        fileWithMaxTimestamp = fileName;
                    }
                }
            }
            if (fileWithMaxTimestamp == null)
            {
                return "";
            }
            return fileWithMaxTimestamp + ".xlsx";
        }
        catch (Exception e)
        {
            String exception = String.Format("ToLua_Find_MaxTimestampExcelPath exception {0}", e.Message);
            Shell.LogError_Debug(LogType.Log_Other, 0, exception);
            return "";
        }
    }

    public void ToLua_WebQuery_SetResult(string requestId, string jsonResult)
    {
        // The request id is removed from the shared pending map and its task completed; unknown or
        // already answered ids are ignored, and a null result is delivered as the text "null".
        if (string.IsNullOrEmpty(requestId))
        {
            return;
        }
        System.Threading.Tasks.TaskCompletionSource<string> tcs;
        if (NetworkingInitHandler.s_pendingWebQueries.TryRemove(requestId, out tcs))
        {
            tcs.TrySetResult(jsonResult ?? "null");
        }
    }

    // ***************************************
    // MySQL Write APIs
    // ***************************************

    public string ToLua_GBKToUTF8(string base64Str)
    {
        // Returns the input unchanged when it is not valid Base64; null or empty gives "".
        if (string.IsNullOrEmpty(base64Str)) return "";
        try
        {
            byte[] bytes = Convert.FromBase64String(base64Str);
            return Encoding.GetEncoding("gb2312").GetString(bytes);
        }
        catch
        {
            return base64Str;
        }
    }

    public void ToLua_MySQL_Insert(string sql)
    {
        try
        {
            // Errors are logged rather than returned, and nothing happens while the sync service
            // is absent.
            m_mysqlSync?.EnqueueSql(sql);
        }
        catch (Exception e)
        {
            Shell.LogError_Debug(LogType.Log_Other, 0, "ToLua_MySQL_Insert exception: {0}", e.Message);
        }
    }

    public void ToLua_MySQL_BatchInsert(string sqlBatch)
    {
        try
        {
            m_mysqlSync?.EnqueueBatch(sqlBatch);
        }
        catch (Exception e)
        {
            Shell.LogError_Debug(LogType.Log_Other, 0, "ToLua_MySQL_BatchInsert exception: {0}", e.Message);
        }
    }

    public int ToLua_MySQL_GetPendingCount()
    {
        try
        {
            // 0 when there is no service and -1 when the count throws, so a script can tell an
            // error from an empty queue.
            return m_mysqlSync?.GetPendingCount() ?? 0;
        }
        catch (Exception)
        {
            return -1;
        }
    }

    public void ToLua_MySQL_SetBackupInfo(string sqlName)
    {
        try
        {
            m_mysqlSync?.SetBackupInfo(sqlName);
        }
        catch (Exception e)
        {
            Shell.LogError_Debug(LogType.Log_Other, 0, "ToLua_MySQL_SetBackupInfo exception: {0}", e.Message);
        }
    }

    public void ToLua_MySQL_NotifyComplete()
    {
        try
        {
            m_mysqlSync?.NotifyComplete();
        }
        catch (Exception e)
        {
            Shell.LogError_Debug(LogType.Log_Other, 0, "ToLua_MySQL_NotifyComplete exception: {0}", e.Message);
        }
    }

    public void ToLua_MySQL_InsertEncoded(string base64Sql)
    {
        try
        {
            if (string.IsNullOrEmpty(base64Sql)) return;
            byte[] decodebytes = Convert.FromBase64String(base64Sql);
            // Decoded with the gbk encoding name, where the other Base64 helpers use gb2312.
            string decoded = Encoding.GetEncoding("gbk").GetString(decodebytes);
            m_mysqlSync?.EnqueueEncodedSql(decoded);
        }
        catch (Exception e)
        {
            Shell.LogError_Debug(LogType.Log_Other, 0, "ToLua_MySQL_InsertEncoded exception: {0}", e.Message);
        }
    }

    void CopyDirectory(string sourceDir, string destinationDir)
    {
        // Get information about the source directory
        var dir = new DirectoryInfo(sourceDir);

        // Check if the source directory exists
        if (!dir.Exists)
            throw new DirectoryNotFoundException(
                "Source directory does not exist or could not be found: " + sourceDir);

        // Cache directories before we start copying
        DirectoryInfo[] dirs = dir.GetDirectories();

        // Create the destination directory
        Directory.CreateDirectory(destinationDir);

        // Get the files in the source directory and copy to the destination directory
        foreach (FileInfo file in dir.GetFiles())
        {
            string targetFilePath = Path.Combine(destinationDir, file.Name);
            // CopyTo is called without overwrite, so an existing target file throws and ends the
            // copy part way through.
            file.CopyTo(targetFilePath);
        }

        // Recursively copy subdirectories
        foreach (DirectoryInfo subDir in dirs)
        {
            string newDestinationDir = Path.Combine(destinationDir, subDir.Name);
            CopyDirectory(subDir.FullName, newDestinationDir);
        }
    }
    /// <summary>
    /// Checks only the file-name part against GetInvalidFileNameChars; the directory part is not
    /// checked. "out/a?.xlsx" fails on '?', a path ending in a separator fails for its empty name,
    /// and a path GetFileName rejects returns false.
    /// </summary>
    private bool IsPathValid(string path)
    {
        if (string.IsNullOrEmpty(path))
        {
            return false;
        }

        string fileName;
        try
        {
            fileName = Path.GetFileName(path);
        }
        catch
        {
            return false;
        }

        if (string.IsNullOrEmpty(fileName))
        {
            return false;
        }

        char[] invalidChars = Path.GetInvalidFileNameChars();
        foreach (char c in invalidChars)
        {
            if (fileName.IndexOf(c) >= 0)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Decodes Base64 and reads the bytes as gb2312 text; the code parameter does not take part.
    /// Invalid Base64 throws FormatException to the caller.
    /// </summary>
    private string EncodeFromBase64(string base64Str, string code = "gb2312")
    {
        byte[] decodebytes = Convert.FromBase64String(base64Str);
        return Encoding.GetEncoding("gb2312").GetString(decodebytes);
    }

    /// <summary>
    /// Scans row by row from A1 and writes val into the first cell whose trimmed text equals tag
    /// exactly, then stops. Every cell checked before the match writes an info log line, so a 100
    /// by 20 sheet without the tag produces 2000 lines. An empty sheet returns at once; errors are
    /// logged and not rethrown.
    /// </summary>
    public void WriteCellByTag(ExcelWorksheet worksheet, string tag, string val)
    {
        try
        {
            int rowCount = 0;
            int colCount = 0;
            var dimension = worksheet.Dimension;
            if (dimension != null)
            {
                rowCount = dimension.End.Row;
                colCount = dimension.End.Column;
            }
            else
            {
                Console.WriteLine("No data found in the worksheet");
                return;
            }

            // 遍历单元格并查找包含特定字符串的内容
            for (int row = 1; row <= rowCount; row++)
            {
                for (int col = 1; col <= colCount; col++)
                {
                    var cellValue = worksheet.Cells[row, col].Value;
                    string tocmpVal = "";
                    if (cellValue != null)
                    {
                        tocmpVal = cellValue.ToString().Trim();
                    }
                    if (tocmpVal.Equals(tag))
                    {
                        worksheet.Cells[row, col].Value = val;
                        return;
                    }
                    Shell.LogInfo_Game(LogType.Log_Other, 0, string.Format("Can't Found {0} at cell ({1}, {2} content:{3})", tag, row, col, tocmpVal));
                }
            }
        }
        catch (Exception e)
        {
            String exception = String.Format("Write Cell ByTag exception {0}", e.Message);
            Shell.LogError_Debug(LogType.Log_Other, 0, exception);
            Common._Trace(exception);
        }
    }

    /// <summary>
    /// Records each cell whose trimmed text starts with tagprefix: the key is the Base64 of its
    /// gb2312 bytes and the value "row:col", so "#s1" in row 4, column 2 is stored as "4:2". Cells
    /// with the same text share a key and the last position wins. A sheet with no Dimension throws
    /// inside the loop and is only logged.
    /// </summary>
    public void ExcelValLocations(ExcelWorksheet worksheet, string tagprefix, LuaTable posTable)
    {
        try
        {
            for (int row = 1; row <= worksheet.Dimension.End.Row; row++)
            {
                for (int col = 1; col <= worksheet.Dimension.End.Column; col++)
                {
                    var cellValue = worksheet.Cells[row, col].Value;
                    string tocmpVal = "";
                    if (cellValue != null)
                    {
                        tocmpVal = cellValue.ToString().Trim();
                    }
                    if (tocmpVal.StartsWith(tagprefix))
                    {
                        string key = System.Convert.ToBase64String(System.Text.Encoding.GetEncoding("gb2312").GetBytes(tocmpVal));
                        posTable[key] = row.ToString() + ":" + col.ToString();
                    }
                }
            }

        }
        catch (Exception e)
        {
            String exception = String.Format("Excel Val Locations exception {0}", e.Message);
            Shell.LogError_Debug(LogType.Log_Other, 0, exception);
            Common._Trace(exception);
        }
    }
    /// <summary>
    /// Same scan as ExcelValLocations, but each matching cell is set to an empty string; an empty
    /// prefix matches every cell in the used range, including empty ones.
    /// </summary>
    public void ExcelCellsClearTags(ExcelWorksheet worksheet, string prefix)
    {
        try
        {
            for (int row = 1; row <= worksheet.Dimension.End.Row; row++)
            {
                for (int col = 1; col <= worksheet.Dimension.End.Column; col++)
                {
                    var cellValue = worksheet.Cells[row, col].Value;
                    string tocmpVal = "";
                    if (cellValue != null)
                    {
                        tocmpVal = cellValue.ToString().Trim();
                    }
                    if (tocmpVal.StartsWith(prefix))
                    {
                        worksheet.Cells[row, col].Value = "";
                    }
                }
            }

        }
        catch (Exception e)
        {
            String exception = String.Format("Excel Clear Tags exception {0}", e.Message);
            Shell.LogError_Debug(LogType.Log_Other, 0, exception);
            Common._Trace(exception);
        }
    }
}
