/*
 * Detail panel for one team's supply station. Each frame it redraws the name, status, and loaded
 * and released counts from App.Instance.supplies[teamId]. Its buttons become text commands passed
 * to Utility.JudgeSendGMOrder. The release buttons go through CheckEnable and then SendSupplyFeed,
 * while load, finish-load and restart send directly. GetSupplyID maps the team to the station
 * number used in every command, and Init selects the team; until Init is called the panel shows
 * team 0.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class EnvSupplyPanel : MonoBehaviour
{

    private TextMeshProUGUI supply_name;
    private TextMeshProUGUI supply_status;
    private TextMeshProUGUI supply_hasloadbox;
    private TextMeshProUGUI supply_hasloadbullet;
    private TextMeshProUGUI supply_releasedbox;
    private TextMeshProUGUI supply_releasedbullet;

    private Button BtnRelease50;
    private Button BtnRelease100;
    private Button BtnRelease200;
    private Button BtnLoad;
    private Button BtnFinishLoad;
    private Button BtnRestart;
    private Button BtnClose;

    /// <summary>
    /// Index into App.Instance.supplies and the source of the station number.
    /// </summary>
    private int teamId;

    // Start is called before the first frame update
    void Start()
    {
        supply_name = transform.Find("Title").GetComponent<TextMeshProUGUI>();
        supply_status = transform.Find("StatusValue").GetComponent<TextMeshProUGUI>();
        supply_hasloadbox = transform.Find("LoadBoxValue").GetComponent<TextMeshProUGUI>();
        supply_hasloadbullet = transform.Find("LoadValue").GetComponent<TextMeshProUGUI>();
        supply_releasedbox = transform.Find("ReleaseBoxValue").GetComponent<TextMeshProUGUI>();
        supply_releasedbullet = transform.Find("ReleaseValue").GetComponent<TextMeshProUGUI>();

        BtnRelease50 = transform.Find("ReleaseBullet50").GetComponent<Button>();
        BtnRelease100 = transform.Find("ReleaseBullet100").GetComponent<Button>();
        BtnRelease200 = transform.Find("ReleaseBullet200").GetComponent<Button>();
        BtnLoad = transform.Find("Load").GetComponent<Button>();
        // The child is looked up as "FishLoad", so the hierarchy has to use that exact name.
        BtnFinishLoad = transform.Find("FishLoad").GetComponent<Button>();
        BtnRestart = transform.Find("Restart").GetComponent<Button>();
        BtnClose = transform.Find("Close").GetComponent<Button>();

        BtnRelease50.onClick.AddListener(OnBtnRelease50);
        BtnRelease100.onClick.AddListener(OnBtnRelease100);
        BtnRelease200.onClick.AddListener(OnBtnRelease200);
        BtnLoad.onClick.AddListener(OnBtnLoad);
        BtnFinishLoad.onClick.AddListener(OnBtnFinishLoad);
        BtnRestart.onClick.AddListener(OnBtnRestart);
        BtnClose.onClick.AddListener(OnBtnClose);
    }

    /// <summary>
    /// Each release button passes a fixed count to SendSupplyFeed, and only when CheckEnable
    /// passes.
    /// </summary>
    private void OnBtnRelease50()
    {
        if (!CheckEnable())
        {
            return;
        }

        SendSupplyFeed(50);
    }

    private void OnBtnRelease100()
    {
        if (!CheckEnable())
        {
            return;
        }

        SendSupplyFeed(100);
    }

    private void OnBtnRelease200()
    {
        if (!CheckEnable())
        {
            return;
        }

        SendSupplyFeed(200);
    }

    private void OnBtnLoad()
    {
        // A trailing 1 starts loading and a 0 (below) ends it; for example, the red station sends
        // "-supplyreload 1 1".
        Utility.JudgeSendGMOrder($"-supplyreload {GetSupplyID()} 1");
    }

    private void OnBtnFinishLoad()
    {
        Utility.JudgeSendGMOrder($"-supplyreload {GetSupplyID()} 0");
    }

    private void OnBtnRestart()
    {
        Utility.JudgeSendGMOrder($"-supplyrestart {GetSupplyID()}");
    }

    private void OnBtnClose()
    {
        gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // Only 0 and 1 set a title; any other team id leaves the title text as it was.
        if (teamId == 0)
        {
            supply_name.text = "红补给站";
        }
        else if (teamId == 1)
        {
            supply_name.text = "蓝补给站";
        }

        // 更新状态：0-空闲；1-释放中；2-装填完；3-未初始化；
        if (App.Instance.supplies[teamId].State == 0)
        {
            supply_status.text = "空闲";
        }
        else if (App.Instance.supplies[teamId].State == 1)
        {
            supply_status.text = "释放中";
        }
        else if (App.Instance.supplies[teamId].State == 2)
        {
            if (App.Instance.supplies[teamId].ReadyBox >= 36)
            {
                supply_status.text = "装填完毕";
            }
            else
            {
                supply_status.text = "装填中";
            }
        }
        else if (App.Instance.supplies[teamId].State == 3)
        {
            supply_status.text = "未初始化";
        }

        supply_hasloadbox.text = App.Instance.supplies[teamId].ReadyBox.ToString() + " 盒";
        // Each box counts as 50 rounds, so 3 ready boxes show "150".
        supply_hasloadbullet.text = (App.Instance.supplies[teamId].ReadyBox * 50).ToString() + " 颗";
        supply_releasedbox.text = App.Instance.supplies[teamId].FreedBox.ToString() + " 盒";
        supply_releasedbullet.text = (App.Instance.supplies[teamId].FreedBox * 50).ToString() + " 颗";
    }

    public void Init(int team_id)
    {
        teamId = team_id;
    }

    /// <summary>
    /// Builds "-supplyfreed &lt;station&gt; 60 &lt;count&gt;", so the blue team releasing 100 sends
    /// "-supplyfreed 4 60 100". It is public, so other code can call it without the CheckEnable
    /// test.
    /// </summary>
    public void SendSupplyFeed(int bullet)
    {
        Utility.JudgeSendGMOrder($"-supplyfreed {GetSupplyID()} {60} {bullet}");
    }

    private bool CheckEnable()
    {
        // The same online test EnvSupply uses: a positive login time and a Connect flag of 1.
        if (App.Instance.app_login_time <= 0 || App.Instance.supplies[teamId].Connect != 1)
        {
            return false;
        }

        return true;
    }

    private int GetSupplyID()
    {
        // Team 0 maps to station 1, and any other team maps to station 4.
        return teamId == 0 ? 1 : 4;
    }
}
