/*
 * Packed response: a module_propert_t record followed directly by one status byte.
 */
using System.Runtime.InteropServices;
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
public struct MeasureStartRsp
{
    public module_propert_t module;
    public byte status;
}
