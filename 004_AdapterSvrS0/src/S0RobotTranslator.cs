/*
 * Routes each decoded packet from a robot or field device, and each message from the match server,
 * to the handler for its message ID, and tears down a device's connection on release.
 * ProcessS0RobotPacket first stamps the channel's last-seen time. It then reads either the old
 * (V1) or the new (V3) header, according to the decoder type. Next it tallies uplink sequence
 * numbers and bytes for the udp_wifi and udp_video channels, and drops V1 marker packets and any
 * packet that Check_For_Duplicate_Packages flags. Only then does it call the handler chosen by
 * protoid. ProcessS1Packet does none of this filtering; it wraps the body in a ByteBuffer and
 * dispatches on protoID. UpdateTimers calls Set_RedisData_Of_Speed and Set_RedisData_Of_PLR
 * whenever its two timers fire.
 */
#define CHECK95
#define UDP_SELF_PROTECT
using System.Collections.Generic;
using System;
using System.Net;
using DotNetty.Transport.Channels;
using System.Linq;
using System.Security.AccessControl;
using DotNetty.Transport;
using Google.Protobuf;
using MySql.Data.MySqlClient;

namespace AdapterSvrS0;
public partial class S0RobotTranslator : TranslatorVistor
{
    /// <summary>
    /// Schedules the call to Set_RedisData_Of_Speed; it is advanced only in UpdateTimers, so if
    /// UpdateTimers is never called, that call never happens.
    /// </summary>
    private Timerr m_timer_network_status_speed = new Timerr();
    /// <summary>
    /// A separate timer for Set_RedisData_Of_PLR; it keeps its own elapsed state, so the speed and
    /// PLR calls are scheduled independently of each other.
    /// </summary>
    private Timerr m_timer_network_status_PLR = new Timerr();
    public S0RobotTranslator()
    {
        // Both timers get identical arguments here and are ticked and reset the same way in
        // UpdateTimers, so they stay in step with each other; changing one interval here splits
        // them apart.
        m_timer_network_status_speed.Init(1.0f, -1);
        m_timer_network_status_PLR.Init(1.0f, -1);
    }
    /// <summary>
    /// Runs the base release first. Then, only when param is given, it closes the channels tied to
    /// the connection, expecting param to be the IChannelHandlerContext of that connection.
    /// </summary>
    public override void Release(System.Object param)
    {
        base.Release(param);
        // A null param leaves only the base release done: no channel is closed and no UDP mapping
        // is removed.
        if (null != param)
        {
            // The context's own channel is the lookup key for both the paired TCP channel and the
            // wifi UDP endpoint below.
            IChannelHandlerContext context = param as IChannelHandlerContext;

            // The manager maps the context's channel to a paired TCP channel; a null result means
            // no pairing is registered, and only the context's own channel gets closed.
            IChannel netChannel = AdapterSvrMgr.Instance.GetKey_S0RobotTCP(context.Channel);
            IChannel serverChannel = context.Channel;

            // CloseAsync is not awaited, so Release returns before the close completes; both
            // closes are only requested here.
            if (null != netChannel)
                netChannel.CloseAsync();

            if (null != serverChannel)
                serverChannel.CloseAsync();

            // The TCP count is traced right after the close requests are issued, without waiting
            // for them to finish, and no TCP mapping is removed in this method.
            Common._Trace($"- S0 Robot TcpTcp Count {AdapterSvrMgr.Instance.Count_S0RobotTCP()} (B)");

            //Remove S0 Robot UDP (connected by wifi)
            EndPoint netEndPoint_wifi = AdapterSvrMgr.Instance.GetKey_S0RobotUDP_Wifi(context.Channel);
            IChannel netChannel3 = context.Channel;
            // The wifi UDP endpoint mapping is removed only when the lookup by the context's
            // channel found one, so a connection with no wifi endpoint skips this step.
            if (null != netEndPoint_wifi)
                AdapterSvrMgr.Instance.Remove_S0RobotUDP_Wifi(netEndPoint_wifi);

            if (null != netChannel3)
                netChannel3.CloseAsync();

            // Traced after the removal, so when an endpoint was found the count already excludes
            // it.
            Common._Trace($"- S0 Robot Udp(wifi)Tcp Count {AdapterSvrMgr.Instance.Count_S0RobotUDP_Wifi()}");
        }
    }

    Dictionary<string, Queue<int>> m_seqnums_dic = new Dictionary<string, Queue<int>>();
    Dictionary<string, Dictionary<int, long>> m_seqnums_timestamp_dic = new Dictionary<string, Dictionary<int, long>>();

    Dictionary<string, ProtoSeqNumFilter> m_seqfilters_dic =
        new Dictionary<string, ProtoSeqNumFilter>();

