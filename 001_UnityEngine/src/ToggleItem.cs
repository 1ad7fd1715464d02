/*
 * One checklist row: a Toggle with a child "Lable" text, whose string is copied into the public
 * text field that CheckList saves. Init looks up its components itself, so it works on a freshly
 * instantiated row before Start has run. Turning the toggle on dims the label to 60% alpha and
 * turning it off restores full alpha; either change asks CheckList to re-sort the rows.
 */
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Events;

public class ToggleItem : MonoBehaviour
{
    TMP_Text Lable;
    Toggle toggle;
    [HideInInspector]
    public string text;

    void Start()
    {
        Lable = transform.Find("Lable").GetComponent<TMP_Text>();
        toggle = gameObject.GetComponent<Toggle>();
        // The listener is only attached in Start, so SetIsOn calls made before Start neither
        // recolor the label nor re-sort.
        toggle.onValueChanged.AddListener(OnToggleChanged);
    }


    // Update is called once per frame
    void Update()
    {


    }

    public void Init(string _lable)
    {
        Lable = transform.Find("Lable").GetComponent<TMP_Text>();
        toggle = gameObject.GetComponent<Toggle>();
        Lable.text = _lable;
        text = _lable;
    }
    public void EditLable(string content)
    {
        Lable.text = content;
        text = content;
    }
    private void OnToggleChanged(bool value)
    {
        if (toggle.isOn)
        {
            Lable.color = new Color(1, 1, 1, 0.6f);
            CheckList.Instance.UpdateSort();
        }
        else
        {
            Lable.color = new Color(1, 1, 1, 1f);
            CheckList.Instance.UpdateSort();
        }
    
    }





    public void SetIsOn(bool isOn)
    {
        toggle.isOn = isOn;
    }

    public bool IsOn()
    {
        return toggle.isOn;
    }



}
