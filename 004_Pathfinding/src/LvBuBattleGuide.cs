/*
 * Runs a scripted tutorial for one battle as a single coroutine that Unity starts. It waits for
 * fight events to finish and for three living allied armies, then finds each hero and the enemy
 * leader by template id. It then walks the player through three rounds: highlight a hero portrait
 * and wait for its selection flag, let the battle run until that hero's big skill is ready, then
 * pause and highlight the skill button until the matching flag turns true. Between steps it
 * switches FightData's guiding, camera and order state, and it restores that state at the end.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LvBuBattleGuide : MonoBehaviour {
    /// <summary>
    /// Start checks each of these step flags once per frame. Nothing in this class sets any of
    /// them, so each guided step ends only when its flag turns true from outside.
    /// </summary>
    public bool m_bSelctZhangFei = false;
    public bool m_bClickChaoFeng = false;
    public bool m_bSelectLiuBei = false;
    public bool m_bClickBianLong = false;
    public bool m_bSelectGuanYu = false;

    public bool m_bGuanYuBeiXi = false;
    public bool m_bGuanYuSkill = false;
    public Army m_armyLiuBei = null;
    public Army m_armyGuanyu = null;
    public Army m_armyZhangFei = null;
    public Army m_armyLvBu = null;

    /// <summary>
    /// Start compares these template ids against GetTempId to pick out each army. Later steps use
    /// the found armies without a null check, so every id must match an army.
    /// </summary>
    int m_nLiuBeiID = 400905;
    int m_nGuanYuId = 400904;
    int m_nZhangFeiId = 400906;
    int m_nLvBuId = 400903;

    /// <summary>
    /// Start fills this list with every enemy whose template id is not m_nLvBuId.
    /// </summary>
    public List<Army> m_armyXiaoBingList = new List<Army>();
    public Vector3 m_nMoveTarget = new Vector3(99999.0f, 99999.0f, 99999.0f);

    void Awake()
    {
    }

	// Use this for initialization
	IEnumerator Start () {
        // Waits until the fight event manager exists and no fight event is running. The null test
        // comes first, so IsInFightEvent is never called on a missing manager.
        while (FightData.Instance().kFightEventManager == null || FightData.Instance().kFightEventManager.IsInFightEvent())
        {
            yield return null;
        }

        FightData.Instance().bisGuiding = true;
        FightData.Instance().kBattleCamera.enableOperate = false;
        FightData.Instance().kPlayerOrder.hasBattleGuide = true;

        // Counts only living armies on the player's side that are not summons, and waits for
        // exactly three. Any other count keeps the coroutine here.
        while(FightData.Instance().kFightMain.GetAliveArmiesCountBySideWitoutSummon(ESide.SIDE_Self) != 3)
        {
            yield return null;
        }

        // WaitForSeconds runs on scaled time, so this wait and the later timed waits only advance
        // while Time.timeScale is not zero.
        yield return new WaitForSeconds(1.0f);

        List<Army> selfList = FightData.Instance().kFightMain.GetArmysBySide(ESide.SIDE_Self);
        for (int i = 0; i < selfList.Count; ++i)
        {
            if (selfList[i].GetTempId() == m_nLiuBeiID)
            {
                m_armyLiuBei = selfList[i];
            }

            if (selfList[i].GetTempId() == m_nGuanYuId)
            {
                m_armyGuanyu = selfList[i];
            }

            if (selfList[i].GetTempId() == m_nZhangFeiId)
            {
                m_armyZhangFei = selfList[i];
            }
        }

        List<Army> enemyList = FightData.Instance().kFightMain.GetArmysBySide(ESide.SIDE_Enemy);
        for (int i = 0; i < enemyList.Count; ++i)
        {
            if (enemyList[i].GetTempId() == m_nLvBuId)
            {
                m_armyLvBu = enemyList[i];
            }
            else
            {
                m_armyXiaoBingList.Add(enemyList[i]);
            }
        }

        // A fight event may start after the armies appear, so the guide waits again before it
        // touches the UI.
        while (FightData.Instance().kFightEventManager.IsInFightEvent())
        {
            yield return null;
        }

        // Each portrait is found by adding the hero's template id to the grid path, so the grid
        // children must be named by those ids.
        GameObject objZhangFei = GUIManager.Instance.GetView<FightView>().GetChildByPath("MyHero_Pnl/Wgt_HeadPortrait/Wgt_Self/Grid/" + m_armyZhangFei.GetTempId());
        GameObject objGuanYu = GUIManager.Instance.GetView<FightView>().GetChildByPath("MyHero_Pnl/Wgt_HeadPortrait/Wgt_Self/Grid/" + m_armyGuanyu.GetTempId());
        GameObject objLiuBei = GUIManager.Instance.GetView<FightView>().GetChildByPath("MyHero_Pnl/Wgt_HeadPortrait/Wgt_Self/Grid/" + m_armyLiuBei.GetTempId());

        // Calls ResetCurrentTime on each active skill of the enemy leader. The same reset runs
        // again before each later phase.
        for (int i = 0; i < m_armyLvBu.GetActiveSkills().Count; ++i)
        {
            m_armyLvBu.GetActiveSkills()[i].ResetCurrentTime();
        }

        // Each guided click follows one pattern. Clear bisGuiding and freeze time, then send the
        // guide event with the object to highlight. Poll the flag with yield return null, which
        // still runs when the time scale is zero. Then record the chosen army as kCurrentArmy,
        // close the prompt, set bisGuiding and resume time.
        FightData.Instance().bisGuiding = false;
        Time.timeScale = 0.0f;
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, new object[] { "OnClickHeroHead", objZhangFei });
        while(!m_bSelctZhangFei)
        {
            yield return null;
        }
        FightData.Instance().kCurrentArmy = m_armyZhangFei;
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, new object[] { "FinishClickHeroHead" });

        FightData.Instance().bisGuiding = true;
        Time.timeScale = 1.0f;

        Army.ActiveSkill skill = m_armyZhangFei.GetBigActiveSkill();
        // The skill's effect range is read from the skill description table, keyed by skill id and
        // level.
        SkillDesc skillDesc = DataManager.Instance.SkillDescContainer.GetData(skill.skillId, skill.skillLv);
        float fEffectRange = skillDesc.m_fEffectRange;

        yield return new WaitForSeconds(0.5f);
        skill.skillCurrentTime = 0;
        // Keeps waiting while any one of these holds: the cooldown is not finished, the hero is
        // fEffectRange or more from the enemy leader, or the hero is being beaten back. For
        // example, with a range of 6 and a distance of 7, it keeps waiting even after the cooldown
        // ends.
        while (!skill.IsColdDownFinish() || Vector3.Distance(m_armyZhangFei.GetPos(), m_armyLvBu.GetPos()) >= fEffectRange || m_armyZhangFei.m_bIsBeatBack)
        {
            yield return null;
        }

        // The skill button sits under MyHero_Pnl, so time is frozen only once that panel is
        // active.
        while (!GUIManager.Instance.GetView<FightView>().GetChildByPath("MyHero_Pnl").activeSelf)
        {
            yield return null;
        }

        Time.timeScale = 0.0f;
        // The skill button path is built from the hero's template id, in the same way as the
        // portrait paths.
        GameObject curSkillBtn = GUIManager.Instance.GetView<FightView>().GetChildByPath("MyHero_Pnl/RightButtom/Skills/" + m_armyZhangFei.GetTempId() + "/Skill");
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, new object[] { "SkillCDOver", curSkillBtn });
        FightData.Instance().bisGuiding = false;
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Army_Skill_Show, new object[] { true });

        while(!m_bClickChaoFeng)
        {
            yield return null;
        }
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, new object[] { "OnClickSkill" });

        Time.timeScale = 1.0f;
        FightData.Instance().bisGuiding = true;

        for (int i = 0; i < m_armyLvBu.GetActiveSkills().Count; ++i)
        {
            m_armyLvBu.GetActiveSkills()[i].ResetCurrentTime();
        }

        // Gives the battle 3.5 seconds of running time after the skill click. Guiding is then
        // cleared while the next portrait prompt waits for the panel.
        yield return new WaitForSeconds(3.5f);
        FightData.Instance().bisGuiding = false;
        while (!GUIManager.Instance.GetView<FightView>().GetChildByPath("MyHero_Pnl").activeSelf)
        {
            yield return null;
        }

        Time.timeScale = 0.0f;
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, new object[] { "OnClickHeroHead", objLiuBei });
        while (!m_bSelectLiuBei)
        {
            yield return null;
        }
        FightData.Instance().kCurrentArmy = m_armyLiuBei;
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, new object[] { "FinishClickHeroHead" });

        FightData.Instance().bisGuiding = true;
        Time.timeScale = 1.0f;

        // Unlike the first hero's wait, this one has no range test, only the cooldown and
        // beaten-back checks.
        Army.ActiveSkill skill1 = m_armyLiuBei.GetBigActiveSkill();
        yield return new WaitForSeconds(0.5f);
        skill1.skillCurrentTime = 0;
        while (!skill1.IsColdDownFinish() || m_armyLiuBei.m_bIsBeatBack)
        {
            yield return null;
        }

        while (!GUIManager.Instance.GetView<FightView>().GetChildByPath("MyHero_Pnl").activeSelf)
        {
            yield return null;
        }

        Time.timeScale = 0.0f;
        GameObject curSkillBtn1 = GUIManager.Instance.GetView<FightView>().GetChildByPath("MyHero_Pnl/RightButtom/Skills/" + m_armyLiuBei.GetTempId() + "/Skill");
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, new object[] { "SkillCDOver", curSkillBtn1 });
        FightData.Instance().bisGuiding = false;
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Army_Skill_Show, new object[] { true });

        while (!m_bClickBianLong)
        {
            yield return null;
        }
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, new object[] { "OnClickSkill" });

        FightData.Instance().bisGuiding = true;
        Time.timeScale = 1.0f;

        for (int i = 0; i < m_armyLvBu.GetActiveSkills().Count; ++i)
        {
            m_armyLvBu.GetActiveSkills()[i].ResetCurrentTime();
        }

        // A shorter pause of 2.5 seconds follows this skill before the last hero is prompted.
        yield return new WaitForSeconds(2.5f);
        FightData.Instance().bisGuiding = false;
        while (!GUIManager.Instance.GetView<FightView>().GetChildByPath("MyHero_Pnl").activeSelf)
        {
            yield return null;
        }


        Time.timeScale = 0.0f;
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, new object[] { "OnClickHeroHead", objGuanYu });
        while (!m_bSelectGuanYu)
        {
            yield return null;
        }
        FightData.Instance().kCurrentArmy = m_armyGuanyu;
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, new object[] { "FinishClickHeroHead" });

        FightData.Instance().bisGuiding = true;
        // Once the third hero is chosen, the enemy leader is ordered to attack the first hero and
        // its skill timers are reset again. Player orders are limited to the leader's id through
        // m_nGuideNeedArmyId, and the camera flies to the leader.
        m_armyLvBu.AttackOrder(m_armyZhangFei);
        for (int i = 0; i < m_armyLvBu.GetActiveSkills().Count; ++i)
        {
            m_armyLvBu.GetActiveSkills()[i].ResetCurrentTime();
        }
        FightData.Instance().kPlayerOrder.m_nGuideNeedArmyId = m_nLvBuId;
        FightData.Instance().kBattleCamera.FlyTo(m_armyLvBu);

        while (!GUIManager.Instance.GetView<FightView>().GetChildByPath("MyHero_Pnl").activeSelf)
        {
            yield return null;
        }

        Time.timeScale = 0.0f;
        // hasBattleGuide is cleared before DirectShow points at the leader's 3D object. Time stays
        // frozen until m_bGuanYuBeiXi turns true.
        FightData.Instance().kPlayerOrder.hasBattleGuide = false;
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, new object[] { "DirectShow", m_armyLvBu.GetObj() });
        while (!m_bGuanYuBeiXi)
        {
            yield return null;
        }

        FightData.Instance().bisGuiding = true;
        Time.timeScale = 1.0f;
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, new object[] { "OnClick3DObj", 400901 });

        // The third hero goes through the same cooldown wait and skill-button prompt as the second
        // hero.
        Army.ActiveSkill skill2 = m_armyGuanyu.GetBigActiveSkill();
        yield return new WaitForSeconds(0.5f);
        skill2.skillCurrentTime = 0;
        while (!skill2.IsColdDownFinish() || m_armyGuanyu.m_bIsBeatBack)
        {
            yield return null;
        }

        while (!GUIManager.Instance.GetView<FightView>().GetChildByPath("MyHero_Pnl").activeSelf)
        {
            yield return null;
        }

        Time.timeScale = 0.0f;
        GameObject curSkillBtn2 = GUIManager.Instance.GetView<FightView>().GetChildByPath("MyHero_Pnl/RightButtom/Skills/" + m_armyGuanyu.GetTempId() + "/Skill");
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, new object[] { "SkillCDOver", curSkillBtn2 });
        FightData.Instance().bisGuiding = false;
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Army_Skill_Show, new object[] { true });

        while (!m_bGuanYuSkill)
        {
            yield return null;
        }
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, new object[] { "OnClickSkill" });

        FightData.Instance().bisGuiding = true;
        Time.timeScale = 1.0f;

        // Final restore: guiding is cleared, the skill UI is shown, time resumes, the army id
        // limit returns to 0, order guidance is turned off and the player gets camera control
        // back.
        FightData.Instance().bisGuiding = false;
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Army_Skill_Show, new object[] { true });
        Time.timeScale = 1.0f;
        FightData.Instance().kPlayerOrder.m_nGuideNeedArmyId = 0;
        FightData.Instance().kPlayerOrder.hasBattleGuide = false;
        FightData.Instance().kBattleCamera.enableOperate = true;
        yield return null;
    }
}
