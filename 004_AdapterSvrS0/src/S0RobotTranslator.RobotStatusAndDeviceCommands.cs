/*
 * Translates between the match-server protocol and the robot protocol, one handler per message
 * type. Each S1_ handler casts the header to S1ProtoHeader and unpacks the ByteBuffer body into an
 * S1 message object. It then copies the fields into a robot-side structure and passes that to
 * AdapterSvrMgr.Instance.SendS0RobotProto, to go toward the client through the V1 decoder. Each
 * S0V1_ handler instead takes an already decoded robot structure as the body, builds the matching
 * S1 message and sends it toward the server with SendS1Proto under a numeric message id. The
 * handlers share m_data, for login and identity values in logs, and m_last_login_info_dic, which
 * keeps the timestamps of the config send and of robot heartbeats that LogRobotLoginInfo reports.
 */
using System;

namespace AdapterSvrS0;
/// <summary>
/// s0->s1的转换实体
/// </summary>
public partial class S0RobotTranslator : TranslatorVistor
{
    /// <summary>
    /// S1提供，请求下发机器人配置表
    /// </summary>
    void S1_RobotCfgTabAck(object header, object body)
    {
        // The header must be an S1ProtoHeader, because its ackType is read again when the table is
        // sent to the robot.
        S1ProtoHeader nheader = header as S1ProtoHeader;
        S1BattleProto2022ConfigTabAck recv = new S1BattleProto2022ConfigTabAck();
        recv.UnPack(nheader, body as ByteBuffer);
        RobotInitCfgTab cfgtab = new RobotInitCfgTab();
        // The magic value, config version 2 and color 1 are set here as fixed values; none of the
        // three comes from the server message.
        cfgtab.magic = 0x783A084F;
        cfgtab.robotConfigVersion = 2;
        cfgtab.color = 1;
        // Module counts and their matching Imp values are copied field by field under the same
        // names, including the reserved res field.
        cfgtab.moudleNum = new MoudleNum()
        {
            smallStrikeNum = recv.ModuleNum.SmallStrikeNum,
            bigStrikeNum = recv.ModuleNum.BigStrikeNum,
            lightBarNUm = recv.ModuleNum.LightBarNUm,
            powerNum = recv.ModuleNum.PowerNum,
            smallShootNum = recv.ModuleNum.SmallShootNum,
            bigShootNum = recv.ModuleNum.BigShootNum,
            cameraNum = recv.ModuleNum.CameraNum,
            rfidNum = recv.ModuleNum.RfidNum,
            uwbNum = recv.ModuleNum.UwbNum,
            smallArmorImp = recv.ModuleNum.SmallArmorImp,
            bigArmorImp = recv.ModuleNum.BigArmorImp,
            lightBrdImp = recv.ModuleNum.LightBrdImp,
            powerBrdImp = recv.ModuleNum.PowerBrdImp,
            smallShotImp = recv.ModuleNum.SmallShotImp,
            bigShotImp = recv.ModuleNum.BigShotImp,
            cameraImp = recv.ModuleNum.CameraImp,
            rfidImp = recv.ModuleNum.RfidImp,
            uwbImp = recv.ModuleNum.UwbImp,
            capNum = recv.ModuleNum.CapNum,
            capImp = recv.ModuleNum.CapImp,
            extTypeANum = recv.ModuleNum.ExtTypeANum,
            extTypeAImp = recv.ModuleNum.ExtTypeAImp,
            extTypeBNum = recv.ModuleNum.ExtTypeBNum,
            extTypeBImp = recv.ModuleNum.ExtTypeBImp,
            extTypeCNum = recv.ModuleNum.ExtTypeCNum,
            extTypeCImp = recv.ModuleNum.ExtTypeCImp,
            laserDetNum = recv.ModuleNum.LaserDetNum,
            laserDetImp = recv.ModuleNum.LaserDetImp,
            res = recv.ModuleNum.Res,
        };

        // The health block copies the starting and full HP and the damage for each of bullet, golf
        // and impact hits.
        cfgtab.healthCalc = new HealthCalc()
        {
            healthPointStart = recv.HealthCalc.HealthPointStart,
            healthPointFull = recv.HealthCalc.HealthPointFull,
            bulletHurt = recv.HealthCalc.BulletHurt,
            golfHurt = recv.HealthCalc.GolfHurt,
            impactHurt = recv.HealthCalc.ImpactHurt,
        };

        // The scalar power limits are written straight into the existing gameLimit; only its
        // arrays below are newly allocated.
        cfgtab.gameLimit.powerThreshold = recv.GameLimit.PowerThreshold;
        cfgtab.gameLimit.powerBuffer1 = recv.GameLimit.PowerBuffer1;
        cfgtab.gameLimit.powerBuffer2 = recv.GameLimit.PowerBuffer2;
        cfgtab.gameLimit.powerMaxhurt = recv.GameLimit.PowerMaxhurt;
        // Each table is sized from the count the server sent, so the robot gets exactly as many
        // entries as arrived. For example, PowerHurtTabCount 3 gives a three-byte array filled
        // from PowerHurtTabs[0..2], and a count of 0 gives an empty array. The source list must
        // hold at least that many entries.
        int tabcount = recv.GameLimit.PowerHurtTabCount;
        cfgtab.gameLimit.powerHurtTab = new byte[tabcount];
        for (int i = 0; i < tabcount; ++i)
        {
            cfgtab.gameLimit.powerHurtTab[i] = recv.GameLimit.PowerHurtTabs[i];
        }
        // Each shooter limit carries its own hurt table with its own count, so the inner array
        // length can differ from one shooter to the next. The source ShooterSqdHurtTab is copied
        // into shooterSpdHurtTab.
        int shooterlimitcount = recv.GameLimit.ShooterLimitsCount;
        cfgtab.gameLimit.shooterLimits = new ShooterLimit[shooterlimitcount];
        for (int i = 0; i < shooterlimitcount; ++i)
        {
            cfgtab.gameLimit.shooterLimits[i].shooterSpdThreshold = recv.GameLimit.ShooterLimits[i].ShooterSpdThreshold;
            cfgtab.gameLimit.shooterLimits[i].shooterSpdMaxHurt = recv.GameLimit.ShooterLimits[i].ShooterSpdMaxHurt;
            int shootertabcount = recv.GameLimit.ShooterLimits[i].ShooterSqdHurtTabCount;
            cfgtab.gameLimit.shooterLimits[i].shooterSpdHurtTab = new byte[shootertabcount];
            for (int j = 0; j < shootertabcount; ++j)
            {
                cfgtab.gameLimit.shooterLimits[i].shooterSpdHurtTab[j] = recv.GameLimit.ShooterLimits[i].ShooterSqdHurtTab[j];
            }
        }
        // Heat limits add a cooldown frequency and step to the threshold and max-hurt pair, and
        // each one has its own hurt table sized by its HeatHurtTabCount.
        int heatlimitcount = recv.GameLimit.HeatLimitsCount;
        cfgtab.gameLimit.heatLimits = new HeatLimit[heatlimitcount];
        for (int i = 0; i < heatlimitcount; ++i)
        {
            cfgtab.gameLimit.heatLimits[i].heatSpdThreshold = recv.GameLimit.HeatLimits[i].HeatSpdThreshold;
            cfgtab.gameLimit.heatLimits[i].heatSpdMaxHurt = recv.GameLimit.HeatLimits[i].HeatSpdMaxHurt;
            cfgtab.gameLimit.heatLimits[i].heatCDFreq = recv.GameLimit.HeatLimits[i].HeatCdFreq;
            cfgtab.gameLimit.heatLimits[i].heatCDStep = recv.GameLimit.HeatLimits[i].HeatCdStep;
            int heattabcount = recv.GameLimit.HeatLimits[i].HeatHurtTabCount;
            cfgtab.gameLimit.heatLimits[i].heatHurtTab = new byte[heattabcount];
            for (int j = 0; j < heattabcount; ++j)
            {
                cfgtab.gameLimit.heatLimits[i].heatHurtTab[j] = recv.GameLimit.HeatLimits[i].HeatHurtTab[j];
            }
        }
        // The number of entries comes from ShooterFreqLimitCount, while the entries themselves are
        // read from FreqLimits.
        int freqlimitcount = recv.GameLimit.ShooterFreqLimitCount;
        cfgtab.gameLimit.freqLimits = new ShooterFreqLimit[freqlimitcount];
        for (int i = 0; i < freqlimitcount; ++i)
        {
            cfgtab.gameLimit.freqLimits[i].shooterFreqThreshold = recv.GameLimit.FreqLimits[i].ShooterFreqThreshold;
            cfgtab.gameLimit.freqLimits[i].shooterFreqMaxHurt = recv.GameLimit.FreqLimits[i].ShooterFreqMaxHurt;
            int freqtabcount = recv.GameLimit.FreqLimits[i].ShooterFreqHurtTabCount;
            cfgtab.gameLimit.freqLimits[i].shooterFreqHurtTab = new byte[freqtabcount];
            for (int j = 0; j < freqtabcount; ++j)
            {
                cfgtab.gameLimit.freqLimits[i].shooterFreqHurtTab[j] = recv.GameLimit.FreqLimits[i].ShooterFreqHurtTab[j];
            }
        }
        // Each armor entry carries three pressure values: trigger, bullet maximum and golf
        // minimum.
        int armorparacount = recv.ArmorData.ArmorParaDataCount;
        cfgtab.armorData.armorParaData = new ArmorParaConfigItem[armorparacount];
        for (int i = 0; i < armorparacount; ++i)
        {
            cfgtab.armorData.armorParaData[i].tigger_press = recv.ArmorData.ArmorParaDatas[i].TiggerPress;
            cfgtab.armorData.armorParaData[i].bullent_max_press = recv.ArmorData.ArmorParaDatas[i].BulletMaxPress;
            cfgtab.armorData.armorParaData[i].golf_min_press = recv.ArmorData.ArmorParaDatas[i].GolfMinPress;
        }
        // The table goes to the robot with the header's ackType, module type 1 and module id 0.
        AdapterSvrMgr.Instance.SendS0RobotProto(this, S0ProtoDef.ConfigTabAck, cfgtab, SendProtoType.esp_To_Client, DecoderSelecType.V1_Decoder, nheader.ackType, 1, 0);

        Logger.LogInfo(string.Format("[LOGIN][V1] RobotConfigTabACK tid:{0} team:{1}", m_data.m_login_req.tid, m_data.m_login_req.teamid));
        // The send time is stored before LogRobotLoginInfo is called, so that call runs with this
        // config time already recorded.
        m_last_login_info_dic["send_robot_last_cfg"] = DateTime.Now;
        LogRobotLoginInfo();
    }

