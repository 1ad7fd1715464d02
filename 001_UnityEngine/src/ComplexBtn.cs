/*
 * Turns a collider-bearing object into a button: Unity's mouse callbacks fire on it, and releasing
 * a click over it invokes every callback added with AddListener. SetIsAble(false) makes every
 * mouse handler return at once, so clicks are ignored until it is set back to true.
 */
using System;
using UnityEngine;
public class ComplexBtn : MonoBehaviour
{
    public GameObject btn_obj;

    Delegate del;

    private Vector2 obj_normalScale;

    private bool isAble;

    private bool bEnter;

    void Start ()
    {
        isAble = true;
        obj_normalScale = btn_obj.transform.localScale;
    }

    void OnDestroy()
    {
        // Drops all registered callbacks so none can fire after destruction.
        del = null;
    }

    #region mouse callback

    void OnMouseEnter()
    {
        if (!isAble)
            return;

        bEnter = true;
    }

    void OnMouseExit()
    {
        if (!isAble)
            return;

        bEnter = false;
    }

    private void OnMouseDown()
    {
        if (!isAble)
            return;
    }

    void OnMouseUp()
    {
        if (!isAble)
            return;
    }

    void OnMouseUpAsButton()
    {
        if (!isAble)
            return;

        if (del != null)
            del.DynamicInvoke();
    }
    #endregion

    public void AddListener(Action callback)
    {
        if (callback == null)
            return;

        if (del == null)
        {
            del = callback;
        }
        else
        {
            // Combine chains the callbacks, so DynamicInvoke runs every one of them in the order
            // they were added.
            del = Delegate.Combine(del, callback);
        }
    }

    public void SetIsAble(bool enable)
    {
        isAble = enable;

        
    }

}
