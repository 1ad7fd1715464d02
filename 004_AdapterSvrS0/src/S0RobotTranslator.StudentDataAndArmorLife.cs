/*
 * Converts messages in both directions between the S1 binary protocol used on the match server
 * side and the S0 structs used on the robot side. Handlers named S1_ take an S1ProtoHeader and a
 * ByteBuffer, unpack an S1 body, copy its fields into an S0 struct and pass it to
 * AdapterSvrMgr.Instance.SendS0RobotProto with esp_To_Client. Handlers named S0V1_ or S0V3_
 * receive a robot struct that is already decoded, copy it into an S1 message and pass it to
 * SendS1Proto with esp_To_Server. The handlers do not call one another. Of those shown, only the
 * login handler reads or changes translator fields (m_data, m_last_login_info_dic,
 * m_seqfilters_dic).
 */
using DotNetty.Buffers;
using DotNetty.Transport.Channels;
using System;
using System.Collections.Generic;
using System.Net.Sockets;

namespace AdapterSvrS0;
/// <summary>
/// 机器->服务器协议变化
/// </summary>
public partial class S0RobotTranslator : TranslatorVistor
{
    ///////////////////////////赛联协议 begin////////////////////

    /// <summary>
    /// 机器实时下发RFID区域状态数据至defence-hub
    /// </summary>
    /// <param name="header"></param>
    /// <param name="body"></param>
    private void S1_StuRFIDStatus(object header, object body)
    {
        // Decodes a zone-status report from the server side and sends it on to the robot side as
        // StuRFIDStatus. Every zone flag is copied one-to-one with no transformation, so a new
        // zone has to be added to both structs and to this list.
        S1BattleProto2022StuRFIDStatus m_body;
        StuRFIDStatus out_body;

        // Both message objects are created fresh on each call, so no message state carries over
        // from one invocation to the next.
        m_body = new S1BattleProto2022StuRFIDStatus();
        out_body = new StuRFIDStatus();

        // header must be an S1ProtoHeader and body a ByteBuffer. The as casts yield null for any
        // other type, and the later read of m_header.ackType would then throw a
        // NullReferenceException.
        m_body.UnPack(header as S1ProtoHeader, body as ByteBuffer);

        // cmd is carried over from the unpacked body, so the robot side receives the same command
        // value that the server set.
        out_body.cmd = m_body.Cmd;
        out_body.OwnBaseArea = m_body.OwnBaseArea;
        out_body.OwnCenterUplandArea = m_body.OwnCenterUplandArea;
        out_body.EnemyCenterUplandArea = m_body.EnemyCenterUplandArea;
        out_body.OwnTrapezoidUplandArea = m_body.OwnTrapezoidUplandArea;
        out_body.EnemyTrapezoidUplandArea = m_body.EnemyTrapezoidUplandArea;
        out_body.OwnFlyAreaFront = m_body.OwnFlyAreaFront;
        out_body.EnemyFlyAreaFront = m_body.EnemyFlyAreaFront;
        out_body.OwnFlyAreaBack = m_body.OwnFlyAreaBack;
        out_body.EnemyFlyAreaBack = m_body.EnemyFlyAreaBack;
        out_body.OwnOutpostArea = m_body.OwnOutpostArea;
        out_body.EnemyOutpostArea = m_body.EnemyOutpostArea;
        out_body.OwnHpPointArea = m_body.OwnHpPointArea;
        out_body.OwnIslandArea = m_body.OwnIslandArea;
        out_body.EnemyIslandArea = m_body.EnemyIslandArea;
        out_body.OwnExchangeArea = m_body.OwnExchangeArea;
        out_body.CenterPointArea = m_body.CenterPointArea;
        out_body.OwnFortressGainPoint = m_body.OwnFortressGainPoint;
        out_body.EnemyFortressGainPoint = m_body.EnemyFortressGainPoint;
        out_body.OwnTransitionHighwayaUp = m_body.OwnTransitionHighwayaUp;
        out_body.OwnTransitionHighwayDown = m_body.OwnTransitionHighwayDown;
        out_body.EnemyTransitionHighwayaUp = m_body.EnemyTransitionHighwayaUp;
        out_body.EnemyTransitionHighwayDown = m_body.EnemyTransitionHighwayDown;
        out_body.OwnTransitionRoadUp = m_body.OwnTransitionRoadUp;
        out_body.OwnTransitionRoadDown = m_body.OwnTransitionRoadDown;
        out_body.EnemyTransitionRoadUp = m_body.EnemyTransitionRoadUp;
        out_body.EnemyTransitionRoadDown = m_body.EnemyTransitionRoadDown;
        out_body.OwnRoadTunnelDown = m_body.OwnRoadTunnelDown;
        out_body.OwnRoadTunnelMid = m_body.OwnRoadTunnelMid;
        out_body.OwnRoadTunnelUp = m_body.OwnRoadTunnelUp;
        out_body.OwnTrapezoidTunnelDown = m_body.OwnTrapezoidTunnelDown;
        out_body.OwnTrapezoidTunnelMid = m_body.OwnTrapezoidTunnelMid;
        out_body.OwnTrapezoidTunnelUp = m_body.OwnTrapezoidTunnelUp;
        out_body.EnemyRoadTunnelDown = m_body.EnemyRoadTunnelDown;
        out_body.EnemyRoadTunnelMid = m_body.EnemyRoadTunnelMid;
        out_body.EnemyRoadTunnelUp = m_body.EnemyRoadTunnelUp;
        out_body.EnemyTrapezoidTunnelDown = m_body.EnemyTrapezoidTunnelDown;
        out_body.EnemyTrapezoidTunnelMid = m_body.EnemyTrapezoidTunnelMid;
        out_body.EnemyTrapezoidTunnelUp = m_body.EnemyTrapezoidTunnelUp;

        S1ProtoHeader m_header;
        m_header = header as S1ProtoHeader;
        // The seven S1_ handlers that copy struct fields to ServerToExt all send in this shape: V1
        // decoder, the incoming header's ackType, and the fixed pair 1 and 0 in the two slots that
        // the module handlers below fill with a target ModuleType and ModuleId.
        AdapterSvrMgr.Instance.SendS0RobotProto(this, S0ProtoDef.ServerToExt, out_body, SendProtoType.esp_To_Client, DecoderSelecType.V1_Decoder, m_header.ackType, 1, 0);

    }

