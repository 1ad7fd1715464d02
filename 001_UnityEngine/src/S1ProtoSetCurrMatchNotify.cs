/*
 * Carries the team name in a 32-byte string slot and a token in a 128-byte slot, giving 32+128 =
 * 160 bytes in a fixed order.
 */
using UnityEngine;

public class S1ProtoSetCurrMatchNotify : S1ProtoBase
{
	public string curr_match;//当前是谁在比赛，（队伍的名字） size 32
	public string curr_token; //websocket需要发送的token。

	// sizeof:  160

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteString(curr_match, 32);
        buffer.WriteString(curr_token, 128);
    }
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
		curr_match = buffer.ReadString(32);
		curr_token = buffer.ReadString(128);
        return this;
    }

    public override int GetSize()
    {
        return 160;
    }
}
