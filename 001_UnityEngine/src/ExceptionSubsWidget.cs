/*
 * Builds and runs a panel of exception-subscription toggles whose on/off state lives in the shared
 * App.Instance.exceptionSubs dictionary. Init finds the child widgets, turns a JSON layout into
 * nested toggle prefabs (registering each one that has an ID in exSelect and exceptionSubs), reads
 * a GB2312 CSV into App.Instance.exceptionSubsDetails, then recomputes the derived state. Positive
 * keys are single items and -1, -2, -3 are group flags, which UpdateSubsStatus derives along with
 * the select-all box and the count in the title. Save and Open write and read preset text files of
 * "id,name,0/1" lines picked through a Windows Forms dialog. Init must run first, because every
 * other method relies on the fields it fills.
 */
using DG.Tweening;
using Newtonsoft.Json.Linq;
using RUIKit;
using RUIKit.Utiliy;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
/// <summary>
/// 异常订阅界面具体面板
/// </summary>
public class ExceptionSubsWidget : MonoBehaviour
{
    //异常订阅窗口
    Transform SubsSelectWidget;

    /// <summary>
    /// Found by child name in InitGameObject and written by UpdateSubsNum.
    /// </summary>
    TextMeshProUGUI Title;
    Button Save;
    Button Open;
    /// <summary>
    /// Driven two ways: UpdateSelectAll sets it from the group flags, and clicks on it reach
    /// OnSelectAllClicked through SelectAllTrigger.
    /// </summary>
    Toggle SelectAll;
    EventTrigger SelectAllTrigger;

    /// <summary>
    /// Backslash-separated folder used only as the dialog's starting directory in OpenFile.
    /// </summary>
    string selectFilePath;
    string detailSelectFilePath;

    //异常项目和type对象映射
    private Dictionary<int, GameObject> exSelect = new Dictionary<int, GameObject>();
    /// <summary>
    /// The order matters: InitGameObject must come first, because LoadResourceJsonFile parents
    /// prefabs under SubsSelectWidget and UpdateSubsStatus writes Title and SelectAll.
    /// </summary>
    public void Init()
    {
        InitGameObject();
        //加载异常订阅项目配置表
        string exSubsFile = SettingPanelWidget.Instance.exceptionSubsFilePath;
        string filePath = Path.Combine(Application.streamingAssetsPath, exSubsFile);
        // The setting is appended as it is, with no separator added, unlike the Path.Combine call
        // above.
        selectFilePath = Application.streamingAssetsPath + SettingPanelWidget.Instance.exSubsSelectFilePath;
        // Converts the path to Windows separators for the file dialog.
        selectFilePath = selectFilePath.Replace("/", "\\");
        LoadResourceJsonFile(filePath);

        //加载异常订阅详细数据
        string detailExSubsFile = SettingPanelWidget.Instance.exceptionDetailFilePath;
        string detailFilePath = Path.Combine(Application.streamingAssetsPath, detailExSubsFile);
        detailSelectFilePath = Application.streamingAssetsPath + SettingPanelWidget.Instance.exceptionDetailFilePath;
        detailSelectFilePath = detailSelectFilePath.Replace("/", "\\");
        // A missing file only logs an error, and the detail table then keeps whatever it held
        // before.
        LoadDetailSelectFile(detailSelectFilePath);
        //更新异常订阅状态
        UpdateSubsStatus();
    }
    //初始化界面的成员变量
    void InitGameObject()
    {
        // Each child must exist under exactly these names, or GetComponent is called on a null
        // Find result and Init throws.
        SubsSelectWidget = transform.Find("SubsSelectWidget");
        Title = transform.Find("Title").GetComponent<TextMeshProUGUI>();
        Save = transform.Find("Save").GetComponent<Button>();
        Open = transform.Find("Open").GetComponent<Button>();
        SelectAll = transform.Find("SelectAll").GetComponent<Toggle>();
        Save.onClick.AddListener(OnSave);
        Open.onClick.AddListener(OnOpen);
        // Select-all listens for pointer clicks instead of onValueChanged. Because of this,
        // setting isOn from code in UpdateSelectAll does not start a bulk reset of every
        // subscription.
        SelectAllTrigger = SelectAll.gameObject.GetComponent<EventTrigger>();
        EventTrigger.Entry entry = new EventTrigger.Entry();
        entry.eventID = EventTriggerType.PointerClick;
        entry.callback.AddListener((data) => { OnSelectAllClicked((PointerEventData)data); });
        SelectAllTrigger.triggers.Add(entry);
    }

