using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class TeamInfoPanel : MonoBehaviour
{
    private int teamId;              //队伍ID

    // Start is called before the first frame update
    void Start()
    {
        Init();
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// @Brief：初始化
    /// @Date:2022.04.21 9:15
    /// </summary>
    public void Init()
    {
        teamId = this.GetComponent<PrefabInitProperty>().teamID;
        if (teamId == 0)
        {
            this.GetComponent<RectTransform>().anchoredPosition = new Vector2(342, -67);
        }
        else
        {
            this.GetComponent<RectTransform>().anchoredPosition = new Vector2(1268, -67);
        }
    }
}
