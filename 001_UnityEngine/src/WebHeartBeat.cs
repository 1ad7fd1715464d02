/*
 * Keeps the web-server session alive in the school-game model, and does nothing in any other
 * model. Start loads the saved cookie key, email and phone into App's user info. Each frame in the
 * Start or Room states, Update sends a heartbeat on entry and then every 60 seconds. If the web
 * server stays unreachable for 1800 seconds, it drops to the login page. It also clears
 * loginWebServerSuccess once login_WebServerTimeSpan reaches 180 seconds.
 */
using static BRIRERELUserCenter;
using Newtonsoft.Json;
using System.Net.Http;
using System.Text;
using TMPro;
using UnityEngine;

public class WebHeartBeat : MonoBehaviour
{
    float sendtimer;
    string md5key;  //md5Key
    /// <summary>
    /// Set to true whenever the app is outside Start and Room, so each return to those states sends
    /// a heartbeat at once.
    /// </summary>
    [SerializeField] bool isFirstSend = true;
    float webServerOfflineTime;

    void Start()
    {
        sendtimer = 0;
        App.Instance.brirerelUserInfo.cookie_key = PlayerPrefs.GetString("metaKey", "");
        App.Instance.brirerelUserInfo.email = PlayerPrefs.GetString("userEmail", "");
        App.Instance.brirerelUserInfo.register_phone = PlayerPrefs.GetString("userPhone", "");
    }

    // Update is called once per frame
    void Update()
    {
        if (MatchConfig.Instance.GameModel != (int)GameModelEnum.SchoolGame)
        {
            return;
        }

        if (!App.Instance.loginWebServerSuccess && (App.Instance.GetState()==eAppState.Start||App.Instance.GetState()==eAppState.Room))
        {
            // Counting stops at 1800, so the timeout fires once and stays fired until this counter
            // is reset to 0 in the else branch.
            if (webServerOfflineTime < 1800)
            {
                webServerOfflineTime += Time.deltaTime;
                if (webServerOfflineTime >= 1800)//至少30分钟
                {
                    if (App.Instance.GetState()==eAppState.Start)
                    {
                        Debuger.Log(DebugLogEnum.JUDGE, "开始页面离线远端服务器超时超过1800秒");
                    }
                    if (App.Instance.GetState() == eAppState.Room)
                    {
                        Debuger.Log(DebugLogEnum.JUDGE, "裁判端页面离线远端服务器超时超过1800秒");
                    }
                    
                    App.Instance.loginWebFail = true;
                    // Disconnects the TCP client only when app_login_time is positive.
                    if (App.Instance.app_login_time > 0)
                    {
                        App.Instance.m_net.Disconnect();
                        Debuger.Log(DebugLogEnum.JUDGE, "心跳超时，直接同植断开 TCP 并清空登录状态");
                    }
                    App.Instance.SetState(eAppState.UserLoginPage);
                }
            }
        }
        else
        {
            webServerOfflineTime = 0;
        }

        //保活
        if (App.Instance.login_WebServerTimeSpan < 180)
        {
            // Counts up to 180 seconds and then marks the web login as lost. It stays there until
            // other code lowers the span.
            App.Instance.login_WebServerTimeSpan += Time.deltaTime;
            if (App.Instance.login_WebServerTimeSpan >= 180)
            {
                App.Instance.loginWebServerSuccess = false;
            }
        }

        if (App.Instance.GetState() != eAppState.Start && App.Instance.GetState() != eAppState.Room)
        {
            isFirstSend = true;
        }

        if (isFirstSend)
        {
            if (App.Instance.GetState()==eAppState.Start|| App.Instance.GetState() == eAppState.Room)
            {
                isFirstSend = false;
                // Unlike the periodic send below, the first send does not check for an empty
                // cookie key.
                SendWebHeartbeat();
            }
        }
        // 间隔60秒上传链接web服务器的心跳
        if (App.Instance.GetState() == eAppState.Start || App.Instance.GetState() == eAppState.Room)
        {
            sendtimer += Time.deltaTime;

            if (sendtimer > 60)
            {
                // Resets to 0 rather than subtracting 60, so the time beyond 60 seconds is dropped
                // from the next interval.
                sendtimer = 0;
                if (App.Instance.brirerelUserInfo.cookie_key != "")
                {
                    SendWebHeartbeat();
                }
            }
        }
    }

    private void SendWebHeartbeat()
    {
        WEBHeartBeat info = new WEBHeartBeat()
        {
            md5 = App.Instance.brirerelUserInfo.cookie_key,
        };
        string jsonInfo = JsonConvert.SerializeObject(info);
        // Sends JSON whose md5 field holds the saved cookie key.
        WebViewFor2D.PostHeartBeat("https://edu.example/api/rm/heartbeat", jsonInfo);
    }


}
