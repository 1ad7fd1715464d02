/*
 * Releasing a click on this object's collider hands the object to PopFunction.SetPopFrist.
 */
using UnityEngine;

public class DiskTipMove : MonoBehaviour
{
    private void OnMouseUpAsButton()
    {
        PopFunction.SetPopFrist(gameObject);
    }
}
