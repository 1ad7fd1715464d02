/*
 * One-byte acknowledgement of a door set request, carrying is_accept.
 */
using System.Runtime.InteropServices;
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
public struct MotoDoorSetAck
{
    public byte is_accept;
}
