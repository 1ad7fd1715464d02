/*
 * Maps a team name to teamID: "Red" gives 0, "Blue" gives 1, and any other string, including null,
 * falls back to 0.
 */
using UnityEngine;

public class PrefabInitProperty : MonoBehaviour
{
    [HideInInspector]
    public int teamID;
    public void Init(string team)
    {
        switch (team)
        {
            case "Red":
                teamID = 0;
                break;
            case "Blue":
                teamID = 1;
                break;
            default:
                teamID = 0;
                break;
        }
    }
}
