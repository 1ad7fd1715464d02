/*
 * Converts status reports and acknowledgements from field devices into server messages and
 * forwards each one to the match server. Each handler receives an already decoded header and body
 * as object and casts the body to its device struct. It copies the fields into a new server
 * message and, for most handlers, sets ModuleId and ModuleType from the header's sender id and
 * type. Each handler casts the header to either ProtoV3Header or ProtoV1Header, so it serves only
 * that header version. Each result leaves through AdapterSvrMgr.Instance.SendS1Proto with a fixed
 * message id and esp_To_Server, and no handler here keeps state between calls.
 */
namespace AdapterSvrS0
{
    partial class S0RobotTranslator
    {
        private void S0V3_IoCtrRmMotorsStatus(object header, object body)
        {
            // The body cast is direct, so a body of any other type throws InvalidCastException
            // before anything is built or sent; every handler below follows the same rule.
            var bodyData = (IOCtrRmMotorsStatus)body;
            var robot = new S1BattleProto2022_IOCtrRmMotorsStatus();

            // Each loop takes its count from the destination message's list length property, not
            // from the source array. Each source array must therefore hold at least that many
            // entries, or indexing throws IndexOutOfRangeException and nothing is sent.
            for (int i = 0; i < robot.RealAngleListLen; i++)
            {
                robot.RealAngles.Add(bodyData.real_angle[i]);
            }

            for (int i = 0; i < robot.RealPositionListLen; i++)
            {
                robot.RealPositions.Add(bodyData.real_position[i]);
            }

            for (int i = 0; i < robot.RealSpeedListLen; i++)
            {
                robot.RealSpeeds.Add(bodyData.real_speed[i]);
            }

            for (int i = 0; i < robot.RealTemperatureListLen; i++)
            {
                robot.RealTemperatures.Add(bodyData.real_temperature[i]);
            }

            for (int i = 0; i < robot.RealCurrentListLen; i++)
            {
                robot.RealCurrent.Add(bodyData.real_current[i]);
            }

            // The online flags arrive packed in the single online_state field rather than as an
            // array. Entry i comes from GetBitValue called with bit position i and width 1, and
            // the loop count comes from RealOnlineListLen.
            for (int i = 0; i < robot.RealOnlineListLen; i++)
            {
                // Convert.ToByte throws OverflowException for values above 255, so
                // RealOnlineListLen must stay at or below 256 for this conversion to succeed.
                var bitNum = System.Convert.ToByte(i);
                var online = ProtoManager.GetBitValue(bodyData.online_state, bitNum, 1);
                robot.OnlineState.Add(online);
            }

            // The header's sender id and type become ModuleId and ModuleType, which tell the
            // server which module sent the report.
            var v3Header = header as ProtoV3Header;
            robot.ModuleId = v3Header.sender.id;
            robot.ModuleType = v3Header.sender.type;
            // The send happens only after every list is filled, so an exception in any loop above
            // means no message is sent at all.
            AdapterSvrMgr.Instance.SendS1Proto(this, 10091, robot, SendProtoType.esp_To_Server);
        }
        /// <summary>
        /// Error code and echoed sequence number are passed through unchanged. The Type2 and Type3
        /// acks below have the same shape but use different message classes and ids.
        /// </summary>
        private void S0V3_IOCtrSetLightsRgbType1Ack(object header, object body)
        {
            var bodyData = (IOCtrSetLightsRgbType1Ack)body;
            var robot = new S1BattleProto2022_IOCtrSetLightsRgbType1Ack();

            robot.ErrCode = bodyData.err_code;
            robot.SeqAck = bodyData.seq_ack;

            var v3Header = header as ProtoV3Header;
            robot.ModuleId = v3Header.sender.id;
            robot.ModuleType = v3Header.sender.type;
            AdapterSvrMgr.Instance.SendS1Proto(this, 10093, robot, SendProtoType.esp_To_Server);
        }

        /// <summary>
        /// Both actuator values are copied as the device reported them, with no comparison against
        /// what was requested.
        /// </summary>
        private void S0V3_IOCtrSetActuatorAck(object header, object body)
        {
            var bodyData = (IOCtrSetActuatorAck)body;
            var robot = new S1BattleProto2022IOCtrSetActuatorAck();

            robot.actuator0 = bodyData.actuator0;
            robot.actuator1 = bodyData.actuator1;

            var v3Header = header as ProtoV3Header;
            robot.ModuleId = v3Header.sender.id;
            robot.ModuleType = v3Header.sender.type;
            AdapterSvrMgr.Instance.SendS1Proto(this, 10099, robot, SendProtoType.esp_To_Server);
        }

