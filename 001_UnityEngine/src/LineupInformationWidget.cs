/*
 * Shows the red and blue team lineups and a switch that chooses between manual lineup handling and
 * lineup data fetched from the server. Start builds the config path, caches every child widget by
 * its hierarchy path and wires the switch. Update then redraws the whole panel each frame from
 * App.Instance: LineupInfoError runs when there is no usable data, and otherwise LineupInfoNormal
 * runs before the per-field fill. TeamLineup[0] feeds the red side and TeamLineup[1] feeds the
 * blue side. The switch flips App.Instance.isManualProcessLineup at once, animates its knob, and
 * rewrites the manual-lineup line in Setting.txt only when the tween ends.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using System.IO;
using TMPro;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Holds no lineup data of its own; every value shown is read from App.Instance on every frame, so
/// changes there appear on the next frame without any notify call.
/// </summary>
public class LineupInformationWidget : MonoBehaviour
{
    /*控件对象*/
    private Button SwitchButton; //切换按钮
    private Image SwitchButtonBg; //按钮背景
    private Image SwitchCircle; //按钮圆环
    /// <summary>
    /// InformationStatus, both LineupStatus images and every check-status image each have a
    /// TextMeshProUGUI child, which the redraw looks up with GetComponentInChildren each time it
    /// colours or labels them.
    /// </summary>
    private Image InformationStatus; //查询状态
    private Image QueryStatusImage; //问题提示
    private TextMeshProUGUI QueryTime; //查询时间
    private TextMeshProUGUI QueryStatus; //查询状态
    private TextMeshProUGUI SwitchTitle; //切换按钮文本
    private TextMeshProUGUI SessionNumberText; //场次编号
    private GameObject RedSide; //红方阵容信息面板
    private TextMeshProUGUI RedTeamSchoolName; //红方学校和队伍
    private Image RedLineupStatus; //达标状态
    /// <summary>
    /// Filled with 11 images in InitGameObject: indices 0–8 are slots 1–9, index 9 is Back1 and
    /// index 10 is Back2. The redraw reads inspectionRobots at these same indices.
    /// </summary>
    private List<Image> RedRobotCheckStatusList; //检录状态
    private TextMeshProUGUI Red3RobotType; //3号位机器人
    private TextMeshProUGUI Red4RobotType; //4号位机器人
    private TextMeshProUGUI Red5RobotType; //5号位机器人
    private TextMeshProUGUI RedBack1RobotType; //后排号位机器人
    private TextMeshProUGUI RedBack2RobotType; //后备号位机器人
    private TextMeshProUGUI RedStatusText; //备注信息
    private GameObject BlueSide;                       //蓝方阵容信息面板
    private TextMeshProUGUI BlueTeamSchoolName;        //蓝方学校和队伍

    private Image BlueLineupStatus;                   //蓝方达标状态
    /// <summary>
    /// Uses the same 11-entry layout as the red list, so index i on either side is read from
    /// inspectionRobots[i].
    /// </summary>
    private List<Image> BlueRobotCheckStatusList;   //蓝方检录状态

    private TextMeshProUGUI Blue3RobotType;          //3号位机器人类型
    private TextMeshProUGUI Blue4RobotType;          //4号位机器人类型
    private TextMeshProUGUI Blue5RobotType;          //5号位机器人类型
    private TextMeshProUGUI BlueBack1RobotType;      //后排位机器人
    private TextMeshProUGUI BlueBack2RobotType;      //后备位机器人
    private TextMeshProUGUI BlueStatusText;          //蓝方备注

    /// <summary>
    /// Set in Start and read and rewritten by both tween callbacks in OnSwitch.
    /// </summary>
    private string setFilePath; //配置文件路径

    /*渲染颜色*/
    Color GreenColor = new Color(0.274509803921569f, 0.792156862745098f, 0.482352941176471f); //绿色
    /// <summary>
    /// Channels are floats from 0 to 1, so for example 0.623529411764706 is 159/255.
    /// </summary>
    Color YellowColor = new Color(1, 0.623529411764706f, 0.039215686274509f); //黄色
    Color RedColor = new Color(0.894117647058824f, 0.12156862745098f, 0.16078431372549f); //红色
    /// <summary>
    /// White at half alpha, used for the "无" text of a slot whose check value is 0.
    /// </summary>
    Color GrayColor = new Color(1f, 1f, 1f, 0.5f); //灰色

    private void Start()
    {
        // Resolved under Unity's StreamingAssets folder, so the file sits at Config/Setting.txt
        // inside it.
        setFilePath = Path.Combine(Application.streamingAssetsPath, "Config/Setting.txt");
        InitGameObject();
    }
    private void Update()
    {
        // Redraws everything every frame, with no change detection, so any change to App.Instance
        // shows on the next frame.
        UpdateLineupInformationShow();
    }

    /// <summary>
    /// 控件初始化
    /// </summary>
    private void InitGameObject()
    {
        // These paths must match the child hierarchy exactly. A missing child makes transform.Find
        // return null, and the chained GetComponent then throws, which stops initialisation before
        // the switch is wired.
        SwitchButton = transform.Find("SwitchButton").GetComponent<Button>();
        // The background image sits on the same object as the Button, so both come from one Find.
        SwitchButtonBg = transform.Find("SwitchButton").GetComponent<Image>();
        SwitchCircle = transform.Find("SwitchButton/SwitchCircle").GetComponent<Image>();
        InformationStatus = transform.Find("InformationStatus").GetComponent<Image>();
        QueryStatusImage = transform.Find("QueryStatusImage").GetComponent<Image>();
        QueryTime = transform.Find("QueryTime").GetComponent<TextMeshProUGUI>();
        QueryStatus = transform.Find("QueryStatus").GetComponent<TextMeshProUGUI>();
        SwitchTitle = transform.Find("SwitchTitle").GetComponent<TextMeshProUGUI>();
        SessionNumberText = transform.Find("SessionNumberText").GetComponent<TextMeshProUGUI>();
        RedSide = transform.Find("RedSide").gameObject;
        RedTeamSchoolName = RedSide.transform.Find("TeamSchoolName").GetComponent<TextMeshProUGUI>();
        RedLineupStatus = RedSide.transform.Find("LineupStatus").GetComponent<Image>();
        RedRobotCheckStatusList = new List<Image>();
        // Nine numbered slots: idx runs 1–9, which gives paths from "CheckBg/1RobotCheckStatus" to
        // "CheckBg/9RobotCheckStatus" at list indices 0–8.
        for (int i = 0; i < 9; i++)
        {
            int idx = i + 1;
            string CheckPath = string.Format("CheckBg/{0}RobotCheckStatus", idx);
            RedRobotCheckStatusList.Add(RedSide.transform.Find(CheckPath).GetComponent<Image>());
        }
        // Back1 and Back2 must be added after the nine numbered slots so that they land at indices
        // 9 and 10, the positions the redraw pairs with inspectionRobots.
        RedRobotCheckStatusList.Add(RedSide.transform.Find("CheckBg/Back1RobotCheckStatus").GetComponent<Image>());
        RedRobotCheckStatusList.Add(RedSide.transform.Find("CheckBg/Back2RobotCheckStatus").GetComponent<Image>());
        Red3RobotType = RedSide.transform.Find("RobotTypeBg/3RobotType").GetComponent<TextMeshProUGUI>();
        Red4RobotType = RedSide.transform.Find("RobotTypeBg/4RobotType").GetComponent<TextMeshProUGUI>();
        Red5RobotType = RedSide.transform.Find("RobotTypeBg/5RobotType").GetComponent<TextMeshProUGUI>();
        RedBack1RobotType = RedSide.transform.Find("RobotTypeBg/Back1RobotType").GetComponent<TextMeshProUGUI>();
        RedBack2RobotType = RedSide.transform.Find("RobotTypeBg/Back2RobotType").GetComponent<TextMeshProUGUI>();
        RedStatusText = RedSide.transform.Find("ScrollView/Viewport/Content/StatusText").GetComponent<TextMeshProUGUI>();

        BlueSide = transform.Find("BlueSide").gameObject;
        BlueTeamSchoolName = BlueSide.transform.Find("TeamSchoolName").GetComponent<TextMeshProUGUI>();
        BlueLineupStatus = BlueSide.transform.Find("LineupStatus").GetComponent<Image>();
        // The capacity of 11 only preallocates; Count still grows to 11 through the Adds below.
        BlueRobotCheckStatusList = new List<Image>(11);
        for (int i = 0; i < 9; i++)
        {
            int idx = i + 1;
            string CheckPath = string.Format("CheckBg/{0}RobotCheckStatus", idx);
            BlueRobotCheckStatusList.Add(BlueSide.transform.Find(CheckPath).GetComponent<Image>());
        }
        BlueRobotCheckStatusList.Add(BlueSide.transform.Find("CheckBg/Back1RobotCheckStatus").GetComponent<Image>());
        BlueRobotCheckStatusList.Add(BlueSide.transform.Find("CheckBg/Back2RobotCheckStatus").GetComponent<Image>());
        Blue3RobotType = BlueSide.transform.Find("RobotTypeBg/3RobotType").GetComponent<TextMeshProUGUI>();
        Blue4RobotType = BlueSide.transform.Find("RobotTypeBg/4RobotType").GetComponent<TextMeshProUGUI>();
        Blue5RobotType = BlueSide.transform.Find("RobotTypeBg/5RobotType").GetComponent<TextMeshProUGUI>();
        BlueBack1RobotType = BlueSide.transform.Find("RobotTypeBg/Back1RobotType").GetComponent<TextMeshProUGUI>();
        BlueBack2RobotType = BlueSide.transform.Find("RobotTypeBg/Back2RobotType").GetComponent<TextMeshProUGUI>();
        BlueStatusText = BlueSide.transform.Find("ScrollView/Viewport/Content/StatusText").GetComponent<TextMeshProUGUI>();

        // InitSwitch runs before the listener is added, so the knob already matches the mode
        // stored in App.Instance when the first click can arrive.
        InitSwitch();
        SwitchButton.onClick.AddListener(OnSwitch);
    }
    /// <summary>
    /// 初始化阵容查询方式切换控件
    /// </summary>
    private void InitSwitch()
    {
        // Manual mode shows a grey background with the knob on the left at x = 2.
        if (App.Instance.isManualProcessLineup) //人工处理
        {
            SwitchButtonBg.sprite = SpriteManager.Get("ServerUI_SwitchBgGray"); //灰色底板
            SwitchCircle.rectTransform.anchoredPosition = new Vector2(2, -2); //靠左
            SwitchTitle.text = "人工获取阵容信息";
        }
        else //自动获取
        {
            SwitchButtonBg.sprite = SpriteManager.Get("ServerUI_SwitchBgBlue"); //蓝色底板
            // Automatic mode puts the knob on the right at x = 18. The 16-unit gap between the two
            // positions is the distance OnSwitch tweens across.
            SwitchCircle.rectTransform.anchoredPosition = new Vector2(18, -2); //靠右
            SwitchTitle.text = "从服务器获取阵容信息";
        }
    }
    /// <summary>
    /// 切换查询方式
    /// </summary>
    private void OnSwitch()
    {
        // The flag changes before the animation starts, so Update switches the panel to the manual
        // (error) layout on the next frame, while the file write waits for the 0.15 s tween to
        // finish.
        if (!App.Instance.isManualProcessLineup) //自动切换到人工
        {
            App.Instance.isManualProcessLineup = true;
            // Snaps the background and knob to the automatic look first, so the tween always
            // starts from the right-hand position.
            SwitchButtonBg.sprite = SpriteManager.Get("ServerUI_SwitchBgBlue"); //蓝色底板
            SwitchCircle.rectTransform.anchoredPosition = new Vector2(18, -2); //靠右
            // DOMoveX shifts the knob's world-space x by 16 to the left over 0.15 s with OutQuad
            // easing, whereas the snap above uses anchoredPosition.
            SwitchCircle.rectTransform.DOMoveX(SwitchCircle.rectTransform.position.x - 16, 0.15f).SetEase(Ease.OutQuad).OnComplete(() =>
            {
                SwitchButtonBg.sprite = SpriteManager.Get("ServerUI_SwitchBgGray"); //灰色底板
                SwitchTitle.text = "人工获取阵容信息";
                //修改配置
                string[] fileText = File.ReadAllLines(setFilePath);
                // Finds the index of the first line whose text before the first comma equals the
                // key. A line with no comma gives the whole line as strs[0]. All other lines are
                // written back unchanged.
                int i = 0;
                foreach (var textStr in fileText)
                {
                    string[] strs = textStr.Split(',');
                    if (strs[0] == "阵容表是否人工") break;
                    i++;
                }
                // Replaces the whole matched line, so "阵容表是否人工,0" becomes "阵容表是否人工,1" whatever
                // followed the key before.
                fileText[i] = "阵容表是否人工,1";
                File.WriteAllLines(setFilePath, fileText);
                // Runs only after the file has been written, and only in this direction; switching
                // back to automatic does not call it.
                App.Instance.TeamLineupInfoInit();
            });
        }
        else //人工切换到自动
        {
            // Mirrors the branch above: the flag goes false at once, and the knob snaps to the
            // left at x = 2 before it moves.
            App.Instance.isManualProcessLineup = false;
            SwitchButtonBg.sprite = SpriteManager.Get("ServerUI_SwitchBgGray"); //灰色底板
            SwitchCircle.rectTransform.anchoredPosition = new Vector2(2, -2); //靠左
            // Moves the knob 16 units to the right, back toward the automatic position.
            SwitchCircle.rectTransform.DOMoveX(SwitchCircle.rectTransform.position.x + 16, 0.15f).SetEase(Ease.OutQuad).OnComplete(() =>
            {
                SwitchButtonBg.sprite = SpriteManager.Get("ServerUI_SwitchBgBlue"); //蓝色底板
                SwitchTitle.text = "从服务器获取阵容信息";
                //修改配置
                string[] fileText = File.ReadAllLines(setFilePath);
                int i = 0;
                foreach (var textStr in fileText)
                {
                    string[] strs = textStr.Split(',');
                    if (strs[0] == "阵容表是否人工") break;
                    i++;
                }
                // Writes the value 0 with the same line search used in the other branch.
                fileText[i] = "阵容表是否人工,0";
                File.WriteAllLines(setFilePath, fileText);
            });
        }
    }
    /// <summary>
    /// 刷新阵容信息显示
    /// </summary>
    private void UpdateLineupInformationShow()
    {
        //红蓝双方信息获取失败 -- 通知人工处理
        if (App.Instance.LineupInfoStatus != TeamLineupInfoStatus.QuerySucced || App.Instance.isManualProcessLineup) //获取信息出错 || 阵容表是人工处理
        {
            // Any status other than QuerySucced, or manual mode even after a successful query,
            // shows the error layout. The return skips every field fill, so values left over from
            // earlier frames stay hidden.
            LineupInfoError();
            return;
        }
        else
        {
            // Resets visibility every frame before the code below may hide pieces again, so a
            // hidden state is worked out afresh each frame and never sticks.
            LineupInfoNormal(); //正常获取信息
            //是否获取到对战相关信息 -- 隐藏检录状态
            if ((string.IsNullOrEmpty(App.Instance.TeamLineup[0].processStatus) && string.IsNullOrEmpty(App.Instance.TeamLineup[1].processStatus)))
            {
                // Hides the badge only when both processStatus values are null or empty. If just
                // one side is empty, the else branch shows the yellow badge.
                InformationStatus.gameObject.SetActive(false);
            }
            else
            {
                //检录通过
                if (App.Instance.TeamLineup[0].processStatus == "已通过" && App.Instance.TeamLineup[1].processStatus == "已通过")
                {
                    // Both sides must equal "已通过" exactly for the green "信息已确认" badge. Any other
                    // mix, for example red "已通过" with blue empty, shows the yellow badge.
                    InformationStatus.gameObject.SetActive(true);
                    InformationStatus.sprite = SpriteManager.Get("ServerUI_RobotPanelGreen");
                    InformationStatus.GetComponentInChildren<TextMeshProUGUI>().color = GreenColor;
                    InformationStatus.GetComponentInChildren<TextMeshProUGUI>().text = "信息已确认";
                }
                else
                {
                    // The yellow "信息更新中" badge covers every case where at least one side has a
                    // status but they are not both passed.
                    InformationStatus.gameObject.SetActive(true);
                    InformationStatus.sprite = SpriteManager.Get("ServerUI_RobotPanelYellow");
                    InformationStatus.GetComponentInChildren<TextMeshProUGUI>().color = YellowColor;
                    InformationStatus.GetComponentInChildren<TextMeshProUGUI>().text = "信息更新中";
                }
            }

            //最近更新时间
            if (App.Instance.updateLineupInfoTime.Equals(DateTime.MinValue))
            {
                // DateTime.MinValue means no update time has been recorded yet, and this hides the
                // label that LineupInfoNormal just showed.
                QueryTime.gameObject.SetActive(false);
            }
            else
            {
                QueryTime.gameObject.SetActive(true);
                // Uses a 24-hour clock with zero-padded fields, in year-month-day order.
                QueryTime.text = string.Format("最近更新时间：{0}", App.Instance.updateLineupInfoTime.ToString("yyyy-MM-dd HH:mm:ss"));
            }
            //场次
            SessionNumberText.text = string.IsNullOrEmpty(App.Instance.TeamLineup[0].sessionNum) ? "-" : App.Instance.TeamLineup[0].sessionNum;

            //红方信息
            RedTeamSchoolName.text = string.IsNullOrEmpty(App.Instance.TeamLineup[0].applicant) ? "-" : App.Instance.TeamLineup[0].applicant; //学校、队伍名称
            // The session number above comes from TeamLineup[0] only. For lineupStandardStatus, 1
            // gives the green passing badge, 0 gives the red failing badge, and any other value
            // hides the badge.
            if (App.Instance.TeamLineup[0].lineupStandardStatus == 1) //符合最低上场阵容
            {
                RedLineupStatus.sprite = SpriteManager.Get("ServerUI_RobotPanelGreen");
                RedLineupStatus.GetComponentInChildren<TextMeshProUGUI>().color = GreenColor;
                RedLineupStatus.GetComponentInChildren<TextMeshProUGUI>().text = "符合最低上场阵容";
            }
            else if (App.Instance.TeamLineup[0].lineupStandardStatus == 0) //不符合最低上场阵容
            {
                RedLineupStatus.sprite = SpriteManager.Get("ServerUI_RobotPanelRed");
                RedLineupStatus.GetComponentInChildren<TextMeshProUGUI>().color = RedColor;
                RedLineupStatus.GetComponentInChildren<TextMeshProUGUI>().text = "不符合最低上场阵容";
            }
            else
            {
                // Hides the badge for this frame only; LineupInfoNormal turns it back on next
                // frame before this check runs again.
                RedLineupStatus.gameObject.SetActive(false);
            }

            //单位检录状态，0-无，1-通过，2-未通过
            for (int i = 0; i < RedRobotCheckStatusList.Count; i++)
            {
                // Reads inspectionRobots[0] through [10], so the array must hold at least 11
                // values. The branches set the sprite and text but never activate the slot, so
                // index 4, which LineupInfoNormal hides, stays hidden whatever its value.
                if (App.Instance.TeamLineup[0].inspectionRobots[i] == 0) //尚未检录
                {
                    RedRobotCheckStatusList[i].sprite = SpriteManager.Get("ServerUI_RobotPanelGray");
                    RedRobotCheckStatusList[i].GetComponentInChildren<TextMeshProUGUI>().color = GrayColor;
                    RedRobotCheckStatusList[i].GetComponentInChildren<TextMeshProUGUI>().text = "无";
                }
                else if (App.Instance.TeamLineup[0].inspectionRobots[i] == 1) //已通过
                {
                    RedRobotCheckStatusList[i].sprite = SpriteManager.Get("ServerUI_RobotPanelGreen");
                    RedRobotCheckStatusList[i].GetComponentInChildren<TextMeshProUGUI>().color = GreenColor;
                    RedRobotCheckStatusList[i].GetComponentInChildren<TextMeshProUGUI>().text = "通过检录";
                }
                else if (App.Instance.TeamLineup[0].inspectionRobots[i] == 2)
                {
                    RedRobotCheckStatusList[i].sprite = SpriteManager.Get("ServerUI_RobotPanelRed");
                    RedRobotCheckStatusList[i].GetComponentInChildren<TextMeshProUGUI>().color = RedColor;
                    RedRobotCheckStatusList[i].GetComponentInChildren<TextMeshProUGUI>().text = "未通过检录";
                }
                else
                {
                    // A value outside 0–2 hides that slot until the next frame's LineupInfoNormal
                    // turns it on again.
                    RedRobotCheckStatusList[i].gameObject.SetActive(false);
                }
            }

            //3/4/5机器人类型
            Red3RobotType.text = string.IsNullOrEmpty(App.Instance.TeamLineup[0].numThreeRobotType) ? "-" : App.Instance.TeamLineup[0].numThreeRobotType;
            // Slots 3–5 get text even though LineupInfoNormal keeps those labels inactive; only
            // the Back1 and Back2 labels are visible. A null or empty value shows "-".
            Red4RobotType.text = string.IsNullOrEmpty(App.Instance.TeamLineup[0].numFourRobotType) ? "-" : App.Instance.TeamLineup[0].numFourRobotType;
            Red5RobotType.text = string.IsNullOrEmpty(App.Instance.TeamLineup[0].numFiveRobotType) ? "-" : App.Instance.TeamLineup[0].numFiveRobotType;
            RedBack1RobotType.text = string.IsNullOrEmpty(App.Instance.TeamLineup[0].backOneRobotType) ? "-" : App.Instance.TeamLineup[0].backOneRobotType;
            RedBack2RobotType.text = string.IsNullOrEmpty(App.Instance.TeamLineup[0].backTwoRobotType) ? "-" : App.Instance.TeamLineup[0].backTwoRobotType;

            //备注信息
            RedStatusText.text = string.IsNullOrEmpty(App.Instance.TeamLineup[0].remarkStr) ? "-" : App.Instance.TeamLineup[0].remarkStr;

            // ---蓝方---

            //学校+队伍名称
            BlueTeamSchoolName.text = string.IsNullOrEmpty(App.Instance.TeamLineup[1].applicant) ? "-" : App.Instance.TeamLineup[1].applicant;

            //达标状态
            if (App.Instance.TeamLineup[1].lineupStandardStatus == 1) //符合最低上场阵容
            {
                // The blue side repeats the red logic using TeamLineup[1].
                BlueLineupStatus.sprite = SpriteManager.Get("ServerUI_RobotPanelGreen");
                BlueLineupStatus.GetComponentInChildren<TextMeshProUGUI>().color = GreenColor;
                BlueLineupStatus.GetComponentInChildren<TextMeshProUGUI>().text = "符合最低上场阵容";
            }
            else if (App.Instance.TeamLineup[1].lineupStandardStatus == 0) //不符合最低上场阵容
            {
                BlueLineupStatus.sprite = SpriteManager.Get("ServerUI_RobotPanelRed");
                BlueLineupStatus.GetComponentInChildren<TextMeshProUGUI>().color = RedColor;
                BlueLineupStatus.GetComponentInChildren<TextMeshProUGUI>().text = "不符合最低上场阵容";
            }
            else
            {
                BlueLineupStatus.gameObject.SetActive(false);
            }

            //单位检录状态，0-无，1-通过，2-未通过
            for (int i = 0; i < BlueRobotCheckStatusList.Count; i++)
            {
                // Same 11-index walk as the red loop; blue index 4 also stays hidden because
                // LineupInfoNormal turned it off.
                if (App.Instance.TeamLineup[1].inspectionRobots[i] == 0) //尚未检录
                {
                    BlueRobotCheckStatusList[i].sprite = SpriteManager.Get("ServerUI_RobotPanelGray");
                    BlueRobotCheckStatusList[i].GetComponentInChildren<TextMeshProUGUI>().color = GrayColor;
                    BlueRobotCheckStatusList[i].GetComponentInChildren<TextMeshProUGUI>().text = "无";
                }
                else if (App.Instance.TeamLineup[1].inspectionRobots[i] == 1) //已通过
                {
                    BlueRobotCheckStatusList[i].sprite = SpriteManager.Get("ServerUI_RobotPanelGreen");
                    BlueRobotCheckStatusList[i].GetComponentInChildren<TextMeshProUGUI>().color = GreenColor;
                    BlueRobotCheckStatusList[i].GetComponentInChildren<TextMeshProUGUI>().text = "通过检录";
                }
                else if (App.Instance.TeamLineup[1].inspectionRobots[i] == 2)//未通过
                {
                    BlueRobotCheckStatusList[i].sprite = SpriteManager.Get("ServerUI_RobotPanelRed");
                    BlueRobotCheckStatusList[i].GetComponentInChildren<TextMeshProUGUI>().color = RedColor;
                    BlueRobotCheckStatusList[i].GetComponentInChildren<TextMeshProUGUI>().text = "未通过检录";
                }
                else
                {
                    BlueRobotCheckStatusList[i].gameObject.SetActive(false);
                }
            }

            //3/4/5机器人类型
            Blue3RobotType.text = string.IsNullOrEmpty(App.Instance.TeamLineup[1].numThreeRobotType) ? "-" : App.Instance.TeamLineup[1].numThreeRobotType;
            // Assigned like the red labels; the slot 3–5 labels stay inactive.
            Blue4RobotType.text = string.IsNullOrEmpty(App.Instance.TeamLineup[1].numFourRobotType) ? "-" : App.Instance.TeamLineup[1].numFourRobotType;
            Blue5RobotType.text = string.IsNullOrEmpty(App.Instance.TeamLineup[1].numFiveRobotType) ? "-" : App.Instance.TeamLineup[1].numFiveRobotType;
            BlueBack1RobotType.text = string.IsNullOrEmpty(App.Instance.TeamLineup[1].backOneRobotType) ? "-" : App.Instance.TeamLineup[1].backOneRobotType;
            BlueBack2RobotType.text = string.IsNullOrEmpty(App.Instance.TeamLineup[1].backTwoRobotType) ? "-" : App.Instance.TeamLineup[1].backTwoRobotType;

            //备注
            BlueStatusText.text = string.IsNullOrEmpty(App.Instance.TeamLineup[1].remarkStr) ? "-" : App.Instance.TeamLineup[1].remarkStr;
        }
    }

    /// <summary>
    /// 阵容查询失败相关控件和文本显示
    /// </summary>
    private void LineupInfoError()
    {
        // The session and team-name labels stay visible showing "-", while every other per-team
        // widget is hidden.
        InformationStatus.gameObject.SetActive(false);
        QueryTime.gameObject.SetActive(false);
        SessionNumberText.text = "-";
        RedTeamSchoolName.text = "-";
        BlueTeamSchoolName.text = "-";


        RedLineupStatus.gameObject.SetActive(false);
        foreach (var status in RedRobotCheckStatusList)
            status.gameObject.SetActive(false);
        Red3RobotType.gameObject.SetActive(false);
        Red4RobotType.gameObject.SetActive(false);
        Red5RobotType.gameObject.SetActive(false);
        RedBack1RobotType.gameObject.SetActive(false);
        RedBack2RobotType.gameObject.SetActive(false);
        RedStatusText.gameObject.SetActive(false);

        BlueLineupStatus.gameObject.SetActive(false);
        foreach (var status in BlueRobotCheckStatusList)
            status.gameObject.SetActive(false);
        Blue3RobotType.gameObject.SetActive(false);
        Blue4RobotType.gameObject.SetActive(false);
        Blue5RobotType.gameObject.SetActive(false);
        BlueBack1RobotType.gameObject.SetActive(false);
        BlueBack2RobotType.gameObject.SetActive(false);
        BlueStatusText.gameObject.SetActive(false);



        // In manual mode the panel shows no warning: the text and its icon are both hidden.
        if (App.Instance.isManualProcessLineup) //强制手动
        {
            QueryStatus.gameObject.SetActive(false);
            QueryStatusImage.gameObject.SetActive(false);
        }
        else  //阵容表的值是人工处理，并且手动没有填写阵容文件
        {
            //单位机器人查询失败 -- 阵容文件中没有填写查询的信息
            if (App.Instance.LineupInfoStatus == TeamLineupInfoStatus.QueryFailed)
            {
                // QueryFailed shows white text at 0.7 alpha with the white warning icon.
                QueryStatus.gameObject.SetActive(true);
                QueryStatusImage.gameObject.SetActive(true);
                QueryStatus.text = "未查询到相关信息";
                QueryStatus.color = new Color(1, 1, 1, 0.7f);
                QueryStatusImage.sprite = SpriteManager.Get("ServerUI_WarnWhite");
            }

            //单位机器人信息填写错误(阵容文件或对应的Excel文件)，请人工处理
            else
            {
                // Any other non-success status shows orange text (1, 0.6, 0.2) with the yellow
                // warning icon.
                QueryStatus.gameObject.SetActive(true);
                QueryStatusImage.gameObject.SetActive(true);
                QueryStatus.text = "阵容表异常，请人工处理";
                QueryStatus.color = new Color(1, 0.6f, 0.2f);
                QueryStatusImage.sprite = SpriteManager.Get("ServerUI_WarnYellow");
            }
        }
    }

    /// <summary>
    /// 阵容查询成功相关控件和文本显示
    /// </summary>
    private void LineupInfoNormal()
    {
        // Sets the baseline visibility that UpdateLineupInformationShow then refines on the same
        // frame.
        InformationStatus.gameObject.SetActive(true);
        QueryTime.gameObject.SetActive(true);
        QueryStatusImage.gameObject.SetActive(false);
        QueryStatus.gameObject.SetActive(false);

        RedLineupStatus.gameObject.SetActive(true);
        foreach (var status in RedRobotCheckStatusList)
            status.gameObject.SetActive(true);
        // Index 4 holds "5RobotCheckStatus", so slot 5's check status is turned off again right
        // after all slots are turned on.
        RedRobotCheckStatusList[4].gameObject.SetActive(false);
        // The slot 3–5 type labels are kept hidden; only the Back1 and Back2 types and the remarks
        // are shown.
        Red3RobotType.gameObject.SetActive(false);
        Red4RobotType.gameObject.SetActive(false);
        Red5RobotType.gameObject.SetActive(false);
        RedBack1RobotType.gameObject.SetActive(true);
        RedBack2RobotType.gameObject.SetActive(true);
        RedStatusText.gameObject.SetActive(true);

        BlueLineupStatus.gameObject.SetActive(true);
        foreach (var status in BlueRobotCheckStatusList)
            status.gameObject.SetActive(true);
        BlueRobotCheckStatusList[4].gameObject.SetActive(false);
        Blue3RobotType.gameObject.SetActive(false);
        Blue4RobotType.gameObject.SetActive(false);
        Blue5RobotType.gameObject.SetActive(false);
        BlueBack1RobotType.gameObject.SetActive(true);
        BlueBack2RobotType.gameObject.SetActive(true);
        BlueStatusText.gameObject.SetActive(true);
    }
}
