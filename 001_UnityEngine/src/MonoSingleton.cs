/*
 * Base class that keeps one live component of type T per scene and exposes it through a static
 * Instance. The getter searches the scene on first use. Awake registers the first component to
 * wake and destroys the GameObject of any later one. Initlize and UnInitlize are hooks that run
 * only on the registered component, from its Awake and OnDestroy.
 */
using UnityEngine;

public abstract class MonoSingleton<T> : MonoBehaviour where T : MonoBehaviour 
{
    static T instance;
    private bool isSingle;
    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                var instances = FindObjectsOfType(typeof(T));

                if (instances.Length == 0)
                {
                    Debuger.Warning(DebugLogEnum.COMMON, "An instance of " + typeof(T) + " is needed in the scene, but there is none.");
                }
                else if (instances.Length > 1)
                {
                    // Keeps the first object found and destroys the others down to index 1. Only
                    // those components are destroyed here, whereas Awake destroys a duplicate's
                    // whole GameObject.
                    for (int i = instances.Length - 1; i > 0; i--)
                    {
                        Destroy(instances[i]);
                    }
                    instance = (T)instances[0];
                    Debuger.Error(DebugLogEnum.COMMON, "MonoSingleton " + typeof(T) + " should never be more than 1 in scene!");
                }
                else
                {
                    instance = (T)instances[0];
                }
            }
            return instance;
        }
    }

    protected virtual void Awake()
    {
        var instances = FindObjectsOfType(typeof(T));
        // True when nothing is registered yet, or when the getter already found this same
        // component before it woke.
        isSingle = instance == null || instance == this;
        if (isSingle)
        {
            instance = this as T;
            Initlize();
        }
        else
        {
            Debuger.Error(DebugLogEnum.COMMON, "MonoSingleton " + typeof(T) + " should never be more than 1 in scene!");
            Destroy(gameObject);
        }
    }

    protected virtual void OnDestroy()
    {
        if (isSingle)
        {
            UnInitlize();
        }
    }

    protected virtual void Initlize()
    {

    }

    protected virtual void UnInitlize()
    {

    }
}
