/*
 * Holds the cross-server fight list and the this-week and last-week rank data, fetched through
 * FightNetLogic and stored by the Set methods, each of which raises a logic event. Rank requests
 * for the same week are throttled to one per 0.5 seconds of real time; a throttled call re-raises
 * that week's event so listeners reuse the stored data. m_RequestGroup remembers the group of the
 * latest request, and SetLaskWeekRank checks it before copying centerPvpNum into the player's
 * KuaFuRange.
 */
using System.Linq;
using UnityEngine;

public class KuaFuManager
{
    netData.VieData m_KuaFuFightList;

    netData.RankInfoData m_LastWeekRank;
    netData.RankInfoData m_ThisWeekRank;

    public EKuaFuRankType SpecialType;

    /// <summary>
    /// Real time of the last request for each week; 0 means never sent, which always passes the
    /// throttle.
    /// </summary>
    public float _timeReqThisWeek;
    public float _timeReqLastWeek;

    public ERankGroup m_RequestGroup;

    public int m_CanGetPrzie;

    public KuaFuManager()
    {
	    // The fight list is fetched at construction only when the player can take part.
	    if (GamePlayer.Instance.CanKuaFu) {
		    RequestFightList();
	    }

    }

    public netData.VieData KuaFuFightList
    {
        get { return m_KuaFuFightList; }
    }

    public netData.RankInfoData LastWeekRank
    {
        get { return m_LastWeekRank; }
    }

    public netData.RankInfoData ThisWeekRank
    {
        get { return m_ThisWeekRank; }
    }

    public void RequestRankList(EKuaFuRankType type, ERankGroup group)
    {
        Debug.Log("Request KuaFu : " + type + "      --   group : " + group);
        m_RequestGroup = group;
        int requestGroup = (int)group;
        if (type == EKuaFuRankType.Last)
        {
            // Example: a request at 10.0 s blocks one at 10.3 s (gap 0.3) but allows one at 10.6 s
            // (gap 0.6).
            if (Time.realtimeSinceStartup - _timeReqLastWeek > 0.5f || _timeReqLastWeek == 0)
            {
                _timeReqLastWeek = Time.realtimeSinceStartup;
                NetLogicManager.Instance.GetNetLogic<FightNetLogic>().ReqKuaFuLastWeekRank(requestGroup);
            }
            else
            {
                LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.KuaFuRank_LastWeek);
            }
        }
        else
        {
            if (Time.realtimeSinceStartup - _timeReqThisWeek > 0.5f || _timeReqThisWeek == 0)
            {
                _timeReqThisWeek = Time.realtimeSinceStartup;
                NetLogicManager.Instance.GetNetLogic<FightNetLogic>().ReqKuaFuThisWeekRank(requestGroup);
            }
            else
            {
                LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.KuaFuRank_ThisWeek);
            }


        }
    }

    public void ReqFightPlayer(int cid,int rank)
    {
        NetLogicManager.Instance.GetNetLogic<FightNetLogic>().ReqStartKuaFu(cid,rank);
    }

    public void RequestFightList()
    {
        NetLogicManager.Instance.GetNetLogic<FightNetLogic>().ReqKuaFuFightList();
    }

    public void SetKuaFuFightList(netData.VieData data)
    {
        m_KuaFuFightList = data;
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.KuaFuFightList);
    }

    public void SetLaskWeekRank(netData.RankInfoData data)
    {
        Debug.Log("Server Last Week Count : " + data.list.Count);
        // Only a response for the player's own level group updates KuaFuRange; this relies on
        // m_RequestGroup still matching the request that produced the data.
        if (GamePlayer.Instance.GetLevelGroup() == (int)m_RequestGroup)
            GamePlayer.Instance.KuaFuRange = data.centerPvpNum;
        m_LastWeekRank = data;
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.KuaFuRank_LastWeek);
    }

    public void SetThisWeekRank(netData.RankInfoData data)
    {
        Debug.Log("Server This Week Count : " + data.list.Count);
        m_ThisWeekRank = data;
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.KuaFuRank_ThisWeek);
    }

    public void SetCanGetKuafuPrize(int data)
    {
        m_CanGetPrzie = data;
 	    LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Kuafu_CanGetPrize);
    }

    public void FinishGetPrize()
    {
        m_CanGetPrzie = 2;
 	    LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Kuafu_FinishGetPrize);
    }
}
