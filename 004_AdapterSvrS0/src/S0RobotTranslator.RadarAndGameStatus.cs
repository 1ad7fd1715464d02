/*
 * Relays match messages between the referee server and one robot connection in both directions.
 * Each S1_ handler builds a robot-side message object, fills it with UnPack from the incoming S1
 * header and body buffer, copies its fields one by one into a new S0 object, and passes it to
 * AdapterSvrMgr.Instance.SendS0RobotProto toward the client. S0V3_RadarRadioStatus goes the other
 * way: it takes an already decoded radio status and sends a copy to the server through
 * SendS1Proto. Handlers write no fields of the class, and each send passes this translator
 * instance along with the message. The trailing send arguments are either the header's ackType
 * with a module type and ID, or fixed values.
 */
using Google.Protobuf;
using NLog;
using System;

namespace AdapterSvrS0;
public partial class S0RobotTranslator {


    /// <summary>
    /// Copies speed and sequence number from the unpacked message. The module type and ID passed to
    /// the send are also read from robot_data, so they only hold the incoming values once UnPack
    /// has run.
    /// </summary>
    void S1_TechCoreSetArmRunSpeed(object header, object body)
    {
        TechCoreSetArmRunSpeed v1_data = new TechCoreSetArmRunSpeed();

        S1BattleProto2022TechCoreSetArmRunSpeed robot_data = new S1BattleProto2022TechCoreSetArmRunSpeed();
        // UnPack gets its arguments through as casts. If header is not an S1ProtoHeader, or body
        // is not a ByteBuffer, it receives null in that position instead of an exception here.
        // Every handler that unpacks this way follows the same rule.
        robot_data.UnPack(header as S1ProtoHeader, body as ByteBuffer);
        v1_data.speed = robot_data.Speed;
        v1_data.seq = robot_data.Seq;

        // The literal 1 sits in the slot that the status handlers further down fill with the
        // header's ackType. This message therefore goes out with 1 whatever the incoming header
        // carries.
        AdapterSvrMgr.Instance.SendS0RobotProto(
            this,
            S0ProtoDef.TechCoreSetArmRunSpeed,
            v1_data,
            SendProtoType.esp_To_Client,
            DecoderSelecType.V1_Decoder, 1, robot_data.ModuleType, robot_data.ModuleID);
    }

    /// <summary>
    /// Only the trigger area setting is copied. Module type 17, module ID 0 and the 0 in the
    /// ackType slot are literals here rather than values taken from the message.
    /// </summary>
    void S1_LaserDetectSetting(object header, object body)
    {
        LaserDetectSetting v1_data = new LaserDetectSetting();

        S1BattleProto2023LaserDetectSetting robot_data = new S1BattleProto2023LaserDetectSetting();
        robot_data.UnPack(header as S1ProtoHeader, body as ByteBuffer);
        v1_data.tiggerSetArea = robot_data.tiggerSetArea;

        AdapterSvrMgr.Instance.SendS0RobotProto(
            this,
            S0ProtoDef.LaserDetectSetting,
            v1_data,
            SendProtoType.esp_To_Client,
            DecoderSelecType.V1_Decoder, 0, 17, 0);
    }

    /// <summary>
    /// Forwards up to four light controls and logs the header and every copied entry through
    /// Logger.LogInfo, tagged with m_data.m_s0_id.
    /// </summary>
    void S1_TechCoreSetLightEffect(object header, object body)
    {
        TechCoreSetLightEffect v1_data = new TechCoreSetLightEffect();
        // The target array has a fixed size of four entries. That caps how many light controls can
        // be forwarded, whatever LightLen says.
        v1_data.light_ctrl = new TechCoreLightEffect[4];

        S1BattleProto2022TechCoreSetLightEffect robot_data = new S1BattleProto2022TechCoreSetLightEffect();
        robot_data.UnPack(header as S1ProtoHeader, body as ByteBuffer);

        // pHeader is used for logging and for the send. If header is not an S1ProtoHeader, pHeader
        // is null and reading ackType throws NullReferenceException before anything is sent.
        S1ProtoHeader pHeader = header as S1ProtoHeader;
        Logger.LogInfo(string.Format("[LightEffect] Robot:{0} ModuleType:{1} ModuleID:{2} AckType:{3} LightLen:{4}",
            m_data.m_s0_id, robot_data.ModuleType, robot_data.ModuleID, pHeader.ackType, robot_data.LightLen));

        // The loop runs to the smaller of LightLen and 4. With LightLen 6, indices 0 to 3 are
        // copied and the extra source entries are ignored. With LightLen 2, only indices 0 and 1
        // are filled, and entries 2 and 3 keep their array default. The source LightCtrls must
        // hold at least that many entries.
        for (int i = 0; i < robot_data.LightLen && i < v1_data.light_ctrl.Length; ++i)
        {
            v1_data.light_ctrl[i].Effect = robot_data.LightCtrls[i].Effect;
            v1_data.light_ctrl[i].Penrod = robot_data.LightCtrls[i].Penrod;
            v1_data.light_ctrl[i].FlowShiftTimeMs = robot_data.LightCtrls[i].FlowShiftTimeMs;
            v1_data.light_ctrl[i].TargetAngel = robot_data.LightCtrls[i].TargetAngel;
            v1_data.light_ctrl[i].BreathTimeMs = robot_data.LightCtrls[i].BreathTimeMs;
            // Color receives a fresh LedColor before its R, G and B channels are written into it.
            v1_data.light_ctrl[i].Color = new LedColor();
            v1_data.light_ctrl[i].Color.R = robot_data.LightCtrls[i].Color.R;
            v1_data.light_ctrl[i].Color.G = robot_data.LightCtrls[i].Color.G;
            v1_data.light_ctrl[i].Color.B = robot_data.LightCtrls[i].Color.B;

            // The log reads back from v1_data after the copy, so each line shows the values that
            // are actually forwarded, not the raw source.
            Logger.LogInfo(string.Format("[LightEffect] Robot:{0} light[{1}] Effect:{2} Penrod:{3} FlowShiftTimeMs:{4} " +
                "TargetAngel:{5} BreathTimeMs:{6} R:{7} G:{8} B:{9}",
                m_data.m_s0_id, i, v1_data.light_ctrl[i].Effect, v1_data.light_ctrl[i].Penrod, v1_data.light_ctrl[i].FlowShiftTimeMs,
                v1_data.light_ctrl[i].TargetAngel, v1_data.light_ctrl[i].BreathTimeMs, v1_data.light_ctrl[i].Color.R,
                v1_data.light_ctrl[i].Color.G, v1_data.light_ctrl[i].Color.B));
        }

        // Unlike the arm speed handlers, this send passes the incoming header's ackType through
        // instead of a literal 1. Module type and ID come from the unpacked message.
        AdapterSvrMgr.Instance.SendS0RobotProto(
            this,
            S0ProtoDef.TechCoreSetLightEffect,
            v1_data,
            SendProtoType.esp_To_Client,
            DecoderSelecType.V1_Decoder, pHeader.ackType, robot_data.ModuleType, robot_data.ModuleID);
    }

