/*
 * Keeps a division dropdown in step with App.Instance every frame. Update calls UpdateOnline,
 * which shows a single placeholder option while not logged in, on a token-list error, or with no
 * divisions. Otherwise it fills the list once from divisionToken and selects the entry whose token
 * equals serverToken. A user choice starts a 1.5 second wait that shows the query indicator and
 * locks the dropdown, and only the client with ServeruiID 71 also sends a change-token command.
 * Update counts the wait down and unlocks the dropdown when it ends.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class DivisionSelectWidget : MonoBehaviour
{
    GameObject QueryWait;
    GameObject QueryWaitText;

    TMP_Dropdown DivisionDropdown;

    /// <summary>
    /// Set back to true whenever the placeholder state is shown, so the real option list is rebuilt
    /// once after the data becomes usable rather than every frame.
    /// </summary>
    private bool isNeedInitDropdown = true;

    // Start is called before the first frame update
    void Start()
    {
        InitGameObject();
    }

    // Update is called once per frame
    void Update()
    {
        UpdateOnline();
        // Only OnDivisionDropdown sets waitTime; at 1.5 s and 60 fps it reaches zero after about
        // 90 frames, and then the indicator hides and the dropdown unlocks.
        if (waitTime > 0)
        {
            waitTime -= Time.deltaTime;
            if (waitTime <= 0)
            {
                QueryWait.gameObject.SetActive(false);
                QueryWaitText.gameObject.SetActive(false);
                EnableDivisionDropdown(true);
            }
        }
    }

    void InitGameObject()
    {
        QueryWait = transform.Find("QueryWait").gameObject;
        QueryWaitText = transform.Find("QueryWaitText").gameObject;
        DivisionDropdown = transform.Find("DivisionDropdown").GetComponent<TMP_Dropdown>();
        DivisionDropdown.onValueChanged.AddListener(OnDivisionDropdown);
    }

    void InitDivisionDropdown()
    {
        if (!isNeedInitDropdown)
        {
            return;
        }
        DivisionDropdown.ClearOptions();
        EnableDivisionDropdown(true);
        foreach (var item in App.Instance.divisionToken)
        {
            DivisionDropdown.AddOptions(new List<TMP_Dropdown.OptionData> { new TMP_Dropdown.OptionData(item.Key) });
        }
        // The fixed "未配置赛区" entry goes last, and UpdateDivisionDropdown falls back to it when no
        // token matches.
        DivisionDropdown.AddOptions(new List<TMP_Dropdown.OptionData> { new TMP_Dropdown.OptionData("未配置赛区") });
        isNeedInitDropdown = false;
    }

    void UpdateOnline()
    {
        // Any of the three conditions clears and refills the placeholder on every frame; the
        // branches below pick its text in the same priority order, with login checked first.
        if (App.Instance.app_login_time <= 0 || App.Instance.divisionTokenListError || App.Instance.divisionToken.Count <= 0)
        {
            DivisionDropdown.Hide();
            EnableDivisionDropdown(false);
            DivisionDropdown.ClearOptions();
            if (App.Instance.app_login_time <= 0)
            {
                DivisionDropdown.AddOptions(new List<TMP_Dropdown.OptionData> { new TMP_Dropdown.OptionData("未连接服务器") });
            }
            else if (App.Instance.divisionTokenListError)
            {
                DivisionDropdown.AddOptions(new List<TMP_Dropdown.OptionData> { new TMP_Dropdown.OptionData("信息解析异常") });
            }
            else if (App.Instance.divisionToken.Count <= 0)
            {
                DivisionDropdown.AddOptions(new List<TMP_Dropdown.OptionData> { new TMP_Dropdown.OptionData("当前无赛区信息,配置后可选") });
            }
            isNeedInitDropdown = true;
            return;
        }
        InitDivisionDropdown();
        UpdateDivisionDropdown();
        // When progress is anything other than 1 the dropdown is locked, though its selection
        // above is still refreshed.
        if (App.Instance.progress != 1)
        {
            EnableDivisionDropdown(false);
            return;
        }
        // Skipped while the query indicator is visible, so this per-frame enable does not cut a
        // pending 1.5 s wait short.
        if (!QueryWait.gameObject.activeSelf)
        {
            EnableDivisionDropdown(true);
        }
    }

    void UpdateDivisionDropdown()
    {
        string key = "";
        // The first entry whose value equals serverToken wins. For example, {"A":"t1","B":"t2"}
        // with serverToken "t2" gives key "B" and option index 1.
        foreach (var item in App.Instance.divisionToken)
        {
            if (item.Value == App.Instance.serverToken)
            {
                key = item.Key;
                break;
            }
        }
        if (!string.IsNullOrEmpty(key))
        {
            int index = GetOptionIndexByText(key);
            if (index == -1)
            {
                int prevIndex = GetOptionIndexByText("未配置赛区");
                // SetValueWithoutNotify stops these per-frame selections from firing
                // OnDivisionDropdown and sending a command.
                DivisionDropdown.SetValueWithoutNotify(prevIndex);
            }
            else
            {
                DivisionDropdown.SetValueWithoutNotify(index);
            }
        }
        else
        {
            int prevIndex = GetOptionIndexByText("未配置赛区");
            DivisionDropdown.SetValueWithoutNotify(prevIndex);
        }
    }

    private float waitTime = 0;
    void OnDivisionDropdown(int index)
    {
        // The wait and lock come before the checks, so picking "未配置赛区", or any pick on a client
        // other than 71, still shows the 1.5 s indicator without sending anything.
        waitTime = 1.5f;
        QueryWait.gameObject.SetActive(true);
        QueryWaitText.gameObject.SetActive(true);
        EnableDivisionDropdown(false);
        if (DivisionDropdown.options[index].text == "未配置赛区")
        {
            return;
        }
        if (App.Instance.app_login_time > 0 && App.Instance.ServeruiID == 71) // 71是主裁判
        {
            // Option text is the divisionToken key, so this returns that division's token; len is
            // the token's character count cast to ushort.
            string token = App.Instance.divisionToken[DivisionDropdown.options[index].text];
            S1BattleProto2023ClientChangeTokenCMD cmd = new S1BattleProto2023ClientChangeTokenCMD();
            cmd.len = (ushort)token.Length;
            cmd.newToken = token;
            App.Instance.Send(10267, cmd);
        }
    }

    int GetOptionIndexByText(string optionText)
    {
        // Returns the index of the first option with exactly this text, or -1 if there is none.
        for (int i = 0; i < DivisionDropdown.options.Count; i++)
        {
            if (DivisionDropdown.options[i].text == optionText)
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// The label and arrow alpha are set by hand alongside interactable: 0.7 and 1 when enabled,
    /// and 0.3 for both when disabled.
    /// </summary>
    void EnableDivisionDropdown(bool enable)
    {
        if (enable)
        {
            DivisionDropdown.interactable = true;
            DivisionDropdown.transform.Find("Label").GetComponent<TextMeshProUGUI>().color = new Color(1, 1, 1, 0.7f);
            DivisionDropdown.transform.Find("Arrow").GetComponent<Image>().color = new Color(1, 1, 1, 1);
        }
        else
        {
            DivisionDropdown.interactable = false;
            DivisionDropdown.transform.Find("Label").GetComponent<TextMeshProUGUI>().color = new Color(1, 1, 1, 0.3f);
            DivisionDropdown.transform.Find("Arrow").GetComponent<Image>().color = new Color(1, 1, 1, 0.3f);
        }
    }
}
