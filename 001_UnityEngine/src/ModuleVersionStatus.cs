/*
 * Fills a UI element with a version number and module text, then sets its background sprite and
 * text colour from an integer status: 0 greys it out, 1 shows green, and any other value shows
 * yellow.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ModuleVersionStatus : MonoBehaviour
{
    private UnityEngine.UI.Image ModuleVersion;

    private TextMeshProUGUI VersionNum;

    private TextMeshProUGUI ModuleVersionText;

    [HideInInspector]
    public int id;

    public void Init(string versionNum, string moduleText, int status, int _id)
    {
        // Child references are looked up by name on every call, so Init needs no earlier setup; a
        // renamed or missing child makes the lookup throw.
        InitGameObject();
        VersionNum.text = versionNum;
        ModuleVersionText.text = moduleText;
        id = _id;
        switch (status)
        {
            case 0:
                ModuleVersion.sprite = SpriteManager.Get("ServerUI_RobotPanelGrayBg");
                ModuleVersionText.color = new Color(1f, 1f, 1f, 0.5f);
                // This overrides the version text assigned above, so status 0 always shows an
                // empty version number.
                VersionNum.text = "";
                break;
            case 1:
                ModuleVersion.sprite = SpriteManager.Get("ServerUI_RobotPanelGreenBg");
                ModuleVersionText.color = new Color(0.27450982f, 0.7921569f, 0.48235294f);
                break;
            // Any status other than 0 or 1, negatives included, gets the yellow style.
            default:
                ModuleVersion.sprite = SpriteManager.Get("ServerUI_RobotPanelYellowBg");
                ModuleVersionText.color = new Color(1f, 0.62352943f, 0.039215688f);
                break;
        }
    }

    private void InitGameObject()
    {
        ModuleVersion = transform.Find("ModuleVersion").GetComponent<Image>();
        VersionNum = transform.Find("VersionNum").GetComponent<TextMeshProUGUI>();
        // This text is searched for under the ModuleVersion image, not the root, so the image must
        // be found first.
        ModuleVersionText = ModuleVersion.transform.Find("ModuleVersionText").GetComponent<TextMeshProUGUI>();
    }
}
