/*
 * Spreads an army's attacking units over the units of a target, tying each attacker to one target
 * unit with at most three attackers per unit and handing back that unit's position to move toward.
 * AttackTargetMgr wraps a single Target, which starts listening for unit-death events as soon as
 * it is built. SetTargetMili must run before GetUnitAttackTarget, because the target and the
 * per-unit attacker lists are set there. When the target is not an army, every attacker simply
 * gets the target's own position.
 */
using UnityEngine;

using System.Collections.Generic;

public class AttackTargetMgr
{
	public class Target
	{
		/// <summary>
		/// Indexed by target unit index, each list holds the attacker unit indices assigned to that
		/// target unit. It is null when the target is not an army.
		/// </summary>
		List<int>[] m_kTarget;

		Army m_kOwner = null;

		MiliBase m_kTargetMili;

		public Target(Army kOwner)
		{
			m_kOwner = kOwner;

			LogicEventDispatcher.Instance.AddListener(LogicEventType.Army_Unit_Dead, OnMSGSoldireDead);
		}

		/// <summary>
		/// Picks the nearest target unit that still has room, records the attacker in that unit's
		/// list and returns the unit's position. It fails with Vector3.zero when every unit already
		/// has three attackers.
		/// </summary>
		bool assignATarget(int nUnitAttacker, out Vector3 kTarget)
		{
			int nTargetId = -1;
			if (!findClosestAttackableTargetPos(nUnitAttacker, out nTargetId))
			{
				kTarget = Vector3.zero;
				return false;
			}
			m_kTarget[nTargetId].Add(nUnitAttacker);
			kTarget = getTargetPos(nTargetId);
			return true;
		}

		~Target()
		{
			LogicEventDispatcher.Instance.RemoveListener(this);
		}

		bool findClosestAttackableTargetPos(int nUnitAttacker, out int nTarget)
		{
			float fClosestAttackable = float.MaxValue;
			int nClosestTarget = -1;
			for (int i = 0; i < m_kTarget.Length; i++)
			{
				if (targetIsAlive(i))
				{
					// Caps each target unit at three attackers. For example, a unit already
					// holding attackers 0, 4 and 7 is skipped when attacker 9 asks for a target.
					if (m_kTarget[i].Count < 3)
					{
						float fDist = getDistToUnit(nUnitAttacker, i);
						if (fDist < fClosestAttackable)
						{
							nClosestTarget = i;
							fClosestAttackable = fDist;
						}
					}
				}
			}
			if (nClosestTarget == -1)
			{
				nTarget = -1;
				return false;
			}
			else
			{
				nTarget = nClosestTarget;
				return true;
			}
		}

		/// <summary>
		/// Looks up an assignment already made for this attacker, so repeated calls keep returning
		/// the same target unit's position instead of assigning again.
		/// </summary>
		bool findExitTarget(int nUnitAttacker, out Vector3 kTarget)
		{
			for (int i = 0; i < m_kTarget.Length; i++)
			{
				if (targetIsAlive(i))
				{
					foreach (int nAttacker in m_kTarget[i])
					{
						if (nUnitAttacker == nAttacker)
						{
							kTarget = getTargetPos(i);
							return true;
						}
					}
				}
			}
			kTarget = Vector3.zero;
			return false;
		}

		float getDistToUnit(int nUnitAttacker, int nTargetUnit)
		{
			Vector3 kOwnerPos = m_kOwner.GetUnitAt(nUnitAttacker).GetPos();
			Vector3 kTargetPos = getTargetPos(nTargetUnit);
			Vector3 kVecDis = kOwnerPos - kTargetPos;
			return kVecDis.magnitude;
		}

		/// <summary>
		/// For army targets the lookup order is an existing assignment, then a new one, then the
		/// army's own position when all units are full. It returns false only when the target is
		/// dead.
		/// </summary>
		public bool GetMyTarget(int nUnitAttacker, out Vector3 kTargetPos)
		{
			if (m_kTargetMili.IsDead())
			{
				kTargetPos = Vector3.zero;
				return false;
			}
			else if (m_kTargetMili.IsArmyType())
			{
				if (!findExitTarget(nUnitAttacker, out kTargetPos))
				{
					if (!assignATarget(nUnitAttacker, out kTargetPos))
					{
						kTargetPos = m_kTargetMili.GetPos();
					}
				}
			}
			else
			{
				kTargetPos = m_kTargetMili.GetPos();
			}
			return true;
		}

		Vector3 getTargetPos(int nTargetUnit)
		{
			if (m_kTargetMili.IsArmyType())
			{
				Army kTargetArmy = m_kTargetMili as Army;
				return kTargetArmy.GetUnitAt(nTargetUnit).GetPos();
			}
			return m_kTargetMili.GetPos();
		}

		/// <summary>
		/// EventObject holds the army at index 0 and the unit index at index 1. When a unit of the
		/// target army dies, its whole attacker list is cleared so those attackers get reassigned
		/// on their next lookup. When an attacker of the owner army dies, it is dropped from
		/// whichever list holds it.
		/// </summary>
		void OnMSGSoldireDead(EventPackage eventPackage)
		{
			Army kArmy = eventPackage.EventObject[0] as Army;
			int nUnitId = (int)eventPackage.EventObject[1];
			if (m_kTarget != null)
			{
				if (kArmy == m_kTargetMili)
				{
					for (int i = 0; i < m_kTarget.Length; i++)
					{
						if (targetIsAlive(i))
						{
							if (nUnitId == i)
							{
								m_kTarget[i].Clear();
							}
						}
					}
				}
				else if (kArmy == m_kOwner)
				{
					SetAttackerDeath(nUnitId);
				}
			}
		}
		void SetAttackerDeath(int nAttackUnit)
		{
			for (int i = 0; i < m_kTarget.Length; i++)
			{
				if (targetIsAlive(i))
				{
					foreach (int nDeathAttackUnit in m_kTarget[i])
					{
						if (nAttackUnit == nDeathAttackUnit)
						{
							m_kTarget[i].Remove(nDeathAttackUnit);
							// Leaving the foreach right after Remove keeps the list from being
							// enumerated after it has changed.
							break;
						}
					}
				}
			}
		}

		public void SetTargetMili(MiliBase kTargetMili)
		{
			m_kTargetMili = kTargetMili;
			if (m_kTargetMili.IsArmyType())
			{
				Army kArmy = m_kTargetMili as Army;
				int nUnitCount = kArmy.GetUnitCount();
				// Rebuilds the lists with one slot per target unit, which discards all earlier
				// assignments.
				m_kTarget = new List<int>[nUnitCount];
				for (int i = 0; i < nUnitCount; i++)
				{
					m_kTarget[i] = new List<int>();
				}
			}
			else
			{
				m_kTarget = null;
			}
		}

		bool targetIsAlive(int nTargetUnit)
		{
			return true;
		}
	}

	private Target m_kTarget;

	public AttackTargetMgr(Army kArmy)
	{
		m_kTarget = new Target(kArmy);
	}

	public bool GetUnitAttackTarget(int nUnitAttack, out Vector3 targetPos)
	{
		return m_kTarget.GetMyTarget(nUnitAttack, out targetPos);
	}

	public void SetTargetMili(MiliBase kTargetMili)
	{
		m_kTarget.SetTargetMili(kTargetMili);
	}
}
