/*
 * Fills a ValidateItem result view each time the object is enabled. Start finds and initializes
 * the ValidateItem and left-aligns its Middle column. OnEnable then copies App.Instance.ResultInfo
 * into the view, builds the win reason panel, adds one robot row per listed robot except 6 and
 * 106, and adds four red-versus-blue comparison rows.
 */
using System.Security.Policy;
using UnityEngine;
using UnityEngine.UI;

public class ValidateItemUC : MonoBehaviour
{
	private ValidateItem ValidateItem;
	private void Start()
	{
		ValidateItem = transform.GetComponent<ValidateItem>();
		ValidateItem.Init();
		transform.Find("Middle").GetComponent<VerticalLayoutGroup>().childAlignment = TextAnchor.UpperLeft;
	}

	private void OnEnable()
	{
		// Unity calls OnEnable before Start on the first activation, so ValidateItem is still null
		// then and the first fill is skipped. Later enables perform the fill, provided
		// ValidateItem.enable is set.
		if (ValidateItem == null || !ValidateItem.enable)
		{
			return;
		}
		ValidateItem.resultInfo = App.Instance.ResultInfo;
		ValidateItem.InitWinReasonPanel();
		InitRobotItem();
		InitMiddleItem();
	}
	void Update()
	{
	}

	private void InitRobotItem()
	{
		foreach (var robotid in App.Instance.RobotWithClientIDList)
		{
			// Ids 6 and 106 are skipped. Every other listed id gets a row, in list order.
			switch (robotid)
			{
				case 6:
					break;
				case 106:
					break;
				default:
					ValidateItem.InitRobot(robotid);
					break;
			}
		}
	}

	private void InitMiddleItem()
	{
		// Each row passes a label, the red value, and then the blue value. The first two rows read
		// current HP from RobotsInfos for ids 10/110 and 11/111. The last two rows use totals
		// already held in the result info.
		ValidateItem.InitMiddleNum("基地血量", ValidateItem.resultInfo.RobotsInfos[UserIDConvertor.GetRobotIndexByID(10)].CurHP, ValidateItem.resultInfo.RobotsInfos[UserIDConvertor.GetRobotIndexByID(110)].CurHP);
		ValidateItem.InitMiddleNum("前哨站血量", ValidateItem.resultInfo.RobotsInfos[UserIDConvertor.GetRobotIndexByID(11)].CurHP, ValidateItem.resultInfo.RobotsInfos[UserIDConvertor.GetRobotIndexByID(111)].CurHP);
		ValidateItem.InitMiddleNum("伤害血量", ValidateItem.resultInfo.RedHits, ValidateItem.resultInfo.BlueHits);
		ValidateItem.InitMiddleNum("机器人血量", ValidateItem.resultInfo.RedCurrentHp, ValidateItem.resultInfo.BlueCurrentHp);
	}
}
