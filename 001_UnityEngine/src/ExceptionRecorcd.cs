/*
 * A lazily created singleton that records exceptions. AddExceptionRecordBegin appends an open
 * ExceptionRecordItem to a capped in-memory list and posts an update event. AddExceptionRecordEnd
 * closes the oldest open record that matches and works out its duration. Each begin and each close
 * also appends a CSV row to two string buffers, one for the session and one for the current game.
 * Init starts a background loop that appends both buffers to CSV files under
 * StreamingAssets/ExceptionRecorcd every 2 s. The per-game file is written only while
 * GamePrepareStartRecord has set its name and GameFreeEndRecord has not yet cleared it.
 */
using Arena_UI;
using System;
using System.Collections.Generic;
using System.Diagnostics.Eventing.Reader;
using System.Globalization;
using System.IO;
using System.Net.NetworkInformation;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;

public class ExceptionRecorcd
{
    private static ExceptionRecorcd m_Ins;
    public static ExceptionRecorcd Instance
    {
        get
        {
            if (m_Ins == null)
            {
                m_Ins = new ExceptionRecorcd();
            }
            return m_Ins;
        }
    }

    /// <summary>
    /// The buffers are filled by the calling thread and emptied by the background dump task, so
    /// every access to a buffer takes its matching lock object.
    /// </summary>
    StringBuilder sm_logBuffer;
    object sm_logBufferLock;
    StringBuilder sm_logBufferPerGame;
    object sm_logBufferPerGameLock;

    public List<ExceptionRecordItem> exceptionRecordItems;


    Encoding encoding;

    //每场比赛的log生成
    string pergame_filename;

