using UnityEngine;

public class S1ProtoRobotSNCodesAck : S1ProtoBase
{
    public string sn_code;
    // Fields after here: read by the robot adapter (004), which uses a newer protocol; their order and widths are chosen.
    public byte ModuleID;
    public byte ModuleType;
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteString(sn_code, 14);
        buffer.WriteByte(ModuleID);
        buffer.WriteByte(ModuleType);
    }
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        sn_code = buffer.ReadString(14);
        ModuleID = buffer.ReadByte();
        ModuleType = buffer.ReadByte();
        return this;
    }
    public override int GetSize()
    {
        return 14 + 2;
    }
}
