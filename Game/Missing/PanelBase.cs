// Base of the client's full-screen panels (ServerUI).
using UnityEngine;

public class PanelBase : MonoBehaviour
{
}
