/*
 * Turns messages already decoded from arena modules and robots into the central server's S1
 * message objects and sends each one on with AdapterSvrMgr.Instance.SendS1Proto using
 * SendProtoType.esp_To_Server. Each handler takes an untyped header and body, casts the body to
 * the struct it expects, copies or renames fields into a new S1 object, and makes a single send
 * call, except the communication handlers, which can hand off to a helper. The two communication
 * handlers first switch on the outer cmd, then parse the payload bytes with
 * ProtoManager.BytesToStruct. For one cmd they switch again on dataid and either call a decision
 * helper or forward the raw bytes. Paired V1 and V3 handlers build the same outgoing message;
 * where the header is used for output, they differ in casting it to ProtoV1Header or
 * ProtoV3Header. The shown handlers keep no state between calls, so they can be called in any
 * order.
 */
using System;
using System.Collections.Generic;

namespace AdapterSvrS0;
public partial class S0RobotTranslator : TranslatorVistor
{
    /// <summary>
    /// Converts an energy-target armor hit report into the server's hit-upload message and logs a
    /// short summary at debug level after sending.
    /// </summary>
    private void S0V1_Energy2019ArmorHitUpload(object header, object body)
    {
        // The header must be a ProtoV1Header. The as-cast yields null for any other type, and the
        // robot.id read below then throws a NullReferenceException.
        ProtoV1Header rmProtoHeader = header as ProtoV1Header;
        // A direct cast, unlike the as-cast above, so a body of the wrong type throws
        // InvalidCastException before anything is built or sent.
        energy_armor_hit_upload_t energy_armor_hit_upload = (energy_armor_hit_upload_t)body;

        S1BattleProto2022Energy2019ArmorHitUpload Energy2019ArmorHitUpload = new S1BattleProto2022Energy2019ArmorHitUpload();

        // The row is the header's robot id shifted down by one. For example, robot id 1 gives row
        // 0 and id 2 gives row 1. The result is then narrowed to a byte.
        Energy2019ArmorHitUpload.row = (byte)(rmProtoHeader.robot.id - 1);
        Energy2019ArmorHitUpload.armor_id = energy_armor_hit_upload.armor_id;
        Energy2019ArmorHitUpload.hit_type = energy_armor_hit_upload.hit_type;
        Energy2019ArmorHitUpload.ring = energy_armor_hit_upload.ring;
        Energy2019ArmorHitUpload.light_effect = energy_armor_hit_upload.light_effect;
        Energy2019ArmorHitUpload.y = energy_armor_hit_upload.y;

        // Sent before logging, so a failure inside the logger cannot stop the message from
        // reaching the server.
        AdapterSvrMgr.Instance.SendS1Proto(this, S1BattleProtoCmd.UNINTEL_S1_CMD_ENERGY2019ARMORHITUPLOAD, Energy2019ArmorHitUpload, SendProtoType.esp_To_Server);
        // Only row, armor_id and hit_type go into the log line. The ring, light_effect and y
        // values are sent but not logged.
        Logger.LogDebug(String.Format("[Ferro]: EnergyArmorHitUpload, row:{0}, armor_id: {1}, hit_type: {2}",
                        Energy2019ArmorHitUpload.row, Energy2019ArmorHitUpload.armor_id, Energy2019ArmorHitUpload.hit_type));
    }

    /// <summary>
    /// Builds an armor life acknowledgement that carries one entry per armor plate, with its error
    /// code and big and small hit counts.
    /// </summary>
    private void S0V1_EnergyArmorLifeAck(object header, object body)
    {
        // Same header rule as the hit upload: the header must be a ProtoV1Header or the robot.id
        // read throws.
        ProtoV1Header rmProtoHeader = header as ProtoV1Header;
        energy_armor_life_ack energy_armor_life_ack = (energy_armor_life_ack)body;

        S1BattleProto2022EnergyArmorLifeAck EnergyArmorLifeAck = new S1BattleProto2022EnergyArmorLifeAck();

        // The team id uses the same minus-one shift as the hit upload's row. For example, robot id
        // 2 gives teamId 1.
        EnergyArmorLifeAck.teamId = (byte)(rmProtoHeader.robot.id - 1);
        // The loop count is ArmorCnt from the outgoing message, not a length from the incoming
        // ack. The incoming armors_info must hold at least that many entries, or the indexing
        // throws and nothing is sent.
        for (int i = 0; i < EnergyArmorLifeAck.ArmorCnt; i++)
        {
            S1BattleProto2022EnergyArmorLifeInfo armorLifeInfo = new S1BattleProto2022EnergyArmorLifeInfo();
            armorLifeInfo.ErrCode = energy_armor_life_ack.armors_info[i].err_code;
            armorLifeInfo.HitCntBig = energy_armor_life_ack.armors_info[i].hit_cnt_big;
            armorLifeInfo.HitCntSmall = energy_armor_life_ack.armors_info[i].hit_cnt_small;
            // Entries are appended in index order, so position i in ArmorsInfo always matches
            // armors_info[i] from the device.
            EnergyArmorLifeAck.ArmorsInfo.Add(armorLifeInfo);
        }

        AdapterSvrMgr.Instance.SendS1Proto(this, S1BattleProtoCmd.UNINTEL_S1_CMD_ENERGYARMORLIFEACK, EnergyArmorLifeAck, SendProtoType.esp_To_Server);
    }

    /// <summary>
    /// Copies the timestamp in milliseconds and the rotation angle from an energy angle report. The
    /// header is not read, so any header type is accepted here.
    /// </summary>
    private void S0V1_S1BattleProto2023EnergyAngleReport(object header, object body)
    {
        energy_angle_report energy_angle_report = (energy_angle_report)body;
        S1BattleProto2023EnergyAngleReport EnergyAngleReport = new S1BattleProto2023EnergyAngleReport();
        EnergyAngleReport.UnixTimeMs = energy_angle_report.unixTimeMs;
        EnergyAngleReport.RotateDeg = energy_angle_report.rotateDeg;
        AdapterSvrMgr.Instance.SendS1Proto(this, S1BattleProtoCmd.UNINTEL_S1_CMD_S1BATTLE_PROTO2023_ENERGY_ANGLE_REPORT, EnergyAngleReport, SendProtoType.esp_To_Server);
    }

    /// <summary>
    /// Forwards a robot IR check request by copying its single check value. The header is ignored.
    /// </summary>
    private void S0V1_RobotIrCheck(object header, object body)
    {
        RobotIRCheckReq robotIRCheckReq = (RobotIRCheckReq)body;
        S1BattleProto2022RobotIRCheckReq s1RobotIRCheckReq = new S1BattleProto2022RobotIRCheckReq();
        s1RobotIRCheckReq.check = robotIRCheckReq.check;
        AdapterSvrMgr.Instance.SendS1Proto(this, S1BattleProtoCmd.UNINTEL_S1_CMD_S1BATTLE_PROTO2022_ROBOT_IR_CHECK_REQ, s1RobotIRCheckReq, SendProtoType.esp_To_Server);
    }

    /// <summary>
    /// Forwards an IR armor self-check result: the state and the left and right receiver LED
    /// statuses, set in an object initializer.
    /// </summary>
    private void S0V1_IRArmorSelfCheckAck(object header, object body)
    {
        IRArmorSelfCheckAck irArmorSelfCheckAck = (IRArmorSelfCheckAck)body;
        S1BattleProto2023IRArmorSelfCheckAck s1IRArmorSelfCheckAck = new S1BattleProto2023IRArmorSelfCheckAck()
        {
            State = irArmorSelfCheckAck.state,
            RxIrLedStatusLeft = irArmorSelfCheckAck.rxIrLedStatusLeft,
            RxIrLedStatusRight = irArmorSelfCheckAck.rxIrLedStatusRight,
        };

        AdapterSvrMgr.Instance.SendS1Proto(this, S1BattleProtoCmd.UNINTEL_S1_CMD_S1BATTLE_PROTO2023_IR_ARMOR_SELF_CHECK_ACK, s1IRArmorSelfCheckAck, SendProtoType.esp_To_Server);
    }

