/*
 * Builds one collapsible exception group in a UI list: a title row plus one content row per
 * exception id, each row instantiated from an Addressables prefab and kept in tipList. AddMessage
 * creates or updates rows, and DeleteMessage removes them. Both rewrite the title count and
 * reorder children so ignored rows sink to the bottom. The group's expanded and ignored state is
 * mirrored into a sibling ExceptionAttribute, and the group's ignored state follows its rows
 * through CheckIsNeedIgnore and CheckIsNeedShow, which the rows call back into. Init must run
 * first, because every other method reads the images, text and buttons it looks up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.UI;

public class ExceptionTip : MonoBehaviour
{
    // Start is called before the first frame update，Unity生命周期函数,所有脚本初始化之后调用。第一次执行Update方法之前。
    private void Start()
    {
    }
    // Update is called once per frame，Unity声明周期函数,每帧执行一次
    private void Update()
    {
    }
    /// <summary>
    /// Each new row in AddMessage loads the prefab once and each DeleteMessage releases once, so
    /// releasing once per row still in tipList hands back the remaining loads; if no row was ever
    /// added, m_ContentPrefab stays null and nothing is released.
    /// </summary>
    private void OnDestroy()
    {
        if (m_ContentPrefab == null)
        {
            return;
        }
        for (int i = 0; i < tipList.Count; i++)
        {
            Addressables.Release(m_ContentPrefab);
        }
    }
    public void Init()
    {
        // Order matters: the buttons are looked up before InitButtonCallback attaches listeners,
        // and each transform.Find path must exist under this object or GetComponent is called on
        // null.
        InitGameObject();
        InitButtonCallback();
    }

    /// <summary>
    /// 获取游戏对象
    /// </summary>
    private void InitGameObject()
    {
        // 背景图
        m_Bg = transform.GetComponent<Image>();
        // Title下的图片
        m_TitleImage = transform.Find("Title/TitleImage").GetComponent<Image>();
        // 屏蔽按钮
        m_IgnoreImage = transform.Find("Title/Ignore").GetComponent<Image>();
        // 展开按钮
        m_ExpandImage = transform.Find("Title/Expand").GetComponent<Image>();
        // 标题Tip
        m_Title = transform.Find("Title/TitleText").GetComponent<TMP_Text>();
        // 屏蔽按钮
        btnIgnore = transform.Find("Title/Ignore").GetComponent<Button>();
        // 展开按钮
        btnExpand = transform.Find("Title/Expand").GetComponent<Button>();
    }

    /// <summary>
    /// 初始化按钮事件
    /// </summary>
    private void InitButtonCallback()
    {
        // A missing button leaves that action without a listener instead of failing.
        if (btnExpand != null)
        {
            btnExpand.onClick.AddListener(OnUpdateExpand);
        }
        if (btnIgnore != null)
        {
            btnIgnore.onClick.AddListener(OnIgnore);
        }
    }

    #region 外部接口
    /// <summary>
    /// Returns the group to a fully visible state: expanded, with every ignored row shown again;
    /// each row's SetShow calls back into SortTipList and CheckIsNeedShow, which clears the group's
    /// own ignored state once any row is visible.
    /// </summary>
    public void TipReset()
    {
        // 展开
        if (isExpand == false)
        {
            SetExpand();
        }
        // 屏蔽项Tip开启
        foreach (var item in tipList)
        {
            if (item.Value.GetComponent<ExceptionContentItem>().isIgnore)
            {
                item.Value.GetComponent<ExceptionContentItem>().SetShow();
            }
        }
    }

    /// <summary>
    /// The background gets the same sprite in every case; only the title marker varies: Mechanism
    /// gets yellow whatever the team, team 2 gets red-blue, team 0 red, and any other team blue, so
    /// type Robot with team 5 ends on the blue marker.
    /// </summary>
    public void SetColor(ExceptionType type, int team)
    {
        m_Bg.sprite = SpriteManager.Get("ServerUI_DevExceptionBg");
        if (type == ExceptionType.Mechanism)
        {
            m_TitleImage.sprite = SpriteManager.Get("ServerUI_YellowCircle");
            return;
        }
        if (team == 2)
        {
            m_TitleImage.sprite = SpriteManager.Get("ServerUI_RedBlueCircle");
            return;
        }
        m_TitleImage.sprite = (team == 0) ? SpriteManager.Get("ServerUI_RedCircle") : SpriteManager.Get("ServerUI_BlueCircle");
    }

    /// <summary>
    /// Stores the title format in the field that DeleteMessage later formats the count with, then
    /// adds the row.
    /// </summary>
    public void SetMessage(string titletext, string content,int id,bool fixCon)
    {
        title = titletext;
        AddMessage(titletext, content, id,fixCon);
    }

    /// <summary>
    /// Returns true when a row is created or when an existing row's text changes with fixedCon set,
    /// otherwise false; the title parameter is a composite format string whose {0} receives the row
    /// count, and it hides the field of the same name throughout this method.
    /// </summary>
    public bool AddMessage(string title,string content,int id,bool fixedCon)
    {
        // Formatted with the count before any row is added; for an existing id this is the final
        // title text.
        m_Title.text = string.Format(title, tipList.Count);

        if (tipList.ContainsKey(id))
        {
            // UpdateContent returns true only when the text actually changed and fixedCon is set,
            // in which case the row is also shown again; only then is the group's timestamp
            // refreshed.
            if (tipList[id].GetComponent<ExceptionContentItem>().UpdateContent(content,fixedCon))
            {
                // TimeOfDay gives milliseconds since local midnight, so this value restarts from
                // zero each day.
                transform.GetComponent<ExceptionAttribute>().time = (long)DateTime.Now.TimeOfDay.TotalMilliseconds;
                return true;
            }
            return false;
        }
        else
        {
            // Loads synchronously for every new row; each such load is matched by one Release in
            // DeleteMessage or OnDestroy.
            GameObject prefab = Addressables.LoadAssetAsync<GameObject>("ServerUI/ExceptionContentTip").WaitForCompletion();
            GameObject tmp = UnityEngine.Object.Instantiate(prefab);
            m_ContentPrefab = prefab;
            // worldPositionStays false keeps the prefab's local layout; the row must be a direct
            // child because ExceptionContentItem reaches this component through transform.parent.
            tmp.transform.SetParent(transform, false);
            tmp.GetComponent<ExceptionContentItem>().Init(content, id);
            tipList.Add(id, tmp);

            // New rows follow the group's current expand state.
            if (isExpand)
            {
                tmp.SetActive(true);
            }
            else
            {
                tmp.SetActive(false);
            }

            // A new row starts not ignored, so an ignored group comes back; SetShow(false)
            // restores only the title and expands, leaving older ignored rows ignored.
            if (isIgnore)
            {
                SetShow(false);
            }

            // Recounted after the Add, so with two rows before this call the title now shows 3.
            m_Title.text = string.Format(title, tipList.Count);
            transform.GetComponent<ExceptionAttribute>().time = (long)DateTime.Now.TimeOfDay.TotalMilliseconds;

            // Sorting puts the new row in id order, and the forced rebuild sizes the group in this
            // frame instead of at the next layout pass.
            SortTipList();
            LayoutRebuilder.ForceRebuildLayoutImmediate(transform as RectTransform);
            return true;
        }
    }

    /// <summary>
    /// Unknown ids are ignored; the row is removed from tipList at once, so SortTipList below only
    /// touches the remaining rows even though Destroy completes at end of frame.
    /// </summary>
    public  void DeleteMessage(int exceptionId)
    {
        if (tipList.ContainsKey(exceptionId))
        {
            Destroy(tipList[exceptionId]);
            tipList.Remove(exceptionId);
            Addressables.Release(m_ContentPrefab);
            m_Title.text = string.Format(title, tipList.Count);

            SortTipList();
            // If the removed row was the last visible one, or the last row at all, the whole group
            // becomes ignored.
            CheckIsNeedIgnore();
        }
    }

    public bool IsEmpty()
    {
        // Count never goes below zero, so this is true exactly when no row exists.
        if(tipList.Count <= 0)
        {
            return true;
        }else
        {
            return false;
        }
    }
    #endregion

    /// <summary>
    /// 异常列表可见子项排序，不可见项排在最后
    /// </summary>
    public void SortTipList()
    {
        // Nothing to reorder when there are no rows.
        if (tipList.Count <= 0)
        {
            return;
        }

        // 根据ID从小到大排序
        var temp = tipList.OrderBy(x => x.Key); 
        // Moving each row to last sibling in ascending id order lays rows out by id after fixed
        // children such as Title; ignored rows are then moved to the end again in the same order,
        // so ids 3, 1, 2 with 2 ignored end as 1, 3, 2.
        List<GameObject> ignoreList = new List<GameObject>();
        // 异常列表可见子项排序
        foreach (var item in temp)
        {
            item.Value.transform.SetAsLastSibling(); // 放到最下面
            if (item.Value.GetComponent<ExceptionContentItem>().isIgnore)
            {
                ignoreList.Add(item.Value);
            }
        }
        // 不可见项排在最后
        foreach (var item in ignoreList)
        {
            item.transform.SetAsLastSibling();
        }
    }

    /// <summary>
    /// 检查是否需要屏蔽
    /// </summary>
    public void CheckIsNeedIgnore()
    {
        // Starts true, so an empty list counts as all rows ignored; any visible row clears it.
        bool isIgnore = true;
        //检查所有Conntent子项是否全部屏蔽
        foreach (var item in tipList)
        {
            if (item.Value.GetComponent<ExceptionContentItem>().isIgnore == false)
            {
                isIgnore = false;
            }
        }
        // The group-level check keeps this from calling SetIgnore again while SetIgnore itself is
        // ignoring rows that call back here.
        if (isIgnore && this.isIgnore == false)
        {
            SetIgnore();
        }
    }
    public  void CheckIsNeedShow()
    {
        bool isIgnore = true;
        //检查所有Conntent子项是否全部屏蔽
        foreach (var item in tipList)
        {
            if (item.Value.GetComponent<ExceptionContentItem>().isIgnore == false)
            {
                isIgnore = false;
            }
        }
        // Restores only the title with SetShow(false); rows ignored one by one stay ignored.
        if (!isIgnore && this.isIgnore)
        {
            SetShow(false);
        }
    }

    #region Button脚本

    /// <summary>
    /// 异常列表展开 按钮 回调函数
    /// </summary>
    private  void OnUpdateExpand()
    {
        // 原本是关闭状态则设置为展开状态
        if (isExpand == false)
        {
            SetExpand();
        }
        else
        {
            SetShrink();
        }
    }

    /// <summary>
    /// 异常列表展开
    /// </summary>
    public void SetExpand()
    {
        // Already expanded means nothing changes, so repeated calls do not touch rows or the
        // sprite again.
        if (isExpand)
        {
            return;
        }

        isExpand = true;
        // Kept in step with the private flag so the state can be read from the ExceptionAttribute
        // component.
        transform.GetComponent<ExceptionAttribute>().isExpand = isExpand;
        // 展示异常列表子项
        foreach (var tip in tipList)
        {
            // Expanding activates every row, ignored ones included; their dimming comes from the
            // row itself.
            tip.Value.SetActive(true);
        }
        m_ExpandImage.sprite = SpriteManager.Get("ServerUI_Shrink");
    }

    /// <summary>
    /// 异常列表收缩
    /// </summary>
    public void SetShrink()
    {
        // Already collapsed means nothing changes.
        if (isExpand == false)
        {
            return;
        }
        isExpand = false;
        transform.GetComponent<ExceptionAttribute>().isExpand = isExpand; 
        // 关闭异常列表子项
        foreach (var tip in tipList)
        {
            tip.Value.SetActive(false);
        }
        m_ExpandImage.sprite = SpriteManager.Get("ServerUI_Expand");
    }

    /// <summary>
    /// 屏蔽按钮回调
    /// </summary>
    private void OnIgnore()
    {
        //未屏蔽则进行屏蔽，否则全部显示
        if (isIgnore == false)
        {
            SetIgnore();
        }
        else
        {
            // The button restores every row (isAll true), unlike the automatic CheckIsNeedShow
            // path, which restores only the title.
            SetShow(true);
        }
    }

    /// <summary>
    /// title屏蔽
    /// </summary>
    public void SetIgnore()
    {
        if (isIgnore)
        {
            return;
        }

        // Set before the loop: each row's SetIgnore calls CheckIsNeedIgnore on this group, and
        // with the flag already true that check does not call SetIgnore again.
        isIgnore = true;

        // 屏蔽列表子项也需要进行屏蔽
        foreach (var tip in tipList)
        {
            if(tip.Value.GetComponent<ExceptionContentItem>().isIgnore == false)
            {
                tip.Value.GetComponent<ExceptionContentItem>().SetIgnore();
            }    
        }

        // Ignoring also collapses the group, hiding all rows.
        SetShrink(); // 关闭异常列表子项
        // 修改title背景
        m_Bg.sprite = SpriteManager.Get("ServerUI_RobotExceptionBg");
        transform.Find("Title").GetComponent<CanvasGroup>().alpha = 0.3f;
        // Title and background are dimmed to 30% alpha while ignored; SetShow returns both to 1.
        transform.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.3f);
        transform.GetComponent<ExceptionAttribute>().isIgnore = isIgnore;
        m_IgnoreImage.sprite = SpriteManager.Get("ServerUI_ShowTip");
        // Requires an ExceptionWidget four parents up; RefreshTips reorders the groups now that
        // this one's ignored state changed.
        transform.parent.parent.parent.parent.GetComponent<ExceptionWidget>().RefreshTips();// 重新排序
    }

    /// <summary>
    /// title显示
    /// </summary>
    public void SetShow(bool isAll)
    {
        if (isIgnore == false)
        {
            return;
        }
        // Cleared before showing rows so each row's CheckIsNeedShow callback sees the group
        // already visible and does not call SetShow again.
        isIgnore = false;
        // 异常列表项也需要进行显示
        if (isAll)
        {
            foreach (var tip in tipList)
            {
                if (tip.Value.GetComponent<ExceptionContentItem>().isIgnore)
                {
                    tip.Value.GetComponent<ExceptionContentItem>().SetShow();
                }
            }
        }
        ExceptionType type = transform.GetComponent<ExceptionAttribute>().type;

        // Showing the group always expands it.
        SetExpand();// 展开

        if (type == ExceptionType.Robot)
        {
            m_Bg.sprite = SpriteManager.Get("ServerUI_DevExceptionBg");
        }
        else
        {
            m_Bg.sprite = SpriteManager.Get("ServerUI_DevExceptionBg");
        }
        transform.Find("Title").GetComponent<CanvasGroup>().alpha = 1f;
        transform.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
        transform.GetComponent<ExceptionAttribute>().isIgnore = isIgnore;
        m_IgnoreImage.sprite = SpriteManager.Get("ServerUI_NoTip");
        // Same widget lookup as in SetIgnore, to reorder groups after the change.
        transform.parent.parent.parent.parent.GetComponent<ExceptionWidget>().RefreshTips(); // 重新排序
    }
    #endregion

    #region 成员变量
    private Image m_Bg;
    
    private Image m_TitleImage;
    private Image m_IgnoreImage;
    private Image m_ExpandImage;

    private TMP_Text m_Title;

    private Button btnIgnore;
    private Button btnExpand;

    private string title;
    /// <summary>
    /// Holds the asset from the latest load of the single prefab address; every Release in this
    /// class targets it.
    /// </summary>
    private GameObject m_ContentPrefab;
    /// <summary>
    /// Maps exception id to its row object; a repeated id updates the existing row instead of
    /// adding another.
    /// </summary>
    public Dictionary<int, GameObject> tipList = new Dictionary<int, GameObject>();
    /// <summary>
    /// Groups start expanded, so the first rows are created active.
    /// </summary>
    private bool isExpand = true;
    private bool isIgnore = false;

    #endregion
}
