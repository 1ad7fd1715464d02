/*
 * Makes a CanvasGroup's alpha pulse: while running, Update moves a 0–100 counter by speed per
 * second, reverses direction at either end and writes counter / 100 to alpha. Begin and StartByOne
 * start from full and fade down first, while StartByZero starts from empty and fades up. Stop
 * freezes the alpha where it is, and Continue resumes from the counter. The CanvasGroup is only
 * looked up in Start, so start calls made before then are ignored.
 */
using UnityEngine;

public class GroupTransAlpha : MonoBehaviour
{
    [HideInInspector]
    public bool running;
    [HideInInspector]
    public float speed;
    private bool addAlpha;
    private float current;
    private CanvasGroup component;
    private void Start()
    {
        component = transform.GetComponent<CanvasGroup>();
        addAlpha = true;
        // Start resets speed to 150, so SetSpeed only sticks if it comes after Start; at 150, one
        // fade from 100 to 0 takes about 0.67 s.
        speed = 150;
        if (component != null)
        {
            component.alpha = 1f;
        }
    }
    private void Update()
    {
        if (!running || component == null)
        {
            return;
        }
        if (addAlpha)
        {
            current += Time.deltaTime * speed;
        }
        else
        {
            current -= Time.deltaTime * speed;
        }
        // Clamping and then flipping direction makes the fade bounce between 0 and 100 instead of
        // overshooting.
        if (current > 100f)
        {
            current = 100f;
            addAlpha = false;
        }
        if (current < 0f)
        {
            current = 0f;
            addAlpha = true;
        }
        component.alpha = current / 100f;
    }
    public void Begin()
    {
        StartByOne();
    }
    public void Continue()
    {
        running = true;
    }
    public void StartByOne()
    {
        if (component == null)
        {
            return;
        }
        current = 100f;
        running = true;
        addAlpha = false;
    }
    public void StartByZero()
    {
        if (component == null)
        {
            return;
        }
        current = 0f;
        running = true;
        addAlpha = true;
    }
    public void Stop()
    {
        running = false;
    }
    public void StopAndFull()
    {
        Stop();
        // Only alpha changes here; the counter keeps its value, so a later Continue jumps back to
        // it.
        SetFullAlpha();
    }
    public void StopAndEmpty()
    {
        Stop();
        SetEmptyAlpha();
    }
    public void SetFullAlpha()
    {
        if (component != null)
        {
            component.alpha = 1f;
        }
    }
    public void SetEmptyAlpha()
    {
        if (component != null)
        {
            component.alpha = 0f;
        }
    }
    public bool IsRunning()
    {
        return running;
    }
    public void SetSpeed(float _speed)
    {
        speed = _speed;
    }
}
