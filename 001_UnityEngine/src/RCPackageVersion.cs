/*
 * A version panel listing one RCPackageVersionItem row per robot and a button that starts a module
 * version query. A click replaces each robot's rcVersion, sends "-modulequeryrc 1", stamps the
 * local query time, hides both grids and disables the button for 3 seconds. Update counts that
 * time down and, on expiry, sends "-modulequeryrc" again and shows the grids. An event 10290
 * result ends the wait early by restoring the UI and cancelling the countdown. The handler is
 * registered in Start and removed in OnDestroy.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AddressableAssets;
using TMPro;
using Newtonsoft.Json.Linq;
using UnityEngine.Rendering;

public class RCPackageVersion : MonoBehaviour
{
    Transform redItemGrid;
    Transform blueItemGrid;
    string prefabName;
    private GameObject loadedItemPrefab;
    GameObject QueryWait;
    Button ModuleVersionQuery;
    TextMeshProUGUI QueryTime;
    
    //需要轮训
    float queryOverTime;
    /// <summary>
    /// OnEnable runs before Start on the first activation, so this flag skips the log until Start
    /// has run once.
    /// </summary>
    bool isstarted;
    void Start()
    {
        isstarted = true;
        //加载robot的数据
        prefabName = "ServerUI/RCVersionItem";
        redItemGrid = transform.Find("redteam");
        blueItemGrid = transform.Find("blueteam");
        InitRobotData();
        QueryWait = transform.Find("QueryWait").gameObject;
        QueryWait.SetActive(false);
        ModuleVersionQuery = transform.Find("ModuleVersionQuery").GetComponent<Button>();
        QueryTime = transform.Find("QueryTime").GetComponent<TextMeshProUGUI>();
        
        ModuleVersionQuery.onClick.AddListener(QueryModuleVersion);

        App.Instance.ServerUIAddEvent(10290, ModuleQueryResult, false);
    }

    private void OnEnable()
    {
        if(isstarted)
            Debuger.Log("RCVersion", "QueryModuleVersion Eable");
    }

    private void OnDestroy()
    {
        App.Instance.RemoveEvent(10290, ModuleQueryResult);
        if (loadedItemPrefab != null)
        {
            Addressables.Release(loadedItemPrefab);
            loadedItemPrefab = null;
        }
    }

    void ModuleQueryResult(RecvProtoEvent ev)
    {
        QueryWait.SetActive(false);
        // Setting the timer to -1 stops the Update countdown, so QueryOverTime does not also fire
        // after a result has arrived.
        queryOverTime = -1;
        ModuleVersionQuery.interactable = true;
        redItemGrid.gameObject.SetActive(true);
        blueItemGrid.gameObject.SetActive(true);
    }

    void QueryModuleVersion()
    {
        Debuger.Log("RCVersion", "QueryModuleVersion");
        //Send Query
        foreach (var item in App.Instance.RobotWithClientIDList)
        {
            User user = App.Instance.FindUser_ByUID((ulong)item);
            if(user != null)
            {
                // Each robot gets a new data object, so the rows stop showing the previous query's
                // answer. Ids with no user are skipped.
                user.m_data.rcVersion = new S1BattleProto2023ClientModuleVersionData();
            }
        }
        Utility.JudgeSendGMOrder($"-modulequeryrc 1");

        // The timestamp uses the machine's local time.
        var now = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        QueryTime.text = $"最近查询时间：{now}";

        //让界面关闭一定时间后再开启
        QueryWait.SetActive(true);
        ModuleVersionQuery.interactable = false;
        // A 3-second wait at 60 frames per second is about 180 Update calls before QueryOverTime
        // runs.
        queryOverTime = 3;

        redItemGrid.gameObject.SetActive(false);
        blueItemGrid.gameObject.SetActive(false);

    }

    // Update is called once per frame
    void Update()
    {
        if(queryOverTime > 0)
        {
            queryOverTime -= Time.deltaTime;
            // The check sits inside the countdown branch, so QueryOverTime runs exactly once per
            // wait.
            if(queryOverTime <= 0)
            {
                QueryOverTime();
            }
        }
    }

    void QueryOverTime()
    {
        QueryWait.SetActive(false);
        ModuleVersionQuery.interactable = true;
        Debuger.Log("RCVersion", "QueryModuleVersion Once More");
        //Send Query
        Utility.JudgeSendGMOrder($"-modulequeryrc");

        redItemGrid.gameObject.SetActive(true);
        blueItemGrid.gameObject.SetActive(true);
    }

    private void InitRobotData()
    {
        //检索上场的机器人
        var prefab = Addressables.LoadAssetAsync<GameObject>(prefabName).WaitForCompletion();
        loadedItemPrefab = prefab;
        foreach (var item in App.Instance.RobotWithClientIDList)
        {
            var gameObject = UnityEngine.Object.Instantiate(prefab);
            if (Utility.GetTeamByRobotId(item) == 0)
                gameObject.transform.SetParent(redItemGrid, false);
            else
                gameObject.transform.SetParent(blueItemGrid, false);
            // Init runs directly after AddComponent, so the row has its user before its first
            // Update reads rcVersion.
            gameObject.AddComponent<RCPackageVersionItem>().Init(item);
        }
    }

}
