/*
 * One editable row of the check list. In edit mode it shows the input field, a character counter
 * and Confirm; in display mode it shows the Label and Delete. CheckListWidget must call Init right
 * after instantiation, because Init looks up the children, wires the listeners and stores the
 * owning widget. Submitting, ending the edit or pressing Confirm all run OnConfirm, which switches
 * to display mode and reports id and text back to the widget. Delete and cancel also report back,
 * then destroy the row.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class CheckRec : MonoBehaviour
{
    /// <summary>
    /// Index in the owning widget's list; the widget lowers it when an earlier row is deleted.
    /// </summary>
    [HideInInspector]
    public int id;
    [HideInInspector]
    public string content;  
    GameObject CheckListWidget;

    Button Delete;
    Button Confirm;
    Button LabelEdit;
    TMP_InputField CheckInput;

    TMP_Text Label;
    TMP_Text CharacterNum;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Init(int _id, GameObject gameObject)
    {
        id = _id;
        CheckListWidget = gameObject;

        CheckInput = transform.Find("CheckInput").GetComponent<TMP_InputField>();
        CharacterNum = transform.Find("CharacterNum").GetComponent<TMP_Text>();
        Label = transform.Find("Label").GetComponent<TMP_Text>();
        Delete = transform.Find("Delete").GetComponent<Button>();
        Confirm = transform.Find("Confirm").GetComponent<Button>();
        LabelEdit = transform.Find("Label").GetComponent<Button>();
        // Delete stays hidden until the row has content, so a fresh row can only be confirmed or
        // cancelled.
        Delete.gameObject.SetActive(false);

        CheckInput.onValueChanged.AddListener(OnValueChanged);
        CheckInput.onSubmit.AddListener(OnInputSubmit);
        CheckInput.onEndEdit.AddListener(OnEndEdit);

        Confirm.onClick.AddListener(OnConfirm);
        Delete.onClick.AddListener(OnDelete);
        LabelEdit.onClick.AddListener(OnLabelEdit);

        // Input is capped at 8 characters, matching the "/8" shown by the counter.
        CheckInput.characterLimit = 8;
        CheckInput.ActivateInputField();
    }

    public void OnValueChanged(string param)
    {
        RefreshCharacterNum();
    }

    // 载入txt文件后的CheckRec，item对象中的通过文件得到的信息
    public void LoadCheckList(string param)
    {
        // Switches straight to display mode without calling back into the widget, which does its
        // own bookkeeping for rows read from the file.
        content = param;
        Label.text = content;
        Confirm.gameObject.SetActive(false);
        Delete.gameObject.SetActive(true);
        CheckInput.gameObject.SetActive(false);
        CharacterNum.gameObject.SetActive(false);
    }

    void RefreshCharacterNum()
    {
        // The counter changes only while both it and the input are shown, i.e. in edit mode.
        if(CharacterNum.gameObject.activeSelf && CheckInput.gameObject.activeSelf)
        {
            CharacterNum.text = CheckInput.text.Length.ToString() + "/8";
        }       
    }

    void OnConfirm()
    {
        if (CheckInput.text.Length > 0)
        {
            content = CheckInput.text;
            Label.text = content;
            Confirm.gameObject.SetActive(false);
            Delete.gameObject.SetActive(true);
            CheckInput.gameObject.SetActive(false);
            CharacterNum.gameObject.SetActive(false);
            CheckListWidget.GetComponent<CheckListWidget>().AddCofirm(id, content);
        }
        else
        {
            // Empty input falls back to the previous content, so clearing an existing row's field
            // keeps its old label; a new row with no text is cancelled and destroyed instead.
            if (!string.IsNullOrEmpty(content))
            {
                Label.text = content;
                Confirm.gameObject.SetActive(false);
                Delete.gameObject.SetActive(true);
                CheckInput.gameObject.SetActive(false);
                CharacterNum.gameObject.SetActive(false);
                CheckListWidget.GetComponent<CheckListWidget>().AddCofirm(id, content);
            }
            else
            {
                OnCancel();
            }
        }
        
    }

    void OnInputSubmit(string param)
    {
        OnConfirm();
    }

    void OnEndEdit(string arg0)
    {
        // Losing focus is handled the same way as confirming.
        OnConfirm();
    }

    void OnCancel()
    {
        CheckListWidget.GetComponent<CheckListWidget>().AddCancel();
        Destroy(gameObject);
    }

    void OnDelete()
    {
        // The widget drops this row by id and renumbers later rows before this row destroys
        // itself.
        CheckListWidget.GetComponent<CheckListWidget>().Delete(id);
        Destroy(gameObject);
    }

    void OnLabelEdit()
    {
        // Clicking the label reopens edit mode with the old text; Confirm stays hidden, so the
        // edit is committed by submitting or leaving the field.
        CheckInput.gameObject.SetActive(true);
        CharacterNum.gameObject.SetActive(true);
        CheckInput.text = content;
        CheckInput.Select();
        CheckInput.ActivateInputField();
        RefreshCharacterNum();
    }
}
