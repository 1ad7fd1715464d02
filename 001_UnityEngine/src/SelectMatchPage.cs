/*
 * Builds the match selection screen and, on confirmation, writes the chosen match setup into the
 * App singleton. On Start it finds the enter button and the dropdowns under this object, fills the
 * game dropdown from a comma-separated config file in StreamingAssets, and preselects the option
 * that matches the game type saved in PlayerPrefs. Three modes are saved under a different string
 * from their dropdown label, so SavedGameTypeToOption maps the saved value back before the lookup.
 * Clicking the button maps the selected label to a game type, version, type string and three robot
 * ID lists, saves the type string, sets the default client identity and moves the app to the Room
 * state.
 */
using Newtonsoft.Json;
using System.IO;
using System.Collections.Generic;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// 赛事选择页面
/// </summary>
public class SelectMatchPage : MonoBehaviour
{
    Button btnEnterRoom;
    TMP_Dropdown game_dp, match_dp, role_dp;
    /// <summary>
    /// Holds the game options in the same order as game_dp's options, so the dropdown's value can
    /// index it directly in OnBtnEnterRoom.
    /// </summary>
    List<string> gameTypeList;

    void Start()
    {
        // Created before LoadGameTypeConfig runs, because that method appends to it.
        gameTypeList = new List<string>();
        btnEnterRoom = gameObject.transform.Find("EnterRoom").GetComponent<Button>();
        btnEnterRoom.onClick.AddListener(OnBtnEnterRoom);
        game_dp = gameObject.transform.Find("GameSelect/Game").GetComponent<TMP_Dropdown>();
        match_dp = gameObject.transform.Find("GameSelect/Match").GetComponent<TMP_Dropdown>();
        role_dp = gameObject.transform.Find("GameSelect/Role").GetComponent<TMP_Dropdown>();
        // Must run after game_dp is found, since it clears and refills that dropdown.
        LoadGameTypeConfig();
        // 初始化游戏类型
        string gameType = PlayerPrefs.GetString("GameType","");
        // IndexOf returns -1 when the mapped saved value is not one of the loaded options, for
        // example when nothing has been saved yet.
        int idx = gameTypeList.IndexOf(SavedGameTypeToOption(gameType));
        // Selects the option without raising the dropdown's onValueChanged listeners.
        game_dp.SetValueWithoutNotify(idx);
    }

    /// <summary>
    /// Maps a saved type string back to its dropdown label, for example "RMUCCheckin" becomes
    /// "RMUC检录". Any other value is returned unchanged, because those modes are saved under the
    /// same text as their label.
    /// </summary>
    private static string SavedGameTypeToOption(string saved)
    {
        switch (saved)
        {
            case "RMUC_TORBERO": return "RMUC交流赛";
            case "RMUCCheckin": return "RMUC检录";
            case "MELMETORCheckin": return "RMUL检录";
            default: return saved;
        }
    }

    /// <summary>
    /// Throws if the config file is missing, which stops Start before the saved selection is
    /// applied.
    /// </summary>
    void LoadGameTypeConfig()
    {
        Debuger.Log(DebugLogEnum.COMMON, "LoadGameTypeConfig");
        string filePath = Path.Combine(Application.streamingAssetsPath, "Config/GameType.txt");
        if (!File.Exists(filePath))
        {
            throw new System.Exception("GameTypeConfig does not exist");
        }
        string content = File.ReadAllText(filePath);
        Debuger.Log(DebugLogEnum.COMMON, string.Format("比赛可选类型: {0}", content));
        // Strips trailing NUL characters so they do not end up in the last option's text.
        content = content.TrimEnd('\0');
        // None keeps empty entries, so "RMUC,,MELMETOR3V3" yields three options with an empty one
        // in the middle. Entries are not trimmed of spaces or line breaks, so they must match the
        // switch labels in OnBtnEnterRoom exactly.
        string[] gamTypes = content.Split(new char[] { ',' }, System.StringSplitOptions.None);
        // Removes any options set up in the scene, so the dropdown holds only the config entries
        // in gameTypeList order.
        game_dp.ClearOptions();
        for (int i = 0; i < gamTypes.Length; i++)
        {
            gameTypeList.Add(gamTypes[i]);
        }
        game_dp.AddOptions(gameTypeList);
    }

