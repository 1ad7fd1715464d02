/*
 * Drives one team's base panel. After InitUC picks the side (0 red, anything else blue), Update
 * counts frame time and roughly every 0.1 seconds calls DoUpdate, which shows either an offline
 * placeholder view or an online refresh depending on the app's login time. The online path first
 * copies hit points and maxima from the App user records into fields, then draws the base bar, the
 * outpost bar and the team's names, coins and damage from those fields. Logo changes arrive
 * separately through an event subscribed in Start and removed in OnDestroy. Only the current
 * side's fields are ever written; the other side's stay at zero.
 */
using System.Text.RegularExpressions;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TeamBaseUC : MonoBehaviour
{
    private GameObject TeamInfo;              //队伍信息
    private Image SchoolLogo;                 //校徽
    private Image BaseIcon;                    //基地头像
    private Image BaseBloodBG;                 //基地血量条BG
    private Image BaseBlood;                   //基地血量条
    private Image OutpostBlood;                //前哨站血量条
    private TMP_Text SchoolName;               //校名队名
    private TMP_Text BaseBloodNum;             //基地血量值
    private TMP_Text BaseInvincible;           //基地无敌
    private TMP_Text OutpostBloodNum;           //前哨站血量值
    private TMP_Text CoinNum;                   //金钱个数
    private TMP_Text DamageNum;                 //受伤数

    /// <summary>
    /// Stays 0 until InitUC runs, so a panel that is never initialised renders as the red side.
    /// </summary>
    private int teamId;                            //队伍Id
    private float redBaseBlood;                     //红基地血量
    private float blueBaseBlood;                    //蓝基地血量
    private float redBaseBloodMax;                  //红基地血量上限
    private float blueBaseBloodMax;                 //蓝基地血量上限
    private float redOutpostBlood;                  //红前哨站血量
    private float blueOutpostBlood;                 //蓝前哨站血量
    private float redOutpostBloodMax;               //红前哨站血量上限
    private float blueOutpostBloodMax;              //蓝前哨站血量上限
    /// <summary>
    /// Seconds accumulated since the last refresh; DoUpdate resets it to zero rather than
    /// subtracting 0.1, so any overshoot is dropped.
    /// </summary>
    private float updateTimeSpan;                  //计时器
    /// <summary>
    /// Copied from the team's shell_status; 0 selects the plain base icon and any other value the
    /// Open variant.
    /// </summary>
    private int curStatus;                         //基地状态

    // Start is called before the first frame update
    void Start()
    {
        // Widgets are looked up here, and Unity runs Start before this component's first Update,
        // so DoUpdate finds them assigned.
        InitGameObject();
        App.Instance.ServerUIAddEvent<UpateTeamLogoEvent>((int)EventID.UPDTAE_TEAM_LOGO_EVENT, OnUpateTeamLogo);
    }

    private void OnDestroy()
    {
        // Mirrors the subscription in Start, using the same event id and handler.
        App.Instance.RemoveEvent<UpateTeamLogoEvent>((int)EventID.UPDTAE_TEAM_LOGO_EVENT, OnUpateTeamLogo);
    }

    // Update is called once per frame
    void Update()
    {
        updateTimeSpan += Time.deltaTime;
        // At 60 fps this refreshes about every six or seven frames, since the accumulated sum must
        // reach 0.1.
        if (updateTimeSpan >= 0.1f)
        {
            DoUpdate();
        }
    }

    // @Summary:Asset Init Function
    // @Date:2022.4.19 15:57
    // @Param:_teamid
    // @return: 
    public void InitUC(int _teamid)
    {
        // Only stores the side; no widget is touched until the next timed refresh.
        teamId = _teamid;
    }

    private void InitGameObject()
    {
        this.TeamInfo = base.transform.Find("TeamInfo").gameObject;
        SchoolLogo = base.transform.Find("SchoolBg/SchoolLogo").GetComponent<Image>();
        BaseIcon = base.transform.Find("BaseIcon").GetComponent<Image>();
        BaseBloodBG = base.transform.Find("BaseBloodBG").GetComponent<Image>();
        BaseBlood = base.transform.Find("BaseBloodBG/Blood").GetComponent<Image>();
        OutpostBlood = base.transform.Find("OutpostBloodBG/Blood").GetComponent<Image>();
        SchoolName = base.transform.Find("SchoolName").GetComponent<TMP_Text>();
        BaseBloodNum = base.transform.Find("BaseBloodBG/BloodNumber").GetComponent<TMP_Text>();
        BaseInvincible = base.transform.Find("BaseBloodBG/BaseInvincible").GetComponent<TMP_Text>();
        OutpostBloodNum = base.transform.Find("OutpostBloodBG/BloodNumber").GetComponent<TMP_Text>();
        CoinNum = base.transform.Find("TeamInfo/Economy/EconomyNumber").GetComponent<TMP_Text>();
        DamageNum = base.transform.Find("TeamInfo/Damage/DamageNumber").GetComponent<TMP_Text>();
    }

    private void DoUpdate()
    {
        updateTimeSpan = 0;
        // A login time of zero or less is treated as not connected, which shows placeholders
        // instead of live data.
        if (App.Instance.app_login_time <= 0)
        {
            UpdateOffline();
        }
        else
        {
            UpdateOnline();
        }
    }

    private void UpdateOffline()
    {
        // Offline view: team stats are hidden, the invincible overlay is off, both bars shrink to
        // zero width, and the labels read 0 over the max hit points from the same user records the
        // online view uses.
        TeamInfo.SetActive(false);
        BaseBloodBG.sprite = SpriteManager.Get("ServerUI_BloodBG");
        BaseInvincible.gameObject.SetActive(false);
        BaseBloodNum.gameObject.SetActive(true);
        BaseBlood.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 20);
        OutpostBlood.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 20);
        if (teamId == 0)
        {
            BaseIcon.sprite = SpriteManager.Get("ServerUI_RedBase");
            // UIDs 10 and 11 feed the red base and outpost; 110 and 111 play the same roles for
            // blue throughout this class.
            BaseBloodNum.text = string.Format("0/{0}", App.Instance.FindUser_ByUID(10).GetVal(enumAttr.attr_Player_HPMax));
            OutpostBloodNum.text = string.Format("0/{0}", App.Instance.FindUser_ByUID(11).GetVal(enumAttr.attr_Player_HPMax));
            SchoolLogo.sprite = SpriteManager.Get("red");
            SchoolName.text = "红队校名 - 红队队名";
        }
        else
        {
            BaseIcon.sprite = SpriteManager.Get("ServerUI_BlueBase");
            BaseBloodNum.text = string.Format("0/{0}", App.Instance.FindUser_ByUID(110).GetVal(enumAttr.attr_Player_HPMax));
            OutpostBloodNum.text = string.Format("0/{0}", App.Instance.FindUser_ByUID(111).GetVal(enumAttr.attr_Player_HPMax));
            SchoolLogo.sprite = SpriteManager.Get("blue");
            SchoolName.text = "蓝队校名 - 蓝队队名";
        }
    }

    private void UpdateOnline()
    {
        // UpdateDate must run first, because the base and outpost methods draw only from the
        // fields it fills.
        TeamInfo.SetActive(true);
        UpdateDate();
        UpdateBase();
        UpdateOutpost();
        UpdateTeamInfo();
    }

    //更新数据
    private void UpdateDate()
    {
        if (teamId == 0)
        {
            // baseRobotDevStatus is indexed directly by teamId, as App.Instance.Team is in
            // UpdateTeamInfo, so teamId must be a valid index in both.
            this.curStatus = App.Instance.baseRobotDevStatus[teamId].shell_status;
            this.redBaseBlood = App.Instance.FindUser_ByUID(10).GetVal(enumAttr.attr_Player_HP);
            this.redOutpostBlood = App.Instance.FindUser_ByUID(11).GetVal(enumAttr.attr_Player_HP);
            this.redBaseBloodMax = App.Instance.FindUser_ByUID(10).GetVal(enumAttr.attr_Player_HPMax);
            this.redOutpostBloodMax = App.Instance.FindUser_ByUID(11).GetVal(enumAttr.attr_Player_HPMax);
        }
        else
        {
            this.curStatus = App.Instance.baseRobotDevStatus[teamId].shell_status;
            this.blueBaseBlood = App.Instance.FindUser_ByUID(110).GetVal(enumAttr.attr_Player_HP);
            this.blueOutpostBlood = App.Instance.FindUser_ByUID(111).GetVal(enumAttr.attr_Player_HP);
            this.blueBaseBloodMax = App.Instance.FindUser_ByUID(110).GetVal(enumAttr.attr_Player_HPMax);
            this.blueOutpostBloodMax = App.Instance.FindUser_ByUID(111).GetVal(enumAttr.attr_Player_HPMax);
        }
    }


    //更新基地
    private void UpdateBase()
    {
        if (teamId == 0)
        {
            // While the base has the invincible buff, the bar is drawn full width with the
            // invincible background and text, and the number label is hidden.
            if (Utility.CheckInvincibleBuffExist(10))
            {
                BaseBloodBG.sprite = SpriteManager.Get("ServerUI_BaseInvincible");
                BaseInvincible.gameObject.SetActive(true);
                // 372 is the full bar width in this layout; the height stays 20.
                BaseBlood.GetComponent<RectTransform>().sizeDelta = new Vector2(372, 20);
                BaseBloodNum.gameObject.SetActive(false);
            }
            else
            {
                BaseBloodBG.sprite = SpriteManager.Get("ServerUI_BloodBG");
                BaseInvincible.gameObject.SetActive(false);
                BaseBloodNum.gameObject.SetActive(true);
                BaseBloodNum.text = string.Format("{0}/{1}", redBaseBlood, redBaseBloodMax);
                // With a zero max the width is left as it was, avoiding a division by zero.
                if (redBaseBloodMax > 0)
                {
                    // The ratio is clamped to 0..1 so out-of-range hit points stay within the bar:
                    // 1500 of 5000 gives 0.3 and a width of 111.6.
                    float percent = redBaseBlood / redBaseBloodMax;
                    if (percent > 1)
                    {
                        percent = 1;
                    }
                    if (percent < 0)
                    {
                        percent = 0;
                    }
                    BaseBlood.GetComponent<RectTransform>().sizeDelta = new Vector2(percent * 372, 20);
                }
            }
            BaseIcon.sprite = curStatus == 0 ? SpriteManager.Get("ServerUI_RedBase") : SpriteManager.Get("ServerUI_RedBaseOpen");
        }
        else
        {
            if (Utility.CheckInvincibleBuffExist(110))
            {
                BaseBloodBG.sprite = SpriteManager.Get("ServerUI_BaseInvincible");
                BaseInvincible.gameObject.SetActive(true);
                BaseBlood.GetComponent<RectTransform>().sizeDelta = new Vector2(372, 20);
                BaseBloodNum.gameObject.SetActive(false);
            }
            else
            {
                BaseBloodBG.sprite = SpriteManager.Get("ServerUI_BloodBG");
                BaseInvincible.gameObject.SetActive(false);
                BaseBloodNum.gameObject.SetActive(true);
                BaseBloodNum.text = string.Format("{0}/{1}", blueBaseBlood, blueBaseBloodMax);
                if (blueBaseBloodMax > 0)
                {
                    float percent = blueBaseBlood / blueBaseBloodMax;
                    if (percent > 1)
                    {
                        percent = 1;
                    }
                    if (percent < 0)
                    {
                        percent = 0;
                    }
                    BaseBlood.GetComponent<RectTransform>().sizeDelta = new Vector2(percent * 372, 20);
                }

            }


            BaseIcon.sprite = curStatus == 0 ? SpriteManager.Get("ServerUI_BlueBase") : SpriteManager.Get("ServerUI_BlueBaseOpen");
        }
    }


    //更新前哨站
    private void UpdateOutpost()
    {
        if (teamId == 0)
        {
            // The outpost bar uses a 105-wide track and applies the ratio as is: 750 of 1500 gives
            // 0.5 and a width of 52.5. A zero max leaves the width unchanged.
            OutpostBloodNum.text = string.Format("{0}/{1}", redOutpostBlood, redOutpostBloodMax);
            if (redOutpostBloodMax > 0)
            {
                OutpostBlood.GetComponent<RectTransform>().sizeDelta = new Vector2(redOutpostBlood / redOutpostBloodMax * 105, 20);
            }
        }
        else
        {
            OutpostBloodNum.text = string.Format("{0}/{1}", blueOutpostBlood, blueOutpostBloodMax);
            if (blueOutpostBloodMax > 0)
            {
                OutpostBlood.GetComponent<RectTransform>().sizeDelta = new Vector2(blueOutpostBlood / blueOutpostBloodMax * 105, 20);
            }
        }
    }


    //更新队伍信息    
    private void UpdateTeamInfo()
    {
        // The name label is rebuilt from App.Instance.Team on each refresh, so changed team names
        // show up within about 0.1 seconds.
        this.SchoolName.text = GetSchoolName(teamId);
        this.CoinNum.text = App.Instance.Team[teamId].coinNum.ToString();
        this.DamageNum.text = App.Instance.Team[teamId].totalHurt.ToString();
    }

    /// <summary>
    /// The event payload is ignored; the handler re-reads this side's icon from App and falls back
    /// to the built-in red or blue sprite when none is set.
    /// </summary>
    private void OnUpateTeamLogo(UpateTeamLogoEvent ev)
    {
        if (teamId == 0)
        {
            if (App.Instance.redSchoolIcon != null)
            {
                SchoolLogo.sprite = App.Instance.redSchoolIcon;
            }
            else
            {
                SchoolLogo.sprite = SpriteManager.Get("red");
            }
        }
        else
        {
            if (App.Instance.blueSchoolIcon != null)
            {
                SchoolLogo.sprite = App.Instance.blueSchoolIcon;
            }
            else
            {
                SchoolLogo.sprite = SpriteManager.Get("blue");
            }
        }
    }

    /// <summary>
    /// Builds the "school - team" label. Each part is trimmed, replaced by a side-specific
    /// placeholder when empty, then shortened: names containing any character in the CJK ideograph
    /// range U+4E00 to U+9FA5 allow 11 characters, others 18. Longer text keeps num - 1 characters
    /// plus two dots, so a 20-character Latin name becomes 17 characters and "..", 19 in total.
    /// </summary>
    public string GetSchoolName(int teamid)
    {
        string TeamSchoolName = "";
        string TeamTeamName = "";
        Regex r = new Regex(@"[\u4e00-\u9fa5]");
        // teamid 0 uses the red placeholders; any other id uses the blue ones.
        if (teamid == 0)
        {
            TeamSchoolName = Utility.TrimString(App.Instance.Team[teamid].college_name);
            TeamTeamName = Utility.TrimString(App.Instance.Team[teamid].team_name);
            TeamSchoolName = string.IsNullOrEmpty(TeamSchoolName) ? "红队校名" : TeamSchoolName;
            TeamTeamName = string.IsNullOrEmpty(TeamTeamName) ? "红队队名" : TeamTeamName;

            int num = r.IsMatch(TeamSchoolName) ? 11 : 18;
            if (TeamSchoolName.Length > num)
            {
                TeamSchoolName = string.Format("{0}..", TeamSchoolName.Substring(0, num - 1));
            }
            num = r.IsMatch(TeamTeamName) ? 11 : 18;
            if (TeamTeamName.Length > num)
            {
                TeamTeamName = string.Format("{0}..", TeamTeamName.Substring(0, num - 1));
            }
        }
        else
        {
            TeamSchoolName = Utility.TrimString(App.Instance.Team[teamid].college_name);
            TeamTeamName = Utility.TrimString(App.Instance.Team[teamid].team_name);
            TeamSchoolName = string.IsNullOrEmpty(TeamSchoolName) ? "蓝队校名" : TeamSchoolName;
            TeamTeamName = string.IsNullOrEmpty(TeamTeamName) ? "蓝队队名" : TeamTeamName;
            int num = r.IsMatch(TeamSchoolName) ? 11 : 18;
            if (TeamSchoolName.Length > num)
            {
                TeamSchoolName = string.Format("{0}..", TeamSchoolName.Substring(0, num - 1));
            }
            num = r.IsMatch(TeamTeamName) ? 11 : 18;
            if (TeamTeamName.Length > num)
            {
                TeamTeamName = string.Format("{0}..", TeamTeamName.Substring(0, num - 1));
            }
        }


        return string.Format("{0} - {1}", TeamSchoolName, TeamTeamName);

    }
}