    /// <summary>
    /// 机器实时下发sentry矿仓brain数据至defence-hub
    /// </summary>
    /// <param name="header"></param>
    /// <param name="body"></param>
    private void S1_StuSiloInfo(object header, object body)
    {
        S1BattleProto2022StuSiloInfo m_body;
        StuSiloInfo out_body;

        m_body = new S1BattleProto2022StuSiloInfo();
        out_body = new StuSiloInfo();

        m_body.UnPack(header as S1ProtoHeader, body as ByteBuffer);

        // Names change from PascalCase to snake_case, but the values pass through unchanged; no
        // range checks or unit conversions are applied to the launch status, target or the two
        // times.
        out_body.cmd = m_body.Cmd;
        out_body.launch_opening_status = m_body.LaunchOpeningStatus;
        out_body.attack_target = m_body.AttackTarget;
        out_body.target_change_time = m_body.TargetChangeTime;
        out_body.operate_launch_cmd_time = m_body.OperateLaunchCmdTime;

        S1ProtoHeader m_header;
        m_header = header as S1ProtoHeader;
        AdapterSvrMgr.Instance.SendS0RobotProto(this, S0ProtoDef.ServerToExt, out_body, SendProtoType.esp_To_Client, DecoderSelecType.V1_Decoder, m_header.ackType, 1, 0);
    }

    /// <summary>
    /// 队内机器人自身坐标实时下发至defence-hub，组装可知己方机器人坐标s
    /// 场上机器人坐标（队伍颜色；X坐标，Y坐标；队内ID；单位：像素）
    /// </summary>
    /// <param name="header"></param>
    /// <param name="body"></param>
    private void S1_StuTeamRobotsPos(object header, object body)
    {
        S1BattleProto2022StuTeamRobotsPos m_body;
        StuTeamRobotsPos out_body;

        m_body = new S1BattleProto2022StuTeamRobotsPos();
        out_body = new StuTeamRobotsPos();

        m_body.UnPack(header as S1ProtoHeader, body as ByteBuffer);

        out_body.cmd = m_body.Cmd;
        // Five x/y pairs are copied in index order, so pair n on the S1 side becomes pair n on the
        // robot side; for example, x3 and y3 stay together as the third robot's position.
        out_body.x1 = m_body.x1;
        out_body.y1 = m_body.y1;
        out_body.x2 = m_body.x2;
        out_body.y2 = m_body.y2;
        out_body.x3 = m_body.x3;
        out_body.y3 = m_body.y3;
        out_body.x4 = m_body.x4;
        out_body.y4 = m_body.y4;
        out_body.x5 = m_body.x5;
        out_body.y5 = m_body.y5;

        S1ProtoHeader m_header;
        m_header = header as S1ProtoHeader;
        AdapterSvrMgr.Instance.SendS0RobotProto(this, S0ProtoDef.ServerToExt, out_body, SendProtoType.esp_To_Client, DecoderSelecType.V1_Decoder, m_header.ackType, 1, 0);
    }

    /// <summary>
    /// 雷达识别目标状态
    /// </summary>
    /// <param name="header"></param>
    /// <param name="body"></param>
    private void S1_StuRadarMarkProgress(object header, object body)
    {
        S1BattleProto2023StuRadarMarkProgress m_body;
        StuRadarMarkProgress out_body;

        m_body = new S1BattleProto2023StuRadarMarkProgress();
        out_body = new StuRadarMarkProgress();

        m_body.UnPack(header as S1ProtoHeader, body as ByteBuffer);

        // Each opponent's marked_progress value goes into the field named marked_hightlight. Only
        // indices 1, 2, 3, 4, 6 and 7 exist on both sides, which gives six opponent values, six
        // own special marks and four UAV flags.
        out_body.cmd = m_body.Cmd;
        out_body.opponent_1_marked_hightlight = m_body.opponent_1_marked_progress;
        out_body.opponent_2_marked_hightlight = m_body.opponent_2_marked_progress;
        out_body.opponent_3_marked_hightlight = m_body.opponent_3_marked_progress;
        out_body.opponent_4_marked_hightlight = m_body.opponent_4_marked_progress;
        out_body.opponent_6_marked_hightlight = m_body.opponent_6_marked_progress;
        out_body.opponent_7_marked_hightlight = m_body.opponent_7_marked_progress;
        out_body.own_1_robot_special_mark = m_body.own_1_robot_special_mark;
        out_body.own_2_robot_special_mark = m_body.own_2_robot_special_mark;
        out_body.own_3_robot_special_mark = m_body.own_3_robot_special_mark;
        out_body.own_4_robot_special_mark = m_body.own_4_robot_special_mark;
        out_body.own_6_robot_special_mark = m_body.own_6_robot_special_mark;
        out_body.own_7_robot_special_mark = m_body.own_7_robot_special_mark;
        out_body.enemy_uav_laser_targeted = m_body.enemy_uav_laser_targeted;
        out_body.enemy_uav_jammed = m_body.enemy_uav_jammed;
        out_body.own_uav_laser_targeted = m_body.own_uav_laser_targeted;
        out_body.own_uav_jammed = m_body.own_uav_jammed;


        S1ProtoHeader m_header;
        m_header = header as S1ProtoHeader;
        AdapterSvrMgr.Instance.SendS0RobotProto(this, S0ProtoDef.ServerToExt, out_body, SendProtoType.esp_To_Client, DecoderSelecType.V1_Decoder, m_header.ackType, 1, 0);
    }

    /// <summary>
    /// 机器视觉经协议转发至上位机自定义数据（数据长度30字节）
    /// 该协议为键盘模式选择与上位机视觉识别结果
    /// </summary>
    /// <param name="header"></param>
    /// <param name="body"></param>
    private void S1_StuCustomControlData(object header, object body)
    {
        S1BattleProto2022StuCustomControlData m_body;
        StuCustomControlData out_body = new StuCustomControlData();

        m_body = new S1BattleProto2022StuCustomControlData();

        m_body.UnPack(header as S1ProtoHeader, body as ByteBuffer);

        out_body.cmd = m_body.Cmd;
        // ListLen sets the number of bytes copied, not the size of m_body.data. m_body.data must
        // hold at least ListLen entries or indexing past its end throws. A ListLen of 0 yields an
        // empty array, and a ListLen of 30 copies data[0] through data[29].
        int m_listlen = m_body.ListLen;
        // A new array is allocated and filled element by element, so the outgoing message does not
        // share storage with the unpacked body.
        out_body.data = new byte[m_listlen];
        for (int i = 0; i < m_listlen; i++)
        {
            out_body.data[i] = m_body.data[i];
        }


        S1ProtoHeader m_header;
        m_header = header as S1ProtoHeader;
        AdapterSvrMgr.Instance.SendS0RobotProto(this, S0ProtoDef.ServerToExt, out_body, SendProtoType.esp_To_Client, DecoderSelecType.V1_Decoder, m_header.ackType, 1, 0);
    }

