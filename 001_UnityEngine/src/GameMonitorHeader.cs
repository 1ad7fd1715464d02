/*
 * Builds a four-tab header for the game monitor and switches which of four child panels is
 * visible. Start finds the panels, attaches SoftwareVersionPanel to one of them, and loads the tab
 * prefab synchronously. It then creates one tab per index, each with a label and an underline.
 * Each tab's click handler calls OnItemClick with its index, and Start itself selects tab 0.
 * OnDestroy releases the loaded prefab.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.UI;

public class GameMonitorHeader : MonoBehaviour
{
    int itemCount = 5;
    List<TMP_Text> itemTexts = new List<TMP_Text>();
    List<Image> itemUnderlines = new List<Image>();
    int selectedIndex = -1;
    GameObject gridItemPrefab;

    GameObject Networkmonitor;
    GameObject RCPackageVersion;
    GameObject HistoryException;
    GameObject SoftwareVersion;
    // Start is called before the first frame update
    void Start()
    {
        Networkmonitor = transform.Find("NetWorkMonitor").gameObject;
        RCPackageVersion = transform.Find("RCPackageVersion").gameObject;
        HistoryException = transform.Find("HistoryException").gameObject;
        //需求1477,新增软件版本校验
        SoftwareVersion = transform.Find("SoftwareVersion").gameObject;
        // SoftwareVersionPanel is added at runtime rather than through the prefab, and the panel
        // starts hidden.
        SoftwareVersion.AddComponent<SoftwareVersionPanel>();
        SoftwareVersion.SetActive(false);

        // 加载数据项预制体
        gridItemPrefab = Addressables.LoadAssetAsync<GameObject>("ServerUI/GameMonitorItem").WaitForCompletion();
        // The earlier value of 5 is replaced here. Four matches the four labels below and the four
        // panel branches in OnItemClick. A higher count would create tabs with the prefab's
        // default text that show no panel when clicked.
        itemCount = 4;

        Transform gridContainer = transform.Find("Header");
        for (int i = 0; i < itemCount; i++)
        {
            GameObject newItem = Instantiate(gridItemPrefab, gridContainer);
            TMP_Text itemText = newItem.GetComponentInChildren<TMP_Text>();
            if (i == 0) itemText.text = "网络监控";
            else if (i == 1) itemText.text = "接收端大包";
            else if (i == 2) itemText.text = "历史异常";
            else if (i == 3) itemText.text = "软件版本";

            // itemTexts and itemUnderlines are filled in the same order, so one index addresses
            // both parts of the same tab.
            Image itemUnderline = newItem.transform.Find("Underline").GetComponent<Image>();

            itemTexts.Add(itemText);
            itemUnderlines.Add(itemUnderline);

            itemText.color = Color.gray;
            itemUnderline.enabled = false;

            Button itemButton = newItem.GetComponent<Button>();
            int index = i; // 防止闭包问题
            itemButton.onClick.AddListener(() => OnItemClick(index));
        }

        if (itemCount > 0)
        {
            // Because selectedIndex is still -1, OnItemClick has no previous tab to grey out. This
            // call then shows the network monitor panel and hides the other three.
            OnItemClick(0);
        }
    }

    void OnDestroy()
    {
        // 释放异步加载句柄
        if (gridItemPrefab != null)
        {
            // WaitForCompletion has already finished loading, so the asset can be released
            // directly. Clearing the field stops a second release.
            Addressables.Release(gridItemPrefab);
            gridItemPrefab = null;
        }
    }

    /// <summary>
    /// Greys out and hides the underline of the previous tab, highlights the clicked one, and then
    /// sets exactly one panel active, or none when tab 2 is refused. Any index other than 0–3 would
    /// throw on the list lookups before reaching the panel branches.
    /// </summary>
    void OnItemClick(int index)
    {
        // 收起上一项
        if (selectedIndex != -1)
        {
            itemTexts[selectedIndex].color = Color.gray;
            itemUnderlines[selectedIndex].enabled = false;
        }

        // 展开当前项
        itemTexts[index].color = Color.white;
        itemUnderlines[index].enabled = true;

        // 更新选中索引
        selectedIndex = index;

        if (selectedIndex == 0)
        {
            Networkmonitor.SetActive(true);
            RCPackageVersion.SetActive(false);
            HistoryException.SetActive(false);
            SoftwareVersion.SetActive(false);
        }
        else if (selectedIndex == 1)
        {
            Networkmonitor.SetActive(false);
            RCPackageVersion.SetActive(true);
            HistoryException.SetActive(false);
            SoftwareVersion.SetActive(false);
        }
        else if (selectedIndex == 2)
        {
            Networkmonitor.SetActive(false);
            RCPackageVersion.SetActive(false);
            SoftwareVersion.SetActive(false);
            // The history panel opens only when Utility.IsDisPlayExceptionRecord returns true.
            // Otherwise the tab is still highlighted but all four panels stay hidden.
            if (Utility.IsDisPlayExceptionRecord())
            {
                HistoryException.SetActive(true);
            }
            else
            {
                HistoryException.SetActive(false);
            }
        }
        else if(selectedIndex == 3)
        {
            Networkmonitor.SetActive(false);
            RCPackageVersion.SetActive(false);
            HistoryException.SetActive(false);
            SoftwareVersion.SetActive(true);
        }
        Debug.Log("Clicked on item: " + index);
    }
}
