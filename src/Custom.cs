using UnityEngine;
using UnityEngine.AI;
using DG.Tweening;
using ControlFreak2;

/// <summary>
/// Static helpers that set arrays of objects active or inactive, either at once or after a DOTween
/// delay.
/// </summary>
public static class Custom 
{
    /// <summary>
    /// This state is shared. A second delayed call made before the first one fires replaces the
    /// array and the flag, so both callbacks apply the latest values.
    /// </summary>
    static GameObject[] TempObjects;
    static bool EnableOrDisable;

    /// <summary>
    /// Stores the objects and the flag, and applies them after InTime seconds.
    /// </summary>
    public static void EnableDisableObjects(GameObject[] objects, float InTime, bool isEnable)
    {
        TempObjects = objects;
        EnableOrDisable = isEnable;
        DOVirtual.DelayedCall(InTime, SetStoredObjectsActive);
    }

    public static void EnableDisableObjects(GameObject[] objects, bool isEnable)
    {
        for (int i = 0; i < objects.Length; i++)
        {
            objects[i].SetActive(isEnable);
        }
    }

    static void SetStoredObjectsActive()
    {
        for (int i = 0; i < TempObjects.Length; i++)
        {
            TempObjects[i].SetActive(EnableOrDisable);
        }
    }

}