    /// <summary>
    /// Only speed is copied here. S1_TechCoreSetArmRunSpeed also forwards a sequence number, but no
    /// seq is set on this message.
    /// </summary>
    void S1_ExchangeProSetArmSpeed(object header, object body)
    {
        ExchangeProSetArmRunSpeed v1_data = new ExchangeProSetArmRunSpeed();

        S1BattleProto2022ExchangeProSetArmRunSpeed robot_data = new S1BattleProto2022ExchangeProSetArmRunSpeed();
        robot_data.UnPack(header as S1ProtoHeader, body as ByteBuffer);
        v1_data.speed = robot_data.Speed;


        AdapterSvrMgr.Instance.SendS0RobotProto(
            this,
            S0ProtoDef.ExchangeProSetArmSpeed,
            v1_data,
            SendProtoType.esp_To_Client,
            DecoderSelecType.V1_Decoder, 1, robot_data.ModuleType, robot_data.ModuleID);
    }

    /// <summary>
    /// Neither header nor body is read. The forwarded energy_test_mode_set holds only the values
    /// its constructor gives it, and the literals 1, 1 and 0 fill the trailing send arguments.
    /// </summary>
    void S1_EnergyTestModeSet(object header, object body)
    {
        energy_test_mode_set v1_data = new energy_test_mode_set();

        AdapterSvrMgr.Instance.SendS0RobotProto(
            this,
            S0ProtoDef.EenrgyTestModeSet,
            v1_data,
            SendProtoType.esp_To_Client,
            DecoderSelecType.V1_Decoder, 1, 1, 0);
    }

    /// <summary>
    /// Copies the command, both reserved fields and the sequence number unchanged. It then sends
    /// with 1 in the ackType slot and the module type and ID from the unpacked message.
    /// </summary>
    void S1_ExchangeProCtrCMD(object header, object body)
    {
        ExchangeProCtrCMD v1_data = new ExchangeProCtrCMD();

        S1BattleProto2022ExchangeProCtrCMD robot_data = new S1BattleProto2022ExchangeProCtrCMD();
        robot_data.UnPack(header as S1ProtoHeader, body as ByteBuffer);
        v1_data.command = robot_data.Command;
        v1_data.reserved1 = robot_data.Reserved1;
        v1_data.reserved2 = robot_data.Reserved2;
        v1_data.seq = robot_data.Seq;

        AdapterSvrMgr.Instance.SendS0RobotProto(
            this,
            S0ProtoDef.SetExchangeProCtrCMD,
            v1_data,
            SendProtoType.esp_To_Client,
            DecoderSelecType.V1_Decoder, 1, robot_data.ModuleType, robot_data.ModuleID);
    }


    /// <summary>
    /// Server-bound path: copies nine radio status fields from an already decoded RadarRadioStatus
    /// into an S1 message and sends it to the server. It is the only send in this class that uses
    /// esp_To_Server.
    /// </summary>
    void S0V3_RadarRadioStatus(object header, object body)
    {
        // body must already be a RadarRadioStatus; the direct cast throws InvalidCastException
        // otherwise. header is not read at all.
        RadarRadioStatus v3_data = (RadarRadioStatus)body;
        S1BattleProto2022RadarRadioStatus v2_data = new S1BattleProto2022RadarRadioStatus();
        v2_data.pushOnOff = v3_data.pushOnOff;
        v2_data.interferenceLevel = v3_data.interferenceLevel;
        v2_data.errorCode = v3_data.errorCode;
        v2_data.lossrate_info = v3_data.lossrate_info;
        v2_data.lossrate_intereference = v3_data.lossrate_intereference;
        v2_data.tx_rate_info = v3_data.tx_rate_info;
        v2_data.rx_rate_info = v3_data.rx_rate_info;
        v2_data.tx_rate_intereference = v3_data.tx_rate_intereference;
        v2_data.rx_rate_intereference = v3_data.rx_rate_intereference;
        // SendS1Proto takes the message number as the literal 10316 rather than a named constant.
        // It gets no decoder selection or module arguments, unlike SendS0RobotProto.
        AdapterSvrMgr.Instance.SendS1Proto(
                this,
                10316,
                v2_data,
                SendProtoType.esp_To_Server);
    }


