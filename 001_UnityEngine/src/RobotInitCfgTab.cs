/*
 * Packed config table: a uint magic, version and color bytes, then MoudleNum, HealthCalc,
 * GameLimit and RobotArmorConfigData records nested inline in that order.
 */
using System.Runtime.InteropServices;
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
public struct RobotInitCfgTab
{
    public uint magic;
    public byte robotConfigVersion;
    public byte color;
    public MoudleNum moudleNum;
    public HealthCalc healthCalc;
    public GameLimit gameLimit;
    public RobotArmorConfigData armorData;
}
