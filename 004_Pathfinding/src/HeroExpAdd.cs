using UnityEngine;

/// <summary>
/// One hero row of the battle result's exp list. The row is cloned from the template and stays
/// hidden until the result view turns the rows on together.
/// </summary>
public class HeroExpAdd
{
    public GameObject _cacheObj;
    public long m_HeroUid;

    public HeroExpAdd(GameObject obj, long heroUid)
    {
        _cacheObj = obj;
        m_HeroUid = heroUid;
        _cacheObj.SetActive(false);
    }
}
