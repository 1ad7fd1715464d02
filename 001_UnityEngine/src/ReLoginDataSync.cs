/*
 * Packed 208-byte record: a ulong role_s0id followed by exactly eight 25-byte ReLoginBuff entries.
 */
using System.Runtime.InteropServices;
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
public struct ReLoginDataSync
{
    public ulong role_s0id;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=8)]
    public ReLoginBuff[] buffs;
}
