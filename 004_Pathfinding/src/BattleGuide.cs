/*
 * Scripts a guided tutorial battle as one Start coroutine that advances through dialogs, forced
 * skill casts, hero selection and guided orders. At each step it waits on flags set by
 * DuiHuaComplete or on public fields such as finishSelect, yingdao1Finish and yingdao2Finish. Most
 * dialogs freeze the game with Time.timeScale = 0, and DuiHuaComplete restores it to 1.
 * WaitForSeconds counts scaled time, so waits after a freeze only run out once the scale is back
 * above zero, while yield return null loops keep polling. When the last dialog ends, Update
 * switches the game to the city state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BattleGuide : MonoBehaviour
{
	private bool duihua1Finish = false;
	private bool duihua2Finish = false;
	private bool duihua3Finish = false;
	private bool duihua4Finish = false;
	public bool zhangjiaoFirstBigSkill = false;
	public bool finishSelect = false;
	public Army selectArmy;
	public Army zhangjiaoArmy;

	public bool yingdao1Finish = false;
	public bool canOrder = false;
	public bool selectCanControl = false;
	public bool yingdao2Finish = false;

	private int zhangjiaoID = 200001;
    private int zuociID = 200002;
	private int duihua1 = 3000001;
	private int duihua2 = 3000002;
	private int duihua3 = 3000003;
	private int duihua4 = 3000004;
    private bool m_IsEnterCity = false;

	private void Awake()
	{

	}

	private IEnumerator Start()
	{
        yield return new WaitForSeconds(1.0f);
		GamePlayer.Instance.GetTaskManager().StartTalk(zhangjiaoID, duihua1, DuiHuaComplete);
		// Frozen after StartTalk; the waits below only start counting once DuiHuaComplete sets the
		// scale back to 1.
		Time.timeScale = 0;
		while(!duihua1Finish)
		{ 
			yield return null;
		}
		FightData.Instance().kBattleCamera.enableOperate = true;

		yield return new WaitForSeconds(2.5f);
		AudioManager.Instance.Play2DSound("Sound_110013");
		yield return new WaitForSeconds(3.5f);
		 
		List<Army> enemyList = FightData.Instance().kFightMain.GetArmysBySide(ESide.SIDE_Enemy);

		// If several enemies carry template id 500001, the last one wins; at least one must exist,
		// since zhangjiaoArmy is used directly below.
		for(int i=0; i<enemyList.Count; i++)
        {
            if(enemyList[i].GetTempId() == 500001)
            {
		        zhangjiaoArmy = enemyList[i];
            }
        }

        zhangjiaoArmy.SkillAffect(zhangjiaoArmy, new MiliBase.Skill(2,1,true), EState.S_PassiveInitialize);

		yield return new WaitForSeconds(2.0f);

		while(!FightData.Instance().bShowAroundEnd)
		{ 
			yield return null;
		}

        FightData.Instance().kPlayerOrder.enabled = false;
		FightData.Instance().kBattleCamera.enableOperate = false;
		FightData.Instance().bisGuiding = true;
		LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Army_Skill_Show, false);
		FightData.Instance().eControlType = EControlType.CT_NotAuto;
		FightData.Instance().kPlayerOrder.hasBattleGuide = true;
		yield return new WaitForSeconds(3f);

		List<Army> armyList = FightData.Instance().kFightMain.GetArmysBySide(ESide.SIDE_Self);
		Dictionary<int, bool> bCastSkill = new Dictionary<int, bool>();
		// Expects at least three armies on the player side; entries 0 to 2 are each made to cast
		// their big active skill exactly once.
		for(int i=0;i<3;i++)
		{
			bCastSkill[i] = false;
		}
		while(bCastSkill.ContainsValue(false))
		{
			for(int i=0;i<3;i++)
			{
				if(!bCastSkill[i])
				{
					Army.ActiveSkill _skill = armyList[i].GetBigActiveSkill();
					SkillDesc _skillDesc = DataManager.Instance.SkillDescContainer.GetData(_skill.skillId, _skill.skillLv);
					float _fEffectRange = _skillDesc.m_fEffectRange;
					if(armyList[i].IsHasTarget())
					{
						// Casts only when the target is inside the skill's effect range, zeroing
						// skillCurrentTime first. The 3 second wait follows any army that has a
						// target, even one out of range, and such armies are tried again on later
						// passes.
						if(Vector3.Distance(armyList[i].GetPos(), armyList[i].GetTargetMili().GetPos()) < _fEffectRange)
						{
							_skill.skillCurrentTime = 0;
							armyList[i].ActiveSkillCast(_skill);

							bCastSkill[i] = true;
						}
						yield return new WaitForSeconds(3f);
					}
				}

			}
			yield return null;

		}

		FightData.Instance().eControlType = EControlType.CT_Auto;
		while(!zhangjiaoFirstBigSkill)
		{
			yield return null;
		}
		yield return new WaitForSeconds(3f);
		// Waits out any freeze still in effect before freezing again for the next dialog.
		while(Time.timeScale == 0)
		{
			yield return null;
		}

		Time.timeScale = 0;
		GamePlayer.Instance.GetTaskManager().StartTalk(zhangjiaoID, duihua2, DuiHuaComplete);
		Time.timeScale = 0;
		while(!duihua2Finish)
		{ 
			yield return null;
		}
		GamePlayer.Instance.GetTaskManager().StartTalk(zuociID, duihua3, DuiHuaComplete);
		Time.timeScale = 0;
		while(!duihua3Finish)
		{ 
			yield return null;
		}

		Time.timeScale = 0;
		GUIManager.Instance.ShowView<SelectHeroView>();
		while(!finishSelect)
		{ 
			yield return null;
		}

		FightData.Instance().kPlayerOrder.hasBattleGuide = false;
		// Limits guided orders to zhangjiaoArmy until yingdao1Finish is set; the id is cleared
		// back to 0 afterwards.
		FightData.Instance().kPlayerOrder.m_nGuideNeedArmyId = zhangjiaoArmy.GetTempId();
		FightData.Instance().kBattleCamera.FlyTo(zhangjiaoArmy); //指挥张角视角

		canOrder = true;
		selectCanControl = true;
		FightData.Instance().kPlayerOrder.enabled = true;
		FightData.Instance().kBattleCamera.enableOperate = false;
		
		LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "DirectShow", FightData.Instance().kBattleGuide.zhangjiaoArmy.GetObj());
		FightData.Instance().eControlType = EControlType.CT_NotAuto;

		while(!yingdao1Finish)
		{ 
			yield return null;
		}
		FightData.Instance().kPlayerOrder.m_nGuideNeedArmyId = 0;

		LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "OnClick3DObj", 200001);
	
		FightData.Instance().kBattleCamera.enableOperate = true;
		Time.timeScale = 1;
        
		canOrder = false;
		FightData.Instance().kPlayerOrder.enabled = false;

		Army.ActiveSkill skill = selectArmy.GetBigActiveSkill();
		SkillDesc skillDesc = DataManager.Instance.SkillDescContainer.GetData(skill.skillId, skill.skillLv);
		float fEffectRange = skillDesc.m_fEffectRange;
		yield return new WaitForSeconds(2.0f);
		// The loop below then waits until the cooldown reports finished, selectArmy has a target,
		// and that target is within fEffectRange.
		skill.skillCurrentTime = 0;
		if(FightData.Instance().kCurrentArmy != selectArmy)
		{
			FightData.Instance().kCurrentArmy = selectArmy;
		}
        while(!(skill.IsColdDownFinish() && selectArmy.IsHasTarget() && Vector3.Distance(selectArmy.GetPos(), selectArmy.GetTargetMili().GetPos()) < fEffectRange))
        {
            yield return null;
        }

        FightData.Instance().bisGuiding = false;
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Army_Skill_Show, true);
        zhangjiaoArmy.GetBuffMgr().RemoveInvincibleBuff();

        while(Time.timeScale == 0)
        {
            yield return null;
        }

        // The skill button is only looked up after MyHero_Pnl is active; its path is built from
        // selectArmy's template id.
        while(!GUIManager.Instance.GetView<FightView>().GetChildByPath("MyHero_Pnl").activeSelf)
        {
            yield return null;
        }
        Time.timeScale = 0;
        GameObject curSkillBtn = GUIManager.Instance.GetView<FightView>().GetChildByPath("MyHero_Pnl/RightButtom/Skills/"+ selectArmy.GetTempId() + "/Skill");
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "SkillCDOver", curSkillBtn);

        while (!yingdao2Finish)
        {
            yield return null;
        }


        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "OnClickSkill");
        Time.timeScale = 1;

        FightData.Instance().kPlayerOrder.hasBattleGuide = false;

        // Victory is set only after zhangjiaoArmy dies and a 2 second scaled wait has passed.
        while(!zhangjiaoArmy.IsDead())
        {
            yield return null;
        }

        zhangjiaoArmy.GetModelObj().GetComponent<WorldBossStateFight>().PlayState3To4();
        
        yield return new WaitForSeconds(2.0f);
        FightData.Instance().eBattleResult = EBattleResult.BR_Win;
        GamePlayer.Instance.GetTaskManager().StartTalk(zuociID, duihua4, DuiHuaComplete);
        while(!duihua4Finish)
        {
            yield return null;
        }

        // Entering the city is left to Update, which clears the flag so it happens once.
        m_IsEnterCity = true;

		yield return null;
	}

    private void Update()
    {
        if (m_IsEnterCity)
        {
            m_IsEnterCity = false;
            GameMain.Instance.EnterGameState<GameCity>();
        }    
    }

	void DuiHuaComplete(params object[] args)
	{
		// args[1] must be the dialog id as an int; a completion for any id, matched or not, sets
		// timeScale back to 1.
		int duihuaId = (int)args[1];
		if(duihuaId == duihua1)
		{
			duihua1Finish = true;
		}
		else if(duihuaId == duihua2)
		{
			duihua2Finish = true;
		}

		else if(duihuaId == duihua3)
		{
			duihua3Finish = true;
		}

		else if(duihuaId == duihua4)
		{
			duihua4Finish = true;
		}

		Time.timeScale = 1.0f;
	}
}
