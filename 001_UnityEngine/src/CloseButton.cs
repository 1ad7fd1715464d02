using UnityEngine;

public class CloseButton : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        gameObject.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(OnClose);
    }

    private void OnClose()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
