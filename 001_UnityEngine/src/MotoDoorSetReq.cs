/*
 * Two-byte door command: open_door, then door_automode.
 */
using System.Runtime.InteropServices;
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
public struct MotoDoorSetReq
{
    public byte open_door;
    public byte door_automode;
}