    void Update()
    {
    }
    /// <summary>
    /// 更新异常订阅状态
    /// </summary>
    public void UpdateSubsStatus()
    {
        // UpdateSelectAll reads the -1, -2 and -3 flags, so it must run after the three group
        // updates that write them.
        UpdateSubsNum();
        UpdateSelectEnvDeviceAll();
        UpdateSelectRobotAll();
        UpdateSelectMechanismAll();
        UpdateSelectAll();
    }
    /// <summary>
    /// 异常订阅详细数据
    /// </summary>
    /// <param name="DetailExSubsFile"></param>
    void LoadDetailSelectFile(string DetailExSubsFile)
    {
        // The check comes before Clear, so a missing file leaves the previous details untouched.
        if (!File.Exists(DetailExSubsFile))
        {
            Debuger.Error(DebugLogEnum.JUDGE, $"DetailExSubsFile路径无效 {DetailExSubsFile}");
            return;
        }
        Debuger.Log(DebugLogEnum.JUDGE, "Load DetailExSubsFile");
        Debuger.Log(DebugLogEnum.JUDGE, "加载{0}资源文件", DetailExSubsFile);
        App.Instance.exceptionSubsDetails.Clear();
        // 读取CSV文件
        string fileContent = File.ReadAllText(DetailExSubsFile, Encoding.GetEncoding("gb2312"));
        using (StringReader reader = new StringReader(fileContent))
        {
            // The first line is taken as a header and never parsed.
            reader.ReadLine(); // 跳过CSV文件的表头
            string line = "";
            while ((line = reader.ReadLine()) != null)
            {
                // 忽略空行
                if (line == "") continue;
                // 读取CSV文件中的数据
                string[] values = line.Split(',');
                // Rows with fewer than six columns are skipped. Column 1 is the type, column 3 the
                // value, and column 5 equal to "1" means open. For example, "a,2,b,5,c,1" stores
                // (2,5) = true. A later row with the same pair overwrites the earlier one. A
                // non-numeric type or value makes int.Parse throw, and nothing here catches it.
                if (values.Length >= 6)
                {
                    int type = int.Parse(values[1]);
                    int value = int.Parse(values[3]);
                    bool isOpen = (values[5]=="1");
                    App.Instance.exceptionSubsDetails[(type, value)] = isOpen;
                }
            }
        }
    }

    //加载异常订阅配置表
    void LoadResourceJsonFile(string ExSubsFile)
    {
        if (!File.Exists(ExSubsFile))
        {
            Debuger.Error(DebugLogEnum.JUDGE, "ExSubsFile路径无效");
            return;
        }
        try
        {
            //清理上次加载资源
            exSelect = new Dictionary<int, GameObject>();
            string content = null;
            content = File.ReadAllText(ExSubsFile);
            if (string.IsNullOrEmpty(content))
            {
                Debuger.Error(DebugLogEnum.JUDGE, "ExSubsFile为空");
                return;
            }
            Debuger.Log(DebugLogEnum.JUDGE, "加载{0}资源文件", ExSubsFile);
            JObject jsonData = JObject.Parse(content);
            foreach (var item in jsonData.Properties())
            {
                // Only the top-level "SubsSelect" property is turned into widgets, and any other
                // property is ignored.
                if (item.Name == "SubsSelect")
                {
                    LoardResource(item.Value, SubsSelectWidget);
                }
            }
        }
        catch (Exception e)
        {
            Debuger.Error(DebugLogEnum.JUDGE, "ExSubsFile读取异常,{0},{1}", e.Message, e.StackTrace);
        }
    }

