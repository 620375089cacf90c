/*
 * Tracks the day's activeness tasks and award states from server messages. Init takes the lists
 * from the first message, UpdateActivesData merges later ones into them, and both recompute the
 * red-dot flag from the award list and send Activeness_Update. Lookups scan the task list by id,
 * and the award index is derived from config activeness values.
 */
using System.Collections.Generic;
using netData;

/// <summary>
/// 活跃度管理器。
/// </summary>
public class ActivenessManager
{
    private List<netData.ActivesData.ActiveData> m_ActiveDataList;
    private List<IntData> m_AwardList;
	private int m_TodayActiveness;
    private bool m_IsDirty;

	public ActivenessManager()
	{
	}

    public List<netData.ActivesData.ActiveData> ActiveDataList
    {
        get { return m_ActiveDataList; }
    }

    public List<IntData> AwardList
    {
        get { return m_AwardList; }
    }
	
	public int TodayActiveness {
		get {
			return m_TodayActiveness;
		}
	}

    public bool IsDirty
    {
        get { return m_IsDirty; }
    }

	public void Init(netData.ActivesData activesData)
	{
		GamePlayer.Instance.SetTotalActiveness(activesData.totalCount);
		m_TodayActiveness = activesData.tempCount;
		// Keeps the message's own list objects by reference, so later adds go into the same lists
		// the message held.
		m_ActiveDataList = activesData.addList;
		m_AwardList = activesData.awardList;
        CheckDirty();
		
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Activeness_Update);
	}

	public void UpdateActivesData(netData.ActivesData activesData)
	{ 
		GamePlayer.Instance.SetTotalActiveness(activesData.totalCount);
		m_TodayActiveness = activesData.tempCount;

		// Adds skip ids already present with a warning, so this path keeps one entry per id.
		if (activesData.addList != null)
		{
			for (int i = 0; i < activesData.addList.Count; i++)
			{
				if (GetActiveData(activesData.addList[i].id) != null)
				{
					Debuger.LogWarning("Add: Activeness id is already exist: " + activesData.addList[i].id);
					continue;
				}

				m_ActiveDataList.Add(activesData.addList[i]);
			}
		}

		if (activesData.updateList != null)
		{
			for (int i = 0; i < activesData.updateList.Count; i++)
			{
				netData.ActivesData.ActiveData activeData = GetActiveData(activesData.updateList[i].id);
				if (activeData != null)
				{
					// Only finishNum is copied onto the stored entry; unknown ids are logged, not
					// added.
					activeData.finishNum = activesData.updateList[i].finishNum;
				}
				else
				{
					Debuger.LogWarning("Update: Activeness id is not exist: " + activesData.updateList[i].id);
				}
			}
		}

        
		// The award list is replaced whole by each message, not merged.
		m_AwardList = activesData.awardList;
        CheckDirty();
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Activeness_Update);
	}

	/// <summary>
	/// 通过ID来获取活跃度的数据。
	/// </summary>
	/// <param name="id">Identifier.</param>
    public netData.ActivesData.ActiveData GetActiveData(int id)
	{
		// Linear scan returning the first entry with the id, or null when none matches or Init has
		// not run.
		if (m_ActiveDataList == null)
		{
			return null;
		}

		for (int i = 0; i < m_ActiveDataList.Count; i++)
		{
			if (m_ActiveDataList[i].id == id)
			{
				return m_ActiveDataList[i];
			}
		}

		return null;
	}

	/// <summary>
	/// 获取当天活跃度总和
	/// </summary>
	/// <returns>The today total activeness.</returns>
	public int GetTodayTotalActiveness()
	{
		if (m_ActiveDataList == null)
		{
			return 0;
		}

		// Sums config activeness for every stored task id, whatever its finishNum; a null list
		// gives 0.
		int total = 0;
		for (int i = 0; i < m_ActiveDataList.Count; i++)
		{
			total += DataManager.Instance.ActivenessDescContainer.GetActiveness(m_ActiveDataList[i].id);
		}

		return total;
	}

	/// <summary>
	/// 当前满足条件的最大的活跃度奖励索引值。
	/// 没有的话，返回-1.
	/// </summary>
	/// <returns>The max award index.</returns>
	public int GetMaxAwardIndex()
	{
		// Scans all tiers and keeps the last index whose m_activeness is at most the total, e.g.
		// tiers 20, 50, 80 and a total of 60 give 1; no tier reached gives -1.
		int total = GetTodayTotalActiveness();
		int result = -1;
		List<ActivenessAwardDesc> awardList = DataManager.Instance.ActivenessAwardDescContainer.ActivenessAwardList;
        if (awardList != null)
        {
            for (int i = 0; i < awardList.Count; i++)
            {
                if (awardList[i].m_activeness <= total)
                {
                    result = i;
                }
            }
        }

		return result;
	}

    #region Red Dot

    public void ClearDirty()
    {
        m_IsDirty = false;
    }

    private void CheckDirty()
    {
        // Reset first, then set when any award entry has data equal to 1; a null or empty list
        // leaves it false.
        m_IsDirty = false;

        if (m_AwardList != null)
        {
            for (int i = 0; i < m_AwardList.Count; i++)
            {
                if (m_AwardList[i].data == 1)
                {
                    m_IsDirty = true;
                }
            }
        }
    }
    #endregion
}
