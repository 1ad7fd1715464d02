/*
 * Shows one team's school logo and a "school - team" caption, choosing the red side when the
 * teamID from PrefabInitProperty is 0 and the blue side otherwise. Start reads teamId before
 * InitGameObject sets the default logo and caption, then registers OnUpateTeamLogo for event 8.
 * About every 0.1 s the caption is reset to the built-in defaults while offline, or rebuilt by
 * GetSchoolName while online. The logo changes only through the event handler or the offline
 * reset.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SchoolTeam : MonoBehaviour {
    private Image SchoolLogo;
    private TMP_Text SchoolName;

    private int teamId;
    private float updateTimeSpan = 0.0f;

    void Start() {
        Init();
        InitGameObject();

        App.Instance.ServerUIAddEvent(8, new Action<UpateTeamLogoEvent>(OnUpateTeamLogo), false);
    }

    void OnDestroy() {

        // Unregisters from event 8, paired with the registration in Start.
        App.Instance.RemoveEvent(8, new Action<UpateTeamLogoEvent>(OnUpateTeamLogo));
    }

    void Update() {
        updateTimeSpan += Time.deltaTime;
        if (updateTimeSpan >= 0.100f) {
            DoUpdate();
        }
    }

    public void Init() {
        teamId = GetComponent<PrefabInitProperty>().teamID;
    }

    void InitGameObject() {
        SchoolLogo = transform.Find("SchoolBg/SchoolLogo").GetComponent<Image>();
        SchoolName = transform.Find("SchoolName").GetComponent<TMP_Text>();

        SchoolLogo.sprite = teamId == 0 ? SpriteManager.Get("red") : SpriteManager.Get("blue");
        // The default caption reads the same as GetSchoolName's fallback labels joined with " - ".
        SchoolName.text = teamId == 0 ? "红队校名 - 红队队名" : "蓝队校名 - 蓝队队名";

        GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
    }

    void DoUpdate() {
        updateTimeSpan = 0.0f;
        if (App.Instance.app_login_time <= 0) {
            UpdateOffline();
            return;
        }
        UpdateOnline();
    }

    void UpdateOffline() {
        if (teamId == 0) {
            SchoolLogo.sprite = SpriteManager.Get("red");
            SchoolName.text = "红队校名 - 红队队名";
        } else {
            SchoolLogo.sprite = SpriteManager.Get("blue");
            SchoolName.text = "蓝队校名 - 蓝队队名";
        }
    }

    void UpdateOnline() {
        UpdateTeamInfo();
    }

    void UpdateTeamInfo() {
        SchoolName.text = GetSchoolName(teamId);
    }

    /// <summary>
    /// Uses the side's school icon held by App.Instance when it is set, and the bundled "red" or
    /// "blue" sprite when it is null.
    /// </summary>
    void OnUpateTeamLogo(UpateTeamLogoEvent ev) {
        if (teamId == 0) {
            if (App.Instance.redSchoolIcon != null) {
                SchoolLogo.sprite = App.Instance.redSchoolIcon;
            } else {
                SchoolLogo.sprite = SpriteManager.Get("red");
            }
        } else {
            if (App.Instance.blueSchoolIcon != null) {
                SchoolLogo.sprite = App.Instance.blueSchoolIcon;
            } else {
                SchoolLogo.sprite = SpriteManager.Get("blue");
            }
        }
    }

    public string GetSchoolName(int teamid) {
        string teamName;
        string collegeName;

        // Matches any single CJK unified ideograph. One such character anywhere in a name lowers
        // that name's length limit from 18 to 11.
        var regex = new System.Text.RegularExpressions.Regex("[\\u4e00-\\u9fa5]");
        if (teamid == 0) {
            collegeName = Utility.TrimString(App.Instance.Team[teamid].college_name);
            teamName = Utility.TrimString(App.Instance.Team[teamid].team_name);

            // A null or empty result from TrimString falls back to the default label for the side.
            collegeName = string.IsNullOrEmpty(collegeName) ? "红队校名" : collegeName;
            teamName = string.IsNullOrEmpty(teamName) ? "红队队名" : teamName;

            // A name longer than the limit keeps its first limit−1 characters and gets ".."
            // appended. For example, a 20-letter Latin name becomes 17 letters plus "..", and a
            // 13-character Chinese name becomes 10 plus "..". A name of exactly the limit is kept
            // whole.
            var length_limit = regex.IsMatch(collegeName) ? 11 : 18;
            if (collegeName.Length > length_limit) {
                collegeName = string.Format("{0}..", collegeName.Substring(0, length_limit - 1));
            }

            length_limit = regex.IsMatch(teamName) ? 11 : 18;
            if (teamName.Length > length_limit) {
                teamName = string.Format("{0}..", teamName.Substring(0, length_limit - 1));
            }
        } else {
            collegeName = Utility.TrimString(App.Instance.Team[teamid].college_name);
            teamName = Utility.TrimString(App.Instance.Team[teamid].team_name);

            collegeName = string.IsNullOrEmpty(collegeName) ? "蓝队校名" : collegeName;
            teamName = string.IsNullOrEmpty(teamName) ? "蓝队队名" : teamName;

            var length_limit = regex.IsMatch(collegeName) ? 11 : 18;
            if (collegeName.Length > length_limit) {
                collegeName = string.Format("{0}..", collegeName.Substring(0, length_limit - 1));
            }

            length_limit = regex.IsMatch(teamName) ? 11 : 18;
            if (teamName.Length > length_limit) {
                teamName = string.Format("{0}..", teamName.Substring(0, length_limit - 1));
            }
        }
        // Each part is trimmed and shortened on its own before the two are joined.
        return string.Format("{0} - {1}", collegeName, teamName);
    }
}
