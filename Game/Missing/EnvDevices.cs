using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.UI;

// The items EnvDeviceControlPanel adds for each team's base, dart launcher and tech core (team 0 red, 1 blue), as EnvBroadcast is
// for the broadcast: while not logged in or the device is offline the icon dims, the texts hide and the device's panel closes;
// else "status" shows the device's state from App's data, and a click opens the panel EnvDeviceControlPanel created for it.
public abstract class EnvDeviceItem : MonoBehaviour
{
    protected int teamId = -1;
    private Image icon;
    private TextMeshProUGUI Name;
    private TextMeshProUGUI status;
    private Button OpenPanel;
    protected EnvDeviceControlPanel envDeviceControl;

    protected abstract string SpriteName { get; }   // after "ServerUI_Red" / "ServerUI_Blue"
    protected abstract string DeviceName { get; }   // after "红" / "蓝"
    protected abstract GameObject Panel { get; }
    protected abstract bool Online();
    protected abstract string State();

    public void Init(int team_id)
    {
        teamId = team_id;
        icon = transform.Find("icon").GetComponent<Image>();
        Name = transform.Find("name").GetComponent<TextMeshProUGUI>();
        status = transform.Find("status").GetComponent<TextMeshProUGUI>();
        envDeviceControl = transform.parent.GetComponent<EnvDeviceControlPanel>();
        OpenPanel = transform.GetComponent<Button>();
        OpenPanel.onClick.AddListener(OnOpenPanel);
        icon.sprite = SpriteManager.Get((teamId == 0 ? "ServerUI_Red" : "ServerUI_Blue") + SpriteName);
        Name.text = (teamId == 0 ? "红" : "蓝") + DeviceName;
    }

    // Protected, so the host's CallOn finds it on each item as Unity does.
    protected void Update()
    {
        if (teamId == -1) return;
        bool online = App.Instance.app_login_time > 0 && Online();
        Utility.SetActive(Name.gameObject, online);
        Utility.SetActive(status.gameObject, online);
        OpenPanel.interactable = online;
        icon.color = online ? Color.white : new Color(1, 1, 1, 0.3f);
        if (online)
            status.text = State();
        else
            Panel.SetActive(false);
    }

    void OnOpenPanel()
    {
        if (App.Instance.app_login_time <= 0 || !Online()) return;
        envDeviceControl.CloseAllPanel();
        Panel.SetActive(true);
        OnPanelOpened();
    }

    protected virtual void OnPanelOpened()
    {
    }
}

public class BaseControl : EnvDeviceItem
{
    static readonly string[] ShellStatus = { "护甲已闭合", "护甲展开中", "护甲闭合中", "护甲已展开", "急停中" };

    protected override string SpriteName => "Base";
    protected override string DeviceName => "基地";
    protected override GameObject Panel => teamId == 0 ? envDeviceControl.RedBaseControlPanel : envDeviceControl.BlueBaseControlPanel;
    protected override bool Online() => App.Instance.baseRobotDevStatus[teamId].online == 1;

    protected override string State()
    {
        int shell = App.Instance.baseRobotDevStatus[teamId].shell_status;
        return shell < ShellStatus.Length ? ShellStatus[shell] : "状态未知";
    }

    // As EnvOutpost does for its panel, the opened panel asks for the base's armors.
    protected override void OnPanelOpened()
    {
        Panel.GetComponent<EnvBasePanel>().QueryBaseArmor();
    }
}

public class Dartwell : EnvDeviceItem
{
    static readonly string[] DoorStatus = { "闸门开启", "闸门关闭", "闸门运行中" };

    protected override string SpriteName => "Dartwell";
    protected override string DeviceName => "飞镖发射站";
    protected override GameObject Panel => teamId == 0 ? envDeviceControl.RedDartWellPanel : envDeviceControl.BlueDartWellPanel;
    protected override bool Online() => App.Instance.dartwells[teamId].Online == 1;

    protected override string State()
    {
        int door = App.Instance.dartwells[teamId].DoorStatus;
        return door < DoorStatus.Length ? DoorStatus[door] : "状态未知";
    }
}

public class EnvTechCore : EnvDeviceItem
{
    // EnvTechCorePanel's arm state texts, by TechCore2026StatusFromServer value ({0}: the chosen level).
    static readonly string[] ArmStatus =
    {
        "初始态需复位", "已到清理点", "去清理点", "{0}难度装配中", "去{0}难度装配点", "已到复位点", "去复位点", "急停中", "去复位点", "去复位点", "初始化中"
    };

    protected override string SpriteName => "TechCore";
    protected override string DeviceName => "科技核心";
    protected override GameObject Panel => teamId == 0 ? envDeviceControl.RedTechCorePanel : envDeviceControl.BlueTechCorePanel;
    protected override bool Online() => App.Instance.techcoreInfo[teamId].is_online == 1;

