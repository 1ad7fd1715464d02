/*
 * Shows a confirmation popup for one team's tech-core events. Start reads the team from
 * PrefabInitProperty, connects the buttons, hides the object, and subscribes through App, so
 * events still arrive while it is hidden. OnShowMessage decodes the message parameters and,
 * depending on the message type, opens the popup in mode 1 (intercept) or mode 0 (assembly gain),
 * or hides it. Both buttons send a GM order containing a team code and a 0 or 1 choice, clear the
 * matching tip in a sibling ExceptionWidget and hide the popup. In mode 1, Update rewrites the
 * prompt on every frame with a live countdown.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using static Communication;
using System.Net.Sockets;

public class TechCoreCriticalException : MonoBehaviour {
    //异常类型，0表示租装配区异常，1表示全图警告异常
    private int m_exceptionType;
    //团队ID
    private int m_teamId;
    //收益方的团队ID
    private int m_benefitTeamid;
    //收益方的团队名称
    private string m_benefitName;
    //描述
    private TextMeshProUGUI Tip;
    private Button BtnCancel;
    private Button BtnGetProfit;

    void Start() {
        //初始化组件
        m_teamId = this.GetComponent<PrefabInitProperty>().teamID;
        Tip = this.transform.Find("Title").GetComponent<TextMeshProUGUI>();
        BtnCancel = this.transform.Find("BtnCancel").GetComponent<Button>();
        BtnGetProfit = this.transform.Find("BtnConfirm").GetComponent<Button>();

        //设置按钮点击事件
        BtnCancel.onClick.AddListener(OnBtnCancel);
        BtnGetProfit.onClick.AddListener(OnBtnGetProfit);

        //开始隐藏组件
        this.gameObject.SetActive(false);

        //监听跑马灯的是和帧通知事件
        App.Instance.ServerUIAddEvent((int)ServerUIEvent.ShowNetMessage, OnShowMessage);
        App.Instance.ServerUIAddEvent((int)ServerUIEvent.EventGameProgressNotify, OnGameProgressNotify);
    }

    private void OnDestroy() {
        App.Instance.RemoveEvent((int)ServerUIEvent.ShowNetMessage, OnShowMessage);
        App.Instance.RemoveEvent((int)ServerUIEvent.EventGameProgressNotify, OnGameProgressNotify);
    }

    //设置比赛状态
    private void OnGameProgressNotify(GameProgressNotify ev) {
        // Entering the out-of-battle or in-battle stage closes any open prompt; other stages leave
        // it as it is.
        if (ev.curProgress == (int)eGameProgress.GAME_PROGRESS_TYPE_NOT_IN_BATTLE ||
            ev.curProgress == (int)eGameProgress.GAME_PROGRESS_TYPE_IN_BATTLE) {
            this.gameObject.SetActive(false);
        }
    }

    //显示了跑马灯事件
    private void OnShowMessage(RecvProtoEvent ev) {
        //解析出消息是谁
        S1BattleProto2022ClientShowMessage clientShowMessage = new S1BattleProto2022ClientShowMessage();
        clientShowMessage.UnPack(ev.header, new ByteBuffer(ev.body));
        // The parameters arrive as Base64 text; trailing NUL characters are trimmed before and
        // after decoding, and the result is split on commas into positional tokens.
        String[] param_token_list = UserIDConvertor.GetGB2312FromBase64(clientShowMessage.msg_params.TrimEnd('\0')).TrimEnd('\0').Split(',');

        MarqueeType marqueeType = (MarqueeType)clientShowMessage.msg_enum;

        if (marqueeType == MarqueeType.S0_TechCoreSoftStopNotify) {
            //第一个位置是拦截方
            int enemy_teamid = Int32.Parse(param_token_list[1]);
            // Only the popup whose team matches the token at index 1 reacts; the other team's
            // popup returns at once.
            if (enemy_teamid != m_teamId) {
                return;
            }

            m_benefitTeamid = enemy_teamid;
            // The name and team saved here are used by Update to build the countdown prompt while
            // mode 1 is active.
            m_benefitName = enemy_teamid == 0 ? "红方" : "蓝方";
            m_exceptionType = 1;
            //开启窗口
            this.gameObject.SetActive(true);
        } else if (marqueeType == MarqueeType.S0_TechCoreAssemblyBlockedNotify) {
            //第一个位置是直接获取增益方的ID
            int team_id = Int32.Parse(param_token_list[0]);

            if (team_id != m_teamId) {
                return;
            }

            m_exceptionType = 0;
            // Mode 0 sets the prompt once here, and Update does not change it afterwards.
            Tip.text = m_teamId == 0 ? "请确认红方是否直接获得装配增益" : "请确认蓝方是否直接获得装配增益";
            //开启窗口
            this.gameObject.SetActive(true);
        } else if (marqueeType == MarqueeType.S0_AssembleAchievementNotify) {
            // Fewer than two tokens means the message is ignored.
            if (param_token_list.Length < 2) return;
            int team_id = Int32.Parse(param_token_list[0]);

            if (team_id != m_teamId) {
                return;
            }
            int type = Int32.Parse(param_token_list[1]);
            // Only the warning type of achievement closes the popup; other types leave it as it
            // is.
            if (type == (int)e_assemble_achievement_type.AssembleAchievementWarning) {
                this.gameObject.SetActive(false);
            }

        }
    }

    private void ClearRelatedExceptionTips() {
        // Searches the parent's whole subtree, this popup included, for the first ExceptionWidget;
        // if none is found, nothing is cleared.
        var exception = this.transform.parent.GetComponentInChildren<ExceptionWidget>();
        if (exception == null) return;

        exception.ClearTechCoreExceptionTips();
    }

    //点击不拦截
    private void OnBtnCancel() {
        // The team code sent is 112 for team 0 and 12 for any other team.
        int teamID = m_teamId == 0 ? 112 : 12;
        //发送GM指令

        if (m_exceptionType == 0) {
            // A final argument of 0 declines; OnBtnGetProfit sends the same order with 1.
            // m_exceptionType picks the order.
            Utility.JudgeSendGMOrder("-techcoreblockedreward {0} 0", teamID);//发送协议：团队id, 不拦截
        } else {
            Utility.JudgeSendGMOrder("-techcorestoppenalty {0} 0", teamID);//发送协议：团队id，不拦截
        }

        ClearRelatedExceptionTips();
        this.gameObject.SetActive(false);
    }

    //点击拦截
    private void OnBtnGetProfit() {
        int teamID = m_teamId == 0 ? 112 : 12;
        if (m_exceptionType == 0) {
            Utility.JudgeSendGMOrder("-techcoreblockedreward {0} 1", teamID);//发送协议：团队id, 拦截
        } else {
            Utility.JudgeSendGMOrder("-techcorestoppenalty {0} 1", teamID);//发送协议：团队id，拦截
        }

        ClearRelatedExceptionTips();
        this.gameObject.SetActive(false);
    }

    void Update() {
        if (m_exceptionType == 1) {
            //拦截方是比赛另一方
            int benefit_teamid = 1 - m_benefitTeamid;

            // The remaining time is the maximum minus the elapsed duration; for example, 30 − 12
            // gives "…18s".
            int left_time = App.Instance.techcoreInfo[benefit_teamid].cooperate_soft_stop_duration_max
                - App.Instance.techcoreInfo[benefit_teamid].cooperate_soft_stop_duration;

            Tip.text = string.Format("是否拦截{0}获得四级收益 {1}s", m_benefitName, left_time);
        }
    }
}
