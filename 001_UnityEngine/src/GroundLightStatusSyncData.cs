/*
 * Packed record of exactly ten status bytes in one fixed array.
 */
using System.Runtime.InteropServices;

// 0x0403 地龙灯状态推送   30000
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct GroundLightStatusSyncData
{
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
    public byte[] groundLightStatus;
}
