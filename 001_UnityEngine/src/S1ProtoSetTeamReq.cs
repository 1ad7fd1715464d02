/*
 * Request for a team and seat. Each is a signed byte in the range -128 to 127, written team first,
 * 2 bytes in all.
 */
using UnityEngine;


public class S1ProtoSetTeamReq : S1ProtoBase
{
	public sbyte teamID = 0;
	public sbyte seatIndex = 0;

	// sizeof:  2

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteSByte(teamID);
        buffer.WriteSByte(seatIndex);
    }
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
		teamID = buffer.ReadSByte();
		seatIndex = buffer.ReadSByte();
        return this;
    }

    public override int GetSize()
    {
        return 2;
    }
}
