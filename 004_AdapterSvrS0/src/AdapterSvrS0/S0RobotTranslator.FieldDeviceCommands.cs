/*
 * Converts commands from the match server into packets for field devices: device names, lights,
 * rotation, IO outputs and configuration, actuators, shell control, robot control and latency
 * tests. Each handler unpacks the ByteBuffer body into the matching server message with UnPack,
 * copies the fields into a device struct and passes it to AdapterSvrMgr.Instance.SendS0RobotProto
 * with esp_To_Client. Most handlers end the send call either with the header's ackType followed by
 * 1 and 0, or with a fixed ack value followed by the module type and id from the message. The two
 * light handlers instead take the last receive record for this uid, set its robot_id and send
 * through __SendS0RobotProto with that record.
 */
using System;

namespace AdapterSvrS0
{
    partial class S0RobotTranslator
    {
        /// <summary>
        /// Builds the device-description reply. It holds twelve names, an English and a Chinese one
        /// for each of three environment devices and three extension modules; each arrives as a
        /// base64 string and leaves as a fixed 12-byte field.
        /// </summary>
        private void S1_EnvDevDescripe(object header, object body)
        {
            var v2Header = header as S1ProtoHeader;
            EnvDevicesDescripeAck ack = new EnvDevicesDescripeAck();

            S1BattleProto2022EnvDevicesDescripeAck bodyData = new S1BattleProto2022EnvDevicesDescripeAck();
            bodyData.UnPack(v2Header, body as ByteBuffer);

            RobotDynamicUIStr res = new RobotDynamicUIStr();
            res.envDeviceX_EnName = new byte[12];
            // Convert.FromBase64String throws FormatException on malformed text and
            // ArgumentNullException on null, which aborts the whole reply. The loop copies at most
            // 12 decoded bytes. A 5-byte name fills positions 0 to 4 and leaves 5 to 11 at zero,
            // since new byte arrays start zeroed. A 20-byte name keeps only its first 12 bytes.
            var strEnvDeviceXNameEn = Convert.FromBase64String(bodyData.name.envDeviceXNameEn);
            for (int i = 0; i < 12; i++)
            {
                if (i >= strEnvDeviceXNameEn.Length)
                    break;
                res.envDeviceX_EnName[i] = strEnvDeviceXNameEn[i];
            }

            // The same truncate-or-zero-pad rule applies to each remaining name field below.
            res.envDeviceX_ZhName = new byte[12];
            var strEnvDeviceXNameZh = Convert.FromBase64String(bodyData.name.envDeviceXNameZh);
            for (int i = 0; i < 12; i++)
            {
                if (i >= strEnvDeviceXNameZh.Length)
                    break;
                res.envDeviceX_ZhName[i] = strEnvDeviceXNameZh[i];
            }

            res.envDeviceY_EnName = new byte[12];
            var strEnvDeviceYNameEn = Convert.FromBase64String(bodyData.name.envDeviceYNameEn);
            for (int i = 0; i < 12; i++)
            {
                if (i >= strEnvDeviceYNameEn.Length)
                    break;
                res.envDeviceY_EnName[i] = strEnvDeviceYNameEn[i];
            }

            res.envDeviceY_ZhName = new byte[12];
            var strEnvDeviceYNameZh = Convert.FromBase64String(bodyData.name.envDeviceYNameZh);
            for (int i = 0; i < 12; i++)
            {
                if (i >= strEnvDeviceYNameZh.Length)
                    break;
                res.envDeviceY_ZhName[i] = strEnvDeviceYNameZh[i];
            }

            res.envDeviceZ_EnName = new byte[12];
            var strEnvDeviceZNameEn = Convert.FromBase64String(bodyData.name.envDeviceZNameEn);
            for (int i = 0; i < 12; i++)
            {
                if (i >= strEnvDeviceZNameEn.Length)
                    break;
                res.envDeviceZ_EnName[i] = strEnvDeviceZNameEn[i];
            }

            res.envDeviceZ_ZhName = new byte[12];
            var strEnvDeviceZNameZh = Convert.FromBase64String(bodyData.name.envDeviceZNameZh);
            for (int i = 0; i < 12; i++)
            {
                if (i >= strEnvDeviceZNameZh.Length)
                    break;
                res.envDeviceZ_ZhName[i] = strEnvDeviceZNameZh[i];
            }

            res.extModuleA_EnName = new byte[12];
            var strextModuleANameEn = Convert.FromBase64String(bodyData.name.extModuleANameEn);
            for (int i = 0; i < 12; i++)
            {
                if (i >= strextModuleANameEn.Length)
                    break;
                res.extModuleA_EnName[i] = strextModuleANameEn[i];
            }

            res.extModuleA_ZhName = new byte[12];
            var strextModuleANameZh = Convert.FromBase64String(bodyData.name.extModuleANameZh);
            for (int i = 0; i < 12; i++)
            {
                if (i >= strextModuleANameZh.Length)
                    break;
                res.extModuleA_ZhName[i] = strextModuleANameZh[i];
            }

            res.extModuleB_EnName = new byte[12];
            var strextModuleBNameEn = Convert.FromBase64String(bodyData.name.extModuleBNameEn);
            for (int i = 0; i < 12; i++)
            {
                if (i >= strextModuleBNameEn.Length)
                    break;
                res.extModuleB_EnName[i] = strextModuleBNameEn[i];
            }

            res.extModuleB_ZhName = new byte[12];
            var strextModuleBNameZh = Convert.FromBase64String(bodyData.name.extModuleBNameZh);
            for (int i = 0; i < 12; i++)
            {
                if (i >= strextModuleBNameZh.Length)
                    break;
                res.extModuleB_ZhName[i] = strextModuleBNameZh[i];
            }

            res.extModuleC_EnName = new byte[12];
            var strextModuleCNameEn = Convert.FromBase64String(bodyData.name.extModuleCNameEn);
            for (int i = 0; i < 12; i++)
            {
                if (i >= strextModuleCNameEn.Length)
                    break;
                res.extModuleC_EnName[i] = strextModuleCNameEn[i];
            }

            res.extModuleC_ZhName = new byte[12];
            var strextModuleCNameZh = Convert.FromBase64String(bodyData.name.extModuleCNameZh);
            for (int i = 0; i < 12; i++)
            {
                if (i >= strextModuleCNameZh.Length)
                    break;
                res.extModuleC_ZhName[i] = strextModuleCNameZh[i];
            }
            ack.name = res;
            // The reply goes out with the V1 decoder and the ackType of the request header.
            AdapterSvrMgr.Instance.SendS0RobotProto(this, S0ProtoDef.EnvDevicesDescripeAck, ack, SendProtoType.esp_To_Client, DecoderSelecType.V1_Decoder, v2Header.ackType, 1, 0);
        }

