/*
 * Shows one team's radio broadcast state and sends GM commands to change it. Init stores the team,
 * picks the robot ID used in every command, looks up the child labels and buttons, and wires their
 * click handlers. Each frame, Update reads App.Instance.radarRadioState[teamId] and refreshes the
 * labels, but only while logged in and while that team's radio is online. Each button handler
 * checks the same condition and then passes a command string with BroadcastRobotID to
 * Utility.JudgeSendGMOrder. Init has to run before Update reaches UpdateState, because the label
 * fields are only assigned in InitGameObject.
 */
using System.Runtime.Remoting.Messaging;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.Networking;
using UnityEngine.UI;

public class EnvBroadcastPanel : MonoBehaviour
{
    private TextMeshProUGUI EnvName;
    private TextMeshProUGUI InformationWaveStatus;
    private TextMeshProUGUI InterferingStatus;
    private TextMeshProUGUI InterferenceKey;
    private TextMeshProUGUI InterferenceKeySource;
    private Button OpenInformationWave;
    private Button CloseInformationWave;
    private Button CloseInterference;
    private Button InterferenceLv1;
    private Button InterferenceLv2;
    private Button InterferenceLv3;
    private Button RandomGenerateKey;
    private Button SeleCheck;
    private Button Reset;
    private Button CloseBroadcast;
    private Button Close;
    /// <summary>
    /// Also the index into App.Instance.radarRadioState, so it must be a valid index for that
    /// collection.
    /// </summary>
    private int teamId; //0红方 1蓝方
    /// <summary>
    /// Set in Init and inserted as the first format argument of every GM command this panel sends.
    /// </summary>
    private int BroadcastRobotID;

    // Start is called before the first frame update
    void Start()
    {
    }

    public void Init(int team_id)
    {
        // Assigned first, because the robot ID and the title below both depend on it.
        teamId = team_id;
        //红方获取工程车的控制信息
        BroadcastRobotID = teamId == 0 ? 14 : 114;
        // Must come before the title line, since EnvName is only found inside InitGameObject.
        InitGameObject();
        EnvName.text = teamId == 0 ? "红广播" : "蓝广播";
    }

    // Update is called once per frame
    void Update()
    {
        if (teamId == -1) return;
        // When not logged in (app_login_time <= 0) or the radio is offline, UpdateState is skipped
        // and the labels keep their last text.
        if (App.Instance.app_login_time <= 0 || App.Instance.radarRadioState[teamId].is_online != 1) return;
        UpdateState();
    }

    private void UpdateState()
    {
        // Only the value 1 shows the open text; any other value, not just 0, shows closed.
        if (App.Instance.radarRadioState[teamId].push_on_off == 1) //信号传输开关 1 开 0 关
        {
            InformationWaveStatus.text = "开启";
        }
        else
        {
            InformationWaveStatus.text = "关闭";
        }

        if (App.Instance.radarRadioState[teamId].interference_level == 0) // 干扰开关 0 关 1-3 干扰
        {
            InterferingStatus.text = "干扰关闭";
        }
        else
        {
            // For example, interference_level 2 produces "2级干扰".
            InterferingStatus.text = $"{App.Instance.radarRadioState[teamId].interference_level}级干扰";
        }


        // The key string is shown exactly as stored in the state, with no formatting.
        InterferenceKey.text = App.Instance.radarRadioState[teamId].secret_key; //密钥

        // Only 0 and 1 have names; any other source value falls through to the unknown text.
        if (App.Instance.radarRadioState[teamId].secret_source == 0)
        {
            InterferenceKeySource.text = "系统随机";
        }
        else if (App.Instance.radarRadioState[teamId].secret_source == 1)
        {
            InterferenceKeySource.text = "雷达更新";
        }
        else
        {
            InterferenceKeySource.text = "未知";
        }
    }

