/*
 * Creates up to four effect instances from effect prefabs named in the inspector, attaches them
 * under this object, and lets each be replayed or hidden on its own. Awake loads each named prefab
 * through ResourcesManager, parents the instance with zeroed local position, rotation and unit
 * scale, and prepares it with NsEffectManager.SetReplayEffect. It then hides all of them with
 * ResetEffect. The private Show and Close pairs either replay an effect from the start or
 * deactivate it, and each does nothing when its effect was never created.
 */
using UnityEngine;

//---------------------------------------------------
// 动作事件(for Mech)
//---------------------------------------------------
public class AnimationEvent : MonoBehaviour 
{
    //effect obj list
    public string effect1Name;
    public string effect2Name;
    public string effect3Name;
    /// <summary>
    /// Name of the child transform that effect3 is attached to; Awake looks it up with FindChild,
    /// while the other three effects sit directly under this object.
    /// </summary>
    public string effect3ParentName;
    public string effect4Name;

    /// <summary>
    /// Filled in Awake; each stays null when its name is empty or the prefab could not be loaded,
    /// and every method below checks for that.
    /// </summary>
    private GameObject effect1 = null;
    private GameObject effect2 = null;
    private GameObject effect3 = null;
    private GameObject effect4 = null;

    /// <summary>
    /// Awake calls this last so every effect starts hidden; it is public so other code can hide all
    /// of them at once.
    /// </summary>
    public void ResetEffect()
    {
        if (effect1 != null)
        {
            effect1.SetActive(false);
        }
        if (effect2 != null)
        {
            effect2.SetActive(false);
        }
        if (effect3 != null)
        {
            effect3.SetActive(false);
        }
        if (effect4 != null)
        {
            effect4.SetActive(false);
        }
    }

    /// <summary>
    /// Returns a fresh instance of the effect prefab, or null when ResourcesManager finds nothing
    /// by that name.
    /// </summary>
    private GameObject CreateEffect(string name)
    {
        var prefab = ResourcesManager.Instance.LoadEffectPrefab(name);
        return prefab != null ? Instantiate(prefab) as GameObject : null;
    }

    void Awake()
    {
        if (effect1Name != string.Empty)
        {
            effect1 = CreateEffect(effect1Name);
        }
        if (effect2Name != string.Empty)
        {
            effect2 = CreateEffect(effect2Name);
        }
        if (effect3Name != string.Empty)
        {
            effect3 = CreateEffect(effect3Name);
        }
        if (effect4Name != string.Empty)
        {
            effect4 = CreateEffect(effect4Name);
        }

        if (effect1 != null)
        {
            effect1.transform.parent = this.transform;
            effect1.transform.localPosition = Vector3.zero;
            effect1.transform.localScale = Vector3.one;
            effect1.transform.localRotation = Quaternion.identity;
            NsEffectManager.SetReplayEffect(effect1);
        }
        if (effect2 != null)
        {
            effect2.transform.parent = this.transform;
            effect2.transform.localPosition = Vector3.zero;
            effect2.transform.localScale = Vector3.one;
            effect2.transform.localRotation = Quaternion.identity;
            NsEffectManager.SetReplayEffect(effect2);
        }
        if (effect3 != null)
        {
            // When no child matches effect3ParentName, FindChild returns null and the effect
            // becomes a root object, so the zeroed local values below place it at the world
            // origin.
            effect3.transform.parent = this.transform.FindChild(effect3ParentName);
            effect3.transform.localPosition = Vector3.zero;
            effect3.transform.localScale = Vector3.one;
            effect3.transform.localRotation = Quaternion.identity;
            NsEffectManager.SetReplayEffect(effect3);
        }
        if (effect4 != null)
        {
            effect4.transform.parent = this.transform;
            effect4.transform.localPosition = Vector3.zero;
            effect4.transform.localScale = Vector3.one;
            effect4.transform.localRotation = Quaternion.identity;
            NsEffectManager.SetReplayEffect(effect4);
        }
        ResetEffect();
    }

    /// <summary>
    /// These private methods have no callers in this class; Unity can reach such methods by name,
    /// for example from animation clip events. Show restarts the effect through RunReplayEffect,
    /// and Close only deactivates it.
    /// </summary>
    private void ShowEffect1()
    {
        if (effect1 != null)
        {
            NsEffectManager.RunReplayEffect(effect1,true);
        }
    }
    private void CloseEffect1()
    {
        if (effect1 != null)
        {
            effect1.SetActive(false);
        }
    }

    private void ShowEffect2()
    {
        if (effect2 != null)
        {
            NsEffectManager.RunReplayEffect(effect2,true);
        }
    }
    private void CloseEffect2()
    {
        if (effect2 != null)
        {
            effect2.SetActive(false);
        }
    }

    private void ShowEffect3()
    {
        if (effect3 != null)
        {
            NsEffectManager.RunReplayEffect(effect3, true);
        }
    }
    private void CloseEffect3()
    {
        if (effect3 != null)
        {
            effect3.SetActive(false);
        }
    }

    private void ShowEffect4()
    {
        if (effect4 != null)
        {
            NsEffectManager.RunReplayEffect(effect4, true);
        }
    }
    private void CloseEffect4()
    {
        if (effect4 != null)
        {
            effect4.SetActive(false);
        }
    }
}
