/*
 * Writes the child "Slider" value, truncated to an int, into
 * App.Instance.m_settings.exceptionTipSound each time the slider changes.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
public class BGMusicSetting : MonoBehaviour
{
    RMSlider bgSoundSlider;

    void Start()
    {
        bgSoundSlider = transform.Find("Slider").GetComponent<RMSlider>();
        bgSoundSlider.AddListener(OnBgSoundSliderCHanged);
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnBgSoundSliderCHanged(float value)
    {
        App.Instance.m_settings.exceptionTipSound = (int)value;
    }
}
