using UnityEngine;
using ZenFulcrum.EmbeddedBrowser;
using UnityEngine.UI;

public class WebViewFor3D : MonoBehaviour
{
    Browser browser;
    // Start is called before the first frame update
    void Start()
    {
        browser = this.GetComponent<Browser>();

        browser.LoadURL("https://www.google.com");
    }


    // Update is called once per frame
    void Update()
    {

    }
}
