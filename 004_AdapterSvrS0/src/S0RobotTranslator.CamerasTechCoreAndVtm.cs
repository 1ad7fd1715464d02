/*
 * Moves messages both ways between one connected device and the server through
 * AdapterSvrMgr.Instance. Most handlers named S0V1_ or S0V3_ cast the decoded device body to its
 * struct, copy its fields into a new S1 proto object and call SendS1Proto with a numeric message
 * id toward the server. Most handlers named S1_ unpack an S1 proto from the S1ProtoHeader and
 * ByteBuffer, copy fields into a device struct and call SendS0RobotProto with a receiver type and
 * id. Module identity travels both ways: a V3 sender's id and type become ModuleID/ModuleType, and
 * some server commands reuse ModuleType/ModuleID as the receiver. Missile data is also relayed to
 * other matching translators through RobotTransferRobotProto, which reads the login state kept in
 * m_data.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DotNetty.Buffers;

namespace AdapterSvrS0;
public partial class S0RobotTranslator : TranslatorVistor
{
    /// <summary>
    /// Turns a camera major-version reply into server message id 10284. The field mapping is handed
    /// to ConvertToS1BattleProto, which is reached only for packets that are not ACKs.
    /// </summary>
    void S0V1_CameraMajorVersionRsq(object header, object body)
    {
        // A V1 pack_type of 1 is treated as an ACK. It is logged with this device's s0 id and the
        // current 64-bit timestamp and then dropped, so the body cast below runs only for other
        // pack types.
        if ((header as ProtoV1Header).pack_type == 1)
        { 
            Logger.LogInfo(string.Format("CameraMajorVersionRsq-ACK不处理 s0id:{0} cur_timestamp:{1}", m_data.m_s0_id,Common.GetCurrTimeStamp(TIME_STAMP_LEN.UINT64)));
            return;
        }

        S1BattleProto2024CameraMajorVersionRsq proto= ConvertToS1BattleProto((brirerel_vt_get_camera_major_version_get_rsp)body);
        AdapterSvrMgr.Instance.SendS1Proto(this, 10284, proto, SendProtoType.esp_To_Server);
    }

    /// <summary>
    /// Copies camera_version from the device reply into server message id 10289. ACK packets are
    /// dropped the same way as in S0V1_CameraMajorVersionRsq.
    /// </summary>
    void S0V1_CameraVersionRsq(object header, object body)
    {
        if ((header as ProtoV1Header).pack_type == 1)
        {
            Logger.LogInfo(string.Format("CameraMajorVersionRsq-ACK不处理 s0id:{0} cur_timestamp:{1}", m_data.m_s0_id, Common.GetCurrTimeStamp(TIME_STAMP_LEN.UINT64)));
            return;
        }
        brirerel_vt_get_camera_version_rsp m_BRIREREL_VT_GET_CAMERA_VERSION_RSP = (brirerel_vt_get_camera_version_rsp)body;
        S1BattleProto2024GetCameraVersionRsp proto = new S1BattleProto2024GetCameraVersionRsp();
        proto.Version = m_BRIREREL_VT_GET_CAMERA_VERSION_RSP.camera_version;

        AdapterSvrMgr.Instance.SendS1Proto(this, 10289, proto, SendProtoType.esp_To_Server);
    }
    /// <summary>
    /// Relays the device's country field as countryCode under server id 10294. Its ACK branch logs
    /// through Shell.LogInfo_Debug with LogType.Log_Other instead of Logger.LogInfo.
    /// </summary>
    void S0V1_CameraCountryRsq(object header, object body)
    {
        if ((header as ProtoV1Header).pack_type == 1)
        {
            Shell.LogInfo_Debug(LogType.Log_Other, 0, string.Format("CameraCountryReq-ACK不处理 s0id:{0} cur_timestamp:{1}", m_data.m_s0_id, Common.GetCurrTimeStamp(TIME_STAMP_LEN.UINT64)));
            return;
        }
        brirerel_vt_get_camera_country_rsp m_BRIREREL_VT_GET_CAMERA_country_RSP = (brirerel_vt_get_camera_country_rsp)body;
        S1BattleProto2024GetCameraCountryRsp proto = new S1BattleProto2024GetCameraCountryRsp();
        proto.countryCode = m_BRIREREL_VT_GET_CAMERA_country_RSP.country;

        AdapterSvrMgr.Instance.SendS1Proto(this, 10294, proto, SendProtoType.esp_To_Server);
    }

    /// <summary>
    /// Chassis energy reports have no ACK check: every body is cast and forwarded as id 10295, so a
    /// body of any other type makes the cast throw.
    /// </summary>
    void S0V1_RobotChassisEnergySegmentData(object header, object body)
    {
        RobotChassisEnergySegmentData m_RobotChassisEnergySegmentData=(RobotChassisEnergySegmentData)body;
        S1BattleProto2024RobotChassisEnergySegmentData proto = new S1BattleProto2024RobotChassisEnergySegmentData();
        proto.chassisEnergy = m_RobotChassisEnergySegmentData.chassisEnergy;

        AdapterSvrMgr.Instance.SendS1Proto(this, 10295, proto, SendProtoType.esp_To_Server);
    }

    /// <summary>
    /// Reports which command the module last received and which one is running, and passes the
    /// device's seq through unchanged under id 10301.
    /// </summary>
    void S0V3_TechCoreCtrCMDAck(object header, object body)
    {
        ProtoV3Header v3Header = header as ProtoV3Header;
        S1BattleProto2022TechCoreCtrCMDAck proto = new S1BattleProto2022TechCoreCtrCMDAck();

        TechCoreCtrCMDAck TechCoreCtrCMDAckProto = (TechCoreCtrCMDAck)body;
        proto.LastRecvedCmd = TechCoreCtrCMDAckProto.last_recved_cmd;
        proto.RunningCmd = TechCoreCtrCMDAckProto.running_cmd;

        // ModuleID and ModuleType come from the V3 header's sender, not from the body. Server
        // commands such as S1_S1BattleProto2022TechCoreCtrCMD pass ModuleType/ModuleID back as
        // receiver type and id, so these values decide which module a later command reaches.
        proto.ModuleID = v3Header.sender.id;
        proto.ModuleType = v3Header.sender.type;
        proto.Seq = TechCoreCtrCMDAckProto.seq;
        AdapterSvrMgr.Instance.SendS1Proto(this, 10301, proto, SendProtoType.esp_To_Server);
    }
    /// <summary>
    /// Copies the eight error and sensor fields one for one into id 10304. Unlike the ack and
    /// position reports, it reads nothing from the header, so no module id or type is set by this
    /// method.
    /// </summary>
    void S0V3_TechCoreErrorInfo(object header, object body)
    {
        S1BattleProto2023TechCoreErrorInfo proto = new S1BattleProto2023TechCoreErrorInfo();

        TechCoreErrorInfo TechCoreErrorInfoProto = (TechCoreErrorInfo)body;
        proto.StackErrorCode = TechCoreErrorInfoProto.StackErrorCode;
        proto.reserved_3 = TechCoreErrorInfoProto.reserved_3;
        proto.reserved_2 = TechCoreErrorInfoProto.reserved_2;
        proto.magnet_temperature = TechCoreErrorInfoProto.magnet_temperature;
        proto.current_light = TechCoreErrorInfoProto.current_light;
        proto.current_magnet = TechCoreErrorInfoProto.current_magnet;
        proto.io_download_loss_rate = TechCoreErrorInfoProto.io_download_loss_rate;
        proto.robotarm_lossrate = TechCoreErrorInfoProto.robotarm_lossrate;

        AdapterSvrMgr.Instance.SendS1Proto(this, 10304, proto, SendProtoType.esp_To_Server);
    }
    /// <summary>
    /// Forwards the module's pose under id 10303: three positions (x, y, z) and three angles (roll,
    /// yaw, pitch). The message is tagged with the V3 sender identity and the body's seq.
    /// </summary>
    void S0V3_TechCoreRealPosition(object header, object body)
    {
        ProtoV3Header v3Header = header as ProtoV3Header;
        S1BattleProto2022TechCoreRealPosition proto = new S1BattleProto2022TechCoreRealPosition();

        TechCoreRealPosition TechCoreRealPositionProto = (TechCoreRealPosition)body;
        proto.X = TechCoreRealPositionProto.x;
        proto.Y = TechCoreRealPositionProto.y;
        proto.Z = TechCoreRealPositionProto.z;
        proto.Roll = TechCoreRealPositionProto.roll;
        proto.Yaw = TechCoreRealPositionProto.yaw;
        proto.Pitch = TechCoreRealPositionProto.pitch;

        proto.ModuleID = v3Header.sender.id;
        proto.ModuleType = v3Header.sender.type;
        proto.Seq = TechCoreRealPositionProto.seq;
        AdapterSvrMgr.Instance.SendS1Proto(this, 10303, proto, SendProtoType.esp_To_Server);
    }
    /// <summary>
    /// Mirrors the docking device status into id 10307 field by field: control and error data, four
    /// sensor states plus the magnet state, positions, and the last device and magnet commands
    /// received.
    /// </summary>
    void S0V3_TechCoreDockingDeviceState(object header, object body)
    {
        S1BattleProto2022TechCoreDockingDeviceState proto = new S1BattleProto2022TechCoreDockingDeviceState();

        TechCoreDockingDeviceState TechCoreDockingDeviceStateProto = (TechCoreDockingDeviceState)body;
        proto.innerData = TechCoreDockingDeviceStateProto.innerData;
        proto.ctrlMode = TechCoreDockingDeviceStateProto.ctrlMode;
        proto.errCode = TechCoreDockingDeviceStateProto.errCode;

        proto.sensor1State = TechCoreDockingDeviceStateProto.sensor1State;
        proto.sensor2State = TechCoreDockingDeviceStateProto.sensor2State;
        proto.sensor3State = TechCoreDockingDeviceStateProto.sensor3State;
        proto.magnetState = TechCoreDockingDeviceStateProto.magnetState;

        proto.vertical_pos = TechCoreDockingDeviceStateProto.vertical_pos;
        proto.rotation_pos = TechCoreDockingDeviceStateProto.rotation_pos;
        // The names differ here: the device field vertical_rotation_pos fills the server field
        // vertical_pitch_rotation_pos, so renaming either side must keep this pairing.
        proto.vertical_pitch_rotation_pos = TechCoreDockingDeviceStateProto.vertical_rotation_pos;
        proto.lastRecvDeviceCmd = TechCoreDockingDeviceStateProto.lastRecvDeviceCmd;
        proto.lastRecvMagnetCmd = TechCoreDockingDeviceStateProto.lastRecvMagnetCmd;

        proto.sensor4State = TechCoreDockingDeviceStateProto.sensor4State;

        AdapterSvrMgr.Instance.SendS1Proto(this, 10307, proto, SendProtoType.esp_To_Server);
    }

    /// <summary>
    /// Unpacks the server's position message and keeps only PositionIndex and seq. It sends them as
    /// TechCorePosition to the module named by ModuleType and ModuleID, with ack type 1 and
    /// DecoderSelecType.V1_Decoder.
    /// </summary>
    void S1_S1BattleProto2022TechCorePosition(object header, object body)
    {
        S1BattleProto2022TechCorePosition tmpProto = new S1BattleProto2022TechCorePosition();
        tmpProto.UnPack(header as S1ProtoHeader, body as ByteBuffer);

        // Starts from default(TechCorePosition), so any field not assigned below keeps its default
        // value in the sent message.
        TechCorePosition proto = default(TechCorePosition);
        proto.positionIndex = tmpProto.PositionIndex;
        proto.seq = tmpProto.Seq;

        AdapterSvrMgr.Instance.SendS0RobotProto(this, S0ProtoDef.TechCorePosition, proto, SendProtoType.esp_To_Client, DecoderSelecType.V1_Decoder, 1, tmpProto.ModuleType, tmpProto.ModuleID);
    }

    /// <summary>
    /// Copies seq, command and both reserved fields into the device command. It addresses the
    /// command to the ModuleType/ModuleID carried in the server message rather than to a fixed
    /// receiver.
    /// </summary>
    void S1_S1BattleProto2022TechCoreCtrCMD(object header, object body)
    {
        S1BattleProto2022TechCoreCtrCMD tmpProto = new S1BattleProto2022TechCoreCtrCMD();
        tmpProto.UnPack(header as S1ProtoHeader, body as ByteBuffer);

        TechCoreCtrCMD proto = default(TechCoreCtrCMD);
        proto.seq = tmpProto.Seq;
        proto.command = tmpProto.Command;
        proto.reserved2 = tmpProto.Reserved2;
        proto.reserved1 = tmpProto.Reserved1;

        AdapterSvrMgr.Instance.SendS0RobotProto(this, S0ProtoDef.TechCoreCtrCMD, proto, SendProtoType.esp_To_Client, DecoderSelecType.V1_Decoder, 1, tmpProto.ModuleType, tmpProto.ModuleID);
    }

    /// <summary>
    /// Both docking control handlers pass a single cmd value through unchanged and address the
    /// module named in the server message. They differ only in the S0ProtoDef id used.
    /// </summary>
    void S1_TechCoreDockingDeviceMagnetCtrl(object header, object body)
    {
        S1BattleProto2022TechCoreDockingDeviceMagnetCtrl tmpProto = new S1BattleProto2022TechCoreDockingDeviceMagnetCtrl();
        tmpProto.UnPack(header as S1ProtoHeader, body as ByteBuffer);

        TechCoreDockingDeviceMagnetCtrl proto = default(TechCoreDockingDeviceMagnetCtrl);
        proto.cmd = tmpProto.cmd;

        AdapterSvrMgr.Instance.SendS0RobotProto(this, S0ProtoDef.TechCoreDockingDeviceMagnetCtrl, proto, SendProtoType.esp_To_Client, DecoderSelecType.V1_Decoder, 1, tmpProto.ModuleType, tmpProto.ModuleID);
    }

    void S1_TechCoreDockingDeviceCtrl(object header, object body)
    {
        S1BattleProto2022TechCoreDockingDeviceCtrl tmpProto = new S1BattleProto2022TechCoreDockingDeviceCtrl();
        tmpProto.UnPack(header as S1ProtoHeader, body as ByteBuffer);

        TechCoreDockingDeviceCtrl proto = default(TechCoreDockingDeviceCtrl);
        proto.cmd = tmpProto.cmd;

        AdapterSvrMgr.Instance.SendS0RobotProto(this, S0ProtoDef.TechCoreDockingDeviceCtrl, proto, SendProtoType.esp_To_Client, DecoderSelecType.V1_Decoder, 1, tmpProto.ModuleType, tmpProto.ModuleID);
    }

    /// <summary>
    /// Dart target feedback is forwarded with no ACK check, copying cost_time and errorcode into id
    /// 10286.
    /// </summary>
    void S0V1_DartTargetActionFeedBack(object header, object body)
    {
        S1BattleProto2022BaseDartTargetActionFeedBack proto = new S1BattleProto2022BaseDartTargetActionFeedBack();

        baseDartTargetActionFeedBack m_baseDartTargetActionFeedBack =(baseDartTargetActionFeedBack)body;
        proto.cost_time = m_baseDartTargetActionFeedBack.cost_time;
        proto.errorcode = m_baseDartTargetActionFeedBack.errorcode;

        AdapterSvrMgr.Instance.SendS1Proto(this, 10286, proto, SendProtoType.esp_To_Server);
    }

    /// <summary>
    /// Besides sending server message id 10279, this handler relays the MissleData body it received
    /// to other translators through RobotTransferRobotProto.
    /// </summary>
    void S0V1_SiloEnvMissleDta(object header, object body)
    {
        // ACK packets are logged and dropped before anything is relayed, so neither the robots nor
        // the server see them.
        if ((header as ProtoV1Header).pack_type == 1)
        {
            Logger.LogInfo(string.Format("接收到飞镖发射V1-ACK不处理 s0id:{0} cur_timestamp:{1}", m_data.m_s0_id, Common.GetCurrTimeStamp(TIME_STAMP_LEN.UINT64)));
            return;
        }

        S1BattleProto2022_SiloEnvMissleData proto = new S1BattleProto2022_SiloEnvMissleData();

        MissleData m_MissleData = (MissleData)body;
        proto.unix_time_stamp = m_MissleData.unix_time_stamp;
        proto.speed = m_MissleData.speed;
        proto.angle = m_MissleData.angle;

        // Picks the target s0 id: dart_aero by default, or dart_alive only when this connection is
        // gun_aero with s0 type 0x30. For example, gun_aero with type 0x31 still targets
        // dart_aero.
        byte s0Id = (byte)DeviceType.dart_aero;
        if (m_data.m_s0_id== (byte)DeviceType.gun_aero && m_data.m_s0_type == 0x30)
        {
            s0Id = (byte)DeviceType.dart_alive;
        }
        // Relays the MissleData read from the device, not the server proto, to every translator
        // matching the chosen s0 id, type cid128Robot and login result elrt_成功, with ack type 1,
        // receiver type 32 and receiver id 2. This runs before the server send, so an exception
        // here skips id 10279.
        RobotTransferRobotProto(s0Id, (byte)ProtoType.cid128Robot, e_LoginAck_ResultType.elrt_成功, S0ProtoDef.MissileDataReq, m_MissleData, DecoderSelecType.V1_Decoder, 1, 32, 2);
        
        AdapterSvrMgr.Instance.SendS1Proto(this, 10279, proto, SendProtoType.esp_To_Server);
    }

    /// <summary>
    /// Passes total_energy through as TotalEnergy under id 10269, with no ACK check.
    /// </summary>
    void S0V1_S1BattleProto2023RobotCapSensorTotalEnergy(object header, object body)
    {
        S1BattleProto2023RobotSensorTotalEnergy proto = new S1BattleProto2023RobotSensorTotalEnergy();
        SensorTotalEnergy energy = (SensorTotalEnergy)body;
        proto.TotalEnergy = energy.total_energy;

        AdapterSvrMgr.Instance.SendS1Proto(this, 10269, proto, SendProtoType.esp_To_Server);
    }

    /// <summary>
    /// Reports the device's serial code to the server under S1ProtoDef.ID_S1ProtoRobotSNCodesAck. A
    /// second path runs if anything in the first attempt throws.
    /// </summary>
    void S0V1_RobotSNCodesAck(object header, object body)
    {
        try
        {
            ProtoV3Header v3Header = header as ProtoV3Header ?? new ProtoV3Header { sender = ((ProtoV1Header)header).sender };
            S1ProtoRobotSNCodesAck proto = new S1ProtoRobotSNCodesAck();

            RobotSNCodes RobotSNCodesProto = (RobotSNCodes)body;
            // Encoding.Default on .NET Framework is the host's ANSI code page, so the sn_code
            // bytes decode according to the machine's settings. A null sn_code array throws here
            // and sends control to the catch.
            proto.sn_code = System.Text.Encoding.Default.GetString(RobotSNCodesProto.sn_code);
            proto.ModuleID = v3Header.sender.id;
            proto.ModuleType = v3Header.sender.type;
            AdapterSvrMgr.Instance.SendS1Proto(this, S1ProtoDef.ID_S1ProtoRobotSNCodesAck, proto, SendProtoType.esp_To_Server);

            Logger.LogInfo(string.Format("sn ack 1 S0Robot[{0}] sncode:{1}", m_data.m_s0_id, proto.sn_code));
        }
        catch (Exception)
        {
            // Any exception above, whether from the header, the cast, the decoding or the send,
            // lands here. The reply is rebuilt with sn_code set to a string of eight '0'
            // characters, keeping the header's sender id and type, and a second log line marked 2
            // is written.
            ProtoV3Header v3Header = header as ProtoV3Header ?? new ProtoV3Header { sender = ((ProtoV1Header)header).sender };
            S1ProtoRobotSNCodesAck proto = new S1ProtoRobotSNCodesAck();
            RobotSNCodes RobotSNCodesProto = (RobotSNCodes)body;
            proto.sn_code = "00000000";
            proto.ModuleID = v3Header.sender.id;
            proto.ModuleType = v3Header.sender.type;
            AdapterSvrMgr.Instance.SendS1Proto(this, S1ProtoDef.ID_S1ProtoRobotSNCodesAck, proto, SendProtoType.esp_To_Server);

            Logger.LogInfo(string.Format("sn ack 2 S0Robot[{0}] sncode:{1}", m_data.m_s0_id, proto.sn_code));
        }

        
        
    }

    /// <summary>
    /// Copies the heartbeat statistics into id 10287. Note that the device field is spelled
    /// real_heatbeat_count and fills real_heartbeat_count.
    /// </summary>
    void S0V1_DeviceHMSCommonData(object header, object body)
    {
        S1BattleProto2022DeviceHMSCommonData proto = new S1BattleProto2022DeviceHMSCommonData();
        DeviceHMSCommonData hmsData = (DeviceHMSCommonData)body;
        proto.heartbeat_loss_rate = hmsData.heartbeat_loss_rate;
        proto.theory_heartbeat_count = hmsData.theory_heartbeat_count;
        proto.real_heartbeat_count = hmsData.real_heatbeat_count;

        AdapterSvrMgr.Instance.SendS1Proto(this, 10287, proto, SendProtoType.esp_To_Server);
    }

    /// <summary>
    /// Forwards only the res field of the server's clear-energy message, to receiver type 0x10, id
    /// 0, with ack type 1. Here the receiver is fixed rather than taken from the message.
    /// </summary>
    void S1_S1BattleProto2023RobotyCapClearEnergyValue(object header, object body)
    {
        S1BattleProto2023RobotClearEnergyValue tmpProto = new S1BattleProto2023RobotClearEnergyValue();
        tmpProto.UnPack(header as S1ProtoHeader, body as ByteBuffer);

        ClearEnergyValue proto = default(ClearEnergyValue);
        proto.res = tmpProto.res;

        AdapterSvrMgr.Instance.SendS0RobotProto(this, S0ProtoDef.CAP_ClearEnergyValue, proto, SendProtoType.esp_To_Client, DecoderSelecType.V1_Decoder, 1, 0x10, 0);
    }

    /// <summary>
    /// Camera queries carry no data from the server: the body is not unpacked, and an empty request
    /// is sent to receiver type 0x06, id 0 with ack type 1.
    /// </summary>
    void S1_S1BattleProto2024CameraMajorVersionReq(object header, object body)
    {
        brirerel_vt_get_camera_major_version_get_req camera = new brirerel_vt_get_camera_major_version_get_req();

        AdapterSvrMgr.Instance.SendS0RobotProto(this, S0ProtoDef.CameraMajorVersionReq, camera, SendProtoType.esp_To_Client, DecoderSelecType.V1_Decoder, 1, 0x06, 0);
    }

    /// <summary>
    /// Uses the same fixed receiver as the major-version query. The
    /// brirerel_vt_get_camera_version_rsp type it pairs with is read in S0V1_CameraVersionRsq.
    /// </summary>
    void S1_S1BattleProto2024CameraVersionReq(object header, object body)
    {
        brirerel_vt_get_camera_version_req camera = new brirerel_vt_get_camera_version_req();

        AdapterSvrMgr.Instance.SendS0RobotProto(this, S0ProtoDef.CameraVersionReq, camera, SendProtoType.esp_To_Client, DecoderSelecType.V1_Decoder, 1, 0x06, 0);
    }
    

    /// <summary>
    /// Works like the two queries above, but first writes a debug line with this device's s0 id.
    /// </summary>
    void S1_GetCameraCountryReq(object header, object body)
    {
        brirerel_vt_get_camera_country_req camera = new brirerel_vt_get_camera_country_req();

        Logger.LogDebug(string.Format("Robot:{0} GetCameraCountryReq", m_data.m_s0_id));
        AdapterSvrMgr.Instance.SendS0RobotProto(this, S0ProtoDef.CameraCountryReq, camera, SendProtoType.esp_To_Client, DecoderSelecType.V1_Decoder, 1, 0x06, 0);
    }

    /// <summary>
    /// Forwards averageCurrent and chargingEnergy under id 10297.
    /// </summary>
    void S0V1_RobotChargeData(object header, object body)
    {
        S1BattleProto2023RobotChargeData proto = new S1BattleProto2023RobotChargeData();
        RobotChargeData chargeData = (RobotChargeData)body;
        proto.averageCurrent = chargeData.averageCurrent;
        proto.chargingEnergy = chargeData.chargingEnergy;

        AdapterSvrMgr.Instance.SendS1Proto(this, 10297, proto, SendProtoType.esp_To_Server);
    }

    /// <summary>
    /// Copies the trigger area, timestamp and trigger flag into id 10315, with no ACK check.
    /// </summary>
    void S0V1_LaserDetectStatus(object header, object body)
    {
        S1BattleProto2023LaserDetectStatus proto = new S1BattleProto2023LaserDetectStatus();
        LaserDetectStatus robotMsg = (LaserDetectStatus)body;
        proto.tiggerSetArea = robotMsg.tiggerSetArea;
        proto.timeStamp = robotMsg.timeStamp;
        proto.isTrigger = robotMsg.isTrigger;

        AdapterSvrMgr.Instance.SendS1Proto(this, 10315, proto, SendProtoType.esp_To_Server);
    }

    /// <summary>
    /// Sets the trigger threshold on receiver type 0x11, id 0. The threshold is the only field
    /// taken from the unpacked server message.
    /// </summary>
    void S1_LaserDetectRecvLightSetting(object header, object body)
    {
        LaserDetectRecvLightSetting robotMsg;
        robotMsg = default(LaserDetectRecvLightSetting);
        S1BattleProto2023LaserDetectRecvLightSetting proto = new S1BattleProto2023LaserDetectRecvLightSetting();
        proto.UnPack(header as S1ProtoHeader, body as ByteBuffer);
        robotMsg.tiggerThresholder = proto.tiggerThresholder;
        // Writes to standard output through System.Console rather than through Logger.
        System.Console.WriteLine(string.Format(" thresholder:{0})", robotMsg.tiggerThresholder));
        AdapterSvrMgr.Instance.SendS0RobotProto(this, S0ProtoDef.LaserDetectRecvLightSetting, robotMsg, SendProtoType.esp_To_Client, DecoderSelecType.V1_Decoder, 1, 0x11, 0);
    }

    /// <summary>
    /// Returns the device's threshold and result under id 10321, and also prints both values to the
    /// console.
    /// </summary>
    void S0V1_LaserDetectRecvLightStatus(object header, object body)
    {
        S1BattleProto2023LaserDetectRecvLightStatus proto = new S1BattleProto2023LaserDetectRecvLightStatus();
        LaserDetectRecvLightStatus robotMsg = (LaserDetectRecvLightStatus)body;
        proto.tiggerThresholder = robotMsg.tiggerThresholder;
        proto.res = robotMsg.res;
        System.Console.WriteLine(string.Format("recv: thresholder:{0}   res:{1}", robotMsg.tiggerThresholder, robotMsg.res));
        AdapterSvrMgr.Instance.SendS1Proto(this, 10321, proto, SendProtoType.esp_To_Server);
    }

    /// <summary>
    /// Forwards four armor hit-light settings to the module named in the server message, logging
    /// all four values together with the s0 id, module type and module id.
    /// </summary>
    void S1_RobotArmorHitedLightSetting(object header, object body)
    {
        S1BattleProto2023RobotArmorHitedLightSetting tmpProto = new S1BattleProto2023RobotArmorHitedLightSetting();
        tmpProto.UnPack(header as S1ProtoHeader, body as ByteBuffer);

        ArmorHitedLightSetting robotMsg;
        robotMsg = default(ArmorHitedLightSetting);
        robotMsg.serverControll = tmpProto.serverControll;
        robotMsg.setSmallAttack = tmpProto.setSmallAttack;
        robotMsg.setGolfAttack = tmpProto.setGolfAttack;
        robotMsg.setCollisionAttack = tmpProto.setCollisionAttack;

        Logger.LogInfo(string.Format("Robot:{0} type:{1} id:{2} _RobotArmorHitedLightSetting  Ctrl:{3} small:{4} golf:{5} collision:{6}",
            m_data.m_s0_id, tmpProto.ModuleType, tmpProto.ModuleID,
            robotMsg.serverControll, robotMsg.setSmallAttack, robotMsg.setGolfAttack, robotMsg.setCollisionAttack));
        AdapterSvrMgr.Instance.SendS0RobotProto(this, S0ProtoDef.ArmorHitedLightSetting, robotMsg, SendProtoType.esp_To_Client, DecoderSelecType.V1_Decoder, 1,
            tmpProto.ModuleType, tmpProto.ModuleID);
    }

    /// <summary>
    /// Sends an empty BrirerelMcSetExchangesMatchModeSetReq to receiver type 1, id 0. The server
    /// body is never unpacked.
    /// </summary>
    void S1_S1BattleProto2024BrirerelMcSetExchangesMatchModeSetReq(object header, object body)
    {
        BrirerelMcSetExchangesMatchModeSetReq proto = new BrirerelMcSetExchangesMatchModeSetReq();

        AdapterSvrMgr.Instance.SendS0RobotProto(this, S0ProtoDef.BrirerelMcSetExchangesMatchModeSetReq, proto, SendProtoType.esp_To_Client, DecoderSelecType.V1_Decoder, 1, 1, 0);
    }

    /// <summary>
    /// Passes FrequencyChannel through as frequency_channel to receiver type 1, id 0, with ack type
    /// 1.
    /// </summary>
    void S1_S1BattleProto2024BrirerelMcSetExchangesMatchMatchfreq(object header, object body)
    {
        S1BattleProto2024BrirerelMcSetExchangesMatchMatchfreq tmpProto = new S1BattleProto2024BrirerelMcSetExchangesMatchMatchfreq();
        tmpProto.UnPack(header as S1ProtoHeader, body as ByteBuffer);

        BrirerelMcSetExchangesMatchMatchfreq proto = default(BrirerelMcSetExchangesMatchMatchfreq);
        proto.frequency_channel = tmpProto.FrequencyChannel;

        AdapterSvrMgr.Instance.SendS0RobotProto(this, S0ProtoDef.BrirerelMcSetExchangesMatchMatchfreq, proto, SendProtoType.esp_To_Client, DecoderSelecType.V1_Decoder, 1, 1, 0);
    }

    /// <summary>
    /// Forwards dart_robot_connected_state to receiver type 1, id 0. It reuses the ack type from
    /// the server's S1 header instead of the constant 1.
    /// </summary>
    void S1_DartInfoToSiloEnv(object header, object body)
    {
        S1BattleProto2022DartInfoToSiloEnv tmpProto = new S1BattleProto2022DartInfoToSiloEnv();
        tmpProto.UnPack(header as S1ProtoHeader, body as ByteBuffer);
        DartInfoToSiloEnv proto = default(DartInfoToSiloEnv);
        proto.dart_robot_connected_state = tmpProto.dart_robot_connected_state;
        S1ProtoHeader s1Header = header as S1ProtoHeader;

        AdapterSvrMgr.Instance.SendS0RobotProto(this, S0ProtoDef.DartInfoToSiloEnv, proto, SendProtoType.esp_To_Client, DecoderSelecType.V1_Decoder, s1Header.ackType, 1, 0);
    }

    /// <summary>
    /// Builds MissleData from the server's speed and angle and sends it to this connection's own
    /// device. It uses receiver type 32, id 2, the same receiver values S0V1_SiloEnvMissleDta uses
    /// when relaying device data.
    /// </summary>
    void S1_SimulateMissleData(object header, object body)
    {
        S1BattleProto2022_SiloEnvMissleData tmpProto = new S1BattleProto2022_SiloEnvMissleData();
        tmpProto.UnPack(header as S1ProtoHeader, body as ByteBuffer);

        MissleData proto = default(MissleData);
        proto.speed = tmpProto.speed;
        proto.angle = tmpProto.angle;
        // The server's unix_time_stamp is not copied; the field is filled with the adapter's
        // current 64-bit timestamp, cast to ulong.
        proto.unix_time_stamp = (ulong)Common.GetCurrTimeStamp(TIME_STAMP_LEN.UINT64);

        S1ProtoHeader s1Header = header as S1ProtoHeader;

        AdapterSvrMgr.Instance.SendS0RobotProto(this, S0ProtoDef.MissileDataReq, proto,
            SendProtoType.esp_To_Client, DecoderSelecType.V1_Decoder, s1Header.ackType, 32, 2);
    }

    /// <summary>
    /// Copies six byte tables from the server into fixed 21-byte arrays for the VTM_Setting device
    /// message, sent with the server's ack type to receiver type 1, id 0.
    /// </summary>
    void S1_S1BattleProto2022RobotVTMSetting(object header, object body)
    {
        S1ProtoHeader s1Header = header as S1ProtoHeader;
        S1BattleProto2022RobotVTMSettingFull tmpProto = new S1BattleProto2022RobotVTMSettingFull();
        VTMSettingFull proto = default(VTMSettingFull);
        // The arrays are sized before unpacking, so their length of 21 caps each copy no matter
        // how large ListLen is.
        proto.tds1 = new byte[21];
        proto.tds2 = new byte[21];
        proto.tds3 = new byte[21];
        proto.tds4 = new byte[21];
        proto.tds5 = new byte[21];
        proto.tds6 = new byte[21];
        tmpProto.UnPack(s1Header, body as ByteBuffer);
        // Each loop stops at the smaller of ListLen and 21, and the same ListLen bounds all six
        // tables. For example, ListLen 8 copies bytes 0 to 7 and leaves 8 to 20 at zero, while
        // ListLen 30 copies only 21 bytes.
        for (int i = 0; i < tmpProto.ListLen && i < proto.tds1.Length; i++)
        {
            proto.tds1[i] = tmpProto.tds1[i];
        }
        for (int i = 0; i < tmpProto.ListLen && i < proto.tds2.Length; i++)
        {
            proto.tds2[i] = tmpProto.tds2[i];
        }
        for (int i = 0; i < tmpProto.ListLen && i < proto.tds3.Length; i++)
        {
            proto.tds3[i] = tmpProto.tds3[i];
        }
        for (int i = 0; i < tmpProto.ListLen && i < proto.tds4.Length; i++)
        {
            proto.tds4[i] = tmpProto.tds4[i];
        }
        for (int i = 0; i < tmpProto.ListLen && i < proto.tds5.Length; i++)
        {
            proto.tds5[i] = tmpProto.tds5[i];
        }
        for (int i = 0; i < tmpProto.ListLen && i < proto.tds6.Length; i++)
        {
            proto.tds6[i] = tmpProto.tds6[i];
        }

        AdapterSvrMgr.Instance.SendS0RobotProto(this, S0ProtoDef.VTM_Setting, proto,
            SendProtoType.esp_To_Client, DecoderSelecType.V1_Decoder, s1Header.ackType, 1, 0);
    }

    /// <summary>
    /// Fills three 22-entry brirerel_match_frequency_info_t tables from the server's camera
    /// configuration, converting each entry with ConvertMatchInfo. It sends them as
    /// BrirerelVTM24Setting with the server's ack type.
    /// </summary>
    void S1_S1BattleProto2024RobotVTMSetting24(object header, object body)
    {
        S1ProtoHeader s1Header = header as S1ProtoHeader;
        S1BattleProto2024BRIRERELCamera2024Cfg tmpProto = new S1BattleProto2024BRIRERELCamera2024Cfg();
        tmpProto.UnPack(s1Header, body as ByteBuffer);
        brirerel_mc_camera2024_cfg_table_t proto = new brirerel_mc_camera2024_cfg_table_t();

        proto.official_game = new brirerel_match_frequency_info_t[22];
        proto.student_japan = new brirerel_match_frequency_info_t[22];
        proto.reserve = new brirerel_match_frequency_info_t[22];

        // Indices at or above ListCnt0 keep the array's default element in all three tables. For
        // example, a ListCnt0 of 10 converts entries 0 to 9 and leaves 10 to 21 at their default.
        for (int i = 0; i < 22; i++)
        {
            if (i < tmpProto.ListCnt0)
            {
                proto.official_game[i] = ConvertMatchInfo(tmpProto.OfficialGame[i]);
            }

            if (i < tmpProto.ListCnt0)
            {
                proto.student_japan[i] = ConvertMatchInfo(tmpProto.StudentJapan[i]);
            }

            if (i < tmpProto.ListCnt0)
            {
                proto.reserve[i] = ConvertMatchInfo(tmpProto.Reserve[i]);
            }
        }

        AdapterSvrMgr.Instance.SendS0RobotProto(this, S0ProtoDef.BrirerelVTM24Setting, proto,
                SendProtoType.esp_To_Client, DecoderSelecType.V1_Decoder, s1Header.ackType, 1, 0);
    }

    /// <summary>
    /// Handles the device's reply to the VTM table set. ACKs return silently, other replies only
    /// print ret_code to the console, and nothing is forwarded to the server.
    /// </summary>
    void S0V1_S1BattleProto2024RobotVtmSetRsp(object header, object body)
    {
        if ((header as ProtoV1Header).pack_type == 1)
        {
            return;
        }
        brirerel_mc_camera2024_cfg_table_set_rsp proto = (brirerel_mc_camera2024_cfg_table_set_rsp)body;
        System.Console.WriteLine("-----------------------------vtm set rsp"+proto.ret_code);
    }

    /// <summary>
    /// Forwards res as Res under id 10212.
    /// </summary>
    void S0V1_S1BattleProto2022ExchangeProClearOreRes(object header, object body)
    {
        ExchangeProClearOreRes robotMsg = (ExchangeProClearOreRes)body;
        S1BattleProto2022ExchangeProClearOreRes proto = new S1BattleProto2022ExchangeProClearOreRes();
        proto.Res = robotMsg.res;

        AdapterSvrMgr.Instance.SendS1Proto(this, 10212, proto, SendProtoType.esp_To_Server);
    }

    /// <summary>
    /// Sends an energy_armor_life message under S0ProtoDef.EvengyArmorLife to receiver type 1, id
    /// 0, using the ack type from the server header.
    /// </summary>
    void S1_S1BattleProto2022EnergyArmorLife(object header, object body)
    {
        S1ProtoHeader s1Header = header as S1ProtoHeader;
        S1BattleProto2022EnergyArmorLife tmpProto = new S1BattleProto2022EnergyArmorLife();
        tmpProto.UnPack(s1Header, body as ByteBuffer);

        energy_armor_life proto = default(energy_armor_life);

        AdapterSvrMgr.Instance.SendS0RobotProto(this, S0ProtoDef.EvengyArmorLife, proto,
                    SendProtoType.esp_To_Client, DecoderSelecType.V1_Decoder, s1Header.ackType, 1, 0);
    }

    /// <summary>
    /// Passes Brightness through as brightness to receiver type 1, id 0, with the server's ack
    /// type.
    /// </summary>
    void S1_S1BattleProto2023IRArmorLightCtrl(object header, object body)
    {
        S1ProtoHeader s1Header = header as S1ProtoHeader;
        IRArmorLightCtrl proto = default(IRArmorLightCtrl);
        S1BattleProto2023IRArmorLightCtrl tmpProto = new S1BattleProto2023IRArmorLightCtrl();
        tmpProto.UnPack(s1Header, body as ByteBuffer);
        proto.brightness = tmpProto.Brightness;

        AdapterSvrMgr.Instance.SendS0RobotProto(this, S0ProtoDef.IRArmorLightCtrl, proto,
                    SendProtoType.esp_To_Client, DecoderSelecType.V1_Decoder, s1Header.ackType, 1, 0);
    }

    /// <summary>
    /// Passes the self-check Cmd through as cmd, addressed the same way as the light control above.
    /// </summary>
    void S1_S1BattleProto2023IRArmorSelfCheck(object header, object body)
    {
        S1ProtoHeader s1Header = header as S1ProtoHeader;
        IRArmorSelfCheck proto = default(IRArmorSelfCheck);
        S1BattleProto2023IRArmorSelfCheck tmpProto = new S1BattleProto2023IRArmorSelfCheck();
        tmpProto.UnPack(s1Header, body as ByteBuffer);
        proto.cmd = tmpProto.Cmd;

        AdapterSvrMgr.Instance.SendS0RobotProto(this, S0ProtoDef.IRArmorSelfCheck, proto,
                    SendProtoType.esp_To_Client, DecoderSelecType.V1_Decoder, s1Header.ackType, 1, 0);
    }

    /// <summary>
    /// Forwards the camera's fan speed and temperature under id 10272.
    /// </summary>
    void S0V1_S1BattleProto2024CameraInfoPush(object header, object body)
    {
        CameraInfoPush RobotMsg = (CameraInfoPush)body;
        S1BattleProto2024BRIRERELCameraInfoPush proto = new S1BattleProto2024BRIRERELCameraInfoPush();
        proto.FanSpeed = RobotMsg.FanSpeed;
        proto.Temperature = RobotMsg.Temperature;

        AdapterSvrMgr.Instance.SendS1Proto(this, 10272, proto, SendProtoType.esp_To_Server);
    }

    void S0V1_S1BattleProto2024BrirerelMcExchangesMatchModeSetRsp(object header, object body)
    {
    }

    void S0V1_S1BattleProto2024BrirerelMcSetExchangesMatchMatchfreqRsp(object header, object body)
    {
    }

    /// <summary>
    /// Sends one device message to every translator matching a target s0 id, s0 type and login
    /// result. It does so only while this connection's own login result is elrt_成功.
    /// </summary>
    void RobotTransferRobotProto(byte s0Id, byte s0Type, e_LoginAck_ResultType loginResultEnumVal, int protoId, object s0Proto, DecoderSelecType protoVersion, byte ackType = 1, byte receiverType = 1, byte receiverId = 0)
    {
        // The attempt is logged before the login check, so it appears in the log even when nothing
        // is sent.
        Logger.LogInfo(string.Format("[Translator] Try To Transfer Robot Proto uid:{0} s0Id:{1} s0Type:{2} protoId:{3}", m_data.m_uid, s0Id, s0Type, protoId));

        // Checks this connection's own login result, not the targets'. A connection whose resultID
        // is anything other than elrt_成功 relays nothing.
        if (m_data.m_login_ack.resultID != e_LoginAck_ResultType.elrt_成功)
        {
            return;
        }

        // The lookup matches s0 id, type and login result together. For example, from
        // S0V1_SiloEnvMissleDta it asks for s0 id dart_aero (or dart_alive), type cid128Robot and
        // result elrt_成功, and the list allows more than one match.
        List<Translator> targetVisters=AdapterSvrMgr.Instance.getTranslator_From_S0Id_S0Type_LoginAck(s0Id, s0Type, loginResultEnumVal);

        // An empty match is only logged. Control returns to the caller, which goes on to its own
        // server send.
        if (targetVisters.Count==0)
        {
            Logger.LogInfo(string.Format("[Translator] Transfer Robot Proto uid:{0} s0Id:{1} s0Type:{2} protoId:{3} Failed Count=0", m_data.m_uid, s0Id, s0Type, protoId));
            return;
        }

        //遍历所有匹配的机器客户端 发送Proto给他们
        foreach (Translator t in targetVisters)
        {
            Logger.LogInfo(string.Format("[Translator] Transfer Robot Proto uid:{0} s0Id:{1} s0Type:{2} protoId:{3}", m_data.m_uid, s0Id, s0Type, protoId));
            // Every match receives the same s0Proto object together with the caller's ack type and
            // receiver fields, and protoId selects the device message type.
            AdapterSvrMgr.Instance.SendS0RobotProto(t, protoId, s0Proto, SendProtoType.esp_To_Client, protoVersion, ackType, receiverType, receiverId);
        }
    }
}
