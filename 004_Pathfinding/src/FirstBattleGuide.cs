/*
 * Scripts the tutorial for one battle as a single coroutine. Start waits for the opening camera
 * sweep, then walks the player through these steps in order: moving, ordering attacks on two
 * enemies chosen by template id, and casting the current army's big skill. It then switches to
 * another hero, casts that hero's skill, and ends with a focus-attack step against a further
 * enemy. Each step sends a GuideEvent prompt through LogicEventDispatcher, usually sets
 * Time.timeScale to 0, and polls a public bool flag once per frame until it turns true. Nothing in
 * this class sets those flags, so other code must. The steps share FightData's kPlayerOrder,
 * kBattleCamera and bisGuiding settings.
 */
#pragma warning disable 414
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FirstBattleGuide : MonoBehaviour
{
    public int m_nGuideIndex = 0;
    /// <summary>
    /// Enemy template ids compared with GetTempId in Start to pick the first target and the second
    /// target, which the big skill is later aimed at.
    /// </summary>
    private int m_firstID = 400102;
    private int m_thirdID = 400103;
    private int m_nTalkId = 101020;
    /// <summary>
    /// Progress flags polled once per frame by Start; each must be set true from outside this class
    /// for its step to finish.
    /// </summary>
    public bool m_bIfClickMove = false;
    public bool m_bIfReachTarget = false;
    public Vector3 m_nMoveTarget;
    public Army m_curArmy = null;
    public Army m_firstArmy = null;
    public Army m_thirdArmy = null;
    public bool m_bClickFirstEnemy = false;
    public bool m_bClickThirdEnemy = false;
    public int m_nClickEnemyIndex = 0;
    public bool m_bIfClickSkill = false;
    public Army m_armyZhouyu = null;
    public bool m_bSelectZhouyu = false;
    private Army m_armyKnight = null;
    public bool m_bClickZhouyuSkill = false;
    /// <summary>
    /// Template id that picks m_armyZhouyu from the own side once exactly two own armies remain
    /// alive.
    /// </summary>
    private int m_nZhouyuId = 400104;
    private int m_nKnighId = 400106;
    public Army m_armyDoctor = null;
    public bool m_bClickDoctor = false;
    public bool m_bFocusDoctor = false;
    private int m_nDoctorId = 400105;
    public Army m_armyBoss = null;
    public bool m_bClickBoss = false;
    private int m_nBossId = 400101;
    public bool m_bDoctorDead = false;
    private void Awake()
    {
        // Far-off point kept until Start computes the first move target from the army positions.
        m_nMoveTarget = new Vector3(9999f, 9999f, 9999f);
    }

    private void DuiHuaComplete(params object[] args)
    {
        int nIndex = (int)args[1];
        if (nIndex == m_nTalkId)
        {

        }
    }

    IEnumerator Start()
    {
        // Start runs as a coroutine, so each loop yields one frame and the guide does nothing
        // until FightData reports the opening sweep has ended.
        while (FightData.Instance().bShowAroundEnd == false)
        {
            yield return null;
        }
        FightData.Instance().bisGuiding = true;

        yield return new WaitForSeconds(2.5f);
        while (FightData.Instance().kCurrentArmy == null)
        {
            yield return null;
        }

        m_curArmy = FightData.Instance().kCurrentArmy;

        // Picks both targets by template id; both must be present, because their objects and
        // positions are read below with no null check.
        List<Army> enemyList = FightData.Instance().kFightMain.GetArmysBySide(ESide.SIDE_Enemy);
        for (int i = 0; i < enemyList.Count; i++)
        {
            if (enemyList[i].GetTempId() == m_firstID)
            {
                m_firstArmy = enemyList[i];
            }
            else if (enemyList[i].GetTempId() == m_thirdID)
            {
                m_thirdArmy = enemyList[i];
            }
        }

        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Army_Skill_Show, false);
        // The move target lies 30% of the way from the current army to the first enemy: with the
        // army at (0,0,0) and the enemy at (10,0,0) it is (3,0,0).
        m_nMoveTarget = FightData.Instance().kCurrentArmy.GetObj().transform.position * 0.7f + m_firstArmy.GetObj().transform.position * 0.3f;
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "OnMoveTargetPos", m_nMoveTarget);
        // Freezes game time and camera input while the move prompt is up. The polling loop still
        // runs, because yield return null does not depend on timeScale. By contrast, every
        // WaitForSeconds below comes after timeScale has been set back to 1.
        Time.timeScale = 0.0f;
        FightData.Instance().kBattleCamera.enableOperate = false;
        while (m_bIfClickMove == false)
        {
            yield return null;
        }
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "FinishMoveTargetPos");
        Time.timeScale = 1f;

        FightData.Instance().kBattleCamera.FlyTo(m_curArmy);
        // Order handling stays in guide mode while the army walks to the target and the camera
        // follows it.
        FightData.Instance().kPlayerOrder.hasBattleGuide = true;
        while (m_bIfReachTarget == false)
        {
            yield return null;
        }
        yield return new WaitForSeconds(0.2f);
        FightData.Instance().kBattleCamera.FlyTo(m_firstArmy);
        yield return new WaitForSeconds(0.5f);
        FightData.Instance().kPlayerOrder.hasBattleGuide = false;
        // Before each click-on-enemy prompt, hasBattleGuide is cleared and the required army's
        // template id is stored. After the click, the id goes back to 0 and hasBattleGuide is set
        // again, so the id only holds while a prompt is open.
        FightData.Instance().kPlayerOrder.m_nGuideNeedArmyId = m_firstArmy.GetTempId();
        Time.timeScale = 0f;
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "DirectShow", m_firstArmy.GetObj());
        while (m_bClickFirstEnemy == false)
        {
            yield return null;
        }
        FightData.Instance().kPlayerOrder.m_nGuideNeedArmyId = 0;
        Time.timeScale = 1f;
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "OnClick3DObj", m_firstID);
        //点击完毕后就打开相机操作
        FightData.Instance().kPlayerOrder.hasBattleGuide = true;
        FightData.Instance().kBattleCamera.FlyTo(m_firstArmy);
        // The second target is only shown once the first enemy has died.
        while (m_firstArmy.IsDead() == false)
        {
            yield return null;
        }
        yield return new WaitForSeconds(0.5f);

        // Camera point weighted 0.4 on the current army and 0.6 on the second target: with (0,0,0)
        // and (10,0,0) it is (6,0,0).
        Vector3 moveTarget = FightData.Instance().kCurrentArmy.GetObj().transform.localPosition * 0.4f
                                       + m_thirdArmy.GetObj().transform.position * 0.6f;
        FightData.Instance().kBattleCamera.FlyTo(moveTarget);
        yield return new WaitForSeconds(0.5f);
        FightData.Instance().kPlayerOrder.hasBattleGuide = false;
        FightData.Instance().kPlayerOrder.m_nGuideNeedArmyId = m_thirdArmy.GetTempId();
        Time.timeScale = 0f;
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "DirectShow", m_thirdArmy.GetObj());
        while (m_bClickThirdEnemy == false)
        {
            yield return null;
        }
        FightData.Instance().kPlayerOrder.m_nGuideNeedArmyId = 0;
        FightData.Instance().kPlayerOrder.hasBattleGuide = true;
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "OnClick3DObj", m_thirdID);
        Time.timeScale = 1f;

        // The big skill's effect range, read from the skill description table, sets how close the
        // army must be before the skill prompt appears.
        Army.ActiveSkill skill = m_curArmy.GetBigActiveSkill();
        SkillDesc skillDesc = DataManager.Instance.SkillDescContainer.GetData(skill.skillId, skill.skillLv);
        float fEffectRange = skillDesc.m_fEffectRange;
        yield return new WaitForSeconds(2.0f);
        skill.skillCurrentTime = 0.0f;
        // Keeps looping until both conditions hold: the cooldown has finished, and the army is
        // strictly closer to the second target than the effect range.
        while (skill.IsColdDownFinish() == false || Vector3.Distance(m_curArmy.GetPos(), m_thirdArmy.GetPos()) >= fEffectRange)
        {
            yield return null;
        }
        //技能CD显示
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Army_Skill_Show, true);

        Time.timeScale = 0f;
        // bisGuiding is cleared while the player must press a UI button, here and at each later
        // button prompt, and set again once the press is seen.
        FightData.Instance().bisGuiding = false;

        // The skill button sits under MyHero_Pnl, so the prompt waits for that panel to be active.
        // It then finds the button by a path built from the army's template id.
        while (GUIManager.Instance.GetView<FightView>().GetChildByPath("MyHero_Pnl").activeSelf == false)
        {
            yield return null;
        }

        GameObject curSkillBtn = GUIManager.Instance.GetView<FightView>().GetChildByPath("MyHero_Pnl/RightButtom/Skills/" + m_curArmy.GetTempId() + "/Skill");
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "SkillCDOver", curSkillBtn);

        while (m_bIfClickSkill == false)
        {
            yield return null;
        }
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "OnClickSkill");
        Time.timeScale = 1f;
        while (m_thirdArmy.IsDead() == false)
        {
            yield return null;
        }

        // Continues only when exactly two own armies are alive, summons excluded.
        while (FightData.Instance().kFightMain.GetAliveArmiesCountBySideWitoutSummon(ESide.SIDE_Self) != 2)
        {
            yield return null;
        }
        FightData.Instance().bisGuiding = true;
        FightData.Instance().kBattleCamera.enableOperate = false;
        FightData.Instance().kPlayerOrder.hasBattleGuide = true;
        List<Army> selfList = FightData.Instance().kFightMain.GetArmysBySide(ESide.SIDE_Self);
        for (int i = 0; i < selfList.Count; i++)
        {
            if (selfList[i].GetTempId() == m_nZhouyuId)
            {
                m_armyZhouyu = selfList[i];
            }
        }
        yield return new WaitForSeconds(1.0f);

        // The hero's head portrait is found under the portrait grid by its template id.
        GameObject objZhouYu = GUIManager.Instance.GetView<FightView>().GetChildByPath("MyHero_Pnl/Wgt_HeadPortrait/Wgt_Self/Grid/" + m_armyZhouyu.GetTempId());
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "OnClickHeroHead", objZhouYu);
        FightData.Instance().bisGuiding = false;
        Time.timeScale = 0f;
        while (m_bSelectZhouyu == false)
        {
            yield return null;
        }
        // The chosen hero becomes the current army once the head click is reported.
        FightData.Instance().kCurrentArmy = m_armyZhouyu;
        FightData.Instance().bisGuiding = true;
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "FinishClickHeroHead");
        Time.timeScale = 1f;

        // Waits for an object with template id m_nKnighId to exist. The as-cast leaves
        // m_armyKnight null if that object is not an Army.
        while (FightData.Instance().kFightMain.GetMiliByTempId(m_nKnighId) == null)
        {
            yield return null;
        }
        m_armyKnight = FightData.Instance().kFightMain.GetMiliByTempId(m_nKnighId) as Army;
        FightData.Instance().kBattleCamera.FlyTo(m_armyKnight);
        yield return new WaitForSeconds(1.0f);
        Army.ActiveSkill zhouyuSkill = m_armyZhouyu.GetBigActiveSkill();
        SkillDesc desc = DataManager.Instance.SkillDescContainer.GetData(zhouyuSkill.skillId, zhouyuSkill.skillLv);
        float range = desc.m_fEffectRange;
        yield return new WaitForSeconds(0.5f);

        while (zhouyuSkill.IsColdDownFinish() == false)
        {
            yield return null;
        }
        // Waits until some enemy stands within the skill's effect range of m_armyZhouyu's
        // position.
        while (FightData.Instance().kFightMain.FindNearestArmyBySideInRange(ESide.SIDE_Enemy, m_armyZhouyu.GetPos(), range, false) == null)
        {
            yield return null;
        }

        yield return new WaitForSeconds(0.5f);
        Time.timeScale = 0;
        GameObject objSkillZhouyu = GUIManager.Instance.GetView<FightView>().GetChildByPath("MyHero_Pnl/RightButtom/Skills/" + m_armyZhouyu.GetTempId() + "/Skill");
        FightData.Instance().bisGuiding = false;
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "SkillCDOver", objSkillZhouyu);
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Army_Skill_Show, true);
        while (m_bClickZhouyuSkill == false)
        {
            yield return null;
        }
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "OnClickSkill");
        Time.timeScale = 1f;
        FightData.Instance().bisGuiding = true;

        // Waits for exactly two enemies to remain alive, summons excluded, then lets the fight run
        // 4.5 seconds before the next prompt.
        while (FightData.Instance().kFightMain.GetAliveArmiesCountBySideWitoutSummon(ESide.SIDE_Enemy) != 2)
        {
            yield return null;
        }
        yield return new WaitForSeconds(4.5f);

        while (GUIManager.Instance.GetView<FightView>().GetChildByPath("MyHero_Pnl").activeSelf == false)
        {
            yield return null;
        }
        // Looks up the doctor and boss by template id in the current enemy list; m_armyDoctor must
        // be found for the steps below.
        enemyList = FightData.Instance().kFightMain.GetArmysBySide(ESide.SIDE_Enemy);
        for (int i = 0; i < enemyList.Count; i++)
        {
            if (enemyList[i].GetTempId() == m_nDoctorId)
            {
                m_armyDoctor = enemyList[i];
            }
            else if (enemyList[i].GetTempId() == m_nBossId)
            {
                m_armyBoss = enemyList[i];
            }
        }
        // The focus-attack button fetched here is the object activated later, once the hero panel
        // is showing again.
        GameObject objFireFocus = GUIManager.Instance.GetView<FightView>().GetChildByPath("MyHero_Pnl/RightButtom/Command/Grid/BtnFocusAttack");
        FightData.Instance().kBattleCamera.FlyTo(m_armyDoctor);
        FightData.Instance().kPlayerOrder.m_nGuideNeedArmyId = m_armyDoctor.GetTempId();
        FightData.Instance().kPlayerOrder.hasBattleGuide = false;
        FightData.Instance().kPlayerOrder.enabled = true;
        Time.timeScale = 0f;
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "DirectShow", m_armyDoctor.GetObj());
        while (m_bClickDoctor == false)
        {
            yield return null;
        }
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "OnClick3DObj", m_nDoctorId);
        FightData.Instance().kPlayerOrder.m_nGuideNeedArmyId = 0;
        Time.timeScale = 1f;
        FightData.Instance().kPlayerOrder.hasBattleGuide = true;
        while (GUIManager.Instance.GetView<FightView>().GetChildByPath("MyHero_Pnl").activeSelf == false)
        {
            yield return null;
        }
        objFireFocus.SetActive(true);
        Time.timeScale = 0f;
        objFireFocus = GUIManager.Instance.GetView<FightView>().GetChildByPath("MyHero_Pnl/RightButtom/Command/Grid/BtnFocusAttack");
        FightData.Instance().bisGuiding = false;
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "OnClickFireFocus", objFireFocus);
        while (m_bFocusDoctor == false)
        {
            yield return null;
        }
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "FinishClickFireFocus");
        FightData.Instance().bisGuiding = true;
        Time.timeScale = 1f;
        // Final state: guide flag cleared, normal speed, order handling out of guide mode, and
        // camera input restored.
        FightData.Instance().bisGuiding = false;
        Time.timeScale = 1f;
        FightData.Instance().kPlayerOrder.hasBattleGuide = false;
        FightData.Instance().kBattleCamera.enableOperate = true;
        FightData.Instance().bisGuiding = false;
        yield return null;
    }
}
