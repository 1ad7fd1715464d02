/*
 * Notice of a player's team and seat: an 8-byte uid, then team and seat as signed bytes, 8+1+1 =
 * 10 bytes.
 */
using UnityEngine;

public class S1ProtoSetTeamNotify : S1ProtoBase
{
	public ulong uid = 0;
	public sbyte teamID = 0;
	public sbyte seatIndex = 0;

	// sizeof:  10

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteULong(uid);
        buffer.WriteSByte(teamID);
        buffer.WriteSByte(seatIndex);
    }
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
		uid = buffer.ReadULong();
		teamID = buffer.ReadSByte();
		seatIndex = buffer.ReadSByte();
        return this;
    }

    public override int GetSize()
    {
        return 10;
    }
}
