/*
 * Works like the other language labels, but the text for m_Key comes from
 * Languages.GetTextByKeyFile. It is refreshed on Awake and on each Languages.mListener call.
 */
using TMPro;
using UnityEngine;

namespace UnityEngine.UI
{
    public class TextLanguagesFromFile : MonoBehaviour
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
            // Returns silently when the key is null or the object has no TMP_Text component.
            if (m_Key == null || mText == null) return;
            mText.text = Languages.GetTextByKeyFile(m_Key);
            LayoutRebuilder.ForceRebuildLayoutImmediate(GetComponent<RectTransform>());
        }
    }
}