        private void S1_Energy2019SetArmLight(object header, object body)
        {
            var v2Header = header as S1ProtoHeader;
            energy_set_arm_light cmd = new energy_set_arm_light();
            // The arm-light command always carries five entries, filled by index. Each of the five
            // per-arm arrays in the unpacked message must therefore hold at least five elements.
            cmd.lights = new energy_light[5];

            S1BattleProto2022Energy2019SetArmLight v2Cmd = new S1BattleProto2022Energy2019SetArmLight();
            v2Cmd.UnPack(v2Header, body as ByteBuffer);

            for (int i = 0; i < 5; i++)
            {
                cmd.lights[i].armor_color = v2Cmd.armor_color[i];
                cmd.lights[i].arm_color = v2Cmd.arm_color[i];
                cmd.lights[i].effect = v2Cmd.effect[i];
                cmd.lights[i].ext_var = v2Cmd.ext_var[i];
                cmd.lights[i].ext_var2 = v2Cmd.ext_var2[i];

                Logger.LogDebug($"[Wind]: row: {v2Cmd.row}, arm_id: {i + 1}, armor_color: {v2Cmd.armor_color[i]}," +
                    $"arm_color: {v2Cmd.arm_color[i]}, effect: {v2Cmd.effect[i]}, ext_var: {v2Cmd.ext_var[i]}. ext_Var2:{v2Cmd.ext_var2[i]}");

                // An ext_var2 value of 10 or more is only logged as an error. The entry is still
                // copied and sent unchanged.
                if (v2Cmd.ext_var2[i] >= 10)
                {
                    Logger.LogError($"[Wind]: LightErr color ext var2 more than 10, it is {v2Cmd.ext_var2[i]}");
                }
            }
            // The last receive record for this uid is reused as the send context, with robot_id
            // set to row + 1, so row 0 gives robot_id 1. The byte cast keeps only the low 8 bits
            // of the sum.
            var recv = AdapterSvrMgr.Instance.GetLastRecv(m_data.m_uid);
            recv.robot_id = (byte)(v2Cmd.row + 1);
            AdapterSvrMgr.Instance.__SendS0RobotProto(this, S0ProtoDef.Energy2019SetArmLight, cmd, recv, SendProtoType.esp_To_Client, DecoderSelecType.V1_Decoder, v2Header.ackType, 1, 0);
        }

