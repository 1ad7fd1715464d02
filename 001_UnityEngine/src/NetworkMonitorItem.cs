/*
 * A single robot's row in the network monitor. Once Init has bound a robot id, it rereads that
 * robot's network monitor data every frame and writes bandwidth, packet loss, delay and speed
 * values into named child text fields. It colours each value white, yellow or red by fixed
 * thresholds. Start finds the text fields by name, Init resolves the user and sets isinit, and
 * Update does nothing until Init has run. While the robot is not connected, every field shows "-"
 * in white, but the speed field is decided afterwards by the client status check.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AddressableAssets;
using TMPro;

public class         NetworkMonitorItem : MonoBehaviour { 

    /// <summary>
    /// Each text field is found under this object's transform in Start by a child name that matches
    /// the field name. The exceptions are robot_name ("RobotName") and robot_type ("RobotID").
    /// </summary>
    TextMeshProUGUI robot_name;
    TextMeshProUGUI robot_type;

    TextMeshProUGUI wifi_up_bw;
    TextMeshProUGUI wifi_down_bw;
    TextMeshProUGUI wifi_up_loss;
    TextMeshProUGUI wifi_down_loss;


    TextMeshProUGUI vtm_up_bw;
    TextMeshProUGUI vtm_down_bw;
    TextMeshProUGUI vtm_up_loss;
    TextMeshProUGUI vtm_down_loss;
    TextMeshProUGUI total_delay;
    TextMeshProUGUI total_loss;
    TextMeshProUGUI control_delay;
    TextMeshProUGUI vtm_speed;

    /// <summary>
    /// isinit is set only by Init, so a row that was never initialised stays blank.
    /// </summary>
    private int robotID;
    private bool isinit;
    private NetworkMonitorData networkdata;
    Color WhiteColor;
    Color RedColor;
    Color YellowColor;
    User robot;
    void Start()
    {
        robot_name = transform.Find("RobotName").GetComponent<TextMeshProUGUI>();
        robot_type = transform.Find("RobotID").GetComponent<TextMeshProUGUI>();

        wifi_up_bw = transform.Find("wifi_up_bw").GetComponent<TextMeshProUGUI>();
        wifi_down_bw = transform.Find("wifi_down_bw").GetComponent<TextMeshProUGUI>();
        wifi_up_loss = transform.Find("wifi_up_loss").GetComponent<TextMeshProUGUI>();
        wifi_down_loss = transform.Find("wifi_down_loss").GetComponent<TextMeshProUGUI>();

        vtm_up_bw = transform.Find("vtm_up_bw").GetComponent<TextMeshProUGUI>();
        vtm_down_bw = transform.Find("vtm_down_bw").GetComponent<TextMeshProUGUI>();
        vtm_up_loss = transform.Find("vtm_up_loss").GetComponent<TextMeshProUGUI>();
        vtm_down_loss = transform.Find("vtm_down_loss").GetComponent<TextMeshProUGUI>();
        total_delay = transform.Find("total_delay").GetComponent<TextMeshProUGUI>();
        total_loss = transform.Find("total_loss").GetComponent<TextMeshProUGUI>();
        control_delay = transform.Find("control_delay").GetComponent<TextMeshProUGUI>();
        vtm_speed = transform.Find("vtm_speed").GetComponent<TextMeshProUGUI>();

        // The normal colour is white with alpha 178 of 255, so in-range values render slightly
        // transparent.
        WhiteColor   = new Color32(255, 255, 255, 178);
        RedColor    = new Color32(240, 58, 48, 255);
        YellowColor  = new Color32(242, 151, 9, 255);

    }

    public void Init(int _id)
    {
        robotID = _id;
        // Init expects a user to exist for this id. The next line dereferences robot.m_data
        // without a null check.
        robot = App.Instance.FindUser_ByUID((ulong)robotID);
        networkdata = robot.m_data.networkMonitorData;
        isinit = true;
    }

    void Update()
    {
        if (!isinit)
            return;

        robot_name.text = GetRobotName(robotID);

        robot_type.text = Utility.GetRobotNameLabelByRobotId(robotID);

        // The reference is read again every frame, so the row follows whatever object m_data holds
        // now rather than the one captured in Init.
        networkdata = robot.m_data.networkMonitorData;
        if (robot.m_data.m_status.connState)
        {
            wifi_up_bw.text = networkdata.wifi_up_bw.ToString() ?? "";
            wifi_down_bw.text = networkdata.wifi_down_bw.ToString() ?? "";
            // Upward loss, vtm upward loss and total delay go through CheckNA, so the value 65535
            // shows as "N/A". The downward values are printed as plain numbers.
            wifi_up_loss.text = CheckNA(networkdata.wifi_up_loss);
            wifi_down_loss.text = networkdata.wifi_down_loss.ToString() ?? "";

            vtm_up_bw.text = networkdata.vtm_up_bw.ToString() ?? "";
            vtm_down_bw.text = networkdata.vtm_down_bw.ToString() ?? "";

            vtm_up_loss.text = CheckNA(networkdata.vtm_up_loss);
            vtm_down_loss.text = networkdata.vtm_down_loss.ToString() ?? "";

            total_delay.text = CheckNA((ushort)networkdata.total_delay);
            // Total loss and control delay show "-" unless re_connet_status is non-zero and
            // tx_connect equals exactly 2. For example, tx_connect 1 with a reconnect status of 1
            // still gives "-".
            if ((robot.m_data.vtmData.re_connet_status == 0) || (robot.m_data.vtmData.tx_connect != 2))
            {
                total_loss.text = "-";
                control_delay.text = "-";
            }
            else
            {
                total_loss.text = networkdata.total_loss.ToString() ?? "";
                control_delay.text = CheckContrlDelay(networkdata.control_delay);
            }


            // Any bandwidth of zero or less is drawn red. A positive value keeps the normal white.
            wifi_up_bw.color = networkdata.wifi_up_bw <= 0 ? RedColor : WhiteColor;
            wifi_down_bw.color = networkdata.wifi_down_bw <= 0 ? RedColor : WhiteColor;
            vtm_up_bw.color = networkdata.vtm_up_bw <= 0 ? RedColor : WhiteColor;
            vtm_down_bw.color = networkdata.vtm_down_bw <= 0 ? RedColor : WhiteColor;

            wifi_up_loss.color = CheckLoss(networkdata.wifi_up_loss);
            wifi_down_loss.color = CheckLoss(networkdata.wifi_down_loss);
            vtm_up_loss.color = CheckLoss(networkdata.vtm_up_loss);
            vtm_down_loss.color = CheckLoss(networkdata.vtm_down_loss);
            // The loss and delay colours still apply when the text above is "-" or "N/A". For
            // example, a 65535 loss falls in the red band of CheckLoss.
            total_loss.color = CheckLoss((ushort)networkdata.total_loss);
            total_delay.color = CheckDelay((ushort)networkdata.total_delay);
            control_delay.color = CheckDelay(networkdata.control_delay);            

        }
        else
        {
            wifi_up_bw.text = "-";
            wifi_down_bw.text = "-";
            wifi_up_loss.text = "-";
            wifi_down_loss.text = "-";

            vtm_up_bw.text = "-";
            vtm_down_bw.text = "-";
            vtm_up_loss.text = "-";
            vtm_down_loss.text = "-";
            total_delay.text = "-";
            total_loss.text = "-";
            control_delay.text = "-";
            vtm_speed.text = "-";

             wifi_up_bw.color = WhiteColor;
             wifi_down_bw.color = WhiteColor;
             vtm_up_bw.color = WhiteColor;
             vtm_down_bw.color = WhiteColor;
            
            wifi_up_loss.color = WhiteColor;
            wifi_down_loss.color = WhiteColor;
            vtm_up_loss.color = WhiteColor;
            vtm_down_loss.color = WhiteColor;
            total_loss.color = WhiteColor;
            total_delay.color = WhiteColor;
            control_delay.color = WhiteColor;
        }
        
        // The speed field depends only on clientStatus being 1, independent of the connection
        // branch above. It therefore overwrites the "-" set there whenever the client status is 1.
        if (robot.m_data.clientStatus == 1)
        {    
            vtm_speed.text = robot.m_data.vtmData.current_speed_rate.ToString() ?? "";
            vtm_speed.color = CheckSpeed(robot.m_data.vtmData.current_speed_rate);
        }
        else
        {
            vtm_speed.text = "-";
            vtm_speed.color = WhiteColor;
        }
    
    }
    /// <summary>
    /// Ids below 100 map to "R" plus the id, and 100 or more map to "B" plus (id - 100). For
    /// example, 7 gives "R7" and 103 gives "B3". The id 0 case returns the same "R0" the second
    /// branch would.
    /// </summary>
    private string GetRobotName(int _id)
    {
        if (_id == 0)
            return "R0";
        else if (_id < 100)
            return "R" + _id.ToString();
        else
            return "B" + (_id - 100).ToString();
    }
    /// <summary>
    /// Loss bands: 0–1 is white, 2–5 is yellow and 6 or more is red. For example, a loss of 3
    /// returns YellowColor.
    /// </summary>
    public Color CheckLoss(ushort _loss)
    {
        if(_loss <= 1)
        {
            return WhiteColor;
        }else if(_loss >1 && _loss <= 5)
        {
            return YellowColor;
        }
        else
        {
            return RedColor;
        }
    }

    /// <summary>
    /// Delay bands: up to 50 is white, 51–100 is yellow and anything above 100 is red. For example,
    /// 75 gives yellow and 101 gives red.
    /// </summary>
    public Color CheckDelay(ushort _delay)
    {
        if (_delay <= 50)
        {
            return WhiteColor;
        }
        else if (_delay > 50 && _delay <= 100)
        {
            return YellowColor;
        }
        else
        {
            return RedColor;
        }
    }
    /// <summary>
    /// Speed is coloured inversely to loss: below 2 is red, 2–9 is yellow and 10 or more is white.
    /// For example, 9 gives yellow.
    /// </summary>
    public Color CheckSpeed(int _speed)
    {
        if (_speed < 2)
        {
            return RedColor;
        }
        else if (_speed < 10 && _speed >= 2)
        {
            return YellowColor;
        }
        else 
        {
            return WhiteColor;
        }
    }
    /// <summary>
    /// Only 65535, the largest ushort, is replaced with "N/A". Every other value, including 0, is
    /// printed as its number.
    /// </summary>
    public string CheckNA(ushort _value)
    {
        if(_value == 65535)
        {
            return "N/A";
        }
        else
        {
            return _value.ToString()??"";
        }
    }

    /// <summary>
    /// Three reserved top values get labels: 65535 "N/A", 65534 "None" and 65533 "ERR". The checks
    /// run in that order, and any other value is printed as a number.
    /// </summary>
    public string CheckContrlDelay(ushort _value)
    {
        if (_value == 65535)
        {
            return "N/A";
        }
        if (_value == 65534)
        {
            return "None";
        }
        if (_value == 65533)
        {
            return "ERR";
        }
        return _value.ToString() ?? "";
    }
}
