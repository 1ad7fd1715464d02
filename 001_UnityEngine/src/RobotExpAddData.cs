/*
 * Packed 53-byte message: an int finalMurdererID, a team byte, then twelve floats stored inline
 * starting at offset 5.
 */
using System.Runtime.InteropServices;
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
public struct RobotExpAddData
{
    public int finalMurdererID;
    public byte team;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=12)]
    public float[] expArray;
}
