/*
 * Runs the same exception checks as ExceptionUL1V1, in the same order and behind the same
 * login-time gate, but for robot ids 2 and 102. Start caches the ExceptionWidget on this object.
 * Each wrapper calls its widget method once for 2 and once for 102.
 */
using UnityEngine;

public class ExceptionUL1V1SAPPER : MonoBehaviour
{
    /// <summary>
    /// Needs an ExceptionWidget on the same GameObject, or the first logged-in Update throws.
    /// </summary>
    private ExceptionWidget exceptionWidget;
    void Start()
    {
        exceptionWidget = GetComponent<ExceptionWidget>();
    }

    void Update()
    {
        // Every check is skipped until the login time turns positive.
        if(App.Instance.app_login_time > 0)
        {
            exceptionWidget.UpdateBigBulletDetection(); //大弹丸存活检测
            exceptionWidget.UpdateAbnormalityInBulletStatistics(); //弹丸异常统计

            UpdateRefereeSystemErrorInfoUL1V1(); //裁判系统异常

            UpdateRobotCheckInErrorInfoUL1V1();//RFID打卡情况

            UpdateRobotModuleVersionExceptionUL1V1(); //检录界面-机器人的模块版本异常（不满足最低要求）

            UpdateRobotTCTemperatureUL1V1(); //检录界面-云台温度

            UpdateRobotCapAbnormalityUL1V1(); //检录界面-机器人超容模块是否异常

            UpdateClientOfflineErrorInfoUL1V1();//检录界面-操作端离线

            UpdateSubProcessException();//检录界面-操作端子进程异常

            UpdateRobotOfflineUL1V1();//检录界面-机器人离线

            UpdateRobotSNAbnormal(); //检录界面-机器人ID异常
        }
    }
    /// <summary>
    /// Ids 2 and 102 are repeated in each wrapper below. RobotGroupUL1V1SAPPER creates a card only
    /// for 2, on the red side, while these checks also cover 102.
    /// </summary>
    private void UpdateRefereeSystemErrorInfoUL1V1()
    {
        // The referee check takes an unsigned long id, so the literals carry the ul suffix.
        exceptionWidget.UpdateRefereeSystemErrorInfo(2ul); //检录界面-裁判系统异常
        exceptionWidget.UpdateRefereeSystemErrorInfo(102ul);
    }
    private void UpdateRobotCheckInErrorInfoUL1V1()
    {
        exceptionWidget.UpdateRobotCheckInErrorInfo(2);//RFID打卡情况
        exceptionWidget.UpdateRobotCheckInErrorInfo(102);
    }
    private void UpdateClientOfflineErrorInfoUL1V1()
    {
        exceptionWidget.UpdateClientOfflineErrorInfo(2); //检录界面-客户端离线
        exceptionWidget.UpdateClientOfflineErrorInfo(102);
    }
    private void UpdateRobotModuleVersionExceptionUL1V1()
    {
        exceptionWidget.UpdateRobotModuleVersionException(2);//检录界面-机器人的模块版本异常（不满足最低要求）
        exceptionWidget.UpdateRobotModuleVersionException(102);
    }

    private void UpdateRobotOfflineUL1V1()
    {
        exceptionWidget.UpdateRobotOffline(2); //机器人离线
        exceptionWidget.UpdateRobotOffline(102);
    }

    private void UpdateRobotTCTemperatureUL1V1()
    {
        exceptionWidget.UpdateRobotTCTemperature(2); //检录界面-云台温度
        exceptionWidget.UpdateRobotTCTemperature(102);
    }
    private void UpdateRobotCapAbnormalityUL1V1()
    {
        exceptionWidget.UpdateRobotCapAbnormality(2); //检录界面-超级电容异常
        exceptionWidget.UpdateRobotCapAbnormality(102);
    }
    private void UpdateSubProcessException()
    {
        exceptionWidget.UpdateSubProcessExceptionUL(2); //检录界面-操作端进程异常
        exceptionWidget.UpdateSubProcessExceptionUL(102);
    }
    private void UpdateRobotSNAbnormal()
    {
        exceptionWidget.UpdateRobotSNAbnormal(2); //机器人SN异常
        exceptionWidget.UpdateRobotSNAbnormal(102);
    }
}