    public ExceptionRecorcd()
    {
        sm_logBuffer = new StringBuilder();
        sm_logBufferLock = new object();
        sm_logBufferPerGame = new StringBuilder();
        sm_logBufferPerGameLock = new object();

        exceptionRecordItems = new List<ExceptionRecordItem>();
        // CSV files are written in the GB2312 code page, which holds the Chinese category text.
        encoding = Encoding.GetEncoding("GB2312");

        // An empty name means no per-game file, and SaveLogToFile skips the per-game buffer.
        pergame_filename = String.Empty;


        // These maps give the category text used in the CSV rows. Begin and End look them up with
        // the indexer, so a type or id missing here throws KeyNotFoundException.
        PrimarycategoryDic = new Dictionary<ExceptionType, string>();
        PrimarycategoryDic.Add(ExceptionType.Server, "服务器");
        PrimarycategoryDic.Add(ExceptionType.EnvDevice, "场地道具");
        PrimarycategoryDic.Add(ExceptionType.Mechanism, "机制或者其他");
        PrimarycategoryDic.Add(ExceptionType.Robot, "机器人");


        SecondarycategoryDic = new Dictionary<ExceptionID, string>();
        SecondarycategoryDic.Add(ExceptionID.ServerFrameRateAlert, "服务器");
        SecondarycategoryDic.Add(ExceptionID.ROBOT_RED1, "R1");
        SecondarycategoryDic.Add(ExceptionID.ROBOT_RED2, "R2");
        SecondarycategoryDic.Add(ExceptionID.ROBOT_RED3, "R3");
        SecondarycategoryDic.Add(ExceptionID.ROBOT_RED4, "R4");
        SecondarycategoryDic.Add(ExceptionID.ROBOT_RED6, "R6");
        SecondarycategoryDic.Add(ExceptionID.ROBOT_RED7, "R7");
        SecondarycategoryDic.Add(ExceptionID.ROBOT_RED8, "R8");
        SecondarycategoryDic.Add(ExceptionID.ROBOT_RED9, "R9");
        SecondarycategoryDic.Add(ExceptionID.RedBase, "红基地");
        SecondarycategoryDic.Add(ExceptionID.BlueBase, "蓝基地");
        SecondarycategoryDic.Add(ExceptionID.RedOutpost, "红前哨站");
        SecondarycategoryDic.Add(ExceptionID.BlueOutpost, "蓝前哨站");
        SecondarycategoryDic.Add(ExceptionID.RedExchange, "红兑换站");
        SecondarycategoryDic.Add(ExceptionID.BlueExchange, "蓝兑换站");
        SecondarycategoryDic.Add(ExceptionID.RedTechCore, "红科技核心");
        SecondarycategoryDic.Add(ExceptionID.BlueTechCore, "蓝科技核心");
        SecondarycategoryDic.Add(ExceptionID.RedSupply, "红补给站");
        SecondarycategoryDic.Add(ExceptionID.BlueSupply, "蓝补给站");
        SecondarycategoryDic.Add(ExceptionID.RedDartwell, "红飞镖发射站");
        SecondarycategoryDic.Add(ExceptionID.BlueDartwell, "蓝飞镖发射站");
        SecondarycategoryDic.Add(ExceptionID.RedFlycat, "红飞猫");
        SecondarycategoryDic.Add(ExceptionID.BlueFlycat, "蓝飞猫");
        SecondarycategoryDic.Add(ExceptionID.Rune, "能量机关");
        SecondarycategoryDic.Add(ExceptionID.RedBroadcast, "红广播");
        SecondarycategoryDic.Add(ExceptionID.BlueBroadcast, "蓝广播");
        SecondarycategoryDic.Add(ExceptionID.NetWorkError, "网络异常");
        SecondarycategoryDic.Add(ExceptionID.ObtainLineupInfoFail, "阵容表异常");
        SecondarycategoryDic.Add(ExceptionID.LineupInfoAbnormality, "阵容异常");
        SecondarycategoryDic.Add(ExceptionID.LineupAbnormality, "阵容异常");
        SecondarycategoryDic.Add(ExceptionID.NotMeetLineupRequire, "不符合最低上场阵容");
        SecondarycategoryDic.Add(ExceptionID.NotMeetLineupRequireUL, "RMUL不符合最低上场阵容");
        SecondarycategoryDic.Add(ExceptionID.RobotIllegalLogin, "机器人非法登录");
        SecondarycategoryDic.Add(ExceptionID.RobotLineupOffline, "机器人未连接(无阵容)");
        SecondarycategoryDic.Add(ExceptionID.RobotOffline, "机器人未连接服务器");
        SecondarycategoryDic.Add(ExceptionID.ClientOffline, "选手端未登录");
        SecondarycategoryDic.Add(ExceptionID.CheckInFail, "未通过检录");
        SecondarycategoryDic.Add(ExceptionID.ModuleVersionException, "裁判系统模块版本异常");
        SecondarycategoryDic.Add(ExceptionID.AbnormalDamage, "伤害判定异常");
        SecondarycategoryDic.Add(ExceptionID.TCTemperature, "机器人图传温度过高");
        SecondarycategoryDic.Add(ExceptionID.CapAbnormality, "机器人电容异常");
        SecondarycategoryDic.Add(ExceptionID.UWBBSOffline, "UWB基站离线");
        SecondarycategoryDic.Add(ExceptionID.BigbulletDection, "大弹丸误识别检测已关闭");
        SecondarycategoryDic.Add(ExceptionID.ClientMalfunction, "选手端功能异常");
        SecondarycategoryDic.Add(ExceptionID.RFIDNotDetect, "RFID未识别");
        SecondarycategoryDic.Add(ExceptionID.RobotSNAbnormal, "机器人SN码异常");
        SecondarycategoryDic.Add(ExceptionID.RobotArmorLife, "道具装甲寿命异常");
        SecondarycategoryDic.Add(ExceptionID.AbnormalityBulletStatistics, "发弹统计异常");
        SecondarycategoryDic.Add(ExceptionID.RCPackageError, "接收端固件版本异常");
        SecondarycategoryDic.Add(ExceptionID.CounntryCodeAbnormal, "图传发送端国家码异常");
        SecondarycategoryDic.Add(ExceptionID.VtmRcDisconnect, "图传接收端断开连接");
        SecondarycategoryDic.Add(ExceptionID.VtmRcCountryCode, "图传接收端国家码非中国");
        SecondarycategoryDic.Add(ExceptionID.VtmIsoAbnormal, "图传非自动相机参数");
        SecondarycategoryDic.Add(ExceptionID.EngineVersionException, "软件版本异常");
        SecondarycategoryDic.Add(ExceptionID.ChassisMoveAnomaly, "机器人移动异常");
        SecondarycategoryDic.Add(ExceptionID.ShooterPowerOffFire, "机器人发弹异常");
        SecondarycategoryDic.Add(ExceptionID.TechCoreSoftStopAutoIncome, "四级抢夺受阻自动收益");
        SecondarycategoryDic.Add(ExceptionID.TechCoreAssemblyBlocked, "工程进入装配流程失败");
        SecondarycategoryDic.Add(ExceptionID.TechCoreL4EmergencyStop, "四级装配急停需人工介入");
        SecondarycategoryDic.Add(ExceptionID.VtmControlHighDelay, "图传控制延时高");
        SecondarycategoryDic.Add(ExceptionID.RobotInfoVerifyFail, "机器人信息校验失败");

        SecondarycategoryDic.Add(ExceptionID.ROBOT_BLUE1, "B1");
        SecondarycategoryDic.Add(ExceptionID.ROBOT_BLUE2, "B2");
        SecondarycategoryDic.Add(ExceptionID.ROBOT_BLUE3, "B3");
        SecondarycategoryDic.Add(ExceptionID.ROBOT_BLUE4, "B4");
        SecondarycategoryDic.Add(ExceptionID.ROBOT_BLUE6, "B6");
        SecondarycategoryDic.Add(ExceptionID.ROBOT_BLUE7, "B7");
        SecondarycategoryDic.Add(ExceptionID.ROBOT_BLUE8, "B8");
        SecondarycategoryDic.Add(ExceptionID.ROBOT_BLUE9, "B9");

    }
    /// <summary>
    /// Incremented before each new record, so the first record gets 1; it is stored as the item's
    /// nameID.
    /// </summary>
    long NumberID;
    public Dictionary<ExceptionType, string> PrimarycategoryDic;
    public Dictionary<ExceptionID, string> SecondarycategoryDic;

