// Commands to the energy mechanism that S0ProtoDef registers (ids 98, 468, 469): armor self-check by type, set id, reset.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct energy_armor_self_check
{
    public byte checkType;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct energy_set_id
{
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct energy_reset
{
}