    /// <summary>
    /// Forwards an NTP server IP request by copying its res field. The header is not used.
    /// </summary>
    private void S0V1_NTPServerIp(object header, object body)
    {
        NtpServerIpReq ntpServerIpReq = (NtpServerIpReq)body;
        S1BattleProto2022RobotNtpServerIpReq s1NtpServerIpReq = new S1BattleProto2022RobotNtpServerIpReq();
        s1NtpServerIpReq.res = ntpServerIpReq.res;
        AdapterSvrMgr.Instance.SendS1Proto(this, S1BattleProtoCmd.UNINTEL_S1_CMD_S1BATTLE_PROTO2022_ROBOT_NTP_IP_REQ, s1NtpServerIpReq, SendProtoType.esp_To_Server);
    }

    /// <summary>
    /// Clamps out-of-range floats to zero rather than passing them on. An input of 123456.0f
    /// returns 0.0f, while -5.5f comes back unchanged.
    /// </summary>
    private float CheckFloatRange(float input)
    {
        // The explicit IsNaN test is needed because every comparison against NaN is false, so NaN
        // would pass the range tests. Positive and negative infinity are caught by the range tests
        // and return 0.0f.
        if((input > 100000.0f) || (input < -100000.0f) || float.IsNaN(input))
        {
            return 0.0f;
        }
        return input;
    }

    //裁判系统的Cmdid=0x0301，排除S0MsgID=0xC306
    private void S0V1_Communication(object header, object body)
    {
        // The payload is a raw byte array whose meaning depends on cmd. Each branch below parses
        // it from offset 0 with its own struct layout.
        CommunicationByteData s0Proto = (CommunicationByteData)body;
        // This header is read only on the generic byte-forwarding path further down. A header of
        // another type leaves it null, which only causes a failure if that path runs.
        ProtoV1Header s0ProtoHeader = header as ProtoV1Header;
        // 哨兵机器人路径信息
        if (s0Proto.cmd == (ushort)StuCommunicationCmd.RobotPathPlanInfo)
        {
            // The path plan struct is read from the start of the data bytes. The parsed copy is
            // then moved field by field into the S1 object.
            RobotPathPlanInfo robotPathPlanInfo = (RobotPathPlanInfo)ProtoManager.BytesToStruct(s0Proto.data, 0, typeof(RobotPathPlanInfo));

            S1BattleProto2023ClientRobotPathPlanInfo s1RobotPathPlanInfo = new S1BattleProto2023ClientRobotPathPlanInfo();
            s1RobotPathPlanInfo.Intention =  robotPathPlanInfo.intention;
            s1RobotPathPlanInfo.StartPosX =  robotPathPlanInfo.start_pos_x;
            s1RobotPathPlanInfo.StartPosY =  robotPathPlanInfo.start_pos_y;
            // OffsetXListNum, a value on the outgoing message, sets the count for both offset
            // lists. Both offset_x and offset_y must hold at least that many entries, and OffsetX
            // and OffsetY end up the same length.
            for (int i = 0; i < s1RobotPathPlanInfo.OffsetXListNum; i++)
            {
                s1RobotPathPlanInfo.OffsetX.Add(robotPathPlanInfo.offset_x[i]);
                s1RobotPathPlanInfo.OffsetY.Add(robotPathPlanInfo.offset_y[i]);
            }
            // The sender id is set after the offsets. The order does not matter, because nothing
            // is sent until the call below.
            s1RobotPathPlanInfo.SenderID = robotPathPlanInfo.sender_id;
            AdapterSvrMgr.Instance.SendS1Proto(this, S1BattleProtoCmd.UNINTEL_S1_CMD_S1BATTLE_PROTO2023_CLIENT_ROBOT_PATH_PLAN_INFO, s1RobotPathPlanInfo, SendProtoType.esp_To_Server);
        }
        // 雷达标记敌方机器人位置数据
        if (s0Proto.cmd == (ushort)StuCommunicationCmd.RadarMarkPositionInfo)
        {
            // Parses the radar marking struct and copies twelve coordinate pairs one to one: six
            // for the opposing robots and six for the friendly robots.
            RadarMarkPositionInfo radarMarkPositionInfo = (RadarMarkPositionInfo)ProtoManager.BytesToStruct(s0Proto.data, 0, typeof(RadarMarkPositionInfo));

            S1BattleProto2022StuRadarMarkPositionInfo s1RadarMarkPositionInfo = new S1BattleProto2022StuRadarMarkPositionInfo();
            s1RadarMarkPositionInfo.HeroPosX = radarMarkPositionInfo.hero_pos_x;
            s1RadarMarkPositionInfo.HeroPosY = radarMarkPositionInfo.hero_pos_y;
            s1RadarMarkPositionInfo.EngineerPosX = radarMarkPositionInfo.engineer_pos_x;
            s1RadarMarkPositionInfo.EngineerPosY = radarMarkPositionInfo.engineer_pos_y;
            s1RadarMarkPositionInfo.Infan3PosX = radarMarkPositionInfo.infan_3_pos_x;
            s1RadarMarkPositionInfo.Infan3PosY = radarMarkPositionInfo.infan_3_pos_y;
            s1RadarMarkPositionInfo.Infan4PosX = radarMarkPositionInfo.infan_4_pos_x;
            s1RadarMarkPositionInfo.Infan4PosY = radarMarkPositionInfo.infan_4_pos_y;
            s1RadarMarkPositionInfo.UavPosX = radarMarkPositionInfo.uav_pos_x;
            s1RadarMarkPositionInfo.UavPosY = radarMarkPositionInfo.uav_pos_y;
            s1RadarMarkPositionInfo.SentryPosX = radarMarkPositionInfo.sentry_pos_x;
            s1RadarMarkPositionInfo.SentryPosY = radarMarkPositionInfo.sentry_pos_y;
            s1RadarMarkPositionInfo.FriendHeroPosX = radarMarkPositionInfo.friend_hero_pos_x;
            s1RadarMarkPositionInfo.FriendHeroPosY = radarMarkPositionInfo.friend_hero_pos_y;
            s1RadarMarkPositionInfo.FriendEngineerPosX = radarMarkPositionInfo.friend_engineer_pos_x;
            s1RadarMarkPositionInfo.FriendEngineerPosY = radarMarkPositionInfo.friend_engineer_pos_y;
            s1RadarMarkPositionInfo.FriendInfan3PosX = radarMarkPositionInfo.friend_infan_3_pos_x;
            s1RadarMarkPositionInfo.FriendInfan3PosY = radarMarkPositionInfo.friend_infan_3_pos_y;
            s1RadarMarkPositionInfo.FriendInfan4PosX = radarMarkPositionInfo.friend_infan_4_pos_x;
            s1RadarMarkPositionInfo.FriendInfan4PosY = radarMarkPositionInfo.friend_infan_4_pos_y;
            s1RadarMarkPositionInfo.FriendUavPosX = radarMarkPositionInfo.friend_uav_pos_x;
            s1RadarMarkPositionInfo.FriendUavPosY = radarMarkPositionInfo.friend_uav_pos_y;
            s1RadarMarkPositionInfo.FriendSentryPosX = radarMarkPositionInfo.friend_sentry_pos_x;
            s1RadarMarkPositionInfo.FriendSentryPosY = radarMarkPositionInfo.friend_sentry_pos_y;
            AdapterSvrMgr.Instance.SendS1Proto(this, S1BattleProtoCmd.UNINTEL_S1_CMD_S1BATTLE_PROTO2022_STU_RADAR_MARK_POSITION_INFO, s1RadarMarkPositionInfo, SendProtoType.esp_To_Server);
        }
        // 研，步共享的一套协议
        if (s0Proto.cmd == (ushort)StuCommunicationCmd.SubstanceInteraction)
        {
            // The bytes are parsed as the general Communication struct here only to read dataid,
            // sender and receiver. The decision helpers take the whole s0Proto and parse the same
            // bytes again from offset 0 with their own struct types.
            Communication communication = (Communication)ProtoManager.BytesToStruct(s0Proto.data, 0, typeof(Communication));
            // 哨兵决策信息
            if (communication.dataid == (ushort)StuCommunicationSubCmd.GuardDecision)
            {                
                // A guard decision gets its own message type, so it is not also sent as raw bytes
                // below.
                S0V1_SubCmdGuardDecision(s0Proto);
            }
            //雷达决策信息
            else if(communication.dataid == (ushort)StuCommunicationSubCmd.RadarDecision)
            {
                S0V1_SubCmdRadarDecision(s0Proto);
            }
            //共享操作，固定20Byte数据
            else
            {
                // Any other dataid goes to the generic path. The bytes are copied untouched, and
                // the parsed ids are attached as separate fields.
                S1BattleProto2022StuCommunicationByteData s1StuCommunicationData = new S1BattleProto2022StuCommunicationByteData();
                s1StuCommunicationData.Cmd = s0Proto.cmd;
                // The count is ByteDataListLen from the outgoing message. The incoming data must
                // be at least that long, or the indexing throws before anything is sent.
                for (int i = 0; i < s1StuCommunicationData.ByteDataListLen; i++)
                {
                    s1StuCommunicationData.ByteDataList.Add(s0Proto.data[i]);
                }


                // The body length declared by the incoming header goes along with the fixed-count
                // byte copy. This is the only place in the method that uses the header.
                s1StuCommunicationData.S0HeaderBodyLen = s0ProtoHeader.datalen;

                // These three ids come from the Communication parse above, not from the raw byte
                // list. They are the same bytes read through the struct layout.
                s1StuCommunicationData.dataid = communication.dataid;
                s1StuCommunicationData.senderid = communication.senderid;
                s1StuCommunicationData.receiverid = communication.receiverid;

                AdapterSvrMgr.Instance.SendS1Proto(this, S1BattleProtoCmd.UNINTEL_S1_CMD_S1BATTLE_PROTO2022_STU_COMMUNICATION_BYTEDATA, s1StuCommunicationData, SendProtoType.esp_To_Server);
            }
        }

        // 机器人之间传递数据协议
        if (s0Proto.cmd == (ushort)StuCommunicationCmd.ClientRobotCustomMessage)
        {
            // Parses a robot-to-robot custom message and forwards its sender, receiver and payload
            // bytes.
            CustomMessage customMessage = (CustomMessage)ProtoManager.BytesToStruct(s0Proto.data, 0, typeof(CustomMessage));

            S1BattleProto2023ClientRobotCustomMessage S1ClientRobotCustomMessage = new S1BattleProto2023ClientRobotCustomMessage();
            S1ClientRobotCustomMessage.SenderId = customMessage.sender_id;
            S1ClientRobotCustomMessage.ReceiverId = customMessage.receiver_id;
            // DataLen, taken from the outgoing message, sets how many payload bytes are copied.
            // The parsed data array must hold at least that many.
            for (int i = 0; i < S1ClientRobotCustomMessage.DataLen; i++)
            {
                S1ClientRobotCustomMessage.Data.Add(customMessage.data[i]);
            }
            AdapterSvrMgr.Instance.SendS1Proto(this, S1BattleProtoCmd.UNINTEL_S1_CMD_S1BATTLE_PROTO2023_CLIENT_ROBOT_CUSTOM_MESSAGE, S1ClientRobotCustomMessage, SendProtoType.esp_To_Server);
        }
    }