    /// <summary>
    /// V1协议， 所有机器人的数据
    /// </summary>
    void S1_RobotsDataSync(object header, object body)
    {
        // The header must be an S1ProtoHeader, because its ackType is passed on when the sync is
        // sent.
        S1ProtoHeader nheader = header as S1ProtoHeader;
        S1BattleProto2022RobotsDataSync recv = new S1BattleProto2022RobotsDataSync();
        recv.UnPack(nheader, body as ByteBuffer);
        robots_data_sync req = new robots_data_sync();
        // The nested robot object has to exist before any of its fields are assigned below.
        req.robot = new robot_data_sync();
        // These casts narrow the server values. Under C#'s default unchecked conversion,
        // out-of-range values wrap instead of failing: a TimeRemain of 70000 becomes 4464 as a
        // ushort, and a CurHp of 300 becomes 44 as a byte.
        req.progress = (byte)recv.Progress;
        req.time_remain = (ushort)recv.TimeRemain;
        req.utc = (UInt32)recv.Utc;
        req.robot.curhp = (byte)recv.RobotData.CurHp;
        req.robot.maxhp = (byte)recv.RobotData.MaxHp;
        req.robot.level = (byte)recv.RobotData.Level;
        req.robot.lightEffectMask = recv.RobotData.LightEffectMask;
        // Shooter heat, heat thresholds and current heat cooling are three separate float arrays,
        // each sized by its own count, so their lengths need not match.
        int shooter_heatcount0 = recv.RobotData.ShooterHeatsCount;
        req.robot.shooter_heat = new float[shooter_heatcount0];
        for (int i = 0; i < shooter_heatcount0; ++i)
        {
            req.robot.shooter_heat[i] = recv.RobotData.ShooterHeats[i];
        }
        int shooter_heatthrescount0 = recv.RobotData.ShooterHeatThresCount;
        req.robot.shooterHeatThres = new float[shooter_heatthrescount0];
        for (int i = 0; i < shooter_heatthrescount0; ++i)
        {
            req.robot.shooterHeatThres[i] = recv.RobotData.ShooterHeatThres[i];
        }
        int curHeatCoolCount = recv.RobotData.CurHeatCoolCount;
        req.robot.curHeatCool = new float[curHeatCoolCount];
        for (int i = 0; i < curHeatCoolCount; i++)
        {
            req.robot.curHeatCool[i] = recv.RobotData.CurHeatCool[i];
        }
        // The remaining robot values are copied as they are, with no conversion.
        req.robot.guardstatus = recv.RobotData.IsGuardAlive;
        req.robot.InventedShieldValue = recv.RobotData.InventedShieldValue;
        req.robot.fixpower = recv.RobotData.FixPower;
        req.robot.fixSamllShootSpeed1 = recv.RobotData.FixSamllShootSpeed1;
        req.robot.fixSamllShootSpeed2 = recv.RobotData.FixSamllShootSpeed2;
        req.robot.fixBigShootSpeed = recv.RobotData.FixBigShootSpeed;
        // Unlike most handlers here, this one takes the module type from the message rather than
        // using 1; the module id is still 0.
        AdapterSvrMgr.Instance.SendS0RobotProto(this, S0ProtoDef.RobotDataSyncAck, req, SendProtoType.esp_To_Client, DecoderSelecType.V1_Decoder, nheader.ackType, recv.ModuleType, 0);
    }

