/*
 * Guide helper that waits until the fight main can find a unit with template id m_nLvBuId. It then
 * scans the player's side each frame until an army with that template id appears, and makes that
 * army the current army in FightData.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DongZhuoBattleGuide : MonoBehaviour {

	public bool m_bSelectDongZhuo = false;
	public bool m_bClickLvBuSkill = false;
	public Army    m_armyDongZhuo; 
	public Army    m_armyLvBu;
	private int m_nLvBuId = 401004;

	void Awake()
	{
	}

	IEnumerator Start()
	{
		do
		{
			// Polls once per frame with no timeout.
			yield return null;
		} while( FightData.Instance().kFightMain.GetMiliByTempId( m_nLvBuId ) == null );

		do
		{
			List<Army> selfList = FightData.Instance().kFightMain.GetArmysBySide(ESide.SIDE_Self);
			for (int i = 0; i < selfList.Count; i++)
			{
				// There is no break, so when several armies match, the last one in the list wins.
				if (selfList[i].GetTempId() == m_nLvBuId)
				{
					m_armyLvBu = selfList[i];
				}
			}
			yield return null;
		} while ( m_armyLvBu == null);

		FightData.Instance().kCurrentArmy = m_armyLvBu;

		yield return null;
	}
}
