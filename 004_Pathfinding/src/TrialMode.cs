/*
 * Sets up a trial run's wave counter, score, kill count and per-buff levels and costs from the
 * trial manager's saved base data when the component awakes. It then lets buffs be upgraded and
 * applied to the living armies of the self side. Awake fills m_trialBuffDic with one buff
 * description per saved buff, then walks buff ids 1 to 4 to build m_kBuffLv and m_kBuffCost.
 * AddBuff replaces the stored description for one id, refreshes that id's next cost and calls
 * RefreshBuff, which applies the buff of every stored description to each living self army.
 */
using UnityEngine;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public class TrialMode : MonoBehaviour
{
    private ObscuredInt nEnemyWave;

    public int m_nRemainWave;
    public ObscuredInt m_nScore;

    public int m_nSumKillNum;
    public int m_nDeadNum;
    public int m_nAliveNum;

    //当前对战部队的Buff List
    public List<ObscuredInt> m_kBuffLv = new List<ObscuredInt>();
    //Buff Id --- cost
    public Dictionary<int, int> m_kBuffCost = new Dictionary<int, int>();

    //database
    //TrialBuffDesc
    private Dictionary<int, TrialBuffDesc> m_trialBuffDic = new Dictionary<int, TrialBuffDesc>();

    public ObscuredInt m_nEnemyWaveCount
    {
        get
        {
            return nEnemyWave;
        }
        set
        {
            nEnemyWave = value;
        }
    }

    void Awake()
	{
        // The stored wave is advanced by one; the remaining count is one less than the other-wave
        // list, so an empty list gives -1.
        m_nEnemyWaveCount = GamePlayer.Instance.GetTrialManager().BaseData.wave+1;
		m_nRemainWave = FightData.Instance().kOtherWave.Count-1;
        m_nSumKillNum = GamePlayer.Instance.GetTrialManager().BaseData.killNum;
        m_nScore =(int) GamePlayer.Instance.GetTrialManager().BaseData.score;

        for (int i = 0; i < GamePlayer.Instance.GetTrialManager().BaseData.buffs.Count; i++)
        {
            int buffId = GamePlayer.Instance.GetTrialManager().BaseData.buffs[i].buffId;
            int lv=  GamePlayer.Instance.GetTrialManager().BaseData.buffs[i].lv;

            TrialBuffDesc kKeywordDeskData = DataManager.Instance.TrialBuffDescContainer.GetTrialBuffDesc(buffId, lv);

            // Add throws if the saved buff list repeats an id.
            m_trialBuffDic.Add(buffId,kKeywordDeskData);
        }

        m_kBuffCost.Clear();

        for (int i = 1; i < 5; i++)
        {
            if (m_trialBuffDic.ContainsKey(i))
            {
                m_kBuffLv.Add(m_trialBuffDic[i].m_lv);
                UpdateCost(i, m_trialBuffDic[i].m_lv);
            }
            else
            {
                m_kBuffLv.Add(0);

                UpdateCost(i, 0);
            }
        }
	}

    public void AddBuff(int id,int lv)
    {
        TrialBuffDesc kKeywordDeskData = DataManager.Instance.TrialBuffDescContainer.GetTrialBuffDesc(id, lv);

        // Removing first lets Add replace an existing entry without throwing.
        if (m_trialBuffDic.ContainsKey(id))
        {
            m_trialBuffDic.Remove(id);
        }

        m_trialBuffDic.Add(id, kKeywordDeskData);

        UpdateCost(id, lv);

        RefreshBuff();
    }

    /// <summary>
    /// Reads the description one level above lv and stores its m_expend as that id's cost: lv 3
    /// stores the cost of level 4, and lv 9 the cost of level 10. For lv above 9 nothing is
    /// written, so any earlier cost for that id stays in place.
    /// </summary>
    void UpdateCost(int id,int lv)
    {
        if (lv <= 9)
        {
            TrialBuffDesc kKeywordDeskData = DataManager.Instance.TrialBuffDescContainer.GetTrialBuffDesc(id, lv + 1);
            m_kBuffCost[id] = kKeywordDeskData.m_expend;
        }
    }

    public void RefreshBuff()
    {
        List<Army> selfArmies = FightData.Instance().kFightMain.GetArmysBySide(ESide.SIDE_Self);

        for (int i = 0; i < selfArmies.Count; i++)
        {
            if (!selfArmies[i].IsDead())
            {
                // Every stored description is applied, not only the one just changed, so each call
                // pushes the full set of buffs onto each living army.
                foreach (TrialBuffDesc v in m_trialBuffDic.Values)
                {
                    BuffDesc attr = DataManager.Instance.BuffDescContainer.GetData(v.m_attr);

                    selfArmies[i].GetBuffMgr().AddBuff(attr, null, null);
                }
            }
        }
    }
}
