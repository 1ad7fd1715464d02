/*
 * Keeps a TextMeshPro label showing Languages.GetTextByKey(m_Key), writing through the cached
 * mText. The text is set on Awake and again on every Languages.mListener call.
 */
using TMPro;
using UnityEngine;

namespace UnityEngine.UI
{
    public class TextLanguagesDefaultFont : MonoBehaviour
    {
        private TMP_Text mText;

        [SerializeField]
        public string m_Key = string.Empty;

        void Awake()
        {
            mText = GetComponent<TMP_Text>();
            ChangeLanguages();
            Languages.mListener += ChangeLanguages;
        }

        void OnDestroy()
        {
            Languages.mListener -= ChangeLanguages;
        }

        void ChangeLanguages()
        {
            if (m_Key == null || mText == null) return;
            mText.text = Languages.GetTextByKey(m_Key);
            // Rebuilds the layout at once, so parent layout groups fit the new text length in this
            // same frame.
            LayoutRebuilder.ForceRebuildLayoutImmediate(GetComponent<RectTransform>());
        }
    }
}
