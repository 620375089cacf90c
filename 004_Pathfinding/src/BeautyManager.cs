/*
 * Holds the player's activated beauties and the totals they contribute. Init, ActiveBeauty and the
 * update methods change the list, then rebuild the total fight value and per-attribute bonus sums,
 * which also asks the hero manager to refresh every hero's attributes, before sending
 * Beauty_Update. EndLoveBeauty applies a stored practice result through the same update path.
 */
using System.Collections.Generic;
using netData;

public class BeautyManager
{
    public const int PracticeItemId = 40001;
	public const int BreakItemId = 70005;

    private List<Beauty> m_BeautyList;
    private int m_BeautyTotalFV;

	/// <summary>
	/// Pending practice result, applied and cleared by EndLoveBeauty.
	/// </summary>
	public BeautyLoveData TempLoveBeautyData;

    /// <summary>
    /// Summed attribute bonus of all beauties per AttrType, rebuilt from zero by UpdateTotalFV.
    /// </summary>
    private Dictionary<AttrType, float> m_nAddSumAttr;
    private bool m_bPassDisplay;
    
    public BeautyManager()
    {
		m_BeautyList = new List<Beauty>();
        m_nAddSumAttr = new Dictionary<AttrType, float>();
    }

    public List<Beauty> BeautyList
    {
        get { return m_BeautyList; }
    }

    public int BeautyTotalFV
    {
        get { return m_BeautyTotalFV; }
    }

    public Dictionary<AttrType, float> AddSumAttr
    {
        get { return m_nAddSumAttr; }
    }

    public bool PassDisplay
    {
        get { return m_bPassDisplay; }
    }

    public void Init(List<BeautyData> list)
    {
		// Init replaces the list rather than merging, so beauties from an earlier Init are
		// dropped.
		m_BeautyList.Clear();

        if(list != null)
        {
            for (int i = 0; i < list.Count; i++)
            {
                Beauty beauty = new Beauty(list[i]);
                m_BeautyList.Add(beauty);
            }
        }
        
        UpdateTotalFV();
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Beauty_Update);
    }

    /// <summary>
    /// 激活美人。
    /// </summary>
    /// <param name="beautyData"></param>
    public void ActiveBeauty(BeautyData beautyData)
    {
        // Duplicate ids are logged and ignored; the totals and event are left as they were.
        Beauty beauty = GetBeauty(beautyData.id);
        if(beauty != null)
        {
            Debuger.LogWarning("Beauty is already exist: " + beautyData.id);
            return;
        }

        beauty = new Beauty(beautyData);
        m_BeautyList.Add(beauty);
        UpdateTotalFV();
		LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Beauty_Update);
    }

    /// <summary>
    /// 更新美人。
    /// </summary>
    /// <param name="beautyData"></param>
    public void UpdateBeauty(BeautyData beautyData)
    {
        // Unknown ids only log a warning; no totals are rebuilt and no event is sent.
        Beauty beauty = GetBeauty(beautyData.id);
        if (beauty != null)
        {
            beauty.UpdateBeauty(beautyData);
            UpdateTotalFV();
			LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Beauty_Update);
        }
        else
        {
            Debuger.LogWarning("Beauty is not exit: " + beautyData.id);
        }
    }

	/// <summary>
	/// 更新美人
	/// </summary>
	/// <param name="beautyId"></param>
	/// <param name="maxLevel"></param>
	public void UpdateBeautyMaxLevel(int beautyId , int maxLevel )
	{
		Beauty beauty = GetBeauty(beautyId);
		if (beauty != null)
		{
			beauty.UpdateBeautyMaxLevel(maxLevel);
			UpdateTotalFV();
			LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Beauty_Update);
		}
		else
		{
			Debuger.LogWarning("Beauty is not exit: " + beautyId);
		}
	}

    /// <summary>
    /// 获取美人简介信息
    /// </summary>
    public Beauty GetBeauty(int id)
    {
        // Linear search by id; returns null when the beauty is not active. IsActiveBeauty is the
        // same search reduced to a bool.
        for (int i = 0; i < m_BeautyList.Count; i++)
        {
            if (m_BeautyList[i].TempId == id)
            {
                return m_BeautyList[i];
            }
        }
        return null;
    }

    public BeautyHaloDesc GetBeautyHalo(int beautyId)
    {
        // Reads config directly, so it works for beauties that are not active yet; null when the
        // id has no config.
        BeautyDesc beautyDesc = DataManager.Instance.BeautyDescContainer.GetBeautyDesc(beautyId);
        if (beautyDesc != null)
        {
            return DataManager.Instance.BeautyHaloDescContainer.GetBeautyHaloDesc(beautyDesc.m_haloId); 
        }
        return null;
    }

    public bool IsActiveBeauty(int id)
    {
        for (int i = 0; i < m_BeautyList.Count; i++)
        {
            if(m_BeautyList[i].TempId == id)
            {
                return true;
            }
        }
        return false;
    }

    private void UpdateTotalFV()
    {
        m_BeautyTotalFV = 0;

        // Zeroes the keys for values 0 to 25 so each sum starts fresh and the += below finds its
        // key already present.
        for (int i = 0, len = 26; i < len; ++i)
        {
            m_nAddSumAttr[(AttrType)i] = 0;
        }

        for (int i = 0; i < m_BeautyList.Count; i++)
        {
            m_BeautyTotalFV += m_BeautyList[i].FightValue;
            for (int j = 0; j < m_BeautyList[i].AttrsInfo.Count; j++)
            {
                AttrInfo info = m_BeautyList[i].AttrsInfo[j];
                AttrType attrType = UIHelper.GetAttrType(info.AttrName);
                // Attribute names that map to AttrType.None add nothing.
                if (attrType == AttrType.None)
                {
                    continue;
                }
                m_nAddSumAttr[attrType] += info.AttrValue;
            }
        }

        // Runs after both totals are rebuilt, on every beauty change.
        GamePlayer.Instance.GetHeroManager().UpdateAllHeroAttr();
    }

	/// <summary>
	/// 结束运功。
	/// </summary>
	public void EndLoveBeauty()
	{
		// Sets the free practice count, applies the stored beauty data, then clears the field so a
		// second call does nothing.
		if (TempLoveBeautyData != null)
		{
			GamePlayer.Instance.SetPracticeFreeTimes(TempLoveBeautyData.freeCnt);
			UpdateBeauty(TempLoveBeautyData.beauty);
			TempLoveBeautyData = null;
		}
	}

    public void SetPassDisplay(bool bPass)
    {
        m_bPassDisplay = bPass;
    }

}
