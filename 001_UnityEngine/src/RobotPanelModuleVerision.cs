/*
 * Shows a robot's module versions in two scrolling areas, one for modules flagged important and
 * one for the rest. Init finds the child widgets, subscribes to server event 10262 and sends the
 * first query. Each query clears the rows, shows the wait indicator, disables the query button and
 * starts a three-second countdown that Update runs down. A matching reply builds rows from a
 * loaded prefab, labels each one through SetModuleNameAndID and reorders them by id. If the
 * countdown runs out first, QueryOverTime puts a single failure row in each area instead. Init
 * must be called first, since the row lists and widget references are only set up from there.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;


public class RobotPanelModuleVerision : MonoBehaviour
{
    GameObject QueryWait;
    Transform mainModuleRect;
    Transform otherModuleRect;
    Button ModuleVersionQuery;
    TextMeshProUGUI QueryTime;
    /// <summary>
    /// Rows currently shown in each area. Every path that rebuilds rows first destroys these
    /// objects and clears the lists, so no stale row stays visible.
    /// </summary>
    List<GameObject> MainModuleVersionObj;
    List<GameObject> OtherModuleVersionObj;
    bool m_connState;
    int robotID;
    User robot;

    void Start()
    {

    }

    /// <summary>
    /// The order matters: InitGameObject must run before QueryModuleVersion, because the query uses
    /// the button, the wait indicator and the lists. The handler is registered before the first
    /// query is sent, so the reply to that query can be received.
    /// </summary>
    public void Init(int robotid)
    {
        InitGameObject();
        if (MainModuleVersionObj == null)
        {
            MainModuleVersionObj = new List<GameObject>();
        }
        if (OtherModuleVersionObj == null)
        {
            OtherModuleVersionObj = new List<GameObject>();
        }
        App.Instance.ServerUIAddEvent(10262, ModuleQueryResult);
        robotID = robotid;
        robot = App.Instance.FindUser_ByUID((ulong)robotID);
        // The lookup result is dereferenced directly, so Init throws if the lookup returns null
        // for this id.
        m_connState = robot.m_data.m_status.connState;
        QueryModuleVersion();
    }

    private void OnDestroy()
    {
        // Unsubscribes with the same event id and delegate used in Init. It then releases the one
        // cached prefab handle; every other handle was released right after its instance was made.
        App.Instance.RemoveEvent(10262, ModuleQueryResult);
        if (moduleVersionStatusPrefab != null)
        {
            Addressables.Release(moduleVersionStatusPrefab);
            moduleVersionStatusPrefab = null;
        }
    }

    /// <summary>
    /// Seconds left before a pending query counts as failed. Any value at or below zero means no
    /// query is pending, and -1 is the idle value written after a reply or at start.
    /// </summary>
    private float queryOverTime = -1.0f;
    private GameObject moduleVersionStatusPrefab; // released at destroy, as the rows use it
    
    // Update is called once per frame
    void Update()
    {
        // Counts down only while a query is pending. For example, at 60 frames per second, 3.0
        // falls to zero or below after about 180 frames. QueryOverTime then runs once, because the
        // value is no longer positive.
        if(queryOverTime > 0.0f)
        {
            queryOverTime = queryOverTime - Time.deltaTime;
            if(queryOverTime <= 0.0f)
            {
                QueryOverTime();
            }
        }
    }

    void InitGameObject()
    {
        // The paths are relative to this panel. A missing child makes Find return null, and the
        // call that follows throws.
        QueryWait = transform.Find("QueryWait").gameObject;
        mainModuleRect = transform.Find("MainModuleRect/Viewport/MainModuleContent");
        otherModuleRect = transform.Find("OtherModuleRect/Viewport/OtherModuleContent");
        ModuleVersionQuery = transform.Find("ModuleVersionQuery").GetComponent<Button>();
        QueryTime = transform.Find("QueryTime").GetComponent<TextMeshProUGUI>();
        ModuleVersionQuery.onClick.AddListener(QueryModuleVersion);
    }
    
    private void ModuleQueryResult(RecvProtoEvent ev)
    {
        S1BattleProto2023ClientModuleVersionState packet = new S1BattleProto2023ClientModuleVersionState();
        packet.UnPack(ev.header, new ByteBuffer(ev.body));
        // The event is shared by every listener, so replies for other robots return here and leave
        // this panel's wait state and countdown untouched.
        if (packet.robotID != robotID)
        {
            return;
        }
        //再将之前的结果清空
        if (MainModuleVersionObj.Count > 0)
        {
            for (int i = 0; i < MainModuleVersionObj.Count; i++)
            {
                if (MainModuleVersionObj[i] != null)
                {
                    Destroy(MainModuleVersionObj[i]);
                }
            }
            MainModuleVersionObj.Clear();
        }
        if (OtherModuleVersionObj.Count > 0)
        {
            for (int i = 0; i < OtherModuleVersionObj.Count; i++)
            {
                if (OtherModuleVersionObj[i] != null)
                {
                    Destroy(OtherModuleVersionObj[i]);
                }
            }
            OtherModuleVersionObj.Clear();
        }

        // Resetting queryOverTime to -1 stops Update from firing the timeout later and wiping
        // these rows.
        QueryWait.SetActive(false);
        queryOverTime = -1.0f;
        ModuleVersionQuery.interactable = true;
        //根据查询结果设置状态
        for (int i = 0; i < packet.moduleNum; i++)
        {
            // Entries with a type of zero or below are skipped and get no row.
            if (packet.ModuleVersion[i].moudleType > 0)
            {
                //以prefab方式生成目标函数label
                GameObject pre = Addressables.LoadAssetAsync<GameObject>("ServerUI/ModuleVersionStatus").WaitForCompletion();
                GameObject tip = Instantiate(pre);
                if (moduleVersionStatusPrefab == null) moduleVersionStatusPrefab = pre; else Addressables.Release(pre);
                //首先设置模块名和ID以及状态
                SetModuleNameAndID(tip, packet.ModuleVersion[i].moudleID, packet.ModuleVersion[i].moudleType, packet.ModuleVersion[i].moudleSubType, packet.ModuleVersion[i].curMoudleVersion, packet.ModuleVersion[i].versionState);
                // Only the value 1 goes to the main area; any other value lands in the other area.
                if (packet.ModuleVersion[i].moudleIsImportant == 1)
                {
                    //将他的父节点置为mainModuleRect下
                    tip.transform.SetParent(mainModuleRect);
                    MainModuleVersionObj.Add(tip);
                }
                else
                {
                    tip.transform.SetParent(otherModuleRect);
                    OtherModuleVersionObj.Add(tip);
                }
            }
        }

        // Rows were parented in packet order, so the refresh is needed to reorder them by id.
        RefreshModuleVersion();
    }

    /// <summary>
    /// Public, and also the button's click handler. It sends the command string built with the
    /// robot id and stamps the local time. It then clears the old rows and disables the button
    /// until a reply or the timeout, so a second query cannot start while one is pending.
    /// </summary>
    public void QueryModuleVersion()
    {
        Utility.JudgeSendGMOrder(string.Format("-modulequery {0}", robotID) );
        string query_time_str = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        QueryTime.text = string.Format("最近查询时间：{0}", query_time_str);

        //先将之前的结果清空
        if (MainModuleVersionObj.Count > 0)
        {
            for (int i = 0; i < MainModuleVersionObj.Count; i++)
            {
                if (MainModuleVersionObj[i] != null)
                {
                    Destroy(MainModuleVersionObj[i]);
                }
            }
            MainModuleVersionObj.Clear();
        }
        if (OtherModuleVersionObj.Count > 0)
        {
            for (int i = 0; i < OtherModuleVersionObj.Count; i++)
            {
                if (OtherModuleVersionObj[i] != null)
                {
                    Destroy(OtherModuleVersionObj[i]);
                }
            }
            OtherModuleVersionObj.Clear();
        }

        QueryWait.SetActive(true);
        ModuleVersionQuery.interactable = false;
        // Starts the countdown that Update watches.
        queryOverTime = 3.0f;
    }

    /// <summary>
    /// Runs when no matching reply arrived before the countdown ended. It leaves one failure row in
    /// each area, with an empty version, state 0 and id 0, so both lists show that the query
    /// failed.
    /// </summary>
    void QueryOverTime()
    {
        if (MainModuleVersionObj.Count > 0)
        {
            for (int i = 0; i < MainModuleVersionObj.Count; i++)
            {
                if (MainModuleVersionObj[i] != null)
                {
                    Destroy(MainModuleVersionObj[i]);
                }
            }
            MainModuleVersionObj.Clear();
        }
        if (OtherModuleVersionObj.Count > 0)
        {
            for (int i = 0; i < OtherModuleVersionObj.Count; i++)
            {
                if (OtherModuleVersionObj[i] != null)
                {
                    Destroy(OtherModuleVersionObj[i]);
                }
            }
            OtherModuleVersionObj.Clear();
        }
        QueryWait.SetActive(false);
        ModuleVersionQuery.interactable = true;
        //以prefab方式生成目标函数label
        GameObject pre = Addressables.LoadAssetAsync<GameObject>("ServerUI/ModuleVersionStatus").WaitForCompletion();
        GameObject tip = Instantiate(pre);
        if (moduleVersionStatusPrefab == null) moduleVersionStatusPrefab = pre; else Addressables.Release(pre);
        tip.transform.SetParent(mainModuleRect);
        tip.transform.GetComponent<ModuleVersionStatus>().Init("", "模块查询失败", 0,0);
        MainModuleVersionObj.Add(tip);
        // The second failure row goes through the same load, cache-or-release and instantiate
        // steps, this time for the other area.
        GameObject pre2 = Addressables.LoadAssetAsync<GameObject>("ServerUI/ModuleVersionStatus").WaitForCompletion();
        GameObject tip2 = Instantiate(pre2);
        if (moduleVersionStatusPrefab == null) moduleVersionStatusPrefab = pre2; else Addressables.Release(pre2);
        tip2.transform.SetParent(otherModuleRect);
        tip2.transform.GetComponent<ModuleVersionStatus>().Init("", "模块查询失败", 0,0);
        OtherModuleVersionObj.Add(tip2);

    }

    /// <summary>
    /// Maps the type and subtype to a label and a numeric id. It then passes these, together with
    /// the version and state, to the row's Init; the sorts later order rows by the row's id field.
    /// </summary>
    void SetModuleNameAndID(GameObject tip, int moudleSubID, int moudleType, int moudleSubType, string curMoudleVersion, int versionState)
    {
        //先根据类型获取模块名
        string moduleName;
        int id;
        switch (moudleType)
        {
            case 1:
                moduleName = "主控模块";
                id = 16;
                break;
            case 2:
                // Armor ids come from the sub id. Subtype 0 with sub id 3 gets a label ending in 3
                // and id 7 + 3 = 10, while subtype 1 with sub id 3 gets id 3. An unknown subtype
                // puts the subtype number in the label but still uses the sub id as the id.
                if(moudleSubType == 0)
                {
                    moduleName = "小装甲模块 " + moudleSubID.ToString();
                    id = 7 + moudleSubID;
                }
                else if (moudleSubType == 1)
                {
                    moduleName = "大装甲模块 " + moudleSubID.ToString();
                    id = 0 + moudleSubID;
                }
                else
                {
                    moduleName = "未知装甲模块 " + moudleSubType.ToString();
                    id = 0 + moudleSubID;
                }
                break;
            case 3:
                // Each speed subtype gets a fixed id; an unknown subtype shares id 21 with subtype
                // 1.
                if(moudleSubType == 0)
                {
                    moduleName = "17mm 测速";
                    id = 22;
                }
                else if (moudleSubType == 1)
                {
                    moduleName = "42mm 测速";
                    id = 21;
                }
                else
                {
                    moduleName = "未知测速模块 " + moudleSubType.ToString();
                    id = 21;
                }
                break;
            case 4:
                moduleName = "场地交互";
                id = 20;
                break;
            case 5:
                moduleName = "灯条模块";
                id = 18;
                break;
            case 6:
                // The label is set to a default first, so subtypes other than 0 to 2 keep it.
                // Every subtype of this type uses id 19.
                moduleName = "图传模块";
                if(moudleSubType == 0)
                {
                    moduleName = "图传模块";
                }
                else if(moudleSubType == 1)
                {
                    moduleName = "图传核心文件";
                }
                else if(moudleSubType == 2)
                {
                    moduleName = "图传接收端";
                }
                id = 19;
                break;
            case 15:
                moduleName = "电源管理";
                id = 17;
                break;
            case 14:
                moduleName = "定位模块";
                id = 14;
                break;
            case 16:
                moduleName = "超级电容";
                id = 15;
                break;
            case 17:
                moduleName = "激光检测";
                id = 23;
                break;
            // Unknown types append the type number to the label and take id 15, the same id as
            // type 16.
            default:
                moduleName = "未知模块"+moudleType.ToString();
                id = 15;
                break;
        }

        tip.transform.GetComponent<ModuleVersionStatus>().Init(curMoudleVersion, moduleName, versionState,id);
    }

    /// <summary>
    /// Sorts both lists, then moves each row to the end of its parent in list order. As a result,
    /// the children of each content area end in ascending id order.
    /// </summary>
    public void RefreshModuleVersion()
    {
        // 重新排序
        SortMainModuleVersionObj();
        SortOtherModuleVersionObj();

        // 刷新主列表
        if (MainModuleVersionObj.Count > 0)
        {
            foreach (GameObject obj in MainModuleVersionObj)
            {
                obj.transform.SetAsLastSibling();
            }
        }

        // 刷新次列表
        if (OtherModuleVersionObj.Count > 0)
        {
            foreach (GameObject obj in OtherModuleVersionObj)
            {
                obj.transform.SetAsLastSibling();
            }
        }
    }
    void SortMainModuleVersionObj()
    {
        // Sorts in ascending order by id. Equal ids compare as 0, and List.Sort is not stable, so
        // rows with the same id may come out in any order. The GetComponent result is used
        // directly, so every row must carry ModuleVersionStatus.
        MainModuleVersionObj.Sort((x, y) =>
        {
            ModuleVersionStatus xStatus = x.GetComponent<ModuleVersionStatus>();
            ModuleVersionStatus yStatus = y.GetComponent<ModuleVersionStatus>();

            if (xStatus.id > yStatus.id)
            {
                return 1;
            }
            else if (xStatus.id == yStatus.id)
            {
                return 0;
            }
            else
            {
                return -1;
            }
        });
    }
    void SortOtherModuleVersionObj()
    {
        // Uses the same ascending id rule as the main list, applied to the other area's rows.
        OtherModuleVersionObj.Sort((x, y) =>
        {
            ModuleVersionStatus xStatus = x.GetComponent<ModuleVersionStatus>();
            ModuleVersionStatus yStatus = y.GetComponent<ModuleVersionStatus>();

            if (xStatus.id > yStatus.id)
            {
                return 1;
            }
            else if (xStatus.id == yStatus.id)
            {
                return 0;
            }
            else
            {
                return -1;
            }
        });
    }
}
