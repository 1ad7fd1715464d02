/*
 * Manages a scrolling list of short check labels loaded from StreamingAssets/Config/CheckList.txt
 * and kept in step with CheckList.Instance. On Start it clears old items, reads the file and
 * instantiates one CheckRec prefab per line through Addressables. Each prefab is filled with a
 * line once it has loaded. The Add button spawns one empty CheckRec and hides itself until that
 * row reports back through AddCofirm or AddCancel. A row's id is its index in list: curNum counts
 * the rows kept in list, and deletions renumber the rows after the removed one.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;
using TMPro;

public class CheckListWidget : MonoBehaviour
{
    Button Add;

    Transform Content;

    List<GameObject> list = new List<GameObject>();
    List<string> InitLabel = new List<string>();    // 从文件中读出来的初始化设置

    int curNum = 0;     // 表示当前收集Item特征点的第几个收集项
    GameObject curObj;  // 表示当前收集Item特征点的对象

    string filePath;
    void Start()
    {
        // 初始化游戏对象
        InitGameObject();

        // 设置txt保存文件路径
        filePath = Path.Combine(Application.streamingAssetsPath, "Config/CheckList.txt");

        // 读取checklist txt文件并生成item对象
        LoadCheckList();

        Add.onClick.AddListener(OnAddCheck);
    }

    void Update()
    {
      
    }

    void InitGameObject()
    {
        Content = transform.Find("ScrollRect/Viewport/Content");
        Add = transform.Find("ScrollRect/Viewport/Content/Add/Button").GetComponent<Button>();     
    }

    void OnAddCheck()
    {
        // The new row gets curNum as its id, which is the index it will take in list if confirmed.
        AsyncOperationHandle<GameObject> op = Addressables.InstantiateAsync("ServerUI/CheckRec", null, false, true);
        op.Completed += (obj) =>
        {
            GameObject obj2 = obj.Result;
            obj2.transform.SetParent(Content);
            obj2.GetComponent<CheckRec>().Init(curNum, gameObject);
            curObj = obj2;
            // Moves the Add row below the new item and hides it, so only one unconfirmed row can
            // exist at a time.
            Add.transform.parent.SetAsLastSibling();
            Add.transform.parent.gameObject.SetActive(false);
        };
    }

    // 加载checklist东西
    void LoadCheckList()
    {
        CheckListClear();
        // 路径无效，路径下找不到该文件
        if (!File.Exists(filePath))
        {
            Debuger.Log(DebugLogEnum.JUDGE, "CheckListPath路径无效");
            return;
        }
        try
        {
            string[] lines = File.ReadAllLines(filePath);
            if (lines.Length != 0)
            {
                foreach (string line in lines)
                {
                    InitLabel.Add(line);
                    AsyncOperationHandle<GameObject> op = Addressables.InstantiateAsync("ServerUI/CheckRec", null, false, true);
                    op.Completed += (obj) =>
                    {
                        GameObject obj2 = obj.Result;
                        obj2.transform.SetParent(Content);
                        obj2.GetComponent<CheckRec>().Init(curNum, gameObject);
                        curObj = obj2;
                        Add.transform.parent.SetAsLastSibling();
                        Add.transform.parent.gameObject.SetActive(false);
                        obj2.GetComponent<CheckRec>().LoadCheckList(lines[curNum]);
                        //　加入item，导入上一次填写的文件。
                        curNum++;
                        // Rows from the file count as confirmed at once, so they go straight into
                        // list and the Add row is shown again.
                        list.Add(curObj);
                        Add.transform.parent.gameObject.SetActive(true);
                    };
                }
            }
            else
            {
                Debuger.Log(DebugLogEnum.JUDGE, "CheckList的txt文件为空"); //文件内容为空
            }
        }
        catch (System.Exception e)
        {
            // On a read error the list stays as cleared and only a warning is logged.
            Debuger.Warning(DebugLogEnum.JUDGE, "CheckList读取异常{0},{1}", e.Message, e.StackTrace);
        }
    }

    // 清空掉加载出来的item
    void CheckListClear()
    {
        InitLabel.Clear();
        curNum = 0;
        for (int i = 0; i < list.Count; i++)
        {
            // The null check skips rows Unity has already destroyed.
            if (list[i] != null)
                Destroy(list[i]);

        }
        list.Clear();
    }

    public void AddCofirm(int id,string label)
    {
        // An id below curNum is an existing row being re-edited; otherwise it is the pending new
        // row. For example, with 3 rows (curNum 3), a new row with id 3 is appended and curNum
        // becomes 4.
        if(id < curNum)
        {
            CheckList.Instance.EditContent(id, label);
        }
        else
        {
            curNum++;
            // curObj is the row stored by the most recent add completion, the one being confirmed
            // now.
            list.Add(curObj);
            Add.transform.parent.gameObject.SetActive(true);
            CheckList.Instance.CreateCheck(label);
        }
    }

    public void AddCancel()
    {
        // The cancelled row destroys itself, so only the Add row needs restoring.
        Add.transform.parent.gameObject.SetActive(true);
    }

    public void Delete(int num)
    {
        CheckList.Instance.DeleteCheck(num);
        // num works as both row id and list index only because ids are renumbered after every
        // removal.
        list.RemoveAt(num);
        curNum--;
        UpdateListId(num);
    }

    // 当删除item导致前面的item编号发生变化后 对后面的item的编号进行修改。
    void UpdateListId(int num)
    {
        for(int i = 0; i < list.Count; i++)
        {
            // Example: deleting id 1 from rows 0,1,2,3 leaves 0,2,3 in list, which become 0,1,2.
            list[i].GetComponent<CheckRec>().id -= list[i].GetComponent<CheckRec>().id > num ? 1 : 0 ;
        }
    }
}
