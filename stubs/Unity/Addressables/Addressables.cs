// Stand-in for Unity Addressables: all content is local, so there are no catalog updates or downloads; a loaded asset is a blank one of the asked type, named after the last part of its key.
using System;
using System.Collections.Generic;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.AddressableAssets.ResourceLocators;

namespace UnityEngine.AddressableAssets.ResourceLocators
{
    public interface IResourceLocator
    {
        IEnumerable<object> Keys { get; }
    }
}

namespace UnityEngine.AddressableAssets
{
    public static class Addressables
    {
        public static AsyncOperationHandle<IResourceLocator> InitializeAsync()
        {
            return new AsyncOperationHandle<IResourceLocator>();
        }

        public static AsyncOperationHandle<List<string>> CheckForCatalogUpdates(bool autoReleaseHandle)
        {
            return new AsyncOperationHandle<List<string>> { Result = new List<string>() };
        }

        public static AsyncOperationHandle<List<IResourceLocator>> UpdateCatalogs(IEnumerable<string> catalogs, bool autoReleaseHandle)
        {
            return new AsyncOperationHandle<List<IResourceLocator>> { Result = new List<IResourceLocator>() };
        }

        public static AsyncOperationHandle<long> GetDownloadSizeAsync(object key)
        {
            return new AsyncOperationHandle<long> { Result = 0 };
        }

        public static AsyncOperationHandle DownloadDependenciesAsync(object key, bool autoReleaseHandle)
        {
            return new AsyncOperationHandle();
        }

        public static AsyncOperationHandle<TObject> LoadAssetAsync<TObject>(object key)
        {
            string name = key.ToString();
            name = name.Substring(name.LastIndexOf('/') + 1);
            object asset = typeof(TObject) == typeof(GameObject) ? new GameObject(name) : Activator.CreateInstance(typeof(TObject));
            if (asset is Object o) o.name = name;
            return new AsyncOperationHandle<TObject> { Result = (TObject)asset };
        }

        public static AsyncOperationHandle<GameObject> InstantiateAsync(object key, Transform parent = null, bool instantiateInWorldSpace = false, bool trackHandle = true)
        {
            GameObject prefab = LoadAssetAsync<GameObject>(key).Result;
            GameObject instance = Object.Instantiate(prefab, instantiateInWorldSpace ? null : parent);
            if (instantiateInWorldSpace) instance.transform.SetParent(parent, true);
            Object.Destroy(prefab);
            return new AsyncOperationHandle<GameObject> { Result = instance };
        }

        // Each load makes its own asset, so releasing an asset (or the handle that loaded it) frees it.
        public static void Release<TObject>(TObject obj)
        {
            object asset = obj is AsyncOperationHandle h ? h.Asset : obj;
            if (asset is Object o) Object.Destroy(o);
        }

        // Every instance here comes from InstantiateAsync, so releasing one destroys it.
        public static bool ReleaseInstance(GameObject instance)
        {
            if (instance == null) return false;
            Object.Destroy(instance);
            return true;
        }
    }
}
