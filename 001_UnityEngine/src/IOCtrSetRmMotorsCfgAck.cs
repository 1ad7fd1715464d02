/*
 * Five-byte packed acknowledgement: an error byte, then a uint sequence value.
 */
using System.Runtime.InteropServices;

/// <summary>
///  0x0107 
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct IOCtrSetRmMotorsCfgAck
{
    public byte err_code;
    public uint seq_ack;
};
