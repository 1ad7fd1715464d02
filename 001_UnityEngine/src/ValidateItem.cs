/*
 * Runs the match result popup. Init looks up the widgets, registers the object with the popup
 * manager and hides it; a caller then sets resultInfo and calls InitWinReasonPanel to fill in the
 * reason, winner, scores, names and logos. Robot rows and comparison rows are added afterwards by
 * InitRobot and InitMiddleNum, which spawn prefabs under the team columns or the middle column and
 * remember them in obj. The next InitWinReasonPanel destroys everything in obj, so a fresh fill
 * must start with it before any rows are added. The close button only hides the popup through the
 * manager.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;

public class ValidateItem : MonoBehaviour
{
    private Transform RedTeamRobot;             //Red队机器人列表
    private Transform Middle;                     //Middle细节面板列表
    private Transform BlueTeamRobot;            //Blue队机器人列表

    private Image WinnerImage;                  //Winner图片
    private Image RedSchoolLogo;                //红队Logo
    private Image BlueSchoolLogo;               //蓝队Logo

    private Button Close;                       //Close按键

    private TMP_Text ValidateReason;           //Valdate原因
    private TMP_Text Result;                    //比赛结果
    private TMP_Text RedScore;                  //红队分数  
    private TMP_Text BlueScore;                 //蓝队分数  
    private TMP_Text RedSchoolName;            //Red学校名字
    private TMP_Text RedTeamName;               //Red队伍名字
    private TMP_Text BlueSchoolName;            //Blue学校名字
    private TMP_Text BlueTeamName;              //Blue队伍名字

    /// <summary>
    /// Holds every row spawned by InitRobot or InitMiddleNum. It is created in Init, so Init must
    /// run before any other method that touches it.
    /// </summary>
    private List<GameObject> obj;               //资源对象列表

    [HideInInspector]
    public S1BattleProto2022ClientResultDataInfo resultInfo;                //结算面板数据信息

    [HideInInspector]
    public bool enable;

    public void Init()
    {
        InitGameObject();
        obj = new List<GameObject>();
        // Registers the object before hiding it, so the manager controls visibility from then on;
        // OnClose uses the same PopID.
        ServerUI.Instance.popManager.SetPopAttribute(this.gameObject, PopID.ServerUIValidate);
        enable = true;
        this.gameObject.SetActive(false);
    }

    private void InitGameObject()
    {
        RedTeamRobot = base.transform.Find("RedTeamRobot");
        Middle = base.transform.Find("Middle");
        BlueTeamRobot = base.transform.Find("BlueTeamRobot");
        WinnerImage = base.transform.Find("WinnerImage").GetComponent<Image>();
        RedSchoolLogo = base.transform.Find("RedSchoolBg/RedSchoolLogo").GetComponent<Image>();
        BlueSchoolLogo = base.transform.Find("BlueSchoolBg/BlueSchoolLogo").GetComponent<Image>();
        Close = base.transform.Find("Close").GetComponent<Button>();
        ValidateReason = base.transform.Find("ValidateReason").GetComponent<TMP_Text>();
        Result = base.transform.Find("Result").GetComponent<TMP_Text>();
        RedScore = base.transform.Find("RedScore").GetComponent<TMP_Text>();
        BlueScore = base.transform.Find("BlueScore").GetComponent<TMP_Text>();
        RedSchoolName = base.transform.Find("RedSchoolName").GetComponent<TMP_Text>();
        RedTeamName = base.transform.Find("RedTeamName").GetComponent<TMP_Text>();
        BlueSchoolName = base.transform.Find("BlueSchoolName").GetComponent<TMP_Text>();
        BlueTeamName = base.transform.Find("BlueTeamName").GetComponent<TMP_Text>();
        // A listener is added on each call, so calling Init more than once stacks extra OnClose
        // calls per click.
        Close.onClick.AddListener(OnClose);
    }

    /// <summary>
    /// @Brief：初始化WinReason面板
    /// @Date:2022.04.21 9:15
    /// </summary>
    public void InitWinReasonPanel()
    {
        // Destroys rows left from a previous result before the new ones are added.
        if (obj.Count > 0)
        {
            foreach (GameObject go in obj)
            {
                UnityEngine.Object.Destroy(go);
            }
            obj.Clear();
        }
        // An unknown reason id logs an error and leaves the previous reason text in place.
        if (App.Instance.WinReason.ContainsKey((int)resultInfo.GameOverReasonId))
        {
            ValidateReason.text = App.Instance.WinReason[(int)resultInfo.GameOverReasonId];
        }
        else
        {
            Debuger.Error(DebugLogEnum.JUDGE, $"结束原因ID异常:{resultInfo.GameOverReasonId}");
        }
        // Winner 1 is red, 2 blue and 3 a draw; the winner badge moves to the red side (x 104) or
        // the blue side (x 994). Any other code shows the unknown label and leaves the badge's
        // visibility unchanged.
        if (resultInfo.Winner == 1)
        {
            Result.text = "红方胜";
            WinnerImage.gameObject.SetActive(true);
            WinnerImage.GetComponent<RectTransform>().anchoredPosition = new Vector2(104, -107);
        }
        else if (resultInfo.Winner == 2)
        {
            Result.text = "蓝方胜";
            WinnerImage.gameObject.SetActive(true);
            WinnerImage.GetComponent<RectTransform>().anchoredPosition = new Vector2(994, -107);
        }
        else if (resultInfo.Winner == 3)
        {
            Result.text = "平局";
            WinnerImage.gameObject.SetActive(false);
        }
        else
        {
            Result.text = "未知";
            Debuger.Warning(DebugLogEnum.JUDGE, $"胜利ID异常:{resultInfo.Winner}");
        }
        RedScore.text = resultInfo.ScoreRed.ToString();
        BlueScore.text = resultInfo.ScoreBlue.ToString();
        // Team index 0 is red and 1 is blue for the name and logo helpers.
        RedSchoolName.text = GetCollegeName(0);
        RedTeamName.text = GetTeamName(0);
        if (App.Instance.redSchoolIcon != null)
        {
            RedSchoolLogo.sprite = App.Instance.redSchoolIcon;
        }
        else
        {
            RedSchoolLogo.sprite = SpriteManager.Get("red");
        }
        BlueSchoolName.text = GetCollegeName(1);
        BlueTeamName.text = GetTeamName(1);
        if (App.Instance.blueSchoolIcon != null)
        {
            BlueSchoolLogo.sprite = App.Instance.blueSchoolIcon;
        }
        else
        {
            BlueSchoolLogo.sprite = SpriteManager.Get("blue");
        }
    }


    public void InitRobot(int robotId)
    {
        // The team comes from the robot id: team 0 goes to the red column with the red prefab,
        // anything else to the blue column with the blue one.
        int teamid = Utility.GetTeamByRobotId(robotId);
        Transform parent = teamid == 0 ? RedTeamRobot : BlueTeamRobot;
        string path = teamid == 0 ? "ServerUI/ValidateRedRobotItem" : "ServerUI/ValidateBlueRobotItem";
        GameObject gameOject = Utility.LoadAssetSync(path, parent);
        // Hit points come from resultInfo.RobotsInfos at the index UserIDConvertor derives from
        // the robot id, so resultInfo must be set before any robot row is added.
        gameOject.GetComponent<ValidateRobot>().Init(robotId, resultInfo.RobotsInfos[UserIDConvertor.GetRobotIndexByID(robotId)].CurHP, resultInfo.RobotsInfos[UserIDConvertor.GetRobotIndexByID(robotId)].MaxHP);
        obj.Add(gameOject);
    }

    public void InitMiddleNum(string title, int redNum, int blueNum, int itemtype = 0, string leftName = null, string rightName = null)
    {
        // Loads a comparison row under Middle. The same numbers are both shown and compared;
        // itemtype 0 keeps them as integers, while other values show them as times.
        GameObject gameObject = Utility.LoadAssetSync("ServerUI/MiddleBloodCompared", Middle);
        gameObject.GetComponent<MiddleBloodCompared>().Init(title, redNum, blueNum, itemtype, leftName, rightName);
        obj.Add(gameObject);
    }

    public void InitMiddleNum(string title, int redNum, int blueNum,int reddispaly,int bluedisplay, int itemtype = 0, string leftName = null, string rightName = null)
    {
        // Shows reddispaly and bluedisplay but still compares the sides and sizes the bars by
        // redNum and blueNum.
        GameObject gameObject = Utility.LoadAssetSync("ServerUI/MiddleBloodCompared", Middle);
        gameObject.GetComponent<MiddleBloodCompared>().Init(title, redNum, blueNum,reddispaly,bluedisplay, itemtype, leftName, rightName);
        obj.Add(gameObject);
    }

    /// <summary>
    /// @Brief：关闭按键
    /// @Date:2022.04.21 9:15
    /// </summary>
    private void OnClose()
    {
        // Hides only when the manager exists and the popup is showing, so a second click does
        // nothing.
        if (ServerUI.Instance.popManager != null && ServerUI.Instance.popManager.IsVisible(PopID.ServerUIValidate))
        {
            ServerUI.Instance.popManager.SetVisible(PopID.ServerUIValidate, false);
        }
    }

    /// <summary>
    /// Applies the same trimming, placeholder and shortening rules as GetSchoolName in TeamBaseUC,
    /// but to the school part alone: an 11-character limit if any CJK ideograph is present,
    /// otherwise 18, with longer text cut to num - 1 characters plus "..".
    /// </summary>
    public string GetCollegeName(int teamid)
    {
        string TeamSchoolName = "";
        Regex r = new Regex(@"[\u4e00-\u9fa5]");
        TeamSchoolName = Utility.TrimString(App.Instance.Team[teamid].college_name);
        if (teamid == 0)
        {
            TeamSchoolName = string.IsNullOrEmpty(TeamSchoolName) ? "红队校名" : TeamSchoolName;
        }
        else
        {
            TeamSchoolName = string.IsNullOrEmpty(TeamSchoolName) ? "蓝队校名" : TeamSchoolName; 
        }
        int num = r.IsMatch(TeamSchoolName) ? 11 : 18;
        if (TeamSchoolName.Length > num)
        {
            TeamSchoolName = string.Format("{0}..", TeamSchoolName.Substring(0, num - 1));
        }
        return TeamSchoolName;
    }

    /// <summary>
    /// Mirrors GetCollegeName for team_name; for example, a 12-character Chinese name keeps 10
    /// characters and gains "..".
    /// </summary>
    public string GetTeamName(int teamid)
    {
        string TeamTeamName = "";
        Regex r = new Regex(@"[\u4e00-\u9fa5]");
        TeamTeamName = Utility.TrimString(App.Instance.Team[teamid].team_name);
        if (teamid == 0)
        {
            TeamTeamName = string.IsNullOrEmpty(TeamTeamName) ? "红队队名" : TeamTeamName;
        }
        else
        {
            TeamTeamName = string.IsNullOrEmpty(TeamTeamName) ? "蓝队队名" : TeamTeamName;
        }
        int num = r.IsMatch(TeamTeamName) ? 11 : 18;
        if (TeamTeamName.Length > num)
        {
            TeamTeamName = string.Format("{0}..", TeamTeamName.Substring(0, num - 1));
        }
        return TeamTeamName;
    }
}
