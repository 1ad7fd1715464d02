/*
 * Packed 28-byte record of seven floats: first and final voltage, measure time, output and
 * recharging energy, then measure_cap and check_cap.
 */
using System.Runtime.InteropServices;
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
public struct PushCAPInfo
{
    public float voltage_first;
    public float voltage_final;
    public float measure_time;
    public float output_q_energy;
    public float recharing_q_energy;
    public float measure_cap;
    public float check_cap;
}
