/*
 * Tracks link quality and login for one S0 robot session. Sequence numbers collected in m_data are
 * turned into uplink packet-loss percentages, and these, along with speed counters, are written to
 * Redis under keys built from robot id and type; each write resets the counters, so every call
 * reports a fresh window. Packets arriving over several channels are checked for duplicates,
 * either against a per-key queue of recent sequence numbers or against a ProtoSeqNumFilter. Login
 * requests are mapped to a tid and team id, relayed to the S1 server, and the server's answer is
 * relayed back. A successful ack stores m_login_ack, which gates the Redis writes, and timestamps
 * of each login step are kept in m_last_login_info_dic for logging.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AdapterSvrS0;
public partial class S0RobotTranslator : TranslatorVistor
{
    /// <summary>
    /// 计算视频通道以及通信链路丢包率
    /// </summary>
    private void CalcPacketLossRate()
    {
        // At least two sequence numbers are needed to form a range. With fewer, the rate is set to
        // ushort.MaxValue as a marker that no rate could be computed for this window.
        if (m_data.m_wifi_uplink_packets.Count >= 2)
        {
            List<int> list = m_data.m_wifi_uplink_packets.Keys.Select(k => (int)k).ToList();
            int max = list.Max();
            int min = list.Min();

            // Sequence numbers wrap at 65536. A spread above 30000 is taken as a wrap, so low
            // values are moved past 65535. Example: keys 65534, 65535, 0, 2 give a spread of
            // 65535; 0 becomes 65536 and 2 becomes 65538, so min is 65534, max is 65538, range is
            // 5 and count is 4.
            if (max - min > 30000)
            {
                list = list.Select(k => k < 30000 ? k + 65536 : k).ToList();
                max = list.Max();
                min = list.Min();
            }

            // Range counts expected packets inclusively, and the count is the packets actually
            // seen. Example: keys 100..109 with 8 present give (10-8)/10 = 0.2, so PLR is 20. The
            // ushort cast truncates, so 0.199 gives 19.
            float seqRange = (max - min + 1);
            float seqValidCount = m_data.m_wifi_uplink_packets.Count;
            float nTmp = Math.Abs(seqRange - seqValidCount) / seqRange;
            this.m_data.m_wifi_uplink_PLR = (ushort)(nTmp * 100);
        }
        else
        {
            this.m_data.m_wifi_uplink_PLR = ushort.MaxValue;
        }



        // Same calculation as the wifi block, applied to the video channel's sequence numbers.
        if (m_data.m_video_uplink_packets.Count >= 2)
        {
            List<int> list = m_data.m_video_uplink_packets.Keys.Select(k => (int)k).ToList();
            int max = list.Max();
            int min = list.Min();

            if (max - min > 30000)
            {
                list = list.Select(k => k < 30000 ? k + 65536 : k).ToList();
                max = list.Max();
                min = list.Min();
            }

            float seqRange = (max - min + 1);
            float seqValidCount = m_data.m_video_uplink_packets.Count;
            float nTmp = Math.Abs(seqRange - seqValidCount) / seqRange;
            this.m_data.m_video_uplink_PLR = (ushort)(nTmp * 100);

            // Details are printed only when video loss exceeds 20 percent.
            if (this.m_data.m_video_uplink_PLR > 20)
            {
                Console.WriteLine($"PLR Video m_data_uid:{m_data.m_uid} wifi min:{min}, max:{max} range:{seqRange} count:{seqValidCount} tmp:{nTmp}");
            }
        }
        else
        {
            this.m_data.m_video_uplink_PLR = ushort.MaxValue;
        }

    }

    /// <summary>
    /// Writes the four accumulated speed counters to Redis and then zeroes them, so each write
    /// covers only the traffic since the previous call. Nothing is written or reset before a
    /// successful login ack.
    /// </summary>
    private void Set_RedisData_Of_Speed()
    {
        // 只有登录成功后的数据才存入redis。
        if (m_data.m_login_ack.resultID != e_LoginAck_ResultType.elrt_成功)
            return;

        // Key prefix is "<s0_id>_<s0_type>". For example, id 3 and type value t give keys such as
        // "3_t_wifi_uplink_speed".
        string key = $"{m_data.m_s0_id}_{m_data.m_s0_type}";
        string key_wifi_uplink_speed = $"{key}_wifi_uplink_speed";
        string key_video_uplink_speed = $"{key}_video_uplink_speed";
        string key_wifi_downlink_speed = $"{key}_wifi_downlink_speed";
        string key_video_downlink_speed = $"{key}_video_downlink_speed";

        AdapterSvrMgr.Instance.m_network_handler.RedisSet(key_wifi_uplink_speed, m_data.m_wifi_uplink_speed.ToString());
        AdapterSvrMgr.Instance.m_network_handler.RedisSet(key_video_uplink_speed, m_data.m_video_uplink_speed.ToString());

        AdapterSvrMgr.Instance.m_network_handler.RedisSet(key_wifi_downlink_speed, m_data.m_wifi_downlink_speed.ToString());
        AdapterSvrMgr.Instance.m_network_handler.RedisSet(key_video_downlink_speed, m_data.m_video_downlink_speed.ToString());

        // 清空速度数据
        m_data.m_wifi_uplink_speed = 0;
        m_data.m_video_uplink_speed = 0;
        m_data.m_wifi_downlink_speed = 0;
        m_data.m_video_downlink_speed = 0;
    }

    /// <summary>
    /// Computes loss rates, writes them to Redis, then clears both the rates and the collected
    /// sequence numbers. The video rate goes under a key ending in "_vt_uplink_PLR", not "_video_".
    /// </summary>
    private void Set_RedisData_Of_PLR()
    {
        // 只有登录成功后的数据才存入redis。
        if (m_data.m_login_ack.resultID != e_LoginAck_ResultType.elrt_成功)
            return;

        // This must run before the writes. The clearing below then starts a new window, so a
        // window with fewer than two packets reports 65535.
        CalcPacketLossRate();

        string key = $"{m_data.m_s0_id}_{m_data.m_s0_type}";

        string key_wifi_uplink_PLR = $"{key}_wifi_uplink_PLR";
        string key_vt_uplink_PLR = $"{key}_vt_uplink_PLR";

        AdapterSvrMgr.Instance.m_network_handler.RedisSet(key_wifi_uplink_PLR, m_data.m_wifi_uplink_PLR.ToString());
        AdapterSvrMgr.Instance.m_network_handler.RedisSet(key_vt_uplink_PLR, m_data.m_video_uplink_PLR.ToString());

        // 清空丢包率数据
        m_data.m_wifi_uplink_PLR = 0;
        m_data.m_video_uplink_PLR = 0;

        // 清空包序数据
        m_data.m_wifi_uplink_packets.Clear();
        m_data.m_video_uplink_packets.Clear();
    }

    /// <summary>
    /// Returns true when the V1 packet counts as a duplicate. Packets from a gpc sender always
    /// pass. Robot types without redundant-link support are checked against a queue of recent
    /// sequence numbers with timestamps; redundant-link types use a ProtoSeqNumFilter per key.
    /// </summary>
    private bool Check_For_Duplicate_Packages(ProtoV1Header header, string channel_type)
    {
        if (header.sender.type == (byte)E_S0_Unit_Type.gpc)
            return false;

        if (!AdapterSvrMgr.Instance.IsSupportRedundantLink(header.robot.type))
        {
            ushort seq = header.seqnum;
            string key = Retransmis.Instance.BuildPacketKey(header);
            long nowTime = Common.GetCurrTimeStamp(TimeStampType.MilliSeconds); // 毫秒级;

            // m_seqnums_dic holds recent sequence numbers per packet key, and
            // m_seqnums_timestamp_dic holds the last-seen time for each of them. Both are created
            // together for a new key.
            if (m_seqnums_dic.ContainsKey(key))
            {
                Queue<int> queue = m_seqnums_dic[key]; // Robot 分配器最多100 多的不存。

                // A repeated sequence number is a duplicate only if it was last seen less than 60
                // seconds ago. An older sighting is taken as a new packet that reuses the number.
                if (queue.Contains(seq))
                {
                    long oldTime = m_seqnums_timestamp_dic[key][seq];

                    // 当前设定缓存1分钟的数据
                    if (nowTime - oldTime >= 60 * 1000)
                    {
                        // Capping starts once the queue holds more than 100 entries, so it peaks
                        // at 101. The evicted number keeps its timestamp if another copy of it is
                        // still queued, because a reused number is queued again without removing
                        // the old entry.
                        if (queue.Count > 100)
                        {
                            int rm_seq = queue.Dequeue();
                            if (!queue.Contains(rm_seq))
                                m_seqnums_timestamp_dic[key].Remove(rm_seq);
                            Logger.LogDebug($"{key}_{seq};移除{rm_seq} update_time:{nowTime}");
                        }
                        // The number may now appear in the queue twice; its timestamp is refreshed
                        // to now.
                        queue.Enqueue(seq);
                        m_seqnums_timestamp_dic[key][seq] = nowTime;
                        Logger.LogDebug($"{key}_{seq};新包已收到 update_time:{nowTime} oldtime:{oldTime}");
                        return false;
                    }
                    else
                    {
                        Logger.LogDebug($"{key}_{seq}; 重复 nowTime:{nowTime} oldTime:{oldTime}");
                        return true;
                    }
                }
                else
                {
                    // Not seen recently, so it is recorded under the same cap as above and passed
                    // as new.
                    if (queue.Count > 100)
                    {
                        int rm_seq = queue.Dequeue();
                        if (!queue.Contains(rm_seq))
                            m_seqnums_timestamp_dic[key].Remove(rm_seq);
                        Logger.LogDebug($"{key}_{seq};移除{rm_seq} update_time:{nowTime}");
                    }
                    queue.Enqueue(seq);
                    m_seqnums_timestamp_dic[key][seq] = nowTime;
                    Logger.LogDebug($"{key}_{seq};recv first 已收到 update_time:{nowTime}");
                    return false;
                }
            }
            else
            {
                // First packet for this key. The queue and the timestamp map are both created so
                // later lookups on either dictionary find the key.
                var new_queue = new Queue<int>();
                var new_dic = new Dictionary<int, long>();
                new_queue.Enqueue(seq);
                new_dic.Add(seq, nowTime);
                m_seqnums_dic[key] = new_queue;
                m_seqnums_timestamp_dic[key] = new_dic;
                Logger.LogDebug($"{key}_{seq};创建新Queue recv first 已收到 update_time:{new_dic[seq]}");
                return false;
            }
        }
        else
        {
            // On the redundant-link path, login request and login type packets are never filtered,
            // so a robot can log in again even if their sequence numbers repeat.
            if (header.protoid == S0ProtoDef.RobotLoginReq)
            {
                return false;
            }

            if (header.protoid == S0ProtoDef.RobotLoginType)
            {
                return false;
            }
            
            // Barrage packets are always reported as duplicates on this V1 path.
            if (header.pack_type == E_Pack_Type.PT_Barrage)
            {
                return true;
            }

            ushort seq = header.seqnum;
            // The filter is chosen by the redundant packet key. The result is true, and logged as
            // a duplicate, when RecordSequence returns false.
            string key = Retransmis.Instance.BuildRedundantPacketKey(header);

            if (m_seqfilters_dic.ContainsKey(key))
            {
                ProtoSeqNumFilter filter = m_seqfilters_dic[key];
                bool ret = !filter.RecordSequence(seq);
                if (ret)
                {
                    Logger.LogDebug($"[v1 SEQUENCE DUPLICATE] ch:{channel_type} Key:{key} Proto_ID:{header.protoid} Seq_Num:{seq}  Ip_hash:{m_data.m_ip_hash}, uid:{m_data.m_uid} robotid:{header.robot.id} robottype:{header.robot.type}  NSeq:{filter.NSeq}");
                }
                else
                {
                    Logger.LogDebug($"[v1 SEQUENCE OK] Key:{key} ch:{channel_type}  Proto_ID:{header.protoid} Seq_Num:{seq} robotid:{header.robot.id} robottype:{header.robot.type} NSeq:{filter.NSeq}");
                }

                return ret;
            }
            else
            {
                // The filter is stored before the first number is recorded, so later packets with
                // this key reuse it.
                ProtoSeqNumFilter filter = new ProtoSeqNumFilter();
                m_seqfilters_dic[key] = filter;
                bool ret = !filter.RecordSequence(seq);
                if (ret)
                {
                    Logger.LogDebug($"[v1 Create SEQUENCE DUPLICATE] ch:{channel_type}  Key:{key} Proto_ID:{header.protoid} Seq_Num:{seq}  Ip_hash:{m_data.m_ip_hash}, uid:{m_data.m_uid} robotid:{header.robot.id} robottype:{header.robot.type} NSeq:{filter.NSeq}");
                }
                else
                {
                    Logger.LogDebug($"[v1 Create SEQUENCE OK] ch:{channel_type} Key:{key} Proto_ID:{header.protoid} Seq_Num:{seq} robotid:{header.robot.id} robottype:{header.robot.type} NSeq:{filter.NSeq}");
                }

                return ret;
            }
        }
    }

    /// <summary>
    /// 检测S0从不同通道发来的重复数据包
    /// </summary>
    /// <param name="header"></param>
    /// <returns></returns>
    private bool Check_For_Duplicate_Packages(ProtoV3Header header, string channel_type)
    {
        // The V3 check differs from V1: packets from non-redundant-link robot types are never
        // treated as duplicates. Packets from a gpc sender also always pass.
        if (header.sender.type == (byte)E_S0_Unit_Type.gpc)
        {
            Logger.LogDebug($"[v3 CAP]: RobotId:{header.robot.id}, ProtoId:{header.protoid}, Seq: {header.seqnum};");
            return false;
        }

        // SN code responses and query results always pass, before the robot type is even checked.
        if (header.protoid == S0ProtoDef.RobotSNCodes_Rsp || header.protoid == S0ProtoDef.QueryInfoResult)
        {
            Logger.LogDebug($"[v3 query data ack]: RobotId:{header.robot.id}, ProtoId:{header.protoid}, Seq: {header.seqnum}; modeultype:{header.sender.type}");
            return false;
        }


        // Login packets pass unfiltered here too. All other packets are judged by the per-key
        // ProtoSeqNumFilter, as in the V1 path.
        if (AdapterSvrMgr.Instance.IsSupportRedundantLink(header.robot.type))
        {
            if (header.protoid == S0ProtoDef.RobotLoginReq)
            {
                return false;
            }

            if (header.protoid == S0ProtoDef.RobotLoginType)
            {
                return false;
            }

            ushort seq = header.seqnum;
            string key = Retransmis.Instance.BuildRedundantPacketKey(header);

            if (m_seqfilters_dic.ContainsKey(key))
            {
                ProtoSeqNumFilter filter = m_seqfilters_dic[key];
                bool ret = !filter.RecordSequence(seq);
                if (ret)
                {
                    Logger.LogDebug($"[V3 SEQUENCE DUPLICATE] ch:{channel_type}  Key:{key} Proto_ID:{header.protoid} Seq_Num:{seq}  Ip_hash:{m_data.m_ip_hash}, uid:{m_data.m_uid} robotid:{header.robot.id} robottype:{header.robot.type} NSeq:{filter.NSeq}");
                }
                else
                {
                    Logger.LogDebug($"[v3 SEQUENCE OK] ch:{channel_type}  Key:{key} Proto_ID:{header.protoid} Seq_Num:{seq} robotid:{header.robot.id} robottype:{header.robot.type} NSeq:{filter.NSeq}");
                }

                return ret;
            }
            else
            {
                ProtoSeqNumFilter filter = new ProtoSeqNumFilter();
                m_seqfilters_dic[key] = filter;
                bool ret = !filter.RecordSequence(seq);
                if (ret)
                {
                    Logger.LogDebug($"[V3 CReate SEQUENCE DUPLICATE] ch:{channel_type}  Key:{key} Proto_ID:{header.protoid} Seq_Num:{seq}  Ip_hash:{m_data.m_ip_hash}, uid:{m_data.m_uid} robotid:{header.robot.id} robottype:{header.robot.type} NSeq:{filter.NSeq}");
                }
                else
                {
                    Logger.LogDebug($"[v3 Create SEQUENCE OK] ch:{channel_type}  Key:{key} Proto_ID:{header.protoid} Seq_Num:{seq} robotid:{header.robot.id} robottype:{header.robot.type} NSeq:{filter.NSeq}");
                }

                return ret;
            }
        }

        // V3 packets from robot types without redundant-link support reach here and are never
        // reported as duplicates.
        return false;
    }

    /// <summary>
    /// Four unit types count as environment devices and get the special tid mapping instead of the
    /// robot mapping.
    /// </summary>
    private bool IsSpecialEnv(byte robottype)
    {
        return robottype == (byte)E_S0_Unit_Type.lighting
                  || robottype == (byte)E_S0_Unit_Type.command_exhange
                  || robottype == (byte)E_S0_Unit_Type.supply
                  || robottype == (byte)E_S0_Unit_Type.artificial_intelligence_challenge_dart_launch_device; //增加飞镖赛 发射站的登录支持。 2024-07-06 
    }

    /// <summary>
    /// Replaces the account with an "s0unit_device_" name. Team id 0 is red and 1 is blue, per the
    /// dart comments; the lighting device gets team 2. The supply station, and any id and type pair
    /// not listed, return without setting tid or teamid, so the values already in req stay.
    /// </summary>
    private void SetSpecialEnvTidAndTeamID(byte robottype, byte robotid, ref S1ProtoLoginReq req)
    {
        req.account = $"s0unit_device_{robotid}_{robottype}";
        if (robotid == 1 && robottype == (byte)E_S0_Unit_Type.lighting)
        {
            req.tid = 10016u;
            req.teamid = 2;
            return;
        }
        else if (robotid == 1 && robottype == (byte)E_S0_Unit_Type.artificial_intelligence_challenge_dart_launch_device)
        {
            req.tid = 10017u; // 红方飞镖发射站
            req.teamid = 0;
            Logger.LogDebug($"红方飞镖发射站请求登录。");
            return;
        }
        else if (robotid == 2 && robottype == (byte)E_S0_Unit_Type.artificial_intelligence_challenge_dart_launch_device)
        {
            req.tid = 10017u; // 蓝方飞镖发射站 
            req.teamid = 1;
            Logger.LogDebug($"蓝方飞镖发射站请求登录。");
            return;
        }
        else if (robottype == (byte)E_S0_Unit_Type.supply)
        {
            // Supply stations only log here; tid and teamid are not assigned.
            Logger.LogDebug($"[Supply]: 补给站禁止登录。");
            return;
        }
        else if(robotid == 1 && robottype == (byte)E_S0_Unit_Type.command_exhange)
        {
            req.tid = 10019u;
            req.teamid = 0;
            return;
        }
        else if (robotid == 2 && robottype == (byte)E_S0_Unit_Type.command_exhange)
        {
            req.tid = 10019u;
            req.teamid = 1;
            return;
        }

    }

    /// <summary>
    /// Red units use ids 1 to 14 and team 0; the matching blue unit uses id+100 and team 1, with
    /// the same tid. A pair that matches no branch leaves tid and teamid untouched.
    /// </summary>
    private void SetRobotTidAndTeamID(byte robottype, byte robotid, ref S1ProtoLoginReq req)
    {
        // Id 201 is checked first and matches any robot type, giving tid 10015 and team 2.
        if(robotid == 201)
        {
            req.tid = 10015u;
            req.teamid = 2;
            return;
        }

        else if (robotid == 1 && robottype == (byte)E_S0_Unit_Type.mech)
        {
            req.tid = 10001u;
            req.teamid = 0;
            return;
        }
        else if (robotid == 101 && robottype == (byte)E_S0_Unit_Type.mech)
        {
            req.tid = 10001u;
            req.teamid = 1;
            return;
        }
        else if (robotid == 2 && robottype == (byte)E_S0_Unit_Type.power_management)
        {
            req.tid = 10002u;
            req.teamid = 0;
            return;
        }
        else if (robotid == 102 && robottype == (byte)E_S0_Unit_Type.power_management)
        {
            req.tid = 10002u;
            req.teamid = 1;
            return;
        }
        // 修复兵种判断错误。
        else if (robottype == (byte)E_S0_Unit_Type.vision_measurement)
        {
            // 修改添加3-5 号 步兵红蓝方。
            if(robotid == 3 || robotid == 4 || robotid == 5)
            {
                req.teamid = 0;
                req.tid = 10000u;
            }
            // Any vision_measurement id outside 3–5 and 103–105 returns at the end of this branch
            // without setting tid or teamid, and later branches are not tried.
            if (robotid == 103 || robotid == 104 || robotid == 105)
            {
                req.teamid = 1;
                req.tid = 10000u;
            }
            return;
        }
        else if (robotid == 10 && robottype == (byte)E_S0_Unit_Type.hero)
        {
            req.tid = 10005u;
            req.teamid = 0;
            return;
        }
        else if (robotid == 110 && robottype == (byte)E_S0_Unit_Type.hero)
        {
            req.tid = 10005u;
            req.teamid = 1;
            return;
        }
        else if (robotid == 6 && robottype == (byte)E_S0_Unit_Type.dart)
        {
            req.tid = 10009u;
            req.teamid = 0;
            return;
        }
        else if (robotid == 106 && robottype == (byte)E_S0_Unit_Type.dart)
        {
            req.tid = 10009u;
            req.teamid = 1;
            return;
        }
        else if (robotid == 7 && robottype == (byte)E_S0_Unit_Type.engineer)
        {
            req.tid = 10010u;
            req.teamid = 0;
            return;
        }
        else if (robotid == 107 && robottype == (byte)E_S0_Unit_Type.engineer)
        {
            req.tid = 10010u;
            req.teamid = 1;
            return;
        }
        else if (robotid == 8 && robottype == (byte)E_S0_Unit_Type.air_drop_control)
        {
            req.tid = 10011u;
            req.teamid = 0;
            return;
        }
        else if (robotid == 108 && robottype == (byte)E_S0_Unit_Type.air_drop_control)
        {
            req.tid = 10011u;
            req.teamid = 1;
            return;
        }
        else if (robotid == 9 && robottype == (byte)E_S0_Unit_Type.uav)
        {
            req.tid = 10012u;
            req.teamid = 0;
            return;
        }
        else if (robotid == 109 && robottype == (byte)E_S0_Unit_Type.uav)
        {
            req.tid = 10012u;
            req.teamid = 1;
            return;
        }
        else if (robotid == 11 && robottype == (byte)E_S0_Unit_Type.sentry)
        {
            req.tid = 10013u;
            req.teamid = 0;
            return;
        }
        else if (robotid == 111 && robottype == (byte)E_S0_Unit_Type.sentry)
        {
            req.tid = 10013u;
            req.teamid = 1;
            return;
        }
        else if (robotid == 13 && robottype == (byte)E_S0_Unit_Type.general_sentry) //ICRA新增哨兵分类从该类实体继承，  哨兵主控板登录
        {
            req.tid = 10020u;
            req.teamid = 0;
            return;
        }
        else if (robotid == 113 && robottype == (byte)E_S0_Unit_Type.general_sentry)
        {
            req.tid = 10020u;
            req.teamid = 1;
            return;
        }
        else if (robotid == 12 && robottype == (byte)E_S0_Unit_Type.radar) //增加雷达登录支持 2023-12-01
        {
            req.tid = 10023u;
            req.teamid = 0;
            return;
        }
        else if (robotid == 112 && robottype == (byte)E_S0_Unit_Type.radar)
        {
            req.tid = 10023u;
            req.teamid = 1;
            return;
        }
        else if (robotid == 14 && robottype == (byte)E_S0_Unit_Type.decision_maker) //增加决策器登录支持 2024-01-02
        {
            req.tid = 10024u;
            req.teamid = 0;
            return;
        }
        else if (robotid == 114 && robottype == (byte)E_S0_Unit_Type.decision_maker)
        {
            req.tid = 10024u;
            req.teamid = 1;
            return;
        }
    }

    /// <summary>
    /// Chooses the device mapping or the robot mapping by robot type only; the id is passed through
    /// for the branch checks.
    /// </summary>
    private void SetT_Tid_And_TeamID(byte robottype, byte robotid, ref S1ProtoLoginReq req)
    {
        if(IsSpecialEnv(robottype)) 
        {
            SetSpecialEnvTidAndTeamID(robottype, robotid, ref req);
            return;
        }
        else
        {
            SetRobotTidAndTeamID(robottype, robotid, ref req);
            return;
        }
    }
    
    /// <summary>
    /// Builds the S1 login request from the V1 header and sends it to the server. Password is
    /// copied from the account before SetT_Tid_And_TeamID runs, so for environment devices the
    /// account becomes the device name while the password keeps the robot name. The request, hash,
    /// id and type are stored for the ack handler and the Redis keys.
    /// </summary>
    private void S0V1_RobotLoginReq(object header, object body)
    {
        ProtoV1Header hd = header as ProtoV1Header;
        RobotLoginReq b = body as RobotLoginReq;

        S1ProtoLoginReq req = new S1ProtoLoginReq();
        req.account = $"s0unit_robot_{hd.robot.id}_{hd.robot.type}";
        req.password = req.account;
        req.hash = b.robotIdentifier;
        SetT_Tid_And_TeamID(hd.robot.type, hd.robot.id, ref req);
      
        // S1_RobotLoginAck later reads m_login_req.tid, so the stored request must match what was
        // sent.
        AdapterSvrMgr.Instance.SendS1Proto(this, S1ProtoDef.ID_S1ProtoLoginReq, req, SendProtoType.esp_To_Server);

        m_data.m_mac_hash = req.hash;
        m_data.m_login_req = req;
        m_data.m_s0_id= hd.robot.id;    
        m_data.m_s0_type = hd.robot.type;

        var n = GetVistorChannelInfo();
        string remoteaddress = n.Item1;
        string remote_port = n.Item2;
        string remote_key = n.Item3;
        Logger.LogInfo($"[LOGIN][V1]: account:{req.account}, uid:{m_data.m_uid}, mac_hash:{m_data.m_mac_hash}, Ip_hash:{m_data.m_ip_hash}, ip:{remoteaddress} port:{remote_port} key:{remote_key}  localTcpAddr:{m_data.GetServerChannel("tcp").LocalAddress}");

        // Timestamp read by LogRobotLoginInfo when it prints the login timeline.
        m_last_login_info_dic["recv_robot_login_req"] = DateTime.Now;
        LogRobotLoginInfo();
    }

    /// <summary>
    /// Same flow as the V1 handler, but it records no login timestamp and does not call
    /// LogRobotLoginInfo.
    /// </summary>
    private void S0V3_RobotLoginReq(object header, object body)
    {
        ProtoV3Header hd = header as ProtoV3Header;
        RobotLoginReq b = body as RobotLoginReq;

        S1ProtoLoginReq req = new S1ProtoLoginReq();
        req.account = $"s0unit_robot_{hd.robot.id}_{hd.robot.type}";
        req.password = req.account;
        req.hash = b.robotIdentifier;
        SetT_Tid_And_TeamID(hd.robot.type, hd.robot.id, ref req);

        AdapterSvrMgr.Instance.SendS1Proto(this, S1ProtoDef.ID_S1ProtoLoginReq, req, SendProtoType.esp_To_Server);

        m_data.m_mac_hash = req.hash;
        m_data.m_login_req = req;
        m_data.m_s0_id = hd.robot.id;
        m_data.m_s0_type = hd.robot.type;

        var n = GetVistorChannelInfo();
        string remoteaddress = n.Item1;
        string remote_port = n.Item2;
        string remote_key = n.Item3;
        Logger.LogInfo($"[LOGIN][V3]: account:{req.account}, Ip_hash:{m_data.m_ip_hash}, uid:{m_data.m_uid} ip:{remoteaddress} port:{remote_port} key:{remote_key} localTcpAddr:{m_data.GetServerChannel("tcp").LocalAddress}");
    }

    /// <summary>
    /// Unpacks the server's login result. Only on success are m_login_ack and m_uid replaced; on
    /// failure the previous values stay, which keeps the Redis writes gated.
    /// </summary>
    private void S1_RobotLoginAck(object header, object body)
    {
        //  登录认证结果.
        S1ProtoLoginAck resp = new S1ProtoLoginAck();
        resp.UnPack(header as S1ProtoHeader, body as ByteBuffer);

        if(resp.resultID == e_LoginAck_ResultType.elrt_成功){
            m_data.m_login_ack = resp;
            m_data.m_uid = resp.uid;
        }

        RobotLoginAck ack = new RobotLoginAck();
        // Environment-device tids 10016–10019 first get an EnvConnectACK with result 1. Then every
        // login, device or robot, gets RobotLoginAck.
        switch ((uint)m_data.m_login_req.tid)
        {
            case 10016u:
            case 10017u:
            case 10018u:
            case 10019u:
            {
                ack.result = 1u;
                AdapterSvrMgr.Instance.SendS0RobotProto( this, S0ProtoDef.EnvConnectACK, ack, SendProtoType.esp_To_Client, DecoderSelecType.V1_Decoder, 1, 1, 0);
            }
            break;
            
            default:
            break;
        }

        // The same ack object is reused with result set to 0, whatever resultID the server
        // returned.
        ack.result = 0u;
        AdapterSvrMgr.Instance.SendS0RobotProto( this, S0ProtoDef.RobotLoginAck, ack, SendProtoType.esp_To_Client, DecoderSelecType.V1_Decoder, 1, 1, 0);

        var n = GetVistorChannelInfo();
        string remoteaddress = n.Item1;
        string remote_port = n.Item2;
        string remote_key = n.Item3;
        Logger.LogInfo(
            $"[LOGIN_ACK][V1] account:{m_data.m_login_req.account}, uid:{m_data.m_uid}, mac_hash:{m_data.m_mac_hash}," +
            $" Ip_hash:{m_data.m_ip_hash}, ip:{remoteaddress} port:{remote_port} key:{remote_key}" +
            $"  localTcpAddr:{m_data.GetServerChannel("tcp").LocalAddress}");

        m_last_login_info_dic["send_robot_login_ack"] = DateTime.Now;
        LogRobotLoginInfo();
    }

    /// <summary>
    /// Answers the S1 heartbeat with a NewHeartBeat_Rsp to the robot. The timestamp is updated on
    /// every ack, but a log line appears only for the first ack or after a gap of more than 2
    /// seconds. Example: acks every second log once; an ack after a 3-second pause logs again.
    /// </summary>
    private void S1_RobotHeartBeatAck(S1ProtoHeader header, ByteBuffer body)
    {
        newheartbeat hb = new newheartbeat();
        AdapterSvrMgr.Instance.SendS0RobotProto(this, S0ProtoDef.NewHeartBeat_Rsp, hb, SendProtoType.esp_To_Client, DecoderSelecType.V3_Decoder, 1, 1, 0);

        var now = DateTime.Now;
        if (m_last_login_info_dic.ContainsKey("send_robot_last_heartbeat"))
        {
            var last  = m_last_login_info_dic["send_robot_last_heartbeat"];
            if((now-last).TotalSeconds > 2) 
            {
                Logger.LogInfo($"[HeartBeatAck] send heart beat Ack! ip_hash:{m_data.m_ip_hash} uid:{m_data.m_uid}");
                m_last_login_info_dic["send_robot_last_heartbeat"] = now;
                LogRobotLoginInfo();
            } 
            else
            {
                m_last_login_info_dic["send_robot_last_heartbeat"] = now;
            }
        }
        else
        {
            Logger.LogInfo($"[HeartBeatAck] First send heart beat Ack! ip_hash:{m_data.m_ip_hash} uid:{m_data.m_uid}");
            m_last_login_info_dic["send_robot_last_heartbeat"] = now;
            LogRobotLoginInfo();
        }
    }

    /// <summary>
    /// Forwards the status request to the robot as an empty RobotNetworkStatus over the V3 encoder.
    /// </summary>
    private void S1_RobotNetworkStatusReq(S1ProtoHeader header, ByteBuffer body)
    {
        var last_status = new RobotNetworkStatus();
        AdapterSvrMgr.Instance.SendS0RobotProto(this, S0ProtoDef.RobotNetworkStatus_Req, last_status, SendProtoType.esp_To_Client, DecoderSelecType.V3_Decoder, 1, 1, 0);
    }

    private void S1_RobotSNCodesReq(S1ProtoHeader header, ByteBuffer body)
    {
        var sn = new RobotSNCodes();
        // The trailing arguments here are 0, 255, 255, unlike the 1, 1, 0 used by the other robot
        // sends in this file.
        AdapterSvrMgr.Instance.SendS0RobotProto(this, S0ProtoDef.RobotSNCodes_Req, sn, SendProtoType.esp_To_Client, DecoderSelecType.V3_Decoder, 0, 255, 255);
        
        Logger.LogInfo($"sn req S0Robot[{m_data.m_s0_id}]");
    }
    /// <summary>
    /// Copies the initial config request into an S1 config table and sends it to the server as
    /// proto 10048. The body is cast directly, so a wrong type throws instead of yielding null.
    /// ResCount equals the length of the request's res array.
    /// </summary>
    private void S0V1_RobotConfigTabReq(object header, object body)
    {
        ProtoV1Header hd = header as ProtoV1Header;
        RobotInitCfgTabReq req = (RobotInitCfgTabReq)body;

        S1BattleProto2022RobotInitCfgTab tab = new S1BattleProto2022RobotInitCfgTab();
        tab.Ext17MmSpeed = req.ext_17mm_speed;
        int n = req.res.Length;
        for (int i = 0; i < n; i++)
        {
            tab.Res.Add(req.res[i]);
        }
        tab.ResCount = n;

        AdapterSvrMgr.Instance.SendS1Proto(this, 10048, tab, SendProtoType.esp_To_Server);

        Logger.LogInfo($"[LOGIN][V1] RobotConfigTabReq robotid:{hd.robot.id} robottype:{hd.robot.type} {m_data.GetServerChannel("tcp").LocalAddress}");
        m_last_login_info_dic["recv_robot_cfg_req"] = DateTime.Now;
    }


    /// <summary>
    /// Prints one line with the last time of each login step. Any step whose key has not been
    /// stored in m_last_login_info_dic is shown as "Nothing".
    /// </summary>
    public void LogRobotLoginInfo()
    {
        string recv_robot_login_req = "Nothing";
        string send_robot_login_ack = "Nothing";
        string recv_robot_cfg_req = "Nothing";
        string send_robot_cfg_ack = "Nothing";
        string recv_robot_last_heartbeat = "Nothing";
        string send_robot_last_heartbeat = "Nothing";
        string recv_robot_login_type = "Nothing";

        if (m_last_login_info_dic.ContainsKey("recv_robot_login_req"))
        {
            recv_robot_login_req = m_last_login_info_dic["recv_robot_login_req"].ToString();
        }

        if (m_last_login_info_dic.ContainsKey("send_robot_login_ack"))
        {
            send_robot_login_ack = m_last_login_info_dic["send_robot_login_ack"].ToString();
        }

        if (m_last_login_info_dic.ContainsKey("recv_robot_cfg_req"))
        {
            recv_robot_cfg_req = m_last_login_info_dic["recv_robot_cfg_req"].ToString();
        }

        // The value under "send_robot_last_cfg" is printed as sendCfgAck.
        if (m_last_login_info_dic.ContainsKey("send_robot_last_cfg"))
        {
            send_robot_cfg_ack = m_last_login_info_dic["send_robot_last_cfg"].ToString();
        }

        if (m_last_login_info_dic.ContainsKey("recv_robot_last_heartbeat"))
        {
            recv_robot_last_heartbeat = m_last_login_info_dic["recv_robot_last_heartbeat"].ToString();
        }

        if (m_last_login_info_dic.ContainsKey("recv_robot_logintype"))
        {
            recv_robot_login_type = m_last_login_info_dic["recv_robot_logintype"].ToString();
        }
        if (m_last_login_info_dic.ContainsKey("send_robot_last_heartbeat"))
        {
            send_robot_last_heartbeat = m_last_login_info_dic["send_robot_last_heartbeat"].ToString();
        }

        Logger.LogInfo($"[Login Info] Robot:{m_data.m_s0_id} hash:{m_data.m_ip_hash}, uid: {m_data.m_uid} loginReq:{recv_robot_login_req} loginAck:{send_robot_login_ack} loginType:{recv_robot_login_type} recvCfgReq:{recv_robot_cfg_req} sendCfgAck:{send_robot_cfg_ack} recvHeartBeat:{recv_robot_last_heartbeat} sendHeartBeat:{send_robot_last_heartbeat}");
    }
}
