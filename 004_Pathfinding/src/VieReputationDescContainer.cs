/*
 * Loads vie reputation rows from VieReputationConfig keyed by m_rank. GetReputationFromRank
 * returns an exact row's m_reputation when the rank is a key. Otherwise it places the rank between
 * two sorted keys of 5 or more, and falls back to the row keyed 0.
 */
using System.Collections.Generic;
using UnityEngine;

public class VieReputationDescContainer : LazyDescContainer
{

	Dictionary<int, VieReputationDesc> m_VieReputationDic;

    public VieReputationDesc GetData(int rank)
    {
        VieReputationDesc vieRepDesc = null;
        m_VieReputationDic.TryGetValue(rank, out vieRepDesc);
        return vieRepDesc;
    }

    public Dictionary<int, VieReputationDesc> GetAllDatas()
    {
        return m_VieReputationDic;
    }

    public int GetReputationFromRank(int rank)
    {
        int reputation = 0;
        if (m_VieReputationDic.ContainsKey(rank))
        {
            return m_VieReputationDic[rank].m_reputation;
        }

        // Sorts a copy by m_rank ascending and drops ranks below 5, leaving the bands for the
        // search. For keys 0 to 4, 10, 50 and 100, the list becomes 10, 50, 100.
        List<VieReputationDesc> reputationList = new List<VieReputationDesc>(m_VieReputationDic.Values);
        reputationList.Sort((VieReputationDesc left, VieReputationDesc right) =>
        {
            if (left.m_rank > right.m_rank)
            {
                return 1;
            }
            else if (left.m_rank == right.m_rank)
            {
                return 0;
            }
            else
            {
                return -1;
            }
        });
        reputationList.RemoveAll(obj =>
        {
            return obj.m_rank < 5;
        });
        //默认在最后一档
        reputation = m_VieReputationDic[0].m_reputation;
        // A rank in the band above 10 and up to 50 takes the reputation stored at 50, for example
        // rank 30. Rank 7 or rank 200 fits no band and keeps the row-0 value, so the config must
        // contain a row keyed 0.
        for (int i = 0; i < reputationList.Count - 1; i++)
        {
            if (rank > reputationList[i].m_rank && rank <= reputationList[i + 1].m_rank)
            {
                reputation = reputationList[i + 1].m_reputation;
                break;
            }
        }
        return reputation;
    }

    public override void Load()
    {
		this.m_VieReputationDic = new Dictionary<int, VieReputationDesc>();
        string data = ResourcesManager.Instance.LoadConfigXML("VieReputationConfig");
        VieReputationDesc[] descList = VieReputationDesc.Parse(data);
        for (int index = 0; index < descList.Length; ++index)
        {
            if (!m_VieReputationDic.ContainsKey(descList[index].m_rank))
            {
                m_VieReputationDic.Add(descList[index].m_rank, descList[index]);
            }
            else
            {
                Debuger.LogWarning("VieReputationConfig :id is repeated: " + descList[index].m_rank);
            }
        }
    }
};
