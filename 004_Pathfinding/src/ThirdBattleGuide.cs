/*
 * Runs a tutorial on moving and focus fire as one coroutine. After the opening pass it hides the
 * skill UI for two seconds, waits for a current army, and finds four enemies by literal template
 * ids. It then marks a ground point for a move order and prompts the focus-attack button. If the
 * first enemy is still alive 1.5 seconds later, it points at that enemy and prompts focus attack a
 * second time. This class does not set the click flags, and it only writes m_nFightFocusTime in
 * the else branch, which sets it to 2.
 */
using UnityEngine;
using System.Collections;

public class ThirdBattleGuide : MonoBehaviour {

    public Army m_curArmy;
    public Army m_armyCounSellor;
    public Army m_armyBow;
    public Army m_armyKnight;
    public Army m_armySpear;
    public bool m_bIfClickHero_1 = false;
    public bool m_bIfClickHero_2 = false;
    public bool m_bIfClickHero_3 = false;
    public bool m_bIfClickHero_4 = false;
    /// <summary>
    /// Counts uses of focus attack. The first prompt waits for the count to leave 0, and the second
    /// waits while it stays at 1.
    /// </summary>
    public int m_nFightFocusTime = 0;
    public bool m_bIfClickMove = false;
    public Vector3 m_nMoveTarget;
	// Use this for initialization
	IEnumerator Start () {

        while (!FightData.Instance().bShowAroundEnd)
        {
            yield return null;
        }

        FightData.Instance().bisGuiding = true;
        FightData.Instance().kBattleCamera.enableOperate = false;

        FightData.Instance().kPlayerOrder.hasBattleGuide = true;
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Army_Skill_Show, new object[] { false });

        yield return new WaitForSeconds(2.0f);

        FightData.Instance().bisGuiding = false;
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Army_Skill_Show, new object[] { true });

        while(FightData.Instance().kCurrentArmy == null)
        {
            yield return null;
        }

        m_curArmy = FightData.Instance().kCurrentArmy;
        var enemyList = FightData.Instance().kFightMain.GetArmysBySide(ESide.SIDE_Enemy);
        // Any field whose id does not match an enemy stays null. The rest of Start reads only
        // m_armyCounSellor and m_curArmy.
        for (int i = 0; i < enemyList.Count; ++i)
        {
            if (enemyList[i].GetTempId() == 400302)
            {
                m_armyCounSellor = enemyList[i];
            }
            else if (enemyList[i].GetTempId() == 400303)
            {
                m_armyBow = enemyList[i];
            }
            else if (enemyList[i].GetTempId() == 400301)
            {
                m_armyKnight = enemyList[i];
            }
            else if (enemyList[i].GetTempId() == 400304)
            {
                m_armySpear = enemyList[i];
            }
        }

        GameObject objFireFocus = GUIManager.Instance.GetView<FightView>().GetChildByPath("MyHero_Pnl/RightButtom/Command/Grid/BtnFocusAttack");
        FightData.Instance().kBattleCamera.enableOperate = false;

        // The move target lies 40 percent of the way from the current army to the enemy. For
        // example, positions (0,0,0) and (10,0,0) give (4,0,0).
        m_nMoveTarget = FightData.Instance().kCurrentArmy.GetObj().transform.position * 0.6f + m_armyCounSellor.GetObj().transform.position * 0.4f;
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, new object[] { "OnMoveTargetPos", m_nMoveTarget });
        Time.timeScale = 0.0f;
        FightData.Instance().kPlayerOrder.hasBattleGuide = false;
        FightData.Instance().kBattleCamera.enableOperate = false;
        // yield return null keeps polling while Time.timeScale is 0, where a WaitForSeconds would
        // not advance.
        while (!m_bIfClickMove)
        {
            yield return null;
        }

        FightData.Instance().kPlayerOrder.hasBattleGuide = true;
        // The focus button sits under MyHero_Pnl, so the prompt waits for that panel first.
        while (!GUIManager.Instance.GetView<FightView>().GetChildByPath("MyHero_Pnl").activeSelf)
        {
            yield return null;
        }

        Time.timeScale = 0.0f;
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, new object[] { "OnClickFireFocus", objFireFocus });
        while (m_nFightFocusTime == 0)
        {
            yield return null;
        }

        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, new object[] { "FinishClickFireFocus" });
        Time.timeScale = 1.0f;

        FightData.Instance().bisGuiding = true;

        yield return new WaitForSeconds(1.5f);

        // The second round runs only if the enemy survived the first focus attack. Otherwise the
        // counter is set straight to 2.
        if(!m_armyCounSellor.IsDead())
        {
            FightData.Instance().kBattleCamera.FlyTo(m_armyCounSellor);

            yield return new WaitForSeconds(1.0f);

            FightData.Instance().kPlayerOrder.hasBattleGuide = false;
            FightData.Instance().kPlayerOrder.m_nGuideNeedArmyId = m_armyCounSellor.GetTempId();
            Time.timeScale = 0.0f;

            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, new object[] { "DirectShow", m_armyCounSellor.GetObj() });

            FightData.Instance().bisGuiding = false;
            while (!m_bIfClickHero_1)
            {
                yield return null;
            }

            FightData.Instance().kPlayerOrder.m_nGuideNeedArmyId = 0;
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, new object[] { "OnClick3DObj", 400302 });

            Time.timeScale = 1.0f;
            FightData.Instance().kPlayerOrder.hasBattleGuide = true;

            // Waits until the current army reports that its target can be attacked before it
            // prompts focus fire again.
            while (!m_curArmy.IsTargetCanAttack())
            {
                yield return null;
            }

            while (!GUIManager.Instance.GetView<FightView>().GetChildByPath("MyHero_Pnl").activeSelf)
            {
                yield return null;
            }

            Time.timeScale = 0.0f;
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, new object[] { "OnClickFireFocus", objFireFocus });
            while (m_nFightFocusTime == 1)
            {
                yield return null;
            }

            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, new object[] { "FinishClickFireFocus" });
            Time.timeScale = 1.0f;
            FightData.Instance().kBattleCamera.FlyTo(m_curArmy);
        }
        else
        {
            m_nFightFocusTime = 2;
        }


        // Gives camera control back to the player, turns order guidance off and clears guiding.
        FightData.Instance().kPlayerOrder.hasBattleGuide = false;
        FightData.Instance().kBattleCamera.enableOperate = true;
        FightData.Instance().bisGuiding = false;
        yield return null;
    }
}