    /// <summary>
    /// Copies the push switch and interference level from the unpacked control message and forwards
    /// them to the robot.
    /// </summary>
    void S1_RadarRadioCtrl(object header, object body)
    {
        RadarRadioCtrl v3_data = new RadarRadioCtrl();

        S1BattleProto2022RadarRadioCtrl v2_data = new S1BattleProto2022RadarRadioCtrl();
        v2_data.UnPack(header as S1ProtoHeader, body as ByteBuffer);
        v3_data.pushOnOff = v2_data.pushOnOff;
        v3_data.interferenceLevel = v2_data.interferenceLevel;
        // This goes to the console rather than through Logger.LogInfo, which the light effect
        // handler uses, so it is not part of that log output.
        Console.WriteLine(string.Format("radio ctrl: onoff:{0} interferenceLv:{1}", v3_data.pushOnOff, v3_data.interferenceLevel));
        // Module type 32, module ID 0 and the 0 in the ackType slot are literals. They match the
        // send in S1_Server2RadarRadioAllData.
        AdapterSvrMgr.Instance.SendS0RobotProto(
            this,
            S0ProtoDef.RadarRadioCtrl,
            v3_data,
            SendProtoType.esp_To_Client,
            DecoderSelecType.V1_Decoder, 0, 32, 0);
    }

