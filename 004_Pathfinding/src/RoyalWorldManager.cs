/*
 * Keeps two message logs and a list of busy heroes. Normal logs accumulate and are sorted by time
 * only on request. Special logs hold one entry per log type, because AddSpecialLog replaces an
 * existing entry of the same type. Busy heroes are stored by template id; the long-uid overload of
 * SetHeroBusy looks the hero up first to get that id. When RoyalWorldLogObj is given a timestamp,
 * it rewrites its content through the DiscoveryEventTimeTitle text together with the formatted
 * time.
 */
using System;
using System.Collections.Generic;
using netData;
using UnityEngine;

public class RoyalWorldManager
{
    private List<RoyalWorldLogObj> m_NormalLogList;
    private List<RoyalWorldLogObj> m_SpecialLogList;
    /// <summary>
    /// Holds template ids, not uids. This class checks Contains before every add, so each id is
    /// stored at most once.
    /// </summary>
    private List<int> m_InWorkHeroList = new List<int>();

    public RoyalWorldManager()
    {
        m_NormalLogList = new List<RoyalWorldLogObj>();
        m_SpecialLogList = new List<RoyalWorldLogObj>();
    }

    public List<int> InRoyalWorldList
    {
        get
        {
            return m_InWorkHeroList;
        }
    }

    public List<RoyalWorldLogObj> NormalLogList
    {
        get
        {
            return m_NormalLogList;
        }
    }

    public List<RoyalWorldLogObj> SpecialLogList
    {
        get
        {
            return m_SpecialLogList;
        }
    }
    public bool IsHeroFree(int tempId)
    {
        return !m_InWorkHeroList.Contains(tempId);
    }

    public void SetHeroBusy(int tempId)
    {
        if (!m_InWorkHeroList.Contains(tempId))
		{
			m_InWorkHeroList.Add(tempId);
		}
    }

	public void SetHeroBusy(long uid)
	{
		Hero hero = GamePlayer.Instance.GetHeroManager().GetHero(uid);
		// An unknown uid is ignored.
		if (hero != null && !m_InWorkHeroList.Contains(hero.TempId))
		{
			m_InWorkHeroList.Add(hero.TempId);
		}
	}

    public void RemoveHeroBusy(int tempId)
    {
        if (m_InWorkHeroList.Contains(tempId))
        {
            m_InWorkHeroList.Remove(tempId);
        }
    }

    public void AddNormalLogList(List<RoyalWorldLogObj> list)
    {
        AddNormalLogList(list, false);
    }

    /// <summary>
    /// With isSort set, the whole list is re-sorted after appending, earliest m_LogTime first.
    /// </summary>
    public void AddNormalLogList(List<RoyalWorldLogObj> list, bool isSort)
    {
        m_NormalLogList.AddRange(list);
        if(isSort)
        {
            SortNormalLogListByTime();
        }
    }

    public void AddNormalLog(RoyalWorldLogObj log)
    {
        AddNormalLog(log, false);
    }

    public void AddNormalLog(RoyalWorldLogObj log, bool isSort)
    {
        m_NormalLogList.Add(log);
        if(isSort)
        {
            SortNormalLogListByTime();
        }
    }

    /// <summary>
    /// This overload never sorts.
    /// </summary>
    public void AddNormalLog(ERoyalWorldLogType type, string content, long time)
    {
        RoyalWorldLogObj log = new RoyalWorldLogObj(type, content, time);
        m_NormalLogList.Add(log);
    }

    public void AddSpecialLog(RoyalWorldLogObj log)
    {
        // Removes the first entry of the same type before appending, so the new entry ends up
        // last.
        for(int i = 0; i < m_SpecialLogList.Count; i ++)
        {
            if(m_SpecialLogList[i].m_Type == log.m_Type)
            {
                m_SpecialLogList.Remove(m_SpecialLogList[i]);
                break;
            }
        }
        m_SpecialLogList.Add(log);
    }

    public void SortSpecialLogListByTime()
    {
        m_SpecialLogList.Sort(SortByTime);
    }

    public void SortNormalLogListByTime()
    {
        m_NormalLogList.Sort(SortByTime);
    }

    /// <summary>
    /// Ascending by m_LogTime. Entries created without a time carry 0 and sort ahead of any entry
    /// with a positive time.
    /// </summary>
    private int SortByTime(RoyalWorldLogObj a, RoyalWorldLogObj b)
    {
        return a.m_LogTime.CompareTo(b.m_LogTime);
    }

    public void RemoveSpeicalLog(ERoyalWorldLogType type)
    {
        for(int i = 0; i < m_SpecialLogList.Count; i ++)
        {
            if(m_SpecialLogList[i].m_Type == type)
            {
                Debug.Log(type);
                m_SpecialLogList.Remove(m_SpecialLogList[i]);
            }
        }
    }
}

public class RoyalWorldLogObj
{
    public string m_Content;
    public ERoyalWorldLogType m_Type;
    public long m_LogTime;

    public RoyalWorldLogObj(ERoyalWorldLogType type, string content)
    {
        m_Type = type;
        m_Content = content;
        // A time of 0 marks an untimed entry, and its content is kept as given.
        m_LogTime = 0;
    }

    public RoyalWorldLogObj(ERoyalWorldLogType type, string content, long time)
    {
        m_Type = type;
        m_Content = content;
        m_LogTime = time;
        CheckTimeStr();
    }

    void CheckTimeStr()
    {
        // A zero time leaves the content unchanged. Otherwise the content is wrapped with the time
        // formatted without seconds.
        if(m_LogTime != 0)
        {
            m_Content = UIHelper.GetReplaceText("DiscoveryEventTimeTitle", CommonHelper.GetTimeWithOutSecond(m_LogTime), m_Content);
        }
    }
}
