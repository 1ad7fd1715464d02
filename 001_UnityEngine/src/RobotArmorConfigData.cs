/*
 * Holds ten ArmorParaConfigItem entries inline; the array must have exactly ten elements when
 * marshalled.
 */
using System.Runtime.InteropServices;
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
public struct RobotArmorConfigData
{
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=10)]
    public ArmorParaConfigItem[] armorParaData;
}