    void S1_Env_Heart_Beat_Ack(object header, object body)
    {
        // The server's time value is copied into the robot acknowledgement unchanged.
        S1ProtoHeader nheader = header as S1ProtoHeader;
        Env_Heart_Beat_Ack req = new Env_Heart_Beat_Ack();
        S1BattleProto2022Env_Heart_Beat_Ack recv = new S1BattleProto2022Env_Heart_Beat_Ack();
        recv.UnPack(nheader, body as ByteBuffer);
        req.time = recv.time;

        AdapterSvrMgr.Instance.SendS0RobotProto(this, S0ProtoDef.EnvHeartBeatAck, req, SendProtoType.esp_To_Client, DecoderSelecType.V1_Decoder, nheader.ackType, 1, 0);
    }

    void S1_Energy2019AmorSelfCHeck(object header, object body)
    {
        // The check type is narrowed to a byte before it is sent to the robot.
        S1ProtoHeader nheader = header as S1ProtoHeader;
        energy_armor_self_check req = new energy_armor_self_check();
        S1BattleProto2022Energy2019AmorSelfCHeck recv = new S1BattleProto2022Energy2019AmorSelfCHeck();
        recv.UnPack(nheader, body as ByteBuffer);
        req.checkType = (byte)recv.type;

        AdapterSvrMgr.Instance.SendS0RobotProto(this, S0ProtoDef.Evengy2019AmorSelfCHeck, req, SendProtoType.esp_To_Client, DecoderSelecType.V1_Decoder, nheader.ackType, 1, 0);
    }

    /// <summary>
    /// V1协议， 飞镖发射架的控制信号
    /// </summary>
    void S1_DartEnvLed(object header, object body)
    {
        // The light state is narrowed to a byte, so under unchecked conversion only its low eight
        // bits reach the robot.
        S1ProtoHeader nheader = header as S1ProtoHeader;
        siloctrlleddata req = new siloctrlleddata();
        S1BattleProto2022SiloCtrLedData recv = new S1BattleProto2022SiloCtrLedData();
        recv.UnPack(nheader, body as ByteBuffer);
        req.lightState = (byte)recv.lightState;

        AdapterSvrMgr.Instance.SendS0RobotProto(this, S0ProtoDef.SiloCtrlLed, req, SendProtoType.esp_To_Client, DecoderSelecType.V1_Decoder, nheader.ackType, 1, 0);
    }

