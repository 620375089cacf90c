using UnityEngine;

/// <summary>
/// A buff on a scene actor (town player, NPC): it shows the buff's effect on the actor until
/// Remove. A timed buff counts its time in real seconds from when it was added; time 0 in the
/// table means it lasts until removed.
/// </summary>
public class PlayerBuff
{
    private int m_Id;
    private PlayerBuffDesc m_BaseData;
    private SceneUnit m_Owner;
    private float m_Time;
    private float m_StartTime;
    private Transform m_Effect;

    public PlayerBuff(int id, SceneUnit owner)
        : this(id, owner, -1f)
    {
    }

    /// <summary>
    /// time is the seconds left; a negative time takes the table's time.
    /// </summary>
    public PlayerBuff(int id, SceneUnit owner, float time)
    {
        m_Id = id;
        m_Owner = owner;
        m_BaseData = DataManager.Instance.PlayerBuffDescContainier.GetData(id);
        m_Time = time;
        if (m_Time < 0)
        {
            m_Time = m_BaseData != null ? m_BaseData.m_time : 0;
        }
        m_StartTime = Time.realtimeSinceStartup;

        if (m_BaseData != null && !string.IsNullOrEmpty(m_BaseData.m_effect) && m_Owner.m_Transform != null)
        {
            m_Effect = EffectManager.Instance.ShowEffectAtTrans(m_Owner.m_Transform, m_BaseData.m_effect, 0);
        }
    }

    public int Id
    {
        get { return m_Id; }
    }

    public PlayerBuffDesc BaseData
    {
        get { return m_BaseData; }
    }

    /// <summary>
    /// Seconds left of a timed buff; 0 or less once it has run out.
    /// </summary>
    public float GetLeftTime()
    {
        return m_Time - (Time.realtimeSinceStartup - m_StartTime);
    }

    public void Remove()
    {
        if (m_Effect != null)
        {
            EffectManager.Instance.HideEffect(m_Effect);
            m_Effect = null;
        }
    }
}
