/*
 * Start sequence for battles without the moba opening. Enter resets a 2-second delay, plays the
 * fight music and snapshots the level and experience of the player and the heroes.
 * CheckTransitions moves to fighting once Update has counted the delay down to zero or below.
 */
using UnityEngine;
using System.Collections.Generic;

public class BattleStateNormalStart : FSMState
{
	float startDelayTime = 2.0f;
	public BattleStateNormalStart(StateID eID, GameObject kGameObject):base(eID,kGameObject){}
	
	public override void Enter ()
	{
		startDelayTime = 2.0f;
		GameMain.Instance.GetGameState<GameFight>().PlayFightMusic();
		CacheData();
		base.Enter ();
	}
	private void CacheData()
	{
		//处理经验条
		GamePlayer.Instance.PreLv = GamePlayer.Instance.Lv;
		GamePlayer.Instance.PreExp = GamePlayer.Instance.Exp;
		FightData.Instance().heroExpDic.Clear();
		List<long> heroUids = new List<long>();
		// Trial battles take their hero ids from the trial data; every other battle type uses the
		// keys of the PVE team.
		if (FightData.Instance().eBattleType == EBattleType.BT_TRIAL)
		{
			List<netData.TrialHeroData> origin = GamePlayer.Instance.GetTrialManager().BaseData.heros;
			for (int i = 0; i < origin.Count; i++)
			{
				heroUids.Add(origin[i].heroId);
			}
		}
		else
		{
			heroUids = new List<long>(GamePlayer.Instance.GetHeroManager().PveTeamData.Keys);
		}
		for(int i=0;i<heroUids.Count;i++)
		{
			HeroExpStruct expTemp;
			expTemp = new HeroExpStruct();
			
			// Trial hero ids are also looked up in the regular hero manager.
			Hero hero = GamePlayer.Instance.GetHeroManager().GetHero(heroUids[i]);
			
			expTemp.levelBefore = hero.Level;
			expTemp.expBefore = hero.Exp;
			FightData.Instance().heroExpDic.Add(hero.Uid, expTemp);
		}
	}
	public override void Exit ()
	{
		base.Exit ();
		FightData.Instance().kBattleCamera.EndShowAround();
	}
	
	public override StateID CheckTransitions ()
	{
		if(startDelayTime <= 0)
			return StateID.BATTLE_SID_FIGHTING;
		
		return m_eID;
	}
	public override void Update (float fDelta)
	{
		// This uses scaled Time.deltaTime. At 60 fps the 2.0-second delay takes about 120 frames,
		// and while Time.timeScale is 0 it never runs out.
		startDelayTime -= Time.deltaTime;
	}
}
