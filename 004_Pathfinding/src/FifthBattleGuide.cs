/*
 * Drives the fifth battle's tutorial steps as coroutines paced by FightData flags and logic
 * events. Awake registers four event listeners. Start reads three guide-trigger checks, waits for
 * the camera tour to end so it can find the target gate, waits for fighting to start, and may then
 * run a camera story on that gate with time frozen until the guide reports back. Army-creation and
 * kill events start the supply and kill-benefit coroutines. These also freeze Time.timeScale and
 * lock the camera and orders while a prompt is up, then restore them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 第五场战斗的新手引导的脚本
/// </summary>
public class FifthBattleGuide : MonoBehaviour
{
    /// <summary>
    /// Each of these three flags is true when its guide check returned false.
    /// </summary>
    private bool m_bShowTowerGuide = false;
    private bool m_bShowSupplyGuide = false;
    private bool m_bShowKillBenefitGuide = false;

    private int m_nGateId = 400598;     //戏志才的门的id
    public BGate m_targetTGate;

    private bool m_bIfShowTuJie = false;
    /// <summary>
    /// Set by GetSupply once a supply exists anywhere on the map.
    /// </summary>
    public bool m_bExistSupply = false;
    public Vector3 m_nSupplyTarget;

    /// <summary>
    /// Starts equal to m_bShowSupplyGuide. Start's final wait needs both this and
    /// m_bShowKillBenefit to be true.
    /// </summary>
    public bool m_bClickSupply = false;
    /// <summary>
    /// Makes sure the kill-benefit coroutine starts only once.
    /// </summary>
    private bool m_bStartShowKillBenefit = false;
    public bool m_bShowKillBenefit = false;

    void Awake()
    {
        LogicEventDispatcher.Instance.AddListener(LogicEventType.GuideEvent, OnTuJieFinish);
        LogicEventDispatcher.Instance.AddListener(LogicEventType.Army_Create, OnCreateArmy);
        LogicEventDispatcher.Instance.AddListener(LogicEventType.FifthBattleGuide_KillEnemy, OnKillEnemy);
        LogicEventDispatcher.Instance.AddListener(LogicEventType.FifthBattleGuide_HideKillEnemyBenefit, OnClickHideKillBenefit);
    }

    IEnumerator Start()
    {
        m_bShowTowerGuide = GamePlayer.Instance.GetGuideManager().IsTriggerGuide(11000) == false;
        m_bShowSupplyGuide = GamePlayer.Instance.GetGuideManager().IsTriggerGuide(11020) == false;
        m_bShowKillBenefitGuide = GamePlayer.Instance.GetGuideManager().IsTriggerGuide(11040) == false;

        // When a guide check returned false, that guide's step never runs, so its completion flag
        // starts true and the final wait does not hold for it.
        m_bClickSupply = m_bShowSupplyGuide;
        m_bShowKillBenefit = m_bShowKillBenefitGuide;

        do
        {
            yield return null;
        } while (FightData.Instance().bShowAroundEnd == false);

        // If no enemy item carries the gate id, m_targetTGate stays null; if several match, the
        // last one wins.
        List<BItem> enemyBitemList = FightData.Instance().kFightMain.GetBItemsBySide(ESide.SIDE_Enemy);
        for (int i = 0; i < enemyBitemList.Count; i++)
        {
            if (enemyBitemList[i].GetTempId() == m_nGateId)
            {
                m_targetTGate = enemyBitemList[i] as BGate;
            }
        }

        do
        {
            yield return null;
        } while (FightData.Instance().bStartFighting == false);
        // The gate story runs only when the tower guide check returned true, which leaves
        // m_bShowTowerGuide false.
        if (m_bShowTowerGuide == false)
        {
            FightData.Instance().kBattleCamera.enableOperate = false;
            FightData.Instance().kPlayerOrder.hasBattleGuide = true;
            FightData.Instance().bisGuiding = true;

            FightData.Instance().kBattleCamera.StoryBegin(m_targetTGate);

            // WaitForSeconds uses scaled time, so time is set to 1 for the 0.2-second wait and
            // only then frozen for the prompt.
            Time.timeScale = 1;
            yield return new WaitForSeconds(0.2f);
            Time.timeScale = 0.0f;
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "TipGuide");

			// With scaled time frozen, intervals are measured with RealTime.time. The gate's ToRim
			// is called about once a second until the ClickGuideBackToFinish message arrives.
			float startTime = RealTime.time;
            do
            {
				if(RealTime.time - startTime >1)
				{
					m_targetTGate.ToRim();
					startTime = RealTime.time;
				}
                yield return null;
            } while (m_bIfShowTuJie == false);
            FightData.Instance().kBattleCamera.StoryEnd();

            // After the story, the camera flies to the current army as soon as one exists.
            do
            {
                yield return null;
            } while (FightData.Instance().kCurrentArmy == null);

            FightData.Instance().kBattleCamera.FlyTo(FightData.Instance().kCurrentArmy);
        }
        // Both paths reach this point, so time, orders and camera control are restored here
        // whether or not the story ran.
        Time.timeScale = 1.0f;

        FightData.Instance().kPlayerOrder.hasBattleGuide = false;
        FightData.Instance().kBattleCamera.enableOperate = true;
        FightData.Instance().bisGuiding = false;

        // Waits for both the supply step and the kill-benefit step, then applies the same unlock
        // again.
        do
        {
            yield return null;
        } while (m_bClickSupply == false || m_bShowKillBenefit == false);

        FightData.Instance().kPlayerOrder.hasBattleGuide = false;
        FightData.Instance().kBattleCamera.enableOperate = true;
        FightData.Instance().bisGuiding = false;

        yield return null;
    }

    private void OnTuJieFinish(EventPackage package)
    {
        if (package.EventObject != null)
        {
            // Any other message is ignored. This one ends the gate story's wait and unfreezes
            // time.
            if (package.EventObject[0].ToString() == "ClickGuideBackToFinish")
            {
                m_bIfShowTuJie = true;
                Time.timeScale = 1.0f;
            }
        }
    }

    private void OnCreateArmy(EventPackage package)
    {
        // Returns when the supply step is not due or has already been clicked. Each supply army
        // created before the click starts its own GetSupply run.
        if (m_bShowSupplyGuide == true) return;
        if (m_bClickSupply == true) return;

        if (package.EventObject != null)
        {
            // The first event object is taken to be the created unit.
            MiliBase armyMili = package.EventObject[0] as MiliBase;
            if (armyMili.GetEMili() == EMili.MT_Supply)
            {
                StartCoroutine(GetSupply());
            }
        }
    }

    private IEnumerator GetSupply()
    {
        do
        {
            yield return null;
        } while (FightData.Instance().kCurrentArmy == null);

        do
        {
            // An infinite range means any supply on the map counts, however far away it is.
            yield return null;
        } while (FightData.Instance().kFightMain.FindNearestSupplyInRange(FightData.Instance().kCurrentArmy.GetPos(), float.PositiveInfinity, false, null) == null);

        m_bExistSupply = true;

        // Holds the prompt while every army on the player's side is dead.
        do
        {
            yield return null;
        } while (FightData.Instance().kFightMain.GetIsArmiesAllDeadBySide(ESide.SIDE_Self) == true);

        // The nearest supply is looked up again from the current army's position at this moment.
        BSupply supply = FightData.Instance().kFightMain.FindNearestSupplyInRange(FightData.Instance().kCurrentArmy.GetPos(), float.PositiveInfinity, false, null);
        m_nSupplyTarget = supply.GetPos();

        FightData.Instance().kBattleCamera.FlyTo(m_nSupplyTarget);

        FightData.Instance().bisGuiding = true;
        FightData.Instance().kPlayerOrder.hasBattleGuide = true;
        FightData.Instance().kBattleCamera.enableOperate = false;

        // A one-second pause in scaled time while orders are blocked; time is still running at
        // this point.
        yield return new WaitForSeconds(1.0f);

        FightData.Instance().kPlayerOrder.hasBattleGuide = false;

        // The target position travels with the event, and time is then frozen until m_bClickSupply
        // becomes true.
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "OnMoveTargetPos", m_nSupplyTarget);

        Time.timeScale = 0.0f;

        do
        {
            yield return null;
        } while (m_bClickSupply == false);

        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "FinishMoveTargetPos");

        FightData.Instance().kBattleCamera.enableOperate = true;
        FightData.Instance().bisGuiding = false;

        Time.timeScale = 1.0f;
    }

    private void OnKillEnemy(EventPackage package)
    {
		// Runs only when the kill-benefit guide check returned true. The first kill starts
		// KillEnemy and later kills are ignored.
		if (m_bShowKillBenefitGuide == true)
		{
			return;
		}

        if (m_bStartShowKillBenefit == false)
        {
            m_bStartShowKillBenefit = true;
            StartCoroutine(KillEnemy());
        }
    }

    private IEnumerator KillEnemy()
    {
        // This wait is in scaled time, so it passes only while Time.timeScale is above 0.
        yield return new WaitForSeconds(2.0f);

        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.FifthBattleGuide_ShowKillEnemyBenefit);
        Time.timeScale = 0.0f;

        // The sprite found by its child path in the floating message view is sent along with the
        // guide event.
        GameObject Spr_bg = GUIManager.Instance.GetView<FightFloatingMessageView>().GetChildByPath("Spr_Bg2");
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "SkillCDOver", Spr_bg);

        // Held until OnClickHideKillBenefit sets m_bShowKillBenefit.
        do
        {
            yield return null;
        } while (m_bShowKillBenefit == false);

        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "OnClickSkill");

        Time.timeScale = 1.0f;
    }

    private void OnClickHideKillBenefit(EventPackage package)
    {
        // This also satisfies the kill-benefit half of Start's final wait.
        m_bShowKillBenefit = true;
    }
}
