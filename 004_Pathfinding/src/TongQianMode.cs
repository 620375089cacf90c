/*
 * Tracks a kill streak and its best value, kill counts and the coin total for this mode, and
 * grants own armies a streak buff. Setting m_nCurMultiKillNum to a new value runs UpdateCurInfo,
 * which recomputes coins, adds a named timer that sets the streak back to 0, and raises the buff
 * level when the best streak grows. Kill counts are raised through FightData's kTongQianMode, and
 * coins follow them only at the next streak change.
 */
using UnityEngine;
using System.Collections.Generic;

public class TongQianMode : MonoBehaviour {

	//连杀数
	private int nCurMultiKillNum;
	public int m_nCurMultiKillNum
	{
		get
		{
			return nCurMultiKillNum;
		}
		set
		{
			if(nCurMultiKillNum != value)
			{
				nCurMultiKillNum = value;
				UpdateCurInfo();
			}
		}
	}


	//历史最高连杀数
	public CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_nMaxMultiKillNum;

	//当前buffId
	public int m_kCurBuffId;

	public int m_kCurBuffLevel;

	//杀敌所用时间
	public float m_nCurKillTime;

	//对敌方普通单位的杀敌数
	public CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_nKillNormalMonsterNum;

	//对敌方boss的杀敌数
	public  CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_nKillBossNum;

	//通钱数
	public int m_nTongQianNum;

    public int m_NormalCoin;
    public int m_BossCoin;

	//连杀buffId
	public List<int> m_kBuffId = new List<int>();

	void Awake()
	{
		m_nKillNormalMonsterNum = 0;
		m_nKillBossNum = 0;
		m_nCurKillTime = 0.0f;
		// Ten consecutive buff ids from the configured initial id; buff level n uses entry n - 1.
		for(int i=0; i<10; i++)
		{
			m_kBuffId.Add(CommonDefine.FightDefine.m_Fuben_Tongqian_Initial_Buff_Id + i);
		}

		m_kCurBuffId = m_kBuffId[0];

		m_kCurBuffLevel = 0;
		m_nMaxMultiKillNum = 0;
		// The field already holds 0, so this assignment does not run UpdateCurInfo.
		m_nCurMultiKillNum = 0;
	}

    void OnDestroy()
    {
        DestroyTimer();
    }

	void UpdateCurInfo()
	{
		m_NormalCoin =  (int)m_nKillNormalMonsterNum * CommonDefine.FightDefine.m_Fuben_Tongqian_Xiaoguai_tongqian;
        // Boss coins grow with the square of boss kills: for 2 kills, (2 + 10) * 2 = 24 times the
        // per-boss constant.
        m_BossCoin = ((int)m_nKillBossNum + 10) * (int)m_nKillBossNum * CommonDefine.FightDefine.m_Fuben_Tongqian_Boss_Tongqian;
        m_nTongQianNum = (int)m_nKillNormalMonsterNum * CommonDefine.FightDefine.m_Fuben_Tongqian_Xiaoguai_tongqian + ((int)m_nKillBossNum + 10) * (int)m_nKillBossNum * CommonDefine.FightDefine.m_Fuben_Tongqian_Boss_Tongqian;
        m_nCurKillTime = Time.time;
		TimerManager.Instance.AddTimer("ClearMultiKillNum", CommonDefine.FightDefine.m_Fuben_Tongqian_Kill_Time_Interval, ResetMultiKillNum);

		//当连杀数高于之前历史连杀数时做刷新
		if(m_nMaxMultiKillNum < m_nCurMultiKillNum)
		{
			m_nMaxMultiKillNum = m_nCurMultiKillNum;

			//当前等级
			int iLevel = m_nMaxMultiKillNum / CommonDefine.FightDefine.m_Fuben_Tongqian_Kill_Num_Interval;

			//buff到达时候刷新
			int iPrevLevel = m_kCurBuffLevel;
			// Level is the best streak divided by the interval, capped at 10; with an interval of
			// 5, a best streak of 23 gives level 4 and buff m_kBuffId[3]. The level never drops,
			// since it is only recomputed when the best streak rises.
			m_kCurBuffLevel = iLevel <= 10? iLevel : 10;
			if(m_kCurBuffLevel > 0 && m_kCurBuffLevel != iPrevLevel)
			{
				m_kCurBuffId = m_kBuffId[m_kCurBuffLevel - 1];
				RefreshBuff();
			}
		}

		// A reset to 0 also passes through here but sends no update event.
		if(m_nCurMultiKillNum != 0)
		{
			LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Fuben1_Info_Update);
		}
	}

    public void DestroyTimer() {
        TimerManager.Instance.Destroy("ClearMultiKillNum");
    }

	private void ResetMultiKillNum()
	{
		m_nCurMultiKillNum = 0;
	}


	public void RefreshBuff()
	{
		List<Army> armys = FightData.Instance().kFightMain.GetArmysBySide(ESide.SIDE_Self);
		for (int i = 0; i < armys.Count; i++)
		{
			BuffDesc bd = DataManager.Instance.BuffDescContainer.GetData(m_kCurBuffId);
			armys[i].GetBuffMgr().AddBuff(bd, null, null);
		}
	}

	public void AddKillBossNum()
	{
		FightData.Instance().kTongQianMode.m_nKillBossNum++;
        AudioManager.Instance.Play2DSound("Sound_130036");
	}

	public void AddNormalMonsterKillNum()
	{
		FightData.Instance().kTongQianMode.m_nKillNormalMonsterNum++;
	}
}
