using UnityEngine;

// RobotPanel's check-in time widget; no file says where the client gets the time, so it keeps the robot it shows.
public class CheckinTimestamp : MonoBehaviour
{
    private int m_robotID;

    public void Init(int robotID)
    {
        m_robotID = robotID;
    }
}
