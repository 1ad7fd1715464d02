/*
 * Limits use of the software to a fixed local-time window and requires internet access. A host
 * MonoBehaviour runs StartCheck, which every 30 seconds starts a FullCheckProcess unless one is
 * still running. Each check compares the local clock with the window, then confirms connectivity
 * by sending HEAD requests to a list of sites, then fetches network time. It gets that time from
 * an HTTP Date header, or over NTP if the header fails. Any failure shows a popup whose close
 * button quits the application. A pass destroys the popup.
 */
using System;
using System.Collections;
using System.Net.Sockets;
using UnityEngine;


/// <summary>
/// 软件有效期检查器
/// </summary>
public class SoftwareExpiryCheckerTORBERO
{
    /// <summary>
    /// Both bounds are inclusive and are compared against local DateTime values, down to the last
    /// second of the final day.
    /// </summary>
    private readonly DateTime DeadlineStart = new DateTime(2026, 7, 8, 0, 0, 0, DateTimeKind.Local);
    private readonly DateTime DeadlineEnd = new DateTime(2026, 7, 19, 23, 59, 59, DateTimeKind.Local);

    private readonly string[] CheckUrls = {
        "https://www.qq.com",
        "https://www.baidu.com",
        "https://www.taobao.com"
    };

    private const float CheckInterval = 30f; // 30秒间隔
    /// <summary>
    /// Set by FullCheckProcess for the whole run and cleared on every exit path. It keeps a slow
    /// check from overlapping the next one: the HTTP timeouts alone can add up to 3 × 3 s + 5 s.
    /// </summary>
    private bool _isChecking = false;
    private readonly MonoBehaviour _host;

    public SoftwareExpiryCheckerTORBERO(MonoBehaviour host) => _host = host;

    /// <summary>
    /// Must be started with the host's StartCoroutine and never ends by itself. Each check runs as
    /// a separate coroutine on the host, so the 30-second timer keeps running while a check waits
    /// on the network.
    /// </summary>
    public IEnumerator StartCheck()
    {
        while (true)
        {
            if (!_isChecking)
            {
                _host.StartCoroutine(FullCheckProcess());
            }
            yield return new WaitForSeconds(CheckInterval);
        }
    }

    private IEnumerator FullCheckProcess()
    {
        _isChecking = true;
        DateTime localNow = DateTime.Now;
        // 阶段1：本地时间快速校验
        if (localNow < DeadlineStart || localNow > DeadlineEnd)
        {
            ShowPopup("非可用时段，7月10日0:00-7月19日23:59 可用");
            Debug.LogError(string.Format("[ExpiryTORBERO] 本地时间 {0:yyyy-MM-dd HH:mm} 不在授权范围", localNow));
            _isChecking = false;
            yield break;
        }

        // 阶段2：网络连通性检测
        bool hasInternet = false;
        // Yielding a nested IEnumerator makes Unity run it to the end before continuing. The
        // result comes back through the lambda, which writes the local variable.
        yield return CheckInternetConnection((result) => hasInternet = result);

        if (!hasInternet)
        {
            ShowPopup("网络已断开，不可用");
            Debug.LogError("[ExpiryTORBERO] 网络连接不可用");
            _isChecking = false;
            yield break;
        }

        // 阶段3：获取网络时间校验
        DateTime? networkTime = null;
        yield return GetUtc8Time((time) => networkTime = time);

        if (!networkTime.HasValue)
        {
            ShowPopup("网络已断开，不可用");
            Debug.LogError("[ExpiryTORBERO] 获取网络时间失败");
            _isChecking = false;
            yield break;
        }

        if (networkTime.Value < DeadlineStart || networkTime.Value > DeadlineEnd)
        {
            ShowPopup("非可用时段，7月10日0:00-7月19日23:59 可用");
            Debug.LogError(string.Format("[ExpiryTORBERO] 网络时间 {0:yyyy-MM-dd HH:mm} 不在授权范围", networkTime.Value));
            _isChecking = false;
            yield break;
        }

        // 所有检查通过
        HidePopup();
        _isChecking = false;
    }

