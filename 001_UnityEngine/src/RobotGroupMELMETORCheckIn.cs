/*
 * At Start, builds one robot card for each listed robot whose team matches this object's team.
 * Each card's RobotItem component is replaced with a RobotItemStudent, and RFID error checking is
 * turned on. The team comes from PrefabInitProperty. Red groups align their grid to the upper
 * left; other teams keep the prefab's alignment.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RobotGroupMELMETORCheckIn : MonoBehaviour
{
    /// <summary>
    /// Holds every card created, in load order. Entries are only ever added.
    /// </summary>
    private List<GameObject> Robot = new List<GameObject>();
    private int teamId;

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
    }
    /// <summary>
    /// Unity's Destroy is deferred to the end of the frame, so the old RobotItem still exists while
    /// the RobotItemStudent is added and initialized. checkRfidError is set after Init has run.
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
