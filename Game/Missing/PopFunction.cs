// Brings a clicked pop-up window in front of the others under the same parent.
using UnityEngine;

public static class PopFunction
{
    public static void SetPopFrist(GameObject pop) => pop.transform.SetAsLastSibling();
}
