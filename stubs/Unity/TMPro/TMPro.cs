// Stand-in for TextMesh Pro (TMPro): text labels, input field, dropdown and font asset holding what the client sets, no glyph rendering.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_FontAsset : UnityEngine.Object
    {
    }

    public class TMP_Text : MaskableGraphic
    {
        public string text { get; set; } = "";

        public float fontSize { get; set; }

        public TMP_FontAsset font { get; set; }

        public float alpha
        {
            get { return color.a; }
            set { Color c = color; c.a = value; color = c; }
        }
    }

    public class TextMeshProUGUI : TMP_Text
    {
    }

    public class TMP_InputField : Selectable
    {
        public enum ContentType { Standard, DecimalNumber }

        public enum LineType { SingleLine, MultiLineSubmit, MultiLineNewline }

        private string m_Text = "";

        public UnityEvent<string> onValueChanged = new UnityEvent<string>();
        public UnityEvent<string> onSubmit = new UnityEvent<string>();
        public UnityEvent<string> onEndEdit = new UnityEvent<string>();

        public int characterLimit;
        public ContentType contentType;
        public LineType lineType;
        public int caretPosition;

        public bool isFocused { get; private set; }

        // Setting the text keeps it within characterLimit (0 = no limit) and tells onValueChanged when it changes.
        public string text
        {
            get { return m_Text; }
            set
            {
                string v = value ?? "";
                if (characterLimit > 0 && v.Length > characterLimit) v = v.Substring(0, characterLimit);
                if (v == m_Text) return;
                m_Text = v;
                if (caretPosition > v.Length) caretPosition = v.Length;
                onValueChanged.Invoke(v);
            }
        }

        public void ActivateInputField()
        {
            isFocused = true;
        }

        // Selecting the field puts the typing focus on it.
        public void Select()
        {
            isFocused = true;
        }
    }

    public class TMP_Dropdown : Selectable
    {
        public class OptionData
        {
            public string text;

            public OptionData(string text)
            {
                this.text = text;
            }
        }

        private int m_Value;

        public List<OptionData> options = new List<OptionData>();

        public UnityEvent<int> onValueChanged = new UnityEvent<int>();

        // The selected option's index, kept within the options; a change is told to onValueChanged.
        public int value
        {
            get { return m_Value; }
            set { Set(value, true); }
        }

        public void SetValueWithoutNotify(int input)
        {
            Set(input, false);
        }

        private void Set(int input, bool notify)
        {
            int v = Math.Max(0, Math.Min(input, options.Count - 1));
            if (v == m_Value) return;
            m_Value = v;
            if (notify) onValueChanged.Invoke(v);
        }

        public void AddOptions(List<OptionData> list)
        {
            options.AddRange(list);
        }

        public void AddOptions(List<string> list)
        {
            foreach (string s in list) options.Add(new OptionData(s));
        }

        public void ClearOptions()
        {
            options.Clear();
            m_Value = 0;
        }

        // The option list is never shown by this stand-in, so there is nothing to close.
        public void Hide()
        {
        }
    }
}
