/*
 * Lift request and report records, plus four enums for command, control type, error level and
 * state, each numbered implicitly from 0.
 */
using System.Runtime.InteropServices;

//0x0403   兑换站升降命令      30010
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct LiftControlReq
{
    public byte cmd;               //0升1降
}

public enum LiftCommand    //升降指令
{
    /// <summary>
    /// None is 0, so a default LiftCommand means no command.
    /// </summary>
    None,
    Rise,
    Fall,
};

//0x0402   兑换站升降状态      30009
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct LiftReport  //更新升降装置状态
{
    public byte error;
    public byte ctrlType;   
    public byte state;
};

public enum LiftControlType    //兑换站控制类型
{
    Auto,
    Manual,
};

public enum LiftErrorLevel     //兑换站错误等级
{
    Normal,
    Warning,
    Error,
};

public enum LiftState       //兑换站状态
{
    Running,
    Up,
    Down,
    Error,
}