    protected override string State()
    {
        TechCoreState state = App.Instance.techcoreInfo[teamId];
        return state.status < ArmStatus.Length ? string.Format(ArmStatus[state.status], state.techcore_level) : "状态未知";
    }
}

// The dart launcher's panel: the GM orders EnvBasePanel sends to play the enemy dart at its base, sent for its own team's dart
// (its target at the enemy base, a dart thrown at the enemy base's dart board, a hit on the enemy base) while its launcher is online.
public class DartwellPanel : MonoBehaviour
{
    private int teamId = -1;

    public void Init(int team_id)
    {
        teamId = team_id;
        transform.Find("Title").GetComponent<TMP_Text>().text = teamId == 0 ? "红飞镖发射站" : "蓝飞镖发射站";
        AddOrder("BaseStationary", "-changedarttarget {0} {1}", teamId, 1);
        AddOrder("RandomlyStationary", "-changedarttarget {0} {1}", teamId, 2);
        AddOrder("RandomlyMoving", "-changedarttarget {0} {1}", teamId, 3);
        AddOrder("EndMoving", "-changedarttarget {0} {1}", teamId, 4);
        AddOrder("ThrowDart", "-basedarttarget {0} {1}", 1 - teamId, 3);
        AddOrder("DartsHitting", "-darthit {0} {1}", teamId == 0 ? 110 : 10, 255);
        transform.Find("Close").GetComponent<Button>().onClick.AddListener(() => gameObject.SetActive(false));
    }

    void AddOrder(string button, string order, params object[] args)
    {
        transform.Find(button).GetComponent<Button>().onClick.AddListener(() =>
        {
            if (App.Instance.app_login_time <= 0 || App.Instance.dartwells[teamId].Online != 1) return;
            Utility.JudgeSendGMOrder(order, args);
        });
    }
}

// One rune panel serves both teams: it shows the rune armors' life that QueryRuneArmor asks for (10245 with isWindMill 1, which
// the base and outpost panels pass over), as EnvBasePanel shows the base's.
public class EnvRunePanel : MonoBehaviour
{
    private Transform Content;
    private List<GameObject> ArmorStatusObj = new List<GameObject>();
    private GameObject armorStatusPrefab; // released at destroy, as the rows use it

    public void Init()
    {
        Content = transform.Find("ScrollRect/Viewport/Content");
        transform.Find("Close").GetComponent<Button>().onClick.AddListener(() => gameObject.SetActive(false));
        App.Instance.ServerUIAddEvent(10245, OnRuneArmorLifeQueryResult, false);
    }

    void OnDestroy()
    {
        App.Instance.RemoveEvent(10245, OnRuneArmorLifeQueryResult);
        if (armorStatusPrefab != null)
        {
            Addressables.Release(armorStatusPrefab);
            armorStatusPrefab = null;
        }
    }

    // Asks the judge server for the rune armors' life, as RuneControlItem does when the rune logs in.
    public void QueryRuneArmor()
    {
        foreach (GameObject obj in ArmorStatusObj)
            GameObject.Destroy(obj);
        ArmorStatusObj.Clear();
        Utility.JudgeSendGMOrder("-runearmorlife");
    }

    void OnRuneArmorLifeQueryResult(RecvProtoEvent ev)
    {
        S1BattleProto2022ClientRobotArmorLifeQueryResult result = new S1BattleProto2022ClientRobotArmorLifeQueryResult();
        result.UnPack(ev.header, new ByteBuffer(ev.body));
        if (result.isWindMill != 1) return;
        for (int i = 0; i < result.robotTotalArmorNum; i++)
        {
            GameObject tempObj = Addressables.LoadAssetAsync<GameObject>("ServerUI/ArmorStatus").WaitForCompletion();
            GameObject obj = Instantiate(tempObj);
            if (armorStatusPrefab == null) armorStatusPrefab = tempObj; else Addressables.Release(tempObj);
            obj.transform.SetParent(Content);
            obj.transform.GetComponent<ArmorStatus>().Init(result.lifeInfos[i].moduleId, result.lifeInfos[i].lifeState);
            ArmorStatusObj.Add(obj);
        }
    }
}

// Tech core commands EnvTechCorePanel sends with -techcoreadminctrl. Names shared with TechCoreCommand take its
// values; the others are not given by any file and follow after TechCoreCommand's last (8).
public enum Techcore2026Command
{
    StartExchange = 1,
    EmergencyStop = 5,
    StopRecover = 6,
    WholeSelfCheck = 9,
    DockingReset,
    WholeReset,
    RemoveUnit,
    CloseMagnet,
}
