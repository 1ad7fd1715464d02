using UnityEngine;

// One penalty row of SettingPanelWidget (ServerUI/PunishContent): it keeps what the panel sends and writes to the local record.
public class PunishmentContent : MonoBehaviour
{
    public int id;
    public int gameCountdown;
    public int robotID;
    public string rec;
    public byte penaltyType;
    public string reasonRec;

    public void Init(int id, int gameCountdown, int robotID, string rec, byte penaltyType, string reasonRec)
    {
        this.id = id;
        this.gameCountdown = gameCountdown;
        this.robotID = robotID;
        this.rec = rec;
        this.penaltyType = penaltyType;
        this.reasonRec = reasonRec;
    }
}

// A tab button of SettingPanelWidget; it keeps whether it is the selected one.
public class SettingItems : MonoBehaviour
{
    private bool m_selected;

    public void SetSelected(bool selected)
    {
        m_selected = selected;
    }
}
