/*
 * Shows, for each of five subprocess kinds, which client-linked robots have restarted it at least
 * once. Start looks up five child labels and a clear button; Update then rebuilds every label from
 * the users' restart counters on each frame. The clear button only sends a GM order string and
 * never edits the labels itself, so they change only when the counters change.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ClientSubprogress : MonoBehaviour
{
    TextMeshProUGUI videorecord;
    TextMeshProUGUI marker;
    TextMeshProUGUI daemon;
    TextMeshProUGUI rc;
    TextMeshProUGUI ry;
    Button clear;
    // Start is called before the first frame update
    void Start()
    {
        videorecord = transform.Find("videorecord").GetComponent<TextMeshProUGUI>();
        marker = transform.Find("marker").GetComponent<TextMeshProUGUI>();
        daemon = transform.Find("daemon").GetComponent<TextMeshProUGUI>();
        rc = transform.Find("rc").GetComponent<TextMeshProUGUI>();
        ry = transform.Find("ry").GetComponent<TextMeshProUGUI>();

        // Start must have filled all five label fields before Update writes to them; Unity runs
        // Start before the first Update.
        clear = transform.Find("ClearRecord").GetComponent<Button>();
        clear.onClick.AddListener(OnClearRecord);
    }

    void OnClearRecord()
    {
        Utility.JudgeSendGMOrder("-cls_ex");
    }

    private void Update()
    {
        string videorecord_txt = "";
        string marker_txt = "";
        string daemon_txt = "";
        string rc_txt = "";
        string ry_txt = "";

        // Every label starts empty on each frame, so a robot drops out of a label as soon as its
        // counter returns to zero.
        List<int> IDlist = App.Instance.RobotWithClientIDList;
        foreach (int id in IDlist)
        {
            User currentuser = App.Instance.FindUser_ByUID((ulong)id);
            videorecord_txt += (currentuser.m_data.subprogressData.videorecord_restart_count > 0 ? GetRobotAbbreviation(id) : "");
            marker_txt += (currentuser.m_data.subprogressData.marker_restart_count > 0 ? GetRobotAbbreviation(id) : "");
            daemon_txt += (currentuser.m_data.subprogressData.daemon_restart_count > 0 ? GetRobotAbbreviation(id) : "");
            rc_txt += (currentuser.m_data.subprogressData.rc_restart_count > 0 ? GetRobotAbbreviation(id) : "");
            // The ry label is filled from yc_restart_count.
            ry_txt += (currentuser.m_data.subprogressData.yc_restart_count > 0 ? GetRobotAbbreviation(id) : "");
        }
        videorecord.text = videorecord_txt;
        marker.text = marker_txt;
        daemon.text = daemon_txt;
        rc.text = rc_txt;
        ry.text = ry_txt;
    }

    /// <summary>
    /// Builds a short tag with a trailing space so that tags can be joined directly: 5 gives "R5 ",
    /// 103 gives "B3 ", and an ID outside 1–11 or 101–111, such as 50, gives "" and so is left out
    /// of the labels.
    /// </summary>
    public string GetRobotAbbreviation(int robotid)
    {
        if (robotid <= 11 && robotid >= 1)
        {
            return "R" + robotid.ToString() + " ";
        }
        else if (robotid <= 111 && robotid >= 101)
        {
            return "B" + (robotid - 100).ToString() + " ";
        }
        else
        {
            return "";
        }
    }

}
