/*
 * Base type for units in a scene, holding their game object, transform, animation and active
 * buffs. AddBuff first removes and drops the first buff that shares the new buff's replace type,
 * then appends the new one. DestroyGameObject clears the buffs, destroys the object, then passes
 * this unit to the dispatcher's RemoveListener.
 */
using UnityEngine;
using System.Collections.Generic;

public class SceneUnit
{
	public const string STANE_ANIMATION = "stand";
	public const string RUN_ANIMATION = "run";
	public const string DEAD_ANIMATION = "dead";
 

	protected SceneUnitType m_UnitType;
	protected int m_Id;

	public GameObject m_GameObj;
	public Transform m_Transform;
	protected Animation m_Animation;
	
	protected Transform m_HeadTrans;

	protected List<PlayerBuff> m_BuffList = new List<PlayerBuff>();

	
	public SceneUnit()
	{
		
	}

	public SceneUnitType UnitType { get { return m_UnitType; } }
	
	public int Id { get { return m_Id; } }

	public List<PlayerBuff> BuffList { get { return m_BuffList; } }

	public Transform HeadTrans { get { return m_HeadTrans; } }

	public virtual void DestroyGameObject()
	{
		ClearBuff();
		if (m_GameObj != null)
		{
			GameObject.Destroy(m_GameObj);
		}
		LogicEventDispatcher.Instance.RemoveListener(this);
	}

	
	public virtual void InitAnimation()
	{
		if (m_GameObj == null)
		{
			return;
		}
		
		m_Animation = m_GameObj.GetComponent<Animation>();
		if (m_Animation == null)
		{
			return;
		}
		
		// Stand loops and starts at once. Run is only set to loop, so later plays of it keep
		// cycling.
		if (m_Animation.GetClip(STANE_ANIMATION) != null) 
		{
			m_Animation[STANE_ANIMATION].wrapMode = WrapMode.Loop;
			m_Animation.Play(STANE_ANIMATION);
		}

		if (m_Animation.GetClip(RUN_ANIMATION) != null) 
		{
			m_Animation[RUN_ANIMATION].wrapMode = WrapMode.Loop;
		}
	}
	
	
	public PlayerBuff GetBuff(int id)
	{
		for (int i = 0; i < m_BuffList.Count; i++)
		{
			if (m_BuffList[i].Id == id)
			{
				return m_BuffList[i];
			}
		}
		return null;
	}
	
	public PlayerBuff GetBuffByReplaceType(int replaceType)
	{
		for (int i = 0; i < m_BuffList.Count; i++)
		{
			if (m_BuffList[i].BaseData.m_replaceType == replaceType)
			{
				return m_BuffList[i];
			}
		}
		return null;
	}
	
	public virtual void AddBuff(int id)
	{
		int replaceType = DataManager.Instance.PlayerBuffDescContainier.GetReplaceType(id);
		// Example: with buff 101 of replace type 3 present, AddBuff(205) of type 3 calls Remove on
		// 101, drops it and appends 205.
		PlayerBuff oldBuff = GetBuffByReplaceType(replaceType);
		if (oldBuff != null)
		{
			oldBuff.Remove();
			m_BuffList.Remove(oldBuff);
		}
		PlayerBuff buff = new PlayerBuff(id, this);
		m_BuffList.Add(buff);
	}
	
	public virtual void AddBuff(int id, float time)
	{
		int replaceType = DataManager.Instance.PlayerBuffDescContainier.GetReplaceType(id);
		PlayerBuff oldBuff = GetBuffByReplaceType(replaceType);
		if (oldBuff != null)
		{
			oldBuff.Remove();
			m_BuffList.Remove(oldBuff);
		}
		PlayerBuff buff = new PlayerBuff(id, this, time);
		m_BuffList.Add(buff);
	}
	
	public virtual void RemoveBuff(int id)
	{
		PlayerBuff buff = GetBuff(id);
		if (buff != null)
		{
			buff.Remove();
			m_BuffList.Remove(buff);
		}
	}
	
	public virtual void ClearBuff()
	{
		for (int i = 0; i < m_BuffList.Count; i++)
		{
			m_BuffList[i].Remove();
		}
		m_BuffList.Clear();
	}
	
	public virtual void ReAddBuff()
	{
		// The loop walks backward because each re-add through AddBuff removes the entry of that
		// replace type and appends the replacement at the end. Expired entries are removed at i.
		// Neither change shifts the indices still to be visited.
		for (int i = m_BuffList.Count-1; i >= 0; i--)
		{
			if (m_BuffList[i].BaseData.m_replaceType == 2)
			{
				continue;
			}
			// An m_time of 0 marks a buff with no duration, which is re-added as is. Timed buffs
			// keep only their remaining time; those with none left are dropped from the list.
			if (m_BuffList[i].BaseData.m_time == 0)
			{
				AddBuff(m_BuffList[i].Id);
			}
			else
			{
				float leftTime = m_BuffList[i].GetLeftTime();
				if (leftTime > 0)
				{
					AddBuff(m_BuffList[i].Id, leftTime);
				}
				else
				{
					m_BuffList.RemoveAt(i);
				}
			}
		}
	}
	
}
