using UnityEngine;

/// <summary>
/// The blob shadow of one unit. It holds a slot of the ShadowPool while shown and writes the
/// unit's ground position and size into it every frame. Locked shadows stay at the height the
/// unit had when the shadow was shown, so a unit that rises leaves its shadow on the ground.
/// </summary>
public class ShadowEffect : MonoBehaviour
{
    public Vector2 size = Vector2.one;

    private ShadowPool m_Pool;
    private int m_BatchId = -1;
    private bool m_IsShow = true;
    private bool m_IsLockHeight = true;
    private float m_LockedHeight;

    public void SetPool(ShadowPool pool)
    {
        if (m_Pool != pool)
        {
            ReleaseSlot();
            m_Pool = pool;
        }
        m_LockedHeight = transform.position.y;
        if (m_IsShow && enabled && gameObject.activeInHierarchy)
        {
            ApplySlot();
        }
    }

    public void LockHeight(bool isLock)
    {
        m_IsLockHeight = isLock;
        m_LockedHeight = transform.position.y;
    }

    public void Show()
    {
        m_IsShow = true;
        m_LockedHeight = transform.position.y;
        ApplySlot();
    }

    public void Hide()
    {
        m_IsShow = false;
        ReleaseSlot();
    }

    void OnEnable()
    {
        if (m_IsShow)
        {
            ApplySlot();
        }
    }

    void OnDisable()
    {
        ReleaseSlot();
    }

    void OnDestroy()
    {
        ReleaseSlot();
    }

    void LateUpdate()
    {
        if (m_Pool == null || m_BatchId < 0)
        {
            return;
        }
        Vector3 pos = transform.position;
        if (m_IsLockHeight)
        {
            pos.y = m_LockedHeight;
        }
        m_Pool.UpdateEffect(m_BatchId, pos, new Vector3(size.x * 0.5f, 0, size.y * 0.5f));
    }

    private void ApplySlot()
    {
        if (m_Pool != null && m_BatchId < 0)
        {
            m_BatchId = m_Pool.ApplyEffect();
        }
    }

    private void ReleaseSlot()
    {
        if (m_Pool != null && m_BatchId >= 0)
        {
            m_Pool.Release(m_BatchId);
        }
        m_BatchId = -1;
    }
}
