/*
 * Builds the environment control screen in Start. Each prefab is loaded through Addressables,
 * instantiated under this object, given a controller component, and initialised with team 0 or
 * team 1 (red or blue). The summary items are placed on a fixed grid. The detail panels are
 * created hidden and kept in public fields, and CloseAllPanel hides them all. Every load handle is
 * kept in loadedHandles and released in OnDestroy.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;

public class EnvDeviceControlPanel : MonoBehaviour
{
    private GameObject RedBase = null;
    private GameObject BlueBase = null;
    /// <summary>
    /// The public panel fields stay null until Start has run InitGameObject.
    /// </summary>
    [HideInInspector] public GameObject RedBaseControlPanel = null;
    [HideInInspector] public GameObject BlueBaseControlPanel = null;
    private GameObject RedFlycat = null;
    private GameObject BlueFlycat = null;
    [HideInInspector] public GameObject RedFlycatPanel = null;
    [HideInInspector] public GameObject BlueFlycatPanel = null;
    private GameObject RedDartWell = null;
    private GameObject BlueDartWell = null;
    [HideInInspector] public GameObject RedDartWellPanel = null;
    [HideInInspector] public GameObject BlueDartWellPanel = null;

    private GameObject RedSupply = null;
    private GameObject BlueSupply = null;
    [HideInInspector] public GameObject RedSupplyPanel = null;
    [HideInInspector] public GameObject BlueSupplyPanel = null;
    private GameObject RuneItem = null;
    /// <summary>
    /// Only one rune item and one rune panel exist; both are initialised without a team.
    /// </summary>
    [HideInInspector] public GameObject RunePanel = null;

    private GameObject RedOutpost = null;
    private GameObject BlueOutpost = null;
    [HideInInspector] public GameObject RedOutpostPanel = null;
    [HideInInspector] public GameObject BlueOutpostPanel = null;

    private GameObject RedExchange = null;
    private GameObject BlueExchange = null;
    [HideInInspector] public GameObject RedExchangePanel = null;
    [HideInInspector] public GameObject BlueExchangePanel = null;

    private GameObject RedTechCore = null;
    private GameObject BlueTechCore = null;
    [HideInInspector] public GameObject RedTechCorePanel = null;
    [HideInInspector] public GameObject BlueTechCorePanel = null;

    private GameObject RedBroadcast = null;
    private GameObject BlueBroadcast = null;
    [HideInInspector] public GameObject RedBroadcastPanel = null;
    [HideInInspector] public GameObject BlueBroadcastPanel = null;

    /// <summary>
    /// One handle is added per AbInstantiate call, including repeated loads of the same address: 13
    /// summary items plus 15 panels make 28 handles.
    /// </summary>
    private List<AsyncOperationHandle<GameObject>> loadedHandles = new List<AsyncOperationHandle<GameObject>>();

    // Start is called before the first frame update
    void Start()
    {
        // Everything is built synchronously here, so CloseAllPanel called before Start would hit
        // null fields.
        InitGameObject();
    }

    // Update is called once per frame
    void Update()
    {
    }

    private void OnDestroy()
    {
        // Each Release matches one LoadAssetAsync from AbInstantiate. The clones made from those
        // assets are children of this object.
        foreach (var h in loadedHandles)
        {
            Addressables.Release(h);
        }
        loadedHandles.Clear();
    }

    private void InitGameObject()
    {
        ///环境面板
        RedBase = AbInstantiate("ServerUI/EnvBase");
        // The summary items sit in four columns 153 apart (x = 8, 161, 314, 467) and four rows
        // about 96.17 apart (y = -7.33, -103.5, -199.66, -295.83). Red uses the left columns and
        // blue the mirrored right ones.
        RedBase.GetComponent<RectTransform>().anchoredPosition = new Vector2(8, -103.5f);
        BlueBase = AbInstantiate("ServerUI/EnvBase");
        BlueBase.GetComponent<RectTransform>().anchoredPosition = new Vector2(467f, -103.5f);
        //添加脚本
        RedBase.AddComponent<BaseControl>();
        BlueBase.AddComponent<BaseControl>();
        RedBase.GetComponent<BaseControl>().Init(0);
        BlueBase.GetComponent<BaseControl>().Init(1);

        ///飞镖发射面板
        RedFlycat = AbInstantiate("ServerUI/EnvFlycat");
        RedFlycat.GetComponent<RectTransform>().anchoredPosition = new Vector2(161f, -7.33f);
        BlueFlycat = AbInstantiate("ServerUI/EnvFlycat");
        BlueFlycat.GetComponent<RectTransform>().anchoredPosition = new Vector2(314f, -7.33f);

        RedFlycat.AddComponent<Flycat>();
        BlueFlycat.AddComponent<Flycat>();
        RedFlycat.GetComponent<Flycat>().Init(0);
        BlueFlycat.GetComponent<Flycat>().Init(1);

        ///飞镖井面板

        RedDartWell = AbInstantiate("ServerUI/Dartwell");
        RedDartWell.GetComponent<RectTransform>().anchoredPosition = new Vector2(8, -7.33f);
        BlueDartWell = AbInstantiate("ServerUI/Dartwell");
        BlueDartWell.GetComponent<RectTransform>().anchoredPosition = new Vector2(467f, -7.33f);

        RedDartWell.AddComponent<Dartwell>();
        BlueDartWell.AddComponent<Dartwell>();
        RedDartWell.GetComponent<Dartwell>().Init(0);
        BlueDartWell.GetComponent<Dartwell>().Init(1);

        ///基地能量机关面板
        RuneItem = AbInstantiate("ServerUI/EnvRune");
        // The single rune item fills the inner left column in the second row.
        RuneItem.GetComponent<RectTransform>().anchoredPosition = new Vector2(161f, -103.5f);
        RuneItem.AddComponent<RuneControlItem>();
        RuneItem.GetComponent<RuneControlItem>().Init();


        ///前哨站
        RedOutpost = AbInstantiate("ServerUI/EnvOutpost");
        // The outposts take the two inner columns of the bottom row, between the broadcast items
        // in the outer columns.
        RedOutpost.GetComponent<RectTransform>().anchoredPosition = new Vector2(161f, -295.83f);
        BlueOutpost = AbInstantiate("ServerUI/EnvOutpost");
        BlueOutpost.GetComponent<RectTransform>().anchoredPosition = new Vector2(314f, -295.83f);
        //添加脚本
        RedOutpost.AddComponent<EnvOutpost>();
        BlueOutpost.AddComponent<EnvOutpost>();
        RedOutpost.GetComponent<EnvOutpost>().Init(0);
        BlueOutpost.GetComponent<EnvOutpost>().Init(1);

        /// 2026科技核心面板
        RedTechCore = AbInstantiate("ServerUI/EnvTechCore");
        // The tech cores take the outer columns of the third row.
        RedTechCore.GetComponent<RectTransform>().anchoredPosition = new Vector2(8, -199.66f);
        BlueTechCore = AbInstantiate("ServerUI/EnvTechCore");
        BlueTechCore.GetComponent<RectTransform>().anchoredPosition = new Vector2(467f, -199.66f);
        //添加脚本
        RedTechCore.AddComponent<EnvTechCore>();
        BlueTechCore.AddComponent<EnvTechCore>();
        RedTechCore.GetComponent<EnvTechCore>().Init(0);
        BlueTechCore.GetComponent<EnvTechCore>().Init(1);

        //初始化RedBroadcast BlueBroadcast
        RedBroadcast = AbInstantiate("ServerUI/EnvBroadcast");
        // These are summary items using the EnvBroadcast component. The controllable
        // EnvBroadcastPanel instances are created further down.
        RedBroadcast.GetComponent<RectTransform>().anchoredPosition = new Vector2(8, -295.83f);
        BlueBroadcast = AbInstantiate("ServerUI/EnvBroadcast");
        BlueBroadcast.GetComponent<RectTransform>().anchoredPosition = new Vector2(467f, -295.83f);
        //添加脚本
        RedBroadcast.AddComponent<EnvBroadcast>();
        BlueBroadcast.AddComponent<EnvBroadcast>();
        RedBroadcast.GetComponent<EnvBroadcast>().Init(0);
        BlueBroadcast.GetComponent<EnvBroadcast>().Init(1);


        ///基地选项面板
        RedBaseControlPanel = AbInstantiate("ServerUI/EnvBasePanel");
        // The panel is deactivated before its component is added. Unity delays Awake and Start on
        // inactive objects, but Init is a direct call and runs at once.
        RedBaseControlPanel.SetActive(false);
        BlueBaseControlPanel = AbInstantiate("ServerUI/EnvBasePanel");
        BlueBaseControlPanel.SetActive(false);
        RedBaseControlPanel.AddComponent<EnvBasePanel>();
        BlueBaseControlPanel.AddComponent<EnvBasePanel>();
        RedBaseControlPanel.GetComponent<EnvBasePanel>().Init(0);
        BlueBaseControlPanel.GetComponent<EnvBasePanel>().Init(1);

        /// 飞镖发射面板
        RedFlycatPanel = AbInstantiate("ServerUI/FlycatPanel");
        // The detail panels get no anchoredPosition here, so their placement comes from the prefab
        // and from the SetParent call in AbInstantiate.
        RedFlycatPanel.SetActive(false);
        RedFlycatPanel.AddComponent<FlycatPanel>();
        RedFlycatPanel.GetComponent<FlycatPanel>().Init(0);
        BlueFlycatPanel = AbInstantiate("ServerUI/FlycatPanel");
        BlueFlycatPanel.SetActive(false);
        BlueFlycatPanel.AddComponent<FlycatPanel>();
        BlueFlycatPanel.GetComponent<FlycatPanel>().Init(1);

        /// 飞镖井面板
        RedDartWellPanel = AbInstantiate("ServerUI/DartwellPanel");
        RedDartWellPanel.SetActive(false);
        RedDartWellPanel.AddComponent<DartwellPanel>();
        RedDartWellPanel.GetComponent<DartwellPanel>().Init(0);
        BlueDartWellPanel = AbInstantiate("ServerUI/DartwellPanel");
        BlueDartWellPanel.SetActive(false);
        BlueDartWellPanel.AddComponent<DartwellPanel>();
        BlueDartWellPanel.GetComponent<DartwellPanel>().Init(1);

        ///基地能量机关面板
        RunePanel = AbInstantiate("ServerUI/EnvRunePanel");
        RunePanel.SetActive(false);
        RunePanel.AddComponent<EnvRunePanel>();
        // Like the rune item, the rune panel is shared by both teams and takes no team argument.
        RunePanel.GetComponent<EnvRunePanel>().Init();


        ///前哨站选项面板
        RedOutpostPanel = AbInstantiate("ServerUI/EnvOutpostPanel");
        RedOutpostPanel.SetActive(false);
        RedOutpostPanel.AddComponent<EnvOutpostPanel>();
        RedOutpostPanel.GetComponent<EnvOutpostPanel>().Init(0);
        BlueOutpostPanel = AbInstantiate("ServerUI/EnvOutpostPanel");
        BlueOutpostPanel.SetActive(false);
        BlueOutpostPanel.AddComponent<EnvOutpostPanel>();
        BlueOutpostPanel.GetComponent<EnvOutpostPanel>().Init(1);

        ///兑换矿机关选项面板
        RedExchangePanel = AbInstantiate("ServerUI/ExchangePanel");
        RedExchangePanel.SetActive(false);
        RedExchangePanel.AddComponent<EnvExchangePanel>();
        // The exchange panels use EnvExchangePanel with the usual 0 (red) and 1 (blue) team
        // arguments.
        RedExchangePanel.GetComponent<EnvExchangePanel>().Init(0);
        BlueExchangePanel = AbInstantiate("ServerUI/ExchangePanel");
        BlueExchangePanel.SetActive(false);
        BlueExchangePanel.AddComponent<EnvExchangePanel>();
        BlueExchangePanel.GetComponent<EnvExchangePanel>().Init(1);

        ///2026科技核心选项面板
        RedTechCorePanel = AbInstantiate("ServerUI/EnvTechCorePanel");
        RedTechCorePanel.SetActive(false);
        RedTechCorePanel.AddComponent<EnvTechCorePanel>();
        RedTechCorePanel.GetComponent<EnvTechCorePanel>().Init(0);
        BlueTechCorePanel = AbInstantiate("ServerUI/EnvTechCorePanel");
        BlueTechCorePanel.SetActive(false);
        BlueTechCorePanel.AddComponent<EnvTechCorePanel>();
        BlueTechCorePanel.GetComponent<EnvTechCorePanel>().Init(1);

        //初始化广播控制面板
        RedBroadcastPanel = AbInstantiate("ServerUI/EnvBroadcastPanel");
        RedBroadcastPanel.SetActive(false);
        RedBroadcastPanel.AddComponent<EnvBroadcastPanel>();
        // Init(0) and Init(1) give the two broadcast panels robot IDs 14 and 114, following
        // EnvBroadcastPanel.Init.
        RedBroadcastPanel.GetComponent<EnvBroadcastPanel>().Init(0);
        BlueBroadcastPanel = AbInstantiate("ServerUI/EnvBroadcastPanel");
        BlueBroadcastPanel.SetActive(false);
        BlueBroadcastPanel.AddComponent<EnvBroadcastPanel>();
        BlueBroadcastPanel.GetComponent<EnvBroadcastPanel>().Init(1);
    }

    private GameObject AbInstantiate(string prefabName)
    {
        // WaitForCompletion blocks until the asset has loaded, which is why all of InitGameObject
        // finishes within a single Start call.
        var handle = Addressables.LoadAssetAsync<GameObject>(prefabName);
        var prefab = handle.WaitForCompletion();
        GameObject obj = GameObject.Instantiate(prefab);
        // The handle is kept so OnDestroy can release the loaded asset; without it the load
        // reference would never be given back.
        loadedHandles.Add(handle);
        // SetParent with one argument keeps the world position, and its local coordinates are
        // recomputed relative to this object.
        obj.transform.SetParent(transform);
        return obj;
    }

    /// <summary>
    /// Hides all 15 detail panels. The summary items stay visible.
    /// </summary>
    public void CloseAllPanel()
    {
        RedBaseControlPanel.SetActive(false);
        BlueBaseControlPanel.SetActive(false);
        RedFlycatPanel.SetActive(false);
        BlueFlycatPanel.SetActive(false);
        RedDartWellPanel.SetActive(false);
        BlueDartWellPanel.SetActive(false);
        RunePanel.SetActive(false);
        RedOutpostPanel.SetActive(false);
        BlueOutpostPanel.SetActive(false);
        RedExchangePanel.SetActive(false);
        BlueExchangePanel.SetActive(false);
        RedTechCorePanel.SetActive(false);
        BlueTechCorePanel.SetActive(false);
        RedBroadcastPanel.SetActive(false);
        BlueBroadcastPanel.SetActive(false);
    }
}
