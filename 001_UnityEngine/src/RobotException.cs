using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class RobotException : MonoBehaviour
{
    private TMP_Text m_Text;
    [HideInInspector]
    public int uid;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Init(string text)
    {
        m_Text = transform.GetComponent<TMP_Text>();
        m_Text.text = text;
    }

    public void ChangeText(string text)
    {
        if(m_Text == null)
        {
            m_Text = transform.GetComponent<TMP_Text>();
        }
        m_Text.text = text;
    }

    public void DestroySelf()
    {
        Destroy(this.gameObject);
    }
}
