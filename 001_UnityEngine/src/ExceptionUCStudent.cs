/*
 * Student variant of the exception pop-up. It keeps the base widget lookup and the event 10110
 * subscription, but replaces Update with a reduced set of per-frame checks.
 */
using UnityEngine;
using UnityEngine.U2D;

/// <summary>
/// 异常弹出脚本
/// </summary>
public class ExceptionUCStudent : ExceptionUC
{
    // Start is called before the first frame update
    public override void Start()
    {
        // Runs the base Start unchanged, so the widget is cached and the show-message handler is
        // registered.
        base.Start();
    }
    public override void OnDestroy()
    {
        // Calls the base to unregister the handler added in Start.
        base.OnDestroy();
    }

    // Update is called once per frame
    public override void Update()
    {
        // 已获取起始时间
        if (App.Instance.app_login_time > 0)
        {
            // Replaces the base loop without calling base.Update, so checks added there never
            // reach this class. This list also skips the Flycat status checks for indices 0 and 1.
            exceptionWidget.UpdateExchangeStatusRunTime(0);
            exceptionWidget.UpdateExchangeStatusRunTime(1);
            exceptionWidget.UpdateBaseStatusErrorInfo(0);
            exceptionWidget.UpdateBaseStatusErrorInfo(1);
            exceptionWidget.UpdateOutpostStatusErrorInfo(0);
            exceptionWidget.UpdateOutpostStatusErrorInfo(1);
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

            // Uses the same per-robot helpers as the base, but leaves out the VTM control delay
            // and robot info verification helpers. The emergency-stop widget check runs last.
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
            exceptionWidget.UpdateTechCoreL4EmergencyStop();
        }
    }
}
