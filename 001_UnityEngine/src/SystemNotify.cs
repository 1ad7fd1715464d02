/*
 * Keeps a scrollable list of system notification rows for the server UI. Rows are created from
 * three kinds of network packets and from a periodic network check. Each row is a NotifyItem
 * prefab whose id equals its index in notifyObj; curNum tracks the count, and deletions shift
 * later ids down so rows can delete themselves by index. Update refreshes the title counter and
 * runs the bandwidth check every frame. Expand and shrink switch the panel between a tall and a
 * short size, working with ServerUI's exception widget.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class SystemNotify : MonoBehaviour
{
    private GameObject scrollRect;
    private Transform content;
    public enum NotifyType
    {
        success,
        info,
        warning,
        error
    }

    private TextMeshProUGUI title;
    private Button clearNotify;
    private Button expand;
    private Button shrink;
    /// <summary>
    /// Rows in creation order; index i holds the row whose NotifyItem id is i.
    /// </summary>
    List<GameObject> notifyObj;
    /// <summary>
    /// Id for the next row. CreateNotify, DeleteNotifyItem and ClearAllNotify keep it equal to
    /// notifyObj.Count.
    /// </summary>
    private int curNum;

    float[] laserFalseDetectTimer = new float[2];
    bool[] laserFalseDetectNotified = new bool[2];

    private void Start()
    {
        InitGameObject();
        notifyObj = new List<GameObject>();

        //监听动态弹窗
        App.Instance.ServerUIAddEvent(PACKET.S1BattleProto2022ClientShowMessage, OnShowMessage, false);

        App.Instance.ServerUIAddEvent(PACKET.S1BattleProto2022ClientKickOffRobotNotify, OnKickOffRobotNotify, false);

        App.Instance.ServerUIAddEvent(PACKET.S1BattleProto2023ClientSubProcessStatus, OnS1BattleProto2023ClientSubProcessStatus, false);

        // Starting at 180 lets the first network warning fire as soon as the condition holds,
        // without waiting out the cooldown.
        networkerrorTimerout = 180;
    }

    private void OnDestroy()
    {
        App.Instance.RemoveEvent(PACKET.S1BattleProto2022ClientShowMessage, OnShowMessage);
        App.Instance.RemoveEvent(PACKET.S1BattleProto2022ClientKickOffRobotNotify, OnKickOffRobotNotify);
        App.Instance.RemoveEvent(PACKET.S1BattleProto2023ClientSubProcessStatus, OnS1BattleProto2023ClientSubProcessStatus);
    }

    private void Update()
    {
        // Counts above 99 are shown as "99+", so 100 rows read 99+ while 99 rows read 99.
        if (notifyObj.Count <= 99)
        {
            title.text = string.Format("系统通知 ({0})", notifyObj.Count);
        } else
        {
            title.text = string.Format("系统通知 ({0})", "99+");
        }

        networkerrorTimerout += Time.deltaTime;
        UpdateNetWorkError();
    }

    private void InitGameObject()
    {
        scrollRect = transform.Find("ScrollRect").gameObject;
        content = scrollRect.transform.Find("Viewport/Content");

        title = transform.Find("Title").GetComponent<TextMeshProUGUI>();
        clearNotify = transform.Find("Title/ClearNotify").GetComponent<Button>();
        expand = transform.Find("Expand").GetComponent<Button>();
        shrink = transform.Find("Shrink").GetComponent<Button>();

        clearNotify.onClick.AddListener(OnClearNotify);
        expand.onClick.AddListener(OnExpand);
        shrink.onClick.AddListener(OnShrink);
    }

    //显示动态信息
    void OnShowMessage(RecvProtoEvent ev)
    {

        S1BattleProto2022ClientShowMessage param = new S1BattleProto2022ClientShowMessage();
        param.UnPack(ev.header, new ByteBuffer(ev.body));
        // Same payload decoding as the pause-limit reply: Base64 GB2312 text with trailing NULs
        // removed, split on commas.
        string binParam = UserIDConvertor.GetGB2312FromBase64(param.msg_params.TrimEnd('\0')).TrimEnd('\0');
        string[] PacketData = binParam.Split(new char[] { ',' });
        MarqueeType enumValue = (MarqueeType)param.msg_enum;
        switch (enumValue)
        {
            case MarqueeType.S0_RoleIsLoggedIn:
                {
                    // 登录冲突
                    int id = int.Parse(PacketData[0]);
                    Debuger.Log(DebugLogEnum.JUDGE, "登录id冲突：{0}", id);
                    // Team 0 gets the R prefix and any other team gets B, followed by the number
                    // from GetAllRobotNumByRobotId.
                    int team = Utility.GetTeamByAllRobotId(id);
                    int robotId = Utility.GetAllRobotNumByRobotId(id);

                    string str = team == 0 ?
                            "R{0} 出现 ID 冲突，已踢出" :
                            "B{0} 出现 ID 冲突，已踢出";
                    CreateNotify(NotifyType.warning, string.Format(str, robotId));
                    break;
                }
            case MarqueeType.S0_ServerMiddleLayerRestart:
                {
                    // 中间层重启
                    CreateNotify(NotifyType.info, "服务器中间层已重启");
                    break;
                }
            case MarqueeType.S0_SubprocessRestart:
                {
                    // 子进程重启
                    int clientId = UserIDConvertor.GetRobotIDbyClientID(int.Parse(PacketData[0]));
                    int type = int.Parse(PacketData[1]);
                    string teamPrefix = "";
                    // Ids above 100 are shown as B plus id minus 100, and the others as R plus id;
                    // for example 103 becomes B3 and 5 becomes R5.
                    if (clientId > 100)
                    {
                        teamPrefix = "B" + (clientId - 100).ToString();
                    }
                    else teamPrefix = "R" + clientId.ToString();

                    // Only clients with a nonzero id that are currently logged in get a notice. A
                    // subprocess type not listed below produces none.
                    if (clientId != 0 && App.Instance.FindUser_ByUID((ulong)clientId).m_data.clientStatus == USER_STATUS.LOG_SUCCESSFUL)
                    {
                        if (type == (int)SUBPROCESS_TYPE.GuardProcess)
                        {
                            string str = "{0} 守护进程已重启";
                            CreateNotify(NotifyType.info, string.Format(str, teamPrefix));
                        }
                        else if (type == (int)SUBPROCESS_TYPE.YCProcess)
                        {
                            string str = "{0} 冗余链路子进程已重启";
                            CreateNotify(NotifyType.info, string.Format(str, teamPrefix));
                        }
                        else if (type == (int)SUBPROCESS_TYPE.MarkerProcess)
                        {
                            string str = "{0} marker子进程已重启";
                            CreateNotify(NotifyType.info, string.Format(str, teamPrefix));
                        }
                        else if (type == (int)SUBPROCESS_TYPE.RCProcess)
                        {
                            string str = "{0} 遥控器子进程已重启";
                            CreateNotify(NotifyType.info, string.Format(str, teamPrefix));
                        }
                        else if (type == (int)SUBPROCESS_TYPE.VideoProcess)
                        {
                            string str = "{0} 录屏子进程已重启";
                            CreateNotify(NotifyType.info, string.Format(str, teamPrefix));
                        }
                    }
                    break;
                }
            case MarqueeType.S0_LaserDetectFalseTrigger:
                {
                    // Any team value other than RED_TEAM is shown as B.
                    string team = (int.Parse(PacketData[0]) == (int)TEAM_TYPE.RED_TEAM)
                                ? "R"
                                : "B";

                    CreateNotify(NotifyType.error, team + "6 激光检测模块误触发");
                    break;
                }
            default:
                break;
        }
    }

    //机器人相关警告
    void OnKickOffRobotNotify(RecvProtoEvent ev)
    {
        S1BattleProto2022ClientKickOffRobotNotify param = new S1BattleProto2022ClientKickOffRobotNotify();
        param.UnPack(ev.header, new ByteBuffer(ev.body));
        int id = param.RobotID;
        // Reasons 3, 5 and 8 share one kick-off message and reason 1 has its own. Every other
        // reason is ignored.
        if (param.Reason == 3 || param.Reason == 5 || param.Reason == 8)
        {
            int team = Utility.GetTeamByRobotId(id);
            int robotId = Utility.GetRobotNumByRobotId(id);

            string str = team == 0 ?
                        "R{0} 违规登录，已踢出" :
                        "B{0} 违规登录，已踢出";
            CreateNotify(NotifyType.warning, string.Format(str, robotId));
        }
        else if (param.Reason == 1)
        {
            int team = Utility.GetTeamByRobotId(id);
            int robotId = Utility.GetRobotNumByRobotId(id);

            string str = team == 0 ?
                        "R{0} 违规安装机动枪口，红牌罚下" :
                        "B{0} 违规安装机动枪口，红牌罚下";
            CreateNotify(NotifyType.warning, string.Format(str, robotId));
        }
    }

    //子进程重启
    void OnS1BattleProto2023ClientSubProcessStatus(RecvProtoEvent ev)
    {
        S1BattleProto2023ClientSubProcessStatus param = new S1BattleProto2023ClientSubProcessStatus();
        param.UnPack(ev.header, new ByteBuffer(ev.body));
        int clientId = UserIDConvertor.GetRobotIDbyClientID(param.clientid);
        User user = App.Instance.FindUser_ByUID((ulong)clientId);
        // A notice needs at least one of the four statuses at RESTART and the user logged in.
        // Because the checks below form an else-if chain, one packet yields at most one notice,
        // chosen in the order YC, marker, RC, video.
        if (param.YCStatus == (int)SUBPROCESS_STATUS_TYPE.RESTART ||
            param.MarkerStatus == (int)SUBPROCESS_STATUS_TYPE.RESTART ||
            param.RCStatus == (int)SUBPROCESS_STATUS_TYPE.RESTART ||
            param.VideoStatus == (int)SUBPROCESS_STATUS_TYPE.RESTART)
        {
            if (user.m_data.clientStatus == USER_STATUS.LOG_SUCCESSFUL)
            {
                string teamPrefix = "";
                if (clientId > 100)
                {
                    teamPrefix = "B" + (clientId - 100).ToString();
                }
                else teamPrefix = "R" + clientId.ToString();

                if (param.YCStatus == (int)SUBPROCESS_STATUS_TYPE.RESTART)
                {
                    string str = "{0} 冗余链路子进程已重启";
                    CreateNotify(NotifyType.info, string.Format(str, teamPrefix));
                }
                else if (param.MarkerStatus == (int)SUBPROCESS_STATUS_TYPE.RESTART)
                {
                    string str = "{0} marker子进程已重启";
                    CreateNotify(NotifyType.info, string.Format(str, teamPrefix));
                }
                else if (param.RCStatus == (int)SUBPROCESS_STATUS_TYPE.RESTART)
                {
                    string str = "{0} 遥控器子进程已重启";
                    CreateNotify(NotifyType.info, string.Format(str, teamPrefix));
                }
                else if (param.VideoStatus == (int)SUBPROCESS_STATUS_TYPE.RESTART)
                {
                    string str = "{0} 录屏子进程已重启";
                    CreateNotify(NotifyType.info, string.Format(str, teamPrefix));
                }
            }
        }
    }

    private void CreateNotify(NotifyType type, string notifyStr)
    {
        // Refuses a new row once the count reaches int.MaxValue, keeping ids within int range.
        if (notifyObj.Count >= int.MaxValue) return;

        GameObject notify = Utility.LoadAssetSync("ServerUI/NotifyItem", content);

        // The new row's id is the current count, which is also the index it takes in notifyObj
        // after Add.
        int num = curNum;
        notify.GetComponent<NotifyItem>().Init(type, notifyStr, num);
        notifyObj.Add(notify);
        curNum++;
    }

    private void OnClearNotify()
    {
        // Only opens a confirmation popup; nothing is removed here.
        ServerUI.Instance.popManager.CreatePopSync("ServerUI/ClearNotifyConfirm", PopID.ServerUIClearNotify, true);
    }

    public void ClearAllNotify()
    {
        foreach (GameObject obj in notifyObj)
        {
            Destroy(obj);
        }
        notifyObj.Clear();
        // Resetting curNum makes the next id 0 again, matching the now empty list.
        curNum = 0;
    }

    /// <summary>
    /// id is used directly as a list index, so it must be in range. After removal, curNum drops by
    /// one and later rows renumber, keeping ids equal to indices.
    /// </summary>
    public void DeleteNotifyItem(int id)
    {
        Destroy(notifyObj[id]);
        notifyObj.RemoveAt(id);
        curNum--;
        UpdateListId(id);
    }

    private void UpdateListId(int num)
    {
        for (int i = 0; i < notifyObj.Count; i++)
        {
            // Rows after the removed one move down by one. Example: ids 0,1,2,3 with 1 deleted
            // leave 0,2,3, which become 0,1,2.
            notifyObj[i].GetComponent<NotifyItem>().id -= notifyObj[i].GetComponent<NotifyItem>().id > num ? 1 : 0;
        }
    }

    private void OnExpand()
    {
        ServerUI.Instance.ShrinkExceptionWidget();
        shrink.gameObject.SetActive(true);
        expand.gameObject.SetActive(false);

        // Both sizes keep the scroll view 46 units shorter than the panel: 732 and 686 here, 156
        // and 110 in Shrink.
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(304, 732);
        scrollRect.GetComponent<RectTransform>().sizeDelta = new Vector2(304, 686);
    }

    private void OnShrink()
    {
        Shrink();
        ServerUI.Instance.ExpandExceptionWidget();
    }

    /// <summary>
    /// Public so the panel can be collapsed without calling ServerUI.ExpandExceptionWidget, which
    /// only OnShrink does.
    /// </summary>
    public void Shrink()
    {
        shrink.gameObject.SetActive(false);
        expand.gameObject.SetActive(true);

        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(304, 156);
        scrollRect.GetComponent<RectTransform>().sizeDelta = new Vector2(304, 110);
    }

    /// <summary>
    /// Seconds since the last network warning. It grows in Update and limits the warning to at most
    /// once per 180 seconds.
    /// </summary>
    private float networkerrorTimerout;
    public void UpdateNetWorkError()
    {
        int disconnectCnt = 0;
        // Stays true only if no robot has a bandwidth above 0 other than 65535.
        bool disconnectAll = true;

        foreach (int cid in App.Instance.RobotWithClientIDList)
        {
            User user = App.Instance.FindUser_ByUID((ulong)cid);
            long upBw = user.m_data.networkMonitorData.wifi_up_bw_average;

            // 上行带宽低于1000kbps
            if (upBw < 1000) 
            {
                disconnectCnt++;
            }

            if (upBw > 0 && upBw != 65535)
            {
                disconnectAll = false;
            }
        }

        // Fires when at least three robots report less than 1000 and at least one reports a
        // positive value other than 65535. Example: 500, 0, 800, 2000, 65535 gives a count of 3,
        // and 500 clears disconnectAll, so the warning is raised and the cooldown restarts.
        if (disconnectCnt >= 3 && !disconnectAll && networkerrorTimerout >= 180)
        {
            CreateNotify(NotifyType.error, string.Format("网络异常，请及时处理"));
            networkerrorTimerout = 0;
        }
    }
}