    public void AddExceptionRecordBegin(ExceptionID id, int exceptionId, string title,string contenttext, ExceptionType type)
    {
        if (!Utility.IsDisPlayExceptionRecord())
        {
            return;
        }

        // The disabled check above comes first, so no number is used up while recording is off.
        NumberID++;

        ExceptionRecordItem exceptionRecordItem = new ExceptionRecordItem(NumberID,id, exceptionId, title, contenttext, type,DateTime.Now);
        exceptionRecordItems.Add(exceptionRecordItem);

        ExceptionRecorcdUpdateEvent ev = new ExceptionRecorcdUpdateEvent();
        App.Instance.PostEvent<ExceptionRecorcdUpdateEvent>(ev);

        // The item is added before this check, so the list never holds more than 3000 records; the
        // oldest is dropped first.
        if (exceptionRecordItems.Count>3000)
        {
            exceptionRecordItems.RemoveAt(0);
        }

        //保存到本地
        string primarycategoryString = PrimarycategoryDic[type];
        string secondarycategoryString = SecondarycategoryDic[id];
        string appendname = contenttext;

        // Row layout: primary, secondary, content, start time, end time, duration. The content has
        // commas replaced by '-' so it stays one column, for example "a,b" becomes "a-b". End and
        // duration are "-" because the record is still open.
        string logstring = primarycategoryString + "," + secondarycategoryString + "," + (appendname .Replace(",", "-"))+ "," + exceptionRecordItem.start_time.ToString("MM-dd HH:mm:ss:fff") + "," + "-" + "," + "-";

        logstring += "\r\n";
        lock (sm_logBufferLock)
        {
            sm_logBuffer.Append(logstring);
        }

        lock (sm_logBufferPerGameLock)
        {
            sm_logBufferPerGame.Append(logstring);
        }
    }

    public void AddExceptionRecordEnd(ExceptionID id, int exceptionId)
    {
        if (!Utility.IsDisPlayExceptionRecord())
        {
            return;
        }

        for (int i = 0; i < exceptionRecordItems.Count; i++)
        {
            // A null time_diff marks a record as still open, so this closes only the first open
            // record with the same id and exceptionId. The break leaves any later duplicates open,
            // and nothing happens if none match.
            if (exceptionRecordItems[i].id == id&&exceptionRecordItems[i].exceptionId==exceptionId && exceptionRecordItems[i].time_diff == null)
            {
                exceptionRecordItems[i].end_time = DateTime.Now;
                TimeSpan ts = exceptionRecordItems[i].end_time - exceptionRecordItems[i].start_time;
                // Durations under one second are shown as one second. Otherwise the time parts are
                // formatted: 3725 s gives "1h 2m 5s".
                if (ts.TotalSeconds<1)
                {
                    exceptionRecordItems[i].time_diff = "0h0m1s";
                }
                else
                {
                    exceptionRecordItems[i].time_diff = string.Format("{0}h {1}m {2}s", ts.Hours, ts.Minutes, ts.Seconds);
                }
                string primarycategoryString = PrimarycategoryDic[exceptionRecordItems[i].type];
                string secondarycategoryString = SecondarycategoryDic[exceptionRecordItems[i].id];
                string appendname = exceptionRecordItems[i].contenttext;
                // The closing row repeats the start fields and adds the real end time and
                // duration, so a finished exception appears in the CSV twice: once open and once
                // closed.
                string logstring = primarycategoryString + "," + secondarycategoryString + "," + (appendname.Replace(",", "-")) + "," + exceptionRecordItems[i].start_time.ToString("MM-dd HH:mm:ss:fff") + ","
                    + exceptionRecordItems[i].end_time.ToString("MM-dd HH:mm:ss:fff") + "," + exceptionRecordItems[i].time_diff;

                logstring += "\r\n";
                lock (sm_logBufferLock)
                {
                    sm_logBuffer.Append(logstring);
                }

                lock (sm_logBufferPerGameLock)
                {
                    sm_logBufferPerGame.Append(logstring);
                }

                break;
            }
        }
    }

