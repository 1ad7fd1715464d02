/*
 * Panel for one robot with two query sections, module SN code and checkin status. Each query sends
 * a judge command, shows the local query time and a wait indicator, disables its button and starts
 * a 3-second countdown. Replies arrive through two server event handlers that Init registers and
 * OnDestroy removes. A matching reply for this robot stops the countdown and shows success, while
 * Update shows the timeout message if no reply comes first. Init starts an SN query at once; the
 * checkin query runs only from its button.
 */
using UnityEngine;
using TMPro;
using Newtonsoft.Json.Linq;
using System;
using UnityEngine.UI;

public class RobotPanelSNCheck : MonoBehaviour
{
    // SN码查询
    GameObject QueryWait;                   // SN码查询等待
    Button SNCheckQuery;                    // SN码查询
    TextMeshProUGUI QueryTime;              // 最近查询时间
    TextMeshProUGUI QueryResult;            // 查询结果

    float queryOverTime = -1;               // SN查询剩余超时时间 < 0: 不超时, 未启动计数；= 0: 超时，停止定时器

    // 出场检录状态
    GameObject Checkin_QueryWait;           // 出场检录查询等待
    Button Checkin_CheckQuery;              // 出场检录查询
    TextMeshProUGUI Checkin_QueryTime;      // 最近查询时间
    TextMeshProUGUI Checkin_QueryResult;    // 查询结果

    float checkin_queryOverTime = -1;       // 出场检录查询剩余超时时间 < 0: 不超时, 未启动计数；= 0: 超时，停止定时器

    int robotID;

    void Start()
    {
        
    }

    /// <summary>
    /// robotID is set and both handlers are registered before QuerySNStatus sends the first
    /// command, because the command and the reply filtering both use that ID.
    /// </summary>
    public void Init(int robotid)
    {
        InitGameObject();

        robotID = robotid;

        App.Instance.ServerUIAddEvent(10263, SNQueryResult, false);
        App.Instance.ServerUIAddEvent(10110, OnShowMessage, false);

        QueryWait.SetActive(false);
        QueryResult.gameObject.SetActive(false);
        QueryTime.gameObject.SetActive(false);

        // This shows the query time and wait indicator again right after the lines above hid them.
        QuerySNStatus();
    }

    /// <summary>
    /// Unregisters both handlers so that server events stop reaching a destroyed panel.
    /// </summary>
    void OnDestroy()
    {
        App.Instance.RemoveEvent(10263, SNQueryResult);
        App.Instance.RemoveEvent(10110, OnShowMessage);
    }
    
    void Update()
    {
        // The countdown runs only while the value is positive. Once a subtraction takes it to zero
        // or below, the timeout fires once and counting stops; starting from 3 at about 0.0167 s
        // per frame, it fires after roughly 180 frames.
        if (queryOverTime > 0)
        {
            queryOverTime -= Time.deltaTime;

            if (queryOverTime <= 0)
            {
                QueryOverTime();
            }
        }

        if (checkin_queryOverTime > 0)
        {
            checkin_queryOverTime -= Time.deltaTime;

            if (checkin_queryOverTime <= 0)
            {
                QueryCheckinOverTime();
            }
        }
    }

    // 初始化对象
    void InitGameObject()
    {
        // Both sections use the same child names under different parents, so the path prefix
        // decides which section gets bound.
        QueryWait = transform.Find("SNCheck/QueryWait").gameObject;
        SNCheckQuery = transform.Find("SNCheck/SNCheckQuery").GetComponent<Button>();
        QueryTime = transform.Find("SNCheck/QueryTime").GetComponent<TextMeshProUGUI>();
        QueryResult = transform.Find("SNCheck/QueryResult").GetComponent<TextMeshProUGUI>();
        SNCheckQuery.onClick.AddListener(QuerySNStatus);

        Checkin_QueryWait = transform.Find("CheckinStatusCheck/QueryWait").gameObject;
        Checkin_CheckQuery = transform.Find("CheckinStatusCheck/CheckQuery").GetComponent<Button>();
        Checkin_QueryTime = transform.Find("CheckinStatusCheck/QueryTime").GetComponent<TextMeshProUGUI>();
        Checkin_QueryResult = transform.Find("CheckinStatusCheck/QueryResult").GetComponent<TextMeshProUGUI>();
        Checkin_CheckQuery.onClick.AddListener(QueryCheckinStatus);
    }

