/*
 * Packed 97-byte robot base record: userid and three id, type and level bytes, then cpuID and
 * fixHp. After these come 19 floats and two ints covering power, two small-shot groups, a big-shot
 * group, experience and reborn values.
 */
using System.Runtime.InteropServices;
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
public struct RobotBaseDataSync
{
    public ushort userid;
    public byte id;
    public byte type;
    public byte level;
    /// <summary>
    /// Pack=1 puts cpuID at offset 5, so this field and every four-byte field after it is
    /// unaligned.
    /// </summary>
    public uint cpuID;
    public int fixHp;
    public float fixPower;
    public float fixPowerBufferRecoverable;
    public float fixPowerBufferUnrecoverable;
    public float fixSmallSpeed;
    public float fixSmallFreq;
    public float fixSmallHeatEnergy;
    public float fixSmallHeatEnergyCoolRate;
    public float fixSmallSpeed2;
    public float fixSmallFreq2;
    public float fixSmallHeatEnergy2;
    public float fixSmallHeatEnergyCoolRate2;
    public float fixBigSpeed;
    public float fixBigFreq;
    public float fixBigHeatEnergy;
    public float fixBigHeatEnergyCoolRate;
    public float expOffer;
    public float curExpAddRate;
    /// <summary>
    /// The two reborn fields are ints placed among floats. Changing either to float would keep the
    /// size but reinterpret the bits.
    /// </summary>
    public int curRebornCD;
    public float fixExpUpgradeNeed;
    public float fixExpAddRate;
    public int fixRebornCD;
}
