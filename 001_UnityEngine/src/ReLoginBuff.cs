/*
 * Packed 25-byte buff record. The buff_visible byte at offset 16 leaves both float times
 * unaligned, at 17 and 21.
 */
using System.Runtime.InteropServices;
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
public struct ReLoginBuff
{
    public ulong buff_uid;
    public uint buff_tid;
    public uint buff_level;
    public byte buff_visible;
    public float buff_max_time;
    public float buff_left_time;
}
