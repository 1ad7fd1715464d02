/*
 * Declares fixed-byte-layout message types for the base and its motors, airplane parking,
 * elevators, flycat, silo, LED colour and an I/O controller. Each type uses StructLayout
 * Sequential with Pack = 1, so it marshals field by field with no padding: declared field order
 * and widths are the byte format, and properties take no space. Most properties split one byte or
 * ushort into flags through ProtoManager's bit helpers. Their two number arguments act here as
 * start bit and bit count, and sibling properties pass ranges that do not overlap. Setters pass
 * the backing field by ref, so every flag in a byte lives only in that one field.
 */
using Jalrenor.AMain;
using Jalrenor.Core;
using Jalrenor.Network;
using DarkTonic.MasterAudio;
using System.Runtime.InteropServices;
using UnityEngine;

/// <summary>
/// Four bytes: two flag bytes and two reserved ones. Because this is a struct, a setter changes
/// only the variable it is called on. A copy read from a property or list element must be assigned
/// back, or the change is lost.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct baseShellStatus
{
    /// <summary>
    /// Bits 0–3 hold base_status and bits 4–6 hold motor one's status, block and online flags. Bit
    /// 7 has no property.
    /// </summary>
    public byte innerdata1;
    /// <summary>
    /// Bits 0–2 hold motor two's flags and bits 4–6 motor three's, both in the order status, block,
    /// online. Bits 3 and 7 have no property.
    /// </summary>
    public byte innerdata2;
    /// <summary>
    /// reserved0 and reserved2 only fill out the four bytes; no property reads them.
    /// </summary>
    public byte reserved0;
    public byte reserved2;
    /// <summary>
    /// Four bits wide, so 0 to 15 are the only values this can carry.
    /// </summary>
    public byte base_status
    {
        get
        {
            // Example: innerdata1 = 0x5B (0101 1011) gives base_status 11 from the low four bits.
            // Bit 4 gives motor one status 1, bit 5 gives block 0 and bit 6 gives online 1.
            return ProtoManager.GetBitValue(this.innerdata1, 0, 4);
        }
        set
        {
            ProtoManager.SetBitValue(ref this.innerdata1, value, 0, 4);
        }
    }
    public byte base_moto_one_status
    {
        get
        {
            return ProtoManager.GetBitValue(this.innerdata1, 4, 1);
        }
        set
        {
            ProtoManager.SetBitValue(ref this.innerdata1, value, 4, 1);
        }
    }
    public byte base_moto_one_block_status
    {
        get
        {
            return ProtoManager.GetBitValue(this.innerdata1, 5, 1);
        }
        set
        {
            ProtoManager.SetBitValue(ref this.innerdata1, value, 5, 1);
        }
    }
    public byte base_moto_one_online_status
    {
        get
        {
            return ProtoManager.GetBitValue(this.innerdata1, 6, 1);
        }
        set
        {
            ProtoManager.SetBitValue(ref this.innerdata1, value, 6, 1);
        }
    }
    /// <summary>
    /// Motor two starts in the second byte, with its three flags at bits 0–2 of innerdata2.
    /// </summary>
    public byte base_moto_two_status
    {
        get
        {
            return ProtoManager.GetBitValue(this.innerdata2, 0, 1);
        }
        set
        {
            ProtoManager.SetBitValue(ref this.innerdata2, value, 0, 1);
        }
    }
    public byte base_moto_two_block_status
    {
        get
        {
            return ProtoManager.GetBitValue(this.innerdata2, 1, 1);
        }
        set
        {
            ProtoManager.SetBitValue(ref this.innerdata2, value, 1, 1);
        }
    }
    public byte base_moto_two_online_status
    {
        get
        {
            return ProtoManager.GetBitValue(this.innerdata2, 2, 1);
        }
        set
        {
            ProtoManager.SetBitValue(ref this.innerdata2, value, 2, 1);
        }
    }
    /// <summary>
    /// Motor three skips bit 3 and uses bits 4–6, the same offsets motor one uses in innerdata1.
    /// </summary>
    public byte base_moto_three_status
    {
        get
        {
            return ProtoManager.GetBitValue(this.innerdata2, 4, 1);
        }
        set
        {
            ProtoManager.SetBitValue(ref this.innerdata2, value, 4, 1);
        }
    }
    public byte base_moto_three_block_status
    {
        get
        {
            return ProtoManager.GetBitValue(this.innerdata2, 5, 1);
        }
        set
        {
            ProtoManager.SetBitValue(ref this.innerdata2, value, 5, 1);
        }
    }
    public byte base_moto_three_online_status
    {
        get
        {
            return ProtoManager.GetBitValue(this.innerdata2, 6, 1);
        }
        set
        {
            ProtoManager.SetBitValue(ref this.innerdata2, value, 6, 1);
        }
    }
}
/// <summary>
/// One four-byte colour value. Unlike LedColor, no property splits it into channels.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class BaseLightingEffect
{
    public uint LightColor;
}
/// <summary>
/// Three bytes: reportPeriod at offsets 0–1 and ackNow at offset 2. Pack = 1 inserts no padding.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class AirplaneParkingAck
{
    public ushort reportPeriod;
    public byte ackNow;
}
/// <summary>
/// A single uint colour, four bytes, with no channel properties.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class AirPlaneParkLed
{
    public uint rgb;
}
/// <summary>
/// A one-byte command that makes up the whole message body.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class AirplaneParkingCalib
{
    public byte calib_cmd;
}
/// <summary>
/// Seven bytes: ctrl, state and energy at offsets 0–2, then color unaligned at offset 3. Without
/// Pack = 1, the default packing would move color to offset 4 and grow the type.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class AirPlaneParkingControl
{
    public byte ctrl;
    public byte state;
    public byte energy;
    public uint color;
}
/// <summary>
/// Fifty-two bytes: three status bytes, two six-int arrays at offsets 3 and 27, then the errorCode
/// byte at offset 51.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class AirplaneParkingStatus
{
    public byte bSystemNormal;
    public byte status;
    public byte ctrlType;
    /// <summary>
    /// ByValArray inlines exactly six ints, so give this array six elements before marshaling; a
    /// shorter array is rejected by the marshaler. The same holds for deltaArr.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
    public int[] initArr;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
    public int[] deltaArr;
    /// <summary>
    /// Private but still marshaled in place. Bits 0–3 are the weight flags and bits 4–5 the wind
    /// flags; bits 6–7 have no property.
    /// </summary>
    private byte errorCode;
    /// <summary>
    /// Example: errorCode 0x12 (0001 0010) reads as weight1 = 1 and wind0 = 1, with every other
    /// flag 0.
    /// </summary>
    public byte weight0
    {
        get
        {
            return ProtoManager.GetBitValue(this.errorCode, 0, 1);
        }
        set
        {
            ProtoManager.SetBitValue(ref this.errorCode, value, 0, 1);
        }
    }
    public byte weight1
    {
        get
        {
            return ProtoManager.GetBitValue(this.errorCode, 1, 1);
        }
        set
        {
            ProtoManager.SetBitValue(ref this.errorCode, value, 1, 1);
        }
    }
    public byte weight2
    {
        get
        {
            return ProtoManager.GetBitValue(this.errorCode, 2, 1);
        }
        set
        {
            ProtoManager.SetBitValue(ref this.errorCode, value, 2, 1);
        }
    }
    public byte weight3
    {
        get
        {
            return ProtoManager.GetBitValue(this.errorCode, 3, 1);
        }
        set
        {
            ProtoManager.SetBitValue(ref this.errorCode, value, 3, 1);
        }
    }
    /// <summary>
    /// The wind flags continue at bit 4, right after the four weight bits.
    /// </summary>
    public byte wind0
    {
        get
        {
            return ProtoManager.GetBitValue(this.errorCode, 4, 1);
        }
        set
        {
            ProtoManager.SetBitValue(ref this.errorCode, value, 4, 1);
        }
    }
    public byte wind1
    {
        get
        {
            return ProtoManager.GetBitValue(this.errorCode, 5, 1);
        }
        set
        {
            ProtoManager.SetBitValue(ref this.errorCode, value, 5, 1);
        }
    }
}
/// <summary>
/// Five bytes: error at offset 0, then state at offset 1 and fail at offset 3, both unaligned
/// because of Pack = 1. Each ushort gives one bit to each elevator index 0 to 8; bits 9–15 have no
/// property.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class ElevatorReport
{
    public byte error;
    /// <summary>
    /// Bit n is read by elevator_n. Example: state 0x0105 sets bits 0, 2 and 8, so elevator_0,
    /// elevator_2 and elevator_8 read 1 and the rest read 0.
    /// </summary>
    public ushort state;
    /// <summary>
    /// fail uses the same bit positions 0–8 as state, and elevatorFail_n reads bit n.
    /// </summary>
    public ushort fail;
    /// <summary>
    /// The UInt16 helpers are used because the nine flags spill past one byte. Index 8 lives in the
    /// high byte of the ushort.
    /// </summary>
    public ushort elevator_0
    {
        get
        {
            return ProtoManager.GetBitValueFromUInt16(this.state, 0, 1);
        }
        set
        {
            ProtoManager.SetBitValueFromUInt16(ref this.state, value, 0, 1);
        }
    }
    public ushort elevator_1
    {
        get
        {
            return ProtoManager.GetBitValueFromUInt16(this.state, 1, 1);
        }
        set
        {
            ProtoManager.SetBitValueFromUInt16(ref this.state, value, 1, 1);
        }
    }
    public ushort elevator_2
    {
        get
        {
            return ProtoManager.GetBitValueFromUInt16(this.state, 2, 1);
        }
        set
        {
            ProtoManager.SetBitValueFromUInt16(ref this.state, value, 2, 1);
        }
    }
    public ushort elevator_3
    {
        get
        {
            return ProtoManager.GetBitValueFromUInt16(this.state, 3, 1);
        }
        set
        {
            ProtoManager.SetBitValueFromUInt16(ref this.state, value, 3, 1);
        }
    }
    public ushort elevator_4
    {
        get
        {
            return ProtoManager.GetBitValueFromUInt16(this.state, 4, 1);
        }
        set
        {
            ProtoManager.SetBitValueFromUInt16(ref this.state, value, 4, 1);
        }
    }
    public ushort elevator_5
    {
        get
        {
            return ProtoManager.GetBitValueFromUInt16(this.state, 5, 1);
        }
        set
        {
            ProtoManager.SetBitValueFromUInt16(ref this.state, value, 5, 1);
        }
    }
    public ushort elevator_6
    {
        get
        {
            return ProtoManager.GetBitValueFromUInt16(this.state, 6, 1);
        }
        set
        {
            ProtoManager.SetBitValueFromUInt16(ref this.state, value, 6, 1);
        }
    }
    public ushort elevator_7
    {
        get
        {
            return ProtoManager.GetBitValueFromUInt16(this.state, 7, 1);
        }
        set
        {
            ProtoManager.SetBitValueFromUInt16(ref this.state, value, 7, 1);
        }
    }
    /// <summary>
    /// The ninth index, and the only one outside the low byte of state.
    /// </summary>
    public ushort elevator_8
    {
        get
        {
            return ProtoManager.GetBitValueFromUInt16(this.state, 8, 1);
        }
        set
        {
            ProtoManager.SetBitValueFromUInt16(ref this.state, value, 8, 1);
        }
    }
    public ushort elevatorFail_0
    {
        get
        {
            return ProtoManager.GetBitValueFromUInt16(this.fail, 0, 1);
        }
        set
        {
            ProtoManager.SetBitValueFromUInt16(ref this.fail, value, 0, 1);
        }
    }
    public ushort elevatorFail_1
    {
        get
        {
            return ProtoManager.GetBitValueFromUInt16(this.fail, 1, 1);
        }
        set
        {
            ProtoManager.SetBitValueFromUInt16(ref this.fail, value, 1, 1);
        }
    }
    public ushort elevatorFail_2
    {
        get
        {
            return ProtoManager.GetBitValueFromUInt16(this.fail, 2, 1);
        }
        set
        {
            ProtoManager.SetBitValueFromUInt16(ref this.fail, value, 2, 1);
        }
    }
    public ushort elevatorFail_3
    {
        get
        {
            return ProtoManager.GetBitValueFromUInt16(this.fail, 3, 1);
        }
        set
        {
            ProtoManager.SetBitValueFromUInt16(ref this.fail, value, 3, 1);
        }
    }
    public ushort elevatorFail_4
    {
        get
        {
            return ProtoManager.GetBitValueFromUInt16(this.fail, 4, 1);
        }
        set
        {
            ProtoManager.SetBitValueFromUInt16(ref this.fail, value, 4, 1);
        }
    }
    public ushort elevatorFail_5
    {
        get
        {
            return ProtoManager.GetBitValueFromUInt16(this.fail, 5, 1);
        }
        set
        {
            ProtoManager.SetBitValueFromUInt16(ref this.fail, value, 5, 1);
        }
    }
    public ushort elevatorFail_6
    {
        get
        {
            return ProtoManager.GetBitValueFromUInt16(this.fail, 6, 1);
        }
        set
        {
            ProtoManager.SetBitValueFromUInt16(ref this.fail, value, 6, 1);
        }
    }
    public ushort elevatorFail_7
    {
        get
        {
            return ProtoManager.GetBitValueFromUInt16(this.fail, 7, 1);
        }
        set
        {
            ProtoManager.SetBitValueFromUInt16(ref this.fail, value, 7, 1);
        }
    }
    /// <summary>
    /// The last flag in fail. Bits 9–15 stay as they were, since no property here writes them.
    /// </summary>
    public ushort elevatorFail_8
    {
        get
        {
            return ProtoManager.GetBitValueFromUInt16(this.fail, 8, 1);
        }
        set
        {
            ProtoManager.SetBitValueFromUInt16(ref this.fail, value, 8, 1);
        }
    }
}
/// <summary>
/// Two bytes that address one elevator by its index byte, with control as the value for that one.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class ElevatorReq_ControlSingle
{
    public byte index;
    public byte control;
}
/// <summary>
/// Two bytes that set all nine elevators at once through one mask.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class ElevatorReq_ControlAll
{
    /// <summary>
    /// Uses the same bit positions as ElevatorReport.state: bit n is elevator_n for n from 0 to 8.
    /// Example: control 0x01FF sets all nine bits, and 0x0000 clears them all.
    /// </summary>
    public ushort control;
    public ushort elevator_0
    {
        get
        {
            return ProtoManager.GetBitValueFromUInt16(this.control, 0, 1);
        }
        set
        {
            ProtoManager.SetBitValueFromUInt16(ref this.control, value, 0, 1);
        }
    }
    public ushort elevator_1
    {
        get
        {
            return ProtoManager.GetBitValueFromUInt16(this.control, 1, 1);
        }
        set
        {
            ProtoManager.SetBitValueFromUInt16(ref this.control, value, 1, 1);
        }
    }
    public ushort elevator_2
    {
        get
        {
            return ProtoManager.GetBitValueFromUInt16(this.control, 2, 1);
        }
        set
        {
            ProtoManager.SetBitValueFromUInt16(ref this.control, value, 2, 1);
        }
    }
    public ushort elevator_3
    {
        get
        {
            return ProtoManager.GetBitValueFromUInt16(this.control, 3, 1);
        }
        set
        {
            ProtoManager.SetBitValueFromUInt16(ref this.control, value, 3, 1);
        }
    }
    public ushort elevator_4
    {
        get
        {
            return ProtoManager.GetBitValueFromUInt16(this.control, 4, 1);
        }
        set
        {
            ProtoManager.SetBitValueFromUInt16(ref this.control, value, 4, 1);
        }
    }
    public ushort elevator_5
    {
        get
        {
            return ProtoManager.GetBitValueFromUInt16(this.control, 5, 1);
        }
        set
        {
            ProtoManager.SetBitValueFromUInt16(ref this.control, value, 5, 1);
        }
    }
    public ushort elevator_6
    {
        get
        {
            return ProtoManager.GetBitValueFromUInt16(this.control, 6, 1);
        }
        set
        {
            ProtoManager.SetBitValueFromUInt16(ref this.control, value, 6, 1);
        }
    }
    public ushort elevator_7
    {
        get
        {
            return ProtoManager.GetBitValueFromUInt16(this.control, 7, 1);
        }
        set
        {
            ProtoManager.SetBitValueFromUInt16(ref this.control, value, 7, 1);
        }
    }
    public ushort elevator_8
    {
        get
        {
            return ProtoManager.GetBitValueFromUInt16(this.control, 8, 1);
        }
        set
        {
            ProtoManager.SetBitValueFromUInt16(ref this.control, value, 8, 1);
        }
    }
}
/// <summary>
/// Four bytes. Unlike ElevatorReport.state, this uint state has no per-bit properties, so it is
/// read as a whole value.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class ElevatorNotify
{
    public uint state;
}
/// <summary>
/// A single command byte and nothing else.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class FlycatControlReq
{
    public byte cmd;
}
/// <summary>
/// Four one-byte fields, so the declared order error, ctrlType, state, battery is the byte order at
/// offsets 0 to 3.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class FlycatReport
{
    public byte error;
    public byte ctrlType;
    public byte state;
    public byte battery;
}
/// <summary>
/// LiftAck and FlycatAck share the same one-byte layout.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class LiftAck
{
    public byte state;
}
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class FlycatAck
{
    public byte state;
}
/// <summary>
/// SetFlyCatLightAck has the same single-uint layout, so recved_lightcode can be compared directly
/// with the lightcode that was sent.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class SetFlyCatLight
{
    public uint lightcode;
}
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class SetFlyCatLightAck
{
    public uint recved_lightcode;
}
/// <summary>
/// Ten bytes: two uints at offsets 0 and 4, then the spare bytes reserve1 and reserv2 at offsets 8
/// and 9.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class SupplyBulletData
{
    public uint red_bullet;
    public uint blue_bullet;
    public byte reserve1;
    public byte reserv2;
}
/// <summary>
/// A single door command byte.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class SiloCtrlDoor
{
    public byte cmd;
}
/// <summary>
/// Thirty bytes in all. The three status bytes are followed by thirteen one-byte error flags at
/// offsets 3–15, unix_time_stamp at 16, packet_loss_rate at 24, the two shorts at 25 and 27, and
/// motor_temperature at 29.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class SiloStatus
{
    public byte door_status;
    public byte floor_status;
    public byte errorcode;
    // Fields after here: read by the robot adapter (004), which uses a newer protocol; their order and widths are chosen.
    public byte error_base_board_sensor;
    public byte error_brake_const_no;
    public byte error_brake_const_yes;
    public byte error_emergency_stop;
    public byte error_facing_obstacle;
    public byte error_gate_sensor_both;
    public byte error_gate_sensor_down;
    public byte error_gate_sensor_up;
    public byte error_motor_broken;
    public byte error_motor_overheat;
    public byte error_close_timeout;
    public byte error_open_timeout;
    public byte error_ntp_unconnected;
    /// <summary>
    /// Eight bytes at offset 16. Marshaling is purely positional, so adding or removing any flag
    /// byte above moves this field and every field after it.
    /// </summary>
    public ulong unix_time_stamp;
    public byte packet_loss_rate;
    /// <summary>
    /// Signed 16-bit values at odd offsets 25 and 27, with no padding between them.
    /// </summary>
    public short motor_output_momentum;
    public short motor_speed;
    public byte motor_temperature;
}
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class FaSheJiaStatus
{
    public byte connectstatus;
}
/// <summary>
/// Two bytes holding a 16-bit colour: red in bits 11–15, green in bits 5–10 and blue in bits 0–4. R
/// and B therefore range over 0–31 and G over 0–63. As a struct, a changed copy must be assigned
/// back.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct LedColor
{
    public ushort inner_rgb;
    public ushort R
    {
        get
        {
            // Example: inner_rgb 0xF800 sets only the top five bits, so R reads 31 and G and B
            // read 0. 0x07E0 gives G 63 alone, and 0x001F gives B 31 alone.
            return ProtoManager.GetBitValueFromUInt16(this.inner_rgb, 11, 5);
        }
        set
        {
            ProtoManager.SetBitValueFromUInt16(ref this.inner_rgb, value, 11, 5);
        }
    }
    public ushort G
    {
        get
        {
            return ProtoManager.GetBitValueFromUInt16(this.inner_rgb, 5, 6);
        }
        set
        {
            ProtoManager.SetBitValueFromUInt16(ref this.inner_rgb, value, 5, 6);
        }
    }
    public ushort B
    {
        get
        {
            return ProtoManager.GetBitValueFromUInt16(this.inner_rgb, 0, 5);
        }
        set
        {
            ProtoManager.SetBitValueFromUInt16(ref this.inner_rgb, value, 0, 5);
        }
    }
}
/// <summary>
/// Two bytes: lurk_code and the spare byte res.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class LURK_MODE_SET
{
    public byte lurk_code;
    public byte res;
}
/// <summary>
/// Seventeen bytes: eight ushort output values at offsets 0–15, then the DP1 output mask at offset
/// 16.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct IOCtrSetVal
{
    /// <summary>
    /// A new or default IOCtrSetVal leaves this array null, while the layout declares exactly eight
    /// elements. Assign a ushort[8] before the struct is marshaled.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
    public ushort[] DP2_OutPutVar;
    /// <summary>
    /// Bit n of this mask is DP1_OutPutn, for n from 0 to 7.
    /// </summary>
    public byte DP1_OutPutMask;
    public byte DP1_OutPut0
    {
        get
        {
            // Example: DP1_OutPutMask 0x81 makes DP1_OutPut0 and DP1_OutPut7 read 1 and the other
            // six read 0.
            return ProtoManager.GetBitValue(this.DP1_OutPutMask, 0, 1);
        }
        set
        {
            ProtoManager.SetBitValue(ref this.DP1_OutPutMask, value, 0, 1);
        }
    }
    public byte DP1_OutPut1
    {
        get
        {
            return ProtoManager.GetBitValue(this.DP1_OutPutMask, 1, 1);
        }
        set
        {
            ProtoManager.SetBitValue(ref this.DP1_OutPutMask, value, 1, 1);
        }
    }
    public byte DP1_OutPut2
    {
        get
        {
            return ProtoManager.GetBitValue(this.DP1_OutPutMask, 2, 1);
        }
        set
        {
            ProtoManager.SetBitValue(ref this.DP1_OutPutMask, value, 2, 1);
        }
    }
    public byte DP1_OutPut3
    {
        get
        {
            return ProtoManager.GetBitValue(this.DP1_OutPutMask, 3, 1);
        }
        set
        {
            ProtoManager.SetBitValue(ref this.DP1_OutPutMask, value, 3, 1);
        }
    }
    public byte DP1_OutPut4
    {
        get
        {
            return ProtoManager.GetBitValue(this.DP1_OutPutMask, 4, 1);
        }
        set
        {
            ProtoManager.SetBitValue(ref this.DP1_OutPutMask, value, 4, 1);
        }
    }
    public byte DP1_OutPut5
    {
        get
        {
            return ProtoManager.GetBitValue(this.DP1_OutPutMask, 5, 1);
        }
        set
        {
            ProtoManager.SetBitValue(ref this.DP1_OutPutMask, value, 5, 1);
        }
    }
    public byte DP1_OutPut6
    {
        get
        {
            return ProtoManager.GetBitValue(this.DP1_OutPutMask, 6, 1);
        }
        set
        {
            ProtoManager.SetBitValue(ref this.DP1_OutPutMask, value, 6, 1);
        }
    }
    public byte DP1_OutPut7
    {
        get
        {
            return ProtoManager.GetBitValue(this.DP1_OutPutMask, 7, 1);
        }
        set
        {
            ProtoManager.SetBitValue(ref this.DP1_OutPutMask, value, 7, 1);
        }
    }
}
/// <summary>
/// Six bytes in field declaration order: the PWM mask at offset 0, DP2_PWM_frq at 1–2, DP1_IsOutPut
/// at 3, and the DP1 and DP3 trigger masks at 4 and 5. The properties sit after the fields but take
/// no space. As a struct, a modified copy must be stored back.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct IOCtrCfgSet
{
    /// <summary>
    /// Bit 0 is exposed as DP2_OutIsSPI and bits 2, 5, 6 and 7 as DP2_OutIsPWMn, with n equal to
    /// the bit. Bits 1, 3 and 4 have no property, so on a new value they stay zero.
    /// </summary>
    private byte DP2_PWM_CFG_MASK;
    public ushort DP2_PWM_frq;
    /// <summary>
    /// A whole byte with no bit properties, unlike the masks on either side of it.
    /// </summary>
    public byte DP1_IsOutPut;
    /// <summary>
    /// All eight bits of both trigger masks are exposed. Bit n is DP1IO_IsTriggern here and
    /// DP3IO_IsTriggern in the next mask.
    /// </summary>
    private byte DP1_Trigger_CFG_MASK;
    private byte DP3_Trigger_CFG_MASK;
    public byte DP2_OutIsSPI
    {
        get
        {
            return ProtoManager.GetBitValue(this.DP2_PWM_CFG_MASK, 0, 1);
        }
        set
        {
            ProtoManager.SetBitValue(ref this.DP2_PWM_CFG_MASK, value, 0, 1);
        }
    }
    public byte DP2_OutIsPWM2
    {
        get
        {
            return ProtoManager.GetBitValue(this.DP2_PWM_CFG_MASK, 2, 1);
        }
        set
        {
            ProtoManager.SetBitValue(ref this.DP2_PWM_CFG_MASK, value, 2, 1);
        }
    }
    public byte DP2_OutIsPWM5
    {
        get
        {
            return ProtoManager.GetBitValue(this.DP2_PWM_CFG_MASK, 5, 1);
        }
        set
        {
            ProtoManager.SetBitValue(ref this.DP2_PWM_CFG_MASK, value, 5, 1);
        }
    }
    public byte DP2_OutIsPWM6
    {
        get
        {
            return ProtoManager.GetBitValue(this.DP2_PWM_CFG_MASK, 6, 1);
        }
        set
        {
            ProtoManager.SetBitValue(ref this.DP2_PWM_CFG_MASK, value, 6, 1);
        }
    }
    public byte DP2_OutIsPWM7
    {
        get
        {
            return ProtoManager.GetBitValue(this.DP2_PWM_CFG_MASK, 7, 1);
        }
        set
        {
            ProtoManager.SetBitValue(ref this.DP2_PWM_CFG_MASK, value, 7, 1);
        }
    }
    /// <summary>
    /// Example: DP1IO_IsTrigger0 = 1 and DP1IO_IsTrigger4 = 1 on a new value leave
    /// DP1_Trigger_CFG_MASK at 0x11.
    /// </summary>
    public byte DP1IO_IsTrigger0
    {
        get
        {
            return ProtoManager.GetBitValue(this.DP1_Trigger_CFG_MASK, 0, 1);
        }
        set
        {
            ProtoManager.SetBitValue(ref this.DP1_Trigger_CFG_MASK, value, 0, 1);
        }
    }
    public byte DP1IO_IsTrigger1
    {
        get
        {
            return ProtoManager.GetBitValue(this.DP1_Trigger_CFG_MASK, 1, 1);
        }
        set
        {
            ProtoManager.SetBitValue(ref this.DP1_Trigger_CFG_MASK, value, 1, 1);
        }
    }
    public byte DP1IO_IsTrigger2
    {
        get
        {
            return ProtoManager.GetBitValue(this.DP1_Trigger_CFG_MASK, 2, 1);
        }
        set
        {
            ProtoManager.SetBitValue(ref this.DP1_Trigger_CFG_MASK, value, 2, 1);
        }
    }
    public byte DP1IO_IsTrigger3
    {
        get
        {
            return ProtoManager.GetBitValue(this.DP1_Trigger_CFG_MASK, 3, 1);
        }
        set
        {
            ProtoManager.SetBitValue(ref this.DP1_Trigger_CFG_MASK, value, 3, 1);
        }
    }
    public byte DP1IO_IsTrigger4
    {
        get
        {
            return ProtoManager.GetBitValue(this.DP1_Trigger_CFG_MASK, 4, 1);
        }
        set
        {
            ProtoManager.SetBitValue(ref this.DP1_Trigger_CFG_MASK, value, 4, 1);
        }
    }
    public byte DP1IO_IsTrigger5
    {
        get
        {
            return ProtoManager.GetBitValue(this.DP1_Trigger_CFG_MASK, 5, 1);
        }
        set
        {
            ProtoManager.SetBitValue(ref this.DP1_Trigger_CFG_MASK, value, 5, 1);
        }
    }
    public byte DP1IO_IsTrigger6
    {
        get
        {
            return ProtoManager.GetBitValue(this.DP1_Trigger_CFG_MASK, 6, 1);
        }
        set
        {
            ProtoManager.SetBitValue(ref this.DP1_Trigger_CFG_MASK, value, 6, 1);
        }
    }
    public byte DP1IO_IsTrigger7
    {
        get
        {
            return ProtoManager.GetBitValue(this.DP1_Trigger_CFG_MASK, 7, 1);
        }
        set
        {
            ProtoManager.SetBitValue(ref this.DP1_Trigger_CFG_MASK, value, 7, 1);
        }
    }
    public byte DP3IO_IsTrigger0
    {
        get
        {
            return ProtoManager.GetBitValue(this.DP3_Trigger_CFG_MASK, 0, 1);
        }
        set
        {
            ProtoManager.SetBitValue(ref this.DP3_Trigger_CFG_MASK, value, 0, 1);
        }
    }
    public byte DP3IO_IsTrigger1
    {
        get
        {
            return ProtoManager.GetBitValue(this.DP3_Trigger_CFG_MASK, 1, 1);
        }
        set
        {
            ProtoManager.SetBitValue(ref this.DP3_Trigger_CFG_MASK, value, 1, 1);
        }
    }
    public byte DP3IO_IsTrigger2
    {
        get
        {
            return ProtoManager.GetBitValue(this.DP3_Trigger_CFG_MASK, 2, 1);
        }
        set
        {
            ProtoManager.SetBitValue(ref this.DP3_Trigger_CFG_MASK, value, 2, 1);
        }
    }
    public byte DP3IO_IsTrigger3
    {
        get
        {
            return ProtoManager.GetBitValue(this.DP3_Trigger_CFG_MASK, 3, 1);
        }
        set
        {
            ProtoManager.SetBitValue(ref this.DP3_Trigger_CFG_MASK, value, 3, 1);
        }
    }
    public byte DP3IO_IsTrigger4
    {
        get
        {
            return ProtoManager.GetBitValue(this.DP3_Trigger_CFG_MASK, 4, 1);
        }
        set
        {
            ProtoManager.SetBitValue(ref this.DP3_Trigger_CFG_MASK, value, 4, 1);
        }
    }
    public byte DP3IO_IsTrigger5
    {
        get
        {
            return ProtoManager.GetBitValue(this.DP3_Trigger_CFG_MASK, 5, 1);
        }
        set
        {
            ProtoManager.SetBitValue(ref this.DP3_Trigger_CFG_MASK, value, 5, 1);
        }
    }
    public byte DP3IO_IsTrigger6
    {
        get
        {
            return ProtoManager.GetBitValue(this.DP3_Trigger_CFG_MASK, 6, 1);
        }
        set
        {
            ProtoManager.SetBitValue(ref this.DP3_Trigger_CFG_MASK, value, 6, 1);
        }
    }
    public byte DP3IO_IsTrigger7
    {
        get
        {
            return ProtoManager.GetBitValue(this.DP3_Trigger_CFG_MASK, 7, 1);
        }
        set
        {
            ProtoManager.SetBitValue(ref this.DP3_Trigger_CFG_MASK, value, 7, 1);
        }
    }
}
/// <summary>
/// Thirty-eight bytes. The layout runs: DP1 level mask at 0, ADC level mask at 1, eight ADC ushorts
/// at 2–17, PWM mask at 18, eight output ushorts at 19–34, DP2_PWM_frq at 35–36, and error at 37.
/// Every property is getter-only and the masks are private, so their bits change only when the
/// whole struct is filled, for example by unmarshaling bytes into it.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct IOCtrState
{
    private byte DP1_level_mask;
    private byte DP3_ADC_level_mask;
    /// <summary>
    /// Eight ushorts inlined in place. A default struct leaves this null, and unmarshaling
    /// allocates the array; the same holds for DP2_OUT_var.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
    public ushort[] DP3_ADC_var;
    /// <summary>
    /// Unlike in IOCtrCfgSet, all eight bits of this PWM mask are exposed, as DP2_OutIsPWM0 to
    /// DP2_OutIsPWM7 with the suffix equal to the bit.
    /// </summary>
    private byte DP2_PWM_CFG_MASK;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
    public ushort[] DP2_OUT_var;
    public ushort DP2_PWM_frq;
    public byte error;
    public byte DP1_GPIO0
    {
        get
        {
            // Example: DP1_level_mask 0x0C makes DP1_GPIO2 and DP1_GPIO3 read 1 and the other six
            // read 0.
            return ProtoManager.GetBitValue(this.DP1_level_mask, 0, 1);
        }
    }
    public byte DP1_GPIO1
    {
        get
        {
            return ProtoManager.GetBitValue(this.DP1_level_mask, 1, 1);
        }
    }
    public byte DP1_GPIO2
    {
        get
        {
            return ProtoManager.GetBitValue(this.DP1_level_mask, 2, 1);
        }
    }
    public byte DP1_GPIO3
    {
        get
        {
            return ProtoManager.GetBitValue(this.DP1_level_mask, 3, 1);
        }
    }
    public byte DP1_GPIO4
    {
        get
        {
            return ProtoManager.GetBitValue(this.DP1_level_mask, 4, 1);
        }
    }
    public byte DP1_GPIO5
    {
        get
        {
            return ProtoManager.GetBitValue(this.DP1_level_mask, 5, 1);
        }
    }
    public byte DP1_GPIO6
    {
        get
        {
            return ProtoManager.GetBitValue(this.DP1_level_mask, 6, 1);
        }
    }
    public byte DP1_GPIO7
    {
        get
        {
            return ProtoManager.GetBitValue(this.DP1_level_mask, 7, 1);
        }
    }
    /// <summary>
    /// These one-bit levels come from DP3_ADC_level_mask, separate from the 16-bit readings in
    /// DP3_ADC_var. Bit n is DP3_ADC1_INn.
    /// </summary>
    public byte DP3_ADC1_IN0
    {
        get
        {
            return ProtoManager.GetBitValue(this.DP3_ADC_level_mask, 0, 1);
        }
    }
    public byte DP3_ADC1_IN1
    {
        get
        {
            return ProtoManager.GetBitValue(this.DP3_ADC_level_mask, 1, 1);
        }
    }
    public byte DP3_ADC1_IN2
    {
        get
        {
            return ProtoManager.GetBitValue(this.DP3_ADC_level_mask, 2, 1);
        }
    }
    public byte DP3_ADC1_IN3
    {
        get
        {
            return ProtoManager.GetBitValue(this.DP3_ADC_level_mask, 3, 1);
        }
    }
    public byte DP3_ADC1_IN4
    {
        get
        {
            return ProtoManager.GetBitValue(this.DP3_ADC_level_mask, 4, 1);
        }
    }
    public byte DP3_ADC1_IN5
    {
        get
        {
            return ProtoManager.GetBitValue(this.DP3_ADC_level_mask, 5, 1);
        }
    }
    public byte DP3_ADC1_IN6
    {
        get
        {
            return ProtoManager.GetBitValue(this.DP3_ADC_level_mask, 6, 1);
        }
    }
    public byte DP3_ADC1_IN7
    {
        get
        {
            return ProtoManager.GetBitValue(this.DP3_ADC_level_mask, 7, 1);
        }
    }
    /// <summary>
    /// Bit 0 here is read as a PWM flag, while the same bit in IOCtrCfgSet is exposed as
    /// DP2_OutIsSPI.
    /// </summary>
    public byte DP2_OutIsPWM0
    {
        get
        {
            return ProtoManager.GetBitValue(this.DP2_PWM_CFG_MASK, 0, 1);
        }
    }
    public byte DP2_OutIsPWM1
    {
        get
        {
            return ProtoManager.GetBitValue(this.DP2_PWM_CFG_MASK, 1, 1);
        }
    }
    public byte DP2_OutIsPWM2
    {
        get
        {
            return ProtoManager.GetBitValue(this.DP2_PWM_CFG_MASK, 2, 1);
        }
    }
    public byte DP2_OutIsPWM3
    {
        get
        {
            return ProtoManager.GetBitValue(this.DP2_PWM_CFG_MASK, 3, 1);
        }
    }
    public byte DP2_OutIsPWM4
    {
        get
        {
            return ProtoManager.GetBitValue(this.DP2_PWM_CFG_MASK, 4, 1);
        }
    }
    public byte DP2_OutIsPWM5
    {
        get
        {
            return ProtoManager.GetBitValue(this.DP2_PWM_CFG_MASK, 5, 1);
        }
    }
    public byte DP2_OutIsPWM6
    {
        get
        {
            return ProtoManager.GetBitValue(this.DP2_PWM_CFG_MASK, 6, 1);
        }
    }
    public byte DP2_OutIsPWM7
    {
        get
        {
            return ProtoManager.GetBitValue(this.DP2_PWM_CFG_MASK, 7, 1);
        }
    }
}
