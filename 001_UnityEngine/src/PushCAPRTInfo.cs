/*
 * Packed 32-byte record of eight floats, with no padding between them.
 */
using System.Runtime.InteropServices;
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
public struct PushCAPRTInfo
{
    /// <summary>
    /// Several field names match PushCAPInfo but appear in a different order, so neither layout can
    /// be read in place of the other.
    /// </summary>
    public float voltage;
    public float output_current;
    public float recharging_current;
    public float voltage_first;
    public float measure_time;
    public float measure_cap;
    public float recharing_q_energy;
    public float output_q_energy;
}
