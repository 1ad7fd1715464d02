/*
 * Shows one team's win-point bar and, once logged in, its coin and damage totals. Start must call
 * Init before InitGameObject, because the team-colored PK icon and bar sprites chosen there depend
 * on teamId. Each frame, Update draws the offline view when App.Instance.app_login_time is zero or
 * less: team info hidden, an empty bar, and 0 over the max. Otherwise it refreshes the bar and
 * totals from App.Instance.Team[teamId].
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class WinPoint : MonoBehaviour
{
	private GameObject TeamInfo;
	private Image PKIcon;
	private Image WinPointBG;
	private Image WinPointImage;
	private TextMeshProUGUI WinPointNum;
	private TextMeshProUGUI CoinNum;
	private TextMeshProUGUI DamageNum;
	private int teamId;
	void Start()
	{
		Init();
		InitGameObject();
	}

	void Update()
	{
		if(App.Instance.app_login_time <= 0)
		{
			UpdateOffline();
		}
		else
		{
			UpdateOnline();
		}
	}

	public void Init()
	{
		teamId = GetComponent<PrefabInitProperty>().teamID;
		// Also pins the widget 72 units below its anchor every time Init is called.
		GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -72f);
	}

	private void InitGameObject()
	{
		TeamInfo = transform.Find("TeamInfo").gameObject;
		PKIcon = transform.Find("PK/PKIcon").GetComponent<Image>();
		WinPointBG = transform.Find("WinPointBG").GetComponent<Image>();
		WinPointImage = transform.Find("WinPointBG/WinPointImage").GetComponent<Image>();
		WinPointNum = transform.Find("WinPointBG/WinPointNum").GetComponent<TextMeshProUGUI>();
		CoinNum = transform.Find("TeamInfo/Economy/EconomyNumber").GetComponent<TextMeshProUGUI>();
		DamageNum = transform.Find("TeamInfo/Damage/DamageNumber").GetComponent<TextMeshProUGUI>();
		// Any team other than red gets the blue sprites.
		PKIcon.sprite = (teamId == (int)UserIDConvertor.Team.RED) ? SpriteManager.Get("ServerUI_RedPK") : SpriteManager.Get("ServerUI_BluePK");
		WinPointImage.sprite = (teamId == (int)UserIDConvertor.Team.RED) ? SpriteManager.Get("ServerUI_RedBlood") : SpriteManager.Get("ServerUI_BlueBlood");
	}

	private void UpdateOffline()
	{
		TeamInfo.SetActive(false);
		WinPointBG.sprite = SpriteManager.Get("ServerUI_BloodBG");
		// The point text stays visible in both views; only TeamInfo is toggled.
		WinPointNum.gameObject.SetActive(true);
		// A width of 0 empties the bar. The online view scales the width up to 500.
		WinPointImage.GetComponent<RectTransform>().sizeDelta = new Vector2(0f, 20f);
		WinPointNum.text = string.Format("0/{0}", App.Instance.Team[teamId].winMaxPoint);
	}
	private void UpdateOnline()
	{
		TeamInfo.SetActive(true);
		UpdateWinPoint();
		UpdateTeamInfo();
	}

	private void UpdateWinPoint()
	{
		float curPoint = App.Instance.Team[teamId].winPoint;
		float maxPoint = App.Instance.Team[teamId].winMaxPoint;
		// A max of zero or less skips the resize, so the bar keeps its previous width while the
		// text still updates. Otherwise the ratio is clamped to 0–1 and scaled to 500: 30 of 120
		// gives 0.25 and a width of 125.
		if (maxPoint > 0f)
		{
			float baifenbi = curPoint / maxPoint;
			if (baifenbi > 1)
			{
				baifenbi = 1;
			}
			if (baifenbi < 0)
			{
				baifenbi = 0;
			}
			WinPointImage.GetComponent<RectTransform>().sizeDelta = new Vector2(baifenbi * 500, 20f);
		}
		// Both values are floats. Whole numbers print without decimals, for example 30/120.
		WinPointNum.text = string.Format("{0}/{1}", curPoint, maxPoint);
	}

	private void UpdateTeamInfo()
	{
		CoinNum.text = App.Instance.Team[teamId].coinNum.ToString();
		DamageNum.text = App.Instance.Team[teamId].totalHurt.ToString();
	}
}
