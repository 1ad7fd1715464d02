/*
 * Holds three components used by the exception list. ExceptionAttribute is a data holder that
 * ExceptionTip keeps in step with its own expand and ignore flags and timestamp.
 * ExceptionContentItem is one message row that dims itself when ignored and reports each change to
 * the ExceptionTip on its direct parent. ExceptionSound plays an alert once, one second after
 * start, if the app was at progress 5 when Start ran.
 */
using UnityEngine;
using UnityEngine.Events;
using TMPro;
using UnityEngine.UI;

// 异常提示属性
public class ExceptionAttribute : MonoBehaviour
{
    [HideInInspector]
    public ExceptionID id;
    [HideInInspector]
    public long time;
    [HideInInspector]
    public ExceptionType type;
    [HideInInspector]
    public bool isIgnore;   // 忽略
    [HideInInspector]
    public bool isExpand;   // 展开
}
// 异常提示消息
public class ExceptionContentItem : MonoBehaviour
{
    [HideInInspector]
    public int id;
    private TMP_Text ContentText;
    private Button Ignore;
    [HideInInspector]
    public bool isIgnore;
    // Start is called before the first frame update
    void Start()
    {

    }
    /// <summary>
    /// Must run before UpdateContent, SetIgnore or SetShow, which all use the text and button found
    /// here; a new row starts not ignored.
    /// </summary>
    public void Init(string content, int _id)
    {
        ContentText = transform.GetComponent<TMP_Text>();
        Ignore = transform.Find("Ignore").GetComponent<Button>();
        ContentText.text = content;
        id = _id;
        Ignore.onClick.AddListener(OnIgnore);
    }
    // 更新异常提示内容
    public bool UpdateContent(string content, bool fixedCon)
    {
        // Unchanged text returns false without touching the ignored state; changed text without
        // fixedCon is written but still reported as false.
        if (ContentText.text == content) return false;
        ContentText.text = content;
        if (fixedCon)
        {
            SetShow();
            return true;
        }
        return false;


    }
    public void OnIgnore()
    {
        if (!isIgnore)
        {
            SetIgnore();
        }
        else
        {
            SetShow();
        }
    }
    public void SetIgnore()
    {
        if (isIgnore) return;
        isIgnore = true;
        ContentText.transform.GetComponent<CanvasGroup>().alpha = 0.3f;
        Ignore.transform.GetComponent<Image>().sprite = SpriteManager.Get("ServerUI_ShowTip");
        // Re-sorts the parent group so this row drops below the visible rows, then lets the group
        // ignore itself when no visible row is left.
        transform.parent.GetComponent<ExceptionTip>().SortTipList();
        transform.parent.GetComponent<ExceptionTip>().CheckIsNeedIgnore();
    }
    public void SetShow()
    {
        if (!isIgnore) return;
        isIgnore = false;
        ContentText.transform.GetComponent<CanvasGroup>().alpha = 1f;
        Ignore.transform.GetComponent<Image>().sprite = SpriteManager.Get("ServerUI_NoTip");
        // Re-sorts so the row rejoins the visible rows, then lets the group show its title again
        // if it was ignored.
        transform.parent.GetComponent<ExceptionTip>().SortTipList();
        transform.parent.GetComponent<ExceptionTip>().CheckIsNeedShow();
    }
}
// 异常提示声音
public class ExceptionSound : MonoBehaviour
{
    //警报声音名称
    private string soundName;
    private AudioSource m_effect;
    private float m_duration;
    private bool init_in_game;
    private bool isplayed;
    void Start()
    {
        soundName = "audio/exceptiontip";
        m_effect = gameObject.AddComponent<AudioSource>();
        m_effect.playOnAwake = false;
        m_effect.loop = false;
        // Read once in Start; if progress is not 5 at that moment, Update never plays the alert.
        if (App.Instance.progress == 5)
        {
            init_in_game = true;
        }
        else
        {
            init_in_game = false;
        }
    }
    private void Update()
    {
        if (!isplayed && init_in_game)
        {
            m_duration += Time.deltaTime;
            // Adds frame time until one second has passed; PlayEffect then sets isplayed, so the
            // sound plays only once.
            if (m_duration >= 1f)
            {
                PlayEffect(soundName);
            }
        }
    }
    public void PlayEffect(string audioName)
    {
        AudioClip clip = Resources.Load<AudioClip>(audioName);
        // The setting is divided by 100, so a value of 80 gives volume 0.8.
        m_effect.volume = App.Instance.m_settings.exceptionTipSound / 100f;
        m_effect.PlayOneShot(clip);
        isplayed = true;
    }
}
