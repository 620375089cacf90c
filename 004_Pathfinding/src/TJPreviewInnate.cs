/*
 * Previews the charge innate. Start locks the first enemy and moves the selected main army toward
 * it; on arrival OnAmry1ReachTarget starts the charge. The charge's end raises an update event,
 * marks the preview finished and lets Update order an attack every 2+ seconds. OnHide undoes the
 * selection and innate.
 */
using UnityEngine;


/// <summary>
/// 突击天赋技能演示
/// </summary>
public class TJPreviewInnate : PreviewInnate
{
    private bool m_Army1CanAttack = false;
    private float m_Army1AttackTime = 0;

    public TJPreviewInnate(SkillPreveiwUtil util, int innateId) : base(util, innateId)
    {

    }

    protected override void Start()
    {
        base.Start();

        m_EnmeyList[0].OnLocking(true);

        m_MainArmy.OnSelected(true);
        m_MainArmy.SetInnateId(m_InnateId);
        // The destination is 20 units along the direction to the first enemy: from (0,0,0) toward
        // an enemy at (0,0,50) it is (0,0,20).
        m_MainArmy.MoveOrder(m_MainArmy.GetPos() + (m_EnmeyList[0].GetPos() - m_MainArmy.GetPos()).normalized * 20f, OnAmry1ReachTarget);
        m_MainArmy.TujiRange.SetActive(true);

    }

    private void OnAmry1ReachTarget()
    {
        m_MainArmy.TujiRange.SetActive(false);
        m_MainArmy.SetBlinkTarget(m_EnmeyList[0], OnTujiFinished);
    }

    public override void Update()
    {
        base.Update();

        if (m_Army1CanAttack && Time.time - m_Army1AttackTime > 2)
        {
            m_Army1AttackTime = Time.time;
            m_MainArmy.AttackOrder(m_EnmeyList[0]);
        }
    }

    private void OnTujiFinished()
    {
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.InnatePreview_Update, m_InnateId);

        m_Army1CanAttack = true;
        IsFinished = true;
    }

    protected override void OnHide()
    {
        base.OnHide();

        m_MainArmy.OnSelected(false);
        m_MainArmy.SetInnateId(0);

        m_MainArmy.SetEnemeyList(null);

        m_Army1CanAttack = false;
    }
}
