/*
 * Runs a web login in an embedded Browser shown on a RawImage, then confirms it with the game's
 * servers. When a loaded URL contains the user-center callback path, the browser is hidden and the
 * callback's query string goes to a user-info endpoint; the first user returned is signed with an
 * MD5 over memberId, timestamp and a salt and posted to two login endpoints at once. The first 200
 * reply calls LoginSuccess, which saves the hashed key and contact fields and moves App to Start;
 * failures move App to SelectMatch.
 */
using System.Collections.Generic;
using UnityEngine;
using ZenFulcrum.EmbeddedBrowser;
using UnityEngine.UI;
using System.IO;
using System.Text;
using Newtonsoft.Json;
using UnityEngine.Networking;
using System.Net.Http;
using System;
using System.Security.Cryptography;
using UnityEngine.ResourceManagement.AsyncOperations;
using System.Runtime.CompilerServices;

public class WebViewFor2D : MonoBehaviour
{
    /// <summary>
    /// One client with a 10-second timeout serves every request; a timed-out request throws and
    /// ends in the caller's catch block.
    /// </summary>
    private static readonly HttpClient s_httpClient = new HttpClient(new HttpClientHandler()) { Timeout = TimeSpan.FromSeconds(10) };
    // Both login servers answer: the first that accepts logs in, and a refusal counts once both have answered.
    private int loginReplies;
    /// <summary>
    /// Set on the first 200 reply, after which every later reply of that round is ignored.
    /// </summary>
    private bool loginDone;


    Browser browser;

    public RawImage rawImage;

    public BRIRERELUserCenter.Item brirerelUserInfo;
    void Start()
    {
        browser = this.GetComponent<Browser>();

        // onLoad fires for each page load; only the user-center callback URL leads on to the login
        // steps.
        browser.onLoad += (loadData) =>
        {
            
            Debug.Log("Page loaded end: " + loadData.AsJSON);
            string str_url = loadData["url"].Value.ToString();

            if(str_url.Contains(@"callback/brirerel_user_center"))
            {
                browser.gameObject.SetActive(false);
                string url = "https://presentation.vendor-events.example/api/get_brirerel_user_center_user_info";
                // Everything from the '?' onward is appended, so the callback's query parameters
                // reach the info endpoint unchanged.
                url += str_url.Substring(str_url.IndexOf('?'));
                HttpGet(url);
            }

        };

        browser.LoadURL("https://account.vendor.example/login?appId=YOUR_APP_ID&backUrl=https%3A%2F%2Fwww.google.com&locale=zh_CN");
        rawImage = GetComponent<RawImage>();
        rawImage.texture = browser.Texture;

    }

    void Update()
    {
        rawImage.texture = browser.Texture;
    }



    /// <summary>
    /// async void: the caller does not wait, and any exception raised here, from the request, the
    /// parse or the report step, ends in LoginFailed.
    /// </summary>
    private async void HttpGet(string url)
    {
        try
        {
            string responseString = await s_httpClient.GetStringAsync(url);
            Debug.Log($"Http Get Response: {responseString.Length} chars");

            // JsonUtility fills the public fields of ResponseData, Data and Item by name; missing
            // fields keep their defaults.
            BRIRERELUserCenter.ResponseData response = JsonUtility.FromJson<BRIRERELUserCenter.ResponseData>(responseString);

            // Only the first item is used; a null wrapper or an empty item list counts as a
            // failure.
            if (response != null && response.data != null && response.data.items != null && response.data.items.Count > 0)
            {
                brirerelUserInfo = response.data.items[0];
                Debug.Log($"Token: {(string.IsNullOrEmpty(brirerelUserInfo.token) ? "none" : "***")}");
                Debug.Log($"UserID: {brirerelUserInfo.user_id}");
                Debug.Log($"Email: {brirerelUserInfo.email}");
                Debug.Log($"Phone: {brirerelUserInfo.register_phone}");


                Debuger.Log(DebugLogEnum.JUDGE, "登录成功：上报流程系统");
                ReportToProcessSystem(brirerelUserInfo);
            }
            else
            {
                LoginFailed("服务器返回数据异常");
            }
        }
        catch (Exception ex)
        {
            Debug.LogError($"HttpGet Error: {ex.Message}");
            LoginFailed("登录时服务器错误");

        }
    }
    private void ReportToProcessSystem(BRIRERELUserCenter.Item brirerelUserInfo)
    {
        BRIRERELUserCenter.loginInfoData loginInfoData = new BRIRERELUserCenter.loginInfoData();
        loginInfoData.memberId = brirerelUserInfo.user_id;
        loginInfoData.timestamp = ConvertDateTimeToLong();
        loginInfoData.metaKey = brirerelUserInfo.cookie_key;
        loginInfoData.sign = "123";
        loginInfoData.extended = "pelsano";


        // The signed text is "memberId", the id, "timestamp", the seconds, then the salt, e.g.
        // "memberId42timestamp1000" followed by the salt; CalcMD5 turns it into 32 hex characters.
        string str = "memberId" + loginInfoData.memberId + "timestamp" + loginInfoData.timestamp.ToString() + "YOUR_SIGN_SALT";
        loginInfoData.sign = CalcMD5(str);

        // Newtonsoft is used because loginInfoData exposes properties, which JsonUtility does not
        // serialize.
        string jsonStr = JsonConvert.SerializeObject(loginInfoData);
        Debug.Log($"login_info memberId: {loginInfoData.memberId}");
        // Both counters reset before the two posts, so the replies of this round are counted from
        // zero.
        loginReplies = 0;
        loginDone = false;
        PostRequestLogin("https://account.vendor-events.example/api/account_open_api/login_info", jsonStr);   // 正式服务器

        PostRequestLogin("https://edu.vendor.example/api/rm/login", jsonStr); // 技术部测试服务器
    }
    public static long ConvertDateTimeToLong()
    {
        DateTime datetime = System.DateTime.UtcNow;

       long timeSpan = new System.DateTimeOffset(datetime).ToUnixTimeSeconds();

        return timeSpan;
    }

