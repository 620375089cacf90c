/*
 * Base for the preview unit states, caching the game object's PreviewUnit component as m_kOwner so
 * each state drives that unit.
 */
using UnityEngine;

/// <summary>
/// 剑客士兵状态基类
/// </summary>
public class PreviewUnitState : FSMState
{
    protected PreviewUnit m_kOwner; // 剑客战士兵单位对象
    // 构造函数
    public PreviewUnitState(StateID eID, GameObject kGameObject)
        : base(eID, kGameObject)
    {
        m_kOwner = kGameObject.GetComponent<PreviewUnit>();
    }
}