    /// <summary>
    /// 键盘模式控制
    /// </summary>
    /// <param name="header"></param>
    /// <param name="body"></param>
    private void S1_StuClientSendCMD(object header, object body)
    {
        S1BattleProto2022StuClientSendCMD m_body;
        ClientSendCMD out_body = new ClientSendCMD();

        m_body = new S1BattleProto2022StuClientSendCMD();

        m_body.UnPack(header as S1ProtoHeader, body as ByteBuffer);

        out_body.cmd = m_body.Cmd;
        // The target coordinates, keyboard code, target robot id and command source pass through
        // unchanged; nothing here validates their ranges.
        out_body.target_pos_x = m_body.TargetPosX;
        out_body.target_pos_y = m_body.TargetPosY;
        out_body.cmd_keyboard = m_body.CmdKeyboard;
        out_body.target_robot_id = m_body.TargetRobotId;
        out_body.cmd_source = m_body.CmdSource;

        S1ProtoHeader m_header;
        m_header = header as S1ProtoHeader;
        AdapterSvrMgr.Instance.SendS0RobotProto(this, S0ProtoDef.ServerToExt, out_body, SendProtoType.esp_To_Client, DecoderSelecType.V1_Decoder, m_header.ackType, 1, 0);

    }

    /// <summary>
    /// 上传自定义字符串数据（50字节）
    /// </summary>
    /// <param name="header"></param>
    /// <param name="body"></param>
    private void S1_StuCommunicationByteData(object header, object body)
    {
        S1BattleProto2022StuCommunicationByteData m_body;
        CommunicationByteData out_body = new CommunicationByteData();

        m_body = new S1BattleProto2022StuCommunicationByteData();

        m_body.UnPack(header as S1ProtoHeader, body as ByteBuffer);

        out_body.cmd = m_body.Cmd;
        // Same length rule as the custom control handler: ByteDataListLen, not the list's own
        // size, sets the copy count, so ByteDataList must hold at least that many entries.
        int m_listlen = m_body.ByteDataListLen;
        out_body.data = new byte[m_listlen];
        for (int i = 0; i < m_listlen; i++)
        {
            out_body.data[i] = m_body.ByteDataList[i];
        }

        S1ProtoHeader m_header;
        m_header = header as S1ProtoHeader;
        AdapterSvrMgr.Instance.SendS0RobotProto(this, S0ProtoDef.ServerToExt, out_body, SendProtoType.esp_To_Client, DecoderSelecType.V1_Decoder, m_header.ackType, 1, 0);
    }
    
    /// <summary>
    /// ntp_time服务器ip
    /// </summary>
    /// <param name="header"></param>
    /// <param name="body"></param>
    private void S1_NtpServerIp(object header, object body)
    {
        S1BattleProto2022RobotNtpServerIpAck m_body;
        NtpServerIpAck out_body;

        m_body = new S1BattleProto2022RobotNtpServerIpAck();
        out_body = new NtpServerIpAck();

        m_body.UnPack(header as S1ProtoHeader, body as ByteBuffer);

        // Only the IP string is copied. Unlike the ServerToExt handlers, cmd is not set, and the
        // reply goes out under NtpServerIpAck.
        out_body.IP = m_body.IP;

        S1ProtoHeader m_header;
        m_header = header as S1ProtoHeader;
        AdapterSvrMgr.Instance.SendS0RobotProto(this, S0ProtoDef.NtpServerIpAck, out_body, SendProtoType.esp_To_Client, DecoderSelecType.V1_Decoder, m_header.ackType, 1, 0);
    }

    /// <summary>
    /// 请求模块生命值
    /// </summary>
    /// <param name="header"></param>
    /// <param name="body"></param>
    private void S1_S1BattleProto2022RobotMoudleLife(S1ProtoHeader header, ByteBuffer body)
    {
        S1BattleProto2022RobotMoudleLife m_body;
        RobotMoudleLife out_body;

        m_body = new S1BattleProto2022RobotMoudleLife();
        out_body = new RobotMoudleLife();

        // The unpacked body is used only for its ModuleType and ModuleId. These address the
        // request to one module instead of the fixed 1 and 0 used by the ServerToExt handlers.
        m_body.UnPack(header, body);

        // The request carries a zero-filled 256-byte buffer; nothing from the server message is
        // written into it.
        out_body.data = new byte[256];

        S1ProtoHeader m_header;
        m_header = header as S1ProtoHeader;
        AdapterSvrMgr.Instance.SendS0RobotProto(this, S0ProtoDef.CMD_MoudleLifeReq, out_body, SendProtoType.esp_To_Client,
                                               DecoderSelecType.V1_Decoder,
                                               m_header.ackType, m_body.ModuleType, m_body.ModuleId);
    }

    /// <summary>
    /// 从云台主控或底盘主控请求装甲模块生命值
    /// </summary>
    /// <param name="header"></param>
    /// <param name="body"></param>
    private void S1_S1BattleProto2023RobotArmorLife(S1ProtoHeader header, ByteBuffer body)
    {
        S1BattleProto2023RobotArmorLife m_body;
        RobotArmorLife out_body;

        m_body = new S1BattleProto2023RobotArmorLife();
        out_body = new RobotArmorLife();

        // Nothing from the body is copied into RobotArmorLife. The request is sent empty, and the
        // unpacked ModuleType and ModuleId only choose which module receives it.
        m_body.UnPack(header, body);

        S1ProtoHeader m_header;
        m_header = header as S1ProtoHeader;
        AdapterSvrMgr.Instance.SendS0RobotProto(this, S0ProtoDef.ArmorLifeNewReq, out_body, SendProtoType.esp_To_Client,
                                               DecoderSelecType.V1_Decoder,
                                               m_header.ackType, m_body.ModuleType, m_body.ModuleId);
    }

