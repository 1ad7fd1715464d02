/*
 * Data-only component carrying a popup's identity, ordering, placement and coexistence flags; the
 * fields are hidden from the Inspector and left for code to set.
 */
using UnityEngine;

public class PopAttribute : MonoBehaviour
{
    //  唯一ID
    [HideInInspector] public PopID uid;

    [HideInInspector] public string popPrefabName;

    //  类型
    [HideInInspector] public PopType type;

    //  优先级
    [HideInInspector] public int priority;

    //  共存性
    [HideInInspector] public bool coexistence;

    //  偏移性  
    [HideInInspector] public bool deviation;

    //  唯一性
    [HideInInspector] public bool isUnique;

    //  位置
    [HideInInspector] public Vector3 position;
}