    private Dictionary<String, DateTime> m_last_login_info_dic = new Dictionary<String, DateTime>();
    /// <summary>
    /// The channel's last-seen time is written to m_data.m_vistor_timestamps for every packet,
    /// before the decoder type is checked. An s0rptype other than V1 or V3 gets only that
    /// timestamp. Within each branch the order is fixed: count uplink stats, then filter, then
    /// dispatch. As a result the counters include packets that the filter later drops.
    /// </summary>
    protected override void ProcessS0RobotPacket(ToAdapterSvr_RecvProtoEvent ev)
    {
        //Update Network Metrics Source
        m_data.m_vistor_timestamps[ev.channel_type] = Common.GetCurrTimeStamp(1);

        //Update Game Data

        #region 旧架构
        if (ev.s0rptype == (int)DecoderSelecType.V1_Decoder) //Old-Version Protocol
        {
            // The `as` cast relies on s0rptype having said V1; sender.type, pack_type, seqnum and
            // protoid are all read from this header.
            ProtoV1Header header = ev.s0rheader as ProtoV1Header;

            {
                //Is from Server
                bool bFromServerInstance = (header.sender.type == 1);
                //Is not CONST_MARKER
                bool bNotCONST_MARKER = (header.pack_type != 1);
                // A packet counts toward the uplink stats only when sender.type is 1 and pack_type
                // is not 1. Channels other than udp_wifi and udp_video match none of the checks
                // below and add nothing.
                if (bFromServerInstance && bNotCONST_MARKER)
                {
                    // The dictionary serves as a set of seen sequence numbers. The ContainsKey
                    // guard stops Add from throwing ArgumentException on a repeated seqnum, so
                    // each seqnum is stored once.
                    if (ev.channel_type == "udp_wifi" && !m_data.m_wifi_uplink_packets.ContainsKey(header.seqnum))
                        m_data.m_wifi_uplink_packets.Add(header.seqnum, true);

                    // The video channel keeps its own set, so the same seqnum seen on udp_wifi and
                    // on udp_video is recorded once in each.
                    if (ev.channel_type == "udp_video" && !m_data.m_video_uplink_packets.ContainsKey(header.seqnum))
                        m_data.m_video_uplink_packets.Add(header.seqnum, true);

                    // Byte totals grow on every counted packet, repeats included. Example: two
                    // udp_wifi packets with seqnum 7 and datalen 100 leave a single key 7 in
                    // m_wifi_uplink_packets but add 200 to m_wifi_uplink_speed.
                    if (ev.channel_type == "udp_wifi")
                    {
                        m_data.m_wifi_uplink_speed += ev.datalen;
                    }

                    // Same rule for udp_video; since channel_type holds one value, a packet adds
                    // to at most one of the two totals.
                    if (ev.channel_type == "udp_video")
                    {
                        m_data.m_video_uplink_speed += ev.datalen;
                    }
                }
            }

            // Markers skip Check_For_Duplicate_Packages entirely. A non-marker that it flags
            // returns here, after it was already counted above.
            if (header.pack_type != 1)
            { // ignore marker
                if (Check_For_Duplicate_Packages(header, ev.channel_type) == true)
                    return;
            }

            // Markers returned here never reach the login log or the handler chain below.
            if (header.pack_type == 1) //如果是上层软件发过来的nop marker 就丢弃
                return;

            if (header.protoid == S0ProtoDef.RobotLoginReq)
            {
                // Written before S0V1_RobotLoginReq runs, so uid, mac_hash and Ip_hash show what
                // m_data held before this login was handled.
                Logger.LogInfo($"[LOGIN][{ev.channel_type}]:  uid:{m_data.m_uid}, mac_hash:{m_data.m_mac_hash}, Ip_hash:{m_data.m_ip_hash},  localTcpAddr:{m_data.GetServerChannel("tcp").LocalAddress}");
            }

            {
                //Decoded Body
                System.Object body = ev.s0rbody;

                // An if/else chain on protoid: the first matching branch runs, and an unlisted
                // protoid falls through with no handler call and no log. body stays an untyped
                // object; the branch chosen by protoid decides which handler interprets it.
                if (header.protoid == S0ProtoDef.RobotLoginReq)
                { S0V1_RobotLoginReq(header, body); }

                else if (header.protoid == S0ProtoDef.ConfigTabReq)
                { S0V1_RobotConfigTabReq(header, body); }

                else if (header.protoid == S0ProtoDef.RobotStatusReq)
                { S0V1_RobotStatusReq(header, body); }

                else if (header.protoid == S0ProtoDef.WeaponFireReq)
                { S0V1_RobotWeaponFire(header, body); }

                else if (header.protoid == S0ProtoDef.OnHitReq)
                { S0V1_RobotHited(header, body); }

                else if (header.protoid == S0ProtoDef.TestTimeDelayDownDataAck)
                { S0V1_RobotTestDelayDownDataAck(header, body); }

                else if (header.protoid == S0ProtoDef.RfidReq)
                { S0V1_RFIDReq(header, body); }

                else if (header.protoid == S0ProtoDef.IOCtr_CfgReq)
                { S0V1_IOCfg(header, body); }

                else if (header.protoid == S0ProtoDef.IOCtr_CfgAck)
                { S0V1_AckSetIoCtrCfg(header, body); }

                else if (header.protoid == S0ProtoDef.EnvDevicesDescripeReq)
                { S0V1_EnvDevDesReq(header, body); }

                else if (header.protoid == S0ProtoDef.Energy2019StateReport)
                { S0V1_Energy2019StateReport(header, body); }

                else if (header.protoid == S0ProtoDef.Energy2019ArmorHitUpload)
                { S0V1_Energy2019ArmorHitUpload(header, body); }

                else if (header.protoid == S0ProtoDef.SiloStatusReq)
                { S0V1_SiloStatus(header, body); }

                else if (header.protoid == S0ProtoDef.SupplyFreedAck)
                { S0V1_SupplyFreedAck(header, body); }
                else if (header.protoid == S0ProtoDef.SupplyReloadAck)
                { S0V1_SupplyReloadAck(header, body); }
                else if (header.protoid == S0ProtoDef.SupplyStateReport)
                { S0V1_SupplyStateReport(header, body); }

                else if (header.protoid == S0ProtoDef.Safety_FlycatAck)
                { S0V1_SetFlycatStatusAck(header, body); }
                else if (header.protoid == S0ProtoDef.Safety_FlycatStatus)
                { S0V1_FlycatStatus(header, body); }


                else if (header.protoid == S0ProtoDef.SetFlyCatLightAck)
                { S0V1_FlyCatLightAck(header, body); }

                else if (header.protoid == S0ProtoDef.CMD_RobotIRCheck)
                { S0V1_RobotIrCheck(header, body); }
                else if (header.protoid == S0ProtoDef.ExtToServer)
                { S0V1_Communication(header, body); }
                else if (header.protoid == S0ProtoDef.NtpServerIpReq)
                { S0V1_NTPServerIp(header, body); }
                else if (header.protoid == S0ProtoDef.CMD_MoudleLifeReq)
                { S0V1_MoudleLife(header, body); }
                else if (header.protoid == S0ProtoDef.BaseRobotDevCtlCmdAck)
                { S0V1_BaseRobotDevCtrAck(header, body); }
                else if (header.protoid == S0ProtoDef.CAP_PushSensorInfo)
                { S0V1_S1BattleProto2022RobotPushSensorInfo(header, body); }
                else if (header.protoid == S0ProtoDef.CAP_GetCheckCapAck)
                { S0V1_S1BattleProto2022RobotGetCheckCapAck(header, body); }
                else if (header.protoid == S0ProtoDef.CAP_MeasureStartRsp)
                { S0V1_S1BattleProto2022RobotMeasureStartRsp(header, body); }
                else if (header.protoid == S0ProtoDef.CAP_MeasureStopRsp)
                { S0V1_S1BattleProto2022RobotMeasureStopRsp(header, body); }
                else if (header.protoid == S0ProtoDef.NewHeartBeat_Req)
                { S0V1_S1BattleProto2022RobotNewHeartBeat(header, body); }
                else if (header.protoid == S0ProtoDef.ExchangeProClearOreRes)
                { S0V1_S1BattleProto2022ExchangeProClearOreRes(header, body); }
                else if (header.protoid == S0ProtoDef.EvengyArmorLifeAck)
                { S0V1_EnergyArmorLifeAck(header, body); }
                else if (header.protoid == S0ProtoDef.OutPostArmorResetFinish)
                { S0V1_S1BattleProto2023OutPostArmorResetFinish(header, body); }
                else if (header.protoid == S0ProtoDef.RobotNetworkStatus_Rsp)
                { S0V1_S1BattleProto2022RobotNetworkStatus(header, body); }
                else if (header.protoid == S0ProtoDef.EenrgyAngleReport)
                { S0V1_S1BattleProto2023EnergyAngleReport(header, body); }
                else if (header.protoid == S0ProtoDef.ArmorLifeNewResult)
                { S0V1_RobotArmorLife(header, body); }
                else if (header.protoid == S0ProtoDef.IRArmorSelfCheckAck)
                { S0V1_IRArmorSelfCheckAck(header, body); }

                else if (header.protoid == S0ProtoDef.BaseRobotDartTargetCtrlAck)
                { S0V1_BaseRobotDartTargetCtrlAck(header, body); }

                else if (header.protoid == S0ProtoDef.BaseRobotDevReq)
                { S0V1_BaseRobotStatus(header, body); }

                else if (header.protoid == S0ProtoDef.StudentSerialPortInfos)
                { S0V1_StudentSerialPortInfos(header, body); }

                else if (header.protoid == S0ProtoDef.OutPostStatus)
                { S0V1_OutPostStatus(header, body); }

                else if (header.protoid == S0ProtoDef.RobotLoginType)
                { S0V1_RobotLoginTypeClearFilter(header, body); }
                else if (header.protoid == S0ProtoDef.ArmorLightInfoWatch)
                { S0V1_ArmorLightInfoWatch(header, body); }
                else if (header.protoid == S0ProtoDef.CAP_SensorTotalEnergy)
                { S0V1_S1BattleProto2023RobotCapSensorTotalEnergy(header, body); }
                else if (header.protoid == S0ProtoDef.BrirerelVTM24SettingRsp)
                { S0V1_S1BattleProto2024RobotVtmSetRsp(header, body); }
                else if (header.protoid == S0ProtoDef.CameraInfoPush)
                { S0V1_S1BattleProto2024CameraInfoPush(header, body); }
                else if (header.protoid == S0ProtoDef.BrirerelMcExchangesMatchModeSetRsp)
                { S0V1_S1BattleProto2024BrirerelMcExchangesMatchModeSetRsp(header, body); }
                else if (header.protoid == S0ProtoDef.BrirerelMcSetExchangesMatchMatchfreqRsp)
                { S0V1_S1BattleProto2024BrirerelMcSetExchangesMatchMatchfreqRsp(header, body); }
                else if (header.protoid == S0ProtoDef.RobotSNCodes_Rsp)
                { S0V1_RobotSNCodesAck(header, body); }

                else if (header.protoid == S0ProtoDef.SiloEnvCamerasInfo)
                { S0V1_SiloEnvCamerasInfo(header, body); }

                else if (header.protoid == S0ProtoDef.CameraMajorVersionRsq)
                { S0V1_CameraMajorVersionRsq(header, body); }

                else if (header.protoid == S0ProtoDef.SiloEnvCamerasInfo)
                { S0V1_SiloEnvCamerasInfo(header, body); }
                else if (header.protoid == S0ProtoDef.MissileDataReq)
                { S0V1_SiloEnvMissleDta(header, body); }
                else if (header.protoid == S0ProtoDef.DartTargetActionFeedBack)
                { S0V1_DartTargetActionFeedBack(header, body); }
                else if (header.protoid == S0ProtoDef.DeviceHMSCommonData)
                { S0V1_DeviceHMSCommonData(header, body); }
                else if (header.protoid == S0ProtoDef.CameraVersionRsp)
                { S0V1_CameraVersionRsq(header, body); }
                else if (header.protoid == S0ProtoDef.CameraCountryRsp)
                { S0V1_CameraCountryRsq(header, body); }
                else if (header.protoid == S0ProtoDef.RobotChassisEnergySegmentData)
                { S0V1_RobotChassisEnergySegmentData(header, body); }
                else if (header.protoid == S0ProtoDef.RobotChargeData)
                { S0V1_RobotChargeData(header, body); }
                else if (header.protoid == S0ProtoDef.LaserDetectStatus)
                { S0V1_LaserDetectStatus(header, body); }
                else if (header.protoid == S0ProtoDef.LaserDetectRecvLightStatus)
                { S0V1_LaserDetectRecvLightStatus(header, body); }
            }
        }
        #endregion
        else if (ev.s0rptype == (int)DecoderSelecType.V3_0_Decoder) //New-Version Protocol
        {
            // As in the V1 branch, the `as` cast relies on s0rptype; every field used below comes
            // from this V3 header.
            ProtoV3Header header = ev.s0rheader as ProtoV3Header;

            {
                //Is from Server
                bool bFromServerInstance = (header.sender.type == 1);
                //Is not CONST_MARKER
                bool bNotCONST_MARKER =
                    (header.protoid != S0ProtoDef.QueryInfoResult &&
                     header.protoid != S0ProtoDef.RobotSNCodes_Rsp);
                // V3 has no pack_type check. Instead, QueryInfoResult and RobotSNCodes_Rsp are
                // left out of the uplink counts, yet both still reach the handler chain below,
                // unlike V1 markers, which are dropped.
                if (bFromServerInstance && bNotCONST_MARKER)
                {
                    // V1 and V3 packets share m_wifi_uplink_packets and m_video_uplink_packets. A
                    // V1 packet and a V3 packet with the same seqnum on one channel therefore
                    // leave a single key.
                    if (ev.channel_type == "udp_wifi" && !m_data.m_wifi_uplink_packets.ContainsKey(header.seqnum))
                        m_data.m_wifi_uplink_packets.Add(header.seqnum, true);

                    if (ev.channel_type == "udp_video" && !m_data.m_video_uplink_packets.ContainsKey(header.seqnum))
                        m_data.m_video_uplink_packets.Add(header.seqnum, true);

                    // Bytes are added on every counted packet, repeats included, in the same way
                    // as the V1 branch.
                    if (ev.channel_type == "udp_wifi")
                    {
                        m_data.m_wifi_uplink_speed += ev.datalen;
                    }

                    // The video byte total follows the same rule and is shared with V1 packets on
                    // udp_video.
                    if (ev.channel_type == "udp_video")
                    {
                        m_data.m_video_uplink_speed += ev.datalen;
                    }
                }
            }

            // Every V3 packet goes through the duplicate check, including QueryInfoResult and
            // RobotSNCodes_Rsp. A flagged packet returns here after it has already been counted.
            if (Check_For_Duplicate_Packages(header, ev.channel_type) == true)
                return;

            {
                //Decoded Body
                System.Object body = ev.s0rbody;

                // The same first-match chain as in V1. StudentSerialPortInfos, OutPostStatus,
                // RobotSNCodes_Rsp, DartTargetActionFeedBack and LaserDetectRecvLightStatus reuse
                // S0V1_ handlers that the V1 chain also calls. Those handler names therefore
                // receive both a ProtoV1Header and a ProtoV3Header, and changing their parameter
                // types affects both branches.
                if (header.protoid == S0ProtoDef.RobotLoginReq)
                { S0V3_RobotLoginReq(header, body); }

                else if (header.protoid == S0ProtoDef.IOCtr_State)
                { S0V3_IoCtrState(header, body); }
                else if (header.protoid == S0ProtoDef.IOCtr_TriggerUpload)
                { S0V3_IoCtrTrigger(header, body); }

                else if (header.protoid == S0ProtoDef.EnvHeartBeatReq)
                { S0V3_EnvHeartBeatReq(header, body); }

                else if (header.protoid == S0ProtoDef.IOCtr_SetRmMotorsCfgAck)
                { S0V3_IoCtrSetRmMotorsCfgAck(header, body); }

                else if (header.protoid == S0ProtoDef.IOCtr_RmMotorsStatus)
                { S0V3_IoCtrRmMotorsStatus(header, body); }

                else if (header.protoid == S0ProtoDef.IOCtr_SetLightsRgbType1Ack)
                { S0V3_IOCtrSetLightsRgbType1Ack(header, body); }

                else if (header.protoid == S0ProtoDef.IOCtr_SetLightsRgbType2Ack)
                { S0V3_IOCtrSetLightsRgbType2Ack(header, body); }

                else if (header.protoid == S0ProtoDef.IOCtr_SetLightsRgbType3Ack)
                { S0V3_IOCtrSetLightsRgbType3Ack(header, body); }

                else if (header.protoid == S0ProtoDef.IOCtr_SetActuatorAck)
                { S0V3_IOCtrSetActuatorAck(header, body); }
                else if (header.protoid == S0ProtoDef.SupplyFreedAck)
                { S0V3_SupplyFreedAck(header, body); }
                else if (header.protoid == S0ProtoDef.SupplyReloadAck)
                { S0V3_SupplyReloadAck(header, body); }
                else if (header.protoid == S0ProtoDef.SupplyStateReport)
                { S0V3_SupplyStateReport(header, body); }
                else if (header.protoid == S0ProtoDef.QueryInfoResult)
                { S0V3_QueryInfoResult(header, body); }
                else if (header.protoid == S0ProtoDef.BaseRobotDevReq)
                { S0V3_BaseRobotStatus(header, body); }
                else if (header.protoid == S0ProtoDef.SetExchangeProCtrCMDAck)
                { S0V3_ExchangeProCtrAck(header, body); }
                else if (header.protoid == S0ProtoDef.ExchangeProLidarInfo)
                { S0V3_ExchangeProLidarInfo(header, body); }
                else if (header.protoid == S0ProtoDef.ExchangeProRealPosition)
                { S0V3_ExchangeProRealPosition(header, body); }
                else if (header.protoid == S0ProtoDef.ExtToServer)
                { S0V3_Communication(header, body); }
                else if (header.protoid == S0ProtoDef.CMD_MARK_DATE_RSP)
                { S0V3_S1BattleProto2022RobotCheckinTimeStamp(header, body); }
                else if (header.protoid == S0ProtoDef.CMD_MoudleLifeReq)
                { S0V3_MoudleLife(header, body); }
                else if (header.protoid == S0ProtoDef.CAP_PushCAPRTInfo)
                { S0V3_S1BattleProto2022RobotPushCAPRTInfo(header, body); }
                else if (header.protoid == S0ProtoDef.CAP_PushCAPInfo)
                { S0V3_S1BattleProto2022RobotPushCAPInfo(header, body); }
                else if (header.protoid == S0ProtoDef.IOCtr_CfgReq)
                { S0V3_IOCfg(header, body); }
                else if (header.protoid == S0ProtoDef.OutPostArmorResetAck)
                { S0V3_S1BattleProto2023OutPostArmorResetAck(header, body); }
                else if (header.protoid == S0ProtoDef.ExchangeProSetArmSpeedAck)
                { S0V3_ExchangeProSetArmSpeedAck(header, body); }
                else if (header.protoid == S0ProtoDef.ExchangeProErrorCodeInfo)
                { S0V3_ExchangeProErrorCodeInfo(header, body); }
                else if (header.protoid == S0ProtoDef.ArmorLifeNewResult)
                { S0V3_RobotArmorLife(header, body); }
                else if (header.protoid == S0ProtoDef.BaseRobotDartTargetCtrlAck)
                { S0V3_BaseRobotDartTargetCtrlAck(header, body); }
                else if (header.protoid == S0ProtoDef.StudentSerialPortInfos)
                { S0V1_StudentSerialPortInfos(header, body); }
                else if (header.protoid == S0ProtoDef.OutPostStatus)
                { S0V1_OutPostStatus(header, body); }
                else if(header.protoid == S0ProtoDef.NtpTimeReq)
                { S0V3NtpTimeReq(header, body); }
                else if (header.protoid == S0ProtoDef.RobotSNCodes_Rsp)
                { S0V1_RobotSNCodesAck(header, body); }
                else if (header.protoid == S0ProtoDef.DartTargetActionFeedBack)
                { S0V1_DartTargetActionFeedBack(header, body); }
                else if (header.protoid == S0ProtoDef.TechCoreRealPosition)
                { S0V3_TechCoreRealPosition(header, body); }
                else if (header.protoid == S0ProtoDef.TechCoreErrorInfo)
                { S0V3_TechCoreErrorInfo(header, body); }
                else if (header.protoid == S0ProtoDef.TechCoreCtrCMDAck)
                { S0V3_TechCoreCtrCMDAck(header, body); }
                else if (header.protoid == S0ProtoDef.TechCoreSetArmRunSpeedAck)
                { S0V3_TechCoreSetArmSpeedAck(header, body); }
                else if (header.protoid == S0ProtoDef.TechCoreDockingDeviceState)
                { S0V3_TechCoreDockingDeviceState(header, body); }
                else if (header.protoid == S0ProtoDef.RadarRadioStatus)
                { S0V3_RadarRadioStatus(header, body); }
                else if (header.protoid == S0ProtoDef.LaserDetectRecvLightStatus)
                { S0V1_LaserDetectRecvLightStatus(header, body);}
            }
        }
    }

