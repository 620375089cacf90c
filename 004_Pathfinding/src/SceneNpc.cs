/*
 * Builds a non-player character from a city-scene spawn entry and routes the player's interaction
 * with it. The constructor loads the NPC descriptor and model, places and scales it, and adds a
 * patrol controller when its route has at least two waypoints. Talk chooses between a task
 * dialogue, the NPC's function and its default dialogue. It then walks the main player to a spot
 * in front of the NPC, with a callback that runs on arrival.
 */
using UnityEngine;

public class SceneNpc : SceneUnit 
{

	protected NpcDesc m_BaseData;
	protected NPCControl m_NpcControl;  
	private int m_TalkId;
	

	public SceneNpc()
	{
		
	}

	public SceneNpc(CitySceneDesc.NPC hatchData)
	{
		m_UnitType = SceneUnitType.NPC;

		m_Id = hatchData.m_id;
		m_BaseData = DataManager.Instance.NpcDescContainer.GetData(hatchData.m_id);

		GameObject npcPrefab = ResourcesManager.Instance.LoadPrefab(m_BaseData.m_model, "Prefabs/NPC");
		if (npcPrefab == null)
		{
			Debuger.LogError("can not load npc model : " + m_BaseData.m_model);
			// If the model is missing the constructor stops here, leaving m_GameObj and
			// m_Transform null.
			return;
		}

		m_GameObj = Object.Instantiate(npcPrefab) as GameObject;
		m_GameObj.name = m_Id.ToString();
		m_GameObj.layer = (int)GameLayer.NPC;

		ShadowEffect shadow = EffectManager.Instance.GetShadowPool().AttachTarget(m_GameObj);
		if (shadow!=null) 
		{
			shadow.LockHeight(false);
			shadow.size = new Vector2(1.2f,1.2f);
		}

		m_Transform = m_GameObj.transform;
		m_Transform.position = hatchData.m_pos;
		m_Transform.eulerAngles = hatchData.m_rotation;
		// This multiplies rather than assigns, so a descriptor size of 1.5 turns a prefab scale of
		// 2 into 3.
		m_Transform.localScale *= m_BaseData.m_size;

		m_HeadTrans = EffectDot.GetDotTrans(m_GameObj, "E_headT");
		
		InitAnimation();

		if (m_BaseData.m_patrolId != 0) 
		{
			// A route needs at least two waypoints to patrol. Otherwise the NPC stays put and no
			// controller is added.
			if (DataManager.Instance.WayPointDescContainer.GetWayPointCount(m_BaseData.m_patrolId) > 1) 
			{			
				m_NpcControl = m_GameObj.AddComponent<NPCControl>();
				m_NpcControl.InitData(this);
			}
			else
			{
				Debuger.LogWarning(m_BaseData.m_patrolId +" :WayPoint is less than 2");
			}
		}	
	}

	public NpcDesc BaseData { get { return m_BaseData; } }

	public virtual void Talk()
	{
		bool isTaskNPC = false;
		// The destination is two units in front of the NPC along its facing direction.
		Vector3 pos = m_Transform.position + m_Transform.forward*2;

		m_TalkId = m_BaseData.m_talk;
		Task task = GamePlayer.Instance.GetTaskManager().MainTask;
		if (task == null)
		{
			m_TalkId = m_BaseData.m_talk;
		}
		else
		{
		    isTaskNPC = true;
			// The task dialogue applies only when this NPC is the task's trigger NPC (task
			// available or accepted) or its finish NPC (task finished). Any other case falls back
			// to the default talk id.
			if (task.State == TASK_STATE.Avaliable && task.BaseData.m_triggerNpc == m_Id)
			{
				m_TalkId = task.BaseData.m_triggerTalk;
			}
			else if (task.State == TASK_STATE.Accepted && task.BaseData.m_triggerNpc == m_Id)
			{
				m_TalkId = task.BaseData.m_unfinishTalk;
			}
			else if (task.State == TASK_STATE.Finished && task.BaseData.m_finishNpc == m_Id)
			{
				m_TalkId = task.BaseData.m_finishTalk;
			}
			else
			{
				isTaskNPC = false;
			}
		}

	
		// Priority runs as follows: a task dialogue with a non-zero id, then an open NPC function,
		// then the default dialogue. If none applies, nothing happens.
		if(isTaskNPC && m_TalkId != 0)
		{
			GamePlayer.Instance.GetSceneManager().MainPlayer.PathFinding(pos, OnReachNpcAndTalk);
		}
		else
		{
			if(IsFunctionOpen(m_BaseData.m_fuction))
			{
				GamePlayer.Instance.GetSceneManager().MainPlayer.PathFinding(pos, OnReachFunction);
			}
			else
			{
				if(m_TalkId != 0)
				{
					GamePlayer.Instance.GetSceneManager().MainPlayer.PathFinding(pos, OnReachNpcAndTalk);
				}
			}
		}

	}

	public virtual void UpdateState(NPC_STATE state)
	{

	}
	

	bool IsFunctionOpen(int functionId)
	{
		// Switches on the descriptor's function value. NONE and unlisted values count as closed.
		NPC_FUNCTION detialFunction = (NPC_FUNCTION)m_BaseData.m_fuction;
		switch(detialFunction)
		{
		case NPC_FUNCTION.NONE:
			{
				return false;
			}
		case NPC_FUNCTION.CallCompoundView:
			{
				return GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.Compound);
			}
		case NPC_FUNCTION.CallMysteryView:
			{
				return GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.MysteryShop);
			}
		case NPC_FUNCTION.CallHeiDianView:
			{
				return GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.Heidian) &&
						VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.Open_HeiDian);
			}
		case NPC_FUNCTION.CallZhuanPanView:
			{
                return false;
			}
		case NPC_FUNCTION.CallForceBattle:
			{
				return VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.Open_UnionBattle);
			}
		default:return false;
		}
	}


	void OnReachFunction()
	{
		NPC_FUNCTION detialFunction = (NPC_FUNCTION)m_BaseData.m_fuction;
		switch(detialFunction)
		{
		case NPC_FUNCTION.CallCompoundView:
			{
				FunctionGuide.Instance.GuideCompound();
			}
			break;
		case NPC_FUNCTION.CallMysteryView:
			{
				FunctionGuide.Instance.GuideMysteryShop();
			}
			break;
		case NPC_FUNCTION.CallHeiDianView:
			{
				GUIManager.Instance.ShowView<HeidianView>();
			}
			break;
		case NPC_FUNCTION.CallZhuanPanView:
			{
				NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqSpecialStoreGet(SpecialStore_Type.SST_KingsHerald);
			}
			break;


		case NPC_FUNCTION.CallForceBattle:
			{
				GUIManager.Instance.ShowView<ForceBattleJoinView>();
			}
			break;
		}

	}

	void OnReachNpcAndTalk()
	{
		GamePlayer.Instance.GetTaskManager().TalkWithNpc(m_Id, m_TalkId);
	}

	/// <summary>
	/// Talking and TalkFinish do nothing for NPCs without a patrol controller.
	/// </summary>
	public void Talking()
	{
		if (m_NpcControl != null)
		{
			m_NpcControl.OnTalk();
		}
	}

	public void TalkFinish()
	{
		if (m_NpcControl != null)
		{
			m_NpcControl.OnTalkFinish();
		}
	}
}