    /// <summary>
    /// No header fields are read here: the send passes a literal 1 in the ackType position, and
    /// takes module type and id from the message.
    /// </summary>
    void S1_IOCtrSetRmMotorsCfg(object header, object body)
    {
        IOCtrSetRmMotorsCfg req = new IOCtrSetRmMotorsCfg();
        S1BattleProto2022_IOCtrSetRmMotorsCfg recv = new S1BattleProto2022_IOCtrSetRmMotorsCfg();
        recv.UnPack(header as S1ProtoHeader, body as ByteBuffer);

        // The four arrays are sized by four separate list lengths from the message, and each loop
        // reads the source list up to its own length. A fresh PID object is built for each entry,
        // so every entry of the robot-side array is a separate object.
        req.speed_pid = new speed_mode_pid_t[recv.SpeedPidListLen];
        for (int i = 0; i < recv.SpeedPidListLen; i++)
        {
            speed_mode_pid_t pid = new speed_mode_pid_t();
            pid.kp = recv.SpeedPids[i].kp;
            pid.ki = recv.SpeedPids[i].ki;
            pid.kd = recv.SpeedPids[i].kd;
            pid.max_output = recv.SpeedPids[i].max_output;
            req.speed_pid[i] = pid;
        }

        req.position_pid = new position_mode_pid_t[recv.PositionPidListLen];
        for (int i = 0; i < recv.PositionPidListLen; i++)
        {
            position_mode_pid_t pid = new position_mode_pid_t();
            pid.kp = recv.PositionPids[i].kp;
            pid.ki = recv.PositionPids[i].ki;
            pid.kd = recv.PositionPids[i].kd;
            pid.no_response = recv.PositionPids[i].no_response;
            pid.intergral_limit = recv.PositionPids[i].intergral_limit;
            pid.max_speed = recv.PositionPids[i].max_speed;
            req.position_pid[i] = pid;
        }

        // Transmission ratios are cast explicitly to float as they are copied.
        req.trans_ratio = new float[recv.TransRatioListLen];
        for (int i = 0; i < recv.TransRatioListLen; i++)
        {
            req.trans_ratio[i] =(float)(recv.TransRatios[i]);
        }

        // The status-return flags are copied byte for byte, one entry per motor as listed by the
        // server.
        req.is_status_return = new Byte[recv.IsStatusReturnListLen];
        for (int i = 0; i < recv.IsStatusReturnListLen; i++)
        {
            req.is_status_return[i] = recv.IsStatusReturn[i];
        }

        req.seq = recv.Seq;

        AdapterSvrMgr.Instance.SendS0RobotProto(this, S0ProtoDef.IOCtr_SetRmMotorsCfg, req, SendProtoType.esp_To_Client, DecoderSelecType.V1_Decoder, 1, recv.ModuleType, recv.ModuleId);
    }

    /// <summary>
    /// Loop modes and expected values are sized by two independent counts, LoopModeListLen and len,
    /// so the two arrays can differ in length.
    /// </summary>
    void S1_IOCtrSetRmMotorsVal(object header, object body)
    {
        IOCtrSetRmMotorsMoveVal req = new IOCtrSetRmMotorsMoveVal();
        S1BattleProto2022_IOCtrSetRmMotorsMoveVal recv = new S1BattleProto2022_IOCtrSetRmMotorsMoveVal();
        recv.UnPack(header as S1ProtoHeader, body as ByteBuffer);

        req.loop_mode = new byte[recv.LoopModeListLen];
        req.expect_val = new long[recv.len];

        for (int i = 0; i < recv.LoopModeListLen; i++)
        {
            req.loop_mode[i] = recv.LoopMode[i];
        }
        for (int i = 0; i < recv.len; i++)
        {
            req.expect_val[i] = recv.ExpectVal[i];
        }

        // This send passes 0 in the ackType position, where the motor-config send passes 1.
        AdapterSvrMgr.Instance.SendS0RobotProto(this, S0ProtoDef.IOCtr_SetRmMotorsMoveVal, req, SendProtoType.esp_To_Client, DecoderSelecType.V1_Decoder, 0, recv.ModuleType, recv.ModuleId);
    }

    void S1_IOCtrSetLightsRgbType1(object header, object body)
    {
        // A type 1 light command carries a start index, an LED count and one color, together with
        // a sequence number.
        IOCtrSetLightsRgbType1 req = new IOCtrSetLightsRgbType1();
        S1BattleProto2022_IOCtrSetLightsRgbType1 recv = new S1BattleProto2022_IOCtrSetLightsRgbType1();
        recv.UnPack(header as S1ProtoHeader, body as ByteBuffer);
        req.start_led_index = recv.StartLedIndex;
        req.led_num = recv.LedNum;
        req.color = new LedColor();
        req.color.R = recv.Color.R;
        req.color.G = recv.Color.G;
        req.color.B = recv.Color.B;
        req.seq = recv.seq;

        AdapterSvrMgr.Instance.SendS0RobotProto(this, S0ProtoDef.IOCtr_SetLightsRgbType1, req, SendProtoType.esp_To_Client, DecoderSelecType.V1_Decoder, 0, recv.ModuleType, recv.ModuleId);
    }