        private void S0V3_IOCtrSetLightsRgbType2Ack(object header, object body)
        {
            var bodyData = (IOCtrSetLightsRgbType2Ack)body;
            var robot = new S1BattleProto2022_IOCtrSetLightsRgbType2Ack();

            // This message class spells its fields err_code and seq_ack, unlike the Type1 and
            // Type3 classes.
            robot.err_code = bodyData.err_code;
            robot.seq_ack = bodyData.seq_ack;

            var v3Header = header as ProtoV3Header;
            robot.ModuleId = v3Header.sender.id;
            robot.ModuleType = v3Header.sender.type;
            AdapterSvrMgr.Instance.SendS1Proto(this, 10095, robot, SendProtoType.esp_To_Server);
        }

        private void S0V3_IOCtrSetLightsRgbType3Ack(object header, object body)
        {
            var bodyData = (IOCtrSetLightsRgbType3Ack)body;
            var robot = new S1BattleProto2022_IOCtrSetLightsRgbType3Ack();

            robot.ErrCode = bodyData.err_code;
            robot.SeqAck = bodyData.seq_ack;

            var v3Header = header as ProtoV3Header;
            robot.ModuleId = v3Header.sender.id;
            robot.ModuleType = v3Header.sender.type;
            AdapterSvrMgr.Instance.SendS1Proto(this, 10097, robot, SendProtoType.esp_To_Server);
        }

        /// <summary>
        /// Sends two messages per device heartbeat, in this order: the device status under id
        /// 10086, then an empty generic heartbeat request under ID_S1ProtoHeartBeatReq. The header
        /// argument is not read, so neither message carries ModuleId or ModuleType.
        /// </summary>
        private void S0V3_EnvHeartBeatReq(object header, object body)
        {
            var bodyData = (Env_Heart_Beat)body;
            var robot = new S1BattleProto2022Env_Heart_Beat_Req();

            robot.status = bodyData.status;
            AdapterSvrMgr.Instance.SendS1Proto(this, 10086, robot, SendProtoType.esp_To_Server);

            var heartBeat = new S1ProtoHeartBeatReq();
            AdapterSvrMgr.Instance.SendS1Proto(this, S1ProtoDef.ID_S1ProtoHeartBeatReq, heartBeat, SendProtoType.esp_To_Server);
        }
        private void S0V3_IoCtrState(object header, object body)
        {
            var bodyData = (IOCtrState)body;
            var robot = new S1BattleProto2022IOCtrState();

            // The GPIO and ADC input values are copied one by one. Each of the two array sections
            // below uses the destination's length property as its count, the same rule as in the
            // motor handler.
            robot.Dp1Gpio0 = bodyData.DP1_GPIO0;
            robot.Dp1Gpio1 = bodyData.DP1_GPIO1;
            robot.Dp1Gpio2 = bodyData.DP1_GPIO2;
            robot.Dp1Gpio3 = bodyData.DP1_GPIO3;
            robot.Dp1Gpio4 = bodyData.DP1_GPIO4;
            robot.Dp1Gpio5 = bodyData.DP1_GPIO5;
            robot.Dp1Gpio6 = bodyData.DP1_GPIO6;
            robot.Dp1Gpio7 = bodyData.DP1_GPIO7;
            robot.Dp3Adc1In0 = bodyData.DP3_ADC1_IN0;
            robot.Dp3Adc1In1 = bodyData.DP3_ADC1_IN1;
            robot.Dp3Adc1In2 = bodyData.DP3_ADC1_IN2;
            robot.Dp3Adc1In3 = bodyData.DP3_ADC1_IN3;
            robot.Dp3Adc1In4 = bodyData.DP3_ADC1_IN4;
            robot.Dp3Adc1In5 = bodyData.DP3_ADC1_IN5;
            robot.Dp3Adc1In6 = bodyData.DP3_ADC1_IN6;
            robot.Dp3Adc1In7 = bodyData.DP3_ADC1_IN7;

            for (int i = 0; i < robot.Dp3AdcValsListLen; i++)
            {
                robot.Dp3AdcVals.Add(bodyData.DP3_ADC_var[i]);
            }

            robot.IsPwmDp2Io0 = bodyData.DP2_OutIsPWM0;
            robot.IsPwmDp2Io1 = bodyData.DP2_OutIsPWM1;
            robot.IsPwmDp2Io2 = bodyData.DP2_OutIsPWM2;
            robot.IsPwmDp2Io3 = bodyData.DP2_OutIsPWM3;
            robot.IsPwmDp2Io4 = bodyData.DP2_OutIsPWM4;
            robot.IsPwmDp2Io5 = bodyData.DP2_OutIsPWM5;
            robot.IsPwmDp2Io6 = bodyData.DP2_OutIsPWM6;
            robot.IsPwmDp2Io7 = bodyData.DP2_OutIsPWM7;

            // The count comes from Dp2OutValsListLen, so DP2_OUT_var must hold at least that many
            // entries.
            for (int i = 0; i < robot.Dp2OutValsListLen; i++)
            {
                robot.Dp2OutVars.Add(bodyData.DP2_OUT_var[i]);
            }

            robot.Dp2PwmFrq = bodyData.DP2_PWM_frq;
            robot.Error = bodyData.error;

            var v3Header = header as ProtoV3Header;
            robot.ModuleId = v3Header.sender.id;
            robot.ModuleType = v3Header.sender.type;
            AdapterSvrMgr.Instance.SendS1Proto(this, 10076, robot, SendProtoType.esp_To_Server);
        }