    private void InitGameObject()
    {
        // Transform.Find with a plain name searches direct children only, so each name must match
        // a direct child of this panel's prefab.
        EnvName = transform.Find("Title").GetComponent<TextMeshProUGUI>();
        InformationWaveStatus = transform.Find("InformationWave").GetComponent<TextMeshProUGUI>();
        InterferingStatus = transform.Find("Interference").GetComponent<TextMeshProUGUI>();
        InterferenceKey = transform.Find("InterferenceKey").GetComponent<TextMeshProUGUI>();
        InterferenceKeySource = transform.Find("InterferenceKeySource").GetComponent<TextMeshProUGUI>();
        OpenInformationWave = transform.Find("OpenInformationWave").GetComponent<Button>();
        CloseInformationWave = transform.Find("CloseInformationWave").GetComponent<Button>();
        CloseInterference = transform.Find("CloseInterference").GetComponent<Button>();
        InterferenceLv1 = transform.Find("InterferenceLv1").GetComponent<Button>();
        InterferenceLv2 = transform.Find("InterferenceLv2").GetComponent<Button>();
        InterferenceLv3 = transform.Find("InterferenceLv3").GetComponent<Button>();
        RandomGenerateKey = transform.Find("RandomGenerateKey").GetComponent<Button>();
        SeleCheck = transform.Find("SeleCheck").GetComponent<Button>();
        Reset = transform.Find("Reset").GetComponent<Button>();
        CloseBroadcast = transform.Find("CloseBroadcast").GetComponent<Button>();
        Close = transform.Find("Close").GetComponent<Button>();
        //按钮登记
        OpenInformationWave.onClick.AddListener(OnOpenInformationWave);
        CloseInformationWave.onClick.AddListener(OnCloseInformationWave);
        CloseInterference.onClick.AddListener(OnCloseInterference);
        InterferenceLv1.onClick.AddListener(OnInterferenceLv1);
        InterferenceLv2.onClick.AddListener(OnInterferenceLv2);
        InterferenceLv3.onClick.AddListener(OnInterferenceLv3);
        RandomGenerateKey.onClick.AddListener(OnRandomGenerateKey);
        SeleCheck.onClick.AddListener(OnSeleCheck);
        Reset.onClick.AddListener(OnReset);
        CloseBroadcast.onClick.AddListener(OnCloseBroadcast);
        Close.onClick.AddListener(OnClose);
    }

    private void OnOpenInformationWave()
    {
        // Same guard as Update, so clicks do nothing while logged out or while the radio is
        // offline.
        if (App.Instance.app_login_time <= 0 || App.Instance.radarRadioState[teamId].is_online != 1) return;
        //发送 GM OPEN ROBOT_ID 1发送
        Utility.JudgeSendGMOrder("-openradio {0} {1}", BroadcastRobotID, 1);
    }

    private void OnCloseInformationWave()
    {
        if (App.Instance.app_login_time <= 0 || App.Instance.radarRadioState[teamId].is_online != 1) return;
        //发送GM OPEN ROBOT_ID 0 关闭
        Utility.JudgeSendGMOrder("-openradio {0} {1}", BroadcastRobotID, 0);
    }

    private void OnCloseInterference()
    {
        if (App.Instance.app_login_time <= 0 || App.Instance.radarRadioState[teamId].is_online != 1) return;
        // Level 0 matches the value UpdateState shows as interference off; the three level buttons
        // below send 1, 2 and 3.
        Utility.JudgeSendGMOrder("-setradiointerference {0} {1}", BroadcastRobotID, 0);
    }

    private void OnInterferenceLv1()
    {
        if (App.Instance.app_login_time <= 0 || App.Instance.radarRadioState[teamId].is_online != 1) return;
        Utility.JudgeSendGMOrder("-setradiointerference {0} {1}", BroadcastRobotID, 1);
    }

    private void OnInterferenceLv2()
    {
        if (App.Instance.app_login_time <= 0 || App.Instance.radarRadioState[teamId].is_online != 1) return;
        Utility.JudgeSendGMOrder("-setradiointerference {0} {1}", BroadcastRobotID, 2);
    }

    private void OnInterferenceLv3()
    {
        if (App.Instance.app_login_time <= 0 || App.Instance.radarRadioState[teamId].is_online != 1) return;
        Utility.JudgeSendGMOrder("-setradiointerference {0} {1}", BroadcastRobotID, 3);
    }

    private void OnRandomGenerateKey()
    {
        // This command carries only the robot ID and no key value.
        if (App.Instance.app_login_time <= 0 || App.Instance.radarRadioState[teamId].is_online != 1) return;
        //下发随机请求密钥 gm -setradiosecretkey {BroadcastRobotID}
        Utility.JudgeSendGMOrder("-setradiosecretkey {0}", BroadcastRobotID);
    }

    private void OnSeleCheck()
    {
        if (App.Instance.app_login_time <= 0 || App.Instance.radarRadioState[teamId].is_online != 1) return;
        // SeleCheck, Reset and CloseBroadcast all send the same -radioctrl command and differ only
        // in the last argument: 1, 0 and 2.
        Utility.JudgeSendGMOrder("-radioctrl {0} 1", BroadcastRobotID);
    }

    private void OnReset()
    {
        if (App.Instance.app_login_time <= 0 || App.Instance.radarRadioState[teamId].is_online != 1) return;
        Utility.JudgeSendGMOrder("-radioctrl {0} 0", BroadcastRobotID);
    }

    private void OnCloseBroadcast()
    {
        if (App.Instance.app_login_time <= 0 || App.Instance.radarRadioState[teamId].is_online != 1) return;
        Utility.JudgeSendGMOrder("-radioctrl {0} 2", BroadcastRobotID);
    }

    private void OnClose()
    {
        // The panel is only hidden, not destroyed, so its fields and listeners stay in place for
        // when it is shown again.
        gameObject.SetActive(false);
    }
}