    /* SN码查询按键回调 */
    void QuerySNStatus()
    {
        Utility.JudgeSendGMOrder(string.Format("-modulesncode {0}", robotID));

        // The time shown is the local clock when the query is sent, not when the reply arrives.
        string QueryTimeStamp = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

        QueryTime.gameObject.SetActive(true);
        QueryTime.text = string.Format("最近查询时间：{0}", QueryTimeStamp);

        QueryWait.SetActive(true);
        SNCheckQuery.interactable = false;
        QueryResult.gameObject.SetActive(false);

        // Three seconds of frame time until QueryOverTime reports failure, unless SNQueryResult
        // sets this to -1 first.
        queryOverTime = 3;
    }

    void QueryOverTime()
    {
        QueryWait.SetActive(false);
        SNCheckQuery.interactable = true;
        QueryResult.gameObject.SetActive(true);
        QueryResult.text = "查询超时，请重试";
        QueryResult.color = new Color(228f/255, 31f/255, 41f/255);
    }

    void QueryCheckinStatus()
    {
        // Nothing at Init sends this command; it runs only from its button.
        Utility.JudgeSendGMOrder(string.Format("-readcheckintime {0}", robotID));

        string QueryTimeStamp = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

        Checkin_QueryTime.gameObject.SetActive(true);
        Checkin_QueryTime.text = string.Format("最近查询时间：{0}", QueryTimeStamp);

        Checkin_QueryWait.SetActive(true);
        Checkin_CheckQuery.interactable = false;
        Checkin_QueryResult.gameObject.SetActive(false);

        checkin_queryOverTime = 3;
    }

    void QueryCheckinOverTime()
    {
        Checkin_QueryWait.SetActive(false);
        Checkin_CheckQuery.interactable = true;
        Checkin_QueryResult.gameObject.SetActive(true);
        Checkin_QueryResult.text = "查询超时，请重试";
        Checkin_QueryResult.color = new Color(228f/255, 31f/255, 41f/255);
    }

    // 查询SN码回应
    void SNQueryResult(RecvProtoEvent ev) {
        S1BattleProto2023ClientSNCodeState msg = new S1BattleProto2023ClientSNCodeState();   //服务端向机器人请求SN返回的响应
        // Every reply is unpacked before the robot check, so replies for other robots are decoded
        // and then dropped.
        msg.UnPack(ev.header, new ByteBuffer(ev.body));
        if(msg.robotID != robotID) {
            return;
        }

        QueryWait.SetActive(false);
        // Setting -1 stops Update's countdown, so a later timeout cannot overwrite the success
        // text.
        queryOverTime = -1;
        SNCheckQuery.interactable = true;
        QueryResult.gameObject.SetActive(true);
        QueryResult.text = "查询成功！请关注异常报错面板";
        QueryResult.color = new Color((float)70/255, (float)202/255, (float)123/255);
    }

    void OnShowMessage(RecvProtoEvent ev)
    {
        S1BattleProto2022ClientShowMessage msg = new S1BattleProto2022ClientShowMessage();
        msg.UnPack(ev.header, new ByteBuffer(ev.body));

        // Parameters arrive as NUL-padded Base64 of GB2312 text with comma-separated fields; every
        // message is decoded this way before its enum is checked.
        string[] msgParams = UserIDConvertor.GetGB2312FromBase64(msg.msg_params.TrimEnd('\0')).TrimEnd('\0').Split(',');
        // S0_ReadTimeStampResult
        if (msg.msg_enum == 74)
        {
            // The local robotID shadows the field, so the comparison below must use this.robotID;
            // int.Parse throws on a non-numeric field.
            int robotID = int.Parse(msgParams[0]);
            if (this.robotID != robotID)
                return;
            // The remaining fields are a read state and an unsigned timestamp.
            int isRead = int.Parse(msgParams[1]);
            uint timestamp = uint.Parse(msgParams[2]);

            Debuger.Log(DebugLogEnum.JUDGE, string.Format("S0_ReadTimeStampResult {0} {1} {2}", robotID, isRead, timestamp));

            // 成功
            if (isRead == 2)
            {
                // Only state 2 is handled as success; any other state leaves the wait indicator
                // and countdown running, so the timeout message appears after the 3 seconds.
                Checkin_QueryWait.SetActive(false);
                checkin_queryOverTime = -1;
                Checkin_CheckQuery.interactable = true;
                Checkin_QueryResult.gameObject.SetActive(true);
                Checkin_QueryResult.color = new Color((float)70/255, (float)202/255, (float)123/255);
                Checkin_QueryResult.text = "查询成功！请关注面板左上角";
                // The timestamp is stored on the robot's user record in App, not on this panel.
                App.Instance.FindUser_ByUID((ulong)robotID).m_data.checkInTimeStamp = timestamp;
            }
        }
    }
}
