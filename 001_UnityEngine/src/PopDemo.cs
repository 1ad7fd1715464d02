using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;

public class PopDemo : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Addressables.InstantiateAsync("PopDemo/Prefabs/Canvas").Completed += (objs) =>
        {
            GameObject returnObj = objs.Result;
            returnObj.transform.SetParent(transform);
        };
    }

    // Update is called once per frame
    void Update()
    {

    }
}
