/*
 * A single client's software version row. Each frame it looks up this client's entry in
 * App.Instance.engineVersionState and shows a grey, green or yellow badge by versionState. Init
 * stores the id and display name, and Start finds the widgets and asynchronously loads a CJK font
 * for the label. The font handle is released on destroy.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;
using TMPro;

public class SoftwareVersionItem : MonoBehaviour
{
    TextMeshProUGUI labelText;
    Image versionBg;
    TextMeshProUGUI versionText;

    private int clientID;
    private string displayName;
    private bool isInited;
    /// <summary>
    /// The handle is kept so OnDestroy can release the font asset this component loaded.
    /// </summary>
    private AsyncOperationHandle<TMP_FontAsset> fontHandle;

    void Start()
    {
        labelText = transform.Find("RobotID").GetComponent<TextMeshProUGUI>();
        versionBg = transform.Find("ModuleVersionStatus/ModuleVersion").GetComponent<Image>();
        versionText = transform.Find("ModuleVersionStatus/ModuleVersion/ModuleVersionText").GetComponent<TextMeshProUGUI>();

        // Init may run before Start, when the text fields are not yet found, so the stored name is
        // applied here once they are.
        if (isInited && labelText != null)
            labelText.text = displayName;

        fontHandle = Addressables.LoadAssetAsync<TMP_FontAsset>("Fonts/NotoSansCJKsc-Medium SDF");
        // The callback checks labelText because it may complete after the label has been lost. On
        // failure, the label keeps its existing font.
        fontHandle.Completed += h =>
        {
            if (h.Status == AsyncOperationStatus.Succeeded && h.Result != null && labelText != null)
                labelText.font = h.Result;
        };
    }

    void OnDestroy()
    {
        // If Start never ran, the handle keeps its default value and IsValid returns false, so
        // nothing is released.
        if (fontHandle.IsValid())
            Addressables.Release(fontHandle);
    }

    public void Init(int id, string name)
    {
        clientID = id;
        displayName = name;
        isInited = true;
    }

    void Update()
    {
        if (!isInited || versionBg == null)
            return;

        if (labelText != null)
            labelText.text = displayName;

        S1BattleProto2024EngineVersionState state = App.Instance.engineVersionState;
        S1BattleProto2024EngineVersionData data = null;
        if (state != null)
        {
            // This is a linear search over the first dataNum entries for this clientID, stopping
            // at the first match. With no state or no match, data stays null.
            for (int i = 0; i < (int)state.dataNum; i++)
            {
                if (state.VersionData[i].clientID == clientID)
                {
                    data = state.VersionData[i];
                    break;
                }
            }
        }

        // A missing entry is treated like versionState 0: grey "不适用" at half alpha. State 1 is
        // green, and any other state is yellow with the current version.
        if (data == null || data.versionState == 0)
        {
            versionBg.sprite = SpriteManager.Get("ServerUI_RobotPanelGrayBg");
            versionText.text = "不适用";
            versionText.color = new Color(1f, 1f, 1f, 0.5f);
        }
        else if (data.versionState == 1)
        {
            versionBg.sprite = SpriteManager.Get("ServerUI_RobotPanelGreenBg");
            versionText.text = data.curVersion;
            versionText.color = new Color(70.0f / 255.0f, 202.0f / 255.0f, 123.0f / 255.0f);
        }
        else
        {
            versionBg.sprite = SpriteManager.Get("ServerUI_RobotPanelYellowBg");
            versionText.text = data.curVersion;
            versionText.color = new Color(255.0f / 255.0f, 159.0f / 255.0f, 10.0f / 255.0f);
        }
    }
}