    /// <summary>
    /// 基地镖局目标下发
    /// </summary>
    /// <param name="header"></param>
    /// <param name="body"></param>
    private void S1_S1BattleProto2022BaseDartTargetControl(S1ProtoHeader header, ByteBuffer body)
    {
        S1BattleProto2022BaseDartTargetControl m_body;
        baseDartTargetControl out_body;

        m_body = new S1BattleProto2022BaseDartTargetControl();
        out_body = new baseDartTargetControl();

        // The timestamp is taken before UnPack runs, so it records when this handler began rather
        // than when parsing finished.
        out_body.timestamp = (ulong)Common.GetCurrTimeStamp(1);
        m_body.UnPack(header, body);

        S1ProtoHeader m_header;
        m_header = header as S1ProtoHeader;
        //此处cmd不用rpc传入，透传协议调用release始终会置cmd为0，适配器加处理代码过于复杂
        out_body.cmd = m_body.Cmd;
        // Position is the only payload field copied. ModuleType and ModuleID from the same body
        // are used in the send call to address the target.
        out_body.position = m_body.Position;


        AdapterSvrMgr.Instance.SendS0RobotProto(this, S0ProtoDef.BaseRobotDartTargetCtrl, out_body, SendProtoType.esp_To_Client,
                                               DecoderSelecType.V1_Decoder,
                                               m_header.ackType, m_body.ModuleType, m_body.ModuleID);
    }

    /// <summary>
    /// 透传单窗口心跳（机器人端到server）(v3)
    /// </summary>
    /// <param name="header"></param>
    /// <param name="body"></param>
    private void S0V3_MoudleLife(object header, object body)
    {
        // This runs in the robot-to-server direction: body arrives already decoded as
        // RobotMoudleLife and header as ProtoV3Header. The hard cast throws InvalidCastException
        // if the body has any other type.
        RobotMoudleLife in_body = (RobotMoudleLife)body;
        S1BattleProto2022RobotMoudleLife out_body = new S1BattleProto2022RobotMoudleLife();

        ProtoV3Header m_header;
        m_header = header as ProtoV3Header;
        //转成string
        out_body.status = System.Text.Encoding.Default.GetString(in_body.data);
        // On .NET Framework, Encoding.Default is the system ANSI code page. Trim('\0') strips NUL
        // padding from both ends, so the bytes 'O','K',0,0,0 become "OK".
        out_body.status = out_body.status.Trim('\0');

        // The acknowledging module is taken from the header's sender rather than from the body, so
        // the S1 message names the module that sent this frame.
        out_body.AckModuleId = m_header.sender.id;
        out_body.AckModuleType = m_header.sender.type;
        // The v1 handler below sends the same message under the same id, 10186, so the server side
        // receives one format whichever decoder delivered the frame.
        AdapterSvrMgr.Instance.SendS1Proto(this, (UInt16)10186, out_body, SendProtoType.esp_To_Server);
    }

    /// <summary>
    /// 基地镖局目标下发(v3)
    /// </summary>
    /// <param name="header"></param>
    /// <param name="body"></param>
    private void S0V3_BaseRobotDartTargetCtrlAck(object header, object body)
    {

        baseDartTargetControlAck in_body = (baseDartTargetControlAck)body;
        S1BattleProto2022BaseDartTargetControlAck out_body = new S1BattleProto2022BaseDartTargetControlAck();

        // The error code and both timestamps pass straight through from the robot's ack; the
        // module identity again comes from the header's sender.
        out_body.Errorcode = in_body.errorcode;

        ProtoV3Header m_header;
        m_header = header as ProtoV3Header;

        out_body.ModuleID = m_header.sender.id;
        out_body.ModuleType = m_header.sender.type;
        out_body.RecvTimestamp = in_body.recv_timestamp;
        out_body.SendTimestamp = in_body.send_timestamp;
        //赋值cmd到回复协议上
        out_body.Cmd = in_body.cmd;

        // This shares id 10252 with the v1 handler. It differs in the header type it casts to and
        // in also copying Cmd.
        AdapterSvrMgr.Instance.SendS1Proto(this, (UInt16)10252, out_body, SendProtoType.esp_To_Server);
    }

    /// <summary>
    /// 基地镖局目标下发(v1)
    /// </summary>
    /// <param name="header"></param>
    /// <param name="body"></param>
    private void S0V1_BaseRobotDartTargetCtrlAck(object header, object body)
    {

        baseDartTargetControlAck in_body = (baseDartTargetControlAck)body;
        S1BattleProto2022BaseDartTargetControlAck out_body = new S1BattleProto2022BaseDartTargetControlAck();

        out_body.Errorcode = in_body.errorcode;

        ProtoV1Header m_header;
        m_header = header as ProtoV1Header;

        out_body.RecvTimestamp = in_body.recv_timestamp;
        out_body.SendTimestamp = in_body.send_timestamp;
        // Unlike the v3 path, Cmd is not assigned here, so the S1 message keeps whatever value its
        // constructor leaves.
        out_body.ModuleID = m_header.sender.id;
        out_body.ModuleType = m_header.sender.type;

        AdapterSvrMgr.Instance.SendS1Proto(this, (UInt16)10252, out_body, SendProtoType.esp_To_Server);
    }

    /// <summary>
    /// 机器学生端串口节点信息
    /// </summary>
    /// <param name="header"></param>
    /// <param name="body"></param>
    private void S0V1_StudentSerialPortInfos(object header, object body)
    {

        StudentSerialPortInfos in_body = (StudentSerialPortInfos)body;
        S1ProtoRobotStudentSerialPortInfos out_body = new S1ProtoRobotStudentSerialPortInfos();

        out_body.other_type = in_body.type;
        // type and delay pass through unchanged. loss is multiplied by 0.01 and cast to ushort,
        // which drops the fraction: a loss of 2550 becomes 25, and anything below 100 becomes 0.
        out_body.other_PLR = (ushort)(in_body.loss * 0.01);
        out_body.other_delay = in_body.delay;

        AdapterSvrMgr.Instance.SendS1Proto(this, (UInt16)S1ProtoDef.ID_S1ProtoRobotStudentSerialPortInfos, out_body, SendProtoType.esp_To_Server);
    }


    /// <summary>
    /// 哨兵炮台控制状态回传
    /// </summary>
    /// <param name="header"></param>
    /// <param name="body"></param>
    private void S0V1_OutPostStatus(object header, object body)
    {
        OutPostStatus in_body = (OutPostStatus)body;
        S1BattleProto2023_OutPostStatus out_body = new S1BattleProto2023_OutPostStatus();

        // Only the two error flags are forwarded; the header is not read at all.
        out_body.error_over_current = in_body.error_over_current;
        out_body.error_over_speedgap = in_body.error_over_speedgap;


        AdapterSvrMgr.Instance.SendS1Proto(this, (UInt16)10261, out_body, SendProtoType.esp_To_Server);
    }

