/*
 * Drives a control panel for one team's base device. Init stores the team, looks up the child
 * controls, wires the button handlers, caches the team's base status and subscribes to armor-life
 * query results. Each frame Update re-reads that status, shows the shell state and dartboard
 * position, counts down a pending armor query and enables the simulation buttons only while a
 * team-specific user is connected. Every device button sends a GM order string through
 * Utility.JudgeSendGMOrder, but only while logged in with the base online. An armor query shows a
 * wait marker, and either a matching result or a 3-second timeout then rebuilds the rows under
 * Content.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

public class EnvBasePanel : MonoBehaviour
{
    private GameObject ArmorQueryWait;
    private Transform Content;
    private Button OpenShell;
    private Button CloseShell;
    private Button BaseArmorSelfCheck;
    private Button DartBoardSelfCheck;
    private Button RandomPoint;
    private Button MoveLeft;
    private Button Reset;
    private Button MoveRight;
    private Button BtnBaseStationary;
    private Button BtnRandomlyStationary;
    private Button BtnRandomlyMoving;
    private Button BtnEndMoving;
    private Button BtnDartsHitting;
    private Button BtnThrowDart;
    private Button ManualQuery;
    private Button Close;
    private TMP_Text Title;
    private TMP_Text ShellStatus;
    private TMP_Text DartBoardLocation;
    private TMP_Text QueryTime;
    private Button StopBtn;
    /// <summary>
    /// Stays -1 until Init runs, so Update does nothing before then; 0 picks the red title and the
    /// other team's index picks blue.
    /// </summary>
    private int teamId = -1;
    private BaseRobotDevStatus baseStatus;
    /// <summary>
    /// Seconds left on a pending armor query. Any value at or below zero means no query is pending.
    /// QueryBaseArmor sets it to 3 and UpdateOnline counts it down.
    /// </summary>
    private float queryOverTime = -1f;
    /// <summary>
    /// Rows instantiated under Content. Each new query, result or timeout destroys and clears them
    /// before adding new ones.
    /// </summary>
    private List<GameObject> ArmorStatusObj;
    private GameObject armorStatusPrefab; //装甲板状态预制体（销毁时释放）
    /// <summary>
    /// teamId must be set before InitGameObject, because the title text is chosen from it there;
    /// the same index selects the cached base status entry.
    /// </summary>
    public void Init(int team_id)
    {
        teamId = team_id;
        InitGameObject();
        baseStatus = App.Instance.baseRobotDevStatus[teamId];
        ArmorStatusObj = new List<GameObject>();
        App.Instance.ServerUIAddEvent(10245, OnBaseArmorLifeQueryResult, false);
    }
    /// <summary>
    /// Unsubscribes the same handler that Init registered for event 10245, so results stop reaching
    /// a destroyed panel.
    /// </summary>
    void OnDestroy()
    {
        App.Instance.RemoveEvent(10245, OnBaseArmorLifeQueryResult);
        if(armorStatusPrefab != null)
        {
            Addressables.Release(armorStatusPrefab);
            armorStatusPrefab = null;
        }
    }
    /// <summary>
    /// The order matters: the status entry is refreshed first, so the online check below uses the
    /// current value.
    /// </summary>
    private void Update()
    {
        if (teamId == -1) return;
        if (App.Instance.app_login_time > 0)
            UpdateDate();
        // While logged out or with the base offline, any pending query is dropped. The timer is
        // cleared, the wait marker hidden and the query button re-enabled, so the timeout row
        // never appears in that state.
        if (App.Instance.app_login_time <= 0 || baseStatus.online != 1)
        {
            queryOverTime = -1;
            ArmorQueryWait.SetActive(false);
            ManualQuery.interactable = true;
            return;
        }
        
        UpdateOnline();
        UpdateBaseOpBtn();
    }
    
    /// <summary>
    /// Picks UID 108 for team 0 and UID 8 otherwise. If that user is missing or not connected, the
    /// six simulation buttons are disabled; otherwise they are enabled. The six are always switched
    /// together, so BtnBaseStationary's state alone decides whether anything needs changing.
    /// </summary>
    void UpdateBaseOpBtn()
    {
        int uid = 0;
        if(teamId==0)
            uid = 108;
        else
            uid = 8;
        User user = App.Instance.FindUser_ByUID((ulong)uid);
        if (user == null || !user.m_data.m_status.connState)
        {
            if (BtnBaseStationary.interactable == true)
            {
                BtnBaseStationary.interactable = false;
                BtnRandomlyStationary.interactable = false;
                BtnEndMoving.interactable = false;
                BtnRandomlyMoving.interactable = false;
                BtnDartsHitting.interactable = false;
                BtnThrowDart.interactable = false;
            }
        }
        else
        {
            if (BtnBaseStationary.interactable == false)
            {
                BtnBaseStationary.interactable = true;
                BtnRandomlyStationary.interactable = true;
                BtnRandomlyMoving.interactable = true;
                BtnEndMoving.interactable = true;
                BtnDartsHitting.interactable = true;
                BtnThrowDart.interactable = true;
            }
        }
    }
    
    /// <summary>
    /// Each child path must exist. Transform.Find returns null for a missing child, and the
    /// following GetComponent or gameObject access then throws.
    /// </summary>
    private void InitGameObject()
    {
        ArmorQueryWait = transform.Find("ArmorQueryWait").gameObject;
        Content = transform.Find("ScrollRect/Viewport/Content");
        OpenShell = transform.Find("OpenShell").GetComponent<Button>();
        CloseShell = transform.Find("CloseShell").GetComponent<Button>();
        BaseArmorSelfCheck = transform.Find("BaseArmorSelfCheck").GetComponent<Button>();
        DartBoardSelfCheck = transform.Find("DartBoardSelfCheck").GetComponent<Button>();
        RandomPoint = transform.Find("RandomPoint").GetComponent<Button>();
        MoveLeft = transform.Find("MoveLeft").GetComponent<Button>();
        Reset = transform.Find("Reset").GetComponent<Button>();
        MoveRight = transform.Find("MoveRight").GetComponent<Button>();
        StopBtn = transform.Find("Stop").GetComponent<Button>();
        BtnBaseStationary = transform.Find("BaseStationary").GetComponent<Button>();
        BtnRandomlyStationary = transform.Find("RandomlyStationary").GetComponent<Button>();
        BtnRandomlyMoving = transform.Find("RandomlyMoving").GetComponent<Button>();
        BtnEndMoving = transform.Find("EndMoving").GetComponent<Button>();
        BtnDartsHitting = transform.Find("DartsHitting").GetComponent<Button>();
        BtnThrowDart = transform.Find("ThrowDart").GetComponent<Button>();
        ManualQuery = transform.Find("ManualQuery").GetComponent<Button>();
        Close = transform.Find("Close").GetComponent<Button>();
        Title = transform.Find("Title").GetComponent<TMP_Text>();
        ShellStatus = transform.Find("ShellStatus").GetComponent<TMP_Text>();
        DartBoardLocation = transform.Find("DartBoardLocation").GetComponent<TMP_Text>();
        QueryTime = transform.Find("QueryTime").GetComponent<TMP_Text>();
        Title.text = teamId == 0 ? "红基地" : "蓝基地";
        OpenShell.onClick.AddListener(OnOpenShell);
        CloseShell.onClick.AddListener(OnCloseShell);
        BaseArmorSelfCheck.onClick.AddListener(OnBaseArmorSelfCheck);
        DartBoardSelfCheck.onClick.AddListener(OnDartBoardSelfCheck);
        RandomPoint.onClick.AddListener(OnRandomPoint);
        MoveLeft.onClick.AddListener(OnMoveLeft);
        Reset.onClick.AddListener(OnReset);
        MoveRight.onClick.AddListener(OnMoveRight);
        BtnBaseStationary.onClick.AddListener(OnBtnBaseStationary);
        BtnRandomlyStationary.onClick.AddListener(OnBtnRandomlyStationary);
        BtnRandomlyMoving.onClick.AddListener(OnBtnRandomlyMoving);
        BtnEndMoving.onClick.AddListener(OnBtnEndMoving);
        BtnDartsHitting.onClick.AddListener(OnBtnDartsHitting);
        BtnThrowDart.onClick.AddListener(OnBtnBtnThrowDart);
        Close.onClick.AddListener(OnClose);
        ManualQuery.onClick.AddListener(QueryBaseArmor);
        StopBtn.onClick.AddListener(OnStopBtn);
    }

    /// <summary>
    /// Like every device button below, it returns silently unless logged in with the base online;
    /// this one sends the basedev order with mode 4.
    /// </summary>
    void OnStopBtn()
    {
        if (App.Instance.app_login_time <= 0 || baseStatus.online != 1)
            return;
        Utility.JudgeSendGMOrder("-basedev {0} 4", teamId);
    }
    
    /// <summary>
    /// Targets the opposing team with 1 - teamId, so team 0 sends team 1 and team 1 sends team 0.
    /// The four simulation handlers differ only in the mode argument, 1 to 4.
    /// </summary>
    void OnBtnBaseStationary()
    {
        if (App.Instance.app_login_time <= 0 || baseStatus.online != 1)
            return;
        Utility.JudgeSendGMOrder(string.Format("-changedarttarget {0} {1}", 1-teamId, 1));
        string info = "模拟基地固定";
        Debuger.Log(DebugLogEnum.JUDGE, string.Format(info));
    }

    void OnBtnRandomlyStationary()
    {
        if (App.Instance.app_login_time <= 0 || baseStatus.online != 1)
            return;
        Utility.JudgeSendGMOrder(string.Format("-changedarttarget {0} {1}", 1-teamId, 2));
        string info = "模拟随机固定";
        Debuger.Log(DebugLogEnum.JUDGE, string.Format(info));
    }
    
    void OnBtnRandomlyMoving()
    {
        if (App.Instance.app_login_time <= 0 || baseStatus.online != 1)
            return;
        Utility.JudgeSendGMOrder(string.Format("-changedarttarget {0} {1}", 1-teamId, 3));
        string info = "模拟随机移动";
        Debuger.Log(DebugLogEnum.JUDGE, string.Format(info));
    }
    
    void OnBtnEndMoving()
    {
        if (App.Instance.app_login_time <= 0 || baseStatus.online != 1)
            return;
        Utility.JudgeSendGMOrder(string.Format("-changedarttarget {0} {1}", 1-teamId, 4));
        string info = "模拟末端移动";
        Debuger.Log(DebugLogEnum.JUDGE, string.Format(info));
    }

    /// <summary>
    /// Unlike the changedarttarget handlers, this one uses the panel's own team with basedarttarget
    /// mode 3.
    /// </summary>
    void OnBtnBtnThrowDart()
    {
        if (App.Instance.app_login_time <= 0 || baseStatus.online != 1)
            return;
        Utility.JudgeSendGMOrder(string.Format("-basedarttarget {0} {1}", teamId, 3));
        string info = "模拟飞镖发出";
        Debuger.Log(DebugLogEnum.JUDGE, string.Format(info));
    }

    /// <summary>
    /// The robot id is 10 for team 0 and 110 otherwise, the same ids the armor query uses; 255 is
    /// passed as the second argument.
    /// </summary>
    void OnBtnDartsHitting()
    {
        if (App.Instance.app_login_time <= 0 || baseStatus.online != 1)
            return;
        int uid = 0;
        if (teamId == 0)
            uid = 10;
        else
            uid = 110;
        Utility.JudgeSendGMOrder(string.Format("-darthit {0} {1}", uid,255));
        string info = "模拟飞镖击中";
        Debuger.Log(DebugLogEnum.JUDGE, string.Format(info));
    }

    /// <summary>
    /// Re-reads the entry for teamId on every logged-in frame, so the online check and the
    /// displayed fields follow the current entry in App.Instance.
    /// </summary>
    void UpdateDate()
    {
        baseStatus = App.Instance.baseRobotDevStatus[teamId];
    }

    /// <summary>
    /// Decrements the timer by frame time. For example, 3 seconds at 60 fps expires after about 180
    /// frames and then fires QueryOverTime once, since the timer is then no longer positive. A
    /// shell_status outside 0 to 4 leaves the previous text in place.
    /// </summary>
    void UpdateOnline()
    {
        if (queryOverTime > 0)
        {
            queryOverTime -= UnityEngine.Time.deltaTime;
            if (queryOverTime <= 0)
            {
                QueryOverTime();
            }
        }

        switch (baseStatus.shell_status)
        {
            case 0:
                ShellStatus.text = "护甲已闭合";
                break;
            case 1:
                ShellStatus.text = "护甲展开中";
                break;
            case 2:
                ShellStatus.text = "护甲闭合中";
                break;
            case 3:
                ShellStatus.text = "护甲已展开";
                break;
            case 4:
                ShellStatus.text = "急停中";
                break;
        }

        DartBoardLocation.text = string.Format("{0}mm", baseStatus.dartboard_position);
    }

    /// <summary>
    /// Drops windmill results and results for a robot other than this team's (10 for team 0, 110
    /// for team 1). A matching result is accepted even with no query pending. It replaces the rows,
    /// ends the wait state and builds one row per robotTotalArmorNum from lifeInfos in order.
    /// </summary>
    void OnBaseArmorLifeQueryResult(RecvProtoEvent ev)
    {
        S1BattleProto2022ClientRobotArmorLifeQueryResult result = new S1BattleProto2022ClientRobotArmorLifeQueryResult();
        result.UnPack(ev.header,new ByteBuffer(ev.body));
        if (result.isWindMill == 1 )
        {
            return;
        }
        if ((result.robotId == 10 && teamId == 0)||(result.robotId == 110 && teamId == 1))
        {
            if (ArmorStatusObj.Count > 0)
            {
                for (int i = 0; i < ArmorStatusObj.Count; i++)
                {
                    if(ArmorStatusObj[i] != null)
                        GameObject.Destroy(ArmorStatusObj[i]);
                }
                ArmorStatusObj.Clear();
            }
            ArmorQueryWait.SetActive(false);
            queryOverTime = -1;
            ManualQuery.interactable = true;
            for (int i = 0; i < result.robotTotalArmorNum; i++)
            {
                // WaitForCompletion blocks until the load finishes. The first handle is kept in
                // armorStatusPrefab for OnDestroy to release, and every later one is released
                // right after instantiation, so only one load stays held.
                GameObject tempObj = Addressables.LoadAssetAsync<GameObject>("ServerUI/ArmorStatus").WaitForCompletion();
                GameObject obj =  Instantiate(tempObj);
                if(armorStatusPrefab == null) armorStatusPrefab = tempObj; else Addressables.Release(tempObj);
                obj.transform.SetParent(Content);
                obj.transform.GetComponent<ArmorStatus>().Init(result.lifeInfos[i].moduleId,result.lifeInfos[i].lifeState);
                ArmorStatusObj.Add(obj);
            }
        }
    }

    /// <summary>
    /// Runs when the 3-second timer expires without a matching result. It replaces the rows with a
    /// single row initialised with (0, 0) and re-enables the query button.
    /// </summary>
    void QueryOverTime()
    {
        if (ArmorStatusObj.Count > 0)
        {
            for (int i = 0; i < ArmorStatusObj.Count; i++)
            {
                if(ArmorStatusObj[i] != null)
                    GameObject.Destroy(ArmorStatusObj[i]);
            }
            ArmorStatusObj.Clear();
        }
        ArmorQueryWait.SetActive(false);
        ManualQuery.interactable = true;
        GameObject tempObj = Addressables.LoadAssetAsync<GameObject>("ServerUI/ArmorStatus").WaitForCompletion();
        GameObject obj =  Instantiate(tempObj);
        if(armorStatusPrefab == null) armorStatusPrefab = tempObj; else Addressables.Release(tempObj);
        obj.transform.SetParent(Content);
        obj.transform.GetComponent<ArmorStatus>().Init(0,0);
        ArmorStatusObj.Add(obj);
    }
    
    /// <summary>
    /// Sends basedev mode 1; close, self-check and stop send modes 2, 0 and 4.
    /// </summary>
    void OnOpenShell()
    {
        if (App.Instance.app_login_time <= 0 || baseStatus.online != 1)
            return;
        Utility.JudgeSendGMOrder("-basedev {0} 1", teamId);
    }

    void OnCloseShell()
    {
        if (App.Instance.app_login_time <= 0 || baseStatus.online != 1)
            return;
        Utility.JudgeSendGMOrder("-basedev {0} 2", teamId);
    }

    void OnBaseArmorSelfCheck()
    {
        if (App.Instance.app_login_time <= 0 || baseStatus.online != 1)
            return;
        Utility.JudgeSendGMOrder("-basedev {0} 0", teamId);
    }

    /// <summary>
    /// The basedarttarget handlers below send the same order with second arguments 1, 252, 255, 253
    /// and 254 respectively, always followed by 0.
    /// </summary>
    void OnDartBoardSelfCheck()
    {
        if (App.Instance.app_login_time <= 0 || baseStatus.online != 1)
            return;
        Utility.JudgeSendGMOrder("-basedarttarget {0} {1} {2}", teamId, 1, 0);
    }

    void OnRandomPoint()
    {
        if (App.Instance.app_login_time <= 0 || baseStatus.online != 1)
            return;
        Utility.JudgeSendGMOrder("-basedarttarget {0} {1} {2}", teamId, 252, 0);
    }

    void OnMoveLeft()
    {
        if (App.Instance.app_login_time <= 0 || baseStatus.online != 1)
            return;
        Utility.JudgeSendGMOrder("-basedarttarget {0} {1} {2}", teamId, 255, 0);
    }

    void OnReset()
    {
        if (App.Instance.app_login_time <= 0 || baseStatus.online != 1)
            return;
        Utility.JudgeSendGMOrder("-basedarttarget {0} {1} {2}", teamId, 253, 0);
    }

    void OnMoveRight()
    {
        if (App.Instance.app_login_time <= 0 || baseStatus.online != 1)
            return;
        Utility.JudgeSendGMOrder("-basedarttarget {0} {1} {2}", teamId, 254, 0);
    }

    /// <summary>
    /// Bound to ManualQuery and public. It sends the query without checking login or online state,
    /// stamps the local time, clears old rows, shows the wait marker, disables the button and
    /// starts the 3-second timeout. The button comes back through a result, the timeout or the
    /// offline reset in Update.
    /// </summary>
    public void QueryBaseArmor()
    {
        if(teamId == 0)
            Utility.JudgeSendGMOrder("-amorlife {0}", 10);
        else
            Utility.JudgeSendGMOrder("-amorlife {0}", 110);
        string dateTimeString = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");  // 自定义格式
        QueryTime.text = string.Format("最近查询时间：{0}", dateTimeString);
        for (int i = 0; i < ArmorStatusObj.Count; i++)
        {
            if (ArmorStatusObj[i] != null)
            {
                GameObject.Destroy(ArmorStatusObj[i]);
            }
        }
        ArmorStatusObj.Clear();
        ArmorQueryWait.SetActive(true);
        ManualQuery.interactable = false;
        queryOverTime = 3;
    }

    /// <summary>
    /// Deactivating the panel stops Unity from calling Update, so a pending timeout pauses until
    /// the panel is shown again.
    /// </summary>
    void OnClose()
    {
        gameObject.SetActive(false);
    }
}
