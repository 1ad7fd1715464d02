/*
 * A monitor panel that builds one NetworkMonitorItem row per robot in
 * App.Instance.RobotWithClientIDList from an Addressables prefab. Each row is placed in the red or
 * blue team grid. It also attaches a ServerFrameMonitor to its frame monitor child. The panel then
 * hides itself, and the mask and close button only deactivate it again. The loaded prefab is
 * released when the panel is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AddressableAssets;
using System;
using TMPro;
using System.Runtime.InteropServices.ComTypes;
using Unity.VisualScripting;

public class NetworkMonitorPanel : MonoBehaviour { 
    Button MaskCloseButton;
    Button Close;
    Transform redItemGrid;
    Transform blueItemGrid;
    private static string prefabName = "ServerUI/NetworkMonitorItem";
    private GameObject loadedItemPrefab;

    Transform serverFrameMonitor;
    void Start()
    {
        
        InitGameObject();
        // The panel deactivates itself only after the rows are created, so they already exist when
        // it is later shown.
        gameObject.SetActive(false);
    }
    void Update()
    {

    }
    private void InitGameObject()
    {
        //遮罩
        MaskCloseButton = transform.Find("Mask").GetComponent<Button>();

        redItemGrid = transform.Find("NetWorkMonitor/redteam");
        blueItemGrid = transform.Find("NetWorkMonitor/blueteam");

        Close = transform.Find("Close").GetComponent<Button>();

        MaskCloseButton.onClick.AddListener(OnClose);
        Close.onClick.AddListener(OnClose);

        serverFrameMonitor = transform.Find("NetWorkMonitor/ServerFrameMonitor");
        serverFrameMonitor.AddComponent<ServerFrameMonitor>();
        InitRobotData();
    }

    private void InitRobotData()
    {
        //检索上场的机器人
        var prefab = Addressables.LoadAssetAsync<GameObject>(NetworkMonitorPanel.prefabName).WaitForCompletion();
        // The loaded prefab is kept so OnDestroy can release the Addressables asset that
        // WaitForCompletion loaded synchronously above.
        loadedItemPrefab = prefab;
        foreach (var item in App.Instance.RobotWithClientIDList)
        {
            var gameObject = UnityEngine.Object.Instantiate(prefab);
            // Team 0 goes to the red grid, and any other team value goes to the blue grid.
            if (Utility.GetTeamByRobotId(item) == 0)
                gameObject.transform.SetParent(redItemGrid, false);
            else
                gameObject.transform.SetParent(blueItemGrid, false);
            // Init runs immediately after AddComponent, so the row is bound to its robot before
            // its first Update.
            gameObject.AddComponent<NetworkMonitorItem>().Init(item);
        }
    }

    private void OnClose()
    {
        gameObject.SetActive(false);
    }

    private void OnDestroy()
    {
        if (loadedItemPrefab != null)
        {
            Addressables.Release(loadedItemPrefab);
            loadedItemPrefab = null;
        }
    }
}