    /// <summary>
    /// 机器会主动发，收到的话就打个日志表示机器重新登录/重启了
    /// </summary>
    /// <param name="header"></param>
    /// <param name="body"></param>
    private void S0V1_RobotLoginTypeClearFilter(object header, object body)
    {
        ProtoV1Header proto_header = header as ProtoV1Header;
        // Logs the arrival to both the logger and the console before anything else. The log line
        // includes m_data's ip hash and uid and the robot id and type from the v1 header.
        Logger.LogInfo($"[SEQUENCE BITARRAY][CLEAR] Recv Proto Ip_hash:{m_data.m_ip_hash}, uid:{m_data.m_uid} robotid:{proto_header.robot.id} robottype:{proto_header.robot.type}");
        Console.WriteLine($"[SEQUENCE BITARRAY][CLEAR] Recv Proto Ip_hash:{m_data.m_ip_hash}, uid:{m_data.m_uid} robotid:{proto_header.robot.id} robottype:{proto_header.robot.type}");
        // Stores the receive time under the key recv_robot_logintype, overwriting any earlier
        // value, and then calls LogRobotLoginInfo.
        m_last_login_info_dic["recv_robot_logintype"] = DateTime.Now;
        LogRobotLoginInfo();
        RobotLoginType in_body = (RobotLoginType)body;
        ProtoV1Header m_header = header as ProtoV1Header;
        // The sequence filters are cleared only when loginType is 1 and the robot's type supports
        // a redundant link. With loginType 0, or with an unsupported type, only the log lines and
        // the stored time change.
        if (in_body.loginType == 1 && AdapterSvrMgr.Instance.IsSupportRedundantLink(m_header.robot.type))
        {
            // Clearing removes every entry from this translator's sequence filter map, so any
            // sequence state held there for this connection is discarded.
            m_seqfilters_dic.Clear();
            Logger.LogInfo($"[SEQUENCE BITARRAY][CLEAR] SUCCESS Ip_hash:{m_data.m_ip_hash}, uid:{m_data.m_uid} robotid:{proto_header.robot.id} robottype:{proto_header.robot.type}");
            Console.WriteLine($"[SEQUENCE BITARRAY][CLEAR] SUCCESS Ip_hash:{m_data.m_ip_hash}, uid:{m_data.m_uid} robotid:{proto_header.robot.id} robottype:{proto_header.robot.type}");
        }
    }


    /// <summary>
    /// 装甲板灯光时序推送值和机器灯光信息推送
    /// </summary>
    /// <param name="header"></param>
    /// <param name="body"></param>
    private void S0V1_ArmorLightInfoWatch(object header, object body)
    {
        ArmorLightInfoWatch in_body = (ArmorLightInfoWatch)body;
        S1BattleProto2024ArmorLightInfoWatch out_body = new S1BattleProto2024ArmorLightInfoWatch();

        // Nine fields are copied one-to-one: the server and robot light masks, current HP, and the
        // armor control, monitor, priority and function settings. The header is not used.
        out_body.ServerLightmask = in_body.server_lightmask;
        out_body.RobotLightmask = in_body.robot_lightmask;
        out_body.CurHP = in_body.curHP;
        out_body.Armor_ctr_light_enable = in_body.armor_ctr_light_enable;
        out_body.Armor_ctr_light_cnt = in_body.armor_ctr_light_cnt;
        out_body.Armor_monitor_change = in_body.armor_monitor_change;
        out_body.Armor_monitor_enable = in_body.armor_monitor_enable;
        out_body.Robot_use_light_priority = in_body.robot_use_light_priority;
        out_body.Armor_use_func = in_body.armor_use_func;

        AdapterSvrMgr.Instance.SendS1Proto(this, (UInt16)10268, out_body, SendProtoType.esp_To_Server);
    }

    /// <summary>
    /// 透传装甲模块生命值(v3)
    /// </summary>
    /// <param name="header"></param>
    /// <param name="body"></param>
    private void S0V3_RobotArmorLife(object header, object body)
    {
        RobotArmorLife in_body = (RobotArmorLife)body;
        S1BattleProto2023RobotArmorLife out_body = new S1BattleProto2023RobotArmorLife();


        ProtoV1Header m_header;
        m_header = header as ProtoV1Header;
        // ModuleId comes from the body's ID, while AckModuleId and AckModuleType come from the
        // header's sender. The message therefore names both the module being reported on and the
        // module that replied.
        out_body.ModuleId = in_body.ID;
        out_body.TargetMcu = in_body.target_mcu;
        out_body.AckModuleId = m_header.sender.id;
        out_body.AckModuleType = m_header.sender.type;
        out_body.PeriphVersion = in_body.periph_version;
        out_body.SensorVersion = in_body.sensor_version;
        out_body.ErrorCode = in_body.error_code;
        out_body.BulletCount = in_body.bullet_count;
        out_body.GolfCount = in_body.golf_count;

        // Sent under 10247, the same id the v1 handler uses, with an identical field mapping.
        AdapterSvrMgr.Instance.SendS1Proto(this, (UInt16)10247, out_body, SendProtoType.esp_To_Server);
    }

    /// <summary>
    /// NTP TIME
    /// </summary>
    /// <param name="header"></param>
    /// <param name="body"></param>
    private void S0V3NtpTimeReq(object header, object body)
    {
        NtpTimeReq in_body = (NtpTimeReq)body;
        NtpTimeAck out_body = new NtpTimeAck();

        // t1 is echoed from the request. t2 and t3 are read from the local clock back to back, so
        // they differ only by the time between the two calls. Under the usual NTP arithmetic, t1 =
        // 1000, t2 = t3 = 1040 and a client receive time of 1060 give an offset of
        // ((1040-1000)+(1040-1060))/2 = 10 and a round trip of 60.
        out_body.t1 = in_body.t1;
        out_body.t2 = (ulong)Common.GetCurrTimeStamp(1);
        out_body.t3 = (ulong)Common.GetCurrTimeStamp(1);

        // Unlike the S1 handlers, this reply uses the V3 decoder with a fixed ackType of 1 and
        // target 1, 0, rather than values taken from the request header.
        AdapterSvrMgr.Instance.SendS0RobotProto(this, S0ProtoDef.NtpTimeAck, out_body
                                       , SendProtoType.esp_To_Client, DecoderSelecType.V3_Decoder
                                       , 1
                                       , 1
                                       , 0);
    }

