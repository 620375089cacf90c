/*
 * Runs the tutorial for a later battle as one coroutine. Its route depends on which own army
 * carries one of three template ids: that army becomes the tank and sets m_nGuideIndex to 1, 2 or
 * 3. Start waits for the opening sweep and for the enemy with template id 400401, then pauses
 * until OnTuJieFinish sees the "ClickGuideBackToFinish" event. Next it prompts the player to
 * select the tank and order it onto the boss, then to select the other army. Only in case 1 does
 * it also move that army to a fixed point, before ordering it onto the boss too. Awake and
 * OnDestroy register and remove OnTuJieFinish; the step flags are public and polled each frame.
 */
#pragma warning disable 414
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FourthBattleGuide : MonoBehaviour
{
    private int m_nGuideIndex = 0;
    /// <summary>
    /// Template ids that pick the tank. The last match in the own list sets m_nGuideIndex, and only
    /// case 1 adds the move step and the longer wait.
    /// </summary>
    private int m_nHuangGaiId = 10007;
    private int m_nXiaHouId = 10009;
    private int m_nSunJianId = 10005;
    private bool m_bIfShowTuJie = false;
    public Army m_selfTankArmy = null;
    public Army m_selfOtherArmy = null;
    public Army m_enemyBoss = null;
    public bool m_bIfSelectTank = false;
    public bool m_bIfTankAttackBoss = false;
    public bool m_bIfSelectOther = false;
    public bool m_bIfOtherMoveClick = false;
    /// <summary>
    /// Starts true; only the m_nHuangGaiId case clears it, and only that case waits on it.
    /// </summary>
    public bool m_bIfOtherReachTarget = true;
    public bool m_bIfOtherBackStab = false;
    public Vector3 m_nMoveTarget = Vector3.zero;
    void Awake()
    {
        // Listens on the GuideEvent channel; OnTuJieFinish reacts only to one specific first
        // argument.
        LogicEventDispatcher.Instance.AddListener(LogicEventType.GuideEvent, OnTuJieFinish);
    }

    IEnumerator Start()
    {
        while (FightData.Instance().bShowAroundEnd == false)
        {
            yield return null;
        }
        FightData.Instance().bisGuiding = true;

        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Army_Skill_Show, false);
        yield return new WaitForSeconds(2f);

        List<Army> selfList = FightData.Instance().kFightMain.GetArmysBySide(ESide.SIDE_Self);
        // The default tank is the first own army; an empty list makes this index throw.
        m_selfTankArmy = selfList[0];
        // Any own army without one of the three ids becomes the "other" army, so the last such
        // army wins; if there is none, the first own army other than the tank is used instead.
        for (int i = 0; i < selfList.Count; i++)
        {
            if (selfList[i].GetTempId() == m_nXiaHouId)
            {
                m_nGuideIndex = 3;
                m_selfTankArmy = selfList[i];
            }
            else if (selfList[i].GetTempId() == m_nSunJianId)
            {
                m_nGuideIndex = 2;
                m_selfTankArmy = selfList[i];
            }
            else if (selfList[i].GetTempId() == m_nHuangGaiId)
            {
                m_nGuideIndex = 1;
                //这里要封锁效果
                m_bIfOtherReachTarget = false;
                m_selfTankArmy = selfList[i];
                LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "TipGuide");
            }
            else
            {
                m_selfOtherArmy = selfList[i];
            }
        }
        for (int i = 0; i < selfList.Count; i++)
        {
            if (m_selfOtherArmy == null && selfList[i] != m_selfTankArmy)
            {
                m_selfOtherArmy = selfList[i];
            }
        }
        // Searches once per frame until the boss appears among the enemy armies.
        do
        {
            List<Army> enemyList = FightData.Instance().kFightMain.GetArmysBySide(ESide.SIDE_Enemy);
            for (int i = 0; i < enemyList.Count; i++)
            {
                if (enemyList[i].GetTempId() == 400401)
                {
                    m_enemyBoss = enemyList[i];
                }
            }
            if (m_enemyBoss == null)
            {
                // Yields only while the boss is missing, so a boss found on the first pass lets
                // Start continue in the same frame.
                yield return null;
            }
        }
        while (m_enemyBoss == null);
        GameObject objTankHead = GUIManager.Instance.GetView<FightView>().GetChildByPath("MyHero_Pnl/Wgt_HeadPortrait/Wgt_Self/Grid/" + m_selfTankArmy.GetTempId());
        GameObject objOtherHead = GUIManager.Instance.GetView<FightView>().GetChildByPath("MyHero_Pnl/Wgt_HeadPortrait/Wgt_Self/Grid/" + m_selfOtherArmy.GetTempId());
        // Game time stays frozen until OnTuJieFinish sets m_bIfShowTuJie.
        Time.timeScale = 0f;
        while (m_bIfShowTuJie == false)
        {
            yield return null;
        }
        Time.timeScale = 1f;
        FightData.Instance().kBattleCamera.enableOperate = false;
        FightData.Instance().kPlayerOrder.hasBattleGuide = true;
        FightData.Instance().bisGuiding = false;
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "OnClickHeroHead", objTankHead);
        Time.timeScale = 0f;
        while (m_bIfSelectTank == false)
        {
            yield return null;
        }
        Time.timeScale = 1f;
        FightData.Instance().kCurrentArmy = m_selfTankArmy;
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "FinishClickHeroHead");
        FightData.Instance().bisGuiding = true;
        FightData.Instance().bisGuiding = true;
        FightData.Instance().kBattleCamera.FlyTo(m_enemyBoss);
        FightData.Instance().kPlayerOrder.hasBattleGuide = false;
        // While the boss is the required target, hasBattleGuide is off; both settings are restored
        // once m_bIfTankAttackBoss is seen.
        FightData.Instance().kPlayerOrder.m_nGuideNeedArmyId = m_enemyBoss.GetTempId();
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "DirectShow", m_enemyBoss.GetObj());
        Time.timeScale = 0f;
        while (m_bIfTankAttackBoss == false)
        {
            yield return null;
        }
        FightData.Instance().kPlayerOrder.m_nGuideNeedArmyId = 0;
        Time.timeScale = 1f;
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "OnClick3DObj", 400401);
        FightData.Instance().kPlayerOrder.hasBattleGuide = true;
        // In case 1 the tank gets 3 seconds instead of 1 before the second head prompt.
        if (m_nGuideIndex == 1)
        {
            yield return new WaitForSeconds(3f);
        }
        else
        {
            yield return new WaitForSeconds(1f);
        }
        FightData.Instance().bisGuiding = false;
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "OnClickHeroHead", objOtherHead);
        Time.timeScale = 0f;
        while (m_bIfSelectOther == false)
        {
            yield return null;
        }
        Time.timeScale = 1f;
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "FinishClickHeroHead");
        FightData.Instance().bisGuiding = true;
        yield return new WaitForSeconds(1f);
        if (m_nGuideIndex == 1)
        {
            FightData.Instance().bisGuiding = true;
            FightData.Instance().kPlayerOrder.hasBattleGuide = false;
            // Fixed world point (0,0,12), used as both the camera target and the move prompt
            // position.
            m_nMoveTarget = new Vector3(0f, 0f, 12f);
            FightData.Instance().kBattleCamera.FlyTo(m_nMoveTarget);
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "OnMoveTargetPos", m_nMoveTarget);
            Time.timeScale = 0f;
            while (m_bIfOtherMoveClick == false)
            {
                yield return null;
            }
            Time.timeScale = 1f;
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "FinishMoveTargetPos");
            FightData.Instance().kPlayerOrder.hasBattleGuide = true;
            FightData.Instance().kBattleCamera.FlyTo(m_selfOtherArmy);
            // Waits for the other army to reach the point; the flag was cleared during the scan in
            // this case.
            while (m_bIfOtherReachTarget == false)
            {
                yield return null;
            }
        }
        FightData.Instance().kBattleCamera.FlyTo(m_enemyBoss);
        FightData.Instance().kPlayerOrder.hasBattleGuide = false;
        FightData.Instance().kPlayerOrder.m_nGuideNeedArmyId = m_enemyBoss.GetTempId();
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "DirectShow", m_enemyBoss.GetObj());
        Time.timeScale = 0f;
        while (m_bIfOtherBackStab == false)
        {
            yield return null;
        }
        FightData.Instance().kPlayerOrder.m_nGuideNeedArmyId = 0;
        Time.timeScale = 1f;
        // Skill display, hidden at the start of Start, only returns once every prompt has been
        // answered.
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Army_Skill_Show, true);
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "OnClick3DObj", 400401);
        FightData.Instance().bisGuiding = false;
        FightData.Instance().kPlayerOrder.hasBattleGuide = false;
        FightData.Instance().kBattleCamera.enableOperate = true;
        yield return null;
    }

    private void OnTuJieFinish(EventPackage package)
    {
        // Needs a non-null argument array; any other first argument is ignored, and an empty array
        // would make the [0] index throw.
        if (package.EventObject != null && package.EventObject[0].ToString() == "ClickGuideBackToFinish")
        {
            m_bIfShowTuJie = true;
        }
    }

    void OnDestroy()
    {
        // Pairs with the AddListener call in Awake.
        LogicEventDispatcher.Instance.RemoveListener(LogicEventType.GuideEvent, OnTuJieFinish);
    }
}
