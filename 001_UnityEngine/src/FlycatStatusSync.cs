/*
 * Six-byte packed status record for one team, with every field a single raw byte.
 */
using System.Runtime.InteropServices;
using UnityEngine;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct FlycatStatusSync                 //更新飞猫状态
{
    public byte team_id;
    public byte online;
    public byte sys_state;
    public byte ctrl_state;
    public byte work_state;
    public byte battery;
};
