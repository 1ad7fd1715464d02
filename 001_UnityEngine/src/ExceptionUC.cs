/*
 * Polls a set of exception checks every frame and forwards server pop-up messages to an
 * ExceptionWidget on the same GameObject. Start caches the widget and subscribes OnShowMessage to
 * server event 10110, and OnDestroy removes that subscription. Once App.Instance.app_login_time is
 * above zero, Update asks the widget to refresh each check. Some checks run for indices 0 and 1,
 * some run once, and the per-robot helpers loop over one of App's robot ID lists and pass each ID
 * to the widget. Subclasses share the widget field and may replace Update.
 */
using UnityEngine;
using UnityEngine.U2D;

/// <summary>
/// 异常弹出脚本
/// </summary>
public class ExceptionUC : MonoBehaviour
{
    /// <summary>
    /// Set in Start through GetComponent, so the ExceptionWidget must sit on the same GameObject.
    /// Every other method uses it without a null check.
    /// </summary>
    protected ExceptionWidget exceptionWidget;

    // Start is called before the first frame update
    public virtual void Start()
    {
        exceptionWidget = GetComponent<ExceptionWidget>();
        // Registers the handler as a method group. OnDestroy removes the same event ID and method,
        // so changing one side means changing the other.
        App.Instance.ServerUIAddEvent(10110, OnShowMessage, false);
    }

    // 可虚拟重写
    public virtual void OnDestroy()
    {
        // Undoes the subscription made in Start so the destroyed component stops receiving event
        // 10110.
        App.Instance.RemoveEvent(10110, OnShowMessage);
    }

    // Update is called once per frame
    public virtual void Update()
    {   
        // 已获取起始时间
        if (App.Instance.app_login_time > 0)
        {
            // Each of these widget checks runs twice, once for index 0 and once for index 1. The
            // widget calls further down take no index.
            exceptionWidget.UpdateExchangeStatusRunTime(0);
            exceptionWidget.UpdateExchangeStatusRunTime(1);
            exceptionWidget.UpdateBaseStatusErrorInfo(0);
            exceptionWidget.UpdateBaseStatusErrorInfo(1);
            exceptionWidget.UpdateOutpostStatusErrorInfo(0);
            exceptionWidget.UpdateOutpostStatusErrorInfo(1);
            exceptionWidget.UpdateFlycatStatusErrorInfo(0);
            exceptionWidget.UpdateFlycatStatusErrorInfo(1);
            exceptionWidget.UpdateDartwellStatusErrorInfo(0);
            exceptionWidget.UpdateDartwellStatusErrorInfo(1);
            exceptionWidget.UpdateTechErrorInfo(0);
            exceptionWidget.UpdateTechErrorInfo(1);
            exceptionWidget.UpdateBroadcastErrorInfo(0);
            exceptionWidget.UpdateBroadcastErrorInfo(1);
            exceptionWidget.UpdateRuneErrorInfo();
            exceptionWidget.UpdateObtainLineupInfoFail();
            exceptionWidget.UpdateLineupInfoAbnormality();
            exceptionWidget.UpdateLineupAbnormality();
            exceptionWidget.UpdateLineupNotMeetLineupRequire();
            exceptionWidget.UpdateUWBBSOffline();
            exceptionWidget.UpdateBigBulletDetection();
            exceptionWidget.UpdateAbnormalityInBulletStatistics();
            exceptionWidget.UpdateAbnormalityInCountryCode();

            // The helpers below fan out per robot. Each one picks its own list from App, so a
            // robot is checked for a condition only if it appears in that helper's list.
            UpdateRefereeSystemErrorInfoUC();
            UpdateRobotCheckInErrorInfoUC();
            UpdateClientOfflineErrorInfoUC();
            UpdateRobotModuleVersionExceptionUC();
            UpdateRobotIllegalLoginUC();
            UpdateRobotOfflineUC();
            UpdateRobotTCTemperatureUC();
            UpdateRobotCapAbnormalityUC();
            UpdateRobotRFIDDetectStatusUC();
            UpdateSubProcessExceptionUC();
            UpdateRobotSNAbnormalUC();
            UpdateArmorLifeUC();
            UpdateRCPackageErrorUC();
            UpdateVtmRcDisconnectUC();
            UpdateVtmRcCountryCodeUC();
            UpdateVtmIsoAbnormalUC();
            UpdateEngineVersionExceptionUC();
            UpdateChassisMoveAnomalyUC();
            UpdateShooterPowerOffFireUC();
            // Called on the widget directly, between the shooter check and the control-delay
            // check, while its neighbours go through local helpers.
            exceptionWidget.UpdateTechCoreL4EmergencyStop();
            UpdateVtmControlHighDelayUC();
            UpdateRobotInfoVerifyFailUC();

        }
    }

    /// <summary>
    /// 显示弹幕信息回调
    /// </summary>
    /// <param name="ev"></param>
    protected void OnShowMessage(RecvProtoEvent ev)
    {
        // Unpacks the message from the event's header and a ByteBuffer over its body.
        S1BattleProto2022ClientShowMessage proto = new S1BattleProto2022ClientShowMessage();
        proto.UnPack(ev.header, new ByteBuffer(ev.body));
        // msg_params carries Base64 text that may end in NUL characters. They are trimmed before
        // decoding to GB2312 and again after, so the split never sees padding.
        string msgparams = UserIDConvertor.GetGB2312FromBase64(proto.msg_params.TrimEnd('\0')).TrimEnd('\0');
        // Fields are comma separated. For example, "a,b" gives p[0]="a" and p[1]="b". The first
        // case below reads two fields and the second reads one.
        string[] p = msgparams.Split(new char[] { ',' });
        switch ((MarqueeType)proto.msg_enum)
        {
            case MarqueeType.S0_MisidentSmallProjectiles: // 疑似误击打弹丸
                exceptionWidget.UpdateMisidentSmallProjectiles(p[0],p[1]);
                break;
            case MarqueeType.S0_LargeProjectileNotSettled: // 大弹丸落点未结算
                exceptionWidget.UpdateLargeProjectileNotSettled(p[0]);
                break;
            // Any other message kind is ignored.
            default:
                break;
        }
    }

