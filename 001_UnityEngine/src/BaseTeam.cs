/*
 * Draws one team's base and outpost health bars, base shield, and coin and damage totals. It picks
 * the red or blue side from the teamID in PrefabInitProperty: 0 selects the red sprites and the
 * user records 10 and 11, and any other value selects the blue sprites and 110 and 111. Start must
 * run Init before InitGameObject, because the sprite choices there read teamId. About every 0.1 s
 * DoUpdate picks offline or online drawing. Online, UpdateDate first copies the values into
 * fields, and UpdateBase, UpdateOutpost and UpdateTeamInfo then draw from those fields.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class BaseTeam : MonoBehaviour {
    private GameObject TeamInfo;

    private Image BaseIcon;
    private Image BaseBloodBG;
    private Image BaseBlood;
    private Image ShieldBlood;

    private Image OutpostIcon;
    private Image OutpostBlood;

    private Image Separator;

    private TMP_Text BaseBloodNum;
    private TMP_Text BaseInvincible;
    private TMP_Text OutpostBloodNum;

    private TMP_Text CoinNum;
    private TMP_Text DamageNum;

    private TMP_Text ShieldBloodNumber;

    private int teamId;

    /// <summary>
    /// UpdateDate writes only the red or the blue group of these fields, matching teamId, and the
    /// drawing methods read that same group, so the other group stays at zero.
    /// </summary>
    private float redBaseBlood;
    private float blueBaseBlood;

    private float redBaseBloodMax;
    private float blueBaseBloodMax;

    private float redOutpostBlood;
    private float blueOutpostBlood;

    private float redOutpostBloodMax;
    private float blueOutpostBloodMax;

    private float redShieldBlood;
    private float blueShieldBlood;

    /// <summary>
    /// Seconds since the last refresh. Only DoUpdate resets it to zero.
    /// </summary>
    private float updateTimeSpan = 0.0f;
    /// <summary>
    /// Shell status copied from baseRobotDevStatus. A value of 0 shows the plain base icon, and any
    /// other value shows the "Open" icon.
    /// </summary>
    private int curStatus = 0;

    void Start() {
        Init();
        InitGameObject();
    }

    void OnDestroy() { }

    void Update() {
        updateTimeSpan += Time.deltaTime;
        // The timer is reset to zero rather than reduced by 0.1, so time past the threshold on a
        // slow frame is dropped instead of carried into the next interval.
        if (updateTimeSpan >= 0.100f) {
            DoUpdate();
        }
    }

    public void Init() {
        teamId = GetComponent<PrefabInitProperty>().teamID;

        // Sets a fixed position of 72 units down from the anchor.
        GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -72);
    }

    void InitGameObject() {
        // All paths are relative to this object's children. Find returns null for a missing child,
        // so the prefab needs every one of these paths.
        TeamInfo = transform.Find("TeamInfo").gameObject;

        BaseIcon = transform.Find("BaseIcon").GetComponent<Image>();
        BaseBloodBG = transform.Find("BaseBloodBG").GetComponent<Image>();
        BaseBlood = transform.Find("BaseBloodBG/Blood").GetComponent<Image>();
        ShieldBlood = transform.Find("BaseBloodBG/Shield").GetComponent<Image>();

        OutpostIcon = transform.Find("OutpostIcon").GetComponent<Image>();
        OutpostBlood = transform.Find("OutpostBloodBG/Blood").GetComponent<Image>();

        BaseBloodNum = transform.Find("BaseBloodBG/BloodNumber").GetComponent<TMP_Text>();
        ShieldBloodNumber = transform.Find("BaseBloodBG/ShieldNumber").GetComponent<TMP_Text>();
        BaseInvincible = transform.Find("BaseBloodBG/BaseInvincible").GetComponent<TMP_Text>();
        OutpostBloodNum = transform.Find("OutpostBloodBG/BloodNumber").GetComponent<TMP_Text>();

        CoinNum = transform.Find("TeamInfo/Economy/EconomyNumber").GetComponent<TMP_Text>();
        DamageNum = transform.Find("TeamInfo/Damage/DamageNumber").GetComponent<TMP_Text>();

        Separator = transform.Find("BaseBloodBG/Blood/Separator").GetComponent<Image>();

        // Sets the starting sprites by side. UpdateOffline and UpdateBase later overwrite
        // BaseIcon.
        BaseIcon.sprite = teamId == 0 ? SpriteManager.Get("ServerUI_RedBase") : SpriteManager.Get("ServerUI_BlueBase");
        BaseBlood.sprite = teamId == 0 ? SpriteManager.Get("ServerUI_RedBlood") : SpriteManager.Get("ServerUI_BlueBlood");

        OutpostIcon.sprite = teamId == 0 ? SpriteManager.Get("ServerUI_RedOutpost") : SpriteManager.Get("ServerUI_BlueOutpost");
        OutpostBlood.sprite = teamId == 0 ? SpriteManager.Get("ServerUI_RedBlood") : SpriteManager.Get("ServerUI_BlueBlood");
    }

    void DoUpdate() {
        updateTimeSpan = 0.0f;
        // A login time of zero or below counts as offline.
        if (App.Instance.app_login_time <= 0) {
            UpdateOffline();
            return;
        }
        UpdateOnline();
    }

    void UpdateOffline() {
        TeamInfo.SetActive(false);
        BaseBloodBG.sprite = SpriteManager.Get("ServerUI_BloodBG");

        BaseInvincible.gameObject.SetActive(false);
        BaseBloodNum.gameObject.SetActive(true);
        // A width of 0 empties both bars while offline. The height stays at 20.
        BaseBlood.GetComponent<RectTransform>().sizeDelta = new Vector2(0.0f, 20);

        OutpostBlood.GetComponent<RectTransform>().sizeDelta = new Vector2(0.0f, 20);

        if (teamId == 0) {
            BaseIcon.sprite = SpriteManager.Get("ServerUI_RedBase");
            // Even offline, the text shows 0 over the maximum HP read from the base and outpost
            // user records, so those records are still looked up.
            BaseBloodNum.text = string.Format("0/{0}", App.Instance.FindUser_ByUID(10).GetVal(enumAttr.attr_Player_HPMax));
            OutpostBloodNum.text = string.Format("0/{0}", App.Instance.FindUser_ByUID(11).GetVal(enumAttr.attr_Player_HPMax));
        } else {
            BaseIcon.sprite = SpriteManager.Get("ServerUI_BlueBase");
            BaseBloodNum.text = string.Format("0/{0}", App.Instance.FindUser_ByUID(110).GetVal(enumAttr.attr_Player_HPMax));
            OutpostBloodNum.text = string.Format("0/{0}", App.Instance.FindUser_ByUID(111).GetVal(enumAttr.attr_Player_HPMax));
        }
    }

    void UpdateOnline() {
        TeamInfo.SetActive(true);
        UpdateDate();
        UpdateBase();
        UpdateOutpost();
        UpdateTeamInfo();
    }

    void UpdateDate() {
        if (teamId == 0) {
            // baseRobotDevStatus is indexed by teamId, so it needs an entry for each side's id.
            curStatus = App.Instance.baseRobotDevStatus[teamId].shell_status;
            redBaseBlood = App.Instance.FindUser_ByUID(10).GetVal(enumAttr.attr_Player_HP);
            redOutpostBlood = App.Instance.FindUser_ByUID(11).GetVal(enumAttr.attr_Player_HP);
            redBaseBloodMax = App.Instance.FindUser_ByUID(10).GetVal(enumAttr.attr_Player_HPMax);
            redOutpostBloodMax = App.Instance.FindUser_ByUID(11).GetVal(enumAttr.attr_Player_HPMax);
            redShieldBlood = App.Instance.baseShield.redShield;
        } else {
            curStatus = App.Instance.baseRobotDevStatus[teamId].shell_status;
            blueBaseBlood = App.Instance.FindUser_ByUID(110).GetVal(enumAttr.attr_Player_HP);
            blueOutpostBlood = App.Instance.FindUser_ByUID(111).GetVal(enumAttr.attr_Player_HP);
            blueBaseBloodMax = App.Instance.FindUser_ByUID(110).GetVal(enumAttr.attr_Player_HPMax);
            blueOutpostBloodMax = App.Instance.FindUser_ByUID(111).GetVal(enumAttr.attr_Player_HPMax);
            blueShieldBlood = App.Instance.baseShield.blueShield;
        }
    }

    /// <summary>
    /// The invincible and normal branches draw the same number and bar. They differ only in the
    /// background sprite and in whether the invincible label is shown.
    /// </summary>
    void UpdateBase() {
        if (teamId == 0) {
            if (Utility.CheckInvincibleBuffExist(10)) {
                BaseBloodBG.sprite = SpriteManager.Get("ServerUI_BaseInvincible");
                BaseInvincible.gameObject.SetActive(true);
                BaseBloodNum.gameObject.SetActive(true);
                BaseBloodNum.text = string.Format("{0}/{1}", redBaseBlood, redBaseBloodMax);
                if (redBaseBloodMax > 0.0f) {
                    // Worked example: 3000 HP out of 5000 gives a ratio of 0.6, so the bar is
                    // 223.2 wide out of 372. The clamp keeps overheal or negative HP between 0 and
                    // 372. If the maximum is 0 or below, the width from the previous refresh
                    // stays.
                    var ratio = redBaseBlood / redBaseBloodMax;
                    if (ratio > 1.0f) {
                        ratio = 1.0f;
                    }
                    if (ratio < 0.0f) {
                        ratio = 0.0f;
                    }
                    BaseBlood.GetComponent<RectTransform>().sizeDelta = new Vector2(ratio * 372, 20);
                }
            } else {
                BaseBloodBG.sprite = SpriteManager.Get("ServerUI_BloodBG");
                BaseInvincible.gameObject.SetActive(false);
                BaseBloodNum.gameObject.SetActive(true);
                BaseBloodNum.text = string.Format("{0}/{1}", redBaseBlood, redBaseBloodMax);
                if (redBaseBloodMax > 0.0f) {
                    var ratio = redBaseBlood / redBaseBloodMax;
                    if (ratio > 1.0f) {
                        ratio = 1.0f;
                    }
                    if (ratio < 0.0f) {
                        ratio = 0.0f;
                    }
                    BaseBlood.GetComponent<RectTransform>().sizeDelta = new Vector2(ratio * 372, 20);
                }
            }
            BaseIcon.sprite = curStatus == 0 ? SpriteManager.Get("ServerUI_RedBase") : SpriteManager.Get("ServerUI_RedBaseOpen");
            if (redBaseBloodMax != 0.0f) {
                // Places the marker for OpenShellHpThredshold on the same 372 scale. For example,
                // a threshold of 2000 with a maximum of 5000 gives x = 148.8. A zero maximum uses
                // a fixed x of 149 instead of dividing.
                Separator.transform.localPosition = new Vector3(372*App.Instance.OpenShellHpThredshold/redBaseBloodMax,0,0);
            } else {
                Separator.transform.localPosition = new Vector3(149,0,0);
            }

            if(App.Instance.baseShield.redHasShield == 1) {
                // The cast to int truncates, so a shield of 1234.7 shows "[1234]". The shield bar
                // uses the base maximum as its scale: a shield of 1000 against 5000 is 74.4 wide.
                ShieldBloodNumber.text = "[" + ((int)redShieldBlood).ToString() + "]";
                ShieldBlood.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 372.0f * redShieldBlood / redBaseBloodMax);
            } else {
                ShieldBloodNumber.text = "";
                ShieldBlood.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 0.0f);
            }
            return;
        } else {
            if (Utility.CheckInvincibleBuffExist(110)) {
                BaseBloodBG.sprite = SpriteManager.Get("ServerUI_BaseInvincible");
                BaseInvincible.gameObject.SetActive(true);
                BaseBloodNum.gameObject.SetActive(true);
                BaseBloodNum.text = string.Format("{0}/{1}", blueBaseBlood, blueBaseBloodMax);
                if (blueBaseBloodMax > 0.0f) {
                    var ratio = blueBaseBlood / blueBaseBloodMax;
                    if (ratio > 1.0f) {
                        ratio = 1.0f;
                    }
                    if (ratio < 0.0f) {
                        ratio = 0.0f;
                    }
                    BaseBlood.GetComponent<RectTransform>().sizeDelta = new Vector2(ratio * 372, 20);
                }
            } else {
                BaseBloodBG.sprite = SpriteManager.Get("ServerUI_BloodBG");
                BaseInvincible.gameObject.SetActive(false);
                BaseBloodNum.gameObject.SetActive(true);
                BaseBloodNum.text = string.Format("{0}/{1}", blueBaseBlood, blueBaseBloodMax);
                if (blueBaseBloodMax > 0.0f) {
                    var ratio = blueBaseBlood / blueBaseBloodMax;
                    if (ratio > 1.0f) {
                        ratio = 1.0f;
                    }
                    if (ratio < 0.0f) {
                        ratio = 0.0f;
                    }
                    BaseBlood.GetComponent<RectTransform>().sizeDelta = new Vector2(ratio * 372, 20);
                }
            }
            BaseIcon.sprite = curStatus == 0 ? SpriteManager.Get("ServerUI_BlueBase") : SpriteManager.Get("ServerUI_BlueBaseOpen");
            if (blueBaseBloodMax != 0.0f) {
                Separator.transform.localPosition = new Vector3(372*App.Instance.OpenShellHpThredshold/blueBaseBloodMax,0,0);
            } else {
                Separator.transform.localPosition = new Vector3(149,0,0);
            }
            if (App.Instance.baseShield.blueHasShield == 1) {
                ShieldBloodNumber.text = "[" + ((int)blueShieldBlood).ToString() + "]";
                // Same shield drawing as the red branch, with the blue flags and values.
                ShieldBlood.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 372.0f * blueShieldBlood / blueBaseBloodMax);
            } else {
                ShieldBloodNumber.text = "";
                ShieldBlood.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 0.0f);
            }
            return;
        }
    }

    /// <summary>
    /// The outpost bar is scaled to 105 units. For example, 600 out of 1500 gives a width of 42. A
    /// maximum of 0 or below leaves the earlier width in place.
    /// </summary>
    void UpdateOutpost() {
        if (teamId == 0) {
            OutpostBloodNum.text = string.Format("{0}/{1}", redOutpostBlood, redOutpostBloodMax);
            if (redOutpostBloodMax > 0.0f) {
                OutpostBlood.GetComponent<RectTransform>().sizeDelta = new Vector2((redOutpostBlood / redOutpostBloodMax) * 105, 20);
            }
        } else {
            OutpostBloodNum.text = string.Format("{0}/{1}", blueOutpostBlood, blueOutpostBloodMax);
            if (blueOutpostBloodMax > 0.0f) {
                OutpostBlood.GetComponent<RectTransform>().sizeDelta = new Vector2((blueOutpostBlood / blueOutpostBloodMax) * 105, 20);
            }
        }
    }

    void UpdateTeamInfo() {
        // Team is indexed by teamId as well. Both totals are shown with their default ToString
        // form.
        CoinNum.text = App.Instance.Team[teamId].coinNum.ToString();
        DamageNum.text = App.Instance.Team[teamId].totalHurt.ToString();
    }
}