    void S1_IOCtrSetLightsRgbType3(object header, object body)
    {
        // A type 3 light command carries only an effect value and a time span, plus the sequence
        // number, and is sent with 1 in the ackType position.
        IOCtrSetLightsRgbType3 req = new IOCtrSetLightsRgbType3();
        S1BattleProto2022_IOCtrSetLightsRgbType3 recv = new S1BattleProto2022_IOCtrSetLightsRgbType3();
        recv.UnPack(header as S1ProtoHeader, body as ByteBuffer);
        req.light_effect = recv.light_effect;
        req.time_span = recv.time_span;
        req.seq = recv.seq;

        AdapterSvrMgr.Instance.SendS0RobotProto(this, S0ProtoDef.IOCtr_SetLightsRgbType3, req, SendProtoType.esp_To_Client, DecoderSelecType.V1_Decoder, 1, recv.ModuleType, recv.ModuleId);
    }

    void S1_IOCtrSetLightsRgbType2(object header, object body)
    {
        // The color list is sized by ListLen, which is separate from LedNum, so the number of
        // colors sent comes from ListLen alone. Each color is copied into a new LedColor.
        IOCtrSetLightsRgbType2 req = new IOCtrSetLightsRgbType2();
        S1BattleProto2022_IOCtrSetLightsRgbType2 recv = new S1BattleProto2022_IOCtrSetLightsRgbType2();
        recv.UnPack(header as S1ProtoHeader, body as ByteBuffer);
        req.start_led_index = recv.StartLedIndex;
        req.led_num = recv.LedNum;
        req.leds_colors = new LedColor[recv.ListLen];
        for (int i = 0; i < recv.ListLen; i++)
        {
            LedColor color = new LedColor();
            S1BattleProto2022_LedColor srcColor = recv.LedsColors[i];
            color.R = srcColor.R;
            color.G = srcColor.G;
            color.B = srcColor.B;
            req.leds_colors[i] = color;
        }
        req.seq = recv.Seq;

        AdapterSvrMgr.Instance.SendS0RobotProto(this, S0ProtoDef.IOCtr_SetLightsRgbType2, req, SendProtoType.esp_To_Client, DecoderSelecType.V1_Decoder, 1, recv.ModuleType, recv.ModuleId);
    }

    void S1_BaseLightingEffect(object header, object body)
    {
        // Only the light color is taken from the message; the send uses a literal module type of
        // 147 and module id 0 rather than values from the message.
        BaseLightingEffect req = new BaseLightingEffect();
        S1BattleProto2022BaseLightingEffect recv = new S1BattleProto2022BaseLightingEffect();
        recv.UnPack(header as S1ProtoHeader, body as ByteBuffer);

        req.LightColor = recv.LightColor;

        AdapterSvrMgr.Instance.SendS0RobotProto(this, S0ProtoDef.BaseLightEffect, req, SendProtoType.esp_To_Client, DecoderSelecType.V1_Decoder, 0, 147, 0);
    }

    void S1_SetFlyCatStatus(object header, object body)
    {
        // The work state is passed through unchanged, with module type 1 and module id 0.
        S1ProtoHeader nheader = header as S1ProtoHeader;
        Safety_SetFlycatStatus req = new Safety_SetFlycatStatus();
        S1BattleProto2022SetFlyCatStatus recv = new S1BattleProto2022SetFlyCatStatus();
        recv.UnPack(nheader, body as ByteBuffer);
        req.work_state = recv.work_state;

        AdapterSvrMgr.Instance.SendS0RobotProto(this, S0ProtoDef.Safety_SetFlycatStatus, req, SendProtoType.esp_To_Client, DecoderSelecType.V1_Decoder, nheader.ackType, 1, 0);
    }

    void S1_SetFlyCatLight(object header, object body)
    {
        // The light code is passed through unchanged, with module type 1 and module id 0.
        S1ProtoHeader nheader = header as S1ProtoHeader;
        SetFlyCatLight req = new SetFlyCatLight();
        S1BattleProto2022SetFlyCatLight recv = new S1BattleProto2022SetFlyCatLight();
        recv.UnPack(nheader, body as ByteBuffer);
        req.lightcode = recv.lightcode;

        AdapterSvrMgr.Instance.SendS0RobotProto(this, S0ProtoDef.SetFlyCatLight, req, SendProtoType.esp_To_Client, DecoderSelecType.V1_Decoder, nheader.ackType, 1, 0);
    }
    void S1_SupplyResetReq(object header, object body)
    {
        // The body is never unpacked: an empty reset request is sent, and only the header's
        // ackType is used.
        S1ProtoHeader nheader = header as S1ProtoHeader;
        SupplyResetReq req = new SupplyResetReq();
        AdapterSvrMgr.Instance.SendS0RobotProto(this, S0ProtoDef.SupplyReset, req, SendProtoType.esp_To_Client, DecoderSelecType.V1_Decoder, nheader.ackType, 1, 0);
    }
    void S1_SupplyRestartReq(object header, object body)
    {
        // As with reset, the body is ignored and an empty restart request is sent.
        S1ProtoHeader nheader = header as S1ProtoHeader;
        SupplyRestartReq req = new SupplyRestartReq();
        AdapterSvrMgr.Instance.SendS0RobotProto(this, S0ProtoDef.SupplyRestart, req, SendProtoType.esp_To_Client, DecoderSelecType.V1_Decoder, nheader.ackType, 1, 0);
    }
    void S1_SupplyFreedReq(object header, object body)
    {
        // The count of boxes to release is copied from the message unchanged.
        S1ProtoHeader nheader = header as S1ProtoHeader;
        SupplyFreedReq req = new SupplyFreedReq();
        S1BattleProto2022SupplyFreedReq recv = new S1BattleProto2022SupplyFreedReq();
        recv.UnPack(nheader, body as ByteBuffer);
        req.boxFreedNum = recv.boxFreedNum;
        AdapterSvrMgr.Instance.SendS0RobotProto(this, S0ProtoDef.SupplyFreedReq, req, SendProtoType.esp_To_Client, DecoderSelecType.V1_Decoder, nheader.ackType, 1, 0);
    }
    void S1_SupplyReloadReq(object header, object body)
    {
        // The reload enable flag is copied from the message unchanged.
        S1ProtoHeader nheader = header as S1ProtoHeader;
        SupplyReloadReq req = new SupplyReloadReq();
        S1BattleProto2022SupplyReloadReq recv = new S1BattleProto2022SupplyReloadReq();
        recv.UnPack(nheader, body as ByteBuffer);
        req.reloadEnable = recv.reloadEnable;
        AdapterSvrMgr.Instance.SendS0RobotProto(this, S0ProtoDef.SupplyReloadReq, req, SendProtoType.esp_To_Client, DecoderSelecType.V1_Decoder, nheader.ackType, 1, 0);
    }

