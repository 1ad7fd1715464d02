/*
 * Carries a client's sync state as a fixed 29-byte block of ids and status values, followed by a
 * variable list of 64-bit module ids; the request and the notify use the same layout. Pack writes
 * online_module_count entries from online_module, so the list must hold at least that many. Before
 * reading the list, UnPack bounds the count read from the wire by what header.dataLen can hold.
 * GetSize reports 29 plus 8 bytes per module, using the current count.
 */
using System.Collections.Generic;

public class S1ProtoClientSyncReq : S1ProtoBase
{
	public ulong uid;
	public int conn_client_state;
	public int conn_robot_state;
	public int battery;
	public int signal_quality;
	public byte battle_mode;
	public int online_module_count;

	public List<ulong> online_module = new List<ulong>();
	
	public override void Pack(ByteBuffer buffer)
	{
		buffer.WriteULong(uid);
		buffer.WriteInt(conn_client_state);
		buffer.WriteInt(conn_robot_state);
		buffer.WriteInt(battery);
		buffer.WriteInt(signal_quality);
		buffer.WriteByte(battle_mode);
		buffer.WriteInt(online_module_count);
		for(int i=0; i<online_module_count; i++){
			buffer.WriteULong(online_module[i]);
		}
		
	}
	
	public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
	{

		uid = buffer.ReadULong();
		conn_client_state = buffer.ReadInt();
		conn_robot_state = buffer.ReadInt();
		battery = buffer.ReadInt();
		signal_quality = buffer.ReadInt();
		battle_mode = buffer.ReadByte();
		online_module_count = buffer.ReadInt();
		// 29 is the 8-byte uid, five 4-byte ints and one byte. The cast to long keeps a payload
		// shorter than 29 bytes negative instead of wrapping. For example, a dataLen of 45 gives
		// (45 - 29) / 8 = 2, so a claimed count of 10 is cut to 2.
		long maxCount = ((long)header.dataLen - 29) / 8;
		if (maxCount < 0)
			maxCount = 0;
		// A negative count from the wire reads no modules, and a count larger than the payload
		// allows is cut to maxCount.
		if (online_module_count < 0)
			online_module_count = 0;
		else if (online_module_count > maxCount)
			online_module_count = (int)maxCount;
		for(int i=0; i<online_module_count; i++){
			online_module.Add(buffer.ReadULong());
		}
		
		return this;
	}
	
	public override int GetSize()
	{
		return 29+8*online_module_count;
	}
};

/// <summary>
/// Same layout, size and count bounding as S1ProtoClientSyncReq.
/// </summary>
public class S1ProtoClientSyncNotify : S1ProtoBase
{
	public ulong uid;
	public int conn_client_state;
	public int conn_robot_state;
	public int battery;
	public int signal_quality;
	public byte battle_mode;
	public int online_module_count;

	public List<ulong> online_module = new List<ulong>();
	
	public override void Pack(ByteBuffer buffer)
	{
		buffer.WriteULong(uid);
		buffer.WriteInt(conn_client_state);
		buffer.WriteInt(conn_robot_state);
		buffer.WriteInt(battery);
		buffer.WriteInt(signal_quality);
		buffer.WriteByte(battle_mode);
		buffer.WriteInt(online_module_count);
		for(int i=0; i<online_module_count; i++){
			buffer.WriteULong(online_module[i]);
		}
		
	}
	
	public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
	{

		uid = buffer.ReadULong();
		conn_client_state = buffer.ReadInt();
		conn_robot_state = buffer.ReadInt();
		battery = buffer.ReadInt();
		signal_quality = buffer.ReadInt();
		battle_mode = buffer.ReadByte();
		online_module_count = buffer.ReadInt();
		long maxCount = ((long)header.dataLen - 29) / 8;
		if (maxCount < 0)
			maxCount = 0;
		if (online_module_count < 0)
			online_module_count = 0;
		else if (online_module_count > maxCount)
			online_module_count = (int)maxCount;
		for(int i=0; i<online_module_count; i++){
			online_module.Add(buffer.ReadULong());
		}
		
		return this;
	}
	
	public override int GetSize()
	{
		return 29+8*online_module_count;
	}
};
