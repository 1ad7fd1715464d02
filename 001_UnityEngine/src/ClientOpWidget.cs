/*
 * Fills two grids with ClientOptItem rows. Robots 1 to 7 except 5 go into RedTeamGrid, and 101 to
 * 107 except 105 go into BlueTeamGrid, twelve rows in all. Each row is given its robot ID right
 * after instantiation.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AddressableAssets;

public class ClientOpWidget : MonoBehaviour
{
    GameObject redteam;
    GameObject blueteam;
    GameObject itemPrefab; // released at destroy, as the items use it

    void Start()
    {
        redteam = transform.Find("RedTeamGrid").gameObject;
        blueteam = transform.Find("BlueTeamGrid").gameObject;

        for (int i = 1; i <= 7; i++)
        {
            if (i != 5)
            {
                // Loads synchronously; the first asset handle is kept in itemPrefab for OnDestroy,
                // and every later load is released at once after instantiating.
                GameObject asset = Addressables.LoadAssetAsync<GameObject>("ServerUI/ClientOptItem").WaitForCompletion();
                GameObject item_child = Object.Instantiate(asset, redteam.transform,false);
                if (itemPrefab == null) itemPrefab = asset; else Addressables.Release(asset);
                item_child.GetComponent<ClientTeamOptItem>().SetRobotID(i);
            }
        }

        for (int i = 101; i <= 107; i++)
        {
            if (i != 105)
            {
                GameObject asset = Addressables.LoadAssetAsync<GameObject>("ServerUI/ClientOptItem").WaitForCompletion();
                GameObject item_child = Object.Instantiate(asset, blueteam.transform, false);
                if (itemPrefab == null) itemPrefab = asset; else Addressables.Release(asset);
                item_child.GetComponent<ClientTeamOptItem>().SetRobotID(i);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnDestroy()
    {
        if (itemPrefab != null) Addressables.Release(itemPrefab);
    }
}
