/*
 * Adds a pointer-click entry to the EventTrigger already on this toggle's object, and on each
 * click stores the toggle's isOn in App.Instance.exceptionSubs under id. The ids -1, -2 and -3
 * also pass the state to a matching select-all method of ExceptionSubsWidget, and every click ends
 * with UpdateSubsStatus.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
/// <summary>
/// 异常订阅下拉中的insideToggle
/// </summary>
public class ExceptionSubsToggleItem : MonoBehaviour
{
    /// <summary>
    /// Key into exceptionSubs; the values -1 to -3 mark the select-all items that OnToggleClicked
    /// forwards.
    /// </summary>
    [HideInInspector]
    public int id = 0;
    public string nameStr;

    private Toggle myToggle;
    void Start()
    {
        myToggle = GetComponent<Toggle>();
        // The EventTrigger must already be on this object, because it is fetched here and never
        // added.
        EventTrigger myEventTrigger = myToggle.gameObject.GetComponent<EventTrigger>();

        EventTrigger.Entry pointClickEntry = new EventTrigger.Entry();
        pointClickEntry.eventID = EventTriggerType.PointerClick;
        pointClickEntry.callback.AddListener((data) => { OnToggleClicked((PointerEventData)data); });
        myEventTrigger.triggers.Add(pointClickEntry);

    }

    private void OnToggleClicked(PointerEventData data)
    {
        App.Instance.exceptionSubs[id] = myToggle.isOn;
        if (id == -1)
        {
            SettingPanelWidget.Instance.transform.Find("SettingPanelObj/TableWidget/ExceptionSubsWidget").GetComponent<ExceptionSubsWidget>().OnSelectAllEnvDeviceClicked(myToggle.isOn);
        }
        else if (id == -2)
        {
            SettingPanelWidget.Instance.transform.Find("SettingPanelObj/TableWidget/ExceptionSubsWidget").GetComponent<ExceptionSubsWidget>().OnSelectAllRobotClicked(myToggle.isOn);
        }
        else if (id == -3)
        {
            SettingPanelWidget.Instance.transform.Find("SettingPanelObj/TableWidget/ExceptionSubsWidget").GetComponent<ExceptionSubsWidget>().OnSelectAllMechanismClicked(myToggle.isOn);
        }
        SettingPanelWidget.Instance.transform.Find("SettingPanelObj/TableWidget/ExceptionSubsWidget").GetComponent<ExceptionSubsWidget>().UpdateSubsStatus();
    }
}
