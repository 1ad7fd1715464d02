/*
 * Keeps a TextMeshPro label showing the text for m_Key. It fills the label on Awake and fills it
 * again each time the static Languages.mListener fires.
 */
using TMPro;
using UnityEngine;

namespace UnityEngine.UI
{
    public class TextLanguages : MonoBehaviour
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
            // Unsubscribing here stops the static delegate from calling into this component after
            // it is destroyed.
            Languages.mListener -= ChangeLanguages;
        }

        void ChangeLanguages()
        {
            if (m_Key == null || mText == null) return;
            GetComponent<TMP_Text>().text = Languages.GetTextByKey(m_Key);
            LayoutRebuilder.ForceRebuildLayoutImmediate(GetComponent<RectTransform>());
        }
    }
}