    /// <summary>
    /// Copies a full snapshot of positions, hit points, bullets, resource zone states, buffs, robot
    /// statuses and a key byte array from the unpacked server message into six nested objects of
    /// the outgoing message.
    /// </summary>
    void S1_Server2RadarRadioAllData(object header, object body)
    {
        Server2RadarRadioAllData v1_data = new Server2RadarRadioAllData();
        // The six nested objects are allocated before any field copy, so every assignment below
        // has a target object to write into.
        v1_data.positionInfo = new Server2RadarRadioEnemyPosition();
        v1_data.hpInfo = new Server2RadarRadioEnemyHp();
        v1_data.bulletsInfo = new Server2RadarRadioEnemyBullet();
        v1_data.resourceInfo = new Server2RadarRadioEnemyResource();
        v1_data.buffInfo = new Server2RadarRadioEnemyRobotBuffs();
        v1_data.secretKeyInfo = new Server2RadarRadioSecretKey();

        S1BattleProto2022Server2RadarRadioAllData robot_data = new S1BattleProto2022Server2RadarRadioAllData();
        robot_data.UnPack(header as S1ProtoHeader, body as ByteBuffer);

        // The copies below dereference robot_data.positionInfo, hpInfo, bulletsInfo, resourceInfo,
        // buffInfo and secretKeyInfo. UnPack must have filled all six, or the first access to a
        // missing one throws NullReferenceException.
        v1_data.positionInfo.HeroPosX = robot_data.positionInfo.HeroPosX;
        v1_data.positionInfo.HeroPosY = robot_data.positionInfo.HeroPosY;
        v1_data.positionInfo.EngineerPosX = robot_data.positionInfo.EngineerPosX;
        v1_data.positionInfo.EngineerPosY = robot_data.positionInfo.EngineerPosY;
        v1_data.positionInfo.Infan3PosX = robot_data.positionInfo.Infan3PosX;
        v1_data.positionInfo.Infan3PosY = robot_data.positionInfo.Infan3PosY;
        v1_data.positionInfo.Infan4PosX = robot_data.positionInfo.Infan4PosX;
        v1_data.positionInfo.Infan4PosY = robot_data.positionInfo.Infan4PosY;
        v1_data.positionInfo.UavPosX = robot_data.positionInfo.UavPosX;
        v1_data.positionInfo.UavPosY = robot_data.positionInfo.UavPosY;
        v1_data.positionInfo.SentryPosX = robot_data.positionInfo.SentryPosX;
        v1_data.positionInfo.SentryPosY = robot_data.positionInfo.SentryPosY;

        v1_data.hpInfo.HeroHp = robot_data.hpInfo.HeroHp;
        v1_data.hpInfo.EngineerHp = robot_data.hpInfo.EngineerHp;
        v1_data.hpInfo.Infan3Hp = robot_data.hpInfo.Infan3Hp;
        v1_data.hpInfo.Infan4Hp = robot_data.hpInfo.Infan4Hp;
        v1_data.hpInfo.Rsv0 = robot_data.hpInfo.Rsv0;
        v1_data.hpInfo.SentryHp = robot_data.hpInfo.SentryHp;

        // Bullet counts are copied for five roles. No engineer field appears in this group, unlike
        // the position and hit point groups.
        v1_data.bulletsInfo.HeroBullet = robot_data.bulletsInfo.HeroBullet;
        v1_data.bulletsInfo.Infan3Bullet = robot_data.bulletsInfo.Infan3Bullet;
        v1_data.bulletsInfo.Infan4Bullet = robot_data.bulletsInfo.Infan4Bullet;
        v1_data.bulletsInfo.UavBullet = robot_data.bulletsInfo.UavBullet;
        v1_data.bulletsInfo.SentryBullet = robot_data.bulletsInfo.SentryBullet;

        // Gold totals and the zone, tunnel and upper module status values are copied unchanged,
        // field for field, with no range checks.
        v1_data.resourceInfo.LeftGold = robot_data.resourceInfo.LeftGold;
        v1_data.resourceInfo.TotalGold = robot_data.resourceInfo.TotalGold;
        v1_data.resourceInfo.SupplyAreaStatus = robot_data.resourceInfo.SupplyAreaStatus;
        v1_data.resourceInfo.CentralHighlandStatus = robot_data.resourceInfo.CentralHighlandStatus;
        v1_data.resourceInfo.TrapezoidHighlandStatus = robot_data.resourceInfo.TrapezoidHighlandStatus;
        v1_data.resourceInfo.FortressStatus = robot_data.resourceInfo.FortressStatus;
        v1_data.resourceInfo.OutpostStatus = robot_data.resourceInfo.OutpostStatus;
        v1_data.resourceInfo.BaseBuffStatus = robot_data.resourceInfo.BaseBuffStatus;
        v1_data.resourceInfo.EnemySidePreRampTunnelStatusl = robot_data.resourceInfo.EnemySidePreRampTunnelStatusl;
        v1_data.resourceInfo.EnemySidePostRampTunnelStatus = robot_data.resourceInfo.EnemySidePostRampTunnelStatus;
        v1_data.resourceInfo.OurSidePreRampTunnelStatus = robot_data.resourceInfo.OurSidePreRampTunnelStatus;
        v1_data.resourceInfo.OurSidePostRampTunnelStatus = robot_data.resourceInfo.OurSidePostRampTunnelStatus;

        v1_data.resourceInfo.EnemyHighlandUpperModuleStatus = robot_data.resourceInfo.EnemyHighlandUpperModuleStatus;
        v1_data.resourceInfo.EnemyRampUpperModuleStatus = robot_data.resourceInfo.EnemyRampUpperModuleStatus;
        v1_data.resourceInfo.EnemyRoadUpperModuleStatus = robot_data.resourceInfo.EnemyRoadUpperModuleStatus;

        // Five buff values are copied for each of five roles, Hero, Engineer, Infantry3, Infantry4
        // and Sentry. The sentry form type and one status value per role follow, 31 fields in all.
        v1_data.buffInfo.HeroHealBuff = robot_data.buffInfo.HeroHealBuff;
        v1_data.buffInfo.HeroHeatCoolBuff = robot_data.buffInfo.HeroHeatCoolBuff;
        v1_data.buffInfo.HeroDefenseBuff = robot_data.buffInfo.HeroDefenseBuff;
        v1_data.buffInfo.HeroNegativeDefenseBuff = robot_data.buffInfo.HeroNegativeDefenseBuff;
        v1_data.buffInfo.HeroAttackBuff = robot_data.buffInfo.HeroAttackBuff;
        v1_data.buffInfo.EngineerHealBuff = robot_data.buffInfo.EngineerHealBuff;
        v1_data.buffInfo.EngineerHeatCoolBuff = robot_data.buffInfo.EngineerHeatCoolBuff;
        v1_data.buffInfo.EngineerDefenseBuff = robot_data.buffInfo.EngineerDefenseBuff;
        v1_data.buffInfo.EngineerNegativeDefenseBuff = robot_data.buffInfo.EngineerNegativeDefenseBuff;
        v1_data.buffInfo.EngineerAttackBuff = robot_data.buffInfo.EngineerAttackBuff;
        v1_data.buffInfo.Infantry3HealBuff = robot_data.buffInfo.Infantry3HealBuff;
        v1_data.buffInfo.Infantry3HeatCoolBuff = robot_data.buffInfo.Infantry3HeatCoolBuff;
        v1_data.buffInfo.Infantry3DefenseBuff = robot_data.buffInfo.Infantry3DefenseBuff;
        v1_data.buffInfo.Infantry3NegativeDefenseBuff = robot_data.buffInfo.Infantry3NegativeDefenseBuff;
        v1_data.buffInfo.Infantry3AttackBuff = robot_data.buffInfo.Infantry3AttackBuff;
        v1_data.buffInfo.Infantry4HealBuff = robot_data.buffInfo.Infantry4HealBuff;
        v1_data.buffInfo.Infantry4HeatCoolBuff = robot_data.buffInfo.Infantry4HeatCoolBuff;
        v1_data.buffInfo.Infantry4DefenseBuff = robot_data.buffInfo.Infantry4DefenseBuff;
        v1_data.buffInfo.Infantry4NegativeDefenseBuff = robot_data.buffInfo.Infantry4NegativeDefenseBuff;
        v1_data.buffInfo.Infantry4AttackBuff = robot_data.buffInfo.Infantry4AttackBuff;
        v1_data.buffInfo.SentryHealBuff = robot_data.buffInfo.SentryHealBuff;
        v1_data.buffInfo.SentryHeatCoolBuff = robot_data.buffInfo.SentryHeatCoolBuff;
        v1_data.buffInfo.SentryDefenseBuff = robot_data.buffInfo.SentryDefenseBuff;
        v1_data.buffInfo.SentryNegativeDefenseBuff = robot_data.buffInfo.SentryNegativeDefenseBuff;
        v1_data.buffInfo.SentryAttackBuff = robot_data.buffInfo.SentryAttackBuff;
        v1_data.buffInfo.SentryCurrentFormType = robot_data.buffInfo.SentryCurrentFormType;
        v1_data.buffInfo.HeroRobotStatus = robot_data.buffInfo.HeroRobotStatus;
        v1_data.buffInfo.EngineerRobotStatus = robot_data.buffInfo.EngineerRobotStatus;
        v1_data.buffInfo.Infantry3RobotStatus = robot_data.buffInfo.Infantry3RobotStatus;
        v1_data.buffInfo.Infantry4RobotStatus = robot_data.buffInfo.Infantry4RobotStatus;
        v1_data.buffInfo.SentryRobotStatus = robot_data.buffInfo.SentryRobotStatus;

        // The target array length comes from dataLen, a byte, so it ranges from 0 to 255. With
        // dataLen 0 the array is empty and the loop below does not run.
        byte length = robot_data.secretKeyInfo.dataLen;
        v1_data.secretKeyInfo.SecretKeyASCII = new byte[length];
        // At most six bytes are copied. With dataLen 4, all four bytes are copied. With dataLen
        // 10, a ten-byte array is created, the first six bytes are copied and the last four keep
        // their default value. The source array must hold at least the smaller of 6 and dataLen
        // entries.
        for (int i = 0; i < 6 && i < length; ++i)
        {
            v1_data.secretKeyInfo.SecretKeyASCII[i] = robot_data.secretKeyInfo.SecretKeyASCII[i];
        }

        // Sent with the same literal module type 32 and ID 0 as S1_RadarRadioCtrl, and 0 in the
        // ackType slot.
        AdapterSvrMgr.Instance.SendS0RobotProto(
         this,
         S0ProtoDef.Server2RadarRadioAllData,
         v1_data,
         SendProtoType.esp_To_Client,
         DecoderSelecType.V1_Decoder, 0, 32, 0);
    }


