/*
 * Keeps the battle's units and buildings in five side lists and answers targeting queries over
 * them: filtering by side, type, range, area, HP and attack-bias rules. Two coroutines started in
 * Start spawn units over time from FightData's wave data; an event wave can be started later with
 * LoadFightEventWaves. Each spawn path creates a GameObject, adds the component matching the unit
 * type, initializes it, announces it with Army_Create where the code does so, and files it in the
 * list for its side. Most of the state is shared through the FightData singleton: per-unit kill
 * and death counters, cached self HP, wave flags and the game start time. FixedUpdate reports self
 * HP changes to the server in force battles.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using netData;

public class FightMain : MonoBehaviour
{
	/// <summary>
	/// Side registries that every query in this class reads. Entries are added by the spawn paths
	/// and are never removed here, so dead units remain and queries filter them with CanBeAttack or
	/// IsDead.
	/// </summary>
	private List<MiliBase> m_lsSelf = new List<MiliBase>();
	private List<MiliBase> m_lsEnemy = new List<MiliBase>();
	private List<MiliBase> m_lsNeutral = new List<MiliBase>();
	private List<MiliBase> m_lsAlly = new List<MiliBase>();
	private List<MiliBase> m_lsNPC = new List<MiliBase>();

	/// <summary>
	/// Starts true so the first LoadFightEventWaves call is accepted. It is false while an
	/// event-wave coroutine runs and true again once that coroutine finishes.
	/// </summary>
	private bool bEventWaveFinish = true;
	/// <summary>
	/// Set to true only when the default wave coroutine started in Start has finished every wave.
	/// </summary>
	private bool bDefaultWaveFinish = false;

	/// <summary>
	/// Callback run once when an event-wave coroutine finishes; it is cleared after the call and
	/// again in OnDestroy.
	/// </summary>
	public CommonVoidDelegate kEventWaveFinish = null;

	/// <summary>
	/// Condition for a refreshType 4 wave, parsed from refreshValue written as "id,patrolIndex".
	/// The wave finishes once some unit with template id equal to id has passed at least
	/// patrolIndex patrol points.
	/// </summary>
	public class PatrolValue
	{
		public int id = 0;
		public int patrolIndex = 0;
	}

	/// <summary>
	/// True only after both the default waves and any running event waves have finished.
	/// </summary>
	public bool bEnemyFinish
	{
		get{ return (bDefaultWaveFinish && bEventWaveFinish); }
		set{}
	}
		
	/// <summary>
	/// Builds a new list on each call, so callers may change it freely. eSide is a bit mask: each
	/// set flag appends that side's whole list in the fixed order Self, Enemy, Ally, Neutral, NPC.
	/// A mask with no flags set returns an empty list.
	/// </summary>
	public List<MiliBase> GetMilisBySide (ESide eSide)
	{
		List<MiliBase> tempList = new List<MiliBase>();
		if ((eSide & ESide.SIDE_Self) != 0)
		{
			tempList.AddRange (m_lsSelf);
		}
		if ((eSide & ESide.SIDE_Enemy) != 0)
		{
			tempList.AddRange (m_lsEnemy);
		}
		if ((eSide & ESide.SIDE_Ally) != 0)
		{
			tempList.AddRange (m_lsAlly);
		}
		if ((eSide & ESide.SIDE_Neutral) != 0)
		{
			tempList.AddRange (m_lsNeutral);
		}
		if ((eSide & ESide.SIDE_NPC) != 0)
		{
			tempList.AddRange (m_lsNPC);
		}
		return tempList;
	}

	/// <summary>
	/// Same mask handling as GetMilisBySide, but keeps only entries whose IsArmyType is true and
	/// returns them cast to Army. Buildings are left out.
	/// </summary>
	public List<Army> GetArmysBySide (ESide eSide)
	{
		List<Army> tempList = new List<Army>();
		if ((eSide & ESide.SIDE_Self) != 0)
		{
			for (int i = 0; i < m_lsSelf.Count; ++i)
			{
				if (m_lsSelf[i].IsArmyType ())
				{
					tempList.Add (m_lsSelf[i] as Army);
				}
			}
		}
		if ((eSide & ESide.SIDE_Enemy) != 0)
		{
			for (int i = 0; i < m_lsEnemy.Count; ++i)
			{
				if (m_lsEnemy[i].IsArmyType ())
				{
					tempList.Add (m_lsEnemy[i] as Army);
				}
			}
		}
		if ((eSide & ESide.SIDE_Ally) != 0)
		{
			for (int i = 0; i < m_lsAlly.Count; ++i)
			{
				if (m_lsAlly[i].IsArmyType ())
				{
					tempList.Add (m_lsAlly[i] as Army);
				}
			}
		}
		if ((eSide & ESide.SIDE_Neutral) != 0)
		{
			for (int i = 0; i < m_lsNeutral.Count; ++i)
			{
				if (m_lsNeutral[i].IsArmyType ())
				{
					tempList.Add (m_lsNeutral[i] as Army);
				}
			}
		}
		if ((eSide & ESide.SIDE_NPC) != 0)
		{
			for (int i = 0; i < m_lsNPC.Count; ++i)
			{
				if (m_lsNPC[i].IsArmyType ())
				{
					tempList.Add (m_lsNPC[i] as Army);
				}
			}
		}
		return tempList;
	}

    /// <summary>
    /// Sorts the side's armies in place by fHP / GetHpInit with a bubble sort, then returns at most
    /// count of them from the front. Example with downToUp true and ratios 0.8, 0.3, 0.5: the order
    /// becomes 0.3, 0.5, 0.8, and count 2 returns the first two units. Dead units are not filtered
    /// out, and count of 0 or less gives an empty list.
    /// </summary>
    public List<Army> GetArmyBySideHPPer(ESide eside , int count, bool downToUp)
    {
        List<Army> armys = new List<Army>();
        List<Army> lists = GetArmysBySide(eside);

        for (int i = 0; i < lists.Count-1; ++i)
        {
            for (int j = 0; j < lists.Count-1-i; ++j)
            {

                // With downToUp set, the lowest HP ratio rises to the front; otherwise the highest
                // does.
                if (downToUp)
                {
                    if (lists[j].GetMiliData().fHP / lists[j].GetHpInit() > lists[j + 1].GetMiliData().fHP / lists[j + 1].GetHpInit())
                    {
                        Army temp = lists[j + 1];
                        lists[j + 1] = lists[j];
                        lists[j] = temp;
                    }
                }

                else
                {
                    if (lists[j].GetMiliData().fHP / lists[j].GetHpInit() < lists[j + 1].GetMiliData().fHP / lists[j + 1].GetHpInit())
                    {
                        Army temp = lists[j + 1];
                        lists[j + 1] = lists[j];
                        lists[j] = temp;
                    }
                }
  
            }
        }

        // Copies only indices below count, so a count larger than the list returns every army.
        for(int i = 0 ; i < lists.Count;i ++)
        {
            if (i < count)
            {
                armys.Add(lists[i]);
            }
        }

        return armys;
    }

	/// <summary>
	/// Like GetArmysBySide, but also drops units whose m_bIsSummon flag is set.
	/// </summary>
	public List<Army> GetArmysWithOutSummonBySide (ESide eSide)
	{
		List<Army> tempList = new List<Army>();
		if ((eSide & ESide.SIDE_Self) != 0)
		{
			for (int i = 0; i < m_lsSelf.Count; ++i)
			{
				if (m_lsSelf[i].IsArmyType () && !m_lsSelf[i].m_bIsSummon)
				{
					tempList.Add (m_lsSelf[i] as Army);
				}
			}
		}
		if ((eSide & ESide.SIDE_Enemy) != 0)
		{
			for (int i = 0; i < m_lsEnemy.Count; ++i)
			{
				if (m_lsEnemy[i].IsArmyType () && !m_lsEnemy[i].m_bIsSummon)
				{
					tempList.Add (m_lsEnemy[i] as Army);
				}
			}
		}
		if ((eSide & ESide.SIDE_Ally) != 0)
		{
			for (int i = 0; i < m_lsAlly.Count; ++i)
			{
				if (m_lsAlly[i].IsArmyType () && !m_lsAlly[i].m_bIsSummon)
				{
					tempList.Add (m_lsAlly[i] as Army);
				}
			}
		}
		if ((eSide & ESide.SIDE_Neutral) != 0)
		{
			for (int i = 0; i < m_lsNeutral.Count; ++i)
			{
				if (m_lsNeutral[i].IsArmyType () && !m_lsNeutral[i].m_bIsSummon)
				{
					tempList.Add (m_lsNeutral[i] as Army);
				}
			}
		}
		if ((eSide & ESide.SIDE_NPC) != 0)
		{
			for (int i = 0; i < m_lsNPC.Count; ++i)
			{
				if (m_lsNPC[i].IsArmyType () && !m_lsNPC[i].m_bIsSummon)
				{
					tempList.Add (m_lsNPC[i] as Army);
				}
			}
		}
		return tempList;
	}

	/// <summary>
	/// Returns the first self army, in m_lsSelf order, that can be attacked and is not a summon, or
	/// null if there is none.
	/// </summary>
	public Army FindFirstSelfArmyCanControl ()
	{
		List<Army> tempList = GetArmysBySide (ESide.SIDE_Self);
		for (int i = 0; i < tempList.Count; ++ i) 
		{
			if (tempList [i].CanBeAttack&& !tempList[i].m_bIsSummon) 
			{
				return tempList [i];
			}
		}
		return null;
	}

	/// <summary>
	/// Picks a self army by unit type. The first army of each of the four types is found in list
	/// order, and neither CanBeAttack nor the summon flag is checked. MOBA mode prefers MT_Qi, then
	/// MT_Qiang, MT_Gong and MT_Ceshi. Other modes put MT_Qiang first, then the same order. The
	/// result is null when no army has any of these types.
	/// </summary>
	public Army FindStartSelfArmyCanControl ()
	{
		List<Army> tempList = GetArmysBySide (ESide.SIDE_Self);
		Army qiangArmy = null;
		Army qiArmy = null;
		Army gongArmy = null;
		Army ceshiArmy = null;

		for(int i = 0;i < tempList.Count ; i++)
		{
			if(tempList[i].GetEMili()==EMili.MT_Qiang)
			{
				qiangArmy = tempList[i];
				break;
			}
		}
		for(int i = 0;i < tempList.Count ; i++)
		{
			if(tempList[i].GetEMili()==EMili.MT_Qi)
			{
				qiArmy = tempList[i];
				break;
			}
		}
		for(int i = 0;i < tempList.Count ; i++)
		{
			if(tempList[i].GetEMili()==EMili.MT_Gong)
			{
				gongArmy = tempList[i];
				break;
			}
		}

		for(int i = 0;i < tempList.Count ; i++)
		{
			if(tempList[i].GetEMili()==EMili.MT_Ceshi)
			{
				ceshiArmy = tempList[i];
				break;
			}
		}

		if(FightData.Instance().ePlayMode == EPlayMode.PM_MOBA)
		{
			if(qiArmy!=null)
				return qiArmy;
			else if(qiangArmy!=null)
				return qiangArmy;
			else if(gongArmy!=null)
				return gongArmy;
			else if(ceshiArmy!=null)
				return ceshiArmy;
		}
		else
		{
			if(qiangArmy!=null)
				return qiangArmy;
			if(qiArmy!=null)
				return qiArmy;
			else if(gongArmy!=null)
				return gongArmy;
			else if(ceshiArmy!=null)
				return ceshiArmy;

		}
		return null;
	}

	/// <summary>
	/// Nearest attackable, non-summon self army to pos, reading the FightMain instance registered
	/// in FightData. The 99999 start value means units at that distance or farther are never
	/// chosen.
	/// </summary>
	public Army FindNearestSelfArmyCanCtrl (Vector3 pos)
	{
		float fMinDis = 99999;
		Army closestArmy = null;
		List<Army> tempList = FightData.Instance ().kFightMain.GetArmysBySide (ESide.SIDE_Self);

		for (int i = 0; i < tempList.Count; ++i) 
		{
			Army pArmy = tempList [i];
			if(pArmy.m_bIsSummon || !pArmy.CanBeAttack)
			{
				continue;
			}
			float dis = (pos - pArmy.GetPos ()).magnitude;
			if (fMinDis > dis) 
			{
				closestArmy = pArmy;
				fMinDis = dis;
			}
		}

		return closestArmy;
	}

	/// <summary>
	/// Includes a unit when its centre lies closer to pos than range plus its m_fboundRadios.
	/// Example: range 3, radius 0.5, centre 3.4 away gives 3.5 &gt; 3.4, so the unit is included.
	/// </summary>
	public List<Army> FindArmyInRangeBySide(ESide side, Vector3 pos, float range)
	{
		List<Army> tempList = new List<Army> ();
		List<Army> armys = GetArmysBySide (side);
		for (int i = 0; i < armys.Count; ++i) 
		{
			Army p = armys[i];
			if(!p.CanBeAttack)
			{
				continue;
			}
			float dis = (pos - p.GetPos ()).magnitude;
			if (range + p.m_fboundRadios > dis) 
			{
				tempList.Add (p);
			}
		}
		return tempList;
	}

	/// <summary>
	/// Tracks the closest attackable army by centre distance. It returns that army only if range
	/// plus its bound radius also exceeds the distance. Once an out-of-range unit sets fMin,
	/// farther units can still be picked only if their larger bound radius brings them within
	/// range. Returns null if no candidate qualifies.
	/// </summary>
	public Army FindNearestArmyBySideInRange(ESide eSide,Vector3 pos,float range = float.PositiveInfinity,bool canBeSkill = false ,MiliBase except =null)
	{
		Army closestArmy = null;
		float fMin = 99999; 
		List<Army> armys = GetArmysBySide(eSide);
		for (int i = 0; i < armys.Count; ++i) 
		{
			// When canBeSkill is set, units that cannot be skill targets are skipped. The except
			// unit is always skipped; && binds tighter than ||, so that test runs on its own.
			if(except != null)
			{
				if(canBeSkill && !armys[i].IsEMiliCanBeSkillTarget() || armys[i] == except )
				{
				continue;
				}
			}
			else if(canBeSkill && !armys[i].IsEMiliCanBeSkillTarget())
				{
				continue;
				}
			Army p = armys[i];
			if(!p.CanBeAttack)
			{
				continue;
			}
			float dis = (pos - p.GetPos ()).magnitude;
			if (fMin > dis) 
			{
				if (range + p.m_fboundRadios > dis) 
				{
					closestArmy = p;
				}
				fMin = dis;
			}
		}
		return closestArmy;
	}

	/// <summary>
	/// Unlike FindNearestArmyBySideInRange, the skill-target filter always applies here, and
	/// except, if given, is always excluded. Starting fMin at infinity lets the first qualifying
	/// unit win whatever its HP.
	/// </summary>
	public Army FindHpLowerArmyBySideInRange(ESide eSide,Vector3 pos,float range = float.PositiveInfinity,MiliBase except =null)
	{
		Army closestArmy = null;
		float fMin = float.PositiveInfinity; 
		List<Army> armys = GetArmysBySide(eSide);
		for (int i = 0; i < armys.Count; ++i) 
		{
			if (except != null)
			{
				if (!armys [i].IsEMiliCanBeSkillTarget () || armys [i] == except)
				{
					continue;
				}
			} 
			else if (!armys [i].IsEMiliCanBeSkillTarget ())
			{
				continue;
			}
			Army p = armys[i];
			if(!p.CanBeAttack)
			{
				continue;
			}
			// Picks the lowest absolute HP, not the HP ratio, among units within the range.
			float dis = (pos - p.GetPos()).magnitude;
			if (range + p.m_fboundRadios > dis && fMin > p.GetMiliData().fHP)
			{
				closestArmy = p;
				fMin = p.GetMiliData().fHP;
			}
		}
		return closestArmy;
	}

	/// <summary>
	/// Looks only at neutral buildings that are alive and of type MT_Supply. It uses the same
	/// closest-then-range rule as FindNearestArmyBySideInRange. canBeSkill and except are accepted
	/// but not read.
	/// </summary>
	public BSupply FindNearestSupplyInRange(Vector3 pos,float range = float.PositiveInfinity,bool canBeSkill = false ,MiliBase except =null)
	{
		BSupply closestSupply = null;
		float fMin = 99999; 
		List<BItem> armys = GetBItemsBySide(ESide.SIDE_Neutral);
		for (int i = 0; i < armys.Count; ++i) 
		{
			BItem item = armys[i];
			if(item.IsDead())
			{
				continue;
			}
			if(item.GetEMili()!=EMili.MT_Supply)
			{
				continue;
			}
			float dis = (pos - item.GetPos ()).magnitude;
			if (fMin > dis) 
			{
				if (range + item.m_fboundRadios > dis) 
				{
					closestSupply = item as BSupply;
				}
				fMin = dis;
			}
		}
		return closestSupply;
	}

	/// <summary>
	/// Collects attackable armies of the given sides inside a circle, sector or rectangle from
	/// kPoint. fParas1 is the reach in every shape. fParas2 is the full sector angle in degrees, or
	/// the full rectangle width. The unit's bound radius is added to the reach but not to the angle
	/// or width tests. nNum 0 returns every hit in list order; otherwise the hits closest to
	/// kPoint, up to nNum, are returned.
	/// </summary>
	public List<Army> SkillFindArmysByArea(ESide eSide,Vector3 kPoint, Vector3 dir, float fParas1, float fParas2, int nNum,ESkillArea eSkillArea)
	{
		List<Army> ArmyList = new List<Army>();
		List<float> DisList = new List<float>();
		List<float> copyDisList = new List<float>();

		List<Army> lsArmys = FightData.Instance().kFightMain.GetArmysBySide(eSide);
		for (int i = 0; i < lsArmys.Count; ++i)
		{
			Army p = lsArmys[i];
            if (!p.CanBeAttack)
            {
			    continue;
            }
			if(eSkillArea==ESkillArea.SM_Circle)
			{
				float dis = (kPoint - p.GetPos ()).magnitude;
				if (dis < (fParas1 + p.m_fboundRadios)) 
				{
						ArmyList.Add (p);
						DisList.Add (dis);
						copyDisList.Add(dis);
				}
			}
			else if(eSkillArea==ESkillArea.SM_Sector)
			{
				Vector3 kDirection = p.GetPos() - kPoint;
				// Vector3.Angle returns 0 to 180 degrees, so comparing it with half of fParas2
				// centres the sector on dir. Example: fParas2 90 accepts units up to 45 degrees to
				// either side.
				float fAngle = Vector3.Angle(kDirection,dir);
				float dis = kDirection.magnitude;
				if ((dis < (fParas1 + p.m_fboundRadios)) && (fAngle < fParas2 / 2.0f))
				{

						ArmyList.Add (p);
						DisList.Add (dis);
						copyDisList.Add(dis);
				}
			}
			else if (eSkillArea == ESkillArea.SM_Rector)
			{
				Vector3 kDirection = p.GetPos() - kPoint;
				// Rotates dir by 90 degrees in the XZ plane and keeps its y, giving the sideways
				// axis for the width test.
				Vector3 Y = new Vector3 (-dir.z, dir.y, dir.x);
				float dis = kDirection.magnitude;
				Vector3 vec = Vector3.Project(kDirection,dir);

				// The forward projection must point along dir, which excludes units behind kPoint.
				// Its length must also be under the reach plus the bound radius.
				if ((Vector3.Dot(vec,dir) > 0)  && (vec.magnitude < fParas1 + p.m_fboundRadios))
				{
					if (Vector3.Project(kDirection,Y).magnitude < fParas2 / 2.0f)
					{
							ArmyList.Add (p);
							DisList.Add (dis);
							copyDisList.Add(dis);
					}
				}
			}
		}

		// Sorts only the distances, then maps each sorted distance back to its army by comparing
		// values with the unsorted copy. Example: hits at 4, 1 and 3 with nNum 2 sort to 1, 3 and
		// return the armies at those two distances.
		if (nNum != 0) 
		{
			List<Army> tempList = new List<Army>();
			for (int i = 0; i < DisList.Count - 1; i++) 
			{
				for (int j = 0; j < DisList.Count - 1 - i; j++) 
				{
					if (DisList [j] > DisList [j + 1]) 
					{
						float temp = DisList [j + 1];
						DisList [j + 1] = DisList [j];
						DisList [j] = temp;
					}
				}
			}


			for (int i = 0; i < Mathf.Min (nNum, DisList.Count); i++) 
			{
				for (int j = 0 ; j < copyDisList.Count ; j++)
				{
					if (copyDisList[j] == DisList[i])
					{
						tempList.Add (ArmyList [j]);
					}
				}
			}
			return tempList;
		}
		return ArmyList;
	}







	/// <summary>
	/// attackBias entries are tried in list order, and the first entry that yields a target ends
	/// the loop. Keys 1 to 4 select the nearest attackable army of type MT_Qiang, MT_Qi, MT_Gong or
	/// MT_Ceshi. Key 5 matches any unit with m_heroType 2 and Value as template id; key 6 matches
	/// armies with m_heroType 1 and that template id. Other keys are ignored. The range check here
	/// uses the centre distance only, without a bound radius. The default mask leaves out NPC.
	/// </summary>
	public MiliBase FindNearestMiliBaseInRange (List<KeyValuePair<int,int>>attackBias,Vector3 pos,float range = float.PositiveInfinity,ESide eSide = ESide.SIDE_Self | ESide.SIDE_Enemy | ESide.SIDE_Ally | ESide.SIDE_Neutral)
	{
		MiliBase firstTarget = null;
		for(int i = 0; i < attackBias.Count;i ++)
		{
			// Each branch restarts fMinDis but keeps firstTarget, so a target found here stops the
			// search at the break below.
			if(attackBias[i].Key == 1)
			{
				float fMinDis = 99999;
				List<Army> tempList = GetArmysBySide(eSide);
				for (int j = 0; j < tempList.Count; ++j) 
				{
					Army p = tempList [j];
					if (!p.CanBeAttack) 
					{
						continue;
					}
					if(p.GetEMili() != EMili.MT_Qiang)
					{
						continue;
					}
					float dis = (pos - p.GetPos ()).magnitude;
					if (fMinDis > dis) 
					{
						if (range > dis) 
						{
							firstTarget = p;
						}
						fMinDis = dis;
					}
				}
				if(firstTarget != null)
				{
					break;
				}
			}

			else if(attackBias[i].Key == 2)
			{
				float fMinDis = 99999;
				List<Army> tempList = GetArmysBySide(eSide);
				for (int j = 0; j < tempList.Count; ++j) 
				{
					Army p = tempList [j];
					if (!p.CanBeAttack) 
					{
						continue;
					}
					if(p.GetEMili() != EMili.MT_Qi)
					{
						continue;
					}
					float dis = (pos - p.GetPos ()).magnitude;
					if (fMinDis > dis) 
					{
						if (range > dis) 
						{
							firstTarget = p;
						}
						fMinDis = dis;
					}
				}
				if(firstTarget != null)
				{
					break;
				}
			}

			else if(attackBias[i].Key == 3)
			{
				float fMinDis = 99999;
				List<Army> tempList = GetArmysBySide(eSide);
				for (int j = 0; j < tempList.Count; ++j) 
				{
					Army p = tempList [j];
					if (!p.CanBeAttack) 
					{
						continue;
					}
					if(p.GetEMili() != EMili.MT_Gong)
					{
						continue;
					}
					float dis = (pos - p.GetPos ()).magnitude;
					if (fMinDis > dis) 
					{
						if (range > dis) 
						{
							firstTarget = p;
						}
						fMinDis = dis;
					}
				}
				if(firstTarget != null)
				{
					break;
				}
			}

			else if(attackBias[i].Key == 4)
			{
				float fMinDis = 99999;
				List<Army> tempList = GetArmysBySide(eSide);
				for (int j = 0; j < tempList.Count; ++j) 
				{
					Army p = tempList [j];
					if (!p.CanBeAttack) 
					{
						continue;
					}
					if(p.GetEMili() != EMili.MT_Ceshi)
					{
						continue;
					}
					float dis = (pos - p.GetPos ()).magnitude;
					if (fMinDis > dis) 
					{
						if (range > dis) 
						{
							firstTarget = p;
						}
						fMinDis = dis;
					}
				}
				if(firstTarget != null)
				{
					break;
				}
			}

			else if(attackBias[i].Key == 5)
			{
				float fMinDis = 99999;
				List<MiliBase> tempList = GetMilisBySide(eSide);
				for (int j = 0; j < tempList.Count; ++j) 
				{
					MiliBase p = tempList [j];
					if (!p.CanBeAttack) 
					{
						continue;
					}
					if(p.m_heroType !=2)
					{
						continue;
					}
					if(p.GetTempId() == attackBias[i].Value)
					{
						float dis = (pos - p.GetPos ()).magnitude;
						if (fMinDis > dis) 
						{
							if (range > dis) 
							{
								firstTarget = p;
							}
							fMinDis = dis;
						}
					}
				}
				if(firstTarget != null)
				{
					break;
				}
			}

			else if(attackBias[i].Key == 6)
			{
				float fMinDis = 99999;
				List<Army> tempList = GetArmysBySide(eSide);
				for (int j = 0; j < tempList.Count; ++j) 
				{
					Army p = tempList [j];
					if (!p.CanBeAttack) 
					{
						continue;
					}
					if(p.m_heroType !=1)
					{
						continue;
					}
					if(p.GetTempId() == attackBias[i].Value)
					{
						float dis = (pos - p.GetPos ()).magnitude;
						if (fMinDis > dis) 
						{
							if (range > dis) 
							{
								firstTarget = p;
							}
							fMinDis = dis;
						}
					}
				}
				if(firstTarget != null)
				{
					break;
				}
			}
		}

		// Fallback when no bias entry matched: the nearest attackable army in range, or, only if
		// there is none, the nearest attackable building in range. An army is preferred even when
		// a building is closer.
		if(firstTarget == null)
		{
			float fMinDis = 99999;
			Army firArmy = null;
			List<Army> tempList = GetArmysBySide(eSide);
			for (int j = 0; j < tempList.Count; ++j) 
			{
				Army p = tempList [j];
				if (!p.CanBeAttack) 
				{
					continue;
				}
				{
					float dis = (pos - p.GetPos ()).magnitude;
					if (fMinDis > dis) 
					{
						if (range > dis) 
						{
							firArmy = p;
						}
						fMinDis = dis;
					}
				}
			}

			float fMinBuiDis = 99999;
			BItem firBuilding = null;
			List<BItem> Buildings = GetBItemsBySide(eSide);
			for (int j = 0; j < Buildings.Count; ++j) 
			{
				BItem p = Buildings [j];
				if (!p.CanBeAttack) 
				{
					continue;
				}
				{
					float dis = (pos - p.GetPos ()).magnitude;
					if (fMinBuiDis > dis) 
					{
						if (range > dis) 
						{
							firBuilding = p;
						}
						fMinBuiDis = dis;
					}
				}
			}

			if(firArmy != null)
			{
				firstTarget = firArmy;
			}
			else
			{
				firstTarget = firBuilding;
			}
		}
		return firstTarget;
	}

	/// <summary>
	/// Same bias search as FindNearestMiliBaseInRange but with no army or building fallback, so it
	/// returns null when no bias entry matches within range.
	/// </summary>
	public MiliBase FindNearestMiliBaseInRangeOnlyBias(List<KeyValuePair<int,int>>attackBias,Vector3 pos,float range = float.PositiveInfinity,ESide eSide = ESide.SIDE_Self | ESide.SIDE_Enemy | ESide.SIDE_Ally | ESide.SIDE_Neutral)
	{
		MiliBase firstTarget = null;
		for(int i = 0; i < attackBias.Count;i ++)
		{
			if(attackBias[i].Key == 1)
			{
				float fMinDis = 99999;
				List<Army> tempList = GetArmysBySide(eSide);
				for (int j = 0; j < tempList.Count; ++j) 
				{
					Army p = tempList [j];
					if (!p.CanBeAttack) 
					{
						continue;
					}
					if(p.GetEMili() != EMili.MT_Qiang)
					{
						continue;
					}
					float dis = (pos - p.GetPos ()).magnitude;
					if (fMinDis > dis) 
					{
						if (range > dis) 
						{
							firstTarget = p;
						}
						fMinDis = dis;
					}
				}
				if(firstTarget != null)
				{
					break;
				}
			}
			
			else if(attackBias[i].Key == 2)
			{
				float fMinDis = 99999;
				List<Army> tempList = GetArmysBySide(eSide);
				for (int j = 0; j < tempList.Count; ++j) 
				{
					Army p = tempList [j];
					if (!p.CanBeAttack) 
					{
						continue;
					}
					if(p.GetEMili() != EMili.MT_Qi)
					{
						continue;
					}
					float dis = (pos - p.GetPos ()).magnitude;
					if (fMinDis > dis) 
					{
						if (range > dis) 
						{
							firstTarget = p;
						}
						fMinDis = dis;
					}
				}
				if(firstTarget != null)
				{
					break;
				}
			}
			
			else if(attackBias[i].Key == 3)
			{
				float fMinDis = 99999;
				List<Army> tempList = GetArmysBySide(eSide);
				for (int j = 0; j < tempList.Count; ++j) 
				{
					Army p = tempList [j];
					if (!p.CanBeAttack) 
					{
						continue;
					}
					if(p.GetEMili() != EMili.MT_Gong)
					{
						continue;
					}
					float dis = (pos - p.GetPos ()).magnitude;
					if (fMinDis > dis) 
					{
						if (range > dis) 
						{
							firstTarget = p;
						}
						fMinDis = dis;
					}
				}
				if(firstTarget != null)
				{
					break;
				}
			}
			
			else if(attackBias[i].Key == 4)
			{
				float fMinDis = 99999;
				List<Army> tempList = GetArmysBySide(eSide);
				for (int j = 0; j < tempList.Count; ++j) 
				{
					Army p = tempList [j];
					if (!p.CanBeAttack) 
					{
						continue;
					}
					if(p.GetEMili() != EMili.MT_Ceshi)
					{
						continue;
					}
					float dis = (pos - p.GetPos ()).magnitude;
					if (fMinDis > dis) 
					{
						if (range > dis) 
						{
							firstTarget = p;
						}
						fMinDis = dis;
					}
				}
				if(firstTarget != null)
				{
					break;
				}
			}
			
			else if(attackBias[i].Key == 5)
			{
				float fMinDis = 99999;
				List<MiliBase> tempList = GetMilisBySide(eSide);
				for (int j = 0; j < tempList.Count; ++j) 
				{
					MiliBase p = tempList [j];
					if (!p.CanBeAttack) 
					{
						continue;
					}
					if(p.m_heroType !=2)
					{
						continue;
					}
					if(p.GetTempId() == attackBias[i].Value)
					{
						float dis = (pos - p.GetPos ()).magnitude;
						if (fMinDis > dis) 
						{
							if (range > dis) 
							{
								firstTarget = p;
							}
							fMinDis = dis;
						}
					}
				}
				if(firstTarget != null)
				{
					break;
				}
			}
			
			else if(attackBias[i].Key == 6)
			{
				float fMinDis = 99999;
				List<Army> tempList = GetArmysBySide(eSide);
				for (int j = 0; j < tempList.Count; ++j) 
				{
					Army p = tempList [j];
					if (!p.CanBeAttack) 
					{
						continue;
					}
					if(p.m_heroType !=1)
					{
						continue;
					}
					if(p.GetTempId() == attackBias[i].Value)
					{
						float dis = (pos - p.GetPos ()).magnitude;
						if (fMinDis > dis) 
						{
							if (range > dis) 
							{
								firstTarget = p;
							}
							fMinDis = dis;
						}
					}
				}
				if(firstTarget != null)
				{
					break;
				}
			}
		}

		return firstTarget;
	}

	/// <summary>
	/// Measures to each unit's surface by subtracting m_fboundRadios from the centre distance, and
	/// covers units and buildings alike. Example: centre 5 away with radius 2 gives 3, and a pos
	/// inside the radius gives a negative value that still counts as in range.
	/// </summary>
	public MiliBase FindNearestMiliBaseInRangeNotPriority(Vector3 pos,float range = float.PositiveInfinity,ESide eSide = ESide.SIDE_Self | ESide.SIDE_Enemy | ESide.SIDE_Ally | ESide.SIDE_Neutral)
	{
		MiliBase firstTarget = null;
		float fMinDis = 99999;
		List<MiliBase> tempList = GetMilisBySide(eSide);
		for (int i = 0; i < tempList.Count; ++i) 
		{
			MiliBase p = tempList [i];
			if (!p.CanBeAttack) 
			{
				continue;
			}
			float dis = (pos - p.GetPos ()).magnitude - p.m_fboundRadios;
			if (fMinDis > dis) 
			{
				if (range > dis) 
				{
					firstTarget = p;
				}
				fMinDis = dis;
			}
		}

		return firstTarget;
	}
		
	/// <summary>
	/// Opposite filter to GetArmysBySide: keeps non-army entries cast to BItem. Sides are appended
	/// in the order Self, Enemy, Neutral, Ally, NPC.
	/// </summary>
	public List<BItem> GetBItemsBySide (ESide eSide)
	{
		List<BItem> tempList = new List<BItem>();

		if ((eSide & ESide.SIDE_Self) != 0)
		{
			for (int i = 0; i < m_lsSelf.Count; ++i)
			{
				if (!m_lsSelf[i].IsArmyType ())
				{
					tempList.Add (m_lsSelf[i] as BItem);
				}
			}
		}
		if ((eSide & ESide.SIDE_Enemy) != 0)
		{
			for (int i = 0; i < m_lsEnemy.Count; ++i)
			{
				if (!m_lsEnemy[i].IsArmyType ())
				{
					tempList.Add (m_lsEnemy[i] as BItem);
				}
			}
		}
		if ((eSide & ESide.SIDE_Neutral) != 0)
		{
			for (int i = 0; i < m_lsNeutral.Count; ++i)
			{
				if (!m_lsNeutral[i].IsArmyType ())
				{
					tempList.Add (m_lsNeutral[i] as BItem);
				}
			}
		}
		if ((eSide & ESide.SIDE_Ally) != 0)
		{
			for (int i = 0; i < m_lsAlly.Count; ++i)
			{
				if (!m_lsAlly[i].IsArmyType ())
				{
					tempList.Add (m_lsAlly[i] as BItem);
				}
			}
		}
		if ((eSide & ESide.SIDE_NPC) != 0)
		{
			for (int i = 0; i < m_lsNPC.Count; ++i)
			{
				if (!m_lsNPC[i].IsArmyType ())
				{
					tempList.Add (m_lsNPC[i] as BItem);
				}
			}
		}
		return tempList;
	}

	//有可能是null
	public BExit GetExitBySide (ESide eSide)
	{
		// Self and Ally both search m_lsSelf. The side is compared for equality, so a combined
		// mask matches neither branch and reaches the warning.
		if(eSide == ESide.SIDE_Self ||eSide == ESide.SIDE_Ally )
		{
			for (int i = 0; i < m_lsSelf.Count; ++i) 
			{
				if(m_lsSelf[i].GetEMili() == EMili.MT_Exit)
				{
					return  m_lsSelf[i] as BExit;
				}
			}
		}
		else if(eSide == ESide.SIDE_Enemy )
		{
			for (int i = 0; i < m_lsEnemy.Count; ++i) 
			{
				if(m_lsEnemy[i].GetEMili() == EMili.MT_Exit)
				{
					return  m_lsEnemy[i] as BExit;
				}
			}
		}
		Debuger.LogWarning ("Can't find SupplyPoint!");
		return null;
	}

	/// <summary>
	/// True as soon as any gate on the given sides is dead; false when there are no gates.
	/// </summary>
	public bool GetIsGateDeadBySide(ESide eSide)
	{
		List<BItem> tempList = GetBItemsBySide (eSide);
		for(int i = 0; i < tempList.Count; ++i)
		{
			if(tempList[i].GetEMili() == EMili.MT_Gate && tempList[i].IsDead())
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Non-summon armies count as alive while they live or hold a resurrection buff. A side with no
	/// non-summon armies reports true.
	/// </summary>
	public bool GetIsArmiesAllDeadBySide(ESide eSide)
	{
		bool bDead = true;
		List<Army> tempList = GetArmysBySide(eSide);
		for (int i = 0; i < tempList.Count; ++i)
		{
			if (!tempList[i].m_bIsSummon)
			{
				bDead &= (tempList[i].IsDead () && !tempList[i].HasResurrectionBuff());
			}
		}
		return bDead;
	}

	/// <summary>
	/// True if any unit with this template id on the Enemy, Ally or Neutral side is dead without a
	/// resurrection buff. Other units with the same id may still be alive. LoadHatchWaves uses it
	/// to finish refreshType 2 waves.
	/// </summary>
	public bool GetEnemyIsDeadByTId(int tId)
	{
		List<MiliBase> tempList = GetMilisBySide (ESide.SIDE_Enemy | ESide.SIDE_Ally | ESide.SIDE_Neutral);
		for(int i = 0; i < tempList.Count; ++i)
		{
			if(tempList[i].GetTempId() == tId && tempList[i].IsDead() && !tempList[i].HasResurrectionBuff())
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Highest m_finishPatrolPointNums among armies with this template id, or 0 when none exist.
	/// LoadHatchWaves uses it to finish refreshType 4 waves.
	/// </summary>
	public int GetMaxArmyPatrolIndexByTID(int nTemp)
	{
		int patrolIndex = 0;
		List<Army> tempList = GetArmysBySide (ESide.SIDE_Enemy | ESide.SIDE_Ally | ESide.SIDE_Neutral);
		for(int i = 0; i < tempList.Count; ++i)
		{
			if(tempList[i].GetTempId() == nTemp)
			{
				if(patrolIndex < tempList[i].m_finishPatrolPointNums)
				{
					patrolIndex = tempList[i].m_finishPatrolPointNums;
				}
			}
		}
		return patrolIndex;
	}

	/// <summary>
	/// Returns the first match in the side order used by GetMilisBySide, across all five sides, or
	/// null.
	/// </summary>
	public MiliBase GetMiliByTempId(int tempId )
	{
		List<MiliBase> tempList = GetMilisBySide (ESide.SIDE_Ally| ESide.SIDE_Enemy| ESide.SIDE_Neutral | ESide.SIDE_Self | ESide.SIDE_NPC);
		for (int i = 0; i < tempList.Count; ++i) 
		{
			if(tempList[i].GetTempId() == tempId)
			{
				return tempList[i];
			}
		}
		return null; 
	}
	public List<Army> GetSelfArmysWithoutSummon()
	{
		List<Army> tempList = new List<Army>();
		for (int i = 0; i < m_lsSelf.Count; ++i)
		{
			if (m_lsSelf[i].IsArmyType () && !m_lsSelf[i].m_bIsSummon)
			{
				tempList.Add (m_lsSelf[i] as Army);
			}
		}
		return tempList;
	}

	/// <summary>
	/// Counts non-summon armies that are alive or hold a resurrection buff, matching the alive rule
	/// of GetIsArmiesAllDeadBySide.
	/// </summary>
	public int GetAliveArmiesCountBySideWitoutSummon(ESide eSide)
	{
		int count = 0;
		List<Army> tempList = GetArmysBySide(eSide);
		for (int i = 0; i < tempList.Count; ++i)
		{
			if (!tempList[i].IsDead() || tempList[i].HasResurrectionBuff())
			{
				if(!tempList[i].m_bIsSummon)
					count ++;
			}
		}
		return count;
	}
		
	/// <summary>
	/// Counts the self team members defined in the self wave data, not the units spawned so far.
	/// </summary>
	public int GetSelfArmiesCount ()
	{
		int count = 0;
		for (int i = 0; i < FightData.Instance().kSelfWave.Count; ++i) 
		{
			for (int j = FightData.Instance ().kSelfWave [i].team.Count - 1; j >= 0; j--) 
			{
				// Turns the member's own index into a side flag as 2 to that power: own 0 gives 1,
				// own 1 gives 2. A member is counted only when that value equals SIDE_Self.
				ESide pESide = (ESide)((int)Mathf.Pow (2, (float)FightData.Instance ().kSelfWave [i].team [j].own));
				if (pESide == ESide.SIDE_Self) {
					count++;
				}
			}
		}

		return count;
	}

	/// <summary>
	/// Same count as GetAliveArmiesCountBySideWitoutSummon for SIDE_Self. LoadSelfAndAlly reads it
	/// to cap how many self armies are on the field at once.
	/// </summary>
	public int GetSelfAliveArmiesWithoutSummonCount ()
	{
		int count = 0;
		List<Army> tempList = GetArmysBySide(ESide.SIDE_Self);
		for (int i = 0; i < tempList.Count; ++i)
		{
			if (!tempList[i].IsDead() || tempList[i].HasResurrectionBuff())
			{
				if(!tempList[i].m_bIsSummon)
					count ++;
			}
		}
		return count;
	}

	/// <summary>
	/// Sums the current fHP of non-summon self armies, dead ones included, whose HP adds whatever
	/// they hold.
	/// </summary>
	public float GetSelfArmiesTotalHpWithoutSummon()
	{
		float fHp = 0f;
		List<Army> tempList = GetArmysBySide(ESide.SIDE_Self);
		for (int i = 0; i < tempList.Count; ++i)
		{
			if (!tempList[i].m_bIsSummon)
			{
				fHp += tempList[i].GetMiliData().fHP;
			}
		}
		return fHp;
	}

	public float GetSelfArmyTotalHpInitWithoutSummon()
	{
		float fHp = 0f;
		List<Army> tempList = GetArmysBySide(ESide.SIDE_Self);
		for (int i = 0; i < tempList.Count; ++i)
		{
			if (!tempList[i].m_bIsSummon)
			{
				fHp += tempList[i].GetHpInit();
			}
		}
		return fHp;
	}

	/// <summary>
	/// Unlike the two sums above, summons are included here.
	/// </summary>
	public float GetSelfArmyToTalHpCurrntWithoutSummon ()
	{
		float fHp = 0f;
		List<Army> tempList = GetArmysBySide(ESide.SIDE_Self);
		for (int i = 0; i < tempList.Count; ++i)
		{
				fHp += tempList[i].GetMiliData().fHP;
		}
		return fHp;
	}

	/// <summary>
	/// True for an empty list. A unit that is alive or holds a resurrection buff makes the result
	/// false.
	/// </summary>
	public bool IsAllDead (List<MiliBase> milis)
	{
		bool bDead = true;
		for (int i = 0; i < milis.Count; ++i) 
		{
			if (!milis [i].IsDead () || milis[i].HasResurrectionBuff()) 
			{
				bDead = false;
			}
		}
		return bDead;
	}

	//召唤一般怪物
	public void SummonMiliBase (MonsterDesc monsterDesc, SummonDesc summonDesc, Vector3 pos, ESide side, MiliBase caster, float lifeTimeExtraConstant, float lifeTimeExtraMulit)
	{
		// m_nType 0 and 1 pick the two conversion overloads, and both face the new unit along the
		// caster's forward. Any other type leaves kMiliDesc null and nothing is spawned.
		MiliDesc kMiliDesc = null;
		if (summonDesc.m_nType == 0)
		{
			kMiliDesc = MiliDesc.MonsterDescToMiliBaseDesc (monsterDesc, summonDesc.m_fLiftTime, pos, side, caster.GetTrans().forward, lifeTimeExtraConstant, lifeTimeExtraMulit);
		}
		else if (summonDesc.m_nType == 1)
		{
			kMiliDesc = MiliDesc.MonsterDescToMiliBaseDesc (monsterDesc, caster, summonDesc, pos, side, caster.GetTrans().forward, lifeTimeExtraConstant, lifeTimeExtraMulit);
		}

		if (null == kMiliDesc)
		{
			return;
		}
		// The component added depends on the unit type. Only gates, towers and armies send
		// Army_Create here, and only armies get the summon effect.
		GameObject testObject = new GameObject ();
		MiliBase kMiliBase;
		if (kMiliDesc.m_eMili == EMili.MT_Gate) {
			kMiliBase = testObject.AddComponent<BGate> ();
			kMiliBase.Initialize (kMiliDesc, side);
			LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Army_Create,kMiliBase);
		} else if (kMiliDesc.m_eMili == EMili.MT_Supply) {
			kMiliBase = testObject.AddComponent<BSupply> ();
			kMiliBase.Initialize (kMiliDesc, side);
		} 
		else if (kMiliDesc.m_eMili == EMili.MT_Exit) {
			kMiliBase = testObject.AddComponent<BExit> ();
			kMiliBase.Initialize (kMiliDesc, side);
		} else if (kMiliDesc.m_eMili == EMili.MT_Tower) {
			kMiliBase = testObject.AddComponent<BTower> ();
			kMiliBase.Initialize (kMiliDesc, side);
			LogicEventDispatcher.Instance.SendLogicEvent (LogicEventType.Army_Create, kMiliBase);
		} else if (kMiliDesc.m_eMili == EMili.MT_Trap) {
			kMiliBase = testObject.AddComponent<BTrap> ();
			kMiliBase.Initialize (kMiliDesc, side);
		} else if (kMiliDesc.m_eMili == EMili.MT_TempTrap) {
			kMiliBase = testObject.AddComponent<BTempTrap> ();
			kMiliBase.Initialize (kMiliDesc, side);
		} else if (kMiliDesc.m_eMili == EMili.MT_Collection) {
			kMiliBase = testObject.AddComponent<BCollection> ();
			kMiliBase.Initialize (kMiliDesc, side);
		} else if (kMiliDesc.m_eMili == EMili.MT_Trigger) {
			kMiliBase = testObject.AddComponent<BTrigger> ();
			kMiliBase.Initialize (kMiliDesc, side);
        }
        else {
			kMiliBase = testObject.AddComponent<Army> ();
			kMiliBase.Initialize (kMiliDesc, side);
			LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Army_Create, kMiliBase);
			(kMiliBase as Army).SetSummonEffect (summonDesc);
		}
		// Records the caster as summoner before the unit is filed under its side; a side outside
		// the five listed is not filed anywhere.
		kMiliBase.m_kSummoner = caster;
		if (side == ESide.SIDE_Self)
		{
			m_lsSelf.Add (kMiliBase);
			if(kMiliBase.GetUid() != -1)
			{
				// Seeds the HP cache that FixedUpdate compares against. Dictionary.Add throws if
				// this uid is already a key.
				FightData.Instance().m_selfHp.Add(kMiliBase.GetUid(),kMiliBase.GetMiliData().fHP);
			}

		} else if (side == ESide.SIDE_Enemy)
		{
			m_lsEnemy.Add (kMiliBase);
		} 
        else if (side == ESide.SIDE_Ally)
        {
            m_lsAlly.Add(kMiliBase);
        }
        else if (side == ESide.SIDE_Neutral)
		{
			m_lsNeutral.Add (kMiliBase);
		} 
        else if (side == ESide.SIDE_NPC)
        {
            m_lsNPC.Add(kMiliBase);
        }
	}
		
	/// <summary>
	/// Starts an event-wave coroutine of type 2 over kEventWave, limited to the wave indices in
	/// indexList. A request that arrives while one is still running is only logged.
	/// </summary>
	public void LoadFightEventWaves (List<int> indexList)
	{
		if (bEventWaveFinish)
		{
			this.bEventWaveFinish = false;
			StartCoroutine(LoadHatchWaves (2, FightData.Instance().kEventWave, indexList));
		}
		else
		{
			Debuger.LogWarning ("EventWaves is not finish...");
		}
	}

	/// <summary>
	/// Spawns the first self wave's team frame by frame: each entry's m_fSpawnTime counts down by
	/// Time.deltaTime, and the entry is created once the value drops below zero. Self armies are
	/// capped at aliveCount living non-summon units. An entry blocked by the cap stays in the list
	/// with negative time and spawns on the first frame the count falls below the cap.
	/// bAllSelfAndAllyArmyCreat is set only after every entry has been created.
	/// </summary>
	private IEnumerator LoadSelfAndAlly()
	{

		List<WaveData> kSelfAndAlly = FightData.Instance().kSelfWave;
		List<MiliDesc> kMiliDescList = new List<MiliDesc>();
		// Only the first WaveData in kSelfWave is read, and its team is added in reverse order.
		for(int i=kSelfAndAlly[0].team.Count-1; i>=0; --i )
		{
			BattleHeroData hero = kSelfAndAlly[0].team[i];
			kMiliDescList.Add (MiliDesc.BattleHeroDataToMiliBaseDesc (hero));
		}
		bool gameBegin = true;
		// Three self armies may be alive at once by default; the listed battle types allow five.
		int aliveCount = 3;
		if (FightData.Instance().eBattleType == EBattleType.BT_PVP 
			|| FightData.Instance().eBattleType == EBattleType.BT_CHIBI
			|| FightData.Instance().eBattleType == EBattleType.BT_RAIDERS 
			|| FightData.Instance().eBattleType == EBattleType.BT_DISCOVERY 
			|| FightData.Instance().eBattleType == EBattleType.BT_KUAFU 
			|| FightData.Instance().eBattleType == EBattleType.BT_FIRST_BATTLE)
		{
			aliveCount = 5;
		}

		do
		{ 
			if (gameBegin && FightData.Instance().waveContinue)
			{
				// Walks backwards so RemoveAt(i) on a created entry does not shift the entries
				// still to be visited.
				for (int i = kMiliDescList.Count-1; i >= 0; --i )
				{
					kMiliDescList [i].m_fSpawnTime -= Time.deltaTime; 
					if (kMiliDescList [i].m_fSpawnTime < 0) 
					{
						MiliBase item = null;
						bool creatSuccess = false;
						if(kMiliDescList[i].m_eMili == EMili.MT_Gate)
						{
							GameObject testObject = new GameObject ();
							item = testObject.AddComponent<BGate> ();
							item.Initialize (kMiliDescList [i], kMiliDescList[i].m_eSide);
							LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Army_Create,item);
							creatSuccess = true;
						}
						else if (kMiliDescList[i].m_eMili == EMili.MT_Supply)
						{
							GameObject testObject = new GameObject ();
							item = testObject.AddComponent<BSupply> ();
							item.Initialize (kMiliDescList [i], kMiliDescList[i].m_eSide);
							creatSuccess = true;
						}
						else if (kMiliDescList[i].m_eMili == EMili.MT_Exit)
						{
							GameObject testObject = new GameObject ();
							item = testObject.AddComponent<BExit> ();
							item.Initialize (kMiliDescList [i], kMiliDescList[i].m_eSide);
							creatSuccess = true;
						}
						else if (kMiliDescList[i].m_eMili == EMili.MT_Tower)
						{
							GameObject testObject = new GameObject ();
							item = testObject.AddComponent<BTower> ();
							item.Initialize (kMiliDescList [i], kMiliDescList[i].m_eSide);
							LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Army_Create,item);
							creatSuccess = true;
						}
						else if (kMiliDescList[i].m_eMili == EMili.MT_Trap)
						{
							GameObject testObject = new GameObject ();
							item = testObject.AddComponent<BTrap> ();
							item.Initialize (kMiliDescList [i], kMiliDescList[i].m_eSide);
							creatSuccess = true;
						}
						else if (kMiliDescList[i].m_eMili == EMili.MT_TempTrap)
						{
							GameObject testObject = new GameObject ();
							item = testObject.AddComponent<BTempTrap> ();
							item.Initialize (kMiliDescList [i], kMiliDescList[i].m_eSide);
							creatSuccess = true;
						}
						else if (kMiliDescList[i].m_eMili == EMili.MT_Collection)
						{
							GameObject testObject = new GameObject ();
							item = testObject.AddComponent<BCollection> ();
							// Collection and Trigger are listed and removed like other buildings.
							item.Initialize (kMiliDescList [i], kMiliDescList[i].m_eSide);
							creatSuccess = true;
						}
						else if (kMiliDescList[i].m_eMili == EMili.MT_Trigger)
						{
							GameObject testObject = new GameObject ();
							item = testObject.AddComponent<BTrigger> ();
							item.Initialize (kMiliDescList [i], kMiliDescList[i].m_eSide);
							creatSuccess = true;
						}
						else
						{
							// Self armies also get zeroed kill, multi-kill, streak and death
							// counters in FightData.
							if (kMiliDescList[i].m_eSide == ESide.SIDE_Self)
							{
								if (GetSelfAliveArmiesWithoutSummonCount () < aliveCount)
								{
									GameObject testObject = new GameObject ();
									item = testObject.AddComponent<Army> ();
									item.Initialize (kMiliDescList [i], kMiliDescList[i].m_eSide);
									LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Army_Create,item);
									creatSuccess = true;
									FightData.Instance().ArmyKillNum[item] = 0;
									FightData.Instance().ArmyDoubleKillNum[item] = 0;
									FightData.Instance().ArmyTribleKillNum[item] = 0;
									FightData.Instance().ArmyContinueKillNum[item] = 0;
									FightData.Instance().ArmyDeadNum[item] = 0;
								}
							}
							else
							{
								GameObject testObject = new GameObject ();
								if(kMiliDescList[i].m_netWorkType == 0)
								{
									item = testObject.AddComponent<Army> ();
								}
								else if(kMiliDescList[i].m_netWorkType == 1)
								{
									item = testObject.AddComponent<NetBoss> ();
								}
								item.Initialize (kMiliDescList [i], kMiliDescList[i].m_eSide);
								LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Army_Create,item);
								creatSuccess = true;
							}
						}
						if(creatSuccess)
						{
							// Only Self and Ally results are filed in a side list here; items on
							// other sides are created but not listed.
							if(item.GetSide() == ESide.SIDE_Self)
							{
								item.m_nSideIndex = i;
								m_lsSelf.Add(item);
								if(FightData.Instance().eBattleType == EBattleType.BT_TRIAL)
								{
									FightData.Instance().kTrialMode.RefreshBuff();
								}

								if(item.GetUid() != -1)
								{
									FightData.Instance().m_selfHp.Add(item.GetUid(),item.GetMiliData().fHP);
								}
							}
							else if(item.GetSide() == ESide.SIDE_Ally)
							{
								m_lsAlly.Add(item);
							}
							kMiliDescList.RemoveAt(i);
						}

					}
				}
			}
			// The first pass always runs. After that, spawning waits while fGameStartTime is 0,
			// and for waveContinue.
			gameBegin = !(FightData.Instance().fGameStartTime == 0);
			yield return null;
		}
		while(kMiliDescList.Count!=0);

		FightData.Instance().bAllSelfAndAllyArmyCreat = true;

		yield return null;
	}

	/// <summary>
	/// 和战斗关卡数据有关，waveList是战斗关卡的数据
	/// </summary>
	/// <param name="waveType">波次类型：1是默认波次，2是事件波次</param>
	/// <param name="waveList">boss战、战斗关卡、玩家假数据</param>
	/// <param name="indexList">需要触发的ID集合</param>
	private IEnumerator LoadHatchWaves (int waveType , List<WaveData> waveList,List<int> indexList)
	{
		// Each wave gets per-index state: finished flag, spawned count, elapsed milliseconds
		// (starting at 1), finish parameter, spawned enemy units, spawned hero entries and a shown
		// flag. A null indexList takes every wave. Wave indices must be unique, as Dictionary.Add
		// throws on a repeat.
		List<WaveData> kOther = waveList;
		List<int> lsWaveIndex = new List<int>();
		Dictionary<int,WaveData> dicOther = new Dictionary<int, WaveData>();
		Dictionary<int,bool> dicWavesFinishOrNot = new Dictionary<int, bool>();
		Dictionary<int,int> dicWavesMilisCount = new Dictionary<int, int>();

		//每个波次的单位生成时间记录初始化 1:代表1ms
		Dictionary<int,int> dicWavesBeginTime = new Dictionary<int, int>();
		Dictionary<int,int> dicWavesLongValue = new Dictionary<int, int>();
		Dictionary<int,PatrolValue> dicWavesPatrolValue = new Dictionary<int, PatrolValue>();
		Dictionary<int,List<MiliBase>> dicWaveMilis = new Dictionary<int, List<MiliBase>>();
		Dictionary<int,List<BattleHeroData>> dicWaveHeroData = new Dictionary<int, List<BattleHeroData>>();
		Dictionary<int,bool> dicWaveFinishShow = new Dictionary<int, bool>();
		for(int i = 0 ; i < waveList.Count ; i ++)
		{
			if(indexList != null)
			{
				if(!indexList.Contains(waveList[i].index))
				{
					continue;
				}
			}
			lsWaveIndex.Add(kOther[i].index);
			dicOther.Add(kOther[i].index,kOther[i]);
			dicWavesFinishOrNot.Add(kOther[i].index,false);
			dicWavesMilisCount.Add(kOther[i].index,0);
			dicWavesBeginTime.Add(kOther[i].index,1);
			// For types other than 4, refreshValue is one integer, or 0 when empty; int.Parse
			// throws on other text. Type 4 needs at least two comma-separated integers.
			if(kOther[i].refreshType != 4)
			{
				if(kOther[i].refreshValue != string.Empty)
				{
					int iValue = int.Parse(kOther[i].refreshValue);
					dicWavesLongValue.Add(kOther[i].index,iValue);
				}
				else 
				{
					dicWavesLongValue.Add(kOther[i].index,0);
				}
			}
			else
			{
				string[] temp = kOther[i].refreshValue.Split(',');
				PatrolValue value = new PatrolValue();
				value.id = int.Parse(temp[0]);
				value.patrolIndex = int.Parse(temp[1]);
				dicWavesPatrolValue.Add(kOther[i].index,value);

			}
			List<MiliBase> milis = new List<MiliBase>();
			dicWaveMilis.Add(kOther[i].index,milis);
			List<BattleHeroData> heroDatas = new List<BattleHeroData>();
			dicWaveHeroData.Add(kOther[i].index,heroDatas);
			dicWaveFinishShow.Add(kOther[i].index,false);
			
		}
		bool gameBegin = true;
		do
		{ 
			if(gameBegin && FightData.Instance().waveContinue)
			{
				// A wave starts only when every prerequisite in startWaveIndexList that belongs to
				// this coroutine has finished. Prerequisites outside this set are ignored.
				for(int i = 0 ; i < lsWaveIndex.Count ; i++)
				{
					if(!FightData.Instance().waveContinue)
					{
						break;
					}
					int currentWave = lsWaveIndex[i];
					if(dicWavesFinishOrNot[currentWave])
					{
						continue;
					}
					bool begin = true;
					bool needRepeat = false;
					for(int j = 0 ; j < dicOther[currentWave].startWaveIndexList.Count ; j ++)
					{
						int startIndex = dicOther[currentWave].startWaveIndexList[j];
						if(dicWavesFinishOrNot.ContainsKey(startIndex))
						{
							if(!dicWavesFinishOrNot[startIndex])
							{
								begin = false;
							}
						}
					}
					// A wave whose nextWaveIndex is itself repeats: under refresh types 0 and 1,
					// meeting the condition resets its counters instead of finishing it.
					if(currentWave == dicOther[currentWave].nextWaveIndex)
					{
						needRepeat = true;
					}
					if(begin)
					{
						if(!dicWaveFinishShow[currentWave])
						{
							// The new-wave UI event is sent at most once per wave, and only if the
							// level's scene data knows the wave.
							if(DataManager.Instance.LevelSceneDescContainer.GetWaveDataByLevelId(FightData.Instance().m_levelId,currentWave) != null)
							{
								LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.UI_New_Wave,currentWave);
							}
							dicWaveFinishShow[currentWave] = true;
						}
						// Elapsed time advances in whole milliseconds per frame. Example:
						// delayTime 2000 lets spawning begin once the total passes 2000, and a
						// member with spawnTime 500 appears after 2500 more than the start value.
						dicWavesBeginTime[currentWave] += (int)(Time.deltaTime * 1000);
						if(dicOther[currentWave].delayTime < dicWavesBeginTime[currentWave])
						{
							for(int j = 0 ; j < dicOther[currentWave].team.Count ; j ++)
							{
								BattleHeroData hero = dicOther[currentWave].team[j];
								if(hero.spawnTime < dicWavesBeginTime[currentWave] - dicOther[currentWave].delayTime)
								{
									// Each team entry is spawned once per cycle. Only enemy-side
									// units are kept for the all-dead test, but every spawn adds
									// to the count compared with team.Count.
									if(!dicWaveHeroData[currentWave].Contains(hero))
									{
										dicWaveHeroData[currentWave].Add(hero);
										MiliDesc milidesc = MiliDesc.BattleHeroDataToMiliBaseDesc(hero);
										MiliBase item =	CreateOtherMili(milidesc);
										if(milidesc.m_eSide == ESide.SIDE_Enemy)
										{
											dicWaveMilis[currentWave].Add(item);
										}
										dicWavesMilisCount[currentWave] += 1;
									}
								}
							}
							if(dicOther[currentWave].refreshType == 0)//所有人死亡后波次刷新
							{
								if(!needRepeat)
								{
									if(dicWavesMilisCount[currentWave] == dicOther[currentWave].team.Count && IsAllDead(dicWaveMilis[currentWave]))
									{
										dicWavesFinishOrNot[currentWave] = true;
									}
								}
								else
								{
									if(dicWavesMilisCount[currentWave] == dicOther[currentWave].team.Count && IsAllDead(dicWaveMilis[currentWave]))
									{
										dicWavesFinishOrNot[currentWave] = false;
										dicWavesMilisCount[currentWave] = 0;
										dicWavesBeginTime[currentWave] = 1;
										dicWaveMilis[currentWave].Clear();
										dicWaveHeroData[currentWave].Clear();
									}
								}
							}
							else if(dicOther[currentWave].refreshType == 1)//进入一段时间后波次刷新
							{
								if(!needRepeat)
								{
									if(dicWavesBeginTime[currentWave] - dicOther[currentWave].delayTime >= dicWavesLongValue[currentWave] )
									{
										dicWavesFinishOrNot[currentWave] = true;
									}
								}
								else
								{
									if(dicWavesBeginTime[currentWave] - dicOther[currentWave].delayTime >= dicWavesLongValue[currentWave] )
									{
										dicWavesFinishOrNot[currentWave] = false;
										dicWavesMilisCount[currentWave] = 0;
										dicWavesBeginTime[currentWave] = 1;
										dicWaveMilis[currentWave].Clear();
										dicWaveHeroData[currentWave].Clear();
									}
								}
							}
							else if(dicOther[currentWave].refreshType == 2)
							{
								// refreshType 2 finishes when the enemy whose template id is
								// refreshValue is dead; see GetEnemyIsDeadByTId.
								if(GetEnemyIsDeadByTId(dicWavesLongValue[currentWave]))
								{
									dicWavesFinishOrNot[currentWave] = true;
								}
							}
							else if(dicOther[currentWave].refreshType == 4)
							{
								if(GetMaxArmyPatrolIndexByTID(dicWavesPatrolValue[currentWave].id) >= dicWavesPatrolValue[currentWave].patrolIndex)
								{
									dicWavesFinishOrNot[currentWave] = true;
								}
							}
							if(dicWavesFinishOrNot[currentWave])
							{
								// In trial battles a finished wave bumps the enemy wave count and
								// lowers the remaining waves; UpdateTrial runs for every finished
								// wave except the first.
								if (FightData.Instance().eBattleType == EBattleType.BT_TRIAL)
								{
									if (FightData.Instance().kTrialMode.m_nEnemyWaveCount > 0)
									{
										GamePlayer.Instance.GetTrialManager().UpdateTrial();
									}
									FightData.Instance().kTrialMode.m_nEnemyWaveCount ++;
									FightData.Instance().kTrialMode.m_nRemainWave --;
									if (currentWave < DataManager.Instance.LevelSceneDescContainer.GetData(FightData.Instance().m_levelId).m_WaveList.Count-1)
                                    {
                                        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Army_Trail_Wave_Change);
                                        int wave = (int)FightData.Instance().kTrialMode.m_nEnemyWaveCount;
										Debuger.Log("wave : " + wave);
										// Reads the count after the increment, so waves 1, 6, 11
										// and so on pause spawning through waveContinue and open
										// the trial wave view after one real-time second; wave 50
										// is exempt.
										if (wave % 5 == 1 && wave != 50)
										{
											FightData.Instance().waveContinue = false;
											TimerManager.Instance.AddRealTimer("TrialWaveView", 1.0f, ShowTrialWaveView);
										}
									}
								}
							}
						}
					}
				}
			}
			gameBegin = !(FightData.Instance().fGameStartTime == 0);
			yield return null;
		} while(dicWavesFinishOrNot.ContainsValue(false));//有没结束的就返回真
		if(waveType == 1)
		{
			this.bDefaultWaveFinish = true;
		}
		else if(waveType == 2)
		{
			this.bEventWaveFinish = true;
			if(kEventWaveFinish != null)
			{
				kEventWaveFinish();
				kEventWaveFinish = null;
			}
		}
		yield return null;
	}

	/// <summary>
	/// Timer target for the trial pause: sends the pause event to TrialWaveView and hides
	/// FightView.
	/// </summary>
	private void ShowTrialWaveView()
	{
		LogicEventDispatcher.Instance.SendLogicEventForce<TrialWaveView>(LogicEventType.Trial_WavePause);
		GUIManager.Instance.HideView<FightView>();
	}

	/// <summary>
	/// Shared spawner for LoadHatchWaves. It creates the component for the unit type, initializes
	/// it and files it under its side. Enemy units get zeroed death counters in FightData, and
	/// enemy armies also get zeroed kill counters; existing counters are not reset.
	/// </summary>
	private MiliBase CreateOtherMili(MiliDesc milidesc )
	{
		GameObject myNewObject = new GameObject();
		MiliBase item = null;
		ESide side = milidesc.m_eSide;
		if(milidesc.m_eMili == EMili.MT_Gate)
		{
			item = myNewObject.AddComponent<BGate>() as MiliBase;
			item.Initialize(milidesc,side);
			LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Army_Create,item);
		}
		else if(milidesc.m_eMili == EMili.MT_Supply)
		{
			item = myNewObject.AddComponent<BSupply>() as MiliBase;
			item.Initialize(milidesc,side);
			LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Army_Create,item);
		}
		else if(milidesc.m_eMili == EMili.MT_Exit)
		{
			item = myNewObject.AddComponent<BExit>() as MiliBase;
			item.Initialize(milidesc,side);
		}
		else if(milidesc.m_eMili == EMili.MT_Tower)
		{
			item = myNewObject.AddComponent<BTower>() as MiliBase;
			item.Initialize(milidesc,side);
			LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Army_Create,item);
		}
		else if(milidesc.m_eMili == EMili.MT_Trap)
		{
			item = myNewObject.AddComponent<BTrap>() as MiliBase;
			item.Initialize(milidesc,side);
		}
		else if(milidesc.m_eMili == EMili.MT_TempTrap)
		{
			item = myNewObject.AddComponent<BTempTrap>() as MiliBase;
			item.Initialize(milidesc,side);
		}
		else if(milidesc.m_eMili == EMili.MT_Collection)
		{
			item = myNewObject.AddComponent<BCollection>() as MiliBase;
			item.Initialize(milidesc,side);
		}
		else if(milidesc.m_eMili == EMili.MT_Trigger)
		{
			item = myNewObject.AddComponent<BTrigger>() as MiliBase;
			item.Initialize(milidesc,side);
		}
		else
		{
			if(milidesc.m_netWorkType == 0)
			{
				item = myNewObject.AddComponent<Army>() as MiliBase;
			}
			else if(milidesc.m_netWorkType == 1)
			{
				// A networked unit takes its boss class from the battle type and is stored on
				// FightData as the current boss of that kind.
				if(FightData.Instance().eBattleType == EBattleType.BT_WORLD_BOSS)
				{
					item = myNewObject.AddComponent<NetBoss>() as MiliBase;
					FightData.Instance().m_boss = item as NetBoss;
				}
				else if(FightData.Instance().eBattleType == EBattleType.BT_FORCEBOSS)
				{
					item = myNewObject.AddComponent<NetShiliBoss>() as MiliBase;
					FightData.Instance().m_shiliBoss = item as NetShiliBoss;
				}
				else if(FightData.Instance().eBattleType == EBattleType.BT_FORCE_FB_BOSS)
				{
					item = myNewObject.AddComponent<NetShiliFBBoss>() as MiliBase;
					FightData.Instance().m_shiliFBBoss = item as NetShiliFBBoss;
				}
			}
			item.Initialize(milidesc,side);
			LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Army_Create,item);
		}
		if(side == ESide.SIDE_Self)
		{
			m_lsSelf.Add(item);
			if(item.GetUid() != -1)
			{
				FightData.Instance().m_selfHp.Add(item.GetUid(),item.GetMiliData().fHP);
			}
		}
		else if(side == ESide.SIDE_Enemy)
		{
			m_lsEnemy.Add(item);
			if (!FightData.Instance().MonsterDeadNum.ContainsKey(item))
			{
				FightData.Instance().MonsterDeadNum[item] = 0;
			}

			if (item.IsArmyType())
			{
				if (!FightData.Instance().MonsterKillNum.ContainsKey(item))
				{
					FightData.Instance().MonsterKillNum[item] = 0;
				}
			}
        }
		else if(side == ESide.SIDE_Ally)
		{
			m_lsAlly.Add(item);
		}
		else if(side == ESide.SIDE_Neutral)
		{
			m_lsNeutral.Add(item);
		}
		else if(side == ESide.SIDE_NPC)
		{
			m_lsNPC.Add(item);
		}
		return item;
	}

	void Awake ()
	{
		// Builds the animation cache and resets FightData before any Start method runs.
		MeshAnimation.GenerateAnimationCache ();
		FightData.Instance().InitData ();
	}

	//普通关卡需要用的 start
	void Start ()
	{
		// Order matters here: camera, input layer, effects and unit pools are set up before the
		// mode, guide and effect components, and the spawn coroutines start last.
		FightData.Instance ().kBattleCamera = gameObject.GetComponent<BattleCamera>();
		FightData.Instance ().kBattleCamera.enabled = true;
		FightData.Instance ().kPlayerOrder = gameObject.AddComponent<PlayerOrder>();

        InputManager.Instance.SetRayCasterLayer (1 << LayerMask.NameToLayer ("Default"));
		EffectManager.Instance.LoadFightFX ();
		MilisPoolManager.Instance.LoadSoldiers ();

		gameObject.AddComponent<BattleStateManager> ();
		if(FightData.Instance().eBattleType == EBattleType.BT_FIRST_BATTLE)
		{
			FightData.Instance().IsBattleGuiding = true;
			FightData.Instance().kBattleGuide = gameObject.AddComponent<BattleGuide>();
			FightData.Instance().bisGuiding = true;
		}else if(FightData.Instance().eBattleType == EBattleType.BT_TRIAL)
		{
			FightData.Instance().kTrialMode = gameObject.AddComponent<TrialMode>();
		}
		else if(FightData.Instance().eBattleType == EBattleType.BT_FUBEN_HANSHIBAOKU)
		{
			FightData.Instance().kTongQianMode = gameObject.AddComponent<TongQianMode>();
		}

		// Only the first matching guide is added; each needs its guide id triggered and a specific
		// level.
		if(GamePlayer.Instance.GetGuideManager().IsTriggerGuide(10004) && FightData.Instance().m_levelId == 1)
		{
			FightData.Instance().IsBattleGuiding = true;
			FightData.Instance().kFirstBattleGuide = gameObject.AddComponent<FirstBattleGuide>();
		}
		else if(GamePlayer.Instance.GetGuideManager().IsTriggerGuide(10010) && FightData.Instance().m_levelId == 2)
		{
			FightData.Instance().IsBattleGuiding = true;
			FightData.Instance().kSecondBattleGuide = gameObject.AddComponent<SecondBattleGuide>();
		}
		else if(GamePlayer.Instance.GetGuideManager().IsTriggerGuide(10015) && FightData.Instance().m_levelId == 3
		        && GamePlayer.Instance.GetHeroManager().PveTeamData.Count > 1)
		{
			FightData.Instance().IsBattleGuiding = true;
			FightData.Instance().kThirdBattleGuide = gameObject.AddComponent<ThirdBattleGuide>();
		}
		else if((GamePlayer.Instance.GetGuideManager().IsTriggerGuide(11000) || 
		         GamePlayer.Instance.GetGuideManager().IsTriggerGuide(11020) ||
		         GamePlayer.Instance.GetGuideManager().IsTriggerGuide(11040))
		        && FightData.Instance().m_levelId == 5)
		{
			FightData.Instance().IsBattleGuiding = true;
			FightData.Instance().kFifthBattleGuide = gameObject.AddComponent<FifthBattleGuide>();
		}
		else if(FightData.Instance().m_levelId == 9
		        && GamePlayer.Instance.GetGuideManager().IsTriggerGuide(10901))
		{
            FightData.Instance().IsBattleGuiding = true;
            FightData.Instance().kLvBuBattleGuide = gameObject.AddComponent<LvBuBattleGuide>();
        }
		FightData.Instance().kBattleEffectCtrl = gameObject.AddComponent<BattleEffectController>();

		GUIManager.Instance.ShowView<FightView>();
		
		if(FightData.Instance().bOpenEvent)
		{
			FightData.Instance().kFightEventManager = new FightEventManager ();
		}
				
		// Default waves run as type 1 over kOtherWave with no index filter, alongside the self and
		// ally spawner.
		StartCoroutine (LoadHatchWaves (1,FightData.Instance().kOtherWave,null));
		StartCoroutine (LoadSelfAndAlly());
	}
	//普通关卡需要用的 end

	void FixedUpdate ()
	{
		// In force dungeon boss and normal battles, self HP is compared with the last value cached
		// in m_selfHp. Units whose HP changed are sent in one request, and the cache is updated.
		if (GamePlayer.Instance.GetForceManager().ForceFubenManager.m_startTime != 0)//攻打据点和BOSS的时候用的
		{
			if (FightData.Instance().eBattleType == EBattleType.BT_FORCE_FB_BOSS 
			    || FightData.Instance().eBattleType == EBattleType.BT_FORCE_FB_NORMAL)
			{
				HurtHerosData kStub = new HurtHerosData();
				for (int i = 0; i < m_lsSelf.Count; ++i)
				{
					if(FightData.Instance().m_selfHp.ContainsKey(m_lsSelf[i].GetUid()))
					{
						if(FightData.Instance().m_selfHp[m_lsSelf[i].GetUid()] != m_lsSelf[i].GetMiliData().fHP)//发了协议之后血量发生了变化
						{
							HurtData hdata = new HurtData();
							hdata.id = m_lsSelf[i].GetUid();
							// The hurt field carries current HP truncated to an int; 120.7 is sent
							// as 120.
							hdata.hurt = (int)m_lsSelf[i].GetMiliData().fHP ;

							kStub.heros.Add(hdata);
							
							FightData.Instance().m_selfHp[m_lsSelf[i].GetUid()] = m_lsSelf[i].GetMiliData().fHP;
						}
					}

				}
				if(kStub.heros.Count > 0)
				{
					NetLogicManager.Instance.GetNetLogic<FightNetLogic>().ReqSelfMiliHp(kStub);
				}
			}
		}
	}

	void OnDestroy()
	{
		// Clears the callback and shared battle state, releases caches and pools, restores normal
		// time scale and cancels timers aimed at this object.
		kEventWaveFinish = null;
		FightData.Instance().ResetFightData();
		EffectManager.Instance.Dispose();
		MeshAnimation.ReleaseAnimationCache ();
		MilisPoolManager.Instance.Dispose ();
		Time.timeScale = 1.0f;
		TimerManager.Instance.DestroyByTarget(this);
	}
}