        private void S1_Energy2020SetArmRotate(object header, object body)
        {
            var v2Header = header as S1ProtoHeader;
            energy_set_rotate cmd = new energy_set_rotate();

            S1BattleProto2022Energy2020SetArmRotate v2Cmd = new S1BattleProto2022Energy2020SetArmRotate();
            v2Cmd.UnPack(v2Header, body as ByteBuffer);

            // Only the control mode and the direction are forwarded.
            cmd.ctrl_mode = v2Cmd.ctrl_mode;
            cmd.direct = v2Cmd.direct;
            AdapterSvrMgr.Instance.SendS0RobotProto(this, S0ProtoDef.Energy2020SetArmRotate, cmd, SendProtoType.esp_To_Client, DecoderSelecType.V1_Decoder, v2Header.ackType, 1, 0);
        }

        /// <summary>
        /// Sends an empty payload under the V3 decoder with ack value 0. It is addressed by the
        /// module type and id from the unpacked query, which are the only values the unpacked
        /// message supplies.
        /// </summary>
        private void S1_QueryRobotInfo(object header, object body)
        {
            byte[] test = new byte[] { };
            var v2Message = new S1BattleProto2022QueryRobotInfo();
            v2Message.UnPack(header as S1ProtoHeader, body as ByteBuffer);
            AdapterSvrMgr.Instance.SendS0RobotProto(this, S0ProtoDef.QueryInfo, test, SendProtoType.esp_To_Client, DecoderSelecType.V3_Decoder, 0, v2Message.ModuleType, v2Message.ModuleId);
            Logger.LogInfo($"{m_data.m_s0_id} Send Robot Module Version Query");
        }

        /// <summary>
        /// Sends a default-initialised struct. The body is never unpacked, so no server data goes
        /// into this command or into the reset command below.
        /// </summary>
        private void S1_EnergySetID(object header, object body)
        {
            var s2Header = header as S1ProtoHeader;
            energy_set_id cmd = new energy_set_id();
            AdapterSvrMgr.Instance.SendS0RobotProto(this, S0ProtoDef.Evengy2020SetID, cmd, SendProtoType.esp_To_Client, DecoderSelecType.V1_Decoder, s2Header.ackType, 1, 0);
        }

        private void S1_EnergyReset(object header, object body)
        {
            var s2Header = header as S1ProtoHeader;
            energy_reset cmd = new energy_reset();
            AdapterSvrMgr.Instance.SendS0RobotProto(this, S0ProtoDef.Evengy2020Reset, cmd, SendProtoType.esp_To_Client, DecoderSelecType.V1_Decoder, s2Header.ackType, 1, 0);
        }

        private void S1_EnergySetLOGORGB(object header, object body)
        {
            var s2Header = header as S1ProtoHeader;
            enery_set_logo_r_light cmd = new enery_set_logo_r_light();
            S1BattleProto2022EnerySetLogoLight v2Cmd = new S1BattleProto2022EnerySetLogoLight();
            v2Cmd.UnPack(s2Header, body as ByteBuffer);
            cmd.iconR_color = v2Cmd.iconR_color;
            // As in the arm-light handler, robot_id in the last receive record is overwritten with
            // row + 1 before sending.
            var recv = AdapterSvrMgr.Instance.GetLastRecv(m_data.m_uid);
            recv.robot_id = (byte)(v2Cmd.row + 1);
            AdapterSvrMgr.Instance.__SendS0RobotProto(this, S0ProtoDef.Energy2019LogoRGB, cmd, recv, SendProtoType.esp_To_Client, DecoderSelecType.V1_Decoder, s2Header.ackType, 1, 0);
        }

        private void S1_IOCtrSetActuator(object header, object body)
        {
            IOCtrSetActuator robt = new IOCtrSetActuator();
            var tproto = new S1BattleProto2022IOCtrSetActuator();
            tproto.UnPack(header as S1ProtoHeader, body as ByteBuffer);

            robt.actuator0 = tproto.actuator0;
            robt.actuator1 = tproto.actuator1;
            // The device is addressed by the module type and id carried inside the message rather
            // than in the header, and the ack value is fixed at 1.
            AdapterSvrMgr.Instance.SendS0RobotProto(this, S0ProtoDef.IOCtr_SetActuator, robt, SendProtoType.esp_To_Client, DecoderSelecType.V1_Decoder, 1, tproto.ModuleType, tproto.ModuleId);
        }