    public static int ConvertCurrentTimeToSeconds()
    {
        DateTimeOffset dateTimeOffset = DateTimeOffset.UtcNow;
        return (int)dateTimeOffset.ToUnixTimeSeconds();
    }

    /// <summary>
    /// Each of MD5's 16 bytes becomes two lowercase hex digits, so byte 10 becomes "0a" and the
    /// result is always 32 characters.
    /// </summary>
    public string CalcMD5(string inputstr)
    {
        // 获取MD5 Hash算法实例
        MD5 md5 = MD5.Create();

        // 将输入字符串转换为字节数组
        var inputBytes = Encoding.UTF8.GetBytes(inputstr);

        // 计算hash值
        var hashBytes = md5.ComputeHash(inputBytes);

        // 将字节数组转换为字符串
        var sb = new StringBuilder();

        for (int i = 0; i < hashBytes.Length; i++)
        {
            sb.Append(hashBytes[i].ToString("x2"));
        }
        return sb.ToString();
    }

    // 发送POST请求，向服务器登录接口发送json, 通知登录成功
    private async void PostRequestLogin(string uri, string json)
    {
        try
        {
            StringContent stringContent = new StringContent(json, Encoding.UTF8, "application/json");
            var response = await s_httpClient.PostAsync(uri, stringContent);
            string responseString = await response.Content.ReadAsStringAsync();
            Debug.Log($"Http Get Response: {responseString}");

            BRIRERELUserCenter.CommomResponseData commonResponse = JsonUtility.FromJson<BRIRERELUserCenter.CommomResponseData>(responseString);
            // && binds before ||: a reply is ignored when login is already done, or when it is the
            // first of the two and not 200. So a first reply of 481 waits; a later 200 then
            // succeeds, while a later 500 reports failure. A 200 passes whichever reply it is.
            if (loginDone || ++loginReplies < 2 && commonResponse.status != 200) return;
            if (commonResponse.status == 200)
            {
                Debuger.Log(DebugLogEnum.JUDGE, "login_info 提交报文成功");
                loginDone = true;
                LoginSuccess();
            }
            else if (commonResponse.status == 481)
            {
                Debuger.Log(DebugLogEnum.JUDGE, "login_info 签名错误");
                LoginFailed("签名错误");

            }
            else if (commonResponse.status == 400)
            {
                Debuger.Log(DebugLogEnum.JUDGE, "login_info 参数异常");
                LoginFailed("参数异常");
            }
            else if (commonResponse.status == 500)
            {
                Debuger.Log(DebugLogEnum.JUDGE, "login_info 系统异常");
                LoginFailed("系统异常");
            }
        }
        catch (Exception ex)
        {
            Debug.LogError($"PostRequestLogin Error: {ex.Message}");
            // A thrown request also counts as a reply: if it is the first, the other reply
            // decides; if it is the second and no 200 arrived, login fails.
            if (loginDone || ++loginReplies < 2) return;
            LoginFailed("服务器错误");
        }
    }