    void OnBtnEnterRoom()
    {

        // The switch matches on the displayed label, not on the saved string. Any label without a
        // case falls through to default, which sets up the same RMUC configuration as the "RMUC"
        // case.
        switch (gameTypeList[game_dp.value])
        {
            case "RMUC":
                App.Instance.GameType = GameTypeEnum.RMUC;
                App.Instance.GameTypeVersion = GameTypeVersionEnum.CompetitionVersion;
                App.Instance.GameTypeStr = "RMUC";
                PlayerPrefs.SetString("GameType", "RMUC");
                // RobotWithBaseIDList adds ids 10, 11, 110 and 111 to RobotIDList, and
                // RobotWithClientIDList drops 8, 9, 108 and 109 from it. In each list, every id
                // below 100 has a partner 100 higher.
                App.Instance.RobotWithBaseIDList = new List<int> { 1, 2, 3, 4, 6, 7, 8, 9, 10, 11, 101, 102, 103, 104, 106, 107, 108, 109, 110, 111 };
                App.Instance.RobotIDList = new List<int> { 1, 2, 3, 4, 6, 7, 8, 9, 101, 102, 103, 104, 106, 107, 108, 109 };
                App.Instance.RobotWithClientIDList = new List<int> { 1, 2, 3, 4, 6, 7, 101, 102, 103, 104, 106, 107 };
                break;
            case "RMUCStudent":
                App.Instance.GameType = GameTypeEnum.RMUCSTUDENT;
                App.Instance.GameTypeVersion = GameTypeVersionEnum.CompetitionVersion;
                App.Instance.GameTypeStr = "RMUCStudent";
                PlayerPrefs.SetString("GameType", "RMUCStudent");
                App.Instance.RobotWithBaseIDList = new List<int> { 1, 2, 3, 4, 6, 7, 8, 9, 10, 11, 101, 102, 103, 104, 106, 107, 108, 109, 110, 111 };
                App.Instance.RobotIDList = new List<int> { 1, 2, 3, 4, 6, 7, 8, 9, 101, 102, 103, 104, 106, 107, 108, 109 };
                App.Instance.RobotWithClientIDList = new List<int> { 1, 2, 3, 4, 6, 7, 101, 102, 103, 104, 106, 107 };
                break;
            // The 3v3 modes use the same six ids in all three lists.
            case "MELMETOR3V3":
                App.Instance.GameType = GameTypeEnum.MELMETOR3V3;
                App.Instance.GameTypeVersion = GameTypeVersionEnum.CompetitionVersion;
                App.Instance.GameTypeStr = "MELMETOR3V3";
                PlayerPrefs.SetString("GameType", "MELMETOR3V3");
                App.Instance.RobotWithBaseIDList = new List<int> { 1, 3, 7, 101, 103, 107 };
                App.Instance.RobotIDList = new List<int> { 1, 3, 7, 101, 103, 107 };
                App.Instance.RobotWithClientIDList = new List<int> { 1, 3, 7, 101, 103, 107 };
                break;
            // The 1v1 modes use only ids 3 and 103 in every list.
            case "MELMETOR1V1":
                App.Instance.GameType = GameTypeEnum.MELMETOR1V1;
                App.Instance.GameTypeVersion = GameTypeVersionEnum.CompetitionVersion;
                App.Instance.GameTypeStr = "MELMETOR1V1";
                PlayerPrefs.SetString("GameType", "MELMETOR1V1");
                App.Instance.RobotWithBaseIDList = new List<int> { 3, 103 };
                App.Instance.RobotIDList = new List<int> { 3, 103 };
                App.Instance.RobotWithClientIDList = new List<int> { 3, 103 };
                break;
            // The SAPPER modes use the single id 2 in every list.
            case "MELMETOR1V1SAPPER":
                App.Instance.GameType = GameTypeEnum.MELMETOR1V1SAPPER;
                App.Instance.GameTypeVersion = GameTypeVersionEnum.CompetitionVersion;
                App.Instance.GameTypeStr = "MELMETOR1V1SAPPER";
                PlayerPrefs.SetString("GameType", "MELMETOR1V1SAPPER");
                App.Instance.RobotWithBaseIDList = new List<int> { 2 };
                App.Instance.RobotIDList = new List<int> { 2 };
                App.Instance.RobotWithClientIDList = new List<int> { 2 };
                break;
            case "MELMETOR3V3Student":
                App.Instance.GameType = GameTypeEnum.MELMETOR3V3STUDENT;
                App.Instance.GameTypeVersion = GameTypeVersionEnum.CompetitionVersion;
                App.Instance.GameTypeStr = "MELMETOR3V3Student";
                PlayerPrefs.SetString("GameType", "MELMETOR3V3Student");
                App.Instance.RobotWithBaseIDList = new List<int> { 1, 3, 7, 101, 103, 107 };
                App.Instance.RobotIDList = new List<int> { 1, 3, 7, 101, 103, 107 };
                App.Instance.RobotWithClientIDList = new List<int> { 1, 3, 7, 101, 103, 107 };
                break;
            case "MELMETOR1V1Student":
                App.Instance.GameType = GameTypeEnum.MELMETOR1V1STUDENT;
                App.Instance.GameTypeVersion = GameTypeVersionEnum.CompetitionVersion;
                App.Instance.GameTypeStr = "MELMETOR1V1Student";
                PlayerPrefs.SetString("GameType", "MELMETOR1V1Student");
                App.Instance.RobotWithBaseIDList = new List<int> { 3, 103 };
                App.Instance.RobotIDList = new List<int> { 3, 103 };
                App.Instance.RobotWithClientIDList = new List<int> { 3, 103 };
                break;
            case "MELMETOR1V1SAPPERStudent":
                App.Instance.GameType = GameTypeEnum.MELMETOR1V1SAPPERSTUDENT;
                App.Instance.GameTypeVersion = GameTypeVersionEnum.CompetitionVersion;
                App.Instance.GameTypeStr = "MELMETOR1V1SAPPERStudent";
                PlayerPrefs.SetString("GameType", "MELMETOR1V1SAPPERStudent");
                App.Instance.RobotWithBaseIDList = new List<int> { 2 };
                App.Instance.RobotIDList = new List<int> { 2 };
                App.Instance.RobotWithClientIDList = new List<int> { 2 };
                break;
            // This label is saved as "RMUC_TORBERO" rather than as its own text, and
            // SavedGameTypeToOption maps it back on the next Start.
            case "RMUC交流赛":
                App.Instance.GameType = GameTypeEnum.RMUCJLS;
                App.Instance.GameTypeVersion = GameTypeVersionEnum.CompetitionVersion;
                App.Instance.GameTypeStr = "RMUC_TORBERO";
                PlayerPrefs.SetString("GameType", "RMUC_TORBERO");
                App.Instance.RobotWithBaseIDList = new List<int> { 1, 2, 3, 4, 6, 7, 8, 9, 10, 11, 101, 102, 103, 104, 106, 107, 108, 109, 110, 111 };
                App.Instance.RobotIDList = new List<int> { 1, 2, 3, 4, 6, 7, 8, 9, 101, 102, 103, 104, 106, 107, 108, 109 };
                App.Instance.RobotWithClientIDList = new List<int> { 1, 2, 3, 4, 6, 7, 101, 102, 103, 104, 106, 107 };
                break;
            // The two check-in modes use CheckVersion, while every other case uses
            // CompetitionVersion.
            case "RMUC检录":
                App.Instance.GameType = GameTypeEnum.RMUCCHECKIN;
                App.Instance.GameTypeVersion = GameTypeVersionEnum.CheckVersion;
                App.Instance.GameTypeStr = "RMUCCheckin";
                PlayerPrefs.SetString("GameType", "RMUCCheckin");
                App.Instance.RobotWithBaseIDList = new List<int> { 1, 2, 3, 4, 6, 7, 8, 9, 10, 11, 101, 102, 103, 104, 106, 107, 108, 109, 110, 111 };
                App.Instance.RobotIDList = new List<int> { 1, 2, 3, 4, 6, 7, 8, 9, 101, 102, 103, 104, 106, 107, 108, 109 };
                App.Instance.RobotWithClientIDList = new List<int> { 1, 2, 3, 4, 6, 7, 101, 102, 103, 104, 106, 107 };
                break;
            // This mode uses eight ids in all three lists, including ids 2 and 102, which the 3v3
            // modes leave out.
            case "RMUL检录":
                App.Instance.GameType = GameTypeEnum.RMULCHECKIN;
                App.Instance.GameTypeVersion = GameTypeVersionEnum.CheckVersion;
                App.Instance.GameTypeStr = "MELMETORCheckin";
                PlayerPrefs.SetString("GameType", "MELMETORCheckin");
                App.Instance.RobotWithBaseIDList = new List<int> { 1, 2, 3, 7, 101, 102, 103, 107 };
                App.Instance.RobotIDList = new List<int> { 1, 2, 3, 7, 101, 102, 103, 107 };
                App.Instance.RobotWithClientIDList = new List<int> { 1, 2, 3, 7, 101, 102, 103, 107 };
                break;
            default:
                App.Instance.GameType = GameTypeEnum.RMUC;
                App.Instance.GameTypeVersion = GameTypeVersionEnum.CompetitionVersion;
                App.Instance.GameTypeStr = "RMUC";
                PlayerPrefs.SetString("GameType", "RMUC");
                App.Instance.RobotWithBaseIDList = new List<int> { 1, 2, 3, 4, 6, 7, 8, 9, 10, 11, 101, 102, 103, 104, 106, 107, 108, 109, 110, 111 };
                App.Instance.RobotIDList = new List<int> { 1, 2, 3, 4, 6, 7, 8, 9, 101, 102, 103, 104, 106, 107, 108, 109 };
                App.Instance.RobotWithClientIDList = new List<int> { 1, 2, 3, 4, 6, 7, 101, 102, 103, 104, 106, 107 };
                break;
        }
        // Every mode gets the same client identity: ServeruiID as the client id, plus the fixed
        // tid and team below.
        App.Instance.ClientId = App.Instance.ServeruiID;
        App.Instance.ClientTid = 10006; // 默认尾magic随便写一个
        App.Instance.ClientTeamId = 2; // 默认是红方
        // The state change comes last, after all the App fields above have been written.
        App.Instance.SetState(eAppState.Room);
    }

    void Update()
    {

    }
}
