/*
 * Reports the state of a team's exchange device as a fixed record. The record holds an online
 * flag, arm and RFID error codes, infrared sensor states, motor temperatures against an alert
 * value, motor states and two emergency-stop flags. Pack and UnPack move the fields in one shared
 * order with fixed widths, giving a single 23-byte layout. Values pass through unchanged, and
 * nothing here interprets or checks the codes or temperatures.
 */
using UnityEngine;
using System.ComponentModel;

[Description("兑换站报错内容同步客户端ExchangeProErrorInfoNotify")]
public class S1BattleProto2023ExchangeProErrorInfoNotify : S1ProtoBase
{
    [Description("队伍ID")]
    public byte TeamId;

    /// <summary>
    /// IsOnline has no description. Its byte sits directly after TeamId and before the two-byte arm
    /// code.
    /// </summary>
    public byte IsOnline;
    
    [Description("机械臂报错信息，ServerUi显示 Err+数字")]
    public ushort ArmErrorCode;
    
    [Description("0离线 1在线 2非矿石卡 3矿石已被兑换")]
    public byte RfidErrorCode;
    
    /// <summary>
    /// Only the current state byte is carried. Any timing of how long a state lasts is not done by
    /// this message.
    /// </summary>
    [Description("道具当前正在执行的操作，0代表无；长时间（大于10s）处于某个状态需要报警")]
    public byte RunningState;
    
    [Description("到位红外1")]
    public byte Ir1State;
    
    [Description("到位红外2")]
    public byte Ir2State;
    
    [Description("有矿红外")]
    public byte Ir3State;
    
    [Description("1：到位红外触发，但有矿红外未触发")]
    public byte IrErrorCode;
    
    /// <summary>
    /// The alert value and the three motor temperatures are signed shorts, so readings below zero
    /// survive the round trip. This code does not fix their unit.
    /// </summary>
    [Description("温度阈值")]
    public short TempAlertVal;
    
    [Description("Roll轴电机温度")]
    public short TempRmMotorRoll;
    
    [Description("Pitch轴电机温度")]
    public short TempRmMotorPitch;
    
    [Description("推矿电机温度")]
    public short TempRmMotorPush;

    /// <summary>
    /// MotorRollState and MotorPitchState carry no description. Like MotorPushState, each is one
    /// byte copied unchanged.
    /// </summary>
    public byte MotorRollState;

    public byte MotorPitchState;
    
    [Description("1：可放入矿石状态下，推矿电机未复位")]
    public byte MotorPushState;
    
    [Description("0无紧急停止；1软件紧急停止")]
    public byte IsSoftwareEmergencyState;
    
    [Description("0无紧急停止；1硬件紧急停止")]
    public byte IsHardwareEmergencyState;
    #region 实现

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(TeamId);
        buffer.WriteByte(IsOnline);
        buffer.WriteUShort(ArmErrorCode);
        buffer.WriteByte(RfidErrorCode);
        buffer.WriteByte(RunningState);
        buffer.WriteByte(Ir1State);
        buffer.WriteByte(Ir2State);
        buffer.WriteByte(Ir3State);
        buffer.WriteByte(IrErrorCode);
        buffer.WriteShort(TempAlertVal);
        buffer.WriteShort(TempRmMotorRoll);
        buffer.WriteShort(TempRmMotorPitch);
        buffer.WriteShort(TempRmMotorPush);
        buffer.WriteByte(MotorRollState);
        buffer.WriteByte(MotorPitchState);
        buffer.WriteByte(MotorPushState);
        buffer.WriteByte(IsSoftwareEmergencyState);
        buffer.WriteByte(IsHardwareEmergencyState);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        TeamId = buffer.ReadByte();
        IsOnline = buffer.ReadByte();
        ArmErrorCode = buffer.ReadUShort();
        RfidErrorCode = buffer.ReadByte();
        RunningState = buffer.ReadByte();
        Ir1State = buffer.ReadByte();
        Ir2State = buffer.ReadByte();
        Ir3State = buffer.ReadByte();
        IrErrorCode = buffer.ReadByte();
        TempAlertVal = buffer.ReadShort();
        TempRmMotorRoll = buffer.ReadShort();
        TempRmMotorPitch = buffer.ReadShort();
        TempRmMotorPush = buffer.ReadShort();
        MotorRollState = buffer.ReadByte();
        MotorPitchState = buffer.ReadByte();
        MotorPushState = buffer.ReadByte();
        IsSoftwareEmergencyState = buffer.ReadByte();
        IsHardwareEmergencyState = buffer.ReadByte();
        return this;
    }

    public override int GetSize()
    {
        // 2 + 2 + 6 + 8 + 5: two leading bytes, the ushort arm code, six status bytes, four shorts
        // and five trailing bytes.
        return 23;
    }
    #endregion
}
