/*
 * Creates a single RobotItem card, robot 2, and only for the red team, so a blue group stays
 * empty. RFID error checking is off. Red groups align the grid upper right.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RobotGroupUL1V1SAPPER : MonoBehaviour
{
    private List<GameObject> Robot = new List<GameObject>();
    private int teamId;

    void Start()
    {
        teamId = GetComponent<PrefabInitProperty>().teamID;
        InitRedRobotItem();
        if(teamId == (int)UserIDConvertor.Team.RED)
        {
            GetComponent<GridLayoutGroup>().childAlignment = TextAnchor.UpperRight;
        }
    }

    void Update()
    {
        
    }
    /// <summary>
    /// Only the red branch exists, so every other team adds no card.
    /// </summary>
    private void InitRedRobotItem()
    {
        if(teamId == (int)UserIDConvertor.Team.RED)
        {
            LoadRobotItem(2);
        }
    }
    /// <summary>
    /// Uses the prefab's own RobotItem and passes the team derived from robot 2.
    /// </summary>
    private void LoadRobotItem(int robotId)
    {
        var RobotItemPrefab = (GameObject)Utility.LoadAssetSync("ServerUI/RobotItem", transform);
        Robot.Add(RobotItemPrefab);
        int teamide = Utility.GetTeamByRobotId(robotId);
        RobotItemPrefab.GetComponent<RobotItem>().Init(teamide, robotId);
        RobotItemPrefab.GetComponent<RobotItem>().checkRfidError = false;
    }
}
