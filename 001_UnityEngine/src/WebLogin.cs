/*
 * On Start it writes a single Common-module line through Debuger; Update has an empty body, so
 * nothing else happens each frame.
 */
using UnityEngine;
using ZenFulcrum.EmbeddedBrowser;
using UnityEngine.UI;
using Newtonsoft.Json;
using UnityEngine.Networking;
using System.Net.Http;
using UnityEngine.ResourceManagement.AsyncOperations;

public class WebLogin : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        InitUI();
    }

    private void InitUI()
    {
        Debuger.Log(DebugLogEnum.COMMON, "WebLogin InitUI");
    }

    void Update()
    {

    }

}