    /// <summary>
    /// 递归加载所有预制项目，每个预制项目有Submodule表示为有级联预制项目
    /// </summary>
    /// <param name="data"></param>
    /// <param name="parent"></param>
    void LoardResource(JToken data, Transform parent)
    {
        // Each property value is expected to hold PrefabName, InitName, NameColor,
        // InitSelectStatus, InitID and an optional Submodule. A token that is not an object adds
        // nothing.
        if (data is JObject jsonObject)
        {
            foreach (var item in jsonObject.Properties())
            {
                GameObject obj = Utility.LoadAssetSync((string)item.Value["PrefabName"], parent);
                string InitName = (string)item.Value["InitName"];
                string NameColor = (string)item.Value["NameColor"];
                // "None" means keep the prefab's own label. The label is only set when the prefab
                // has a child named "Lable".
                if (InitName != "None" && obj.transform.Find("Lable") != null)
                {
                    obj.transform.Find("Lable").GetComponent<TextMeshProUGUI>().text = InitName;
                    // Any colour name other than these three keeps the prefab's label colour.
                    switch (NameColor)
                    {
                        case "Red":
                            obj.transform.Find("Lable").GetComponent<TextMeshProUGUI>().color = Red;
                            break;
                        case "Blue":
                            obj.transform.Find("Lable").GetComponent<TextMeshProUGUI>().color = Blue;
                            break;
                        case "Yellow":
                            obj.transform.Find("Lable").GetComponent<TextMeshProUGUI>().color = Yellow;
                            break;
                        default:
                            break;
                    }
                }
                string InitSelectStatus = (string)item.Value["InitSelectStatus"];
                string InitID = (string)item.Value["InitID"];
                // An item gets an ID only when both InitSelectStatus and InitID are not "None".
                // Its JSON state then overwrites any value already in exceptionSubs for that ID.
                if (InitSelectStatus != "None")
                {
                    bool SelectStatu = InitSelectStatus == "Yes";
                    obj.GetComponent<Toggle>().isOn = SelectStatu;
                    if (InitID != "None")
                    {
                        // A repeated InitID makes exSelect.Add throw. The catch in
                        // LoadResourceJsonFile logs it, and the rest of the layout is not built.
                        int id = int.Parse(InitID);
                        //添加成员变量
                        if (App.Instance.exceptionSubs.ContainsKey(id))
                        {
                            App.Instance.exceptionSubs[id] = SelectStatu;
                        }
                        else
                        {
                            App.Instance.exceptionSubs.Add(id, SelectStatu);
                        }
                        //设置项目id
                        obj.GetComponent<ExceptionSubsToggleItem>().id = id;
                        obj.GetComponent<ExceptionSubsToggleItem>().nameStr = InitName;
                        //添加到异常项目标地
                        exSelect.Add(id, obj);
                    }
                }
                //判断是否有级联预制项
                if (item.Value["Submodule"] is JObject)
                {
                    // Children are instantiated under this item's object, so the JSON nesting
                    // becomes the hierarchy nesting.
                    LoardResource(item.Value["Submodule"], obj.transform);
                }
            }
        }
    }

    //更新异常订阅数量更新
    void UpdateSubsNum()
    {
        // Only positive keys are counted, so the group flags -1 to -3 don't count. For example,
        // {-1:true, 10:true, 11:false} shows "(1/2)".
        int num = 0;
        int totalNum = 0;
        foreach (var item in App.Instance.exceptionSubs)
        {
            if (item.Value == true && item.Key > 0)
                num++;
        }
        foreach (var item in App.Instance.exceptionSubs)
        {
            if (item.Key > 0)
                totalNum++;
        }
        Title.text = $"异常订阅 ({num}/{totalNum})";
    }

    /// <summary>
    /// 更新环境设备类级联选择框
    /// </summary>
    void UpdateSelectEnvDeviceAll()
    {
        //没有级联类型
        if (!exSelect.ContainsKey(-1))
        {
            // Without a loaded -1 toggle, the group flag is neither shown nor written.
            return;
        }
        // The group is on only if every ExSubsEnvDevice member present in exceptionSubs is on.
        // Absent members are ignored, so a group with none present comes out true.
        bool hasSelected = true;
        foreach (var item in Enum.GetValues(typeof(ExSubsEnvDevice)))
        {
            //异常订阅枚举中存在
            if (App.Instance.exceptionSubs.ContainsKey((int)item))
            {
                if (App.Instance.exceptionSubs[(int)item] == false)
                {
                    hasSelected = false;
                }
            }
        }
        //更新界面
        exSelect[-1].GetComponent<Toggle>().isOn = hasSelected;
        //更新异常订阅变量
        App.Instance.exceptionSubs[-1] = hasSelected;
    }
    /// <summary>
    /// 更新机器人级联选择框
    /// </summary>
    void UpdateSelectRobotAll()
    {
        //没有级联类型
        if (!exSelect.ContainsKey(-2))
        {
            // Same rule as the environment group, applied to the robot IDs and flag -2.
            return;
        }
        bool hasSelected = true;
        foreach (var item in Enum.GetValues(typeof(ExSubsRobot)))
        {
            if (App.Instance.exceptionSubs.ContainsKey((int)item))
            {
                if (App.Instance.exceptionSubs[(int)item] == false)
                {
                    hasSelected = false;
                }
            }
        }
        exSelect[-2].GetComponent<Toggle>().isOn = hasSelected;
        App.Instance.exceptionSubs[-2] = hasSelected;
    }