    /// <summary>
    /// 2024协议 神经源推送
    /// </summary>
    /// <param name="header"></param>
    /// <param name="body"></param>
    private void S0V3_HMSPushData(object header, object body)
    {
        HMSPushData in_body = (HMSPushData)body;
        S1ProtoRobotHMSPushData out_body = new S1ProtoRobotHMSPushData();

        // The key bytes are decoded with Encoding.Default and not trimmed, so any NUL padding
        // stays in the string. The value passes through, and the timestamp is cast to long.
        out_body.key = System.Text.Encoding.Default.GetString(in_body.key);
        out_body.value = in_body.value;
        out_body.timestamp = (long)in_body.timeStamp;

        AdapterSvrMgr.Instance.SendS1Proto(this, (UInt16)S1ProtoDef.ID_S1ProtoRobotHMSPushData, out_body, SendProtoType.esp_To_Server);
    }

    /// <summary>
    /// 透传单窗口心跳（机器人端到server）
    /// </summary>
    /// <param name="header"></param>
    /// <param name="body"></param>
    private void S0V1_MoudleLife(object header, object body)
    {
        RobotMoudleLife in_body = (RobotMoudleLife)body;
        S1BattleProto2022RobotMoudleLife out_body = new S1BattleProto2022RobotMoudleLife();

        ProtoV1Header m_header;
        m_header = header as ProtoV1Header;
        //转成string
        out_body.status = System.Text.Encoding.Default.GetString(in_body.data);
        // Same decode and NUL trim as the v3 handler; only the header type differs, and the output
        // also goes to 10186.
        out_body.status = out_body.status.Trim('\0');

        out_body.AckModuleId = m_header.sender.id;
        out_body.AckModuleType = m_header.sender.type;
        AdapterSvrMgr.Instance.SendS1Proto(this, (UInt16)10186, out_body, SendProtoType.esp_To_Server);
    }

    /// <summary>
    /// 透传装甲模块生命值(v1)
    /// </summary>
    /// <param name="header"></param>
    /// <param name="body"></param>
    private void S0V1_RobotArmorLife(object header, object body)
    {
        RobotArmorLife in_body = (RobotArmorLife)body;
        S1BattleProto2023RobotArmorLife out_body = new S1BattleProto2023RobotArmorLife();


        ProtoV1Header m_header;
        m_header = header as ProtoV1Header;
        // Same split as the v3 handler: the body's ID names the module being reported on, and the
        // v1 header's sender names the module that answered.
        out_body.ModuleId = in_body.ID;
        out_body.TargetMcu = in_body.target_mcu;
        out_body.AckModuleId = m_header.sender.id;
        out_body.AckModuleType = m_header.sender.type;
        out_body.PeriphVersion = in_body.periph_version;
        out_body.SensorVersion = in_body.sensor_version;
        out_body.ErrorCode = in_body.error_code;
        out_body.BulletCount = in_body.bullet_count;
        out_body.GolfCount = in_body.golf_count;

        AdapterSvrMgr.Instance.SendS1Proto(this, (UInt16)10247, out_body, SendProtoType.esp_To_Server);
    }

    /// <summary>
    /// 设置底盘最大功率的回复
    /// </summary>
    /// <param name="header"></param>
    /// <param name="body"></param>
    private void S0V1_BaseRobotDevCtrAck(object header, object body)
    {
        // The reply body is never read. The S1 ack carries only a zero placeholder plus the
        // sender's type and id from the v1 header.
        S1BattleProto2022RobotBaseDevCtlCmdAck out_body = new S1BattleProto2022RobotBaseDevCtlCmdAck();

        ProtoV1Header m_header;
        m_header = header as ProtoV1Header;
        out_body.placeholder = 0;
        out_body.ModuleType = m_header.sender.type;
        out_body.ModuleID = m_header.sender.id;

        AdapterSvrMgr.Instance.SendS1Proto(this, (UInt16)10205, out_body, SendProtoType.esp_To_Server);
    }


    /// <summary>
    /// CheckInTimeStamp
    /// </summary>
    /// <param name="header"></param>
    /// <param name="body"></param>
    private void S1_S1BattleProto2022RobotCheckinTimeStamp(object header, object body)
    {
        // Header and body are ignored. An empty flash_timestamp_t is sent as a read request with
        // ackType 1 and target 1, 0.
        flash_timestamp_t out_body = new flash_timestamp_t();

        AdapterSvrMgr.Instance.SendS0RobotProto(this, S0ProtoDef.CMD_MARK_DATE_REQ, out_body
                                              , SendProtoType.esp_To_Client
                                              , DecoderSelecType.V1_Decoder
                                              , 1
                                              , 1
                                              , 0);
    }


    private void S1_S1BattleProto2022RobotCheckinTimeStampWrite(object header, object body)
    {
        flash_timestamp_t out_body = new flash_timestamp_t();
        S1BattleProto2022RobotCheckinTimestamp in_body = new S1BattleProto2022RobotCheckinTimestamp();
        S1ProtoHeader m_header;
        m_header = header as S1ProtoHeader;

        // Unpacks the server's magic, data version and timestamp, and writes them unchanged into
        // the flash record that is sent to the robot side.
        in_body.UnPack(m_header, body as ByteBuffer);
        out_body.magic = in_body.magic;
        out_body.data_ver = in_body.data_ver;
        out_body.timestamp = in_body.timestamp;

        // The ack flag and target are fixed rather than taken from the request header, so every
        // write reaches the same devices regardless of which server module asked.
        AdapterSvrMgr.Instance.SendS0RobotProto(this, S0ProtoDef.CheckInTimeStampWrite, out_body, SendProtoType.esp_To_Client,
                                                DecoderSelecType.V1_Decoder,
                                                1,
                                                0xff, 0xff);//写flash的有ack，常规广播固定给所有设备
    }

    /// <summary>
    /// CheckInTimeStamp 回调
    /// </summary>
    /// <param name="header"></param>
    /// <param name="body"></param>
    private void S0V3_S1BattleProto2022RobotCheckinTimeStamp(object header, object body) //10189
    {
        // Returns a flash_timestamp_t from the robot side to the server as 10189 with magic, data
        // version and timestamp unchanged; the header is not read.
        flash_timestamp_t in_body = (flash_timestamp_t)body;
        S1BattleProto2022RobotCheckinTimestamp out_body = new S1BattleProto2022RobotCheckinTimestamp();

        out_body.data_ver = in_body.data_ver;
        out_body.magic = in_body.magic;
        out_body.timestamp = in_body.timestamp;

        AdapterSvrMgr.Instance.SendS1Proto(this, (UInt16)10189, out_body, SendProtoType.esp_To_Server);
    }

