/// <summary>
/// Base buff; the constructor always creates its BuffData, and Init, Release and Update do nothing.
/// </summary>
public class Buff
{
	public BuffData m_data;

	public Buff()
	{
		m_data = new BuffData();
	}

	public virtual void Init()
	{
	}

	public virtual void Release()
	{
	}

	public virtual void Update()
	{
	}
}
