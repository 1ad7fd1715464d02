/*
 * Three packed limit records: GameLimit holds four power values and a 12-byte table, then fixed
 * three-entry arrays of ShooterLimit, HeatLimit and ShooterFreqLimit; every embedded array must
 * hold exactly its SizeConst elements for marshalling to succeed.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct GameLimit
{
    public ushort powerThreshold;
    public ushort powerBuffer1;
    public ushort powerBuffer2;
    public ushort powerMaxhurt;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
    public byte[] powerHurtTab;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
    public ShooterLimit[] shooterLimits;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
    public HeatLimit[] heatLimits;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
    public ShooterFreqLimit[] freqLimits;
}

/// <summary>
/// HeatLimit is 19 bytes: two ushorts, 12 table bytes, one byte and one ushort, with no padding
/// before heatCDStep.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct HeatLimit
{
    public ushort heatSpdThreshold;
    public ushort heatSpdMaxHurt;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
    public byte[] heatHurtTab;
    public byte heatCDFreq;
    public ushort heatCDStep;
}

/// <summary>
/// HealthCalc is ten bytes, five ushort values back to back.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct HealthCalc
{
    public ushort healthPointStart;
    public ushort healthPointFull;
    public ushort bulletHurt;
    public ushort golfHurt;
    public ushort impactHurt;
}
