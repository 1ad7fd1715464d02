/*
 * Collects a username and password from two TMP input fields when the login button is clicked,
 * posts them as JSON to a login endpoint, and moves the app to the SelectMatch state when the
 * reply carries error code 0.
 */
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class LoginPage : MonoBehaviour
{
    private TextMeshProUGUI username;
    private TextMeshProUGUI pwd;
    private Button btnLogin;

    void Start()
    {
        // Children are found by path under this object, so renaming BtnLogin, UserName or PassWord
        // in the prefab breaks these lookups.
        btnLogin = gameObject.transform.Find("BtnLogin").GetComponent<Button>();
        btnLogin.onClick.AddListener(OnBtnLogin);
        username = gameObject.transform.Find("UserName/Text Area/Text").GetComponent<TextMeshProUGUI>();
        pwd = gameObject.transform.Find("PassWord/Text Area/Text").GetComponent<TextMeshProUGUI>();

    }

    void OnBtnLogin()
    {
        // Text is read from the input fields on each click rather than from the text components
        // cached in Start.
        string nameText = gameObject.transform.Find("UserName").GetComponent<TMP_InputField>().text;
        string pwdText = gameObject.transform.Find("PassWord").GetComponent<TMP_InputField>().text;
        LoginUser record = new LoginUser(nameText, pwdText);
        // Not awaited: the request continues on its own and this method returns, so the log below
        // comes before any result.
        LoginWebAsync(record);

        Debuger.Log(DebugLogEnum.COMMON, "login web game system");
    }

    async Task LoginWebAsync(LoginUser user)
    {
        string json = JsonConvert.SerializeObject(user);
        var jsonContent = new StringContent(json, Encoding.UTF8, "application/json");
        string loginStr = "https://edu.example/api/rm/login";
        try
        {
            using (var client = new HttpClient())
            {
                var response = await client.PostAsync(loginStr, jsonContent);
                string responseString = await response.Content.ReadAsStringAsync();
                // A body that parses but lacks error_code leaves the int at 0, which the check
                // below treats as success; a null result counts as failure.
                LoginResult loginResult = JsonConvert.DeserializeObject<LoginResult>(responseString);
                if (loginResult != null && loginResult.error_code == 0)
                {
                    Debuger.Log(DebugLogEnum.COMMON, "login web game system result:success");
                    App.Instance.SetState(eAppState.SelectMatch);
                }
                else
                {
                    Debuger.Log(DebugLogEnum.COMMON, "login web game system result:error");
                }
            }
        }
        catch (System.Exception e)
        {
            Debuger.Log(DebugLogEnum.COMMON, "login web game system result:error " + e.Message);
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
}

class LoginUser
{
    public string username { get; set; }
    public string password { get; set; }
    public LoginUser(string name, string pwd)
    {
        username = name;
        password = pwd;
    }

}

class LoginResult
{
    [JsonProperty("reason")]
    public string reason;
    [JsonProperty("error_code")]
    public int error_code;
}
