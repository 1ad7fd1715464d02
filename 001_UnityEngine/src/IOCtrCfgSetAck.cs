/*
 * Packed one-byte acknowledgement carrying only an error code.
 */
using System.Runtime.InteropServices;

//0x0303
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct IOCtrCfgSetAck
{
    public byte errCode;
};
