/*
 * Keeps its GameObject across scene loads, then removes only this component.
 */
using UnityEngine;

public class DontDestroyMe : MonoBehaviour
{
    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        Destroy(this);
    }
}
