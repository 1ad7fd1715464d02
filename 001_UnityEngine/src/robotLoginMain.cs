/*
 * Defines fixed-layout message bodies for robot login, initial configuration and a few robot
 * payloads, plus login result codes 0 to 4. With Pack = 1, each class marshals its fields in
 * declared order with no padding.
 */
using System.Runtime.InteropServices;
using Jalrenor.Network;
using Jalrenor.AMain;

public class RobotLoginResult
{
    public const int LOGIN_OK = 0;
    public const int LOGIN_ALREADY_EXISTS = 1;
    public const int LOGIN_PERMISSION_DENIED = 2;
    public const int LOGIN_TYPE_ERROR = 3;
    public const int LOGIN_ALREADY_EXISTS_WITH_SAME_IP = 4;
}
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class RobotLoginReq
{
    public uint robotIdentifier;
    public uint robot_version;
}
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class RobotLoginAck
{
    public uint result;
}
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class RobotInitCfgTabReq
{
    public byte ext_17mm_speed;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
    public byte[] res;
}
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class student_custom
{
    public float data_0;
    public float data_1;
    public float data_2;
    public byte mask;
}
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class HP_change_event_t
{
    /// <summary>
    /// This field is private but still marshaled. id is its low nibble and type its high nibble, so
    /// 0x3A reads as id 10 and type 3.
    /// </summary>
    private byte innerData;
    public ushort hp;
    public float overflow;
    public uint cpuid;
    public byte id
    {
        get
        {
            return (byte)((int)this.innerData & 15);
        }
        set
        {
            this.innerData = (byte)((int)this.innerData & 240 | (int)value & 15);
        }
    }
    public byte type
    {
        get
        {
            return (byte)(this.innerData >> 4);
        }
        set
        {
            // The cast to byte drops bits above the nibble, so type 17 is stored as 1. The & 15
            // keeps id as it was.
            this.innerData = (byte)((int)this.innerData & 15 | (int)value << 4);
        }
    }
}
