/*
 * One-byte packed heartbeat whose only field is a reserved byte.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct HeartBeat
{
    public byte reserved;
}