    /// <summary>
    /// Copies position x, y, z, the pitch, roll and yaw angles and the sequence number without
    /// conversion. It sends with 1 in the ackType slot and the module type and ID from the unpacked
    /// message.
    /// </summary>
    void S1_ExchangeProPosition(object header, object body)
    {
        ExchangeProPosition v1_data = new ExchangeProPosition();

        S1BattleProto2022ExchangeProPosition robot_data = new S1BattleProto2022ExchangeProPosition();
        robot_data.UnPack(header as S1ProtoHeader, body as ByteBuffer);
        v1_data.x = robot_data.X;
        v1_data.y = robot_data.Y;
        v1_data.z = robot_data.Z;
        v1_data.pitch = robot_data.Pitch;
        v1_data.roll = robot_data.Roll;
        v1_data.yaw = robot_data.Yaw;
        v1_data.seq = robot_data.Seq;

        AdapterSvrMgr.Instance.SendS0RobotProto(
            this,
            S0ProtoDef.SetExchangeProPosition,
            v1_data,
            SendProtoType.esp_To_Client,
            DecoderSelecType.V1_Decoder, 1, robot_data.ModuleType, robot_data.ModuleID);
    }

    /// <summary>
    /// The status handlers from here to the end of the class all send under S0ProtoDef.ServerToExt
    /// with the header's ackType and literals 1 and 0. They differ in the message object type and
    /// in the command field copied from the source. This one carries game mode, game status and
    /// remaining time.
    /// </summary>
    void S1_StuGameStatus(object header, object body)
    {
        S1BattleProto2022StuGameStatus robot_data = new S1BattleProto2022StuGameStatus();
        StuGameStatus rule_data = new StuGameStatus();

        robot_data.UnPack(header as S1ProtoHeader, body as ByteBuffer);
        rule_data.cmd = robot_data.cmd;
        rule_data.GameMode = robot_data.GameMode;
        rule_data.GameStatus = robot_data.GameStatus;
        rule_data.RemainTime = robot_data.RemainTime;

        // pHeader is read after UnPack and only supplies ackType for the send. A header that is
        // not an S1ProtoHeader makes it null, and the send line then throws.
        S1ProtoHeader pHeader = header as S1ProtoHeader;

        AdapterSvrMgr.Instance.SendS0RobotProto(
            this,
            S0ProtoDef.ServerToExt,
            rule_data,
            SendProtoType.esp_To_Client,
            DecoderSelecType.V1_Decoder, pHeader.ackType, 1, 0);
    }

    /// <summary>
    /// Takes typed parameters, so UnPack receives header and body directly, and pHeader is the same
    /// object as header. Copies CmdID, the exchange and revive values, the remote flag, the form
    /// type and six form time values.
    /// </summary>
    void S1_S1BattleProto2022StuGuardDecisionInfo(S1ProtoHeader header, ByteBuffer body)
    {
        S1BattleProto2022StuGuardDecisionInfo robot_data = new S1BattleProto2022StuGuardDecisionInfo();
        StuGuardDecisionInfo rule_data = new StuGuardDecisionInfo();

        robot_data.UnPack(header, body);
        S1ProtoHeader pHeader = header as S1ProtoHeader;
        rule_data.CmdID = robot_data.CmdID;
        rule_data.ExchangedAvailableBullet = robot_data.ExchangedAvailableBullet;
        rule_data.ExchangedRemoteBulletCount = robot_data.ExchangedRemoteBulletCount;
        rule_data.ExchangedRemoteHealCount = robot_data.ExchangedRemoteHealCount;
        rule_data.CanConfirmFreeRevive = robot_data.CanConfirmFreeRevive;
        rule_data.NowCostForBuyRevive = robot_data.NowCostForBuyRevive;
        rule_data.IsCanRemote = robot_data.IsCanRemote;
        rule_data.LeftQuotaSmallBullet = robot_data.LeftQuotaSmallBullet;
        rule_data.CanBuyRevive = robot_data.CanBuyRevive;
        rule_data.CurrentFormType = robot_data.CurrentFormType;
        rule_data.CanActivateRune = robot_data.CanActivateRune;
        rule_data.IsEnhancedForm = robot_data.IsEnhancedForm;
        rule_data.AttackFormLeftTime = robot_data.AttackFormLeftTime;
        rule_data.DefenseFormLeftTime = robot_data.DefenseFormLeftTime;
        rule_data.MoveFormLeftTime = robot_data.MoveFormLeftTime;
        rule_data.EnhancedAttackFormLeftTime = robot_data.EnhancedAttackFormLeftTime;
        rule_data.EnhancedDefenseFormLeftTime = robot_data.EnhancedDefenseFormLeftTime;
        rule_data.EnhancedMoveFormLeftTime = robot_data.EnhancedMoveFormLeftTime;

        AdapterSvrMgr.Instance.SendS0RobotProto(
            this,
            S0ProtoDef.ServerToExt,
            rule_data,
            SendProtoType.esp_To_Client,
            DecoderSelecType.V1_Decoder, pHeader.ackType, 1, 0);
    }

