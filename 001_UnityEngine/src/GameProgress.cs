/*
 * Drives a match status bar showing the wall clock, the stage label, the round counter, the two
 * team scores and the match countdown. Start finds the text children, shows "0:00", subscribes to
 * stage notifications and then sends App's current stage through the same handler, so the bar is
 * correct before any server event arrives. Update refreshes the clock, rounds and scores about
 * every 0.1 s, and the countdown every frame unless the match is out of battle. Scores and
 * countdown keep the last value shown and rewrite their text only when App's value differs.
 * OnDestroy removes the subscription.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using main_protocol.mc1;

public partial class GameProgress : MonoBehaviour {
    //==========================================================
    //变量列表

    //比赛倒计时
    private TMP_Text BattleTime;
    //电脑当前时间
    private TMP_Text TimeText;
    //界面提示进度
    private TMP_Text ProgressText;
    //当前红方得分
    private TMP_Text RedScore;
    //当前蓝方得分
    private TMP_Text BlueScore;
    //当日轮次
    private TMP_Text Round;

    //内部逻辑数据
    //红方的分数
    private int m_redScore;
    //蓝方的分数
    private int m_blueScore;
    //记录的比赛倒计时
    private float m_gametime;
    //刷新时间记录
    private float updateTimeSpan;

    // Start is called before the first frame update
    void Start() {
        //初始化组件
        m_redScore = -1;
        // The -1 values mean "nothing shown yet", so the first refresh writes the text whenever
        // App's value differs from -1.
        m_blueScore = -1;
        m_gametime = -1;

        InitGameObject();
        ResetGameWidget();
        App.Instance.ServerUIAddEvent((int)ServerUIEvent.EventGameProgressNotify, OnGameProgressNotify);

        // A notification is built by hand from App's stored stage and pause flag so that the label
        // and colours match a stage that was entered before this bar existed.
        GameProgressNotify ev = new GameProgressNotify();
        ev.curProgress = App.Instance.progress;
        ev.isPause = App.Instance.isPaused;
        OnGameProgressNotify(ev);
    }

    private void OnDestroy() {
        App.Instance.RemoveEvent((int)ServerUIEvent.EventGameProgressNotify, OnGameProgressNotify);
    }

    // Update is called once per frame
    void Update() {
        // Time is accumulated and set back to zero, not reduced by 0.1, so any overshoot is
        // dropped; at 60 fps a refresh happens about every 6 or 7 frames.
        updateTimeSpan += Time.deltaTime;

        if (updateTimeSpan >= 0.1f) {
            updateTimeSpan = 0;
            DoUpdate();
        }

        // Out of battle the countdown is not refreshed, so BattleTime keeps the "0:00" that
        // ResetGameWidget wrote when that stage was reported.
        if (App.Instance.progress == (int)eGameProgress.GAME_PROGRESS_TYPE_NOT_IN_BATTLE) {
            return;
        }

        UpdateCountDownTime();
    }

    //初始化各种组件
    private void InitGameObject() {
        BattleTime = transform.Find("BattleTime").GetComponent<TMP_Text>();
        TimeText = transform.Find("Time").GetComponent<TMP_Text>();
        ProgressText = transform.Find("Progress").GetComponent<TMP_Text>();
        RedScore = transform.Find("RedScore").GetComponent<TMP_Text>();
        BlueScore = transform.Find("BlueScore").GetComponent<TMP_Text>();
        Round = transform.Find("Round").GetComponent<TMP_Text>();
    }

    //定时更新组件
    private void DoUpdate() {
        //时间组件更新
        TimeText.text = DateTime.Now.ToString("T");

        // Until app_login_time is positive, the rounds and scores are not touched and keep their
        // placeholders.
        if (App.Instance.app_login_time > 0) {
            //当日轮次组件更新
            UpdateRounds();

            //更新红方分数
            UpdateRedScore();

            //更新蓝方分数
            UpdateBlueScore();
        }

    }

    //当日轮次组件更新
    private void UpdateRounds() {
        // A total of zero is read as "no schedule known", so a placeholder is shown instead of
        // "Round 0/0".
        if (App.Instance.totalRound == 0) {
            Round.text = "Round -/-";
        } else {
            Round.text = string.Format("Round {0}/{1}", App.Instance.currentRound, App.Instance.totalRound);
        }
    }

    //更新红方得分
    private void UpdateRedScore() {
        // The cached value keeps the text from being rebuilt every 0.1 s while the score is
        // unchanged.
        if (m_redScore == App.Instance.Team[0].score) {
            return;
        }
        m_redScore = App.Instance.Team[0].score;
        RedScore.text = m_redScore.ToString();
    }

    //更新蓝方得分
    private void UpdateBlueScore() {
        if (m_blueScore == App.Instance.Team[1].score) {
            return;
        }
        m_blueScore = App.Instance.Team[1].score;
        BlueScore.text = m_blueScore.ToString();
    }

    //重置总顶部栏
    private void ResetGameWidget() {
        ClearCountDownTime();
    }

    //清楚倒计时
    public void ClearCountDownTime() {
        //比赛时间倒计时
        BattleTime.text = "0:00";
    }

    //更新游戏阶段通知回调
    private void OnGameProgressNotify(GameProgressNotify ev) {
        switch (ev.curProgress) {
            case (int)eGameProgress.GAME_PROGRESS_TYPE_INIT:
                //初始化
                ProgressText.text = "未连接服务器";
                RedScore.text = "-";
                BlueScore.text = "-";
                Round.text = "Round -/-";
                // Setting the caches back to -1 makes the next refresh after login overwrite the
                // "-" placeholders with real scores, even when the score is unchanged.
                m_redScore = -1;
                m_blueScore = -1;
                // The not-connected state uses its own colour instead of white; every later stage
                // sets white again.
                ProgressText.color = new Color(242 / 255f, 151 / 255f, 9 / 255f, 1f);
                ExceptionRecorcd.Instance.GameFreeEndRecord();
                break;
            case (int)eGameProgress.GAME_PROGRESS_TYPE_NOT_IN_BATTLE:
                //赛外
                ResetGameWidget();
                ProgressText.text = "赛外";
                ProgressText.color = Color.white;
                ExceptionRecorcd.Instance.GameFreeEndRecord();
                break;
            case (int)eGameProgress.GAME_PROGRESS_TYPE_PREPARE:
                //准备阶段
                ProgressText.text = "准备阶段";
                ProgressText.color = Color.white;
                ExceptionRecorcd.Instance.GamePrepareStartRecord();
                break;
            case (int)eGameProgress.GAME_PROGRESS_TYPE_SELFCHECKING:
                //自检阶段
                ProgressText.text = "自检阶段";
                ProgressText.color = Color.white;
                break;
            // A stage value that matches no case leaves the label and its colour as they were.
            case (int)eGameProgress.GAME_PROGRESS_TYPE_FIVE_SECOND_COUNTDOWN:
                //5秒倒计时
                ProgressText.text = "5秒倒计时";
                ProgressText.color = Color.white;
                break;
            case (int)eGameProgress.GAME_PROGRESS_TYPE_IN_BATTLE:
                //比赛阶段
                ProgressText.text = "比赛阶段";
                ProgressText.color = Color.white;
                break;
            case (int)eGameProgress.GAME_PROGRESS_TYPE_SETTLEMENT:
                //结算阶段
                ProgressText.text = "结算阶段";
                ProgressText.color = Color.white;
                break;
        }
    }

    //更新比赛倒计时
    private void UpdateCountDownTime() {
        // This is an exact float comparison, so the text is rebuilt only on frames where App
        // reports a new remaining time.
        if (m_gametime == App.Instance.GameLeftTime) {
            return;
        }

        m_gametime = App.Instance.GameLeftTime;
        // Rounding up keeps any part of a second visible: 65.2 becomes 66 and shows "1:06", and
        // 0.4 becomes 1 and shows "0:01".
        int seconds = (int)Math.Ceiling(m_gametime);

        BattleTime.text = string.Format("{0}:{1:D2}", seconds / 60, seconds % 60);
        // The red colour is used only during the battle stage with between 0 (excluded) and 10
        // seconds left; at exactly 0, or in any other stage, the text is white.
        if (App.Instance.progress == (int)eGameProgress.GAME_PROGRESS_TYPE_IN_BATTLE &&
            m_gametime <= 10 && m_gametime > 0) {
            BattleTime.color = new Color(240f / 255f, 58f / 255f, 48f / 255f, 1f);
        } else {
            BattleTime.color = Color.white;
        }
    }
}