    //裁判系统的Cmdid=0x0301，排除S0MsgID=0xC306
    private void S0V3_Communication(object header, object body)
    {
        // The body handling matches the V1 handler branch for branch. The only difference is that
        // the header is cast to ProtoV3Header, and its datalen is what reaches S0HeaderBodyLen on
        // the generic path.
        CommunicationByteData s0Proto = (CommunicationByteData)body;
        ProtoV3Header s0ProtoHeader = header as ProtoV3Header;
        // 哨兵机器人路径信息
        if (s0Proto.cmd == (ushort)StuCommunicationCmd.RobotPathPlanInfo)
        {
            // Same path plan parse and copy as in the V1 handler, with the same shared count for
            // both offset lists.
            RobotPathPlanInfo robotPathPlanInfo = (RobotPathPlanInfo)ProtoManager.BytesToStruct(s0Proto.data, 0, typeof(RobotPathPlanInfo));

            S1BattleProto2023ClientRobotPathPlanInfo s1RobotPathPlanInfo = new S1BattleProto2023ClientRobotPathPlanInfo();
            s1RobotPathPlanInfo.Intention = robotPathPlanInfo.intention;
            s1RobotPathPlanInfo.StartPosX = robotPathPlanInfo.start_pos_x;
            s1RobotPathPlanInfo.StartPosY = robotPathPlanInfo.start_pos_y;
            for (int i = 0; i < s1RobotPathPlanInfo.OffsetXListNum; i++)
            {
                s1RobotPathPlanInfo.OffsetX.Add(robotPathPlanInfo.offset_x[i]);
                s1RobotPathPlanInfo.OffsetY.Add(robotPathPlanInfo.offset_y[i]);
            }
            s1RobotPathPlanInfo.SenderID = robotPathPlanInfo.sender_id;
            AdapterSvrMgr.Instance.SendS1Proto(this, S1BattleProtoCmd.UNINTEL_S1_CMD_S1BATTLE_PROTO2023_CLIENT_ROBOT_PATH_PLAN_INFO, s1RobotPathPlanInfo, SendProtoType.esp_To_Server);
        }
        // 雷达标记敌方机器人位置数据
        if (s0Proto.cmd == (ushort)StuCommunicationCmd.RadarMarkPositionInfo)
        {
            // Same twelve-pair radar position copy as in the V1 handler.
            RadarMarkPositionInfo radarMarkPositionInfo = (RadarMarkPositionInfo)ProtoManager.BytesToStruct(s0Proto.data, 0, typeof(RadarMarkPositionInfo));

            S1BattleProto2022StuRadarMarkPositionInfo s1RadarMarkPositionInfo = new S1BattleProto2022StuRadarMarkPositionInfo();
            s1RadarMarkPositionInfo.HeroPosX = radarMarkPositionInfo.hero_pos_x;
            s1RadarMarkPositionInfo.HeroPosY = radarMarkPositionInfo.hero_pos_y;
            s1RadarMarkPositionInfo.EngineerPosX = radarMarkPositionInfo.engineer_pos_x;
            s1RadarMarkPositionInfo.EngineerPosY = radarMarkPositionInfo.engineer_pos_y;
            s1RadarMarkPositionInfo.Infan3PosX = radarMarkPositionInfo.infan_3_pos_x;
            s1RadarMarkPositionInfo.Infan3PosY = radarMarkPositionInfo.infan_3_pos_y;
            s1RadarMarkPositionInfo.Infan4PosX = radarMarkPositionInfo.infan_4_pos_x;
            s1RadarMarkPositionInfo.Infan4PosY = radarMarkPositionInfo.infan_4_pos_y;
            s1RadarMarkPositionInfo.UavPosX = radarMarkPositionInfo.uav_pos_x;
            s1RadarMarkPositionInfo.UavPosY = radarMarkPositionInfo.uav_pos_y;
            s1RadarMarkPositionInfo.SentryPosX = radarMarkPositionInfo.sentry_pos_x;
            s1RadarMarkPositionInfo.SentryPosY = radarMarkPositionInfo.sentry_pos_y;
            s1RadarMarkPositionInfo.FriendHeroPosX = radarMarkPositionInfo.friend_hero_pos_x;
            s1RadarMarkPositionInfo.FriendHeroPosY = radarMarkPositionInfo.friend_hero_pos_y;
            s1RadarMarkPositionInfo.FriendEngineerPosX = radarMarkPositionInfo.friend_engineer_pos_x;
            s1RadarMarkPositionInfo.FriendEngineerPosY = radarMarkPositionInfo.friend_engineer_pos_y;
            s1RadarMarkPositionInfo.FriendInfan3PosX = radarMarkPositionInfo.friend_infan_3_pos_x;
            s1RadarMarkPositionInfo.FriendInfan3PosY = radarMarkPositionInfo.friend_infan_3_pos_y;
            s1RadarMarkPositionInfo.FriendInfan4PosX = radarMarkPositionInfo.friend_infan_4_pos_x;
            s1RadarMarkPositionInfo.FriendInfan4PosY = radarMarkPositionInfo.friend_infan_4_pos_y;
            s1RadarMarkPositionInfo.FriendUavPosX = radarMarkPositionInfo.friend_uav_pos_x;
            s1RadarMarkPositionInfo.FriendUavPosY = radarMarkPositionInfo.friend_uav_pos_y;
            s1RadarMarkPositionInfo.FriendSentryPosX = radarMarkPositionInfo.friend_sentry_pos_x;
            s1RadarMarkPositionInfo.FriendSentryPosY = radarMarkPositionInfo.friend_sentry_pos_y;
            AdapterSvrMgr.Instance.SendS1Proto(this, S1BattleProtoCmd.UNINTEL_S1_CMD_S1BATTLE_PROTO2022_STU_RADAR_MARK_POSITION_INFO, s1RadarMarkPositionInfo, SendProtoType.esp_To_Server);
        }
        // 研，步共享的一套协议
        if (s0Proto.cmd == (ushort)StuCommunicationCmd.SubstanceInteraction)
        {
            // Reuses the S0V1_ decision helpers. Those take only the CommunicationByteData and
            // never read a header, so they work for V3 packets too.
            Communication communication = (Communication)ProtoManager.BytesToStruct(s0Proto.data, 0, typeof(Communication));
            // 哨兵决策信息
            if (communication.dataid == (ushort)StuCommunicationSubCmd.GuardDecision)
            {
                S0V1_SubCmdGuardDecision(s0Proto);
            }
            //雷达决策信息
            else if (communication.dataid == (ushort)StuCommunicationSubCmd.RadarDecision)
            {
                S0V1_SubCmdRadarDecision(s0Proto);
            }
            //共享操作，固定20Byte数据
            else
            {
                S1BattleProto2022StuCommunicationByteData s1StuCommunicationData = new S1BattleProto2022StuCommunicationByteData();
                s1StuCommunicationData.Cmd = s0Proto.cmd;
                // As in V1, the copy count comes from ByteDataListLen on the outgoing message, and
                // the incoming data must be at least that long.
                for (int i = 0; i < s1StuCommunicationData.ByteDataListLen; i++)
                {
                    s1StuCommunicationData.ByteDataList.Add(s0Proto.data[i]);
                }


                // Here the V3 header supplies the body length. A non-V3 header would be null at
                // this point and the read would throw.
                s1StuCommunicationData.S0HeaderBodyLen = s0ProtoHeader.datalen;

                s1StuCommunicationData.dataid = communication.dataid;
                s1StuCommunicationData.senderid = communication.senderid;
                s1StuCommunicationData.receiverid = communication.receiverid;

                AdapterSvrMgr.Instance.SendS1Proto(this, S1BattleProtoCmd.UNINTEL_S1_CMD_S1BATTLE_PROTO2022_STU_COMMUNICATION_BYTEDATA, s1StuCommunicationData, SendProtoType.esp_To_Server);
            }
        }

        // 机器人之间传递数据协议
        if (s0Proto.cmd == (ushort)StuCommunicationCmd.ClientRobotCustomMessage)
        {
            CustomMessage customMessage = (CustomMessage)ProtoManager.BytesToStruct(s0Proto.data, 0, typeof(CustomMessage));

            S1BattleProto2023ClientRobotCustomMessage S1ClientRobotCustomMessage = new S1BattleProto2023ClientRobotCustomMessage();
            S1ClientRobotCustomMessage.SenderId = customMessage.sender_id;
            S1ClientRobotCustomMessage.ReceiverId = customMessage.receiver_id;
            // Same payload copy as in V1, with the count from DataLen on the outgoing message.
            for (int i = 0; i < S1ClientRobotCustomMessage.DataLen; i++)
            {
                S1ClientRobotCustomMessage.Data.Add(customMessage.data[i]);
            }
            AdapterSvrMgr.Instance.SendS1Proto(this, S1BattleProtoCmd.UNINTEL_S1_CMD_S1BATTLE_PROTO2023_CLIENT_ROBOT_CUSTOM_MESSAGE, S1ClientRobotCustomMessage, SendProtoType.esp_To_Server);
        }
    }

