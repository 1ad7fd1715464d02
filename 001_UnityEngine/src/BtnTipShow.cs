/*
 * Shows a child object named "Tip" while the pointer is over this UI element and hides it when the
 * pointer leaves. SetCanShow(false) hides the tip at once and makes both pointer handlers do
 * nothing until it is set back to true.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class BtnTipShow : MonoBehaviour,IPointerEnterHandler,IPointerExitHandler

{
    private GameObject ShowTip;
    private bool isCanShow;

    // Use this for initialization
    void Start()
    {
        // Start hides the tip and allows hovering, so the tip stays hidden until the first pointer
        // enter.
        ShowTip = transform.Find("Tip").gameObject;
        ShowTip.SetActive(false);
        isCanShow = true;
    }

    // Update is called once per frame
    void Update()
    {
     
   
    }
    public void OnPointerEnter(PointerEventData eventData)
    {
        if (!isCanShow)
        {
            return;
        }
        ShowTip.SetActive(true);
    }
    public void OnPointerExit(PointerEventData eventData)
    {
        if (!isCanShow)
        {
            return;
        }
        ShowTip.SetActive(false); 
    }
    public void SetCanShow(bool iscanshow)
    {
        isCanShow = iscanshow;
        if (isCanShow==false)
        {
            ShowTip.SetActive(false);
        }
    }
}
