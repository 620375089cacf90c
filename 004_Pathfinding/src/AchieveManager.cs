/*
 * Keeps the player's achievements keyed by id and applies server messages to them. Init sets all
 * four counters, merges the update, add and delete lists in that order, sends Achieve_Update and
 * reports each finished id to the platform SDK; Update repeats the merge but refreshes only the
 * current counters. IsFinished tells the UI whether any reward is waiting to be claimed.
 */
using System.Collections.Generic;
using netData;
using ProtoBuf;

public class AchieveManager
{
    /// <summary>
    /// Init never clears this dictionary, so a second Init merges into what is already held.
    /// </summary>
    private Dictionary <int, Achieve> m_AchieveList = new Dictionary <int, Achieve>();

	private int m_nTotalPoint;

	private int m_nSumPoint;

	private int m_nTempCount;

	private int m_nSumAchieve;

    public AchieveManager()
    {

    }

	public Dictionary<int,Achieve> AchieveList {
		get
		{
			return m_AchieveList;
		}
	}

	public int TotalPoint
	{
		get{ return m_nTotalPoint; }
	}

	public int SumPoint
	{
		get { return m_nSumPoint; }
	}

	public int TempCount
	{
		get{ return m_nTempCount; }
	}

	public int SumAchieve
	{
		get { return m_nSumAchieve; }
	}

    public bool IsFinish
    {
        get
        {
            return IsFinished();
        }
    }

	public void Init(netData.AchievesData data)
	{
	    // TotalPoint and TempCount come from the current-value fields, SumPoint and SumAchieve
	    // from the totals; only Init sets the totals.
	    m_nTotalPoint = data.tempNumber;
	    m_nSumPoint = data.totalNumber;
	    m_nTempCount = data.tempCount;
	    m_nSumAchieve = data.totalCount;

	    if (data.updateList != null && data.updateList.Count > 0)
	    {
	        // Updates touch only ids already held, so running them before the adds leaves new
	        // entries exactly as the add list sent them.
	        UpdateAchieve(data.updateList);
	    }

        if (data.addList != null && data.addList.Count > 0)
	    {
            AddAchievement(data.addList);
	    }

        if (data.delList != null && data.delList.Count > 0)
	    {
	        DelAchievement(data.delList); 
	    }

        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Achieve_Update);

        // finishList is not null-checked here; an id missing from config gives a null desc and
        // is skipped before the submit call.
        for (int i = 0; i < data.finishList.Count; i++)
        {
            var achieveDesc = DataManager.Instance.AchievementDescContainer.GetData(data.finishList[i]);
            if (achieveDesc == null)
                continue;
            QTGameSdk.SubmitAchievement(achieveDesc.m_iosCode,achieveDesc.m_googleCode);
        }
	}

	public void Update(netData.AchievesData data)
	{
		m_nTotalPoint = data.tempNumber;
		m_nTempCount = data .tempCount;
		if (data.updateList != null && data.updateList.Count > 0)
		{
			UpdateAchieve(data.updateList);
		}

        if (data.addList != null && data.addList.Count > 0)
	    {
            AddAchievement(data.addList);
	    }

        if (data.delList != null && data.delList.Count > 0)
	    {
	        DelAchievement(data.delList); 
	    }

		LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Achieve_Update);
	}

	public void UpdateAchieve(List<netData.AchievesData.AchieveData> dataList)
	{
		for (int i = 0; i < dataList.Count; i++)
		{
		    if (m_AchieveList.ContainsKey(dataList[i].id))
		        m_AchieveList[dataList[i].id].UpdateData(dataList[i]);
		}

		LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Achieve_Update);
	}

	public void SendCompleteAchieve(int achieveId)
	{
		NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().ReFinishAchieve(achieveId);
	}

	public void DelAchievement(List<int> dataList)
	{
		for(int i = 0; i < dataList.Count; ++i)
		{
			if(m_AchieveList.ContainsKey(dataList[i])){
				m_AchieveList.Remove(dataList[i]);
			}
		}
	}

	public void AddAchievement(List<netData.AchievesData.AchieveData> dataList)
	{
		for(int i = 0,count = dataList.Count;i < count ; ++i)
		{
			// Ids already held are skipped, not overwritten, so an add never refreshes an existing
			// entry.
			if (!m_AchieveList.ContainsKey(dataList[i].id))
			{
				var data = new Achieve(dataList[i]);
			    m_AchieveList[data.Id] = data;
			}
		}
	}

	/// <summary>
	/// True as soon as one entry has FinishNum at or above its m_finishCondition while IsGet is
	/// false, e.g. 10 of 10 unclaimed; entries without config are logged and skipped, and an empty
	/// dictionary gives false.
	/// </summary>
	public  bool IsFinished()
	{
		foreach (var item in m_AchieveList.Values)
		{
			var baseData = item.BaseData;
			if (baseData == null)
			{
				Debuger.Log("BaseData is null!");
			}
			else if (item.FinishNum >= baseData.m_finishCondition && !item.IsGet)
			{
				return true;
			}
		}

		return false;
	}
}