    /// <summary>
    /// Builds the guard decision message from the payload bytes. Called from both communication
    /// handlers when the dataid matches the guard decision sub-command.
    /// </summary>
    private void S0V1_SubCmdGuardDecision(CommunicationByteData s0Proto)
    {
        S1BattleProto2022StuGuardDecision s1StuGuardDecision = new S1BattleProto2022StuGuardDecision();

        // Parses the whole payload again from offset 0 as the guard decision struct. The dataid
        // test that routed the packet here came from a separate parse.
        StuCommunicationSubCmdGuardDecision robotDecisionInfo = (StuCommunicationSubCmdGuardDecision)ProtoManager.BytesToStruct(s0Proto.data, 0, typeof(StuCommunicationSubCmdGuardDecision));

        // CmdID is the outer cmd from the packet. From the shown callers, that is the
        // SubstanceInteraction cmd value.
        s1StuGuardDecision.CmdID = s0Proto.cmd;
        s1StuGuardDecision.DataId = robotDecisionInfo.dataid;
        s1StuGuardDecision.SenderId = robotDecisionInfo.senderid;
        s1StuGuardDecision.ReceiverId = robotDecisionInfo.receiverid;
        // From here on, the revive, exchange, windmill and form-type request fields are copied
        // unchanged with no range checks.
        s1StuGuardDecision.IsConfirmRevive = robotDecisionInfo.is_confirm_revive;
        s1StuGuardDecision.IsBuyRevive = robotDecisionInfo.is_buy_revive;
        s1StuGuardDecision.WantExchangeAvailableBulletNum = robotDecisionInfo.want_exchange_available_bullet_num;
        s1StuGuardDecision.WantExchangeRemoteAvailableBulletCount = robotDecisionInfo.want_exchange_remote_available_bullet_count;
        s1StuGuardDecision.WantExchangeRemoteHealCount = robotDecisionInfo.want_exchange_remote_heal_count;
        s1StuGuardDecision.WantActivateWindmill = robotDecisionInfo.want_activate_windmill;
        s1StuGuardDecision.WantChangeFormtype = robotDecisionInfo.want_change_formtype;
        AdapterSvrMgr.Instance.SendS1Proto(this, S1BattleProtoCmd.UNINTEL_S1_CMD_S1BATTLE_PROTO2022_STU_GUARD_DECISION, s1StuGuardDecision, SendProtoType.esp_To_Server);
    }

