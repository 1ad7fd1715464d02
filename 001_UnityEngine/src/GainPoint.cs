/*
 * Draws the gain point widget every frame from the login state and from each team's
 * occupiedGainPoint flag. Start resolves the child images and texts by path. Update calls
 * UpdateOnline when App.Instance.app_login_time is positive and UpdateOffline otherwise. Both
 * paths set the same six elements, so switching between them leaves no color or label from the
 * other state behind.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class GainPoint : MonoBehaviour
{
    private Image RedOccupied;
    private Image BlueOccupied;
    private Image PointImage;
    private TextMeshProUGUI RedOccupiedText;
    private TextMeshProUGUI BlueOccupiedText;
    private TextMeshProUGUI State;
    void Start()
    {
        InitGameObject();
    }
    /// <summary>
    /// The paths are nested: the point image and state text sit under the GainPoint child, and each
    /// label sits under its own bar. Renaming any of these in the prefab makes Find return null and
    /// throw on GetComponent.
    /// </summary>
    private void InitGameObject()
    {
        RedOccupied = transform.Find("RedOccupied").GetComponent<Image>();
        BlueOccupied = transform.Find("BlueOccupied").GetComponent<Image>();
        PointImage = transform.Find("GainPoint/PointImage").GetComponent<Image>();
        RedOccupiedText = transform.Find("RedOccupied/RedOccupiedText").GetComponent<TextMeshProUGUI>();
        BlueOccupiedText = transform.Find("BlueOccupied/BlueOccupiedText").GetComponent<TextMeshProUGUI>();
        State = transform.Find("GainPoint/State").GetComponent<TextMeshProUGUI>();
    }
    void Update()
    {
        if(App.Instance.app_login_time > 0)
        {
            UpdateOnline();
        }
        else
        {
            UpdateOffline();
        }
    }
    private void UpdateOnline()
    {
        PointImage.sprite = SpriteManager.Get("ServerUI_GainPointActive");
        State.color = new Color(1, 1, 1, 0.9f);
        // Each team is checked on its own, so both bars can show as occupied at once. A team that
        // occupies the point gets an opaque team-colored bar and a visible label. Otherwise the
        // bar falls back to 10% white and the label hides.
        if (App.Instance.Team[(int)UserIDConvertor.Team.RED].occupiedGainPoint)
        {
            RedOccupied.color = new Color(0.94118f, 0.22745f, 0.18824f, 1);
            RedOccupiedText.gameObject.SetActive(true);
        }
        else
        {
            RedOccupied.color = new Color(1, 1, 1, 0.1f);
            RedOccupiedText.gameObject.SetActive(false);
        }
        if (App.Instance.Team[(int)UserIDConvertor.Team.BLUE].occupiedGainPoint)
        {
            BlueOccupied.color = new Color(0.12157f, 0.63922f, 0.96471f, 1);
            BlueOccupiedText.gameObject.SetActive(true);
        }
        else
        {
            BlueOccupied.color = new Color(1, 1, 1, 0.1f);
            BlueOccupiedText.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Offline shows the idle sprite, dimmer state text (alpha 0.7, against 0.9 online), both bars
    /// at 10% white, and both labels hidden.
    /// </summary>
    private void UpdateOffline()
    {
        PointImage.sprite = SpriteManager.Get("ServerUI_GainPoint");
        State.color = new Color(1, 1, 1, 0.7f);
        RedOccupied.color = new Color(1, 1, 1, 0.1f);
        BlueOccupied.color = new Color(1, 1, 1, 0.1f);
        RedOccupiedText.gameObject.SetActive(false);
        BlueOccupiedText.gameObject.SetActive(false);
    }
}
