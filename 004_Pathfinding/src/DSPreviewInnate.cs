/*
 * Previews the main army fighting two enemies. Start selects the main army and marches it to 6
 * units ahead of the first enemy along that enemy's facing. The arrival callback turns on
 * attacking, locks both enemies and marks the preview finished. From then on Update runs three
 * independent timers: the main army strikes enemy 0 every 2 s, while enemies 0 and 1 strike back
 * every 2.2 s and 2.5 s.
 */
using UnityEngine;

public class DSPreviewInnate : PreviewInnate {
    private bool m_CanAttack;
    private float m_LastAttackTime;
    private float m_LastEnemy1Attack;
    private float m_LastEnemy2Attack;

    public DSPreviewInnate( SkillPreveiwUtil util, int innateId ) : base( util, innateId ) {
    }

    protected override void Start() {
        base.Start();

        m_MainArmy.OnSelected( true );
        m_MainArmy.SetInnateId( m_InnateId );
        m_MainArmy.MoveOrder( m_EnmeyList[0].GetPos() + m_EnmeyList[0].GetTrans().forward*6, OnAttachTarget );
    }

    public override void Update() {
        base.Update();

        if (m_CanAttack && Time.time - m_LastAttackTime > 2) {
            m_LastAttackTime = Time.time;
            m_MainArmy.AttackOrder( m_EnmeyList[0] );
        }

        if (m_CanAttack && Time.time - m_LastEnemy1Attack > 2.2f) {
            m_LastEnemy1Attack = Time.time;
            m_EnmeyList[0].AttackOrder( m_MainArmy );
            // Each enemy strike also raises InnatePreview_Update with this innate id, so listeners
            // hear of it twice per cycle of both timers.
            LogicEventDispatcher.Instance.SendLogicEvent( LogicEventType.InnatePreview_Update, m_InnateId );
        }

        if (m_CanAttack && Time.time - m_LastEnemy2Attack > 2.5f) {
            m_LastEnemy2Attack = Time.time;
            m_EnmeyList[1].AttackOrder( m_MainArmy );
            LogicEventDispatcher.Instance.SendLogicEvent( LogicEventType.InnatePreview_Update, m_InnateId );
        }
    }

    private void OnAttachTarget() {
        m_CanAttack = true;
        IsFinished = true;
        m_EnmeyList[0].OnLocking( true );
        m_EnmeyList[1].OnLocking( true );
        m_MainArmy.DunShouRange.SetActive( true );
    }

    protected override void OnHide() {
        base.OnHide();
        m_MainArmy.OnSelected( false );
        m_MainArmy.SetInnateId( 0 );
        m_CanAttack = false;
    }
}
