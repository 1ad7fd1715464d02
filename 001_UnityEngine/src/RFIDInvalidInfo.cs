/*
 * Packed eight-byte entry: an enable byte, a float time at offset 1, then three capture bytes.
 */
using System.Runtime.InteropServices;
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
public struct RFIDInvalidInfo
{
    public byte enable;
    public float time;
    public byte capture0;
    public byte capture1;
    public byte capture2;
}
