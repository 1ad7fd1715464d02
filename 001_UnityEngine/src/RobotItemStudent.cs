/*
 * Drives a student robot row's RFID indicator each frame. The indicator is shown once the app is
 * logged in and the robot is connected, and it is green only when an RFID read is recent and
 * isRfidOnLine() holds, otherwise red. UpdataRFID clears the flag 0.5 s after the last read.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class RobotItemStudent : RobotItem
{
    public override void Update()
    {
        base.Update();
        UpdateRfidStatus();
    }

    private void UpdateRfidStatus()
    {
		if(checkRfidError)
        {
			if(!RFIDState.gameObject.activeSelf && App.Instance.app_login_time>0 && robot.m_data.m_status.connState)
			{
				RFIDState.gameObject.SetActive(true);
			}
            RFIDState.color = Color.red;

            if (m_rfiddentified)
            {
				if (isRfidOnLine())
				{
					RFIDState.color = Color.green;
				}
				else
				{
					RFIDState.color = Color.red;
				}
            }
            else
            {
				RFIDState.color = Color.red;
			}
		}
    }


	protected override void UpdataRFID()
	{
		if (!robot.m_data.m_status.connState)
		{
			m_rfiddentified = false;
			return;
		}

		// The timer stops just under 255, so it never grows without bound. Any value from 0.5 up
		// keeps m_rfiddentified false.
		if (rfid_leave_timer < 255f)
			rfid_leave_timer += Time.deltaTime;

		if (rfid_leave_timer >= 0.5f)
			m_rfiddentified = false;
	}
}
