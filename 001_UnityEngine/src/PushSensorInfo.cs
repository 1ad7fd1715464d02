/*
 * Packed 13-byte record: three floats followed by a status byte at offset 12.
 */
using System.Runtime.InteropServices;
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
public struct PushSensorInfo
{
    public float voltage;
    public float output_current;
    public float recharging_current;
    public byte status;
}
