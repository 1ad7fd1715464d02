/*
 * Packed eight-byte request: two uint fields with no padding, max_prriod first, then push_prriod.
 */
using System.Runtime.InteropServices;
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
public struct MeasureStartReq
{
    public uint max_prriod;
    public uint push_prriod;
}