    /// <summary>
    /// Here status 0, not 200, means the heartbeat succeeded; it sets App's online flag and zeroes
    /// login_WebServerTimeSpan.
    /// </summary>
    public static async void PostHeartBeat(string uri, string json)
    {
        try
        {
            StringContent stringContent = new StringContent(json, Encoding.UTF8, "application/json");
            var response = await s_httpClient.PostAsync(uri, stringContent);
            string responseString = await response.Content.ReadAsStringAsync();
            Debug.Log($"Http Get Response: {responseString}");

            BRIRERELUserCenter.CommomResponseData commonResponse = JsonUtility.FromJson<BRIRERELUserCenter.CommomResponseData>(responseString);
            if (commonResponse.status == 0)//成功
            {
                App.Instance.loginWebServerSuccess = true;
                App.Instance.login_WebServerTimeSpan = 0f;
                Debuger.Log(DebugLogEnum.JUDGE, "web heartbeat succ");
            }
            else
            {
                App.Instance.loginWebServerSuccess = false;
                Debuger.Log(DebugLogEnum.JUDGE, $"web heartbeat failed:{commonResponse.status}");
            }

        }
        catch (Exception ex)
        {
            string message = ex.Message ?? "";
            Debug.LogError($"PostHeartBeat Error: {message}");
            // SSL证书错误——通常由防火墙/代理引起的误报，不应错误地将服务器判定为离线
            if (message.Contains("SSL") || message.Contains("certificate") || message.Contains("trust"))
            {
                Debuger.Log(DebugLogEnum.JUDGE, "web heartbeat SSL error (firewall/proxy), 保持心跳状态不变: " + message);
            }
            else
            {
                // Any other exception marks the server offline.
                App.Instance.loginWebServerSuccess = false;
            }
        }
    }

    private void LoginSuccess()
    {
        Debuger.Log(DebugLogEnum.JUDGE, "登录成功");
        // App receives the same Item object, so hashing cookie_key on the next line also changes
        // this component's brirerelUserInfo.
        App.Instance.brirerelUserInfo = brirerelUserInfo;
        App.Instance.brirerelUserInfo.cookie_key = CalcMD5(App.Instance.brirerelUserInfo.cookie_key);

        PlayerPrefs.SetString("metaKey", App.Instance.brirerelUserInfo.cookie_key);
        PlayerPrefs.SetString("userEmail", App.Instance.brirerelUserInfo.email);
        PlayerPrefs.SetString("userPhone", App.Instance.brirerelUserInfo.register_phone);
        // metaTime records the login moment in Unix seconds for LoginCheck's seven-day window.
        PlayerPrefs.SetInt("metaTime", ConvertCurrentTimeToSeconds());

        App.Instance.SetState(eAppState.Start);
    }
    private void LoginFailed(string reason)
    {
        Debuger.Log(DebugLogEnum.JUDGE, $"登录失败 :{reason}");
        App.Instance.SetState(eAppState.SelectMatch);

        App.Instance.loginWebFail = true;
    }

    public static bool LoginCheck()
    {
        // Elapsed seconds since the saved login; below 604,800, seven days, it returns true. With
        // no saved metaTime GetInt returns 0, so the elapsed time is the whole Unix time and the
        // result is false.
        var timeSpan = ConvertCurrentTimeToSeconds() - PlayerPrefs.GetInt("metaTime");
        if (timeSpan < (60 * 60 * 24 * 7))
        {
            return true;
        }
        else
        {
            return false;
        }
    }

}

/// <summary>
/// Serializable shapes of the server JSON: ResponseData wraps Data, whose items list holds Item
/// entries; CommomResponseData reads the status of login and heartbeat replies, and loginInfoData
/// is the posted login body.
/// </summary>
public class BRIRERELUserCenter
{
    [System.Serializable]
    public class Item
    {
        public string token;
        public bool active;
        public string email;
        public string country;
        public string cookie_name;
        public string cookie_key;
        public long expire_time;
        public string nick_name;
        public string user_id;
        public string register_phone;
        public string area_code;
        public bool inner_email;
        public bool subscription;
        public List<string> vipInfos;
        public string ga_uid;
        public string fb_v1;
    }

    [System.Serializable]
    public class Data
    {
        public int status;
        public string status_msg;
        public string message;
        public int item_total;
        public List<Item> items;
    }

    [System.Serializable]
    public class ResponseData
    {
        public string message;
        public Data data;
    }
    [System.Serializable]
    public class loginInfoData
    {
        public string memberId { get; set; }
        public long timestamp { get; set; }
        public string metaKey { get; set; }
        public string sign { get; set; }
        public string extended { get; set; }
    }
    [System.Serializable]
    public class CommomResponseData
    {
        public int status;
        public string msg;
    }
    [Serializable]
    public class WEBHeartBeat
    {
        public string md5;
    }
}
