/*
 * Builds the student card view for one team. At Start it creates a RobotItemStudent card for each
 * listed robot of this team. It then adds a Launch prefab and a Radar prefab under the same
 * transform. The ids for those two are fixed by team: 8 and 9 for red, 108 and 109 for blue. Red
 * groups align the grid upper left.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RobotGroupUCStudent : MonoBehaviour
{
    private List<GameObject> Robot = new List<GameObject>();
    /// <summary>
    /// launchId and radarId stay 0 when the team is neither red nor blue, and Launch and Radar are
    /// then initialized with 0.
    /// </summary>
    private int teamId, launchId, radarId;

    void Start()
    {
        teamId = GetComponent<PrefabInitProperty>().teamID;
        InitRobotItem();
        if (teamId == (int)UserIDConvertor.Team.RED)
        {
            GetComponent<GridLayoutGroup>().childAlignment = TextAnchor.UpperLeft;
        }
    }

    void Update()
    {

    }
    private void InitRobotItem()
    { 
        foreach (var id in App.Instance.RobotWithClientIDList)
        {
            if (Utility.GetTeamByRobotId(id) == teamId)
            {
                LoadRobotItem(id);
            }
        }
        if (teamId == (int)UserIDConvertor.Team.RED)
        {
            launchId = 8;
            radarId = 9;
        }
        else if (teamId == (int)UserIDConvertor.Team.BLUE)
        {
            launchId = 108;
            radarId = 109;
        }
        // Init is called on the child named Launch inside the loaded prefab, not on the prefab
        // root. The Radar load below follows the same pattern.
        var LaunchPrefab = (GameObject)Utility.LoadAssetSync("ServerUI/Launch", transform);
        LaunchPrefab.transform.Find("Launch").GetComponent<Launch>().Init(teamId, launchId);

        var RadarPrefab = (GameObject)Utility.LoadAssetSync("ServerUI/Radar", transform);
        RadarPrefab.transform.Find("Radar").GetComponent<Radar>().Init(teamId, radarId);
    }
    /// <summary>
    /// The old RobotItem is destroyed only at the end of the frame, so it briefly coexists with the
    /// new RobotItemStudent. RFID error checking is switched on after Init.
    /// </summary>
    private void LoadRobotItem(int robotId)
    {
        var RobotItemPrefab = (GameObject)Utility.LoadAssetSync("ServerUI/RobotItem", transform);
        Robot.Add(RobotItemPrefab);
        UnityEngine.Object.Destroy(RobotItemPrefab.GetComponent<RobotItem>());
        int teamide = Utility.GetTeamByRobotId(robotId);
        RobotItemPrefab.AddComponent<RobotItemStudent>();
        RobotItemPrefab.GetComponent<RobotItemStudent>().Init(teamide, robotId);
        RobotItemPrefab.GetComponent<RobotItemStudent>().checkRfidError = true;
    }
}