        private void S1_SetIoCtrVal(object header, object body)
        {
            IOCtrSetVal ct = new IOCtrSetVal();
            var tproto = new S1BattleProto2022IOCtrSetVal();
            tproto.UnPack(header as S1ProtoHeader, body as ByteBuffer);

            // The output array is sized from the declared count, so Dp2OutputVal must hold at
            // least that many entries. A count of zero sends an empty array.
            int num = tproto.Dp2OutputValsLen;
            ct.DP2_OutPutVar = new ushort[num];

            for (int i = 0; i < num; i++)
            {
                ct.DP2_OutPutVar[i] = tproto.Dp2OutputVal[i];
            }

            // The eight DP1 output levels are copied one by one after the DP2 array.
            ct.DP1_OutPut0 = tproto.OutDp1Io0;
            ct.DP1_OutPut1 = tproto.OutDp1Io1;
            ct.DP1_OutPut2 = tproto.OutDp1Io2;
            ct.DP1_OutPut3 = tproto.OutDp1Io3;
            ct.DP1_OutPut4 = tproto.OutDp1Io4;
            ct.DP1_OutPut5 = tproto.OutDp1Io5;
            ct.DP1_OutPut6 = tproto.OutDp1Io6;
            ct.DP1_OutPut7 = tproto.OutDp1Io7;
            AdapterSvrMgr.Instance.SendS0RobotProto(this, S0ProtoDef.IOCtr_SetVal, ct, SendProtoType.esp_To_Client, DecoderSelecType.V1_Decoder, 1, tproto.ModuleType, tproto.ModuleId);
        }

        private void S1_SetIoCtrCfg(object header, object body)
        {
            IOCtrCfgSet cfg = new IOCtrCfgSet();
            var tproto = new S1BattleProto2022IOCtrCfgSet();
            tproto.UnPack(header as S1ProtoHeader, body as ByteBuffer);

            // The flags are copied field by field: SPI mode, the PWM flags, the PWM frequency, the
            // DP1 output-mode flag, and the per-pin trigger flags for DP1 and DP3.
            cfg.DP2_OutIsSPI = tproto.IsDp2SpiMode;
            cfg.DP2_OutIsPWM2 = tproto.IsPwmDp2Io2;
            cfg.DP2_OutIsPWM5 = tproto.IsPwmDp2Io5;
            cfg.DP2_OutIsPWM6 = tproto.IsPwmDp2Io6;
            cfg.DP2_OutIsPWM7 = tproto.IsPwmDp2Io7;
            cfg.DP2_PWM_frq = tproto.Dp2PwmFrq;
            cfg.DP1_IsOutPut = tproto.IsOutputDp1;
            cfg.DP1IO_IsTrigger0 = tproto.IsTriggerDp1Io0;
            cfg.DP1IO_IsTrigger1 = tproto.IsTriggerDp1Io1;
            cfg.DP1IO_IsTrigger2 = tproto.IsTriggerDp1Io2;
            cfg.DP1IO_IsTrigger3 = tproto.IsTriggerDp1Io3;
            cfg.DP1IO_IsTrigger4 = tproto.IsTriggerDp1Io4;
            cfg.DP1IO_IsTrigger5 = tproto.IsTriggerDp1Io5;
            cfg.DP1IO_IsTrigger6 = tproto.IsTriggerDp1Io6;
            cfg.DP1IO_IsTrigger7 = tproto.IsTriggerDp1Io7;
            cfg.DP3IO_IsTrigger0 = tproto.IsTriggerDp3Io0;
            cfg.DP3IO_IsTrigger1 = tproto.IsTriggerDp3Io1;
            cfg.DP3IO_IsTrigger2 = tproto.IsTriggerDp3Io2;
            cfg.DP3IO_IsTrigger3 = tproto.IsTriggerDp3Io3;
            cfg.DP3IO_IsTrigger4 = tproto.IsTriggerDp3Io4;
            cfg.DP3IO_IsTrigger5 = tproto.IsTriggerDp3Io5;
            cfg.DP3IO_IsTrigger6 = tproto.IsTriggerDp3Io6;
            cfg.DP3IO_IsTrigger7 = tproto.IsTriggerDp3Io7;
            AdapterSvrMgr.Instance.SendS0RobotProto(this, S0ProtoDef.IOCtr_CfgSet, cfg, SendProtoType.esp_To_Client, DecoderSelecType.V1_Decoder, 1, tproto.ModuleType, tproto.ModuleId);
        }

