/*
 * Drives a control panel for one team's outpost. Init stores the team, binds child widgets and
 * button listeners, and subscribes to armor query results. Each frame, Update checks login and the
 * outpost's online state in App.Instance, then counts down any pending armor query and redraws
 * spin status, temperature and magnet state. Buttons send text commands through
 * Utility.JudgeSendGMOrder, addressed by robotid. An armor query clears the list, shows a wait box
 * and starts a 3 second countdown; a matching result or the timeout then hides the box, re-enables
 * the button and rebuilds the ArmorStatus rows under Content.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.AddressableAssets;
using System;

public class EnvOutpostPanel : MonoBehaviour
{
    /// <summary>
    /// Stays -1 until Init runs, and Update and QueryBaseArmor return early while it is -1. Once
    /// set, it is the index into App.Instance.outpostInfo.
    /// </summary>
    private int teamId = -1;
    private GameObject ArmorQueryWait;
    private Transform Content;
    private Button RotateHalfFoward; //小陀螺半速顺时针
    private Button RotateHalfBack;   //小陀螺半速逆时针
    private Button RotateFoward;   //小陀螺全速顺时针
    private Button RotateBack;    //小陀螺全速逆时针
    private Button Reset;    //复位
    private Button PowerOn;      //供电
    private Button PowerOff;     //断电
    private Button Stop;      //停止动作
    private Button ManualQuery;      //查询基地装甲板
    private Button SlefCheck;        //手动自检
    private Button Close;    //关闭
    private TextMeshProUGUI Title;   //标题
    private TextMeshProUGUI Status;  //基地装甲板的状态
    private TextMeshProUGUI Temperature; //基地装甲板的温度
    private TextMeshProUGUI ElectromagnetStatus; //基地装甲板的电磁铁状态
    private TMP_Text QueryTime; //基地装甲板的查询时间
    private int robotid;    // 前哨站机器人ID
    private float queryOverTime = -1; //查询基地装甲板的时间，-1代表当前没有基地装甲板的查询，若大于0，则表明正在查询过程中
    /// <summary>
    /// Rows currently shown under Content. Every path that rebuilds the list destroys these rows
    /// and clears it first, so rows never pile up across queries.
    /// </summary>
    private List<GameObject> ArmorStatusObj; //装甲板的状态对象
    private GameObject armorStatusPrefab; //装甲板状态预制体（销毁时释放）

    public void Init(int team_id) 
    {
        // teamId must be set before InitGameObject, because InitGameObject reads it to pick the
        // title text.
        teamId = team_id;
        InitGameObject();
        // Team 0 maps to robot 11 and any other team maps to 111. This id addresses every command
        // and filters incoming query results.
        robotid = teamId == 0 ? 11 : 111;
        ArmorStatusObj = new List<GameObject>();
        // The subscription is undone only in OnDestroy, not when the panel is closed.
        App.Instance.ServerUIAddEvent(10245, OnOutpostArmorLifeQueryResult, false);
    }

    void OnDestroy()
    {
        App.Instance.RemoveEvent(10245, OnOutpostArmorLifeQueryResult);
        if(armorStatusPrefab != null)
        {
            // Releases the one prefab handle kept by the row-building code, then nulls the field
            // so the handle is not released twice.
            Addressables.Release(armorStatusPrefab);
            armorStatusPrefab = null;
        }
    }

    void Update()
    {
        if(teamId == -1)
        {  
            return;
        }

        // When not logged in or the outpost is offline, any pending query is cancelled and the
        // query button is re-enabled. A query started while offline therefore ends here on the
        // next frame, not after 3 seconds. The status texts keep their last values because
        // UpdateOnline is skipped.
        if(App.Instance.app_login_time <= 0 || App.Instance.outpostInfo[teamId].online != 1)
        {
            queryOverTime = -1;
            ArmorQueryWait.SetActive(false);
            ManualQuery.interactable = true;
            return;
        }

        UpdateOnline();
    }

    //获取各游戏物体
    void InitGameObject()
    {
        // Each lookup uses child names under this transform. A missing child makes .gameObject or
        // GetComponent throw, so the hierarchy names must match these strings exactly, including
        // spacing.
        ArmorQueryWait = transform.Find("ArmorQueryWait").gameObject;
        Content = transform.Find("ScrollRect/Viewport/Content");
        RotateHalfFoward = transform.Find("RotateHalfFoward").GetComponent<Button>();
        RotateHalfBack = transform.Find("RotateHalfBack").GetComponent<Button>();
        RotateFoward = transform.Find("RotateFoward").GetComponent<Button>();
        RotateBack = transform.Find("RotateBack ").GetComponent<Button>();
        Reset = transform.Find("Reset").GetComponent<Button>();
        PowerOn = transform.Find("PowerOn").GetComponent<Button>();
        PowerOff = transform.Find("PowerOff").GetComponent<Button>();
        Stop = transform.Find("Stop").GetComponent<Button>();
        ManualQuery = transform.Find("ManualQuery").GetComponent<Button>();
        // The field SlefCheck is bound to the child named SelfCheck.
        SlefCheck = transform.Find("SelfCheck").GetComponent<Button>();
        Close = transform.Find("Close").GetComponent<Button>();
        Title = transform.Find("Title").GetComponent<TextMeshProUGUI>();
        Status = transform.Find("Status").GetComponent<TextMeshProUGUI>();
        Temperature = transform.Find("Temperature").GetComponent<TextMeshProUGUI>();
        ElectromagnetStatus = transform.Find("ElectromagnetStatus").GetComponent<TextMeshProUGUI>();
        QueryTime = transform.Find("QueryTime").GetComponent<TMP_Text>();
        
        //添加回调方法
        Title.text = teamId == 0 ? "红前哨站" : "蓝前哨站";
        RotateHalfFoward.onClick.AddListener(OnRotateHalfFoward);
        RotateHalfBack.onClick.AddListener(OnRotateHalfBack);
        RotateFoward.onClick.AddListener(OnRotateFoward);
        RotateBack.onClick.AddListener(OnRotateBack);
        Reset.onClick.AddListener(OnReset);
        PowerOn.onClick.AddListener(OnPowerOn);
        PowerOff.onClick.AddListener(OnPowerOff);
        Stop.onClick.AddListener(OnStop);
        Close.onClick.AddListener(OnClose);
        // ManualQuery calls the public QueryBaseArmor directly, which checks only teamId and not
        // login or online state.
        ManualQuery.onClick.AddListener(QueryBaseArmor);
        SlefCheck.onClick.AddListener(OnSlefCheck);
    }

    //更新前哨站在线的界面内容
    void UpdateOnline()
    {
        if(queryOverTime > 0)
        {
            // Example: at 60 frames per second each step subtracts about 0.0167, so the 3 second
            // budget runs out after roughly 180 frames.
            queryOverTime -= Time.deltaTime; //时间采用了近似时间差方法，因为Update每帧执行时间几乎不变，所以用每帧间隔时间来近似每帧执行之间的时间
            if(queryOverTime <= 0)
            {  //当查询基地时间超过3秒表明基地装甲板查询器通信超时
                // QueryOverTime does not reset queryOverTime. The value is already at or below
                // zero, so this branch is skipped on later frames until a new query sets it again.
                QueryOverTime();
            }
        }

        // Codes 1 and 2 are the same numbers the rotate buttons send as direction, shown here as
        // clockwise and counterclockwise. Any code outside 0 to 4 shows unknown status.
        if(App.Instance.outpostInfo[teamId].status_code == 0)
        {
            Status.text = "空闲";
        }
        else if(App.Instance.outpostInfo[teamId].status_code == 1)
        {
            // The float comparison is exact: only a ratio of exactly 0.5 or 1 gets a speed label,
            // and any other value shows unknown speed.
            if(App.Instance.outpostInfo[teamId].spin_speed_ratio == 0.5f) 
            {
                Status.text = "顺时针半速旋转中";
            }
            else if(App.Instance.outpostInfo[teamId].spin_speed_ratio == 1) 
            {
                Status.text = "顺时针满速旋转中";
            }
            else
            {
                Status.text = "转速未知";
            }
        }
        else if(App.Instance.outpostInfo[teamId].status_code == 2)
        {
            if(App.Instance.outpostInfo[teamId].spin_speed_ratio == 0.5f) 
            {
                Status.text = "逆时针半速旋转中";
            }
            else if(App.Instance.outpostInfo[teamId].spin_speed_ratio == 1) 
            {
                Status.text = "逆时针满速旋转中";
            }
            else
            {
                Status.text = "转速未知";
            }
        }
        else if(App.Instance.outpostInfo[teamId].status_code == 3)
        {
            Status.text = "复位中";
        }
        else if(App.Instance.outpostInfo[teamId].status_code == 4)
        {
            Status.text = "已复位";
        }
        else
        {
            Status.text = "状态未知";
        }

        Temperature.text = App.Instance.outpostInfo[teamId].cur_temperature.ToString() + "℃";
        // Any value other than 1 or 0 shows an unknown magnet state.
        if(App.Instance.outpostInfo[teamId].is_magnet_on == 1)
        {
            ElectromagnetStatus.text = "上电";
        }
        else if(App.Instance.outpostInfo[teamId].is_magnet_on == 0)
        {
            ElectromagnetStatus.text = "断电";
        }
        else
        {
            ElectromagnetStatus.text = "状态未知";
        }
    }

    //刷新前哨战的装甲板血量信息(主要用于手动查询)
    void OnOutpostArmorLifeQueryResult(RecvProtoEvent ev)
    {
        S1BattleProto2022ClientRobotArmorLifeQueryResult msg = new S1BattleProto2022ClientRobotArmorLifeQueryResult();
        msg.UnPack(ev.header, new ByteBuffer(ev.body));

        // Windmill results arrive on the same event and are ignored here.
        if(msg.isWindMill == 1) 
        {
            return;
        }

        // Only results for this panel's robot rebuild the list. A result is applied even when no
        // query is pending, so a late reply replaces the placeholder row left by a timeout.
        if(msg.robotId == robotid)
        {   //如果旧的对象没有被删除，先删除（这是为了处理上一次查询信息返回和这次查询信息返回的时间间隔极近）
            if(ArmorStatusObj.Count > 0)
            {
                for(int i = 0; i < ArmorStatusObj.Count; i++)
                {
                    if(ArmorStatusObj[i] != null)
                    {
                        GameObject.Destroy(ArmorStatusObj[i]);
                    }
                }
                ArmorStatusObj.Clear();
            }

            ArmorQueryWait.SetActive(false); //关闭查询等待框
            queryOverTime = -1; //重置查询超时
            ManualQuery.interactable = true; //开启手动查询按钮使用，这是为了防止疯狂手动查询

            // Builds one row per armor, taking module id and life state from lifeInfos at the same
            // index. A count of zero leaves the list empty with the wait box hidden.
            for(int i = 0; i < msg.robotTotalArmorNum; i++)
            {   //初始化装甲板信息
                // WaitForCompletion blocks the current frame until the prefab has loaded.
                GameObject obj = Addressables.LoadAssetAsync<GameObject>("ServerUI/ArmorStatus").WaitForCompletion();
    
                GameObject childObj = GameObject.Instantiate(obj);
                // Only the first handle is kept, for release in OnDestroy. Each later load is
                // released right after instancing, so the panel holds at most one handle.
                if(armorStatusPrefab == null) armorStatusPrefab = obj; else Addressables.Release(obj);
                childObj.transform.SetParent(Content);
                childObj.transform.GetComponent<ArmorStatus>().Init(msg.lifeInfos[i].moduleId, msg.lifeInfos[i].lifeState);
                ArmorStatusObj.Add(childObj);
            }
        }
    }

    //前哨战查询装甲返回超时
    void QueryOverTime()
    {
        if(ArmorStatusObj.Count > 0)
        {
            for(int i = 0; i < ArmorStatusObj.Count; i++)
            {
                if(ArmorStatusObj[i] != null)
                {
                    GameObject.Destroy(ArmorStatusObj[i]);
                }
            }
            ArmorStatusObj.Clear();
        }
        
        ArmorQueryWait.SetActive(false); //关闭查询等待框
        ManualQuery.interactable = true; //开启手动查询按钮使用，这是为了防止疯狂手动查询

        GameObject obj = Addressables.LoadAssetAsync<GameObject>("ServerUI/ArmorStatus").WaitForCompletion();
        
        GameObject childObj = GameObject.Instantiate(obj);
        if(armorStatusPrefab == null) armorStatusPrefab = obj; else Addressables.Release(obj);
        childObj.transform.SetParent(Content);
        // On timeout, the list shows a single row built with module id 0 and life state 0 in place
        // of real data.
        childObj.transform.GetComponent<ArmorStatus>().Init(0, 0);
        ArmorStatusObj.Add(childObj);
    }

    //半速顺时针
    void OnRotateHalfFoward()
    {
        if(App.Instance.app_login_time <= 0 || App.Instance.outpostInfo[teamId].online != 1) 
        {
            return;
        }

        // The third argument 0.5 asks for half speed; the full-speed commands leave it out.
        Utility.JudgeSendGMOrder("-outpostdev {0} {1} {2}", robotid, 1, 0.5f);
    }

    //半速逆时针
    void OnRotateHalfBack()
    {
        if(App.Instance.app_login_time <= 0 || App.Instance.outpostInfo[teamId].online != 1) 
        {
            return;
        }

        Utility.JudgeSendGMOrder("-outpostdev {0} {1} {2}", robotid, 2, 0.5f);
    }

    //全速顺时针
    void OnRotateFoward()
    {
        if(App.Instance.app_login_time <= 0 || App.Instance.outpostInfo[teamId].online != 1) 
        {
            return;
        }

        Utility.JudgeSendGMOrder("-outpostdev {0} {1}", robotid, 1);
    }

    //全速逆时针
    void OnRotateBack()
    {
        if(App.Instance.app_login_time <= 0 || App.Instance.outpostInfo[teamId].online != 1) 
        {
            return;
        }
        Utility.JudgeSendGMOrder("-outpostdev {0} {1}", robotid, 2);
    }

    //复位
    void OnReset()
    {
        if(App.Instance.app_login_time <= 0 || App.Instance.outpostInfo[teamId].online != 1) 
        {
            return;
        }
        // Mode codes sent by these buttons: 1 clockwise, 2 counterclockwise, 3 reset, 4 stop, 5
        // power off, 6 power on.
        Utility.JudgeSendGMOrder("-outpostdev {0} {1}", robotid, 3);
    }

    //供电
    void OnPowerOn()
    {
        if(App.Instance.app_login_time <= 0 || App.Instance.outpostInfo[teamId].online != 1) 
        {
            return;
        }
        Utility.JudgeSendGMOrder("-outpostdev {0} {1}", robotid, 6);
    }

    //断电
    void OnPowerOff()
    {
        if(App.Instance.app_login_time <= 0 || App.Instance.outpostInfo[teamId].online != 1) 
        {
            return;
        }
        Utility.JudgeSendGMOrder("-outpostdev {0} {1}", robotid, 5);
    }

    //停止动作
    void OnStop()
    {
        if(App.Instance.app_login_time <= 0 || App.Instance.outpostInfo[teamId].online != 1) 
        {
            return;
        }
        Utility.JudgeSendGMOrder("-outpostdev {0} {1}", robotid, 4);
    }

    //查询前哨战装甲板状态
    public void QueryBaseArmor()
    {
        if(teamId == -1)
        {
            return;
        }

        // Sends the request before the UI is reset. The reply is handled by
        // OnOutpostArmorLifeQueryResult.
        Utility.JudgeSendGMOrder("-amorlife {0}", this.robotid);
        // Local time of the request. It stays shown as the last query time whether or not an
        // answer arrives.
        string query_Date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        QueryTime.text = string.Format("最近查询时间：{0}", query_Date);
        // Old rows are removed now so stale results do not stay visible during the wait.
        for(int i = 0; i < ArmorStatusObj.Count; i++)
        {
            if(ArmorStatusObj[i] != null)
            {
                GameObject.Destroy(ArmorStatusObj[i]);
            }
        }
        ArmorStatusObj.Clear();
        ArmorQueryWait.SetActive(true); //查询等待
        ManualQuery.interactable = false; //防止疯狂点击手动查询
        // Starts the countdown last. UpdateOnline times out after 3 seconds of frames unless a
        // matching result resets the value to -1 first.
        queryOverTime = 3; //设置查询时间计时为3s
    }

    //手动自检
    void OnSlefCheck()
    {
        if(App.Instance.app_login_time <= 0 || App.Instance.outpostInfo[teamId].online != 1) 
        {
            return;
        }

        // Sends the self-check command with argument 1 for this robot, behind the same login and
        // online guard as the motion buttons.
        Utility.JudgeSendGMOrder("-irarmorselfcheck {0} {1}", robotid, 1);
    }

    //关闭界面
    void OnClose()
    {
        // Hiding the panel stops Update, so a pending query countdown pauses until the panel is
        // shown again. The event subscription stays in place.
        gameObject.SetActive(false);
    }
}
