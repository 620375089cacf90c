/*
 * Hands the main army the whole enemy list, then marches it to a point 21 units ahead of the
 * second enemy along that enemy's facing. On arrival it locks that enemy, shows its QunshangRange
 * and marks the preview finished. From then on Update orders an attack on the second enemy every 2
 * s, until OnHide clears the flag and the list.
 */
using UnityEngine;

public class QSPreviewInnate : PreviewInnate {
    private bool m_CanAttack;
    private float m_LastAttackTime;

    public QSPreviewInnate( SkillPreveiwUtil util, int innateId ) : base( util, innateId ) {
    }

    protected override void Start() {
        base.Start();

        m_MainArmy.OnSelected( true );
        m_MainArmy.SetInnateId( m_InnateId );
        m_MainArmy.SetEnemeyList( m_EnmeyList );
        m_MainArmy.MoveOrder( m_EnmeyList[1].GetPos() + m_EnmeyList[1].GetTrans().forward*21, OnAttachTarget );
    }

    public override void Update() {
        base.Update();
        if (m_CanAttack && Time.time - m_LastAttackTime > 2) {
            m_LastAttackTime = Time.time;
            m_MainArmy.AttackOrder( m_EnmeyList[1] );
        }
    }

    private void OnAttachTarget() {
        m_CanAttack = true;
        IsFinished = true;
        m_EnmeyList[1].OnLocking( true );
        m_EnmeyList[1].QunshangRange.SetActive( true );
    }

    protected override void OnHide() {
        base.OnHide();
        m_MainArmy.OnSelected( false );
        m_MainArmy.SetInnateId( 0 );
        m_MainArmy.SetEnemeyList( null );
        m_CanAttack = false;
    }
}