    /// <summary>
    /// 机器学生端上报的网络信息
    /// </summary>
    /// <param name="header"></param>
    /// <param name="body"></param>
    private void S0V1_S1BattleProto2022RobotNetworkStatus(object header, object body)
    {
        RobotNetworkStatus in_body = (RobotNetworkStatus)body;

        S1ProtoRobotNetworkStatusAck out_body = new S1ProtoRobotNetworkStatusAck();

        // Only the Wi-Fi and VT downlink loss rates are forwarded, and they are not scaled, unlike
        // the serial port handler, which multiplies its loss by 0.01.
        out_body.wifi_downlink_PLR = in_body.wifi_downlink_PLR;
        out_body.vt_downlink_PLR = in_body.vt_downlink_PLR;

        AdapterSvrMgr.Instance.SendS1Proto(this, (UInt16)S1ProtoDef.ID_S1ProtoRobotNetworkStatusAck, out_body, SendProtoType.esp_To_Server);
    }

    /// <summary>
    /// CAP推送
    /// </summary>
    /// <param name="header"></param>
    /// <param name="body"></param>
    private void S0V1_S1BattleProto2022RobotPushSensorInfo(object header, object body)
    {
        PushSensorInfo in_body = (PushSensorInfo)body;
        S1BattleProto2022RobotPushSensorInfo out_body = new S1BattleProto2022RobotPushSensorInfo();

        // Voltage, output current, recharge current and status are copied to 10196 without any
        // unit conversion.
        out_body.voltage = in_body.voltage;
        out_body.output_current = in_body.output_current;
        out_body.recharging_current = in_body.recharging_current;
        out_body.status = in_body.status;

        AdapterSvrMgr.Instance.SendS1Proto(this, (UInt16)10196, out_body, SendProtoType.esp_To_Server);
    }

    /// <summary>
    /// 【只在cap测量时下发、测量被切断时下发】电容推送v3
    /// </summary>
    /// <param name="header"></param>
    /// <param name="body"></param>
    private void S0V3_S1BattleProto2022RobotPushCAPInfo(object header, object body)
    {
        PushCAPInfo in_body = (PushCAPInfo)body;
        S1BattleProto2022RobotPushCAPInfo out_body = new S1BattleProto2022RobotPushCAPInfo();

        // Sends the full measurement summary under 10194. The real-time handler below uses 10195,
        // and the check-cap reply uses 10198.
        out_body.voltage_first = in_body.voltage_first;
        out_body.voltage_final = in_body.voltage_final;
        out_body.measure_time = in_body.measure_time;
        out_body.output_q_energy = in_body.output_q_energy;
        out_body.recharing_q_energy = in_body.recharing_q_energy;
        out_body.measure_cap = in_body.measure_cap;
        out_body.check_cap = in_body.check_cap;

        AdapterSvrMgr.Instance.SendS1Proto(this, (UInt16)10194, out_body, SendProtoType.esp_To_Server);
    }

    /// <summary>
    /// 电容推送实时数据
    /// </summary>
    /// <param name="header"></param>
    /// <param name="body"></param>
    private void S0V3_S1BattleProto2022RobotPushCAPRTInfo(object header, object body)
    {
        PushCAPRTInfo in_body = (PushCAPRTInfo)body;
        S1BattleProto2022RobotPushCAPRTInfo out_body = new S1BattleProto2022RobotPushCAPRTInfo();

        // Carries the live voltage and currents together with the running measurement values,
        // eight fields in all, each copied as is.
        out_body.voltage = in_body.voltage;
        out_body.output_current = in_body.output_current;
        out_body.recharging_current = in_body.recharging_current;
        out_body.voltage_first = in_body.voltage_first;
        out_body.measure_time = in_body.measure_time;
        out_body.measure_cap = in_body.measure_cap;
        out_body.recharing_q_energy = in_body.recharing_q_energy;
        out_body.output_q_energy = in_body.output_q_energy;

        AdapterSvrMgr.Instance.SendS1Proto(this, (UInt16)10195, out_body, SendProtoType.esp_To_Server);
    }

    /// <summary>
    /// get check cap
    /// </summary>
    /// <param name="header"></param>
    /// <param name="body"></param>
    private void S0V1_S1BattleProto2022RobotGetCheckCapAck(object header, object body)
    {
        GetCheckCapAck in_body = (GetCheckCapAck)body;
        S1BattleProto2022RobotGetCheckCapAck out_body = new S1BattleProto2022RobotGetCheckCapAck();

        // Besides the measurement values, the reply keeps the robot's date and time fields
        // unchanged.
        out_body.checked_cap = in_body.checked_cap;
        out_body.voltage_first = in_body.voltage_first;
        out_body.voltage_final = in_body.voltage_final;
        out_body.measure_time = in_body.measure_time;
        out_body.output_q_energy = in_body.output_q_energy;
        out_body.recharing_q_energy = in_body.recharing_q_energy;
        out_body.date = in_body.date;
        out_body.time = in_body.time;

        AdapterSvrMgr.Instance.SendS1Proto(this, (UInt16)10198, out_body, SendProtoType.esp_To_Server);
    }

    /// <summary>
    /// 【已与接口人沟通，2022协议废弃】开启CAP参数测量开启
    /// </summary>
    /// <param name="header"></param>
    /// <param name="body"></param>
    private void S0V1_S1BattleProto2022RobotMeasureStartRsp(object header, object body)
    {
        MeasureStartRsp in_body = (MeasureStartRsp)body;
        S1BattleProto2022RobotMeasureStartRsp out_body = new S1BattleProto2022RobotMeasureStartRsp();

        // type and id come from the module field inside the body, not from the header's sender as
        // in the other acks.
        out_body.type = in_body.module.type;
        out_body.id = in_body.module.id;
        out_body.status = in_body.status;

        AdapterSvrMgr.Instance.SendS1Proto(this, (UInt16)10191, out_body, SendProtoType.esp_To_Server);
    }


    /// <summary>
    /// 【已与接口人沟通，2022协议废弃】电容参数测量停止
    /// </summary>
    /// <param name="header"></param>
    /// <param name="body"></param>
    private void S0V1_S1BattleProto2022RobotMeasureStopRsp(object header, object body)
    {
        MeasureStopRsp in_body = (MeasureStopRsp)body;
        S1BattleProto2022RobotMeasureStopRsp out_body = new S1BattleProto2022RobotMeasureStopRsp();

        // res is the only field forwarded, under 10193.
        out_body.res = in_body.res;

        AdapterSvrMgr.Instance.SendS1Proto(this, (UInt16)10193, out_body, SendProtoType.esp_To_Server);
    }

