using UnityEngine;

/// <summary>
/// Destroys its object fTime seconds after it becomes active.
/// </summary>
public class AutoDestory : MonoBehaviour
{
    public float fTime = 1f;

    void Update()
    {
        fTime -= Time.deltaTime;
        if (fTime <= 0f)
        {
            Destroy(gameObject);
        }
    }
}
