/*
 * Runs a scripted tutorial for another battle as one coroutine. Once the opening camera pass and
 * any fight event end, it takes the player's first army and finds two enemies by template id. It
 * frames the camera between the current army and one of those enemies. It then freezes time and
 * asks for three clicks in order: the star-condition button, that enemy, and, after that enemy
 * dies, the boss. Each prompt waits on a public flag that this class never sets, and the last
 * block gives camera and orders back to the player.
 */
using UnityEngine;
using System.Collections;

public class SecondBattleGuide : MonoBehaviour {

    public Army m_curArmy;
    public Army m_targetBoss;
    public Army m_armyNiuFu;

    /// <summary>
    /// Template ids matched against the enemy list. An enemy with neither id is not assigned to
    /// either field.
    /// </summary>
    int m_nLiMengId = 400201;
    int m_nNiuFuId = 400203;
    public bool m_bIfClickStarCondition = false;
    public bool m_bIfShowTip = false;
    public bool m_bIfClickNiufu = false;
    public bool m_bIfClickTarget = false;
    public bool m_bIfClickSkill = false;
	// Use this for initialization
	IEnumerator Start () {

        while (!FightData.Instance().bShowAroundEnd)
        {
            yield return null;
        }

        // Guide state is locked only after bShowAroundEnd turns true, and before the wait for
        // fight events.
        FightData.Instance().bisGuiding = true;
        FightData.Instance().kBattleCamera.enableOperate = false;

        FightData.Instance().kPlayerOrder.hasBattleGuide = true;

        while (FightData.Instance().kFightEventManager == null || FightData.Instance().kFightEventManager.IsInFightEvent())
        {
            yield return null;
        }

        var selfList = FightData.Instance().kFightMain.GetArmysBySide(ESide.SIDE_Self);
        if (selfList != null)
        {
            m_curArmy = selfList[0];
        }

        var enemyList = FightData.Instance().kFightMain.GetArmysBySide(ESide.SIDE_Enemy);

        for (int i = 0; i < enemyList.Count; ++i)
        {
            if (enemyList[i].GetTempId() == m_nLiMengId)
            {
                m_targetBoss = enemyList[i];
            }
            else if(enemyList[i].GetTempId() == m_nNiuFuId)
            {
                m_armyNiuFu = enemyList[i];
            }
        }

        yield return new WaitForSeconds(2.0f);

        GameObject btnStarCondition = GUIManager.Instance.GetView<FightView>().GetChildByPath("MyHero_Pnl/LeftButtom/Grid/StarCondition/BtnStarCondition");
        // Aims the camera at the midpoint of the current army and the second enemy. For example,
        // positions (0,0,0) and (10,0,4) give (5,0,2). FlyTo is sent again two seconds later with
        // the same point.
        Vector3 targetPos = FightData.Instance().kCurrentArmy.GetPos() * 0.5f + m_armyNiuFu.GetPos() * 0.5f;
        FightData.Instance().kBattleCamera.FlyTo(targetPos);
        yield return new WaitForSeconds(2.0f);
        FightData.Instance().kBattleCamera.FlyTo(targetPos);

        Time.timeScale = 0.0f;

        GameObject objConditionMask = GUIManager.Instance.GetView<FightView>().GetChildByPath("MyHero_Pnl/LeftButtom/StarCondition/Mask1");
        // The button's collider is on only for this prompt, and it is turned off again once
        // m_bIfClickStarCondition turns true. Mask1 is shown along with the prompt.
        btnStarCondition.GetComponent<BoxCollider>().enabled = true;
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, new object[] { "OnClickStarCondition", btnStarCondition });
        objConditionMask.SetActive(true);

        while (!m_bIfClickStarCondition)
        {
            yield return null;
        }
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, new object[] { "FinishClickStarCondition" });
        btnStarCondition.GetComponent<BoxCollider>().enabled = false;

        Time.timeScale = 1.0f;
        FightData.Instance().kPlayerOrder.hasBattleGuide = false;
        // m_nGuideNeedArmyId names the one enemy this prompt expects. It is reset to 0 once the
        // click flag is set.
        FightData.Instance().kPlayerOrder.m_nGuideNeedArmyId = m_armyNiuFu.GetTempId();
        FightData.Instance().kBattleCamera.FlyTo(m_armyNiuFu.GetPos());

        Time.timeScale = 0.0f;
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, new object[] { "DirectShow", m_armyNiuFu.GetObj() });

        while (!m_bIfClickNiufu)
        {
            yield return null;
        }
        FightData.Instance().kPlayerOrder.m_nGuideNeedArmyId = 0;
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, new object[] { "OnClick3DObj", m_nNiuFuId });

        FightData.Instance().bisGuiding = true;
        FightData.Instance().kPlayerOrder.hasBattleGuide = true;
        Time.timeScale = 1.0f;

        // The battle runs with guidance on until this enemy is dead, then for half a second more
        // before the boss prompt.
        while (!m_armyNiuFu.IsDead())
        {
            yield return null;
        }

        yield return new WaitForSeconds(0.5f);

        FightData.Instance().kPlayerOrder.hasBattleGuide = false;
        FightData.Instance().kPlayerOrder.m_nGuideNeedArmyId = m_targetBoss.GetTempId();
        FightData.Instance().kBattleCamera.FlyTo(m_targetBoss.GetPos());
        Time.timeScale = 0.0f;

        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, new object[] { "DirectShow", m_targetBoss.GetObj() });
        while (!m_bIfClickTarget)
        {
            yield return null;
        }

        FightData.Instance().bisGuiding = false;
        FightData.Instance().kPlayerOrder.m_nGuideNeedArmyId = 0;
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, new object[] { "OnClick3DObj", m_nLiMengId});
        Time.timeScale = 1.0f;

        // Gives control back: orders are unguided, the camera can be operated and guiding is
        // cleared.
        FightData.Instance().kPlayerOrder.hasBattleGuide = false;
        FightData.Instance().kBattleCamera.enableOperate = true;
        FightData.Instance().bisGuiding = false;
        yield return null;
	}

}