    void S1_SiloCtrDoor(object header, object body)
    {
        // The door command is copied from the message unchanged.
        S1ProtoHeader nheader = header as S1ProtoHeader;
        SiloCtrlDoor req = new SiloCtrlDoor();
        S1BattleProto2022_SiloCtrlDoor recv = new S1BattleProto2022_SiloCtrlDoor();
        recv.UnPack(nheader, body as ByteBuffer);
        req.cmd = recv.cmd;

        AdapterSvrMgr.Instance.SendS0RobotProto(this, S0ProtoDef.SiloDoorCtelCMD, req, SendProtoType.esp_To_Client, DecoderSelecType.V1_Decoder, nheader.ackType, 1, 0);
    }

    //V1 2023 协议
    //前哨站哨兵大装甲板复活请求
    void S1_S1BattleProto2023OutPostArmorResetReq(object header, object body)
    {
        // The command and sequence number are copied, and the module type and id come from the
        // message, so the request is routed to the module the server names.
        S1ProtoHeader nheader = header as S1ProtoHeader;
        OutPostArmorResetReq req = new OutPostArmorResetReq();
        S1BattleProto2023_OutPostArmorResetReq recv = new S1BattleProto2023_OutPostArmorResetReq();
        recv.UnPack(nheader, body as ByteBuffer);
        req.cmd = recv.Cmd;
        req.seq = recv.Seq;

        AdapterSvrMgr.Instance.SendS0RobotProto(this, S0ProtoDef.OutPostArmorResetReq, req, SendProtoType.esp_To_Client, DecoderSelecType.V1_Decoder, nheader.ackType, recv.ModuleType, recv.ModuleId);
    }

