using System;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1 )]
public struct ClientSendCMD
{
    public UInt16 cmd;
    public float target_pos_x;
    public float target_pos_y;
    public float target_pos_z;
    public byte cmd_keyboard;
    public UInt16 target_robot_id;
    // Fields after here: set by the robot adapter (004), which uses a newer protocol; their order and widths are chosen.
    public byte cmd_source;
};
