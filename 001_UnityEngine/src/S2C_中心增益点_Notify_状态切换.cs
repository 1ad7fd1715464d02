/*
 * Four-byte message holding a single int state.
 */
using System.Runtime.InteropServices;
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
public struct S2C_中心增益点_Notify_状态切换
{
    public int state;
}