    /// <summary>
    /// Typed parameters, like the guard handler. It forwards CmdID, the two double debuff flags,
    /// the encrypt level and the key update flag.
    /// </summary>
    void S1_S1BattleProto2022StuRadarDecisionInfo(S1ProtoHeader header, ByteBuffer body)
    {
        S1BattleProto2022StuRadarDecisionInfo robot_data = new S1BattleProto2022StuRadarDecisionInfo();
        StuRadarDecisionInfo rule_data = new StuRadarDecisionInfo();

        robot_data.UnPack(header, body);
        S1ProtoHeader pHeader = header as S1ProtoHeader;
        rule_data.CmdID = robot_data.CmdID;

        rule_data.IsHasChanceDoubleDeBuff = robot_data.IsHasChanceDoubleDeBuff;
        rule_data.IsActivateDoubleDeBuff = robot_data.IsActivateDoubleDeBuff;
        rule_data.EncryptLevel = robot_data.EncryptLevel;
        rule_data.CanUpdateKey = robot_data.CanUpdateKey;

        AdapterSvrMgr.Instance.SendS0RobotProto(
            this,
            S0ProtoDef.ServerToExt,
            rule_data,
            SendProtoType.esp_To_Client,
            DecoderSelecType.V1_Decoder, pHeader.ackType, 1, 0);
    }


    /// <summary>
    /// The source property Winner is written to the lower-case winner field, with no other change.
    /// </summary>
    void S1_GameResult(object header, object body)
    {
        S1BattleProto2022StuGameResult robot_data = new S1BattleProto2022StuGameResult();
        StuGameResult rule_data = new StuGameResult();

        robot_data.UnPack(header as S1ProtoHeader, body as ByteBuffer);
        rule_data.cmd = robot_data.cmd;
        rule_data.winner = robot_data.Winner;

        S1ProtoHeader pHeader = header as S1ProtoHeader;

        AdapterSvrMgr.Instance.SendS0RobotProto(
            this,
            S0ProtoDef.ServerToExt,
            rule_data,
            SendProtoType.esp_To_Client,
            DecoderSelecType.V1_Decoder, pHeader.ackType, 1, 0);
    }

    /// <summary>
    /// Copies seven own-side hit point values, the damage difference, and the enemy outpost and
    /// base hit points unchanged.
    /// </summary>
    void S1_RobotCurrentHP(object header, object body)
    {
        S1BattleProto2022StuRobotCurrentHP robot_data = new S1BattleProto2022StuRobotCurrentHP();
        StuRobotCurrentHP rule_data = new StuRobotCurrentHP();

        robot_data.UnPack(header as S1ProtoHeader, body as ByteBuffer);
        rule_data.cmd = robot_data.cmd;
        rule_data.Hero = robot_data.Hero;
        rule_data.Sapper = robot_data.Sapper;
        rule_data.Infantry_1 = robot_data.Infantry_1;
        rule_data.Infantry_2 = robot_data.Infantry_2;
        rule_data.Guard = robot_data.Guard;
        rule_data.Outpost = robot_data.Outpost;
        rule_data.Base = robot_data.Base;
        rule_data.damage_difference = robot_data.damage_difference;
        rule_data.enemy_outpost_HP = robot_data.enemy_outpost_HP;
        rule_data.enemy_base_HP = robot_data.enemy_base_HP;

        S1ProtoHeader pHeader = header as S1ProtoHeader;

        AdapterSvrMgr.Instance.SendS0RobotProto(
            this,
            S0ProtoDef.ServerToExt,
            rule_data,
            SendProtoType.esp_To_Client,
            DecoderSelecType.V1_Decoder, pHeader.ackType, 1, 0);
    }

