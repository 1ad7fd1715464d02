/*
 * One row per robot, showing its client name and online state. Its button sends a kick GM order
 * for that robot's client ID. SetRobotID must be called before the first refresh, which Update
 * throttles to about once a second.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
public class ClientTeamOptItem : MonoBehaviour
{
    private int robotid;

    private int status;
    private Image status_bg;
    private TextMeshProUGUI status_label;
    private TextMeshProUGUI client_name;
    private Button kickout;

    private Color GreenColor = new Color(70 / 255f, 202 / 255f, 123 / 255f);
    private Color RedColor = new Color(228 / 255f, 31 / 255f, 41 / 255f);

    private float updateTimeSpan;
    // Start is called before the first frame update
    void Start()
    {
        status_bg = transform.Find("Status").GetComponent<Image>();
        status_label = transform.Find("Status/Label").GetComponent<TextMeshProUGUI>();
        client_name = transform.Find("ClientName").GetComponent<TextMeshProUGUI>();
        kickout = transform.Find("KickOut").GetComponent<Button>();
        kickout.onClick.AddListener(OnKickOut);
    }

    void OnKickOut()
    {
        Utility.JudgeSendGMOrder(string.Format("-kickclient {0}", UserIDConvertor.GetClientIDbyRobotID(robotid)));
    }

    // Update is called once per frame
    void Update()
    {
        updateTimeSpan += Time.deltaTime;
        // Once the accumulated frame time reaches 1 s the counter resets to zero, discarding any
        // time beyond 1 s.
        if (updateTimeSpan >= 1.0f)
        {
            updateTimeSpan = 0.0f;
            DoUpdate();
        }
    }
    void DoUpdate()
    {
        string client_name_str = Utility.GetCLientNameByRobotId(robotid);
        client_name.text = client_name_str;
        // Any clientStatus other than 1 is shown as offline.
        int online = App.Instance.FindUser_ByUID((ulong)robotid).m_data.clientStatus;
        if(online != 1)
        {
            status_bg.sprite = SpriteManager.Get("ServerUI_RobotPanelRed");
            status_label.text = "离线";
            status_label.color = RedColor;
        }
        else
        {
            status_bg.sprite = SpriteManager.Get("ServerUI_RobotPanelGreen");
            status_label.text = "在线";
            status_label.color = GreenColor;
        }
    }

    void OnDestroy()
    {
        // The check covers a row destroyed before Start found the button.
        if(kickout != null)
        {
            kickout.onClick.RemoveListener(OnKickOut);
        }
    }

    public void SetRobotID(int _robotid)
    {
        robotid = _robotid;
    }
}
