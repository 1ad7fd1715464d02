/*
 * Wraps a single StartPause button. Init stores the id, finds the button and attaches the click
 * handler. The handler sends "-pause" only when the id is 2 and the login time is positive. OnLine
 * and OffLine toggle whether the button can be clicked, and both need Init to have run first.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;


public class OfficalPause : MonoBehaviour
{
    private Button StartPause;
    private int id;
    void Start()
    {
    }
    void Update()
    {
    }
    public void Init(int _id)
    {
        id = _id;
        InitGameObject();
        StartPause.onClick.AddListener(OnStartPause);
    }
    private void InitGameObject()
    {
        StartPause = transform.Find("StartPause").GetComponent<Button>();
    }
    private void OnStartPause()
    {
        if (App.Instance.app_login_time <= 0)
        {
            return;
        }

        if (id == 2)
        {
            Utility.JudgeSendGMOrder("-pause");
        }
    }
    public void OffLine()
    {
        StartPause.interactable = false;
    }
    public void OnLine()
    {
        StartPause.interactable = true;
    }
}