    protected void UpdateRefereeSystemErrorInfoUC()
    {
        foreach (var item in App.Instance.RobotWithBaseIDList)
        {
            // IDs from the list that includes bases are cast to ulong for this widget call.
            exceptionWidget.UpdateRefereeSystemErrorInfo((ulong)item);
        }
    }

    protected void UpdateRobotCheckInErrorInfoUC()
    {
        foreach (var item in App.Instance.RobotWithClientIDList)
        {
            exceptionWidget.UpdateRobotCheckInErrorInfo(item);
        }
    }

    protected void UpdateClientOfflineErrorInfoUC()
    {
        foreach (var item in App.Instance.RobotWithClientIDList)
        {
            exceptionWidget.UpdateClientOfflineErrorInfo(item);
        }
    }

    protected void UpdateRobotModuleVersionExceptionUC()
    {
        foreach (var item in App.Instance.RobotIDList)
        {
            exceptionWidget.UpdateRobotModuleVersionException(item);
        }
    }

    protected void UpdateRobotIllegalLoginUC()
    {
        foreach (var item in App.Instance.RobotIDList)
        {
            exceptionWidget.UpdateRobotIllegalLogin(item);
        }
    }

    protected void UpdateRobotOfflineUC()
    {
        foreach (var item in App.Instance.RobotIDList)
        {
            exceptionWidget.UpdateRobotLineupOffline(item);
        }
    }

    protected void UpdateRobotTCTemperatureUC()
    {
        foreach (var item in App.Instance.RobotWithClientIDList)
        {
            exceptionWidget.UpdateRobotTCTemperature(item);
        }
    }

    protected void UpdateRobotCapAbnormalityUC()
    {
        // Cap checks run only while the app waits for robot check-in. In any other progress state
        // the method returns without touching the widget.
        if (App.Instance.progress != AppProgress.AppWaitRobotcheckIn)
        {
            return;
        }

        foreach (var item in App.Instance.RobotWithClientIDList)
        {
            exceptionWidget.UpdateRobotCapAbnormality(item);
        }
    }

    protected void UpdateRobotRFIDDetectStatusUC()
    {
        foreach (var item in App.Instance.RobotWithClientIDList)
        {
            // IDs 6 and 106 are left out of the RFID check. Every other ID in the client list is
            // passed to the widget.
            switch (item)
            {                
                case 6:
                    break;
                case 106:
                    break;
                default:
                    exceptionWidget.UpdateRFIDNotDetect(item);
                    break;
            }
        }
    }

    protected void UpdateSubProcessExceptionUC()
    {
        foreach (var item in App.Instance.RobotWithClientIDList)
        {
            exceptionWidget.UpdateSubProcessException(item);
        }
    }

    protected void UpdateRobotSNAbnormalUC()
    {
        foreach (var item in App.Instance.RobotIDList)
        {
            exceptionWidget.UpdateRobotSNAbnormal(item);
        }
    }

    protected void UpdateArmorLifeUC()
    {
        // Forwards one call with no robot ID, unlike the list-driven helpers around it.
        exceptionWidget.UpdateArmorLifeUC();
    }

    protected void UpdateRCPackageErrorUC()
    {
        foreach (var item in App.Instance.RobotIDList)
        {
            exceptionWidget.UpdateRCPackageError(item);
        }
    }

    protected void UpdateVtmRcDisconnectUC()
    {
        foreach (var item in App.Instance.RobotWithClientIDList)
        {
            exceptionWidget.UpdateVtmRcDisconnect(item);
        }
    }

    protected void UpdateVtmRcCountryCodeUC()
    {
        foreach (var item in App.Instance.RobotWithClientIDList)
        {
            exceptionWidget.UpdateVtmRcCountryCode(item);
        }
    }

    protected void UpdateVtmIsoAbnormalUC()
    {
        foreach (var item in App.Instance.RobotWithClientIDList)
        {
            exceptionWidget.UpdateVtmIsoAbnormal(item);
        }
    }

    /// <summary>
    /// This wrapper and the next two forward a single widget call each, so Update can list them
    /// beside the per-robot helpers.
    /// </summary>
    protected void UpdateEngineVersionExceptionUC()
    {
        exceptionWidget.UpdateEngineVersionException();
    }

    protected void UpdateChassisMoveAnomalyUC()
    {
        exceptionWidget.UpdateChassisMoveAnomaly();
    }

    protected void UpdateShooterPowerOffFireUC()
    {
        exceptionWidget.UpdateShooterPowerOffFire();
    }

    protected void UpdateRobotInfoVerifyFailUC()
    {
        // Only the base Update calls this helper and the control-delay helper below. The student
        // Update leaves both out.
        foreach (var item in App.Instance.RobotWithClientIDList)
        {
            exceptionWidget.UpdateRobotInfoVerifyFail(item);
        }
    }

    protected void UpdateVtmControlHighDelayUC()
    {
        foreach (var item in App.Instance.RobotWithClientIDList)
        {
            exceptionWidget.UpdateVtmControlHighDelay(item);
        }
    }
}
