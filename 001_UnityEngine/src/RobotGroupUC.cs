/*
 * Builds one team's robot column. Start reads the team from PrefabInitProperty and, for each robot
 * in App.Instance.RobotWithClientIDList on that team, loads a RobotItem prefab with this transform
 * as parent. It initialises each item with RFID error checking off, then adds one Launch and one
 * Radar entry.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RobotGroupUC : MonoBehaviour
{
    private List<GameObject> Robot = new List<GameObject>();
    private int teamId;
    private int launchId;
    private int radarId;
    // Start is called before the first frame update
    void Start()
    {
        teamId = GetComponent<PrefabInitProperty>().teamID;
        InitRobotItem();
        if (teamId == 0)
        {
            // Only team 0 changes alignment; other teams keep the layout's own setting.
            GetComponent<GridLayoutGroup>().childAlignment = TextAnchor.UpperLeft;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// 初始化机器人
    /// </summary>
    private void InitRobotItem()
    {
        foreach (int RobotID in App.Instance.RobotWithClientIDList)
        {
            if (Utility.GetTeamByRobotId(RobotID) == teamId)
                LoadRobotItem(RobotID);
        }

        // Launch and radar ids are fixed per team; a team other than 0 or 1 leaves both at 0.
        if (teamId == 0)
        {
            launchId = 8;
            radarId = 9;
        }
        else if (teamId == 1)
        {
            launchId = 108;
            radarId = 109;
        }
        //飞镖
        GameObject launch = Utility.LoadAssetSync("ServerUI/Launch", this.transform);
        launch.transform.Find("Launch").GetComponent<Launch>().Init(teamId, launchId);
        //雷达
        GameObject radar = Utility.LoadAssetSync("ServerUI/Radar", this.transform);
        radar.transform.Find("Radar").GetComponent<Radar>().Init(teamId, radarId);
    }

    /// <summary>
    /// 加载机器人
    /// </summary>
    /// <param name="robotId"></param>
    private void LoadRobotItem(int robotId)
    {
        //加载预设体
        GameObject robotItem = Utility.LoadAssetSync("ServerUI/RobotItem", this.transform);
        //装载
        Robot.Add(robotItem);
        //设置颜色
        int teamId = Utility.GetTeamByRobotId(robotId);
        robotItem.GetComponent<RobotItem>().Init(teamId, robotId);
        robotItem.GetComponent<RobotItem>().checkRfidError = false;
    }
}
