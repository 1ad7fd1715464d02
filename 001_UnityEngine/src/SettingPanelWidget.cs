/*
 * Drives a match-settings panel: it switches between eight tabbed sub-widgets, loads startup
 * settings and per-region tokens into App.Instance, and keeps a live list of yellow/red card
 * penalty entries. Penalty entries come from protocol notifications during progress stage 5 or
 * from the newest text file in a desktop temp folder, and each entry is an instantiated
 * PunishmentContent object kept in PunishmentList. The same list is periodically sent to the
 * server as a fixed-size table and rewritten to the current round's text file. When the match
 * moves to a stage other than 5 or 6, the list is cleared and the temp files are moved into the
 * permanent record folder. Init must run after Awake and before any other public method, because
 * it builds every UI reference the rest of the code uses.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.AddressableAssets;
using static UnityEngine.Debug;

/// <summary>
/// A single scene instance is expected; Instance only becomes non-null once Init has run, not in
/// Awake.
/// </summary>
public class SettingPanelWidget : MonoBehaviour
{
    //单例
    static SettingPanelWidget s_instance = null;
    public static SettingPanelWidget Instance => s_instance;

    /// <summary>
    /// Stage number read by OnPunishmentGameProgressChange; it is set from outside before that
    /// method is called, and is separate from App.Instance.progress, which the network handlers
    /// check.
    /// </summary>
    [HideInInspector]
    //比赛阶段
    public int m_progress;

    [HideInInspector]
    // 例外规定文件path
    public string exceptionSubsFilePath = null;

    [HideInInspector]
    // 例外规定详情文件path
    public string exceptionDetailFilePath = null;

    [HideInInspector]
    // 例外规定选择器配置文件
    public string exSubsSelectFilePath = null;

    
    //主面板
    GameObject Panel;
    //组件Widget
    [HideInInspector]
    public GameObject CommonWidget;
    [HideInInspector]
    public GameObject MechanismWidget;
    [HideInInspector]
    public GameObject DivisionSelectWidget;
    [HideInInspector]
    public GameObject LineupInformationWidget;
    [HideInInspector]
    public GameObject CheckListWidget;
    [HideInInspector]
    public GameObject ExceptionSubsWidget;
    [HideInInspector]
    public GameObject PunishmentWidget;
    [HideInInspector]
    public GameObject ClientOpWidget;
    /// <summary>
    /// Tab pages in the same order as WidgetButtons, so index i of one list pairs with index i of
    /// the other.
    /// </summary>
    List<GameObject> Widgets;
    //按钮
    [HideInInspector]
    public Button CommonBtn;
    [HideInInspector]
    public Button MechanismBtn;
    [HideInInspector]
    public Button DivisionSelecBtn;
    [HideInInspector]
    public Button LineupInformationBtn;
    [HideInInspector]
    public Button ChecklistBtn;
    [HideInInspector]
    public Button ExceptionSubsBtn;
    [HideInInspector]
    public Button PunishmentRecBtn;
    [HideInInspector]
    public Button ClientOpSettingBtn;
    List<Button> WidgetButtons;
    //判罚
    [HideInInspector] private Transform PunishmentCon;
    Button MaskCloseButton;
    Button Close;
    Button ServerStatus;
    Button DivisionSelect;
    Button Checklist;
    Button RobotVoicePrompt;
    Button BuffDisplay;
    [HideInInspector]
    public Button PunishmentRec;
    Button SyncToServerBtn;
    Button BGSoundSettingsBtn;
    Button ResolutionSettings;
    [HideInInspector]
    public Button LineupInformation;
    [HideInInspector]
    public Button BigBulletDetection;
    [HideInInspector]
    public Button ExceptionSubs;  // 例外規定 按钮
    TMP_Text SynSstatus;
    Image SynImage;
    TMP_Text PunishRecords;

    /// <summary>
    /// Instantiated penalty rows in display order; its Count drives the title text, the server
    /// table and the local file.
    /// </summary>
    List<GameObject> PunishmentList;
    /// <summary>
    /// 1-based running row number; each finished instantiation increments it, and
    /// ClearPunishmentList resets it to 0.
    /// </summary>
    int punishID = 0;

    int curYellowCardNum = 0;
    /// <summary>
    /// Seconds accumulated toward the next automatic sync, which fires at 5 s in
    /// UpdateSyncPunishment.
    /// </summary>
    float syncTime;
    /// <summary>
    /// When true, the status text is hidden once syncSucShowTime reaches 3 s; a failure sets it
    /// false so the failure text stays visible.
    /// </summary>
    bool isSyncSucShow;
    float syncSucShowTime;
    string desktopPath;
    /// <summary>
    /// Temp folder holding the current round's penalty file; savePath is its parent, so creating
    /// this folder also creates savePath.
    /// </summary>
    string folderPath;
    string savePath;
    /// <summary>
    /// File that SyncToLocal rewrites; it is set either by LoardPunishFile or when a new round file
    /// is created.
    /// </summary>
    string curfilePath;
    string setFilePath;
    string tokenFilePath;

    /// <summary>
    /// Parallel lists filled one row at a time from a penalty file; the asynchronous instantiation
    /// callbacks read them by punishID - 1.
    /// </summary>
    List<int> initNum = new List<int>();
    List<int> initGameCountDownTime = new List<int>();
    List<int> initId = new List<int>();
    List<string> initRec = new List<string>();
    List<byte> initRecType = new List<byte>();
    List<string> initReason = new List<string>();

    private void Awake()
    {
        // Record folders sit on the current user's desktop, while the config files are read from
        // StreamingAssets.
        desktopPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
        folderPath = Path.Combine(desktopPath, "PunishmentRec/temp/");
        savePath = Path.Combine(desktopPath, "PunishmentRec");
        setFilePath = Path.Combine(Application.streamingAssetsPath, "Config/Setting.txt");
        tokenFilePath = Path.Combine(Application.streamingAssetsPath, "Config/TokenConfig.json");
        // Throws if Setting.txt is missing, which aborts Awake; Init reads the same file again
        // later.
        LoadSetFile();
    }

    public void Init()
    {
        // The singleton is assigned here rather than in Awake, so Instance stays null until the
        // owner calls Init.
        s_instance = this;
        InitGameObject();
        // InitGameObject has to run first, because it is what assigns ExceptionSubsWidget.
        ExceptionSubsWidget.GetComponent<ExceptionSubsWidget>().Init();  // 例外规定设置-初始化
        this.PunishmentList = new List<GameObject>();

        // Fresh lists here discard any rows parsed before Init was called.
        initNum = new List<int>();
        initGameCountDownTime = new List<int>();
        initId = new List<int>();
        initRec = new List<string>();
        initRecType = new List<byte>();
        initReason = new List<string>();

        OnCommonBtnWidget();
        LoadSetFile();
        LoadTokenFile();
        // The panel starts hidden, with the common tab already selected for the first time it
        // opens.
        Panel.SetActive(false);
    }

    /// <summary>
    /// Refreshes the title every frame so the count in brackets always matches
    /// PunishmentList.Count, including rows added by asynchronous callbacks.
    /// </summary>
    public void Update()
    {
        this.PunishRecords.text = string.Format("判罚记录({0})", this.PunishmentList.Count);
    }

    /// <summary>
    /// Resolves every child by a fixed hierarchy path, so renaming or moving one of these objects
    /// in the prefab makes Find return null and this method fail.
    /// </summary>
    public void InitGameObject()
    {
        Panel = transform.Find("SettingPanelObj").gameObject;
        WidgetButtons = new List<Button>();
        Widgets = new List<GameObject>();
        //Widget界面
        CommonWidget = Panel.transform.Find("TableWidget/CommonWidget").gameObject;
        MechanismWidget = Panel.transform.Find("TableWidget/MechanismWidget").gameObject;
        DivisionSelectWidget = Panel.transform.Find("TableWidget/DivisionSelectWidget").gameObject;
        CheckListWidget = Panel.transform.Find("TableWidget/CheckListWidget").gameObject;
        LineupInformationWidget = Panel.transform.Find("TableWidget/LineupInformationWidget").gameObject;
        PunishmentWidget = Panel.transform.Find("TableWidget/PunishmentWidget").gameObject;
        ExceptionSubsWidget = Panel.transform.Find("TableWidget/ExceptionSubsWidget").gameObject;
        ClientOpWidget = Panel.transform.Find("TableWidget/ClientOpWidget").gameObject;

        // The order here has to match the button order below, because OnWidgetBtn and
        // CloseAllWidget pair the two lists by index.
        Widgets.Add(CommonWidget);
        Widgets.Add(MechanismWidget);
        Widgets.Add(DivisionSelectWidget);
        Widgets.Add(CheckListWidget);
        Widgets.Add(LineupInformationWidget);
        Widgets.Add(ExceptionSubsWidget);
        Widgets.Add(PunishmentWidget);
        Widgets.Add(ClientOpWidget);

        //列表按钮
        CommonBtn = Panel.transform.Find("Select/CommonSetting").GetComponent<Button>();
        MechanismBtn = Panel.transform.Find("Select/MechanismSetting").GetComponent<Button>();
        DivisionSelecBtn = Panel.transform.Find("Select/DivisionSelectSetting").GetComponent<Button>();
        ChecklistBtn = Panel.transform.Find("Select/CheckListSetting").GetComponent<Button>();
        LineupInformationBtn = Panel.transform.Find("Select/LineupInformationSetting").GetComponent<Button>();
        ExceptionSubsBtn = Panel.transform.Find("Select/ExceptionSubsSetting").GetComponent<Button>();
        PunishmentRecBtn = Panel.transform.Find("Select/PunishmentSetting").GetComponent<Button>();
        ClientOpSettingBtn = Panel.transform.Find("Select/ClientOpSetting").GetComponent<Button>();

        WidgetButtons.Add(CommonBtn);
        WidgetButtons.Add(MechanismBtn);
        WidgetButtons.Add(DivisionSelecBtn);
        WidgetButtons.Add(ChecklistBtn);
        WidgetButtons.Add(LineupInformationBtn);
        WidgetButtons.Add(ExceptionSubsBtn);
        WidgetButtons.Add(PunishmentRecBtn);
        WidgetButtons.Add(ClientOpSettingBtn);

        //判罚
        PunishmentCon = PunishmentWidget.transform.Find("ScrollRect/Viewport/Content");

        MaskCloseButton = Panel.transform.Find("Mask").GetComponent<Button>();
        Close = Panel.transform.Find("Close").GetComponent<Button>();

        SyncToServerBtn = PunishmentWidget.transform.Find("SyncToServerBtn").GetComponent<Button>();
        PunishmentCon = PunishmentWidget.transform.Find("ScrollRect/Viewport/Content");
        SynSstatus = PunishmentWidget.transform.Find("SynSstatus").GetComponent<TMP_Text>();
        SynImage = PunishmentWidget.transform.Find("SynImage").GetComponent<Image>();
        PunishRecords = PunishmentWidget.transform.Find("Title").GetComponent<TMP_Text>();
        // Listeners are attached only after all references exist; calling InitGameObject twice
        // would attach each listener twice.
        InitButton();
    }


    private void InitButton()
    {
        for (int i = 0; i < WidgetButtons.Count; i++)
        {
            // A copy of the loop variable is taken so each lambda captures its own index;
            // capturing i directly would give every button the final value of i.
            int index = i;
            WidgetButtons[i].onClick.AddListener(() => OnWidgetBtn(index));
            WidgetButtons[i].interactable = true;
        }
        MaskCloseButton.onClick.AddListener(OnClose);
        Close.onClick.AddListener(OnClose);
        SyncToServerBtn.onClick.AddListener(OnSyncToServer);
    }

    /// <summary>
    /// Shows exactly one tab: every page is hidden and every button deselected first, then only the
    /// chosen pair is activated.
    /// </summary>
    private void OnWidgetBtn(int index)
    {
        CloseAllWidget();
        Widgets[index].SetActive(true);
        WidgetButtons[index].GetComponent<SettingItems>().SetSelected(true);
    }


    public void OnClose()
    {
        Panel.gameObject.SetActive(false);
    }

    /// <summary>
    /// Loops over WidgetButtons.Count but also indexes Widgets, so both lists must keep the same
    /// length.
    /// </summary>
    private void CloseAllWidget()
    {
        for (int i = 0; i < WidgetButtons.Count; i++)
        {
            Widgets[i].SetActive(false);
            WidgetButtons[i].GetComponent<SettingItems>().SetSelected(false);
        }
    }

    /// <summary>
    /// Selects the common tab at start-up by changing its label colour to white rather than by
    /// calling SettingItems.SetSelected.
    /// </summary>
    private void OnCommonBtnWidget()
    {
        CloseAllWidget();
        CommonWidget.SetActive(true);
        CommonBtn.transform.Find("name").GetComponent<TMP_Text>().color = Color.white;
    }


    /// <summary>
    /// Stage 0 resets the sync display and disables the sync button. Stage 5 enables syncing and
    /// makes sure a round file exists. Any stage other than 5 or 6 archives the records; stage 1
    /// first flushes the current rows to disk.
    /// </summary>
    public void OnPunishmentGameProgressChange()
    {
        if (this.m_progress == 0)
        {
            this.syncTime = 0f;
            this.syncSucShowTime = 0f;
            this.SynSstatus.gameObject.SetActive(false);
            this.SynImage.gameObject.SetActive(false);
            this.SyncToServerBtn.interactable = false;
            return;
        }

        // A new file is created only when none is tracked or the tracked one has already been
        // moved away, so repeated stage-5 notifications keep writing to the same file.
        if (this.m_progress == 5)
        {
            this.SyncToServerBtn.interactable = true;
            if (!Directory.Exists(folderPath))
            {
                Directory.CreateDirectory(folderPath);
            }
            if (string.IsNullOrEmpty(this.curfilePath) || !File.Exists(this.curfilePath))
            {
                string fileName = this.GetFilePath() + ".txt";
                this.curfilePath = Path.Combine(this.folderPath, fileName);
                // New files start with the no-record placeholder line; LoardPunishFile stops
                // reading when it reaches that line.
                File.WriteAllText(this.curfilePath, "该局无判罚记录");
                Debuger.Log(DebugLogEnum.JUDGE, "创建当局比赛判罚记录txt");
            }
        }
        else
        {
            this.SyncToServerBtn.interactable = false;
        }

        // In stage 6 nothing changes here, so both the rows and the temp file survive until a
        // later stage.
        if (this.m_progress != 5 && this.m_progress != 6)
        {
            // Writing the file first ensures the rows shown on screen are on disk before the list
            // is cleared and the file is moved.
            if (this.m_progress == 1)
            {
                this.SyncToLocal();
            }
            this.ClearPunishmentList();
            // Every txt file in the temp folder is moved, not only curfilePath; once moved,
            // curfilePath no longer exists, which forces a new file in the next stage 5.
            if (Directory.Exists(folderPath))
            {
                string[] txtFiles = Directory.GetFiles(folderPath, "*.txt");
                if (txtFiles.Length > 0)
                {
                    try
                    {
                        foreach (string file in txtFiles)
                        {
                            string fileName = Path.GetFileName(file);
                            // If savePath is missing, an error is logged for each file and the
                            // file stays in temp.
                            if (Directory.Exists(savePath))
                            {
                                string destFile = Path.Combine(savePath, fileName);
                                // A name collision appends "1" before the extension until the name
                                // is free, for example a.txt becomes a1.txt and then a11.txt.
                                while (File.Exists(destFile))
                                {
                                    Debuger.Log(DebugLogEnum.JUDGE, "目标文件夹中已存在同名文件，在文件名后加1" + fileName);
                                    fileName = Path.GetFileNameWithoutExtension(fileName);
                                    // 在文件名后添加1
                                    fileName += "1.txt";
                                    // 重新检查文件名是否存在
                                    destFile = Path.Combine(savePath, fileName);
                                }
                                // One exception leaves the loop, so files after the failing one
                                // stay in temp until the next archiving stage.
                                File.Move(file, destFile);
                                Debuger.Log(DebugLogEnum.JUDGE, "判罚移动文件：" + fileName);
                                Debuger.Log(DebugLogEnum.JUDGE, "判罚所有txt文件已成功移动到目标文件夹");
                            }
                            else
                            {
                                Debuger.Error(DebugLogEnum.JUDGE, "目标文件夹不存在");
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Debuger.Error(DebugLogEnum.JUDGE, "移动到目标文件夹出错");
                        Debuger.Error(DebugLogEnum.JUDGE, ex.Message);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Destroys the row objects, skipping any already destroyed, then resets the counter and the
    /// parsed lists so a later load starts numbering at 1.
    /// </summary>
    private void ClearPunishmentList()
    {
        if (this.PunishmentList.Count > 0)
        {
            for (int i = 0; i < this.PunishmentList.Count; i++)
            {
                if (!(this.PunishmentList[i] == null))
                {
                    UnityEngine.Object.Destroy(this.PunishmentList[i]);
                }
            }
            this.PunishmentList.Clear();
        }
        this.punishID = 0;
        this.initNum.Clear();
        this.initGameCountDownTime.Clear();
        this.initId.Clear();
        this.initRec.Clear();
        this.initRecType.Clear();
        this.initReason.Clear();
    }

    /// <summary>
    /// Rebuilds the list from the newest txt file in the temp folder and makes that file the
    /// current one, so later SyncToLocal calls overwrite it.
    /// </summary>
    public void LoardPunishFile()
    {
        ClearPunishmentList();

        Debug.Log("读取判罚文件夹");
        if (!Directory.Exists(folderPath))
        {
            Debug.Log("无判罚文件夹返回");
            return;
        }
        string latestTxtFilePath = GetLatestTxtFilePath(folderPath);

        if (latestTxtFilePath != null)
        {
            curfilePath = latestTxtFilePath;
            string[] lines = File.ReadAllLines(latestTxtFilePath);

            if (lines.Length > 0)
            {
                try
                {
                    foreach (string line in lines)
                    {
                        // A placeholder line means the round has no rows, and reading stops there.
                        if (line == "该局无判罚记录")
                        {
                            return;
                        }
                        // A line such as "03 02:05 B3 黄牌(2) reason" is split on single spaces into
                        // number, countdown, robot, record and reason fields.
                        string[] parts = line.Split(' ');
                        //序号
                        int id = int.Parse(parts[0].TrimStart('0'));
                        initNum.Add(id);
                        //裁判时间
                        string[] time = parts[1].Split(':');
                        // Example: "02:05" gives 2 * 60 + 5 = 125 seconds.
                        int minutes = int.Parse(time[0]);
                        int seconds = int.Parse(time[1]);
                        int totalSeconds = minutes * 60 + seconds;
                        initGameCountDownTime.Add(totalSeconds);
                        //机器人编号
                        string rId = parts[2].Substring(0, 1);
                        int remainingId = int.Parse(parts[2].Substring(1));
                        // A robot code with a "B" prefix is offset by 100, so "B3" becomes 103,
                        // while any other prefix keeps the bare number, for example 3.
                        if (rId == "B")
                        {
                            remainingId += 100;
                        }
                        initId.Add(remainingId);
                        //记录
                        initRec.Add(parts[3]);
                        //类型
                        int type = parts[3].Substring(0, 2) == "黄牌" ? 2 : 3;
                        // Records whose text starts with "黄牌" are stored as type 2 and everything
                        // else as type 3, the same values OnWarningNotify and OnRedCardNotify
                        // pass.
                        initRecType.Add((byte)type);
                        //原因
                        initReason.Add(parts[4]);

                        // Instantiation is asynchronous, so rows appear after this method returns.
                        // Each completion increments punishID and uses it as a 1-based index into
                        // the parsed lists.
                        Addressables.InstantiateAsync("ServerUI/PunishContent").Completed += (obj) =>
                        {
                            var go = obj.Result;
                            go.transform.SetParent(this.PunishmentCon);
                            this.punishID = this.punishID + 1;
                            go.GetComponent<PunishmentContent>().Init(this.punishID, initGameCountDownTime[this.punishID - 1], initId[this.punishID -1], initRec[this.punishID - 1], initRecType[this.punishID - 1], initReason[this.punishID - 1]);
                            this.PunishmentList.Add(go);
                        };
                    }
                }
                catch (Exception ex)
                {
                    Debuger.Warning(DebugLogEnum.JUDGE, "判罚文件内内容异常");
                    Debuger.Warning(DebugLogEnum.JUDGE, ex.ToString());
                }
            }
            else
            {
                Debuger.Log(DebugLogEnum.JUDGE, "判罚文件夹中的txt文件为空");
                return;
            }
        }
        else
        {
            Debuger.Log(DebugLogEnum.JUDGE, "判罚文件夹中没有找到任何txt文件");
        }
    }

    //加载Setting.txt设置
    private void LoadSetFile()
    {
        // Unlike the token loader, a missing settings file is fatal and throws to the caller.
        if (!File.Exists(setFilePath))
        {
            throw new Exception("SetFilePath is Invalid");
        }
        try
        {
            string[] lines = File.ReadAllLines(setFilePath);
            foreach (string line in lines)
            {
                // Each line is "key,value"; keys not listed below are ignored, and a bad integer
                // value makes the catch below skip the remaining lines.
                var memberValue = line.Split(',');

                // Only the value 1 turns manual lineup processing on; any other integer turns it
                // off.
                if(memberValue[0] == "阵容表是否人工")
                {
                    App.Instance.isManualProcessLineup = int.Parse(memberValue[1]) == 1 ? true : false;
                }

                if (memberValue[0] == "图传延时报警延迟")
                {
                    App.Instance.vtmControlHighDelayWarmupSeconds = int.Parse(memberValue[1]);
                }

                if (memberValue[0] == "扫码输入模式")
                {
                    // 1：printer scanner  2：barcode scanner
                    App.Instance.scanInputMode = int.Parse(memberValue[1]);
                }
            }
        }
        catch (Exception ex)
        {
            Debuger.Warning(DebugLogEnum.JUDGE, "SetFile读取异常");
            Debuger.Warning(DebugLogEnum.JUDGE, ex.ToString());
        }
    }

    //加载TokenFile
    private void LoadTokenFile()
    {
        // A missing file only sets the error flag, so start-up continues with whatever tokens the
        // dictionary already held.
        if (!File.Exists(tokenFilePath))
        {
            Debuger.Warning(DebugLogEnum.JUDGE, "tokenFilePath路径无效");
            App.Instance.divisionTokenListError = true;
            return;
        }
        try
        {
            // The flag is cleared and the dictionary emptied before parsing, so an empty file
            // leaves no tokens and the flag false.
            App.Instance.divisionTokenListError = false;
            App.Instance.divisionToken.Clear();
            string setfileContents = File.ReadAllText(tokenFilePath);
            if (string.IsNullOrEmpty(setfileContents))
            {
                Debuger.Warning(DebugLogEnum.JUDGE, "TokenConfig为空");
                return;
            }
            // The expected content is a JSON array of objects, each with a region name and a
            // region token.
            JArray jsonData = JArray.Parse(setfileContents);
            if (jsonData == null || jsonData.Count < 1)
            {
                Debuger.Warning(DebugLogEnum.JUDGE, "TokenConfig内容异常，不足一个赛区");
                return;
            }
            // An element that is not an object makes the cast throw; the catch then marks the list
            // as faulty, keeping any regions already added.
            foreach (var item in jsonData)
            {
                JObject jsonObject = (JObject)item;
                string divisionName = ((string)jsonObject["赛区名"]);
                string divisionToken = ((string)jsonObject["赛区Token"]);
                // Empty names are skipped, and for a duplicate name only the first entry is kept.
                if (!string.IsNullOrEmpty(divisionName) && !App.Instance.divisionToken.ContainsKey(divisionName))
                {
                    App.Instance.divisionToken.Add(((string)jsonObject["赛区名"]), ((string)jsonObject["赛区Token"]));
                }      
            }
        }
        catch (Exception ex)
        {
            App.Instance.divisionTokenListError = true;
            Debuger.Warning(DebugLogEnum.JUDGE, "TokenConfig读取异常,{0},{1}", ex.Message, ex.StackTrace);
        }
    }

    //获取最新的txt文件
    private string GetLatestTxtFilePath(string folderPath)
    {
        // Picks by UTC creation time; when two files share the latest time, the one found first in
        // the directory listing wins.
        string[] txtFiles = Directory.GetFiles(folderPath, "*.txt");
        if (txtFiles.Length > 0)
        {
            string latestTxtFile = txtFiles[0];
            DateTime latestCreationTime = File.GetCreationTimeUtc(latestTxtFile);

            // 遍历所有txt文件，查找最新创建的
            foreach (string txtFile in txtFiles)
            {
                DateTime creationTime = File.GetCreationTimeUtc(txtFile);
                if (creationTime > latestCreationTime)
                {
                    latestCreationTime = creationTime;
                    latestTxtFile = txtFile;
                }
            }

            return latestTxtFile;
        }

        return null;
    }

    /// <summary>
    /// 黄牌记录
    /// </summary>
    /// <param name="ev"></param>
    public void OnWarningNotify(RecvProtoEvent ev)
    {
        // Cards are only recorded while App.Instance.progress is 5.
        if (App.Instance.progress != 5)
            return;
        S1BattleProto2022ClientWarningNotify warningNotify = new S1BattleProto2022ClientWarningNotify();
        warningNotify.UnPack(ev.header, new ByteBuffer(ev.body));
        // Only type 2 notifications create a row; the remaining credit is shown in brackets, for
        // example 黄牌(2), and the reason is left null.
        if (warningNotify.type == 2)
        {
            curYellowCardNum = warningNotify.leftcredit;
            Addressables.InstantiateAsync("ServerUI/PunishContent").Completed += (obj) =>
            {
                var go = obj.Result;

                go.transform.SetParent(this.PunishmentCon);
                // punishID gives the row its displayed number, and GameCountDownTime is read when
                // the callback runs, not when the notification arrived.
                this.punishID = this.punishID + 1;
                go.GetComponent<PunishmentContent>().Init(this.punishID, App.Instance.GameCountDownTime, warningNotify.robotID, string.Format("黄牌({0})", curYellowCardNum) , 2, null);
                this.PunishmentList.Add(go);
            };
        }
    }

    /// <summary>
    /// 红牌
    /// </summary>
    /// <param name="ev"></param>
    public void OnRedCardNotify(RecvProtoEvent ev)
    {
        if (App.Instance.progress != 5)
            return;
        S1BattleProto2022ClientShowMessage serverShowText = new S1BattleProto2022ClientShowMessage();
        serverShowText.UnPack(ev.header, new ByteBuffer(ev.body));
        // The message parameters are decoded by UserIDConvertor after stripping trailing NUL
        // characters, and the result is stripped again.
        string msgContent = UserIDConvertor.GetGB2312FromBase64(serverShowText.msg_params.TrimEnd('\0')).TrimEnd('\0');
        // 不分开会打印时分格式
        string[] str = msgContent.Split(',');
        if (serverShowText.msg_enum == 72)
        {
            // The first comma-separated field is the robot ID; a non-numeric field throws out of
            // this handler.
            int robotID = int.Parse(str[0]);
            Addressables.InstantiateAsync("ServerUI/PunishContent").Completed += (obj) =>
            {
                var go = obj.Result;

                go.transform.SetParent(this.PunishmentCon);
                this.punishID = this.punishID + 1;
                go.GetComponent<PunishmentContent>().Init(this.punishID, App.Instance.GameCountDownTime, robotID, string.Format("红牌"), 3, null);
                this.PunishmentList.Add(go);
            };
        }
    }

    /// <summary>
    /// Manual sync: with the same checks as SyncToServer, it shows the in-progress text and
    /// spinner, and disables the button until OnPenaltyTableInfosAck re-enables it.
    /// </summary>
    private void OnSyncToServer()
    {
        if (App.Instance.ServeruiID != 72)
        {
            return;
        }
        if (App.Instance.progress != 5)
        {
            Debuger.Log(DebugLogEnum.JUDGE, "未在赛中,判罚信息同步失败");
            return;
        }
        // With an empty list nothing is sent, so the status text and spinner are left untouched.
        if (this.PunishmentList.Count <= 0)
        {
            Debuger.Log(DebugLogEnum.JUDGE, "无判罚信息,信息同步失败");
            return;
        }
        SynSstatus.gameObject.SetActive(true);
        SynSstatus.text = "同步中";
        SynImage.gameObject.SetActive(true);
        this.SyncToServerBtn.interactable = false;
        this.SyncToServer(UploadType.Manual);
        // The local file is rewritten right away, without waiting for the server reply.
        this.SyncToLocal();
    }

    /// <summary>
    /// Both manual and automatic syncs come through here; the upload type is echoed back in the ack
    /// so the two kinds of reply can be told apart.
    /// </summary>
    private void SyncToServer(UploadType type)
    {
        if (App.Instance.ServeruiID != 72)
        {
            return;
        }
        if (App.Instance.progress != 5)
        {
            return;
        }
        if (this.PunishmentList.Count <= 0)
        {
            return;
        }
        Debuger.Log(DebugLogEnum.JUDGE, "与服务器同步判罚信息");
        S1BattleProto2023ClientPenaltyTableInfos c2s = new S1BattleProto2023ClientPenaltyTableInfos();
        c2s.uploadType = (byte)type;
        // The table always holds 56 entries, each first given the reason "*", so entries beyond
        // the current rows are sent with that default.
        for (int j = 0; j < 56; j++)
        {
            S1BattleProto2023ClientPenaltyInfo info = new S1BattleProto2023ClientPenaltyInfo();
            info.penaltyReason = "*";
            c2s.infos.Add(info);
        }
        for (int i = 0; i < this.PunishmentList.Count; i++)
        {
            S1BattleProto2023ClientPenaltyInfo info = c2s.infos[i];
            // The robot ID is narrowed to a byte, which holds 0 to 255, so IDs such as 103 pass
            // through unchanged.
            info.robotId = (byte)(PunishmentList[i].GetComponent<PunishmentContent>().robotID);
            info.penaltyType = (PunishmentList[i].GetComponent<PunishmentContent>().penaltyType);
            string reasonContent = PunishmentList[i].GetComponent<PunishmentContent>().reasonRec;
            if (string.IsNullOrEmpty(reasonContent))
            {
                reasonContent = "-";
            }
            reasonContent = UserIDConvertor.GetBase64FromStr(reasonContent);
            info.penaltyReason = reasonContent;
        }
        App.Instance.Send(10239, c2s);
    }

    public void OnPenaltyTableInfosAck(RecvProtoEvent ev)
    {
        if (App.Instance.ServeruiID != 72)
        {
            return;
        }
        S1BattleProto2023ClientPenaltyTableInfosAck s2c = new S1BattleProto2023ClientPenaltyTableInfosAck();
        s2c.UnPack(ev.header, new ByteBuffer(ev.body));
        // A state of 1 counts as success; any other value shows the failure text and keeps it on
        // screen.
        if (s2c.state == 1)
        {
            if (s2c.uploadType == (int)UploadType.Automatic)
            {
                // A successful automatic upload changes the status only when a failure message is
                // showing, so silent background syncs do not show a message every 5 seconds.
                if (SynSstatus.text == "同步失败" && SynSstatus.gameObject.activeSelf)
                {
                    SynSstatus.text = "自动同步成功!";
                    this.syncSucShowTime = 0f;
                    this.isSyncSucShow = true;
                }
            }
            else
            {
                this.SynSstatus.gameObject.SetActive(true);
                this.SynSstatus.text = "同步成功!";
                this.isSyncSucShow = true;
            }
        }
        else
        {
            this.SynSstatus.gameObject.SetActive(true);
            this.SynSstatus.text = "同步失败";
            this.isSyncSucShow = false;
        }
        // Whatever the outcome, the spinner is hidden and the manual button re-enabled.
        this.SynImage.gameObject.SetActive(false);
        this.SyncToServerBtn.interactable = true;
    }

    /// <summary>
    /// Overwrites the whole current file with every row; with an empty list it returns early and
    /// the file keeps its previous content.
    /// </summary>
    private void SyncToLocal()
    {
        if (this.PunishmentList.Count <= 0)
        {
            return;
        }
        if (!Directory.Exists(folderPath))
        {
            Directory.CreateDirectory(folderPath);
        }
        try
        {
            // A new file gets the placeholder text, which the writer below replaces immediately.
            if (string.IsNullOrEmpty(this.curfilePath) || !File.Exists(this.curfilePath))
            {
                string fileName = this.GetFilePath() + ".txt";
                this.curfilePath = Path.Combine(this.folderPath, fileName);
                File.WriteAllText(this.curfilePath, "该局无判罚记录");
                Debuger.Log(DebugLogEnum.JUDGE, "同步时创建当局比赛判罚记录txt");
            }
            // This StreamWriter constructor truncates the file, so the file always mirrors the
            // list instead of accumulating duplicates.
            using (StreamWriter sw = new StreamWriter(curfilePath))
            {
                for (int i = 0; i < this.PunishmentList.Count; i++)
                {
                    int id = this.PunishmentList[i].GetComponent<PunishmentContent>().id;
                    int gameCountdown = this.PunishmentList[i].GetComponent<PunishmentContent>().gameCountdown;
                    int robotID = this.PunishmentList[i].GetComponent<PunishmentContent>().robotID;
                    string rec = this.PunishmentList[i].GetComponent<PunishmentContent>().rec;
                    string reasonRec = this.PunishmentList[i].GetComponent<PunishmentContent>().reasonRec;
                    if (string.IsNullOrEmpty(reasonRec))
                    {
                        reasonRec = "-";
                    }
                    // Example: id 3, countdown 125 gives "03 02:05 ", then the robot name, the
                    // record and the reason, separated by spaces, which is the layout
                    // LoardPunishFile parses.
                    sw.WriteLine(string.Format("{0:D2}", id) + " " + string.Format("{0:D2}:{1:D2}", (gameCountdown / 60), (gameCountdown % 60)) + " " + UserIDConvertor.GetRobotNameByRobotID(robotID) + " " + rec + " " + reasonRec);
                }
            }
            Debuger.Log(DebugLogEnum.JUDGE, "更新本地判罚记录");
        }
        catch (Exception ex)
        {
            Debuger.Warning(DebugLogEnum.JUDGE, "更新本地判罚记录异常");
            Debuger.Warning(DebugLogEnum.JUDGE, ex.Message);
        }
    }

    /// <summary>
    /// Builds a file name from the local time, both team names cut to 18 characters, and the round
    /// as current OF total.
    /// </summary>
    private string GetFilePath()
    {
        // Underscores replace colons in the time, because a colon would fail IsFileNameValid.
        string yearMonthStr = DateTime.Now.ToString("yyyy-MM-dd HH_mm_ss ");
        string redName = App.Instance.Team[0].college_name;
        string blueName = App.Instance.Team[1].college_name;
        if (redName == null || redName == "")
        {
            redName = "red_college";
        }

        if (blueName == null || blueName == "")
        {
            blueName = "blue_college";
        }
        string curRoundStr = " 第" + App.Instance.currentRound.ToString() + "OF" + App.Instance.totalRound.ToString() + "局";
        string fileName = yearMonthStr
                          + ((redName.Length > 18 ? redName.Substring(0, 18) : redName) + "VS" + (blueName.Length > 18 ? blueName.Substring(0, 18) : blueName))
                          + curRoundStr;
        // If a college name contains a forbidden character, both names are replaced with "Red VS
        // Blue", while the time and round parts are kept.
        if (!IsFileNameValid(fileName))
        {
            fileName = yearMonthStr + "Red VS Blue" + curRoundStr;
        }

        fileName = fileName.Replace('/', '-');
        return fileName;
    }

    /// <summary>
    /// Rejects null or empty names and any name containing one of the listed characters; the comma
    /// counts as forbidden here.
    /// </summary>
    private bool IsFileNameValid(string name)
    {
        bool isValid = true;
        string[] invalidChars = { "/", "\\", ":", ",", "*", "?", "\"", "<", ">", "|" }; // 可替换为实际不允许的特殊字符
        if (string.IsNullOrEmpty(name))
        {
            isValid = false;
        }
        else
        {
            for (int i = 0; i < invalidChars.Length; i++)
            {
                if (name.Contains(invalidChars[i]))
                {
                    isValid = false;
                    break;
                }
            }
        }
        return isValid;
    }

    /// <summary>
    /// Uses Time.deltaTime, so it must be called once per frame to keep the 5 s and 3 s timers
    /// accurate.
    /// </summary>
    public void UpdateSyncPunishment()
    {
        if (App.Instance.progress == 5 || App.Instance.progress == 6)
        {
            syncTime += Time.deltaTime;
            if (syncTime >= 5.0f)
            {
                syncTime = 0;
                // SyncToServer itself sends only in stage 5, while SyncToLocal also writes in
                // stage 6, so the file keeps updating in that stage as well.
                SyncToServer(UploadType.Automatic);
                SyncToLocal();

            }
            if (isSyncSucShow)
            {
                syncSucShowTime += Time.deltaTime;
                // A success message is hidden 3 seconds after it appears.
                if (syncSucShowTime >= 3f)
                {
                    syncSucShowTime = 0f;
                    isSyncSucShow = false;
                    SynSstatus.gameObject.SetActive(false);
                }
            }
        }
        else
        {
            // Outside stages 5 and 6, the timers are reset and the status and spinner hidden every
            // frame.
            this.syncTime = 0f;
            this.syncSucShowTime = 0f;
            this.SynSstatus.gameObject.SetActive(false);
            this.SynImage.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Automatic is 0 and Manual is 1; the value is sent as a byte and compared with the ack's
    /// uploadType.
    /// </summary>
    private enum UploadType
    {
        Automatic,//自动
        Manual//手动
    }
}
