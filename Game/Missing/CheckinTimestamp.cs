using System;
using TMPro;
using UnityEngine;

// RobotPanel's check-in time widget: shows the time its robot passed check-in, the flash record's timestamp (local wall-clock
// seconds since 1970, as ExceptionWidget reads it too) that RobotPanelSNCheck keeps in the robot's data when the server answers
// -readcheckintime, as RobotPanel reads it.
public class CheckinTimestamp : MonoBehaviour
{
    private int m_robotID;

    public void Init(int robotID)
    {
        m_robotID = robotID;
    }

    void Update()
    {
        User robot = App.Instance.FindUser_ByUID((ulong)m_robotID);
        if (robot == null || robot.m_data.checkInTimeStamp == 0) return;
        DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(robot.m_data.checkInTimeStamp);
        GetComponentInChildren<TMP_Text>().text = dt.ToString("yyyy/MM/dd HH:mm:ss");
    }
}