    /// <summary>
    /// robot_data is unpacked and copied into rule_data, which is sent under ServerToExt with the
    /// header's ackType and literals 1 and 0.
    /// </summary>
    void S1_StuICRABuffDebuffZoneStatus(object header, object body)
    {
        S1BattleProto2022StuICRABuffDebuffZoneStatus robot_data = new S1BattleProto2022StuICRABuffDebuffZoneStatus();
        StuICRA_Buff_Debuff_Zone_Status rule_data = new StuICRA_Buff_Debuff_Zone_Status();

        robot_data.UnPack(header as S1ProtoHeader, body as ByteBuffer);
        rule_data.cmd = robot_data.cmd;
        rule_data.F1Status = robot_data.F1Status;
        rule_data.F1StatusInfo = robot_data.F1StatusInfo;
        rule_data.F2Status = robot_data.F2Status;
        rule_data.F2StatusInfo = robot_data.F2StatusInfo;
        rule_data.F3Status = robot_data.F3Status;
        rule_data.F3StatusInfo = robot_data.F3StatusInfo;
        rule_data.F4Status = robot_data.F4Status;
        rule_data.F4StatusInfo = robot_data.F4StatusInfo;
        rule_data.F5Status = robot_data.F5Status;
        rule_data.F5StatusInfo = robot_data.F5StatusInfo;
        rule_data.F6Status = robot_data.F6Status;
        rule_data.F6StatusInfo = robot_data.F6StatusInfo;

        S1ProtoHeader pHeader = header as S1ProtoHeader;

        AdapterSvrMgr.Instance.SendS0RobotProto(
            this,
            S0ProtoDef.ServerToExt,
            rule_data,
            SendProtoType.esp_To_Client,
            DecoderSelecType.V1_Decoder, pHeader.ackType, 1, 0);
    }

    /// <summary>
    /// Copies the three numbered add-blood point states, both rune states, the two upland fields,
    /// the last dart hit time and target, and the center, fortress, outpost and base values.
    /// </summary>
    void S1_StuEnvStatus(object header, object body)
    {
        S1BattleProto2022StuEnvStatus robot_data = new S1BattleProto2022StuEnvStatus();
        StuEnvStatus rule_data = new StuEnvStatus();

        robot_data.UnPack(header as S1ProtoHeader, body as ByteBuffer);
        rule_data.cmd = robot_data.cmd;
        rule_data.Num1AddBloodPointStatus = robot_data.Num1AddBloodPointStatus;
        rule_data.Num2AddBloodPointStatus = robot_data.Num2AddBloodPointStatus;
        rule_data.Num3AddBloodPointStatus = robot_data.Num3AddBloodPointStatus;
        rule_data.SmallRuneStatus = robot_data.SmallRuneStatus;
        rule_data.BigRuneStatus = robot_data.BigRuneStatus;
        rule_data.CenterUpland = robot_data.CenterUpland;
        rule_data.Trapezoid = robot_data.Trapezoid;
        rule_data.LastHittedByDartTime = robot_data.LastHittedByDartTime;
        rule_data.LastHittedByDartTarget = robot_data.LastHittedByDartTarget;
        rule_data.CenterPointStatus = robot_data.CenterPointStatus;
        rule_data.Fortress = robot_data.Fortress;
        rule_data.Outpost = robot_data.Outpost;
        rule_data.Base = robot_data.Base;

        S1ProtoHeader pHeader = header as S1ProtoHeader;

        AdapterSvrMgr.Instance.SendS0RobotProto(
            this,
            S0ProtoDef.ServerToExt,
            rule_data,
            SendProtoType.esp_To_Client,
            DecoderSelecType.V1_Decoder, pHeader.ackType, 1, 0);
    }

    /// <summary>
    /// Source names ending in Id are written to target fields ending in ID, such as SupplyEnvId to
    /// SupplyEnvID. The bullet count is copied unchanged.
    /// </summary>
    void S1_StuSupplyStatus(object header, object body)
    {
        S1BattleProto2022StuSupplyStatus robot_data = new S1BattleProto2022StuSupplyStatus();
        StuSupplyStatus rule_data = new StuSupplyStatus();

        robot_data.UnPack(header as S1ProtoHeader, body as ByteBuffer);
        rule_data.cmd = robot_data.Cmd;
        rule_data.SupplyEnvID = robot_data.SupplyEnvId;
        rule_data.SupplyRobotID = robot_data.SupplyRobotId;
        rule_data.SupplyEnvStatus = robot_data.SupplyEnvStatus;
        rule_data.bulletsNum = robot_data.BulletsNum;

        S1ProtoHeader pHeader = header as S1ProtoHeader;

        AdapterSvrMgr.Instance.SendS0RobotProto(
            this,
            S0ProtoDef.ServerToExt,
            rule_data,
            SendProtoType.esp_To_Client,
            DecoderSelecType.V1_Decoder, pHeader.ackType, 1, 0);
    }

    /// <summary>
    /// Forwards the last warning level, the robot it applies to, and the warning count as received.
    /// </summary>
    void S1_StuWarning(object header, object body)
    {
        S1BattleProto2022StuWarning robot_data = new S1BattleProto2022StuWarning();
        StuWarning rule_data = new StuWarning();

        robot_data.UnPack(header as S1ProtoHeader, body as ByteBuffer);
        rule_data.cmd = robot_data.Cmd;
        rule_data.lastWarningLevel = robot_data.LastWarningLevel;
        rule_data.lastWarningRobot = robot_data.LastWarningRobot;
        rule_data.warningCount = robot_data.WarningCount;

        S1ProtoHeader pHeader = header as S1ProtoHeader;

        AdapterSvrMgr.Instance.SendS0RobotProto(
            this,
            S0ProtoDef.ServerToExt,
            rule_data,
            SendProtoType.esp_To_Client,
            DecoderSelecType.V1_Decoder, pHeader.ackType, 1, 0);
    }