    /// <summary>
    /// Builds the radar decision message from the payload bytes. It is reached the same way as the
    /// guard helper, through a dataid match inside SubstanceInteraction.
    /// </summary>
    private void S0V1_SubCmdRadarDecision(CommunicationByteData s0Proto)
    {
        S1BattleProto2022StuRadarDecision s1StuRadarDecision = new S1BattleProto2022StuRadarDecision();

        // Re-parses the payload from offset 0 with the radar decision struct layout.
        StuCommunicationSubCmdRadarDecision radarDecisionInfo = (StuCommunicationSubCmdRadarDecision)ProtoManager.BytesToStruct(s0Proto.data, 0, typeof(StuCommunicationSubCmdRadarDecision));

        s1StuRadarDecision.CmdID = s0Proto.cmd;
        s1StuRadarDecision.DataID = radarDecisionInfo.DataID;
        s1StuRadarDecision.SenderID = radarDecisionInfo.SenderID;
        s1StuRadarDecision.ReceiverID = radarDecisionInfo.ReceiverID;
        s1StuRadarDecision.StartDoubleDebuff = radarDecisionInfo.StartDoubleDebuff;
        s1StuRadarDecision.PasswordCmd = radarDecisionInfo.PasswordCmd;
        // A fresh list is assigned before the copy, so the outgoing key list holds exactly the
        // bytes added by the loop below.
        s1StuRadarDecision.SecretKeyASCII = new List<byte>();
        // PasswordLen on the outgoing message sets how many bytes are copied. The parsed
        // SecretKeyASCII array must hold at least that many entries.
        for (int i = 0; i < s1StuRadarDecision.PasswordLen; i++)
        {
            s1StuRadarDecision.SecretKeyASCII.Add(radarDecisionInfo.SecretKeyASCII[i]);
        }
        AdapterSvrMgr.Instance.SendS1Proto(this, S1BattleProtoCmd.UNINTEL_S1_CMD_S1BATTLE_PROTO2022_STU_RADAR_DECISION, s1StuRadarDecision, SendProtoType.esp_To_Server);
    }

    /// <summary>
    /// Echoes the light code that the aerial unit reports it received, so the server can compare it
    /// with what was set.
    /// </summary>
    private void S0V1_FlyCatLightAck(object header, object body)
    {
        SetFlyCatLightAck setFlyCatLightAck = (SetFlyCatLightAck)body;
        S1BattleProto2022SetFlyCatLightAck s1SetFlyCatLightAck = new S1BattleProto2022SetFlyCatLightAck();
        s1SetFlyCatLightAck.recved_lightcode = setFlyCatLightAck.recved_lightcode;
        AdapterSvrMgr.Instance.SendS1Proto(this, S1BattleProtoCmd.UNINTEL_S1_CMD_S1_BATTLE_V1_PROTO2022_SET_FLY_CAT_LIGHT_ACK, s1SetFlyCatLightAck, SendProtoType.esp_To_Server);
    }

    /// <summary>
    /// Converts an aerial unit status report. The two-element motor temperature and speed arrays
    /// become separate fields for motor one and motor two.
    /// </summary>
    private void S0V1_FlycatStatus(object header, object body)
    {
        Safety_FlycatStatus safetyFlycatStatus = (Safety_FlycatStatus)body;
        S1BattleProto2022FlyCatStatus s1FlycatStatus = new S1BattleProto2022FlyCatStatus();
        s1FlycatStatus.sys_state = safetyFlycatStatus.sys_state;
        s1FlycatStatus.ctrl_state = safetyFlycatStatus.ctrl_state;
        s1FlycatStatus.work_state = safetyFlycatStatus.work_state;
        s1FlycatStatus.battery = safetyFlycatStatus.battery;
        s1FlycatStatus.sensor_state = safetyFlycatStatus.sensor_state;
        s1FlycatStatus.one_motor_online = safetyFlycatStatus.one_motor_online;
        // Index 0 of each motor array maps to the one_ fields and index 1 to the two_ fields. Both
        // arrays need at least two entries, or the indexing throws.
        s1FlycatStatus.one_motor_temperature = safetyFlycatStatus.motor_temperature[0];
        s1FlycatStatus.two_motor_online = safetyFlycatStatus.two_motor_online;
        s1FlycatStatus.two_motor_temperature = safetyFlycatStatus.motor_temperature[1];
        s1FlycatStatus.one_motor_speed = safetyFlycatStatus.motor_speed[0];
        s1FlycatStatus.two_motor_speed = safetyFlycatStatus.motor_speed[1];
        AdapterSvrMgr.Instance.SendS1Proto(this, S1BattleProtoCmd.UNINTEL_S1_CMD_S1_BATTLE_V1_PROTO2022_FLY_CAT_STATUS, s1FlycatStatus, SendProtoType.esp_To_Server);
    }

    /// <summary>
    /// Forwards the acknowledged work state. The incoming state field is renamed recved_work_state
    /// on the way out.
    /// </summary>
    private void S0V1_SetFlycatStatusAck(object header, object body)
    {
        FlycatAck flycatAck = (FlycatAck)body;
        S1BattleProto2022SetFlyCatStatusAck s1FlycatAck = new S1BattleProto2022SetFlyCatStatusAck();
        // Only the state value is copied. The header is ignored.
        s1FlycatAck.recved_work_state = flycatAck.state;
        AdapterSvrMgr.Instance.SendS1Proto(this, S1BattleProtoCmd.UNINTEL_S1_CMD_S1_BATTLE_V1_PROTO2022_SET_FLY_CAT_STATUS_ACK, s1FlycatAck, SendProtoType.esp_To_Server);
    }

