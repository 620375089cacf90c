/*
 * Flies arrows along a gravity arc toward targets and draws each one through an ArrowPool slot.
 * SetTarget reserves a slot and works out the launch velocities. Update then applies gravity each
 * frame, pushes position and velocity to the pool, and releases the slot once the arrow is near
 * its target or its lifetime runs out. Dispose releases every slot still held.
 */
using System.Collections.Generic;
using UnityEngine;


public class ArrowEffect
{
    #region private var
    private ArrowPool m_ArrowPool;

    private float Gravity = 30.0f;

    private class Arrow
    {
        public Vector3 m_ArrowPosition;
        public Vector3 m_CurVelH;
        public Vector3 m_CurVelV;
        public int m_ArrowId = -1;
        public float m_LifeTime;
        public Vector3 m_ArrowTarget = Vector3.zero;
    }

    private List<Arrow> m_Arrow;
    #endregion

    /**
        \brief 构造函数
    */
    public ArrowEffect(ArrowPool pool)
    {
        m_ArrowPool = pool;
        m_Arrow = new List<Arrow>();
    }

    /**
        \brief 发射箭矢
        \param target 箭矢的目标位置
        \param casterPos 箭矢起始位置
    */
    public void SetTarget(Vector3 target, Vector3 casterPos, float fSpeed, float Gravity, ArrowPool.ArrowType ArrowType)
    {
        this.Gravity = Gravity;
        if (m_ArrowPool != null)
        {
            Arrow tmpArrow = new Arrow();
            tmpArrow.m_ArrowId = m_ArrowPool.ApplyEffect(ArrowType);
            // Aims 1.8 units above the given point; both the arc and the hit test use this raised
            // target.
            target.y += 1.8f;
            tmpArrow.m_ArrowTarget = target;

            tmpArrow.m_CurVelH = Vector3.zero;
            Vector3 vVel = tmpArrow.m_ArrowTarget - casterPos;
            float Dis = vVel.magnitude;
            float nTime = Dis / fSpeed;
            tmpArrow.m_CurVelH = vVel.normalized * fSpeed;
            tmpArrow.m_CurVelV = Vector3.zero;
            // Upward speed chosen so gravity brings the arrow back onto the straight
            // caster-to-target line exactly on arrival: distance 20, speed 10 and gravity 30 give
            // a 2 s flight, vy = 30, and 30·2 − 30·2²/2 = 0.
            tmpArrow.m_CurVelV.y = Gravity * nTime / 2;

            tmpArrow.m_ArrowPosition = casterPos;

            // Seconds before Update releases the arrow even if it never gets near the target.
            tmpArrow.m_LifeTime = 2.0f;

            m_Arrow.Add(tmpArrow);
        }
    }

    /**
        \brief 释放
    */
    public void Dispose()
    {
        if (m_ArrowPool != null)
        {
            for (int i = m_Arrow.Count - 1; i >= 0; i--)
            {
                m_ArrowPool.Release(m_Arrow[i].m_ArrowId);
                m_Arrow.Remove(m_Arrow[i]);
            }
        }
    }

    /**
        \brief 每帧更新
    */
    public void Update(float fDelta)
    {
        if (m_ArrowPool != null)
        {
            // Walks backwards so removing arrow i does not shift the arrows still to visit.
            for (int i = m_Arrow.Count - 1; i >= 0; i--)
            {
                m_Arrow[i].m_CurVelV.y += -Gravity * fDelta;
                Vector3 tmpVel = (m_Arrow[i].m_CurVelH + m_Arrow[i].m_CurVelV);
                m_Arrow[i].m_ArrowPosition += tmpVel * fDelta;
                if (m_Arrow[i].m_ArrowId >= 0)
                    m_ArrowPool.UpdateEffect(m_Arrow[i].m_ArrowId, m_Arrow[i].m_ArrowPosition, m_Arrow[i].m_CurVelH + m_Arrow[i].m_CurVelV);
                //寿命周期
                m_Arrow[i].m_LifeTime -= fDelta;
                // Counts as a hit within about 0.71 units, since the squared distance must be
                // below 0.5.
                if ((m_Arrow[i].m_ArrowPosition - m_Arrow[i].m_ArrowTarget).sqrMagnitude < 0.5f || m_Arrow[i].m_LifeTime < 0)
                {
                    m_ArrowPool.Release(m_Arrow[i].m_ArrowId);
                    m_Arrow.Remove(m_Arrow[i]);
                }
            }
        }
    }
}
