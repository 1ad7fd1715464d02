/*
 * An empty MonoBehaviour, so attaching it adds no behavior.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExceptionULCheckIn : MonoBehaviour
{
}