    #region UI交互
    /// <summary>
    /// Creates the popup if it is missing, or shows it again if it is hidden. It then writes the
    /// message into the Tip child and rewires the close button to quit. Clearing the listeners
    /// first stops a new quit handler from piling up on every 30-second failure.
    /// </summary>
    void ShowPopup(string message)
    {
        PopManager popManager = ServerUI.Instance.popManager;
        //弹出框不存在则创建
        if (popManager == null)
        {
            return;
        }
        if (!popManager.Popup.ContainsKey(PopID.ServerUISoftwareUnavailable))
        {
            popManager.CreatePopSync("ServerUI/SoftwareUnavailable", PopID.ServerUISoftwareUnavailable, true);
        }
        else if (!popManager.IsVisible(PopID.ServerUISoftwareUnavailable))
        {
            popManager.SetVisible(PopID.ServerUISoftwareUnavailable, true);
        }
        // The key is checked again so that the text and button are set both for a newly created
        // popup and for an existing one.
        if (popManager.Popup.ContainsKey(PopID.ServerUISoftwareUnavailable))
        {
            GameObject qrCodeGO = popManager.Popup[PopID.ServerUISoftwareUnavailable];
            var tip_transform = qrCodeGO.transform.Find("Tip");
            var tip_txt = tip_transform?.GetComponent<TMPro.TMP_Text>();
            if (tip_txt != null)
            {
                tip_txt.text = message;
            }

            var closeButton = qrCodeGO.transform.Find("CloseButton");
            var closeButtonComp = closeButton?.GetComponent<UnityEngine.UI.Button>();
            if (closeButtonComp != null)
            {
                closeButtonComp.onClick.RemoveAllListeners();
                closeButtonComp.onClick.AddListener(() =>
                {
                    Application.Quit();
                });
            }
        }

    }

    void HidePopup()
    {
        PopManager popManager = ServerUI.Instance.popManager;
        if (popManager == null)
        {
            return;
        }
        if (popManager.Popup.ContainsKey(PopID.ServerUISoftwareUnavailable))
        {
            // The popup is destroyed rather than hidden, so the next failure goes through
            // CreatePopSync again.
            popManager.DestroyPop(PopID.ServerUISoftwareUnavailable);
        }
    }
    #endregion 

    #region 网络超时检测
    /// <summary>
    /// Tries each site in order with a 3-second HEAD request and stops at the first success. It
    /// reports false only when every site fails.
    /// </summary>
    private IEnumerator CheckInternetConnection(Action<bool> callback)
    {
        bool isConnected = false;

        foreach (var url in CheckUrls)
        {
            using (UnityEngine.Networking.UnityWebRequest request = UnityEngine.Networking.UnityWebRequest.Head(url))
            {
                request.timeout = 3;
                yield return request.SendWebRequest();

                if (request.result == UnityEngine.Networking.UnityWebRequest.Result.Success)
                {
                    isConnected = true;
                    break;
                }
            }
        }

        callback?.Invoke(isConnected);
    }
    #endregion

    #region 网络时间获取
    /// <summary>
    /// Tries the HTTP Date header first, with a 5-second timeout. It falls back to NTP when the
    /// request fails or the header does not parse, and reports null only when both methods fail.
    /// </summary>
    private IEnumerator GetUtc8Time(Action<DateTime?> callback)
    {
        // HTTP方案：从百度获取Date头
        using (UnityEngine.Networking.UnityWebRequest request = UnityEngine.Networking.UnityWebRequest.Head("https://www.baidu.com"))
        {
            request.timeout = 5;
            yield return request.SendWebRequest();

            if (request.result == UnityEngine.Networking.UnityWebRequest.Result.Success)
            {
                string serverTime = request.GetResponseHeader("Date");
                if (DateTime.TryParse(serverTime, out DateTime utcTime))
                {
                    callback?.Invoke(utcTime);
                    yield break;
                }
            }
        }

        // 备用方案：NTP协议
        DateTime? ntpTime = null;
        try
        {
            // The same 48-byte buffer is used for the request and then overwritten by the server's
            // reply.
            byte[] ntpData = new byte[48];
            ntpData[0] = 0x1B; // LI、VN、Mode

            using (var ntpSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
            {
                ntpSocket.Connect("ntp.aliyun.com", 123); // 阿里云NTP服务器
                ntpSocket.ReceiveTimeout = 5000;
                // Send and Receive are synchronous calls inside the coroutine, so the frame can
                // wait up to the 5000 ms receive timeout.
                ntpSocket.Send(ntpData);
                ntpSocket.Receive(ntpData);

                // By the NTP format, bytes 40–43 hold the big-endian whole seconds of the server's
                // transmit timestamp, counted from 1900 UTC. The fraction bytes after them are
                // ignored.
                ulong intPart = (ulong)ntpData[40] << 24 | (ulong)ntpData[41] << 16 |
                                (ulong)ntpData[42] << 8 | (ulong)ntpData[43];
                DateTime baseTime = new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc)
                    .AddSeconds(intPart);

                ntpTime = baseTime.AddHours(8); // 转为UTC+8
            }
        }
        catch
        {
            // Any socket error or timeout ends here. The null result makes FullCheckProcess show
            // the network-unavailable popup.
            ntpTime = null;
        }

        callback?.Invoke(ntpTime);
    }
    #endregion
}
