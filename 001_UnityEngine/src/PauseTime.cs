/*
 * Drives the pause dialog. It shows the elapsed pause time, picks which buttons appear for the
 * pause type and side passed to Init, and sends resume or change-pause commands through
 * Utility.JudgeSendGMOrder. Each frame Update converts App.Instance.pausedTime from milliseconds
 * to seconds, redraws the clock and re-evaluates whether switching to an official pause is
 * allowed. It also enables or blocks the resume button from the checklist near the end of the game
 * time. Start wires the buttons and initialises the red and blue technical pause panels with ids 0
 * and 1.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class PauseTime : MonoBehaviour
{
    public TMP_Text Title;
    public TMP_Text timeText;
    public TMP_Text CheckListTip;
    #region 继续比赛按钮
    public Button FinishPause;
    #endregion

    #region 切换到官方暂停按钮
    public Button ChangeOfficalPause;
    #endregion

    #region 忽略异常按钮
    public Button IgnoreException;
    #endregion

    #region 排除异常按钮
    public Button RelieveException;
    #endregion

    #region 技术暂停按钮
    public GameObject PauseRedTechnicalPause;
    public GameObject PauseBlueTechnicalPause;
    #endregion

    private int pauseTimeType;
    private int pauseSide;
    private float pausedDuration;
    
    /// <summary>
    /// Accumulates frame time so the checklist is polled at most every 0.1 seconds instead of every
    /// frame.
    /// </summary>
    private float updateTimeSpan = 0f;
    void Start()
    {
        FinishPause.onClick.AddListener(OnFinishPause);
        ChangeOfficalPause.onClick.AddListener(OnChangeOfficalPause);
        IgnoreException.onClick.AddListener(OnIgnoreException);
        RelieveException.onClick.AddListener(OnRelieveException);
        PauseRedTechnicalPause.GetComponent<PauseToTechnicalPause>().Init(0);
        PauseBlueTechnicalPause.GetComponent<PauseToTechnicalPause>().Init(1);
    }

    // Update is called once per frame
    void Update()
    {
        //设置UI时间
        pausedDuration = App.Instance.pausedTime / 1000f;
        SetTimeUI();
        CheckChangeOfficalPause();
        // Only when progress is 2 and GameLeftTime is above 0 and at most 10 does resume depend on
        // CheckList being complete, with the tip shown while it is not; in every other case resume
        // is enabled and the tip hidden.
        if (App.Instance.progress == 2 && App.Instance.GameLeftTime <= 10f && App.Instance.GameLeftTime > 0f)
        {
            updateTimeSpan += Time.deltaTime;
            if (updateTimeSpan >= 0.1f)
            {
                updateTimeSpan = 0f;
                if (CheckList.Instance.isCheckComplete())
                {
                    FinishPause.interactable = true;
                    CheckListTip.gameObject.SetActive(false);
                }
                else
                {
                    FinishPause.interactable = false;
                    CheckListTip.gameObject.SetActive(true);
                }
            }
        }
        else
        {
            FinishPause.interactable = true;
            CheckListTip.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Type 4 shows only the ignore and relieve buttons; any other type shows resume plus either
    /// both technical pause panels (side 2) or the official pause switch.
    /// </summary>
    public void Init(string _title, int _pauseTimeType,int _pauseSide)
    {
        //设置整体界面
        Title.text = _title;
        pauseTimeType = _pauseTimeType;
        pauseSide = _pauseSide;
        //如果是异常暂停
        if (pauseTimeType == 4)
        {
            IgnoreException.gameObject.SetActive(true);
            RelieveException.gameObject.SetActive(true);
            FinishPause.gameObject.SetActive(false);
            ChangeOfficalPause.gameObject.SetActive(false);
            PauseRedTechnicalPause.SetActive(false);
            PauseBlueTechnicalPause.SetActive(false);
        }
        else
        {
            IgnoreException.gameObject.SetActive(false);
            RelieveException.gameObject.SetActive(false);
            FinishPause.gameObject.SetActive(true);
            ChangeOfficalPause.gameObject.SetActive(true);
            if (pauseSide == 2) //电子记分牌暂停
            {
                FinishPause.GetComponent<RectTransform>().anchoredPosition = new Vector2(-1f, -201f);
                ChangeOfficalPause.gameObject.SetActive(false);
                PauseRedTechnicalPause.SetActive(true);
                PauseBlueTechnicalPause.SetActive(true);
            }
            else //官方暂停
            {
                // Shifts resume left to make room for the switch button beside it.
                FinishPause.GetComponent<RectTransform>().anchoredPosition = new Vector2(-75f, -201f);
                ChangeOfficalPause.gameObject.SetActive(true);
                ChangeOfficalPause.interactable = false; //默认无法切换为官方暂停
                PauseRedTechnicalPause.SetActive(false);
                PauseBlueTechnicalPause.SetActive(false);
            }
        }
    }

    //关掉自身
    public void Cancel()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Fractions are truncated: 45.9 s gives "00:45", 125.7 s gives "02:05" and 3725 s gives
    /// "01:02:05".
    /// </summary>
    private void SetTimeUI()
    {
        string seconds = null; 
        if (pausedDuration < 60f)
        {
            seconds = string.Format("00:{0:D2}", (int)pausedDuration);
        }
        else if (pausedDuration < 3600f)
        {
            seconds = string.Format("{0:D2}:{1:D2}", (int)(pausedDuration / 60), (int)(pausedDuration%60 ));
        }
        else
        {
            seconds = string.Format("{0:D2}:{1:D2}:{2:D2}", (int)(pausedDuration / 3600), (int)((pausedDuration%3600) / 60), (int)(pausedDuration % 60));
        }
        timeText.text = seconds;
    }

    private void CheckChangeOfficalPause()
    {
        // The switch is hidden whenever Init chose the exception or scoreboard layout, so nothing
        // is re-evaluated then.
        if(!ChangeOfficalPause.gameObject.activeSelf)
        {
            return;
        }
        if (pauseSide == 0 || pauseSide == 1) //红方或者蓝方
        {
            if (pauseTimeType == 2) //超过两分钟后，才可点击转换官方暂停
            {
                // The label is dimmed to half alpha while the button is locked.
                ChangeOfficalPause.interactable = pausedDuration > 120f;
                ChangeOfficalPause.GetComponentInChildren<TMP_Text>().color = pausedDuration > 120f ? new Color(1, 1, 1, 1) : new Color(1, 1, 1, 0.5f);
            }
            else if (pauseTimeType == 3) //超过三分钟后，才可点击转换官方暂停
            {
                ChangeOfficalPause.interactable = pausedDuration > 180f;
                ChangeOfficalPause.GetComponentInChildren<TMP_Text>().color = pausedDuration > 180f ? new Color(1, 1, 1, 1) : new Color(1, 1, 1, 0.5f);
            }
        }
        else
        {
            // Any other side keeps the switch locked and dimmed.
            ChangeOfficalPause.interactable = false;
            ChangeOfficalPause.GetComponentInChildren<TMP_Text>().color = new Color(1, 1, 1, 0.5f);
        }
    }

    /**
     * FinishPause的回调函数，结束暂停，恢复比赛
     */
    private void OnFinishPause()
    {
        Utility.JudgeSendGMOrder("-resume");
    }
    
    /**
     * ChangeOfficalPause的回调函数，切换为官方暂停
     */
    private void OnChangeOfficalPause()
    {
        Utility.JudgeSendGMOrder("-changepause");
    }

    /**
     * IgnoreException的回调函数，忽略异常，并恢复比赛计时
     */
    private void OnIgnoreException()
    {
        // Sends the same resume command as the relieve button; setting App.Instance.isIgnoreExcep
        // is the only difference from OnRelieveException.
        Utility.JudgeSendGMOrder("-resume");
        //忽略比赛异常
        App.Instance.isIgnoreExcep = true;
    }

    /**
     * RelieveException的回调函数，排除异常，并恢复比赛计时
     */
    private void OnRelieveException()
    {
        Utility.JudgeSendGMOrder("-resume");
    }

}
