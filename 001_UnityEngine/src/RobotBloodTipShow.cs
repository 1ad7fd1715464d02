/*
 * Toggles a sibling object named Tip, which must exist under the same parent: Start finds it once
 * and hides it, then the pointer handlers show it on enter and hide it on exit.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class RobotBloodTipShow : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    private GameObject ShowTip;
    void Start()
    {
        ShowTip = transform.parent.Find("Tip").gameObject;
        ShowTip.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void OnPointerEnter(PointerEventData eventData)
    {
        ShowTip.SetActive(true);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        ShowTip.SetActive(false);
    }
}