    /// <summary>
    /// The command field is named cmdid on both sides here, not cmd. The time, the dart aim, the
    /// last dart hit target and its hit count are copied as is.
    /// </summary>
    void S1_StuMissileRemainingTime(object header, object body)
    {
        S1BattleProto2022StuMissileRemainingTime robot_data = new S1BattleProto2022StuMissileRemainingTime();
        StuMissileRemainingTime rule_data = new StuMissileRemainingTime();
        robot_data.UnPack(header as S1ProtoHeader, body as ByteBuffer);
        rule_data.cmdid = robot_data.Cmdid;
        rule_data.time = robot_data.Time;
        rule_data.own_dart_aim = robot_data.OwnDartAim;
        rule_data.own_last_dart_hit_target = robot_data.OwnLastDartHitTarget;
        rule_data.last_hited_target_hited_count = robot_data.LastHitedTargetHitedCount;

        S1ProtoHeader pHeader = header as S1ProtoHeader;

        AdapterSvrMgr.Instance.SendS0RobotProto(
            this,
            S0ProtoDef.ServerToExt,
            rule_data,
            SendProtoType.esp_To_Client,
            DecoderSelecType.V1_Decoder, pHeader.ackType, 1, 0);
    }


    /// <summary>
    /// Copies the heal, cool, defence, defence debuff and attack values plus the remaining energy
    /// for the robot this connection serves.
    /// </summary>
    void S1_StuRobotBuff(object header, object body)
    {
        S1BattleProto2022StuRobotBuff robot_data = new S1BattleProto2022StuRobotBuff();
        StuRobotBuff rule_data = new StuRobotBuff();
        robot_data.UnPack(header as S1ProtoHeader, body as ByteBuffer);
        rule_data.cmd = robot_data.Cmd;
        rule_data.HealBuff = robot_data.HealBuff;
        rule_data.CoolBuff = robot_data.CoolBuff;
        rule_data.DefenceBuff = robot_data.DefenceBuff;
        rule_data.DefenceDeBuff = robot_data.DefenceDeBuff;
        rule_data.AttackBuff = robot_data.AttackBuff;
        rule_data.RemainingEnergy = robot_data.RemainingEnergy;

        S1ProtoHeader pHeader = header as S1ProtoHeader;

        AdapterSvrMgr.Instance.SendS0RobotProto(
            this,
            S0ProtoDef.ServerToExt,
            rule_data,
            SendProtoType.esp_To_Client,
            DecoderSelecType.V1_Decoder, pHeader.ackType, 1, 0);
    }

    /// <summary>
    /// Copies the aerial status and remaining time. The target uses lower-camel names for the same
    /// fields.
    /// </summary>
    void S1_StuAreialEnergy(object header, object body)
    {
        S1BattleProto2022StuAreialEnergy robot_data = new S1BattleProto2022StuAreialEnergy();
        StuAreialEnergy rule_data = new StuAreialEnergy();

        robot_data.UnPack(header as S1ProtoHeader, body as ByteBuffer);
        rule_data.cmd = robot_data.Cmd;
        rule_data.airePlaneStatus = robot_data.AirePlaneStatus;
        rule_data.remainTime = robot_data.RemainTime;

        S1ProtoHeader pHeader = header as S1ProtoHeader;

        AdapterSvrMgr.Instance.SendS0RobotProto(
            this,
            S0ProtoDef.ServerToExt,
            rule_data,
            SendProtoType.esp_To_Client,
            DecoderSelecType.V1_Decoder, pHeader.ackType, 1, 0);
    }

    /// <summary>
    /// Forwards which armor was hit and the hurt type unchanged.
    /// </summary>
    void S1_StuRobotHurt(object header, object body)
    {
        S1BattleProto2022StuRobotHurt robot_data = new S1BattleProto2022StuRobotHurt();
        StuRobotHurt rule_data = new StuRobotHurt();

        robot_data.UnPack(header as S1ProtoHeader, body as ByteBuffer);
        rule_data.cmd = robot_data.Cmd;
        rule_data.armor = robot_data.Armor;
        rule_data.hurttype = robot_data.Hurttype;

        S1ProtoHeader pHeader = header as S1ProtoHeader;

        AdapterSvrMgr.Instance.SendS0RobotProto(
            this,
            S0ProtoDef.ServerToExt,
            rule_data,
            SendProtoType.esp_To_Client,
            DecoderSelecType.V1_Decoder, pHeader.ackType, 1, 0);
    }

    /// <summary>
    /// Copies the small and big available bullet counts, the remaining coins and the fortress
    /// bullet count. It is the last handler using the shared ServerToExt send pattern.
    /// </summary>
    void S1_StuLeftBullet(object header, object body)
    {
        S1BattleProto2022StuLeftBullet robot_data = new S1BattleProto2022StuLeftBullet();
        StuLeftBullet rule_data = new StuLeftBullet();

        robot_data.UnPack(header as S1ProtoHeader, body as ByteBuffer);
        rule_data.cmd = robot_data.Cmd;
        rule_data.smallAvaliableBulletsNum = robot_data.smallAvaliableBulletsNum;
        rule_data.bigAvaliableBulletsNum = robot_data.bigAvaliableBulletsNum;
        rule_data.leftCoinsNum = robot_data.leftCoinsNum;
        rule_data.fortressBulletsNum = robot_data.fortressBulletsNum;

        S1ProtoHeader pHeader = header as S1ProtoHeader;

        AdapterSvrMgr.Instance.SendS0RobotProto(
            this,
            S0ProtoDef.ServerToExt,
            rule_data,
            SendProtoType.esp_To_Client,
            DecoderSelecType.V1_Decoder, pHeader.ackType, 1, 0);
    }

}
