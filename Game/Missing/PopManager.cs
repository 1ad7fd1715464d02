// Keeps ServerUI's pop-up windows by PopID: makes them from their prefab under itself, shows, hides and destroys them.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AddressableAssets;

public class PopManager : MonoBehaviour
{
    public Dictionary<PopID, GameObject> Popup = new Dictionary<PopID, GameObject>();

    public void CreatePopSync(string prefabName, PopID uid, bool visible)
    {
        // A second create for a PopID already kept does nothing, even with another prefab, so the
        // first window stays.
        if (Popup.ContainsKey(uid))
            return;
        // WaitForCompletion blocks until the instance exists, placed in this manager's local
        // space.
        GameObject pop = Addressables.InstantiateAsync(prefabName, transform, false, true).WaitForCompletion();
        SetPopAttribute(pop, uid).popPrefabName = prefabName;
        pop.SetActive(visible);
    }

    public PopAttribute SetPopAttribute(GameObject pop, PopID uid)
    {
        // A PopAttribute already on the prefab is reused; the map entry for uid is overwritten, so
        // it points at the newest object.
        PopAttribute attr = pop.GetComponent<PopAttribute>() ?? pop.AddComponent<PopAttribute>();
        attr.uid = uid;
        Popup[uid] = pop;
        return attr;
    }

    /// <summary>
    /// A missing entry and a destroyed object (Unity's == null) both count as hidden.
    /// </summary>
    public bool IsVisible(PopID uid) => Popup.TryGetValue(uid, out GameObject pop) && pop != null && pop.activeSelf;

    public void SetVisible(PopID uid, bool visible)
    {
        if (Popup.TryGetValue(uid, out GameObject pop) && pop != null)
            pop.SetActive(visible);
    }

    public void DestroyPop(PopID uid)
    {
        if (Popup.TryGetValue(uid, out GameObject pop))
        {
            // Removing the entry first lets a later CreatePopSync for this id make a fresh window.
            Popup.Remove(uid);
            Destroy(pop);
        }
    }
}
