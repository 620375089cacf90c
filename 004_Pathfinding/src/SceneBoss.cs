/*
 * Shows the world boss as an NPC whose stage follows the boss health ratio. A gate effect blocks
 * players while the boss fight is on cooldown. The constructor picks the starting stage from the
 * ratio, listens for health refresh events and starts a half-second real-time timer;
 * DestroyGameObject removes both. Talking walks the main player toward the boss and, on arrival,
 * requests the fight once the cooldown has passed.
 */
using UnityEngine;

public class SceneBoss : SceneNpc 
{
	private WorldBossStateCity m_stateControy ;
	private GameObject bossGate ;

	//1:一阶段 2:二阶段 3:三阶段 4:死亡未复活
	private int currentState = 1;
	public SceneBoss(CitySceneDesc.NPC hatchData) : base(hatchData)
	{
		m_stateControy = m_GameObj.GetComponent<WorldBossStateCity>();

		// Example: a ratio of 0.6 fails the first test and passes the second, so the boss starts
		// in stage 2 via InState2.
		if(GamePlayer.Instance.GetWorldBossManager().bossHp/GamePlayer.Instance.GetWorldBossManager().bossMaxHp > 0.8f)
		{
			currentState = 1;
			m_stateControy.InState1();
		}
		else if(GamePlayer.Instance.GetWorldBossManager().bossHp/GamePlayer.Instance.GetWorldBossManager().bossMaxHp > 0.5f)
		{
			currentState = 2;
			m_stateControy.InState2();
		}
		else if(GamePlayer.Instance.GetWorldBossManager().bossHp/GamePlayer.Instance.GetWorldBossManager().bossMaxHp > 0f)
		{
			currentState = 3;
			m_stateControy.InState3();
		}
		else 
		{
			currentState = 4;
			m_stateControy.InState4();
		}
		
		LogicEventDispatcher.Instance.AddListener(LogicEventType.World_Boss_HPRefresh,new LogicEventHandler(OnBossState));
		
		//门 
		bossGate = ResourcesManager.Instance.GetPrefab("effect_huoqiang");
		bossGate.transform.position = new Vector3(0,0,50);
		BossGateCheck();
        TimerManager.Instance.AddRealTimerRepeat("BossGateCheck", 0.5f, BossGateCheck);

	}

	//转头过；去攻击Boss
	public override void Talk ()
	{

		Vector3 bossToPlayer = GamePlayer.Instance.GetSceneManager().MainPlayer.m_Transform.position - m_Transform.position;
		// The target lies on the line from the boss toward the player, 19 units from the boss, so
		// the player approaches from their current side.
		GamePlayer.Instance.GetSceneManager().MainPlayer.PathFinding(m_Transform.position + bossToPlayer.normalized*19, BossFight);

	}

	private void BossFight()
	{
		//打Boss
		ActFunctionManager.FunctionDetails bossFunc = GamePlayer.Instance.GetActFunctionManager().GetFunctionDeatils(ActFunctionManager.FUNCTIONTYPE.WORLDBOSS);
		if(bossFunc != null)
		{
			// locTime is in seconds and coldTime is compared in milliseconds, hence the factor of
			// 1000. With coldTime 3000 and 2 s elapsed, 1000 ms remain and no request is sent.
			float timePass = Time.realtimeSinceStartup - bossFunc.locTime;
			
			//CD没过
			if(bossFunc.coldTime-timePass*1000 > 0)
			{
			}
			else
			{
				NetLogicManager.Instance.GetNetLogic<FightNetLogic>().ReqBossFight(990001);
			}
		}


		
	}

	public override void DestroyGameObject()
	{
		LogicEventDispatcher.Instance.RemoveListener(LogicEventType.World_Boss_HPRefresh,new LogicEventHandler(OnBossState));
        TimerManager.Instance.Destroy("BossGateCheck");
		base.DestroyGameObject();
	}


	//Boss状态控制
	void OnBossState(EventPackage package)
	{

		// Each event advances at most one stage. From stage 1 with the ratio already at 0.3, this
		// call moves only to stage 2; stage 3 waits for the next refresh.
		if(currentState == 1 && GamePlayer.Instance.GetWorldBossManager().bossHp/GamePlayer.Instance.GetWorldBossManager().bossMaxHp <= 0.8f  )
		{
			//1阶段转2阶段
			currentState = 2;
			m_stateControy.PlayState1To2();
		}
		else if(currentState == 2 && GamePlayer.Instance.GetWorldBossManager().bossHp/GamePlayer.Instance.GetWorldBossManager().bossMaxHp <= 0.5f ) 
		{
			//2阶段转3阶段
			currentState = 3;
			m_stateControy.PlayState2To3();
		}
		else if(currentState == 3 && GamePlayer.Instance.GetWorldBossManager().bossHp/GamePlayer.Instance.GetWorldBossManager().bossMaxHp <= 0 ) 
		{
			currentState = 4;
			m_stateControy.PlayState3To4();
		}

	}


	/// <summary>
	/// Once the cooldown is over, the gate is hidden, every player's walkable layer becomes -1 and
	/// the timer removes itself. Until then, each tick shows the gate and sets layer 1, which also
	/// covers players who joined since the last tick.
	/// </summary>
	private void BossGateCheck()
	{
		ActFunctionManager.FunctionDetails bossFunc = GamePlayer.Instance.GetActFunctionManager().GetFunctionDeatils(ActFunctionManager.FUNCTIONTYPE.WORLDBOSS);
		if(bossFunc != null)
		{
			float timePass = Time.realtimeSinceStartup - bossFunc.locTime;
			
			if(bossFunc.coldTime-timePass*1000 <= 0)
			{
				if(bossGate != null)
				{
					bossGate.SetActive(false);
				}
				GamePlayer.Instance.GetSceneManager().MainPlayer.SetWalkableLayer(-1);
				for(int i =0;i<GamePlayer.Instance.GetSceneManager().OtherPlayersList.Count;i++)
				{
					GamePlayer.Instance.GetSceneManager().OtherPlayersList[i].SetWalkableLayer(-1);
				}

                TimerManager.Instance.Destroy("BossGateCheck");


			}
			else
			{
				if(bossGate != null)
				{
					bossGate.SetActive(true);
				}
				GamePlayer.Instance.GetSceneManager().MainPlayer.SetWalkableLayer(1);
				for(int i =0;i<GamePlayer.Instance.GetSceneManager().OtherPlayersList.Count;i++)
				{
					GamePlayer.Instance.GetSceneManager().OtherPlayersList[i].SetWalkableLayer(1);
				}
			}
		}


		

	}




}
