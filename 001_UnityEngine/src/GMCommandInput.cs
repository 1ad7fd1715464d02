/*
 * Makes a TMP input field work as a GM command console. Submitting sends the trimmed command
 * through Utility.JudgeSendGMOrder and moves it to the front of a most-recent-first history. The
 * history is loaded from StreamingAssets/Config/gm_history.txt in Awake and written back in
 * OnDestroy. While the field is focused, Up and Down step through the history and Tab accepts the
 * current suggestion. On any other frame the suggestion is refreshed to the newest history entry
 * that starts with the typed text.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;

public class GMCommandInput : MonoBehaviour
{
    [Header("输入框引用")]
    private TMP_InputField inputField;

    [Header("联想提示文字")]
    private TMP_Text suggestionText;



    string historyFilePath;//配置文件路径

    private List<string> commandHistory = new List<string>();
    /// <summary>
    /// Cap on stored commands; both loading and submitting trim the history to this size.
    /// </summary>
    private int maxHistory = 1000;
    /// <summary>
    /// -1 means not browsing the history (empty field); 0 is the most recent command.
    /// </summary>
    private int historyIndex = -1;

    private void Awake()
    {
        // Runs in Awake so the history is loaded before Start wires up submission.
        historyFilePath = System.IO.Path.Combine(Application.streamingAssetsPath, "Config/gm_history.txt");
        LoadHistoryFromFile();
    }

    private void Start()
    {
        inputField = transform.GetComponent<TMP_InputField>();
        suggestionText = transform.Find("SuggestionText").GetComponent<TMP_Text>();

        if (inputField == null)
        {
            Debug.LogError("请将 TMP_InputField 组件拖到脚本的 inputField 引用上！");
        }
        if (suggestionText != null)
        {
            suggestionText.text = ""; // 初始清空
        }

        // Single-line mode makes Enter submit the text through onSubmit instead of adding a
        // newline.
        inputField.lineType = TMP_InputField.LineType.SingleLine;
        inputField.onSubmit.AddListener(OnSubmitCommand);
    }

    private void OnSubmitCommand(string cmd)
    {
        string trimmedCmd = cmd.Trim();
        if (!string.IsNullOrEmpty(trimmedCmd))
        {
            Debug.Log($"[GM CMD] 执行指令: {trimmedCmd}");
            Utility.JudgeSendGMOrder(trimmedCmd);

            // Removing before inserting keeps each command once and moves a repeated one to the
            // front; with history [b, a], submitting "a" gives [a, b]. When the cap is exceeded
            // the oldest entry at the end is dropped.
            commandHistory.Remove(trimmedCmd);
            commandHistory.Insert(0, trimmedCmd);
            if (commandHistory.Count > maxHistory)
            {
                commandHistory.RemoveAt(commandHistory.Count - 1);
            }
        }

        // The field, the suggestion and the browse index are reset even when the submitted text
        // was blank.
        inputField.text = "";
        if (suggestionText != null)
        {
            suggestionText.text = "";
        }
        historyIndex = -1;

        // Focus is restored so the next command can be typed without clicking the field.
        StartCoroutine(ReFocusInputField());
    }

    private System.Collections.IEnumerator ReFocusInputField()
    {
        yield return null; // 等一帧，避免与 TMP 输入逻辑冲突
        inputField.ActivateInputField();
        inputField.Select(); // 确保选中状态稳定
    }

    private void Update()
    {
        if (!inputField.isFocused)
        {
            //如果输入框没有被选中
            return;
        }

        if (inputField.isFocused)
        {
            if (Input.GetKeyDown(KeyCode.UpArrow))
            {
                // Up passes -1, which steps to older entries; Down passes 1, which steps back
                // toward the empty field.
                NavigateHistory(-1);
            }
            else if (Input.GetKeyDown(KeyCode.DownArrow))
            {
                NavigateHistory(1);
            }
            else if (Input.GetKeyDown(KeyCode.Tab))
            {
                AutoCompleteFromSuggestion();
            }
            else
            {
                UpdateSuggestion();
            }
        }


    }

    private void OnDestroy()
    {
        SaveHistoryToFile();
    }

    private void NavigateHistory(int direction)
    {
        if (commandHistory.Count == 0)
            return;

        // The index stops at the oldest entry and at -1. Example with history [c, b, a]: Up twice
        // shows "b" (index 1); Down twice returns to -1 and clears the field.
        if (direction < 0)
        {
            if (historyIndex < commandHistory.Count - 1)
                historyIndex++;
        }
        else if (direction > 0)
        {
            if (historyIndex > -1)
                historyIndex--;
        }

        if (historyIndex >= 0 && historyIndex < commandHistory.Count)
        {
            inputField.text = commandHistory[historyIndex];
        }
        else
        {
            inputField.text = ""; // 清空输入
        }

        // 把光标移动到文本末尾
        inputField.caretPosition = inputField.text.Length;
    }

    private void UpdateSuggestion()
    {
        if (suggestionText == null)
            return;

        string input = inputField.text;

        if (string.IsNullOrEmpty(input))
        {
            suggestionText.text = "";
            return;
        }

        // The history is newest first, so the most recent matching command wins. StartsWith is
        // case-sensitive.
        foreach (var cmd in commandHistory)
        {
            if (cmd.StartsWith(input))
            {
                suggestionText.text = cmd;
                return;
            }
        }

        suggestionText.text = ""; // 如果没有匹配的
    }

    private void AutoCompleteFromSuggestion()
    {
        if (suggestionText == null)
            return;

        string suggestion = suggestionText.text;

        // With no suggestion, Tab leaves the typed text unchanged.
        if (string.IsNullOrEmpty(suggestion))
            return;

        inputField.text = suggestion;
        inputField.caretPosition = inputField.text.Length;
    }

    //历史配置文件管理
    private void LoadHistoryFromFile()
    {
        if (System.IO.File.Exists(historyFilePath))
        {
            string[] lines = System.IO.File.ReadAllLines(historyFilePath);
            // The in-memory list is replaced only when the file exists; otherwise it stays empty.
            commandHistory.Clear();
            foreach (var line in lines)
            {
                // Blank lines are skipped and each entry is trimmed to match how submitted
                // commands are stored.
                if (!string.IsNullOrWhiteSpace(line))
                {
                    commandHistory.Add(line.Trim());
                }
            }
            //防止意外历史很长
            if (commandHistory.Count > maxHistory)
            {
                // The file is newest first, so this keeps the most recent maxHistory entries.
                commandHistory.RemoveRange(maxHistory, commandHistory.Count - maxHistory);
            }
        }
    }

    private void SaveHistoryToFile()
    {
        try
        {
            // Overwrites the file with the whole list, newest first, which is the order
            // LoadHistoryFromFile expects.
            System.IO.File.WriteAllLines(historyFilePath, commandHistory);
        }
        catch (System.Exception ex)
        {
            Debug.LogError("保存 GM 历史文件失败: " + ex.Message);
        }
    }

}
