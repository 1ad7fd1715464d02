/*
 * Packed ten-byte RFID message: s0id, flag, type and area bytes, followed by six separate bytes,
 * data0 through data5, at offsets 4 to 9.
 */
using System.Runtime.InteropServices;
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
public struct RFIDNotify
{
    public byte s0id;
    public byte flag;
    public byte type;
    public byte area;
    public byte data0;
    public byte data1;
    public byte data2;
    public byte data3;
    public byte data4;
    public byte data5;
}
