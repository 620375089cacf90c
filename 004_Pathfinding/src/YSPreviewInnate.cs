/*
 * Previews the long-shot innate. Start selects the main army, sets its innate and moves it to a
 * point in front of the first enemy. On arrival it locks that enemy, marks the preview finished
 * and lets Update attack every 2+ seconds.
 */
using UnityEngine;

/// <summary>
/// 远射天赋技能
/// </summary>
public class YSPreviewInnate : PreviewInnate
{
    private bool m_CanAttack = false;
    private float m_LastAttackTime = 0;

    public YSPreviewInnate(SkillPreveiwUtil util, int innateId)
        :base(util, innateId)
    {

    }

    protected override void Start()
    {
        base.Start();

        m_MainArmy.OnSelected(true);
        m_MainArmy.SetInnateId(m_InnateId);
        // The point is 18 units along the enemy's own facing from its position.
        m_MainArmy.MoveOrder(m_EnmeyList[0].GetPos() + m_EnmeyList[0].GetTrans().forward * 18, OnAttachTarget);
        m_MainArmy.YuansheRange.SetActive(true);
    }

    public override void Update()
    {
        base.Update();

        if (m_CanAttack && Time.time - m_LastAttackTime > 2)
        {
            m_LastAttackTime = Time.time;
            m_MainArmy.AttackOrder(m_EnmeyList[0]);
        }
    }

    private void OnAttachTarget()
    {
        m_CanAttack = true;
        IsFinished = true;
        m_EnmeyList[0].OnLocking(true);
    }

    protected override void OnHide()
    {
        base.OnHide();

        m_MainArmy.OnSelected(false);
        m_MainArmy.SetInnateId(0);

        m_CanAttack = false;
    }
}