    /// <summary>
    /// 更新机制级联选择框
    /// </summary>
    void UpdateSelectMechanismAll()
    {
        //没有级联类型
        if (!exSelect.ContainsKey(-3))
        {
            // Same rule again, applied to the mechanism IDs and flag -3.
            return;
        }
        bool hasSelected = true;
        foreach (var item in Enum.GetValues(typeof(ExSubsMechanism)))
        {
            if (App.Instance.exceptionSubs.ContainsKey((int)item))
            {
                if (App.Instance.exceptionSubs[(int)item] == false)
                {
                    hasSelected = false;
                }
            }
        }
        exSelect[-3].GetComponent<Toggle>().isOn = hasSelected;
        App.Instance.exceptionSubs[-3] = hasSelected;
    }
    /// <summary>
    /// 更新全选选择框
    /// </summary>
    void UpdateSelectAll()
    {
        bool hasSelected = true;
        // ExSubsType holds only the group keys, so select-all is on exactly when every group flag
        // present is on.
        foreach (var item in Enum.GetValues(typeof(ExSubsType)))
        {
            if (App.Instance.exceptionSubs.ContainsKey((int)item))
            {
                if (App.Instance.exceptionSubs[(int)item] == false)
                {
                    hasSelected = false;
                }
            }
        }
        SelectAll.isOn = hasSelected;
    }
    /// <summary>
    /// 保存异常订阅预设
    /// </summary>
    void OnSave()
    {
        try
        {
            // The open-file dialog is also used for saving, so only an existing file can be
            // chosen. Its contents are then fully replaced.
            string filePath = OpenFile();
            if(filePath == null)
            {
                return;
            }
            if (File.Exists(filePath) == false)
            {
                Debuger.Error(DebugLogEnum.JUDGE, "保存路径无效，不存在ExSubs保存文件路径");
                return;
            }
            // 如果文件存在，直接覆盖文件内容
            using (StreamWriter writer = new StreamWriter(filePath))
            {
                // Writes one line per registered toggle, taking the state from the toggle's isOn
                // rather than from exceptionSubs.
                foreach (var item in exSelect)
                {
                    string id = item.Value.GetComponent<ExceptionSubsToggleItem>().id.ToString();
                    string nameStr = item.Value.GetComponent<ExceptionSubsToggleItem>().nameStr;
                    string isOpen = item.Value.GetComponent<Toggle>().isOn?"1":"0";
                    // Columns 0 and 2 of this format are the ones ReadFile parses back.
                    writer.WriteLine($"{id},{nameStr},{isOpen}");
                }
            }
            Debuger.Log(DebugLogEnum.JUDGE, "保存ExSubs预设方案,路径:{0}", filePath);
        }
        catch (Exception e)
        {
            Debuger.Warning(DebugLogEnum.JUDGE, "ExSubs保存异常{0},{1}", e.Message, e.StackTrace);
        }
    }

    /// <summary>
    /// 打开异常订阅预设
    /// </summary>
    void OnOpen()
    {
        try
        {
            string filePath = OpenFile();
            if (filePath == null)
            {
                return;
            }
            // Any exception from the dialog or the read is logged as a warning and not rethrown.
            ReadFile(filePath);
        }
        catch (Exception e)
        {
            Debuger.Warning(DebugLogEnum.JUDGE, "ExSub打开读取异常{0},{1}", e.Message, e.StackTrace);
        }
    }

