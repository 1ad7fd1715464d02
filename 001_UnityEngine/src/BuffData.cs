/// <summary>
/// Plain record for one buff: owner, own ID, type, level, visibility, timing and parameters.
/// </summary>
public class BuffData
{
	public ulong role_uid;

	public ulong m_uid;

	public uint m_tid;

	public uint m_level;

	public byte m_visible;

	public float m_max_time;

	public float m_left_time;

	public string msg_params;
}