    /// <summary>
    /// Copies a supply station report field for field: the bullet gears, load selector, three
    /// boxes, release and scale values, overall state, and the ready and freed box counts.
    /// </summary>
    private void S0V1_SupplyStateReport(object header, object body)
    {
        SupplyReport supplyStateStatus = (SupplyReport)body;
        S1BattleProto2022SupplyReport s1SupplyStateStatus = new S1BattleProto2022SupplyReport();

        s1SupplyStateStatus.BulletGear0 = supplyStateStatus.BulletGear0;
        s1SupplyStateStatus.BulletGear1 = supplyStateStatus.BulletGear1;
        s1SupplyStateStatus.Loadselector0 = supplyStateStatus.Loadselector0;
        s1SupplyStateStatus.Box0 = supplyStateStatus.Box0;
        s1SupplyStateStatus.Box1 = supplyStateStatus.Box1;
        s1SupplyStateStatus.Box2 = supplyStateStatus.Box2;
        s1SupplyStateStatus.Relase = supplyStateStatus.Relase;
        s1SupplyStateStatus.Scales = supplyStateStatus.Scales;
        s1SupplyStateStatus.state = supplyStateStatus.state;
        s1SupplyStateStatus.box_readyNum = supplyStateStatus.box_readyNum;
        s1SupplyStateStatus.box_freedNum = supplyStateStatus.box_freedNum;
        AdapterSvrMgr.Instance.SendS1Proto(this, S1BattleProtoCmd.UNINTEL_S1_CMD_S1BATTLE_PROTO2022_SUPPLY_REPORT, s1SupplyStateStatus, SendProtoType.esp_To_Server);
    }
    /// <summary>
    /// Identical mapping to the V1 supply report. Neither handler reads the header, so the two
    /// differ only in which protocol version routes to them.
    /// </summary>
    private void S0V3_SupplyStateReport(object header, object body)
    {
        SupplyReport supplyStateStatus = (SupplyReport)body;
        S1BattleProto2022SupplyReport s1SupplyStateStatus = new S1BattleProto2022SupplyReport();

        s1SupplyStateStatus.BulletGear0 = supplyStateStatus.BulletGear0;
        s1SupplyStateStatus.BulletGear1 = supplyStateStatus.BulletGear1;
        s1SupplyStateStatus.Loadselector0 = supplyStateStatus.Loadselector0;
        s1SupplyStateStatus.Box0 = supplyStateStatus.Box0;
        s1SupplyStateStatus.Box1 = supplyStateStatus.Box1;
        s1SupplyStateStatus.Box2 = supplyStateStatus.Box2;
        s1SupplyStateStatus.Relase = supplyStateStatus.Relase;
        s1SupplyStateStatus.Scales = supplyStateStatus.Scales;
        s1SupplyStateStatus.state = supplyStateStatus.state;
        s1SupplyStateStatus.box_readyNum = supplyStateStatus.box_readyNum;
        s1SupplyStateStatus.box_freedNum = supplyStateStatus.box_freedNum;
        AdapterSvrMgr.Instance.SendS1Proto(this, S1BattleProtoCmd.UNINTEL_S1_CMD_S1BATTLE_PROTO2022_SUPPLY_REPORT, s1SupplyStateStatus, SendProtoType.esp_To_Server);
    }

    /// <summary>
    /// Converts a base status report. A few fields are renamed: the dartboard fields become
    /// DartTarget fields, innerdata1 becomes ErrorCode, and ntp_time_stamp_error becomes
    /// ntp_unconnect_error. The rest are copied under the same names.
    /// </summary>
    private void S0V1_BaseRobotStatus(object header, object body)
    {
        baseStatus baseStatus = (baseStatus)body;
        S1BattleProto2022BaseStatus s1BaseStatus = new S1BattleProto2022BaseStatus();
        s1BaseStatus.ShellStatus = baseStatus.shell_status;
        s1BaseStatus.DartTargetIsInplace = baseStatus.dartboard_inplace;
        s1BaseStatus.DartTargetPosition = baseStatus.dartboard_position;
        // ErrorCode is filled from innerdata1 and not from any field named as an error code.
        s1BaseStatus.ErrorCode = baseStatus.innerdata1;

        // The sensor, motor-fault and self-check flags for the three shell motors and the
        // dartboard motor are copied one to one with no checks.
        s1BaseStatus.base_shell_one_sensor_status = baseStatus.base_shell_one_sensor_status;
        s1BaseStatus.base_shell_two_sensor_status = baseStatus.base_shell_two_sensor_status;
        s1BaseStatus.base_shell_three_sensor_status = baseStatus.base_shell_three_sensor_status;
        s1BaseStatus.base_dartboard_sensor_status = baseStatus.base_dartboard_sensor_status;
        s1BaseStatus.base_shell_moto_one_block_status = baseStatus.base_shell_moto_one_block_status;
        s1BaseStatus.base_shell_moto_one_online_status = baseStatus.base_shell_moto_one_online_status;
        s1BaseStatus.base_shell_moto_one_over_current = baseStatus.base_shell_moto_one_over_current;
        s1BaseStatus.base_shell_moto_one_over_heat = baseStatus.base_shell_moto_one_over_heat;
        s1BaseStatus.base_shell_moto_one_unexpect_speed = baseStatus.base_shell_moto_one_unexpect_speed;
        s1BaseStatus.DartboardServoErrorcode = baseStatus.dartboard_servo_errorcode;
        s1BaseStatus.base_shell_moto_two_block_status = baseStatus.base_shell_moto_two_block_status;
        s1BaseStatus.base_shell_moto_two_online_status = baseStatus.base_shell_moto_two_online_status;
        s1BaseStatus.base_shell_moto_two_over_current = baseStatus.base_shell_moto_two_over_current;
        s1BaseStatus.base_shell_moto_two_over_heat = baseStatus.base_shell_moto_two_over_heat;
        s1BaseStatus.base_shell_moto_two_unexpect_speed = baseStatus.base_shell_moto_two_unexpect_speed;
        s1BaseStatus.base_shell_moto_three_block_status = baseStatus.base_shell_moto_three_block_status;
        s1BaseStatus.base_shell_moto_three_online_status = baseStatus.base_shell_moto_three_online_status;
        s1BaseStatus.base_shell_moto_three_over_current = baseStatus.base_shell_moto_three_over_current;
        s1BaseStatus.base_shell_moto_three_over_heat = baseStatus.base_shell_moto_three_over_heat;
        s1BaseStatus.base_shell_moto_three_unexpect_speed = baseStatus.base_shell_moto_three_unexpect_speed;
        s1BaseStatus.base_dartboard_moto_block_status = baseStatus.base_dartboard_moto_block_status;
        s1BaseStatus.base_dartboard_moto_online_status = baseStatus.base_dartboard_moto_online_status;
        s1BaseStatus.base_dartboard_moto_over_current = baseStatus.base_dartboard_moto_over_current;
        s1BaseStatus.base_dartboard_moto_over_heat = baseStatus.base_dartboard_moto_over_heat;
        s1BaseStatus.base_dartboard_moto_unexpect_speed = baseStatus.base_dartboard_moto_unexpect_speed;
        s1BaseStatus.base_dartboard_selfcheck_status = baseStatus.base_dartboard_selfcheck_status;
        s1BaseStatus.base_shell_selfcheck_status = baseStatus.base_shell_selfcheck_status;

        s1BaseStatus.base_shell_close_timeout = baseStatus.base_shell_close_timeout;
        s1BaseStatus.base_shell_open_timeout = baseStatus.base_shell_open_timeout;
        s1BaseStatus.base_dartboard_move_timeout = baseStatus.base_dartboard_move_timeout;
        s1BaseStatus.DartTargetMotorTemp = baseStatus.dartboard_motor_temp;
        // The source field name and the target field name differ here, so a search under either
        // name alone will miss this link.
        s1BaseStatus.ntp_unconnect_error = baseStatus.ntp_time_stamp_error;
        s1BaseStatus.led_current_error = baseStatus.led_current_error;
        s1BaseStatus.DartTargetMotorlCurrent = baseStatus.dartboard_motor_curr;
        s1BaseStatus.LedCurrent = baseStatus.led_current;

        s1BaseStatus.dartboard_servo_error = baseStatus.dartboard_servo_error;

        ProtoV1Header s0ProtoHeader = header as ProtoV1Header;
        byte RobotID = s0ProtoHeader.sender.id;
        ModuleNodeType robotType = (ModuleNodeType)s0ProtoHeader.sender.type;

        AdapterSvrMgr.Instance.SendS1Proto(this, S1BattleProtoCmd.UNINTEL_S1_CMD_S1BATTLE_PROTO2022_BASE_STATUS, s1BaseStatus, SendProtoType.esp_To_Server);
    }