    /// <summary>
    /// 读取异常订阅预设方案信息
    /// </summary>
    /// <param name="filePath"></param>
    private void ReadFile(string filePath)
    {
        try
        {
            if (File.Exists(filePath) == false)
            {
                Debuger.Error(DebugLogEnum.JUDGE, "读取路径无效，不存在ExSubs文件");
                return;
            }
            // All lines are read at once. A line without a third column throws inside the loop,
            // and the outer catch then skips the remaining lines.
            string[] lines = File.ReadAllLines(filePath);
            foreach (string line in lines)
            {
                // 对每行去除 '\0' 字符(解决文件尾部可能出现不显示的'\0'字符导致后续解析错误问题)
                string[] values = line.TrimEnd('\0').Split(',');
                // A line whose id or state is not an integer is logged and skipped, and the rest
                // are still read.
                if (int.TryParse(values[0], out int id) == false)
                {
                    Debuger.Warning(DebugLogEnum.JUDGE, "ExSubs文件id读取异常：{0}", values[0]);
                    continue;
                }
                if (int.TryParse(values[2], out int val) == false)
                {
                    Debuger.Warning(DebugLogEnum.JUDGE, "ExSubs文件id读取异常：{0}", values[2]);
                    continue;
                }
                // Any value other than 1 counts as off.
                bool Toggle = val == 1;
                //更新异常订阅数据
                if (App.Instance.exceptionSubs.ContainsKey(id))
                {
                    App.Instance.exceptionSubs[id] = Toggle;
                }
                //更新界面
                if (exSelect.ContainsKey(id))
                {
                    exSelect[id].GetComponent<Toggle>().isOn = Toggle;
                }
            }
            // Group flags read from the file are recomputed here from the item states, so their
            // saved values don't last.
            UpdateSubsStatus();
        }
        catch (Exception e)
        {
            Debuger.Warning(DebugLogEnum.JUDGE, "ExSubs读取异常{0},{1}", e.Message, e.StackTrace);
        }
    }
    string OpenFile()
    {
        System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog();
        dialog.InitialDirectory = selectFilePath;//注意这里写路径时要用c:\\而不是c:\
        dialog.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
        dialog.FilterIndex = 1;
        // Restores the process's current directory after the dialog closes, so relative paths
        // elsewhere are not affected.
        dialog.RestoreDirectory = true;
        // Cancelling returns null, which both callers treat as "do nothing".
        if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
        {
            return dialog.FileName;
        }
        return null;
    }
    //点击全选开关
    void OnSelectAllClicked(PointerEventData data)
    {
        // Keys are copied first, so values are not assigned while the dictionary itself is being
        // enumerated. Group keys are set too.
        List<int> keyList = new List<int>(App.Instance.exceptionSubs.Keys);
        foreach (int key in keyList) 
        {
            App.Instance.exceptionSubs[key] = SelectAll.isOn;
        }
        List<int> exSelectKeyList = new List<int>(exSelect.Keys);
        foreach (int key in exSelectKeyList)
        {
            exSelect[key].GetComponent<Toggle>().isOn = SelectAll.isOn;
        }

        // Recomputes the title count and the group flags from the new item states.
        UpdateSubsStatus();
    }
    //环境设备全选回调
    public void OnSelectAllEnvDeviceClicked(bool value)
    {
        // Sets the items and their toggles in one category. The title count and the select-all box
        // are left as they are until UpdateSubsStatus runs.
        foreach (var item in Enum.GetValues(typeof(ExSubsEnvDevice)))
        {
            if (App.Instance.exceptionSubs.ContainsKey((int)item))
            {
                App.Instance.exceptionSubs[(int)item] = value;
            }
            if (exSelect.ContainsKey((int)item))
            {
                exSelect[(int)item].GetComponent<Toggle>().isOn = value;
            }
        }
    }
    //机器人全选回调
    public void OnSelectAllRobotClicked(bool value)
    {
        // Same as the environment callback, for robot IDs.
        foreach (var item in Enum.GetValues(typeof(ExSubsRobot)))
        {
            if (App.Instance.exceptionSubs.ContainsKey((int)item))
            {
                App.Instance.exceptionSubs[(int)item] = value;
            }
            if (exSelect.ContainsKey((int)item))
            {
                exSelect[(int)item].GetComponent<Toggle>().isOn = value;
            }
        }
    }
    //机制全选回调
    public void OnSelectAllMechanismClicked(bool value)
    {
        // Same as the environment callback, for mechanism IDs.
        foreach (var item in Enum.GetValues(typeof(ExSubsMechanism)))
        {
            if (App.Instance.exceptionSubs.ContainsKey((int)item))
            {
                App.Instance.exceptionSubs[(int)item] = value;
            }
            if (exSelect.ContainsKey((int)item))
            {
                exSelect[(int)item].GetComponent<Toggle>().isOn = value;
            }
        }
    }
    //环境设备
    enum ExSubsEnvDevice
    {
        /// <summary>
        /// These values are the keys used in exceptionSubs and exSelect. Environment IDs 10–22 and
        /// 47–50 don't overlap mechanism IDs 23–46 and 51–61.
        /// </summary>
        RedBase = 10,//红方基地
        BlueBase = 11,//蓝方基地
        RedOutpost = 12,//红方前哨站
        BlueOutpost = 13,//蓝方前哨站
        RedExchange = 14,
        BlueExchange = 15,
        RedSupply = 16,
        BlueSupply = 17,
        RedDartwell = 18,
        BlueDartwell = 19,
        RedFlycat = 20,
        BlueFlycat = 21,
        Rune = 22,
        RedTechcore = 47,
        BlueTechcore = 48,
        RedBroadcast = 49,
        BlueBroadcast = 50,
    }
    //机制
    enum ExSubsMechanism
    {
        NetWorkError = 23,//裁判系统网络故障
        ObtainLineupInfoFail = 24,//获取队伍报名信息失败
        LineupInfoAbnormality = 25,//队伍报名信息异常
        LineupAbnormality = 26,//参赛队伍编队异常
        NotMeetLineupRequire = 27,//报名信息未满足队伍编队要求，但目前还能嵌入其他机器人
        NotMeetLineupRequireUL = 28,//不满足队伍编队要求，无法嵌入其他机器人（异常订阅）
        RobotIllegalLogin = 29,//机器人模块为非报名信息登录
        RobotLineupOffline = 30,//报名机器人离线
        RobotOffline = 31,//对局中机器人离线
        ClientOffline = 32,//对局中选手端离线
        CheckInFail = 33,//签到结果为失败
        ModuleVersionException = 34,//机器人不符合对局准入要求
        AbnormalDamage = 35,//机器人受到异常伤害
        TCTemperature = 36,//哨兵蓝方/红方模块射击温度
        CapAbnormality = 37,//机器人超级电容开启/关闭
        UWBBSOffline = 38,//UWB基站离线
        BigbulletDection = 39,//大弹量机器人
        ClientMalfunction = 40,//车间选手端系统运行异常
        RFIDNotDetect = 41,//学生机无法获取 RFID 数据
        RobotSNAbnormal = 42,//机器人SN异常
        RobotArmorLife = 43,//机器人装甲板生命值异常
        AbnormalityBulletStatistics = 44,//发弹量统计异常
        RCPackageError = 45,//RC数据包异常
        CounntryCodeAbnormal = 46,//国家码异常
        VtmRcDisconnect = 51,//位图传输RC服务连接异常
        VtmRcCountryCode = 52,//位图传输RC服务国家码异常
        VtmIsoAbnormal = 53,//位图传输iso值异常
        EngineVersionException = 54,//引擎符合性版本异常
        ChassisMoveAnomaly = 55,//底盘运动异常
        ShooterPowerOffFire = 56,//射击口断电时仍有输出
        TechCoreSoftStopAutoIncome = 57,
        TechCoreAssemblyBlocked = 58,//技能核组装堵转异常
        TechCoreL4EmergencyStop = 59,//技能核等级4急停故障
        VtmControlHighDelay = 60,//选手端操作高时延
        RobotInfoVerifyFail = 61,//参赛机器人入场信息核对失败
    }

