/*
 * Test screen: the start button posts a start event named after the current date and time, the
 * stop button posts a stop event, and the label shows the whole seconds elapsed since this object
 * began updating.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Test1 : MonoBehaviour
{

    public TextMeshProUGUI CountLabel;
    public Button start;
    public Button stop;
    int count;
    float timer;
    void Start()
    {
        start.onClick.AddListener(StartRecord);
        stop.onClick.AddListener(StopRecord);
    }

    void StartRecord()
    {
        App.Instance.PostEvent(new StartRecordVideoEvent(System.DateTime.Now.ToString("yyyy-MM-dd HH_mm_ss ")));

    }
    void StopRecord()
    {
        App.Instance.PostEvent(new StopRecordVideoEvent());
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;
        count = (int)timer;
        CountLabel.text = count.ToString();
    }
}