    /// <summary>
    /// Same base status mapping as the V1 handler, field for field, without any header access.
    /// </summary>
    private void S0V3_BaseRobotStatus(object header, object body)
    {
        baseStatus baseStatus = (baseStatus)body;
        S1BattleProto2022BaseStatus s1BaseStatus = new S1BattleProto2022BaseStatus();
        s1BaseStatus.ShellStatus = baseStatus.shell_status;
        s1BaseStatus.DartTargetIsInplace = baseStatus.dartboard_inplace;
        s1BaseStatus.DartTargetPosition = baseStatus.dartboard_position;
        s1BaseStatus.ErrorCode = baseStatus.innerdata1;

        s1BaseStatus.base_shell_one_sensor_status = baseStatus.base_shell_one_sensor_status;
        s1BaseStatus.base_shell_two_sensor_status = baseStatus.base_shell_two_sensor_status;
        s1BaseStatus.base_shell_three_sensor_status = baseStatus.base_shell_three_sensor_status;
        s1BaseStatus.base_dartboard_sensor_status = baseStatus.base_dartboard_sensor_status;
        s1BaseStatus.base_shell_moto_one_block_status = baseStatus.base_shell_moto_one_block_status;
        s1BaseStatus.base_shell_moto_one_online_status = baseStatus.base_shell_moto_one_online_status;
        s1BaseStatus.base_shell_moto_one_over_current = baseStatus.base_shell_moto_one_over_current;
        s1BaseStatus.base_shell_moto_one_over_heat = baseStatus.base_shell_moto_one_over_heat;
        s1BaseStatus.base_shell_moto_one_unexpect_speed = baseStatus.base_shell_moto_one_unexpect_speed;
        s1BaseStatus.DartboardServoErrorcode = baseStatus.dartboard_servo_errorcode;
        s1BaseStatus.base_shell_moto_two_block_status = baseStatus.base_shell_moto_two_block_status;
        s1BaseStatus.base_shell_moto_two_online_status = baseStatus.base_shell_moto_two_online_status;
        s1BaseStatus.base_shell_moto_two_over_current = baseStatus.base_shell_moto_two_over_current;
        s1BaseStatus.base_shell_moto_two_over_heat = baseStatus.base_shell_moto_two_over_heat;
        s1BaseStatus.base_shell_moto_two_unexpect_speed = baseStatus.base_shell_moto_two_unexpect_speed;
        s1BaseStatus.base_shell_moto_three_block_status = baseStatus.base_shell_moto_three_block_status;
        s1BaseStatus.base_shell_moto_three_online_status = baseStatus.base_shell_moto_three_online_status;
        s1BaseStatus.base_shell_moto_three_over_current = baseStatus.base_shell_moto_three_over_current;
        s1BaseStatus.base_shell_moto_three_over_heat = baseStatus.base_shell_moto_three_over_heat;
        s1BaseStatus.base_shell_moto_three_unexpect_speed = baseStatus.base_shell_moto_three_unexpect_speed;
        s1BaseStatus.base_dartboard_moto_block_status = baseStatus.base_dartboard_moto_block_status;
        s1BaseStatus.base_dartboard_moto_online_status = baseStatus.base_dartboard_moto_online_status;
        s1BaseStatus.base_dartboard_moto_over_current = baseStatus.base_dartboard_moto_over_current;
        s1BaseStatus.base_dartboard_moto_over_heat = baseStatus.base_dartboard_moto_over_heat;
        s1BaseStatus.base_dartboard_moto_unexpect_speed = baseStatus.base_dartboard_moto_unexpect_speed;
        s1BaseStatus.base_dartboard_selfcheck_status = baseStatus.base_dartboard_selfcheck_status;
        s1BaseStatus.base_shell_selfcheck_status = baseStatus.base_shell_selfcheck_status;

        s1BaseStatus.base_shell_close_timeout = baseStatus.base_shell_close_timeout;
        s1BaseStatus.base_shell_open_timeout = baseStatus.base_shell_open_timeout;
        s1BaseStatus.base_dartboard_move_timeout = baseStatus.base_dartboard_move_timeout;
        s1BaseStatus.DartTargetMotorTemp = baseStatus.dartboard_motor_temp;
        s1BaseStatus.ntp_unconnect_error = baseStatus.ntp_time_stamp_error;
        s1BaseStatus.led_current_error = baseStatus.led_current_error;
        s1BaseStatus.DartTargetMotorlCurrent = baseStatus.dartboard_motor_curr;
        s1BaseStatus.LedCurrent = baseStatus.led_current;

        s1BaseStatus.dartboard_servo_error = baseStatus.dartboard_servo_error;

        AdapterSvrMgr.Instance.SendS1Proto(this, S1BattleProtoCmd.UNINTEL_S1_CMD_S1BATTLE_PROTO2022_BASE_STATUS, s1BaseStatus, SendProtoType.esp_To_Server);
    }

    /// <summary>
    /// Forwards a module's version query result, tagged with the id and type of the module that
    /// sent it.
    /// </summary>
    private void S0V3_QueryInfoResult(object header, object body)
    {
        QueryRobotInfoResult queryRobotInfo = (QueryRobotInfoResult)body;
        S1BattleProto2022QueryRobotInfoResult s1QueryRobotInfo = new S1BattleProto2022QueryRobotInfoResult();

        s1QueryRobotInfo.LoaderVersion = queryRobotInfo.loader_version;
        s1QueryRobotInfo.AppVersion = queryRobotInfo.app_version;
        s1QueryRobotInfo.Reserved = queryRobotInfo.reserved;
        // DeviceIdListLen on the outgoing message sets how many device id bytes are copied from
        // the incoming deviceId array.
        for (int i = 0; i < s1QueryRobotInfo.DeviceIdListLen; i++)
        {
            s1QueryRobotInfo.DeviceIdList.Add(queryRobotInfo.deviceId[i]);
        }
        
        // The header must be a ProtoV3Header. Otherwise the sender reads below throw, after the
        // body has already been copied.
        ProtoV3Header v3Header = header as ProtoV3Header;
        s1QueryRobotInfo.ModuleID = v3Header.sender.id;
        s1QueryRobotInfo.ModuleType = v3Header.sender.type;
        // The sub_type is written to the info log but not put into the outgoing message.
        Logger.LogInfo(string.Format("Module VersionData Query OK Moduletype:{0}  ModuleId:{1} SubModuleType:{2}", s1QueryRobotInfo.ModuleType, s1QueryRobotInfo.ModuleID, v3Header.sender.sub_type));

        AdapterSvrMgr.Instance.SendS1Proto(this, S1BattleProtoCmd.UNINTEL_S1_CMD_S1BATTLE_PROTO2022_QUERY_ROBOT_INFO_RESULT, s1QueryRobotInfo, SendProtoType.esp_To_Server);
    }

    /// <summary>
    /// Forwards a supply reload acknowledgement: the action and whether it was accepted.
    /// </summary>
    private void S0V1_SupplyReloadAck(object header, object body)
    {
        SupplyReloadAck supplyProto = (SupplyReloadAck)body;

        S1BattleProto2022SupplyReloadAck S1supplyProto = new S1BattleProto2022SupplyReloadAck();
        S1supplyProto.action = supplyProto.action;
        S1supplyProto.isAccept = supplyProto.isAccept;
        AdapterSvrMgr.Instance.SendS1Proto(this, S1BattleProtoCmd.UNINTEL_S1_CMD_S1BATTLE_PROTO2022_SUPPLY_RELOAD_ACK, S1supplyProto, SendProtoType.esp_To_Server);
    }
    /// <summary>
    /// Same as the V1 reload acknowledgement. The header is not read.
    /// </summary>
    private void S0V3_SupplyReloadAck(object header, object body)
    {
        SupplyReloadAck supplyProto = (SupplyReloadAck)body;

        S1BattleProto2022SupplyReloadAck S1supplyProto = new S1BattleProto2022SupplyReloadAck();
        S1supplyProto.action = supplyProto.action;
        S1supplyProto.isAccept = supplyProto.isAccept;
        AdapterSvrMgr.Instance.SendS1Proto(this, S1BattleProtoCmd.UNINTEL_S1_CMD_S1BATTLE_PROTO2022_SUPPLY_RELOAD_ACK, S1supplyProto, SendProtoType.esp_To_Server);
    }

