/*
 * Runs ExceptionWidget checks each frame after login for every robot in
 * App.Instance.RobotWithClientIDList, not for a fixed pair. Update calls the widget's team-wide
 * checks directly: big bullets, the lineup requirement, and bullet statistics. The per-robot
 * checks go through wrappers that each loop over the list, so they follow whatever the list holds
 * at that moment. An empty list leaves only the team-wide checks running. The capacitor check also
 * waits for App.Instance.progress to equal 5.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExceptionUL3V3 : MonoBehaviour
{
    /// <summary>
    /// Cached in Start from this same GameObject. It is null if no ExceptionWidget is attached
    /// there.
    /// </summary>
    private ExceptionWidget exceptionWidget;
    void Start()
    {
        exceptionWidget = GetComponent<ExceptionWidget>();
    }

    void Update()
    {
        // Nothing runs while the login time is zero or less.
        if(App.Instance.app_login_time > 0)
        {
            exceptionWidget.UpdateBigBulletDetection(); //大弹丸存活检测

            UpdateRefereeSystemErrorInfo(); //裁判系统异常

            exceptionWidget.UpdateNotMeetLineupRequireUL(); //上分未达到要求

            UpdateRobotOffline(); //机器人离线

            UpdateClientOfflineErrorInfo();//检录界面-操作端离线

            UpdateRobotCheckInErrorInfo();//RFID打卡情况

            UpdateRobotModuleVersionException(); //检录界面-机器人的模块版本异常（不满足最低要求）

            UpdateRobotTCTemperature(); //检录界面-云台温度

            UpdateRobotCapAbnormality(); //检录界面-机器人超容模块是否异常

            UpdateSubProcessException(); //检录界面-操作端子进程异常

            UpdateRobotSNAbnormal(); //检录界面-机器人ID异常

            // The 1V1 variants run bullet statistics first, but here they run after all per-robot
            // checks.
            exceptionWidget.UpdateAbnormalityInBulletStatistics(); //弹丸异常统计
        }
    }
    private void UpdateRefereeSystemErrorInfo()
    {
        // Each id is cast to ulong because this widget method takes an unsigned id. An unchecked
        // cast of a negative int would wrap to a very large value.
        foreach (var robotid in App.Instance.RobotWithClientIDList)
        {
            exceptionWidget.UpdateRefereeSystemErrorInfo((ulong)robotid);
        }
    }
    private void UpdateRobotCheckInErrorInfo()
    {
        foreach (var robotid in App.Instance.RobotWithClientIDList)
        {
            exceptionWidget.UpdateRobotCheckInErrorInfo(robotid);
        }
    }
    private void UpdateClientOfflineErrorInfo()
    {
        foreach (var robotid in App.Instance.RobotWithClientIDList)
        {
            exceptionWidget.UpdateClientOfflineErrorInfo(robotid);
        }
    }
    private void UpdateRobotModuleVersionException()
    {
        foreach (var robotid in App.Instance.RobotWithClientIDList)
        {
            exceptionWidget.UpdateRobotModuleVersionException(robotid);
        }
    }
    private void UpdateRobotOffline()
    {
        foreach (var robotid in App.Instance.RobotWithClientIDList)
        {
            exceptionWidget.UpdateRobotOffline(robotid);
        }
    }
    private void UpdateRobotTCTemperature()
    {
        foreach (var robotid in App.Instance.RobotWithClientIDList)
        {
            exceptionWidget.UpdateRobotTCTemperature(robotid);
        }
    }
    private void UpdateRobotCapAbnormality()
    {
        // Only this wrapper has a progress gate. When progress is anything other than 5, no
        // robot's capacitor check runs that frame.
        if(App.Instance.progress != 5)
        {
            return;
        }
        foreach (var robotid in App.Instance.RobotWithClientIDList)
        {
            exceptionWidget.UpdateRobotCapAbnormality(robotid);
        }
    }
    private void UpdateSubProcessException()
    {
        foreach (var robotid in App.Instance.RobotWithClientIDList)
        {
            exceptionWidget.UpdateSubProcessExceptionUL(robotid);
        }
    }
    private void UpdateRobotSNAbnormal()
    {
        foreach (var robotid in App.Instance.RobotWithClientIDList)
        {
            exceptionWidget.UpdateRobotSNAbnormal(robotid);
        }
    }
}
