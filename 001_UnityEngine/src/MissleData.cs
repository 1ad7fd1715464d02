using System.Runtime.InteropServices;
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
public struct MissleData
{
    public ushort speed;
    public ushort angle;
}
