/*
 * Three-byte door push: open, auto-mode and error bytes, in that order.
 */
using System.Runtime.InteropServices;
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
public struct MotoDoorPush
{
    public byte door_is_open;
    public byte door_is_auto;
    public byte error;
}
