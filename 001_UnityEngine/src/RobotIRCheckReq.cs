/*
 * One-byte request carrying the check byte.
 */
using System.Runtime.InteropServices;
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
public struct RobotIRCheckReq
{
    public byte check;
}