        /// <summary>
        /// This handler and S0V1_IOCfg below build the same message and send it under the same id,
        /// 10211. They differ only in the header version the sender is read from.
        /// </summary>
        private void S0V3_IOCfg(object header, object body)
        {
            var v3Header = header as ProtoV3Header;
            var bu = (IOCtrCfgReq)body;
            var robot = new S1BattleProto2022_IOCtrCfgReq();
            robot.res = bu.res;
            robot.ModuleId = v3Header.sender.id;
            robot.ModuleType = v3Header.sender.type;
            AdapterSvrMgr.Instance.SendS1Proto(this, 10211, robot, SendProtoType.esp_To_Server);
        }
        private void S0V1_IOCfg(object header, object body)
        {
            // With as, a header that is not ProtoV1Header becomes null, and the sender access
            // below then throws NullReferenceException.
            var v1Header = header as ProtoV1Header;
            var bu = (IOCtrCfgReq)body;
            var robot = new S1BattleProto2022_IOCtrCfgReq();
            robot.res = bu.res;
            robot.ModuleId = v1Header.sender.id;
            robot.ModuleType = v1Header.sender.type;
            AdapterSvrMgr.Instance.SendS1Proto(this, 10211, robot, SendProtoType.esp_To_Server);
        }
        private void S0V1_AckSetIoCtrCfg(object header, object body)
        {
            var v1Header = header as ProtoV1Header;
            var bu = (IOCtrCfgSetAck)body;
            var robot = new S1BattleProto2022IOCtrCfgSetAck();

            robot.ErrCode = bu.errCode;
            robot.ModuleId = v1Header.sender.id;
            robot.ModuleType = v1Header.sender.type;
            AdapterSvrMgr.Instance.SendS1Proto(this, 10073, robot, SendProtoType.esp_To_Server);
        }
        /// <summary>
        /// Unlike the other handlers, this one serialises the struct to raw bytes first and lets
        /// the server message parse them with its own UnPack. The struct's byte layout must
        /// therefore match the field order UnPack reads. A null header is passed, and no module id
        /// or type is set.
        /// </summary>
        private void S0V1_RFIDReq(object header, object body)
        {
            var rfidAckData = (RobotRfidData2020)body;
            var rfidReq = new S1BattleProtoRFIDReq();
            ByteBuffer res = new ByteBuffer(ProtoManager.StructToBytes(rfidAckData));
            rfidReq.UnPack(null, res);
            AdapterSvrMgr.Instance.SendS1Proto(this, 10070, rfidReq, SendProtoType.esp_To_Server);
        }

        /// <summary>
        /// This handler is public, unlike the others, and reads no header, so the forwarded message
        /// carries only the error code and the reserved field.
        /// </summary>
        public void S0V3_ExchangeProErrorCodeInfo(object header, object body)
        {
            var revProto = (ExchangeProErrorInfo)body;
            S1BattleProto2023ExchangeProErrorInfo robot = new S1BattleProto2023ExchangeProErrorInfo();
            robot.StackErrorCode = revProto.StackErrorCode;
            robot.Reserved = revProto.Reserved;
            AdapterSvrMgr.Instance.SendS1Proto(this, 10235, robot, SendProtoType.esp_To_Server);
        }

        /// <summary>
        /// Speed and sequence are passed through. This class and the Exchange classes below spell
        /// the module field ModuleID rather than ModuleId.
        /// </summary>
        private void S0V3_TechCoreSetArmSpeedAck(object header, object body)
        {
            var revProto = (TechCoreSetArmRunSpeedAck)body;
            S1BattleProto2022TechCoreSetArmRunSpeedAck robot = new S1BattleProto2022TechCoreSetArmRunSpeedAck();
            robot.Speed = revProto.speed;
            robot.Seq = revProto.seq;

            var v3Header = header as ProtoV3Header;
            robot.ModuleID = v3Header.sender.id;
            robot.ModuleType = v3Header.sender.type;
            AdapterSvrMgr.Instance.SendS1Proto(this, 10309, robot, SendProtoType.esp_To_Server);
        }

