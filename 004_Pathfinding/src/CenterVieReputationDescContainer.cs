/*
 * Loads reputation rows keyed by m_rank, then copies the kept rows into m_DataList, which
 * GetTimePrizeByRank scans to map a rank to a reputation value.
 */
using System.Collections.Generic;

/// <summary>
///  跨服战周期奖励配置管理类
/// </summary>
public class CenterVieReputationDescContainer : LazyDescContainer
{
	Dictionary<int, CenterVieReputationDesc> m_CenterVieDescDic;
    public List<CenterVieReputationDesc> m_DataList;
	public CenterVieReputationDescContainer()
	{		
	}

    public int GetTimePrizeByRank(int rank)
    {
        for (int i = 0; i < m_DataList.Count;i++ )
        {
            // The first row whose m_rank is at least the given rank wins, so the result depends on
            // m_DataList being in ascending m_rank. For example, with rows 10, 50 and 100, rank 30
            // gives row 50's reputation and rank 200 gives 0.
            if(rank <= m_DataList[i].m_rank)
                return m_DataList[i].m_reputation;
        }
        return 0;
    }

	public override void Load()
	{
        m_CenterVieDescDic = new Dictionary<int, CenterVieReputationDesc>();
        m_DataList = new List<CenterVieReputationDesc>();
		string xml = ResourcesManager.Instance.LoadConfigXML("CenterVieReputationConfig");
        CenterVieReputationDesc[] config = CenterVieReputationDesc.Parse(xml);
		for (int i = 0; i < config.Length; i++)
		{
			if (!m_CenterVieDescDic.ContainsKey(config[i].m_rank))
			{
				m_CenterVieDescDic.Add(config[i].m_rank, config[i]);
			}
			else
			{
				Debuger.LogWarning("CenterVieReputationConfig : rank is repeated: " + config[i].m_rank);
			}
		}
        m_DataList = new List<CenterVieReputationDesc>(m_CenterVieDescDic.Values);
	}
}