    /// <summary>
    /// Forwards only the accepted flag of a supply release acknowledgement.
    /// </summary>
    private void S0V1_SupplyFreedAck(object header, object body)
    {
        SupplyFreedAck supplyProto = (SupplyFreedAck)body;

        S1BattleProto2022SupplyFreedAck S1supplyProto = new S1BattleProto2022SupplyFreedAck();
        S1supplyProto.isAccept = supplyProto.isAccept;

        AdapterSvrMgr.Instance.SendS1Proto(this, S1BattleProtoCmd.UNINTEL_S1_CMD_S1BATTLE_PROTO2022_SUPPLY_FREED_ACK, S1supplyProto, SendProtoType.esp_To_Server);
    }
    /// <summary>
    /// Same as the V1 release acknowledgement, with no header access.
    /// </summary>
    private void S0V3_SupplyFreedAck(object header, object body)
    {
        SupplyFreedAck supplyProto = (SupplyFreedAck)body;

        S1BattleProto2022SupplyFreedAck S1supplyProto = new S1BattleProto2022SupplyFreedAck();
        S1supplyProto.isAccept = supplyProto.isAccept;

        AdapterSvrMgr.Instance.SendS1Proto(this, S1BattleProtoCmd.UNINTEL_S1_CMD_S1BATTLE_PROTO2022_SUPPLY_FREED_ACK, S1supplyProto, SendProtoType.esp_To_Server);
    }

    /// <summary>
    /// Converts a silo status report: the door and floor states, the general error code, the
    /// individual error flags, and the motor telemetry, timestamp and packet loss rate.
    /// </summary>
    private void S0V1_SiloStatus(object header, object body)
    {
        SiloStatus siloStatus = (SiloStatus)body;
        S1BattleProto2022_SiloStatus s1Silostatus = new S1BattleProto2022_SiloStatus();
        s1Silostatus.door_status = siloStatus.door_status;
        s1Silostatus.floor_status = siloStatus.floor_status;
        s1Silostatus.errorcode = siloStatus.errorcode;

        s1Silostatus.ErrorBaseBoardSensor = siloStatus.error_base_board_sensor;
        s1Silostatus.ErrorBrakeConstNo = siloStatus.error_brake_const_no;
        s1Silostatus.ErrorBrakeConstYes = siloStatus.error_brake_const_yes;
        s1Silostatus.ErrorEmergencyStop = siloStatus.error_emergency_stop;
        s1Silostatus.ErrorFacingObstacle = siloStatus.error_facing_obstacle;
        s1Silostatus.ErrorGateSensorBoth = siloStatus.error_gate_sensor_both;
        s1Silostatus.ErrorGateSensorDown = siloStatus.error_gate_sensor_down;
        s1Silostatus.ErrorGateSensorUp = siloStatus.error_gate_sensor_up;
        s1Silostatus.ErrorMotorBroken = siloStatus.error_motor_broken;
        s1Silostatus.ErrorMotorOverHeat = siloStatus.error_motor_overheat;
        // The timeout flags are renamed here. error_close_timeout becomes ErrorCloseOverTime and
        // error_open_timeout becomes ErrorOpenOverTime.
        s1Silostatus.ErrorCloseOverTime = siloStatus.error_close_timeout;
        s1Silostatus.ErrorOpenOverTime = siloStatus.error_open_timeout;
        s1Silostatus.ErrorNtpUnConnected = siloStatus.error_ntp_unconnected;
        s1Silostatus.unix_time_stamp = siloStatus.unix_time_stamp;
        s1Silostatus.packet_loss_rate = siloStatus.packet_loss_rate;
        s1Silostatus.motor_output_momentum =siloStatus.motor_output_momentum;
        s1Silostatus.motor_speed = siloStatus.motor_speed;
        s1Silostatus.motor_temperature = siloStatus.motor_temperature;
        AdapterSvrMgr.Instance.SendS1Proto(this, S1BattleProtoCmd.UNINTEL_S1_CMD_S1BATTLE_PROTO2022_SILOSTATUS, s1Silostatus, SendProtoType.esp_To_Server);
    }

    /// <summary>
    /// Forwards an IO controller trigger event with the DP1 and DP3 input values before and after
    /// the change, tagged with the sending module.
    /// </summary>
    private void S0V3_IoCtrTrigger(object header, object body)
    {
        IOCtrTriggerVal IoCtrTrigger = (IOCtrTriggerVal)body;
        S1BattleProto2022IOCtrTriggerVal S1IoCtrTrigger = new S1BattleProto2022IOCtrTriggerVal();
        S1IoCtrTrigger.Dp1InputValAfter = IoCtrTrigger.DP1_input_val_after;
        S1IoCtrTrigger.Dp3InputValAfter = IoCtrTrigger.DP3_input_val_after;
        S1IoCtrTrigger.Dp1InputValBefore = IoCtrTrigger.DP1_input_val_before;
        S1IoCtrTrigger.Dp3InputValBefore = IoCtrTrigger.DP3_input_val_before;

        // The module id and type come from the V3 header's sender. A header of another type makes
        // these reads throw before the send.
        ProtoV3Header v3Header = header as ProtoV3Header;
        S1IoCtrTrigger.ModuleId = v3Header.sender.id;
        S1IoCtrTrigger.ModuleType = v3Header.sender.type;
        AdapterSvrMgr.Instance.SendS1Proto(this, S1BattleProtoCmd.UNINTEL_S1_CMD_S1BATTLE_PROTO2022_IOCTRTRIGGERVAL, S1IoCtrTrigger, SendProtoType.esp_To_Server);
    }

    /// <summary>
    /// Forwards a motor configuration acknowledgement from an IO controller: the error code and
    /// seq_ack unchanged, plus the sending module's id and type.
    /// </summary>
    private void S0V3_IoCtrSetRmMotorsCfgAck(object header, object body)
    {
        IOCtrSetRmMotorsCfgAck IoCtrSetRmMotorsCfgAck = (IOCtrSetRmMotorsCfgAck)body;
        S1BattleProto2022_IOCtrSetRmMotorsCfgAck s1IoCtrSetRmMotorsCfgAck = new S1BattleProto2022_IOCtrSetRmMotorsCfgAck();
        s1IoCtrSetRmMotorsCfgAck.err_code = IoCtrSetRmMotorsCfgAck.err_code;
        s1IoCtrSetRmMotorsCfgAck.seq_ack = IoCtrSetRmMotorsCfgAck.seq_ack;

        // Same sender tagging as the trigger handler. The header must be a ProtoV3Header for these
        // reads to succeed.
        ProtoV3Header v3Header = header as ProtoV3Header;
        s1IoCtrSetRmMotorsCfgAck.ModuleId= v3Header.sender.id;
        s1IoCtrSetRmMotorsCfgAck.ModuleType = v3Header.sender.type;
        AdapterSvrMgr.Instance.SendS1Proto(this, S1BattleProtoCmd.UNINTEL_S1_CMD_S1BATTLE_PROTO2022_IOCTRSETRMMOTORSCFGACK, s1IoCtrSetRmMotorsCfgAck, SendProtoType.esp_To_Server);
    }


}
