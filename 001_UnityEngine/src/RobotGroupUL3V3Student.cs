/*
 * Builds one student-style robot item under this transform for each robot in
 * App.Instance.RobotWithClientIDList whose team matches the team ID read from PrefabInitProperty.
 * Only team 0 changes the grid's child alignment, to upper left.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RobotGroupUL3V3Student : MonoBehaviour
{
  private int teamId;
  private List<GameObject> Robot = new ();

  private void Start()
  {
    // The team ID is read before the items are built because InitRobotItem filters on it.
    this.teamId = this.GetComponent<PrefabInitProperty>().teamID;
    this.InitRobotItem();
    if (this.teamId != 0)
      return;
    this.GetComponent<GridLayoutGroup>().childAlignment = TextAnchor.UpperLeft;
  }

  private void Update()
  {
  }

  private void InitRobotItem()
  {
    foreach (int robotWithClientId in App.Instance.RobotWithClientIDList)
    {
      if (Utility.GetTeamByRobotId(robotWithClientId) == this.teamId)
        this.LoadRobotItem(robotWithClientId);
    }
  }

  private void LoadRobotItem(int robotId)
  {
    GameObject robotItem = Utility.LoadAssetSync("ServerUI/RobotItem", this.transform);
    this.Robot.Add(robotItem);
    // Removes the prefab's RobotItem component, so the RobotItemStudent added next is the one
    // initialised with team and robot ID and set to check RFID errors.
    Object.Destroy(robotItem.GetComponent<RobotItem>());
    int teamByRobotId = Utility.GetTeamByRobotId(robotId);
    robotItem.AddComponent<RobotItemStudent>();
    robotItem.GetComponent<RobotItemStudent>().Init(teamByRobotId, robotId);
    robotItem.GetComponent<RobotItemStudent>().checkRfidError = true;
  }
}
