/// <summary>
/// Stores attribute values in float arrays indexed by enumAttr; GetVal and SetVal touch only the
/// base array.
/// </summary>
public class Item
{
	protected enumSlotType m_slot_type;
	protected enumItemType m_tid;
	protected float[] m_attrs_base = new float[71];
	protected float[] m_attrs_extra = new float[74];
	protected float[] m_attrs_talents = new float[74];

	/// <summary>
	/// Indexes by enum value, so an attribute numbered 71 or higher throws
	/// IndexOutOfRangeException, even though the extra and talent arrays hold 74.
	/// </summary>
	public float GetVal(enumAttr attrType)
	{
		return m_attrs_base[(int)attrType];
	}

	public bool SetVal(float val, enumAttr attrType)
	{
		m_attrs_base[(int)attrType] = val;

		return true;
	}
}

/// <summary>
/// Records slot, item type, bullet type and shooter index; the attribute arrays come from Item's
/// field initializers.
/// </summary>
public class Weapon : Item
{
	public enumHitType m_bullet_type;
	public int m_shooterID;

	public Weapon(enumSlotType slot_type, enumItemType tid, enumHitType mbullet_type, int shooterID)
	{
		m_slot_type = slot_type;
		m_tid = tid;
		m_bullet_type = mbullet_type;
		m_shooterID = shooterID;
	}
}

public class Armor : Item
{
}
