/*
 * Start sequence used when bNeedMobaStart is set. Enter resets a 2.5-second delay, plays a sound
 * and the fight music, prepares the camera, and snapshots the level and experience of the player
 * and of each PVE team hero into FightData. After the delay, Update starts the looping sound, the
 * camera mode and a spinning camera effect once, then counts FightData.fMobaStartTime down.
 * CheckTransitions moves to fighting when that time reaches zero or below.
 */
using UnityEngine;
using System.Collections.Generic;

public class BattleStateMobaStart : FSMState
{
	GameObject fx;
	float startDelayTime = 2.5f;
	public BattleStateMobaStart(StateID eID, GameObject kGameObject):base(eID,kGameObject){}

	public override void Enter ()
	{
		startDelayTime = 2.5f;
		base.Enter ();
		AudioManager.Instance.Play2DSound("Sound_110016");
		GameMain.Instance.GetGameState<GameFight>().PlayFightMusic();
		FightData.Instance().kBattleCamera.MobaStartInit();

		CacheData();
		// The first battle sets the shared countdown to 1.5 seconds; other battle types keep
		// whatever fMobaStartTime already holds.
		if(FightData.Instance().eBattleType == EBattleType.BT_FIRST_BATTLE)
			FightData.Instance().fMobaStartTime = 1.5f;
	}
	private void CacheData()
	{
		//处理经验条
		GamePlayer.Instance.PreLv = GamePlayer.Instance.Lv;
		GamePlayer.Instance.PreExp = GamePlayer.Instance.Exp;
		// Cleared first so the snapshot holds only this battle's team.
		FightData.Instance().heroExpDic.Clear();
		// The keys are copied into a list so they can be walked by index.
		List<long> heroUids = new List<long>(GamePlayer.Instance.GetHeroManager().PveTeamData.Keys);
		for(int i=0;i<heroUids.Count;i++)
		{
			HeroExpStruct expTemp;
			expTemp = new HeroExpStruct();
			
			Hero hero = GamePlayer.Instance.GetHeroManager().GetHero(heroUids[i]);
			
			expTemp.levelBefore = hero.Level;
			expTemp.expBefore = hero.Exp;
			FightData.Instance().heroExpDic.Add(hero.Uid, expTemp);
		}
	}
	public override void Exit ()
	{
		base.Exit ();
		AudioManager.Instance.Stop2DSound();
		FightData.Instance().kBattleCamera.EndShowAround();
		if(fx != null)
		{
			fx.SetActive(false);		
		}
	}

	public override StateID CheckTransitions ()
	{
		if(FightData.Instance().fMobaStartTime <= 0)
		   return StateID.BATTLE_SID_FIGHTING;

		   return m_eID;
	}
	public override void Update (float fDelta)
	{
		// This counts down with Time.deltaTime rather than fDelta, so it stops while
		// Time.timeScale is 0.
		startDelayTime -= Time.deltaTime;
		if(startDelayTime < 0 && FightData.Instance().bNeedMobaStart == true){
			// bMobaStartBegin guards the one-time setup so the sound, camera state and effect
			// start only once; later frames only count down.
			if(FightData.Instance().bMobaStartBegin == false)
			{
				AudioManager.Instance.PlayLoop2DSound("Sound_110026");
				FightData.Instance().kBattleCamera.curState = BattleCameraState.BATTLE_CAMERA_SID_MOBA;
				FightData.Instance().bMobaStartBegin = true;

				fx = FightData.Instance().kBattleCamera.transform.Find("fx_camera").gameObject;
				if(fx != null)
				{
					fx.SetActive(true);
					// Turns the effect 360 degrees around its local z axis every second, looping
					// until Exit deactivates it.
					iTween.RotateBy(fx,iTween.Hash("z",360f,"islocal",true,
							"time",1.0f,"looptype",iTween.LoopType.loop));
				}
			}
			FightData.Instance().fMobaStartTime -= Time.deltaTime;
		}

	}
}