    void S0V1_RobotStatusReq(object header, object body)
    {
        // The body is unboxed directly to the robot status structure, so any other body type makes
        // this cast throw.
        pkg_robot_status_t recv = (pkg_robot_status_t)body;
        S1BattleProto2022RobotStatus req = new S1BattleProto2022RobotStatus();
        S1BattleProto2022RobotStatusData RobotStatus = new S1BattleProto2022RobotStatusData();
        // The scalar electrical, power, radio and shooter-angle readings are copied one for one.
        RobotStatus.Hp = recv.status.hp;
        RobotStatus.Voltage = recv.status.voltage;
        RobotStatus.Current = recv.status.current;
        RobotStatus.ChassisPower = recv.status.chassisPower;
        RobotStatus.PowerBuffer = recv.status.powerBuffer;
        RobotStatus.chassisTotalEnergy = recv.status.chassisTotalEnergy;
        RobotStatus.GimbalVoltage = recv.status.gimbalVoltage;
        RobotStatus.GimbalPower = recv.status.gimbalPower;
        RobotStatus.ShooterVoltage = recv.status.shooterVoltage;
        RobotStatus.ShooterPower = recv.status.shooterPower;
        RobotStatus.Rssi = recv.status.rssi;
        RobotStatus.HwId = recv.status.hwID;
        RobotStatus.ShooterPitch = recv.status.shooterPitch;
        RobotStatus.ShooterRoll = recv.status.shooterRoll;
        RobotStatus.ShooterYaw = recv.status.shooterYaw;

        // Every module-state flag is copied by name, and the reserved bytes follow.
        S1BattleProto2022RobotSystemStatus SystemStatus = new S1BattleProto2022RobotSystemStatus();
        system_status_t srcSystemStatus = recv.status.status;
        SystemStatus.power = srcSystemStatus.power;
        SystemStatus.rfid0 = srcSystemStatus.rfid0;
        SystemStatus.rfid1 = srcSystemStatus.rfid1;
        SystemStatus.camera = srcSystemStatus.camera;
        SystemStatus.blood0 = srcSystemStatus.blood0;
        SystemStatus.blood1 = srcSystemStatus.blood1;
        SystemStatus.shooterDetect0 = srcSystemStatus.shooterDetect0;
        SystemStatus.shooterDetect1 = srcSystemStatus.shooterDetect1;
        SystemStatus.shooterDetect2 = srcSystemStatus.shooterDetect2;
        SystemStatus.uwb = srcSystemStatus.uwb;
        SystemStatus.armor0 = srcSystemStatus.armor0;
        SystemStatus.armor1 = srcSystemStatus.armor1;
        SystemStatus.armor2 = srcSystemStatus.armor2;
        SystemStatus.armor3 = srcSystemStatus.armor3;
        SystemStatus.armor4 = srcSystemStatus.armor4;
        SystemStatus.armor5 = srcSystemStatus.armor5;
        SystemStatus.armor6 = srcSystemStatus.armor6;
        SystemStatus.armor7 = srcSystemStatus.armor7;
        SystemStatus.armor8 = srcSystemStatus.armor8;
        SystemStatus.armor9 = srcSystemStatus.armor9;
        SystemStatus.cap = srcSystemStatus.cap;
        SystemStatus.extA0 = srcSystemStatus.extA0;
        SystemStatus.extA1 = srcSystemStatus.extA1;
        SystemStatus.extA2 = srcSystemStatus.extA2;
        SystemStatus.extA3 = srcSystemStatus.extA3;
        SystemStatus.extA4 = srcSystemStatus.extA4;
        SystemStatus.extA5 = srcSystemStatus.extA5;
        SystemStatus.extA6 = srcSystemStatus.extA6;
        SystemStatus.extB0 = srcSystemStatus.extB0;
        SystemStatus.extB1 = srcSystemStatus.extB1;
        SystemStatus.extB2 = srcSystemStatus.extB2;
        SystemStatus.extC0 = srcSystemStatus.extC0;
        SystemStatus.extC1 = srcSystemStatus.extC1;
        SystemStatus.extC2 = srcSystemStatus.extC2;
        // reservedCount is set from the source array length before the loop, and each reserved
        // byte is then appended to ReservedList in order.
        SystemStatus.reservedCount = srcSystemStatus.reserved.Length;
        for (int i = 0; i < SystemStatus.reservedCount; i++)
        {
            SystemStatus.ReservedList.Add(srcSystemStatus.reserved[i]);
        }
        RobotStatus.Status = SystemStatus;

        S1BattleProto2022UwbData Uwb = new S1BattleProto2022UwbData();
        gps_data_t src = recv.status.gps;
        // Position and compass go through CheckFloatRange before they are stored; the anchor mask,
        // wifi flag and reserved fields are copied as they are.
        Uwb.X = CheckFloatRange(src.x);
        Uwb.Y = CheckFloatRange(src.y);
        Uwb.Z = CheckFloatRange(src.z);
        Uwb.Compass = CheckFloatRange(src.compass);
        Uwb.AnchorMask = src.anchor_mask;
        Uwb.WifiEn = src.wifi_en;
        Uwb.Rsv0 = src.rsv0;
        Uwb.Rsv1 = src.rsv1;
        RobotStatus.Uwb = Uwb;


        S1BattleProto2022PowerSwitchState PowerSwitchState = new S1BattleProto2022PowerSwitchState();
        // The power-switch structure is converted to raw bytes and parsed by the S1 message's own
        // UnPack with no header. This only works while the byte layout of the two types matches.
        ByteBuffer powerBuf = new ByteBuffer(ProtoManager.StructToBytes(recv.status.powerState));
        PowerSwitchState.UnPack(null, powerBuf);
        RobotStatus.PowerState = PowerSwitchState;
        RobotStatus.TimeStamp = recv.status.timestamp;
        req.RobotStatusData = RobotStatus;

        // The status report is sent to the server as message id 10050.
        AdapterSvrMgr.Instance.SendS1Proto(this, 10050, req, SendProtoType.esp_To_Server);

        // Each robot status report also triggers one heartbeat request to the server.
        S1ProtoHeartBeatReq HeartReq = new S1ProtoHeartBeatReq();
        AdapterSvrMgr.Instance.SendS1Proto(this, S1ProtoDef.ID_S1ProtoHeartBeatReq, HeartReq, SendProtoType.esp_To_Server);

        // The stored time is updated on every report, so the log line marks a gap of more than two
        // seconds between consecutive reports, not a periodic tick. For example, with reports at
        // 0, 1, 2.5 and 5 seconds: 0 logs a first heartbeat, 1 and 2.5 (gaps of 1 and 1.5) log
        // nothing, and 5 (gap 2.5) logs again.
        DateTime curTime = DateTime.Now;
        if (m_last_login_info_dic.ContainsKey("recv_robot_last_heartbeat"))
        {
            DateTime lastSendTime = m_last_login_info_dic["recv_robot_last_heartbeat"];
            if ((curTime - lastSendTime).TotalSeconds > 2)
            {
                Logger.LogInfo(string.Format("[HeartBeat] recv heart beat! ip_hash:{0} uid:{1} robot:{2}", m_data.m_ip_hash, m_data.m_uid, m_data.m_s0_id));
                m_last_login_info_dic["recv_robot_last_heartbeat"] = curTime;
                LogRobotLoginInfo();
            }
            else
            {
                m_last_login_info_dic["recv_robot_last_heartbeat"] = curTime;
            }
        }
        else
        {
            Logger.LogInfo(string.Format("[HeartBeat] First send heart beat! ip_hash:{0} uid:{1} robot:{2}", m_data.m_ip_hash, m_data.m_uid, m_data.m_s0_id));
            m_last_login_info_dic["recv_robot_last_heartbeat"] = curTime;
            LogRobotLoginInfo();
        }
    }

