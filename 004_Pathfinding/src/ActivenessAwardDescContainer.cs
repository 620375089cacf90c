/*
 * Keeps the activeness award records as a list in the order the config XML yields them, so indices
 * match that order. Lookups work either by position, with a bounds check, or by a linear scan for
 * an exact activeness value. Both return null on a miss, and Load must run first.
 */
using System.Collections.Generic;

/// <summary>
/// 活跃度奖励配置管理类
/// </summary>
public class ActivenessAwardDescContainer : LazyDescContainer
{
    List<ActivenessAwardDesc> m_ActivenessAwardList;


	public ActivenessAwardDescContainer()
	{		
	}

    public List<ActivenessAwardDesc> ActivenessAwardList
	{
        get { return m_ActivenessAwardList; }
	}

    /// <summary>
    /// 通过索引获得一个活跃度宝箱奖励
    /// </summary>
    public ActivenessAwardDesc GetDataByIndex(int index)
    {
        if(index>=0 && index<m_ActivenessAwardList.Count)
            return m_ActivenessAwardList[index];
        return null;
    }

    /// <summary>
    /// 获得索引对应宝箱的活跃度
    /// </summary>
    public int GetActivenessByIndex(int index)
    {
        // An out-of-range index such as -1 or Count gives 0, because GetDataByIndex returns null
        // for it.
        int result = 0;
        ActivenessAwardDesc config = GetDataByIndex(index);
        if (config != null)
        {
            result = config.m_activeness;
        }
        return result;
    }

    /// <summary>
    /// 通过活跃度获得一个活跃度宝箱奖励
    /// </summary>
    public ActivenessAwardDesc GetDataByActiveness(int activeness)
    {
        // Returns the first record whose m_activeness equals the argument exactly; it does not try
        // a nearest value.
        for (int i = 0; i < m_ActivenessAwardList.Count; i++)
            if (m_ActivenessAwardList[i].m_activeness == activeness)
                return m_ActivenessAwardList[i];
        return null;
    }

	public override void Load()
	{
		string xml = ResourcesManager.Instance.LoadConfigXML("ActivenessAwardConfig");
		ActivenessAwardDesc[] config = ActivenessAwardDesc.Parse(xml);
        m_ActivenessAwardList = new List<ActivenessAwardDesc>(config);
	} 
}
