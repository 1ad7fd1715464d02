/*
 * Keeps a checklist of toggle rows loaded from StreamingAssets/Config/CheckList.txt, one row per
 * line, each created asynchronously from the Addressables key "ServerUI/ToggleItem" under the
 * scroll view content. The instance is exposed as a singleton assigned in Start. Rows can be
 * added, deleted and edited by index, and each such change rewrites the file from the current row
 * labels in list order. Every 0.1 s Update counts the unchecked rows into the UndoneNum label. A
 * game progress notification whose value changes to 1 unchecks every row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using TMPro;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.UI;

public class CheckList : MonoBehaviour
{
    private static CheckList s_instance;

    public static CheckList Instance
    {
        get { return s_instance; }
    }

    private TextMeshProUGUI UndoneNum;

    private Transform Content;
    /// <summary>
    /// Created row objects in creation order; DeleteCheck and EditContent take positions in this
    /// list as ids, and SaveCheckList writes labels in this order.
    /// </summary>
    List<GameObject> Check = new List<GameObject>();

    /// <summary>
    /// Last progress value received, so repeated notifications with the same value are ignored.
    /// </summary>
    int m_curProgress;


    /// <summary>
    /// Counts finished load instantiations and picks the next label from InitLabel for each one.
    /// </summary>
    int m_curInitNum;

    List<string> InitLabel = new List<string>();

    /// <summary>
    /// Accumulates frame time so the undone count refreshes about every 0.1 s rather than every
    /// frame; at 60 fps that is about every 6 frames.
    /// </summary>
    float updateTimeSpan;

    void Start()
    {

        s_instance = this;
        UndoneNum = transform.Find("UndoneNum").GetComponent<TextMeshProUGUI>();
        Content = transform.Find("ScrollView/Viewport/Content");
        // The path must be set before LoadCheckList, and every later save writes back to the same
        // file.
        filePath =System.IO.Path.Combine(Application.streamingAssetsPath, "Config/CheckList.txt");
        LoadCheckList();

        App.Instance.ServerUIAddEvent<GameProgressNotify>(EventID.GameProgressNotify, OnGameProgressNotify);
    }


    private void OnDestroy()
    {
        App.Instance.RemoveEvent<GameProgressNotify>(EventID.GameProgressNotify, OnGameProgressNotify);
    }

    //检录更新
    // Update is called once per frame
    void Update()
    {
        
        updateTimeSpan += Time.deltaTime;
        if (updateTimeSpan >= 0.1f)
        {
            updateTimeSpan = 0;
            UpdateCheckListUndoneNum();
        }

    }


    string curlabel;

    public void CreateCheck(string lable)
    {
        curlabel = lable;

        string _effectname = "ServerUI/ToggleItem";
        Addressables.InstantiateAsync(_effectname).Completed += ((AsyncOperationHandle<GameObject> obj) =>
        {

            var _effect = obj.Result;
            // The new row is appended as the last child; UpdateSort then moves it into its group.
            _effect.transform.SetParent(Content);

            _effect.GetComponent<ToggleItem>().Init(lable);
            _effect.GetComponent<ToggleItem>().SetIsOn(false);

            Check.Add(_effect);
            UpdateSort();
            // Saving runs only after the row is in Check, so the new label is written to the file.
            SaveCheckList();
        });

    }
    public void DeleteCheck(int num)
    {
        // An index past the end or a destroyed entry is skipped, but the file is still rewritten.
        if (Check.Count > num && Check[num] != null)
        {
            Addressables.ReleaseInstance(Check[num]);
            Check.RemoveAt(num);

        }
        SaveCheckList();
    }

    string filePath ;
    private void LoadCheckList()
    {
        // Releases any rows that already exist before reading, so reloading does not duplicate
        // them.
        CheckListClear();     
        if (!System.IO.File.Exists(filePath))
        {
            Debuger.Error(DebugLogEnum.JUDGE, "路径无效，不存在CheckList文件");
            return;
        }
            try
         {
            // 读取文件的所有行
            string[] lines = System.IO.File.ReadAllLines(filePath);
            // Every line, blank ones included, becomes a row.
            foreach (string line in lines)
            {
                InitLabel.Add(line);
           
                string _effectname = "ServerUI/ToggleItem";
                // The callback does not use the loop's line; each completion takes the next label
                // through m_curInitNum, so labels are handed out in the order the instantiations
                // finish.
                Addressables.InstantiateAsync(_effectname).Completed += ((AsyncOperationHandle<GameObject> obj) =>
                {
                    var _effect = obj.Result;
                    _effect.transform.SetParent(Content);
                    var item = _effect.GetComponent<ToggleItem>();
                    item.Init(InitLabel[m_curInitNum]);
                    item.SetIsOn(false);
                    _effect.transform.SetAsLastSibling();
                    Check.Add(_effect);
                    m_curInitNum++;
                });
            }
        }


        catch (Exception ex)
        {
            Debuger.Warning(DebugLogEnum.JUDGE, "CheckList读取异常{0},{1}", ex.Message,ex.StackTrace);
        }
    }

    private void CheckListClear()
    {
        InitLabel.Clear();
        m_curInitNum = 0;
        for (int i = 0; i < Check.Count; i++)
        {
            if (Check[i] != null)
            {
                Addressables.ReleaseInstance(Check[i]);

            }
        }

        Check.Clear();
    }
    private void OnGameProgressNotify(GameProgressNotify ev)
    {
        if (ev.curProgress == m_curProgress)
            return;
        m_curProgress = ev.curProgress;

        // Only a change to progress 1 resets the rows; other values are just recorded.
        if (ev.curProgress == 1)
        {
            for (int i = 0; i < Check.Count; i++)
            {
                if (Check[i] != null)
                {
                    Check[i].GetComponent<ToggleItem>().SetIsOn(false);
                }
            }
        }
    }
    private void UpdateCheckListUndoneNum()
    {
        int num = 0;
        for (int i = 0; i < Check.Count; i++)
        {
            if (Check[i] != null)
            {
                if (Check[i].GetComponent<ToggleItem>().IsOn() == false)
                {
                    num++;
                }               
            }
        }

        // Example: with 3 unchecked rows the label shows "（未完成3）"; with none the label is hidden.
        if (num > 0)
        {
            UndoneNum.gameObject.SetActive(true);
            UndoneNum.text = string.Format("（未完成{0}）", num);
        }
        else
        {
            UndoneNum.gameObject.SetActive(false);
        }
    }
    public void SaveCheckList()
    {

        // The StreamWriter opens the file in overwrite mode, so the file always matches the
        // current rows; null entries are skipped.
        using (System.IO.StreamWriter sw = new System.IO.StreamWriter(filePath))
        {
            for (int i = 0; i < Check.Count; i++)
            {
                if (Check[i] != null)
                {
                    string text = Check[i].GetComponent<ToggleItem>().text;
                    sw.WriteLine(text); // 写入每个元素并换行
                }
            }
        }
    }

    public bool isCheckComplete()
    {
        // An empty list counts as complete.
        bool _iscomplete = true;
        for (int i = 0; i < Check.Count; i++)
        {
            if(Check[i]!=null)
            {
                if(Check[i].GetComponent<ToggleItem>().IsOn()==false)
                {
                    _iscomplete = false;
                }
            }
        }
        return _iscomplete;
    }

    public void EditContent(int id, string content)
    {
        // Only the upper bound is checked; an id at or past Count is logged and ignored.
        if (id >= Check.Count)
        {
            Debuger.Error(DebugLogEnum.JUDGE, "编辑checklist异常id超出,id为:{0}",id);
            return;
        }
        Check[id].GetComponent<ToggleItem>().EditLable(content);
        SaveCheckList();
    }

    /// <summary>
    /// The first pass moves each unchecked row to the end, then the second pass moves each checked
    /// row after them, so unchecked rows come first and both groups keep list order. Example: [A
    /// on, B off, C on] becomes B, A, C.
    /// </summary>
    public void UpdateSort()
    {
        for (int i = 0; i < Check.Count; i++)
        {
            if (Check[i].GetComponent<ToggleItem>().IsOn() == false)
            {
                Check[i].transform.SetAsLastSibling();
            }
        }
        for (int i = 0; i < Check.Count; i++)
        {
            if (Check[i].GetComponent<ToggleItem>().IsOn() == true)
            {
                Check[i].transform.SetAsLastSibling();
            }
        }
    }
}