    public void Init()
    {
        InitLoopLogDump();
    }

    public void GamePrepareStartRecord()
    {
        if (!Utility.IsDisPlayExceptionRecord())
        {
            return;
        }

        string path = System.IO.Path.Combine(Application.streamingAssetsPath, "ExceptionRecorcd");
        if (!Directory.Exists(path))
        {
            Directory.CreateDirectory(path);
        }
        // Empty team names fall back to fixed red and blue placeholder names in the file name.
        string hostCollegeName = Utility.TrimString(App.Instance.Team[(int)CAMP.Red].college_name);
        if (string.IsNullOrEmpty(hostCollegeName))
        {
            hostCollegeName = "红队校名";
        }
        string guestCollegeName = Utility.TrimString(App.Instance.Team[(int)CAMP.Blue].college_name);
        if (string.IsNullOrEmpty(guestCollegeName))
        {
            guestCollegeName = "蓝队校名";
        }
        // The name is built from the two college names and the current time; the background loop
        // picks it up on its next pass.
        pergame_filename = path + "/ExceptionRecorcd-" + hostCollegeName + "-" + guestCollegeName + "-" + System.DateTime.Now.ToString("yyyy年-MM月-dd日_HH时-mm分-ss秒", CultureInfo.InvariantCulture) + ".csv";

        lock (sm_logBufferPerGameLock)
        {
            // Drops rows still pending from before this game so they are not written into the new
            // game's file; the session buffer keeps them.
            if (sm_logBufferPerGame.Length > 0)
            {
                sm_logBufferPerGame.Clear();
            }
        }
    }

    public void GameFreeEndRecord()
    {
        if (!Utility.IsDisPlayExceptionRecord())
        {
            return;
        }

        // Clearing the name stops per-game writes. Rows added after this wait in the buffer until
        // the next GamePrepareStartRecord clears them.
        pergame_filename = string.Empty;
    }

    private void InitLoopLogDump()
    {
        if (!Utility.IsDisPlayExceptionRecord())
        {
            return;
        }

        // The loop has no exit, so each Init call starts a dump task that runs for the rest of the
        // process.
        Task.Run(() =>
        {
            string path = System.IO.Path.Combine(Application.streamingAssetsPath, "ExceptionRecorcd");
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            // The session file name is fixed once when the task starts, so all rows from this run
            // go to one file.
            string logFileName = path + "/ExceptionRecorcd-" + System.DateTime.Now.ToString("yyyy年-MM月-dd日_HH时-mm分-ss秒", CultureInfo.InvariantCulture) + ".csv";

            Debuger.Log(DebugLogEnum.JUDGE, string.Format("ExceptionRecorcd Path: {0}", logFileName));

            while (true)
            {
                // pergame_filename is read on every pass, so starting or ending a game switches
                // the per-game target without restarting the loop.
                SaveLogToFile(logFileName, pergame_filename);
                Thread.Sleep(2000);
            }
        });
    }

    /// <summary>
    /// Empties only the in-memory list; buffered rows and files are left as they are.
    /// </summary>
    public void ClearList()
    {
        exceptionRecordItems.Clear();
    }

    public void SaveLogToFile(string logFileName,string gamefile)
    {
        if (!Utility.IsDisPlayExceptionRecord())
        {
            return;
        }

        try
        {
            if (gamefile!= string.Empty)
            {
                // Opens in append mode, creating the file if needed. The lock covers both the
                // write and the Clear, so rows added meanwhile are not lost between them.
                using (StreamWriter sw = new StreamWriter(gamefile, true, encoding))
                {
                    lock (sm_logBufferPerGameLock)
                    {
                        if (sm_logBufferPerGame.Length > 0)
                        {
                            sw.Write(sm_logBufferPerGame.ToString());
                            sm_logBufferPerGame.Clear();
                        }
                    }
                }
            }

            using (StreamWriter sw = new StreamWriter(logFileName, true, encoding))
            {
                lock (sm_logBufferLock)
                {
                    if (sm_logBuffer.Length > 0)
                    {
                        sw.Write(sm_logBuffer.ToString());
                        sm_logBuffer.Clear();
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // On failure the Clear calls are skipped, so the buffered rows remain and are tried
            // again on the next pass.
            Console.WriteLine("Failed to save log to file: " + ex.Message);
        }
    }
}
