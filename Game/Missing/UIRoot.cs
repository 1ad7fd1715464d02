// The object the client's pages are made under: App's own object, which carries the Canvas.
using UnityEngine;

public static class UIRoot
{
    public static GameObject FindUIRoot() => App.Instance.gameObject;
}
