/*
 * Stages a two-army preview against the first enemy. Once the base class calls Start, the second
 * army marches to a point 7 units ahead of that enemy along its facing. Its arrival callback then
 * sends the main army to the mirror point 7 units behind the enemy. Each arrival sets a flag that
 * Update turns into an attack order every 2 s, and the main army's arrival marks the preview
 * finished so the base class restarts it.
 */
using UnityEngine;

public class BXPreviewInnate : PreviewInnate {
    private bool m_Army2CanAttack;
    private float m_Army2AttackTime;
    private bool m_MainArmyCanAttack;
    private float m_MainArmyAttackTime;

    public BXPreviewInnate( SkillPreveiwUtil util, int innateId ) : base( util, innateId ) {
    }

    protected override void Start() {
        base.Start();
        m_Army2.MoveOrder( m_EnmeyList[0].GetPos() + m_EnmeyList[0].GetTrans().forward*7, OnAmry2ReachTarget );
    }

    private void OnAmry2ReachTarget() {
        m_Army2CanAttack = true;
        m_EnmeyList[0].OnLocking( true );
        m_MainArmy.OnSelected( true );
        m_MainArmy.SetInnateId( m_InnateId );
        m_MainArmy.MoveOrder( m_EnmeyList[0].GetPos() + m_EnmeyList[0].GetTrans().forward*7*-1, OnMainArmyReachTarget );
    }

    private void OnMainArmyReachTarget() {
        m_MainArmyCanAttack = true;
        m_EnmeyList[0].BeiciRange.SetActive( true );
        IsFinished = true;
    }

    public override void Update() {
        base.Update();
        // The timestamps start at 0 and Start runs at least 2.5 s into play, so the first order
        // goes out on the first Update after each flag is set.
        if (m_Army2CanAttack && Time.time - m_Army2AttackTime > 2) {
            m_Army2AttackTime = Time.time;
            m_Army2.AttackOrder( m_EnmeyList[0] );
        }

        if (m_MainArmyCanAttack && Time.time - m_MainArmyAttackTime > 2) {
            m_MainArmyAttackTime = Time.time;
            m_MainArmy.AttackOrder( m_EnmeyList[0] );
        }
    }

    protected override void OnHide() {
        base.OnHide();
        m_MainArmy.OnSelected( false );
        m_MainArmy.SetInnateId( 0 );
        m_MainArmy.SetEnemeyList( null );
        // Clearing both flags stops Update from issuing further attack orders once the preview is
        // hidden.
        m_Army2CanAttack = false;
        m_MainArmyCanAttack = false;
    }
}