        private void S0V3_ExchangeProSetArmSpeedAck(object header, object body)
        {
            var revProto = (ExchangeProSetArmRunSpeedAck)body;
            S1BattleProto2022ExchangeProSetArmRunSpeedAck robot = new S1BattleProto2022ExchangeProSetArmRunSpeedAck();
            robot.Speed = revProto.speed;
            robot.Seq = revProto.seq;

            var v3Header = header as ProtoV3Header;
            robot.ModuleID = v3Header.sender.id;
            robot.ModuleType = v3Header.sender.type;
            AdapterSvrMgr.Instance.SendS1Proto(this, 10234, robot, SendProtoType.esp_To_Server);
        }

        /// <summary>
        /// Forwards both the last command the device received and the command it is currently
        /// running, together with the sequence number.
        /// </summary>
        private void S0V3_ExchangeProCtrAck(object header, object body)
        {
            var revProto = (ExchangeProCtrCMDAck)body;
            S1BattleProto2022ExchangeProCtrCMDAck robot = new S1BattleProto2022ExchangeProCtrCMDAck();
            robot.LastRecvedCmd = revProto.last_recved_cmd;
            robot.RunningCmd = revProto.running_cmd;
            robot.Seq = revProto.seq;

            var v3Header = header as ProtoV3Header;
            robot.ModuleID = v3Header.sender.id;
            robot.ModuleType = v3Header.sender.type;
            AdapterSvrMgr.Instance.SendS1Proto(this, 10151, robot, SendProtoType.esp_To_Server);
        }

        private void S0V3_ExchangeProLidarInfo(object header, object body)
        {
            var revProto = (ExchangeProLidarInfo)body;
            S1BattleProto2022ExchangeProLidarInfo robot = new S1BattleProto2022ExchangeProLidarInfo();
            robot.State = revProto.state;

            var v3Header = header as ProtoV3Header;
            robot.ModuleID = v3Header.sender.id;
            robot.ModuleType = v3Header.sender.type;
            AdapterSvrMgr.Instance.SendS1Proto(this, 10152, robot, SendProtoType.esp_To_Server);
        }

        /// <summary>
        /// The six pose values and the sequence number are copied as they are, with no unit
        /// conversion or range check here.
        /// </summary>
        private void S0V3_ExchangeProRealPosition(object header, object body)
        {
            var revProto = (ExchangeProRealPosition)body;
            S1BattleProto2022ExchangeProRealPosition robot = new S1BattleProto2022ExchangeProRealPosition();
            robot.X = revProto.x;
            robot.Y = revProto.y;
            robot.Z = revProto.z;
            robot.Pitch = revProto.pitch;
            robot.Yaw = revProto.yaw;
            robot.Roll = revProto.roll;
            robot.Seq = revProto.seq;

            var v3Header = header as ProtoV3Header;
            robot.ModuleID = v3Header.sender.id;
            robot.ModuleType = v3Header.sender.type;
            AdapterSvrMgr.Instance.SendS1Proto(this, 10154, robot, SendProtoType.esp_To_Server);
        }

        /// <summary>
        /// The armor reset acknowledgement arrives with a V3 header, while the reset-finish notice
        /// below arrives with a V1 header.
        /// </summary>
        private void S0V3_S1BattleProto2023OutPostArmorResetAck(object header, object body)
        {
            var revProto = (OutPostArmorResetAck)body;
            S1BattleProto2023_OutPostArmorResetAck robot = new S1BattleProto2023_OutPostArmorResetAck();

            robot.Cmd = revProto.cmd;
            robot.Seq = revProto.seq;

            var v3Header = header as ProtoV3Header;
            robot.ModuleId = v3Header.sender.id;
            robot.ModuleType = v3Header.sender.type;
            AdapterSvrMgr.Instance.SendS1Proto(this, 10220, robot, SendProtoType.esp_To_Server);
        }

        private void S0V1_S1BattleProto2023OutPostArmorResetFinish(object header, object body)
        {
            var revProto = (OutPostArmorResetFinish)body;
            S1BattleProto2023_OutPostArmorResetFinish robot = new S1BattleProto2023_OutPostArmorResetFinish();

            robot.Position = revProto.position;

            var v1Header = header as ProtoV1Header;
            robot.ModuleId = v1Header.sender.id;
            robot.ModuleType = v1Header.sender.type;
            AdapterSvrMgr.Instance.SendS1Proto(this, 10221, robot, SendProtoType.esp_To_Server);
        }
    }
}