    void S0V1_RobotWeaponFire(object header, object body)
    {
        // The shot's angles and position go through CheckFloatRange. The shooter id, bullet type,
        // speed, frequency, game shot count and timestamp are copied as they are.
        weapon_fire_event_t recv = (weapon_fire_event_t)body;
        S1BattleProto2022RobotWeaponFire req = new S1BattleProto2022RobotWeaponFire();
        req.shooterID = recv.shooterID;
        req.bullet_type = recv.bullet_type;
        req.speed = recv.speed;
        req.frequency = recv.frequency;
        req.shoot_cnt_game = recv.shoot_cnt_game;
        req.yaw = CheckFloatRange(recv.yaw);
        req.pitch = CheckFloatRange(recv.pitch);
        req.rollAngle = CheckFloatRange(recv.rollAngle);
        req.x = CheckFloatRange(recv.x);
        req.y = CheckFloatRange(recv.y);
        req.z = CheckFloatRange(recv.z);
        req.timeStamp = recv.timeStamp;

        // The shot event is sent to the server as message id 10052.
        AdapterSvrMgr.Instance.SendS1Proto(this, 10052, req, SendProtoType.esp_To_Server);
    }

    void S0V1_RobotHited(object header, object body)
    {
        // Unlike the shot handler, the hit position and plate coordinates are copied without
        // CheckFloatRange.
        on_hit_event_t recv = (on_hit_event_t)body;
        S1BattleProto2022RobotHited req = new S1BattleProto2022RobotHited();
        req.onHitType = recv.onHitType;
        req.armorNumber = recv.armorNumber;
        req.press = recv.press;
        req.x = recv.x;
        req.y = recv.y;
        req.z = recv.z;
        req.timeStamp = recv.timeStamp;
        req.HitPlateX = recv.HitPlateX;
        req.HitPlateY = recv.HitPlateY;

        // The hit event is sent to the server as message id 10053.
        AdapterSvrMgr.Instance.SendS1Proto(this, 10053, req, SendProtoType.esp_To_Server);
    }

    void S0V1_RobotTestDelayDownDataAck(object header, object body)
    {
        // The robot's time, sequence number and wifi time are copied into the latency-test reply.
        TestTimeDelayDownData recv = (TestTimeDelayDownData)body;
        S1BattleProto2022TestTimeDelayDownData req = new S1BattleProto2022TestTimeDelayDownData();
        req.CurTime = recv.curTime;
        req.Seq = recv.seq;
        req.WifiTime = recv.wifiTime;

        for (int i = 0; i < req.DataLen; i++)
        {
            req.Datas.Add(recv.data[i]);
        }
        // The latency-test reply is sent to the server as message id 10062.
        AdapterSvrMgr.Instance.SendS1Proto(this, 10062, req, SendProtoType.esp_To_Server);
    }

    void S0V1_EnvDevDesReq(object header, object body)
    {
        // Only the res field is carried over to the device description request.
        EnvDevicesDescripeReq recv = (EnvDevicesDescripeReq)body;
        S1BattleProto2022EnvDevicesDescripeReq req = new S1BattleProto2022EnvDevicesDescripeReq();
        req.res = recv.res;

        AdapterSvrMgr.Instance.SendS1Proto(this, 10078, req, SendProtoType.esp_To_Server);
    }

    /// <summary>
    /// Unlike the other robot reports, this one also reads the header, cast to ProtoV1Header, to
    /// get the robot id.
    /// </summary>
    void S0V1_Energy2019StateReport(object header, object body)
    {
        ProtoV1Header head = header as ProtoV1Header;
        energy_state_upload_t recv = (energy_state_upload_t)body;
        S1BattleProto2022Energy2019StateReport req = new S1BattleProto2022Energy2019StateReport();

        req.state = recv.state;
        // The five armor states and currents are appended in order 0 to 4, so each list index
        // equals the armor number.
        req.armors_state.Add(recv.armor0_state);
        req.armors_state.Add(recv.armor1_state);
        req.armors_state.Add(recv.armor2_state);
        req.armors_state.Add(recv.armor3_state);
        req.armors_state.Add(recv.armor4_state);

        req.armors_current.Add(recv.armor0_current);
        req.armors_current.Add(recv.armor1_current);
        req.armors_current.Add(recv.armor2_current);
        req.armors_current.Add(recv.armor3_current);
        req.armors_current.Add(recv.armor4_current);

        req.motor_state = recv.motor_state;
        // reserve holds the robot id minus one; id 3 gives 2. Under unchecked conversion, id 0
        // gives 255.
        req.reserve = (byte)(head.robot.id -1);
        req.rotate_deg = recv.rotate_deg;
        req.rotate_speed = recv.rotate_speed;
        req.heartbeat_loss_rate = recv.heartbeat_loss_rate;
        req.motor_current = recv.motor_current;
        req.motor_temperature = recv.motor_temperature;
        req.r_logo_current = recv.r_logo_current;
        req.r_logo_status = recv.r_logo_status;

        // The energy state report is sent to the server as message id 10081.
        AdapterSvrMgr.Instance.SendS1Proto(this, 10081, req, SendProtoType.esp_To_Server);
    }
}