    //人机交互信息响应
    protected override void ProcessS1Packet(ToAdapterSvr_RecvProtoEvent ev)
    {
        //Update Network Metrics Source
        m_data.m_server_timestamps[ev.channel_type] = Common.GetCurrTimeStamp(1);

        {
            // Server messages stamp m_data.m_server_timestamps rather than the robot-side
            // timestamps. On this path no sender check, marker drop, duplicate check or uplink
            // counting is done.
            S1ProtoHeader header = ev.s1cheader as S1ProtoHeader;
            // The raw body bytes are wrapped once here, and that one buffer goes to whichever
            // handler matches.
            ByteBuffer body = new ByteBuffer(ev.s1cbody as byte[]);

            // The first four IDs use S1ProtoDef constants; the rest are numeric literals, not in
            // numeric order. A new ID must be checked against the whole chain, since only the
            // first equal branch would run. Unmatched IDs are ignored without a log.
            if (header.protoID == S1ProtoDef.ID_S1ProtoLoginAck)
            { S1_RobotLoginAck(header, body); }

            else if (header.protoID == S1ProtoDef.ID_S1ProtoHeartBeatAck)
            { S1_RobotHeartBeatAck(header, body); }

            else if (header.protoID == S1ProtoDef.ID_S1ProtoRobotNetworkStatusReq)
            { S1_RobotNetworkStatusReq(header, body); }

            else if (header.protoID == S1ProtoDef.ID_S1ProtoRobotSNCodesReq)
            { S1_RobotSNCodesReq(header, body); }

            else if (header.protoID == 10049)
            { S1_RobotCfgTabAck(header, body); }
            else if (header.protoID == 10051)
            { S1_RobotsDataSync(header, body); }
            else if (header.protoID == 10060)
            { S1_RobotTestDelayDownData(header, body); }
            else if (header.protoID == 10061)
            { S1_RobotTestTimeDelayDownComplete(header, body); }
            else if (header.protoID == 10063)
            { S1_CONTROL_CMD_T(header, body); }
            else if (header.protoID == 10069)
            { S1_EnvBaseShellCtr(header, body); }
            else if (header.protoID == 10072)
            { S1_SetIoCtrCfg(header, body); }
            else if (header.protoID == 10074)
            { S1_SetIoCtrVal(header, body); }
            else if (header.protoID == 10079)
            { S1_EnvDevDescripe(header, body); }
            else if (header.protoID == 10082)
            { S1_Energy2019SetArmLight(header, body); }

            else if (header.protoID == 10083)
            { S1_Energy2020SetArmRotate(header, body); }

            else if (header.protoID == 10087)
            { S1_Env_Heart_Beat_Ack(header, body); }
            else if (header.protoID == 10085)
            { S1_Energy2019AmorSelfCHeck(header, body); }
            else if (header.protoID == 10101)
            { S1_SiloCtrDoor(header, body); }
            else if (header.protoID == 10104)
            { S1_DartEnvLed(header, body); }
            else if (header.protoID == 10088)
            { S1_IOCtrSetRmMotorsCfg(header, body); }
            else if (header.protoID == 10090)
            { S1_IOCtrSetRmMotorsVal(header, body); }
            else if (header.protoID == 10092)
            { S1_IOCtrSetLightsRgbType1(header, body); }
            else if (header.protoID == 10094)
            { S1_IOCtrSetLightsRgbType2(header, body); }
            else if (header.protoID == 10096)
            { S1_IOCtrSetLightsRgbType3(header, body); }
            else if (header.protoID == 10122)
            { S1_SupplyReloadReq(header, body); }
            else if (header.protoID == 10120)
            { S1_SupplyFreedReq(header, body); }
            else if (header.protoID == 10125)
            { S1_SupplyRestartReq(header, body); }
            else if (header.protoID == 10124)
            { S1_SupplyResetReq(header, body); }
            else if (header.protoID == 10127)
            { S1_SetFlyCatStatus(header, body); }
            else if (header.protoID == 10130)
            { S1_SetFlyCatLight(header, body); }
            else if (header.protoID == 10136)
            { S1_BaseLightingEffect(header, body); }
            else if (header.protoID == 10098)
            { S1_IOCtrSetActuator(header, body); }
            else if (header.protoID == 10138)
            { S1_EnergySetID(header, body); }
            else if (header.protoID == 10139)
            { S1_EnergySetLOGORGB(header, body); }
            else if (header.protoID == 10142)
            { S1_QueryRobotInfo(header, body); }
            else if (header.protoID == 10149)
            { S1_EnergyReset(header, body); }
            else if (header.protoID == 10150)
            { S1_ExchangeProCtrCMD(header, body); }
            else if (header.protoID == 10153)
            { S1_ExchangeProPosition(header, body); }
            else if (header.protoID == 10162)
            { S1_StuGameStatus(header, body); }
            else if (header.protoID == 10163)
            { S1_GameResult(header, body); }
            else if (header.protoID == 10164)
            { S1_RobotCurrentHP(header, body); }
            else if (header.protoID == 10165)
            { S1_StuICRABuffDebuffZoneStatus(header, body); }
            else if (header.protoID == 10166)
            { S1_StuEnvStatus(header, body); }
            else if (header.protoID == 10167)
            { S1_StuSupplyStatus(header, body); }
            else if (header.protoID == 10168)
            { S1_StuWarning(header, body); }
            else if (header.protoID == 10169)
            { S1_StuMissileRemainingTime(header, body); }
            else if (header.protoID == 10170)
            { S1_StuRobotBuff(header, body); }
            else if (header.protoID == 10171)
            { S1_StuAreialEnergy(header, body); }
            else if (header.protoID == 10172)
            { S1_StuRobotHurt(header, body); }
            else if (header.protoID == 10173)
            { S1_StuLeftBullet(header, body); }
            else if (header.protoID == 10174)
            { S1_StuRFIDStatus(header, body); }
            else if (header.protoID == 10175)
            { S1_StuSiloInfo(header, body); }
            else if (header.protoID == 10229)
            { S1_StuTeamRobotsPos(header, body); }
            else if (header.protoID == 10176)
            { S1_StuCustomControlData(header, body); }
            else if (header.protoID == 10177)
            { S1_StuClientSendCMD(header, body); }
            else if (header.protoID == 10179)
            { S1_StuCommunicationByteData(header, body); }
            else if (header.protoID == 10185)
            { S1_NtpServerIp(header, body); }
            else if (header.protoID == 10186)
            { S1_S1BattleProto2022RobotMoudleLife(header, body); }
            else if (header.protoID == 10188)
            { S1_S1BattleProto2022RobotCheckinTimeStamp(header, body); }
            else if (header.protoID == 10292)
            { S1_S1BattleProto2022RobotCheckinTimeStampWrite(header, body); }
            else if (header.protoID == 10190)
            { S1_S1BattleProto2022RobotMeasureStartReq(header, body); }
            else if (header.protoID == 10197)
            { S1_S1BattleProto2022RobotGetCheckCapReq(header, body); }
            else if (header.protoID == 10207)
            { S1_S1BattleProto2022RobotVTMSetting(header, body); }
            else if (header.protoID == 10271)
            { S1_S1BattleProto2024RobotVTMSetting24(header, body); }
            else if (header.protoID == 10217)
            { S1_S1BattleProto2022EnergyArmorLife(header, body); }
            else if (header.protoID == 10219)
            { S1_S1BattleProto2023OutPostArmorResetReq(header, body); }
            else if (header.protoID == 10233)
            { S1_ExchangeProSetArmSpeed(header, body); }
            else if (header.protoID == 10244)
            { S1_EnergyTestModeSet(header, body); }
            else if (header.protoID == 10230)
            { S1_StuRadarMarkProgress(header, body); }
            else if (header.protoID == 10247)
            { S1_S1BattleProto2023RobotArmorLife(header, body); }
            else if (header.protoID == 10248)
            { S1_S1BattleProto2023IRArmorLightCtrl(header, body); }
            else if (header.protoID == 10249)
            { S1_S1BattleProto2023IRArmorSelfCheck(header, body); }
            else if (header.protoID == 10251)
            { S1_S1BattleProto2022BaseDartTargetControl(header, body); }
            else if (header.protoID == 10257)
            { S1_S1BattleProto2022StuGuardDecisionInfo(header, body); }
            else if (header.protoID == 10259)
            { S1_S1BattleProto2022StuRadarDecisionInfo(header, body); }
            else if (header.protoID == 10270)
            { S1_S1BattleProto2023RobotyCapClearEnergyValue(header, body); }
            else if (header.protoID == 10273)
            { S1_S1BattleProto2024BrirerelMcSetExchangesMatchModeSetReq(header, body); }
            else if (header.protoID == 10275)
            { S1_S1BattleProto2024BrirerelMcSetExchangesMatchMatchfreq(header, body); }
            else if (header.protoID == 10283)
            { S1_S1BattleProto2024CameraMajorVersionReq(header, body); }
            else if (header.protoID == 10285)
            { S1_DartInfoToSiloEnv(header, body); }
            else if (header.protoID == 10288)
            { S1_S1BattleProto2024CameraVersionReq(header,body); }
            else if (header.protoID == 10279)
            { S1_SimulateMissleData(header, body); }
            else if (header.protoID == 10293)
            { S1_GetCameraCountryReq(header, body); }

            else if (header.protoID == 10296)
            { S1_RobotArmorHitedLightSetting(header, body); }
            else if (header.protoID == 10300)
            { S1_S1BattleProto2022TechCoreCtrCMD(header, body); }
            else if (header.protoID == 10306)
            { S1_TechCoreDockingDeviceMagnetCtrl(header, body); }
            else if (header.protoID == 10305)
            { S1_TechCoreDockingDeviceCtrl(header, body); }
            else if (header.protoID == 10302)
            { S1_S1BattleProto2022TechCorePosition(header, body); }
            else if (header.protoID == 10308)
            { S1_TechCoreSetArmRunSpeed(header, body); }
            else if (header.protoID == 10313)
            { S1_TechCoreSetLightEffect(header, body); }
            else if (header.protoID == 10314)
            { S1_LaserDetectSetting(header, body); }
            else if (header.protoID == 10320)
            { S1_LaserDetectRecvLightSetting(header, body); }
            else if (header.protoID == 10317)
            { S1_RadarRadioCtrl(header, body); }
            else if (header.protoID == 10318)
            { S1_Server2RadarRadioAllData(header, body); }
        }
    }

    // Update Game Data Status
    protected override void UpdateTimers()
    {
        // Each call advances the speed timer by the frame delta from AdapterSvr.CurrInstance. This
        // is the only place where either timer moves.
        m_timer_network_status_speed.Tick(AdapterSvr.CurrInstance.DeltaTime);
        if (m_timer_network_status_speed.isActive())
        {
            // The reset comes before the publish. If Set_RedisData_Of_Speed throws, the reset has
            // already happened, but the PLR timer below is not ticked on that pass.
            m_timer_network_status_speed.Reset(false);
            Set_RedisData_Of_Speed();
        }

        // The PLR timer is ticked after the speed block by the same delta, whether or not the
        // speed timer fired.
        m_timer_network_status_PLR.Tick(AdapterSvr.CurrInstance.DeltaTime);
        if (m_timer_network_status_PLR.isActive())
        {
            // Same reset-then-call order as the speed timer, so a throw from Set_RedisData_Of_PLR
            // leaves the timer already restarted.
            m_timer_network_status_PLR.Reset(false);
            Set_RedisData_Of_PLR();
        }
    }
}