        private void S1_EnvBaseShellCtr(object header, object body)
        {
            var v1Header = header as S1ProtoHeader;
            baseShellControl robt = new baseShellControl();

            S1BattleProto2022EnvBaseShellControl v2Robot = new S1BattleProto2022EnvBaseShellControl();
            v2Robot.UnPack(v1Header, body as ByteBuffer);

            robt.base_shell_control = v2Robot.base_shell_control;
            // This message class names its id field ModuleID. The send addresses the module from
            // the message, as the IO handlers do.
            AdapterSvrMgr.Instance.SendS0RobotProto(this, S0ProtoDef.BaseRobotDevCtlCmd, robt, SendProtoType.esp_To_Client, DecoderSelecType.V1_Decoder, 1, v2Robot.ModuleType, v2Robot.ModuleID);
        }

        private void S1_CONTROL_CMD_T(object header, object body)
        {
            var v2Header = header as S1ProtoHeader;
            CONTROL_CMD_T client_cmd = new CONTROL_CMD_T();

            S1BattleProto2022CONTROL_CMD_T v2Robot = new S1BattleProto2022CONTROL_CMD_T();
            v2Robot.UnPack(v2Header, body as ByteBuffer);

            client_cmd.opt_code = v2Robot.opt_code;
            client_cmd.data = v2Robot.data;
            client_cmd.robotIdentifier = v2Robot.robotIdentifier;

            // The command is sent first. The kick and revive logging below runs only after the
            // send call returns and does not change what was sent.
            AdapterSvrMgr.Instance.SendS0RobotProto(this, S0ProtoDef.RobotControlAck, client_cmd, SendProtoType.esp_To_Client, DecoderSelecType.V1_Decoder, v2Header.ackType, 1, 0);

            if (client_cmd.opt_code == 6) // robot kick by control_cmd
            {
                Logger.LogInfo($"[Robot Kick] Kick Notify ip_hash:{m_data.m_ip_hash}, uid:{m_data.m_uid}");
            }

            if (client_cmd.opt_code == 5) // robot revive by control_cmd
            {
                Logger.LogInfo($"[Robot Revive] revive Notify ip_hash:{m_data.m_ip_hash}, uid:{m_data.m_uid} data:{client_cmd.data}");
            }
        }

        private void S1_RobotTestDelayDownData(object header, object body)
        {
            var v2Header = header as S1ProtoHeader;
            TestTimeDelayDownData robt = new TestTimeDelayDownData();

            S1BattleProto2022TestTimeDelayDownData v2Robot = new S1BattleProto2022TestTimeDelayDownData();
            v2Robot.UnPack(v2Header, body as ByteBuffer);

            robt.curTime = v2Robot.CurTime;
            robt.seq = v2Robot.Seq;
            robt.wifiTime = v2Robot.WifiTime;
            // The payload length comes from DataLen, so Datas must hold at least DataLen bytes. A
            // length of zero sends an empty payload.
            int len = v2Robot.DataLen;
            robt.data = new byte[len];
            for (int i = 0; i < len; i++)
            {
                robt.data[i] = v2Robot.Datas[i];
            }
            // Both latency-test handlers pass fixed values 1, 1 and 0 instead of header or message
            // fields.
            AdapterSvrMgr.Instance.SendS0RobotProto(this, S0ProtoDef.TestTimeDelayDownData, robt, SendProtoType.esp_To_Client, DecoderSelecType.V1_Decoder, 1, 1, 0);
        }

        private void S1_RobotTestTimeDelayDownComplete(object header, object body)
        {
            var v2Header = header as S1ProtoHeader;
            TestTimeDelayDownComplete robt = new TestTimeDelayDownComplete();
            
            S1BattleProto2022TestTimeDelayDownComplete v2Robot = new S1BattleProto2022TestTimeDelayDownComplete();
            v2Robot.UnPack(v2Header, body as ByteBuffer);

            // Instead of copying fields, this packs the unpacked message back into a new buffer
            // and marshals those bytes into the struct. Pack's byte order and field sizes must
            // therefore match the struct's memory layout exactly. The instance created above is
            // replaced by the marshalled one.
            ByteBuffer buffer = new ByteBuffer();
            v2Robot.Pack(buffer);
            robt = ProtoManager.ByteToStructure<TestTimeDelayDownComplete>(buffer.ToBytes());

            AdapterSvrMgr.Instance.SendS0RobotProto(this, S0ProtoDef.TestTimeDelayDownComplete, robt, SendProtoType.esp_To_Client, DecoderSelecType.V1_Decoder, 1, 1, 0);
        }
    }
}
