/*
 * Shows and edits, in one UI row, the maximum number of pauses for the pause type chosen by
 * StopType. Every frame the label is refreshed from App's ShortPauseMax or LongPauseMax. Clicking
 * the label opens a one-character input, and submitting it or leaving it sends a pause-config GM
 * order. The server's reply arrives as a show-message packet, and OnShowMessage turns it into a
 * success or failure icon that Update hides two seconds later. Init must run before Update,
 * because every method here uses the components it finds.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;

public class StopSetting : MonoBehaviour
{
    /// <summary>
    /// Selects which limit this row shows and edits: 2 reads ShortPauseMax and 3 reads
    /// LongPauseMax. Any other value leaves the label at "-" and makes the label unclickable.
    /// </summary>
    public int StopType;

    string content;

    Button LabelEdit;

    TMP_InputField CheckInput;

    TMP_Text Label;

    TMP_Text CharacterNum;

    //设置是否成功
    Image ret_icon;
    TMP_Text ret_tip;
    Color ret_suc_color;
    Color ret_fail_color;
    float ret_timer_out;
    bool show_ret;

    // Start is called before the first frame update
    void Start()
    {
        Init();

        // Registered here and removed in OnDestroy, so the row reacts to result messages only
        // while it exists.
        App.Instance.ServerUIAddEvent(PACKET.S1BattleProto2022ClientShowMessage, OnShowMessage, false);
    }

    // Update is called once per frame
    void Update()
    {
        //不断更新 暂停时间
        CheckCurLimit();

        ret_timer_out += Time.deltaTime;
        // SetResultUI resets the timer, so a result stays visible for just over two seconds. Then
        // the result and the input box are hidden together.
        if (ret_timer_out > 2 && show_ret)
        {
            ret_icon.gameObject.SetActive(false);
            ret_tip.gameObject.SetActive(false);
            show_ret = false;
            ShowInput(false);
        }
    }

    public void Init()
    {
        CheckInput = transform.Find("CheckInput").GetComponent<TMP_InputField>();
        CharacterNum = transform.Find("CharacterNum").GetComponent<TMP_Text>();
        Label = transform.Find("Label").GetComponent<TMP_Text>();
        LabelEdit = transform.Find("Label").GetComponent<Button>();

        // The result icon and tip are looked up before CheckCurLimit runs below, because that
        // method reads them when nobody is logged in.
        ret_icon = transform.Find("2minstopSettingResultIcon").GetComponent<Image>();
        ret_tip = transform.Find("2minstopSettingResultITip").GetComponent<TMP_Text>();

        CheckInput.onValueChanged.AddListener(OnValueChanged);
        CheckInput.onSubmit.AddListener(OnInputSubmit);
        CheckInput.onEndEdit.AddListener(OnEndEdit);
        LabelEdit.onClick.AddListener(OnLabelEdit);

        CheckInput.characterLimit = 1;
        CheckInput.ActivateInputField();

        CheckCurLimit();
        ShowInput(false);

        ret_icon.gameObject.SetActive(false);
        ret_tip.gameObject.SetActive(false);
        ret_timer_out = 0;
        show_ret = false;
        ret_suc_color= new Color32(70, 202, 123, 255);
        ret_fail_color = new Color32(255, 153, 51, 255);
    }

    void CheckCurLimit()
    {
        // While app_login_time is zero or less, the limit is shown as "-", the editor is closed
        // and any result is hidden.
        if (App.Instance.app_login_time <= 0)
        {
            Label.text = "-";
            ShowInput(false);
            if (ret_icon.gameObject.activeSelf)
            {
                ret_icon.gameObject.SetActive(false);
            }
            if (ret_tip.gameObject.activeSelf)
            {
                ret_tip.gameObject.SetActive(false);
            }
            return;
        }

        if (StopType == 2)
        {
            // A limit of -1 is displayed as "-", and OnLabelEdit also refuses to open the editor
            // for it.
            if (App.Instance.ShortPauseMax != -1)
            {
                Label.text = App.Instance.ShortPauseMax + "";
            }
            else
            {
                Label.text = "-";
            }
        }
        else if (StopType == 3)
        {
            if (App.Instance.LongPauseMax != -1)
            {
                Label.text = App.Instance.LongPauseMax + "";
            }
            else
            {
                Label.text = "-";
            }
        }
        else Label.text = "-";
    }

    public void OnValueChanged(string param)
    {
        RefreshCharacterNum();
    }

    void RefreshCharacterNum()
    {
        if (CharacterNum.gameObject.activeSelf && CheckInput.gameObject.activeSelf)
        {
            CharacterNum.text = CheckInput.text.Length.ToString() + "/" + CheckInput.characterLimit.ToString();
        }
    }

    void OnConfirm()
    {
        if (CheckInput.text.Length > 0)
        {
            // Only the single digits 0 to 3 are sent; for StopType 3 and input "2" the order text
            // is "-pauseconfig 3 2". Other text is only logged, and the input stays open.
            if (CheckInput.text == "0" || CheckInput.text == "1" || CheckInput.text == "2" || CheckInput.text == "3")
            {
                Utility.JudgeSendGMOrder(string.Format("-pauseconfig {0} {1}", StopType, int.Parse(CheckInput.text)));
            }
            else
            {
                Debuger.Log(DebugLogEnum.JUDGE, string.Format("暂时次数的值 {0} 不符合规范 类型：{1}", CheckInput.text, StopType));
            }
        }
        else
        {
            // Empty input counts as a cancel and just closes the editor.
            OnCancel();
        }
    }

    void OnInputSubmit(string param)
    {
        OnConfirm();
    }

    /// <summary>
    /// Both submit and end-of-edit route to OnConfirm, so leaving the field without pressing enter
    /// also sends the value.
    /// </summary>
    void OnEndEdit(string arg0)
    {
        OnConfirm();
    }

    void OnCancel()
    {
        ShowInput(false);
    }

    void OnLabelEdit()
    {
        // Editing opens only when logged in, StopType is 2 or 3 and the matching limit is not -1.
        // Otherwise the click does nothing.
        if (App.Instance.app_login_time <= 0)
        {
            return;
        }

        if (StopType == 2)
        {
            if (App.Instance.ShortPauseMax == -1)
            {
                return;
            }
        }
        else if(StopType == 3)
        {
            if (App.Instance.LongPauseMax == -1)
            {
                return;
            }
        }
        else
        {
            return;
        }

        ShowInput(true);
        CheckInput.Select();
        CheckInput.ActivateInputField();

        RefreshCharacterNum();
    }

    void ShowInput(bool visible)
    {
        if (visible)
        {
            if (!CheckInput.gameObject.activeSelf)
            {
                CheckInput.gameObject.SetActive(true);
                CharacterNum.gameObject.SetActive(true);
            }
        }
        else
        {
            // While the field has focus, the hide request is ignored. This keeps the logged-out
            // path of CheckCurLimit and the result timer from closing the box while the user is
            // typing.
            if (CheckInput.isFocused)
            {
                return;
            }

            if (CheckInput.gameObject.activeSelf)
            {
                CheckInput.gameObject.SetActive(false);
                CharacterNum.gameObject.SetActive(false);
            }
        }
    }

    void OnDestroy()
    {
        App.Instance.RemoveEvent(PACKET.S1BattleProto2022ClientShowMessage, OnShowMessage);
    }

    //限制修改消息
    void OnShowMessage(RecvProtoEvent ev)
    {
        S1BattleProto2022ClientShowMessage param = new S1BattleProto2022ClientShowMessage();
        param.UnPack(ev.header, new ByteBuffer(ev.body));
        // msg_params is trimmed of trailing NUL characters, decoded from Base64 as GB2312 text,
        // trimmed again and split on commas.
        string binParam = UserIDConvertor.GetGB2312FromBase64(param.msg_params.TrimEnd('\0')).TrimEnd('\0');
        string[] PacketData = binParam.Split(new char[] { ',' });
        // Message 71 carries a pause-limit result. Field 1 equal to 1 means success and anything
        // else means failure; field 2 names the pause type, and only the row whose StopType
        // matches reacts. For example "x,1,3" shows success only on the StopType 3 row.
        if (param.msg_enum == 71u)
        {
            if (int.Parse(PacketData[1]) == 1)
            {
                if (int.Parse(PacketData[2]) == 2)
                {
                    if (StopType == 2)
                    {
                        SetResultUI(true);
                        Debuger.Log(DebugLogEnum.JUDGE, string.Format("2分钟暂停次数上限设置成功"));
                    }
                }
                else if (int.Parse(PacketData[2]) == 3)
                {
                    if (StopType == 3)
                    {
                        SetResultUI(true);
                        Debuger.Log(DebugLogEnum.JUDGE, string.Format("3分钟暂停次数上限设置成功"));
                    }
                }
            }
            else
            {
                if (int.Parse(PacketData[2]) == 2)
                {
                    if (StopType == 2)
                    {
                        SetResultUI(false);
                        Debuger.Log(DebugLogEnum.JUDGE, string.Format("2分钟暂停次数上限设置失败"));
                    }
                }
                else if (int.Parse(PacketData[2]) == 3)
                {
                    if (StopType == 3)
                    {
                        SetResultUI(false);
                        Debuger.Log(DebugLogEnum.JUDGE, string.Format("3分钟暂停次数上限设置失败"));
                    }
                }
            }
        }
    }

    //设置UI信息
    public void SetResultUI(bool suc)
    {
        // Both branches restart the two-second timer and show the icon and tip; they differ only
        // in sprite, text and colour.
        if (suc)
        {
            show_ret = true;
            ret_timer_out = 0;
            ret_icon.gameObject.SetActive(true);
            ret_tip.gameObject.SetActive(true);
            ret_icon.sprite = SpriteManager.Get("ServerUI_Success");
            ret_tip.text = "修改成功";
            ret_tip.color = ret_suc_color;
        }
        else
        {
            show_ret = true;
            ret_timer_out = 0;
            ret_icon.gameObject.SetActive(true);
            ret_tip.gameObject.SetActive(true);
            ret_icon.sprite = SpriteManager.Get("ServerUI_WarnYellow");
            ret_tip.text = "修改失败，请重试";
            ret_tip.color = ret_fail_color;
        }
    }
}
