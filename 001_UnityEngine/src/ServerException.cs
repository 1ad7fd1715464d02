/*
 * Shows a server frame-rate warning banner. Init must be called first to store the background and
 * the two text components. UpdateServerException sets the colour and title from the warning level,
 * and builds a message from the time of the most recent warning and the match time at that moment.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using static Communication;
using System.Net.Sockets;
using main_protocol.mc1;

public class ServerException : MonoBehaviour {
    //==========================================================
    //变量列表

    //背景
    private Image m_bg;
    //标题
    private TMP_Text m_title;
    //描述
    private TMP_Text m_message;

    // Start is called before the first frame update
    void Start() {
    }

    // Update is called once per frame
    void Update() {
        
    }

    //初始化各种组件
    private void InitGameObject() {
        m_bg = transform.GetComponent<Image>();
        m_title = transform.Find("Title").GetComponent<TMP_Text>();
        m_message = transform.Find("Message").GetComponent<TMP_Text>();
    }

    public void Init() {
        InitGameObject();
    }

    public void UpdateServerException(int warningLevel, uint redWarnTimeStamp, int redWarnGameTime) {
        // Only level 2 counts as an active warning; every other value shows the banner in its
        // cleared state.
        if (warningLevel == 2) {
            m_bg.color = new Color(240f / 255f, 58f / 255f, 48f / 255f);
            m_title.text = "服务器帧率告警（告警中）";
        } else {
            m_bg.color = new Color(89f / 255f, 89f / 255f, 89f / 255f);
            m_title.text = "服务器帧率告警（已解除）";
        }

        string cnFormat = "yyyy/MM/dd HH:mm:ss";
        // The stamp is read as seconds since the Unix epoch in UTC and formatted without
        // conversion to local time; for example, 0 shows as 1970/01/01 00:00:00.
        DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(redWarnTimeStamp);

        string str_date = dt.ToString(cnFormat);

        string str_gametime = "--:--";
        // A negative match time means none was recorded and shows "--:--"; 125 shows "02:05".
        if (redWarnGameTime >= 0) {
            str_gametime = String.Format("{0:D2}:{1:D2}", redWarnGameTime/60, redWarnGameTime%60);
        }

        m_message.text = String.Format("最近告警：{0}（{1}）", str_date, str_gametime);
    }
}
