/*
 * A boss army for the chapter selected by m_UIJumpChapter. It starts dead when that chapter's boss
 * HP is zero or less, reports damage from HPChange and receives HP through SynchroHp.
 */
using UnityEngine;

public class NetShiliFBBoss : Army
{
    public NetShiliFBBoss()
    {
    }
    
    public override void Initialize(MiliDesc kDef, ESide eMySide)
    {
        base.Initialize(kDef, eMySide);
        if (GamePlayer.Instance.GetForceManager().ForceFubenManager.GetDataByChapter(GamePlayer.Instance.GetForceManager().ForceFubenManager.m_UIJumpChapter).bossHp <= 0)
        {
            m_bDead = true;
        }
    }
    
    //伤害结算前
    public override float HPChange(MiliBase kcaster, float fHpChange, EDamageText eDamageText)
    {
        // Damage goes to the server only with a win result and a non-zero m_startTime; either way,
        // HP itself is not changed here.
        if(FightData.Instance().eBattleResult==EBattleResult.BR_Win && GamePlayer.Instance.GetForceManager().ForceFubenManager.m_startTime!=0)
        {
            NetLogicManager.Instance.GetNetLogic<FightNetLogic>().ReqHurtShiliFBBoss((int)fHpChange);
        }
        
        if(CanBeAttack && !m_bDead)
        {
            ShowSpringText(fHpChange, eDamageText, kcaster);
        }
        return fHpChange;
    }
    
    
    public void SynchroHp(float fhp)
    {
        bool bCacheDead = IsDead();
        float fChange = fhp - GetMiliData().fHP;
        GetMiliData().fHP = fhp;
        if (GetMiliData().fHP <= 0)
        {
            // HP is clamped to 0 through GetHpInit(), and UpdateDeathData runs only on the
            // alive-to-dead transition.
            m_bDead = true;
            GetMiliData().fHP = 0;
        }
        GetMiliData().fHP = Mathf.Min(GetMiliData().fHP, GetHpInit());
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Army_Data_Update_Hp, new object[]{this, fChange});
        if (!bCacheDead && m_bDead)
        {
            UpdateDeathData();
        }
    }

}
