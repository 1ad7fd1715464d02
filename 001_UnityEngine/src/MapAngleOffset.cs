/*
 * Packed four-byte record holding only a float yawOffset.
 */
using System.Runtime.InteropServices;
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
public struct MapAngleOffset
{
    public float yawOffset;
}
