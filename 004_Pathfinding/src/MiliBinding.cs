using System;
using UnityEngine;

[Serializable]
public class MiliBinding : MonoBehaviour
{
    [SerializeField]
    MiliBase kOwner;

    public static void BindMiliBase(GameObject gameObject, MiliBase miliBase)
    {
        // Adds a component that stores the owner on the GameObject, so GetOwner can find it later
        // from the object alone.
        var binding = gameObject.AddComponent<MiliBinding>();
        binding.kOwner = miliBase;
    }

    public static MiliBase GetOwner(GameObject gameObject)
    {
        MiliBinding binding = gameObject.GetComponent<MiliBinding>();
        // An object that was never bound has no binding, so the result is null.
        if (binding != null)
        {
            return binding.kOwner;
        }
        return null;
    }

}
