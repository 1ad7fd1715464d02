/*
 * Hides its own GameObject when either of the popup's two close buttons is clicked; both buttons
 * are found once in Start by child path, and each path must exist.
 */
using UnityEngine;
using UnityEngine.UI;

public class SupportItem : MonoBehaviour
{
    private Button Close1;
    private Button Close2;
    // Start is called before the first frame update
    void Start()
    {
        Close1 = transform.Find("Popup/CloseButton").GetComponent<Button>();
        Close2 = transform.Find("Popup/Close").GetComponent<Button>();
        Close1.onClick.AddListener(()=> 
        {
            gameObject.SetActive(false);

        });
        Close2.onClick.AddListener(()=> 
        {
            gameObject.SetActive(false);
        });
    }

    private void Update()
    {
        
    }

}
