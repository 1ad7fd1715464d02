/*
 * Shows a list of version rows for robot clients, watcher stations and the server, and requests
 * fresh data with the GM order "-checkengineversion". Start looks up the controls and loads a font
 * and the row prefab through Addressables. It then builds the rows, registers OnEngineVersionState
 * for the engine-version-state server message and sends the first query. Each query shows a wait
 * marker, disables the query button and starts a 3 second countdown in Update. A reply clears the
 * countdown; otherwise OnQueryTimeout restores the button and writes a failure text. OnDestroy
 * unregisters the handler and releases the loaded assets.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AddressableAssets;
using TMPro;

/// <summary>
/// 软件版本查询面板
/// </summary>
public class SoftwareVersionPanel : MonoBehaviour
{
    // 模块预制体名
    static readonly string itemPrefabName = "ServerUI/SoftwareVersionItem";

    // 查询设置
    Button queryButton;
    GameObject queryWait;
    TextMeshProUGUI queryTimeText;

    // 内容容器
    Transform contentGrid;

    // 条目预制体
    GameObject itemPrefab;
    // 字体（销毁时释放）
    TMP_FontAsset font;

    // 系统状态
    bool isStarted = false;
    /// <summary>
    /// Seconds left before the current query times out; -1 means no query is pending, so Update
    /// does nothing.
    /// </summary>
    float queryOverTime = -1f;

    // Start is called before the first frame update
    void Start()
    {
        isStarted = true;

        queryButton = transform.Find("ModuleVersionQuery").GetComponent<Button>();
        queryWait = transform.Find("QueryWait").gameObject;
        queryTimeText = transform.Find("QueryTime").GetComponent<TextMeshProUGUI>();
        contentGrid = transform.Find("DataGrid");

        queryButton.onClick.AddListener(OnQueryButtonClick);

        // 加载字体
        font = Addressables.LoadAssetAsync<TMP_FontAsset>("Fonts/NotoSansCJKsc-Medium SDF").WaitForCompletion();
        // WaitForCompletion blocks until the font is loaded. If it comes back null, the labels
        // keep their own font and OnDestroy skips releasing it.
        if (font != null)
        {
            TextMeshProUGUI textMeshProUGUI = transform.Find("ModuleVersionQuery").GetComponentInChildren<TextMeshProUGUI>();
            if (textMeshProUGUI != null) textMeshProUGUI.font = font;
            if (queryTimeText != null) queryTimeText.font = font;
        }

        CreateVersionItems();

        App.Instance.ServerUIAddEvent((int)URtcProto.ServerMessageType.AppMsgEngineVersionState, OnEngineVersionState, false);

        StartQuery();
    }

    void OnEnable()
    {
        // OnEnable runs before Start on first activation, when the controls are not yet found. The
        // flag limits it to later re-activations: each re-enable sends a new query, while the
        // first query comes from Start.
        if(isStarted)
        {
            StartQuery();
        }
    }

    void OnDestroy()
    {
        isStarted = false;
        App.Instance.RemoveEvent((int)URtcProto.ServerMessageType.AppMsgEngineVersionState, OnEngineVersionState);
        if (itemPrefab != null)
        {
            Addressables.Release(itemPrefab);
            itemPrefab = null;
        }
        if (font != null) Addressables.Release(font);
    }

    // Update is called once per frame
    void Update()
    {
        // Example: StartQuery sets 3.0. At about 60 frames a second the value reaches 0 or below
        // after roughly 180 frames, the timeout fires once, and the value is then -1 again.
        if(queryOverTime > 0)
        {
            queryOverTime -= Time.deltaTime;
            if(queryOverTime <= 0)
            {
                OnQueryTimeout();
            }
        }
    }

    // 创建条目
    void CreateVersionItems()
    {
        // Rows are added in this order: red robots 1 to 4, 6 and 7; blue robots 101 to 104, 106
        // and 107, labelled B1 to B4, B6 and B7; named watchers 71 to 76; ids 162 to 167, labelled
        // 21 to 26; and the server at 80. That makes 25 rows.
        GameObject prefab = Addressables.LoadAssetAsync<GameObject>(itemPrefabName).WaitForCompletion();

        // Robot
        for (int i = 1; i <= 4; i++)
        {
            AddItem(prefab, UserIDConvertor.GetClientIDbyRobotID(i), string.Format("Client R{0}", i));
        }
        for (int i = 6; i <= 7; i++)
        {
            AddItem(prefab, UserIDConvertor.GetClientIDbyRobotID(i), string.Format("Client R{0}", i));
        }
        for (int i = 101; i <= 104; i++)
        {
            AddItem(prefab, UserIDConvertor.GetClientIDbyRobotID(i), string.Format("Client B{0}", i - 100));
        }
        for (int i = 106; i <= 107; i++)
        {
            AddItem(prefab, UserIDConvertor.GetClientIDbyRobotID(i), string.Format("Client B{0}", i - 100));
        }

        // Watcher
        AddItem(prefab, 71, "[1 主裁判]");
        AddItem(prefab, 72, "[2 裁判助理]");
        AddItem(prefab, 73, "[3 主监控]");
        AddItem(prefab, 74, "[4 解说专用]");
        AddItem(prefab, 75, "[5 红方场边]");
        AddItem(prefab, 76, "[6 蓝方场边]");
        for (int i = 1; i <= 6; i++)
        {
            AddItem(prefab, 161 + i, string.Format("[{0} 其他监控]", i + 20));
        }

        // Software
        AddItem(prefab, 80, "服务器");

        // The prefab is kept only so OnDestroy can release it after every row has been
        // instantiated from it.
        itemPrefab = prefab;
    }

    // 添加条目
    void AddItem(GameObject prefab, int id, string label)
    {
        GameObject gob = GameObject.Instantiate(prefab, contentGrid, false);
        // The item component is added to each copy at runtime rather than coming from the prefab.
        SoftwareVersionItem item = gob.AddComponent<SoftwareVersionItem>();
        item.Init(id, label);
    }

    void OnQueryButtonClick()
    {
        StartQuery();
    }

    // 开始查询
    void StartQuery()
    {
        // 发送查询指令
        Utility.JudgeSendGMOrder("-checkengineversion");

        // 设置时间
        if (queryTimeText != null)
        {
            // The shown time is when the query was sent, in local time, whether or not a reply
            // follows.
            queryTimeText.text = string.Format("最近查询时间：{0}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
        }

        // 显示等待
        if (queryWait != null)
        {
            queryWait.SetActive(true);
        }

        // 设置查询按钮不可用
        if (queryButton != null)
        {
            // The button stays disabled until a reply or the timeout, so it cannot start
            // overlapping queries; OnEnable can still start one.
            queryButton.interactable = false;
        }

        // 开始计时
        queryOverTime = 3.0f;
    }

    // 引擎版本状态回调
    void OnEngineVersionState(RecvProtoEvent ev)
    {
        // 收到回复，结束等待
        if (queryWait != null)
        {
            queryWait.SetActive(false);
        }
        if (queryButton != null)
        {
            queryButton.interactable = true;
        }
        // The reply's contents are not read here. The handler only ends the wait and stops the
        // countdown, so the timeout cannot fire afterwards.
        queryOverTime = -1f;
    }

    void OnQueryTimeout()
    {
        if (queryWait != null)
        {
            queryWait.SetActive(false);
        }
        if (queryButton != null)
        {
            queryButton.interactable = true;
        }
        if (queryTimeText != null)
        {
            queryTimeText.text = "查询失败";
        }
        // Unlike a reply, a timeout overwrites the query time text with the failure message.
        queryOverTime = -1f;
    }
}