    /// <summary>
    /// 【已标记为未使用，现在心跳流程还没变，server之间互相交互】机器集群链路诊断回传
    /// </summary>
    /// <param name="header"></param>
    /// <param name="body"></param>
    private void S0V1_S1BattleProto2022RobotNewHeartBeat(object header, object body)
    {
        // This uses as rather than a cast, so a body of another type makes in_body null, and
        // reading robotIdentifier then throws.
        newheartbeat in_body = body as newheartbeat;

        S1ProtoHeartBeatReq out_body = new S1ProtoHeartBeatReq();
        out_body.robotIdentifier = in_body.robotIdentifier;

        // Only robotIdentifier is copied into the S1 heartbeat request.
        AdapterSvrMgr.Instance.SendS1Proto(this, (UInt16)S1ProtoDef.ID_S1ProtoHeartBeatReq, out_body, SendProtoType.esp_To_Server);
    }

    /// <summary>
    /// 开启CAP参数测量开启
    /// </summary>
    /// <param name="header"></param>
    /// <param name="body"></param>
    private void S1_S1BattleProto2022RobotMeasureStartReq(object header, object body)
    {
        S1BattleProto2022RobotMeasureStartReq in_body = new S1BattleProto2022RobotMeasureStartReq();
        MeasureStartReq out_body = new MeasureStartReq();

        in_body.UnPack(header as S1ProtoHeader, body as ByteBuffer);

        // The maximum and push periods are copied as named (max_prriod, push_prriod) without any
        // range checks.
        out_body.max_prriod = in_body.max_prriod;
        out_body.push_prriod = in_body.push_prriod;

        // The ackType 1 and the target 0x10, 0 are fixed, so the S1 request's own header does not
        // choose which module receives the command.
        AdapterSvrMgr.Instance.SendS0RobotProto(this, S0ProtoDef.CAP_MeasureStartReq, out_body, SendProtoType.esp_To_Client,
                                                DecoderSelecType.V1_Decoder,
                                                1,
                                                0x10, 0);
    }

    /// <summary>
    /// 触发一次CAP测量
    /// </summary>
    /// <param name="header"></param>
    /// <param name="body"></param>
    private void S1_S1BattleProto2022RobotGetCheckCapReq(object header, object body)
    {
        S1BattleProto2022RobotGetCheckCapReq in_body = new S1BattleProto2022RobotGetCheckCapReq();
        GetCheckCapReq out_body = new GetCheckCapReq();
        in_body.UnPack(header as S1ProtoHeader, body as ByteBuffer);
        // res is the only field carried. The target and ackType use the same fixed values as the
        // measurement start request.
        out_body.res = in_body.res;

        AdapterSvrMgr.Instance.SendS0RobotProto(this, S0ProtoDef.CAP_GetCheckCapReq, out_body, SendProtoType.esp_To_Client,
                                               DecoderSelecType.V1_Decoder,
                                               1,
                                               0x10, 0);

    }

    /// <summary>
    /// 上报camera队列与相机周边温度信息
    /// </summary>
    /// <param name="header"></param>
    /// <param name="body"></param>
    private void S0V1_SiloEnvCamerasInfo(object header, object body)
    {
        S1BattleProto2022_SiloEnvCamerasInfo out_body = new S1BattleProto2022_SiloEnvCamerasInfo();
        // The list is created before the loop so that Add has somewhere to put entries; each
        // iteration builds one status from entry i of the input list.
        out_body.siloEnvCameraStatuses = new List<S1BattleProto2022_SiloEnvCameraStatus>();
        SiloEnvCamerasInfo in_body = (SiloEnvCamerasInfo)body;
        // The unix timestamp is copied once for the whole batch, and the per-camera entries
        // follow.
        out_body.unixtimeStamp = in_body.unix_time_stamp;
        // The loop count is out_body.listLen, the number of entries in in_body.siloEnvCameraStatuses.
        // Output entry i is always built from input entry i, which preserves camera order.
        out_body.listLen = in_body.siloEnvCameraStatuses.Length;
        for (int i = 0; i < out_body.listLen; i++)
        {
            S1BattleProto2022_SiloEnvCameraStatus siloEnvCamera = new S1BattleProto2022_SiloEnvCameraStatus();
            siloEnvCamera.errorcode = in_body.siloEnvCameraStatuses[i].errorcode;
            siloEnvCamera.frame_rate = in_body.siloEnvCameraStatuses[i].frame_rate;
            // time_gap_camera2IOCtrl is renamed to unix_time_gap; every other camera field keeps
            // its name and value.
            siloEnvCamera.unix_time_gap = in_body.siloEnvCameraStatuses[i].time_gap_camera2IOCtrl;
            siloEnvCamera.error_offline = in_body.siloEnvCameraStatuses[i].error_offline ;
            siloEnvCamera.error_mark_disable = in_body.siloEnvCameraStatuses[i].error_mark_disable;
            siloEnvCamera.error_work_abnormally = in_body.siloEnvCameraStatuses[i].error_work_abnormally;
            siloEnvCamera.error_overheat = in_body.siloEnvCameraStatuses[i].error_overheat ;
            siloEnvCamera.error_timestamp = in_body.siloEnvCameraStatuses[i].error_timestamp;
            siloEnvCamera.error_ntp_unconnected = in_body.siloEnvCameraStatuses[i].error_ntp_unconnected;
            siloEnvCamera.temperature = in_body.siloEnvCameraStatuses[i].temperature;

            out_body.siloEnvCameraStatuses.Add(siloEnvCamera);
        }
        AdapterSvrMgr.Instance.SendS1Proto(this, (UInt16)10280, out_body, SendProtoType.esp_To_Server);

    }

    /// <summary>
    /// 协议转换上行逻辑
    /// </summary>
    /// <param name="versionStruct"></param>
    /// <returns></returns>
    private static S1BattleProto2024CameraMajorVersionRsq ConvertToS1BattleProto(brirerel_vt_get_camera_major_version_get_rsp versionStruct)
    {
        // The method is static and uses no instance state, so it can run without a translator
        // instance.
        S1BattleProto2024CameraMajorVersionRsq s1Proto = new S1BattleProto2024CameraMajorVersionRsq();
        // MajorVersion must already exist after construction, because AddRange is called on it
        // directly. The entries are appended in the robot's order before Reverse is called.
        s1Proto.MajorVersion.AddRange(versionStruct.major_version);
        s1Proto.MajorVersion.Reverse();
        return s1Proto;
    }
}
