/*
 * Draws one robot row of a result view: a label built from a side letter, a number and a role
 * name, plus an HP bar with a current/max readout. Init resolves its own children, so it can be
 * called right after the row is created. Robots whose joinState is false are drawn dimmed, with
 * 0/0 and an empty bar.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ValidateRobot : MonoBehaviour
{
	private TMP_Text Name;
	private TMP_Text BloodNum;
	private Image Blood;
	private Image BloodBg;
	private Color darkColor;
	private Color grayColor;
	public void Init(int robotid, int curHp, int maxHp)
	{
		InitGameObject();
		this.darkColor = new Color(1, 1, 1, 0.3f);
		this.grayColor = new Color(1, 1, 1, 0.7f);
		int id = 0; string color = "";
		// Ids 1–7 map to R plus the id, and ids 101–107 map to B plus the id minus 100. Example:
		// 104 gives B and 4. Any other id keeps 0 and an empty prefix, so it gets the default role
		// name.
		if (robotid >= 1 && robotid <= 7)
		{
			id = robotid;
			color = "R";
		}
		if (robotid >= 101 && robotid <= 107)
		{
			id = robotid - 100;
			color = "B";
		}
		string name;
		switch (id)
		{
			case 1:
				name = "英雄";
				break;
			case 2:
				name = "工程";
				break;
			case 3:
			case 4:
			case 5:

				// The user lookup uses the full robot id, such as 104, not the reduced number. A
				// nonzero isBalance selects the balance-infantry name. Id 6, and any id left at 0,
				// fall to the default name.
				if (App.Instance.FindUser_ByUID((ulong)robotid).m_data.m_performance.isBalance != 0)
				{
					name = "平衡步兵";
				}
				else
				{
					name = "步兵";
				}

				break;
			case 7:
				name = "哨兵";
				break;
			default:
				name = "步兵";
				break;
		}
		Name.text = color + id + " " + name;

		// Both this check and the name check above go through FindUser_ByUID with the same robot
		// id.
		if (!App.Instance.FindUser_ByUID((ulong)robotid).m_data.m_status.joinState)
		{
			Name.color = darkColor;
			BloodNum.color = darkColor;
			BloodBg.color = darkColor;
			BloodNum.text = "0" + "/" + "0";
			Blood.fillAmount = 0f;
			return;
		}
		Name.color = grayColor;
		BloodNum.color = grayColor;
		BloodBg.color = Color.white;
		BloodNum.text = string.Format("{0}/{1}", curHp, maxHp);
		// A zero max avoids dividing by zero. Otherwise the fill is cur divided by max in float,
		// so 150 of 200 gives 0.75. The value is not clamped here.
		if (maxHp == 0)
		{
			Blood.fillAmount = 0f;
			return;
		}
		float maxnum = maxHp;
		float subnum = curHp;
		Blood.fillAmount = subnum / maxnum;
	}

	private void InitGameObject()
	{

		Name = transform.Find("Name").GetComponent<TMP_Text>();
		BloodNum = transform.Find("BloodNum").GetComponent<TMP_Text>();
		Blood = transform.Find("Blood").GetComponent<Image>();
		BloodBg = transform.Find("BloodBg").GetComponent<Image>();
	}
}