    //机器人
    enum ExSubsRobot
    {
        /// <summary>
        /// Red robots use 1–9 and blue robots 101–109.
        /// </summary>
        ROBOT_RED1 = 1,
        ROBOT_RED2 = 2,
        ROBOT_RED3 = 3,
        ROBOT_RED4 = 4,
        ROBOT_RED5 = 5,
        ROBOT_RED6 = 6,
        ROBOT_RED7 = 7,
        ROBOT_RED8 = 8,
        ROBOT_RED9 = 9,
        ROBOT_BLUE1 = 101,
        ROBOT_BLUE2 = 102,
        ROBOT_BLUE3 = 103,
        ROBOT_BLUE4 = 104,
        ROBOT_BLUE5 = 105,
        ROBOT_BLUE6 = 106,
        ROBOT_BLUE7 = 107,
        ROBOT_BLUE8 = 108,
        ROBOT_BLUE9 = 109,
    }

    //异常订阅类型
    enum ExSubsType
    {
        /// <summary>
        /// Negative values mark group flags, which keeps them apart from the positive item IDs that
        /// UpdateSubsNum counts.
        /// </summary>
        EnvDevice = -1,
        Robot = -2,
        Mechanism = -3,
    }
    /// <summary>
    /// Channels are given as 0–255 and divided by 255 for Unity's 0–1 colour range.
    /// </summary>
    Color Red = new Color(240f / 255f, 58f / 255f, 48f / 255f);
    Color Blue = new Color(31f / 255f, 163 / 255f, 246f / 255f);
    Color Yellow = new Color(242f / 255f, 151f / 255f, 8f / 255f);

}
