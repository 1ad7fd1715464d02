// The client's volume slider: tells its listeners the new value when it changes.
using System;
using UnityEngine;

public class RMSlider : MonoBehaviour
{
    float m_value;
    event Action<float> m_changed;

    public float value
    {
        get => m_value;
        set { if (m_value != value) { m_value = value; m_changed?.Invoke(value); } }
    }

    public void AddListener(Action<float> listener) => m_changed += listener;
}
