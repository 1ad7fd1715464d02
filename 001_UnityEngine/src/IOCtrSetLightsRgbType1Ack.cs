/*
 * Three identically laid-out five-byte acknowledgements, one per light-setting type, each an error
 * byte followed directly by a uint with no padding between them.
 */
using System.Runtime.InteropServices;

/// <summary>
///  0x0105 
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct IOCtrSetLightsRgbType1Ack
{
    public byte err_code;
    public uint seq_ack;
};
/// <summary>
///  0x0105 
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct IOCtrSetLightsRgbType2Ack
{
    public byte err_code;
    public uint seq_ack;
};
/// <summary>
///  0x0105 
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct IOCtrSetLightsRgbType3Ack
{
    public byte err_code;
    public uint seq_ack;
};
