using UnityEngine;

/// <summary>
/// 死亡状态
/// </summary>
public class PreviewUnitDeath : PreviewUnitState
{
    private float m_fTime;			// 已经死亡的时间

    // 构造函数
    public PreviewUnitDeath(StateID eID, GameObject kGameObject)
        : base(eID, kGameObject)
    {
    }

    /// <summary>
    /// 检查状态转换条件
    /// </summary>
    public override StateID CheckTransitions()
    {
        // Once something clears the dead flag, the unit revives through idle.
        if (!m_kOwner.GetIsDead())
        {
            // 准备再次复活
            return StateID.UNIT_SID_IDLE;
        }
        return m_eID;
    }

    /// <summary>
    /// 进入状态
    /// </summary>
    public override void Enter()
    {
        // 重置计时器
        m_fTime = 0f;

        // 播放死亡动画
        m_kOwner.PlayAnim("death");
        // 隐藏阴影
        m_kOwner.HideShadow();
    }

    /// <summary>
    /// 退出状态
    /// </summary>
    public override void Exit()
    {
        // 显示阴影
        m_kOwner.ShowShadow();
        // 显示
        m_kOwner.Show();
    }

    /// <summary>
    /// 状态的逻辑处理
    /// </summary>
    public override void Update(float fDelta)
    {
        // After 5 seconds the body is hidden. Exit shows it again and restores the shadow, so a
        // revived unit is visible.
        m_fTime += fDelta;
        // 如果到了标准时间则隐藏
        if (m_fTime > 5f)
        {
            m_kOwner.Hide();
        }
    }
}
