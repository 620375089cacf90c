/*
 * Caches leaderboard data per ranking type and throttles requests for it. RequestRankList maps
 * each ERankType to a server request key and sends it only when that type is not cooling down.
 * While a type is cooling down, it re-raises that type's LogicEvent so listeners use the data
 * already held. setRequestCD puts a type on the cooldown list, and a one-second timer takes it off
 * again through RemoveCD. Replies arrive through SetRankListData, keyed by a number, or through
 * the hero and equipment setters; each stores the data and raises the matching event.
 */
using System;
using System.Collections.Generic;
using netData;

public class RankManager
{
    private RankInfoData _fightRankData;
    private RankInfoData _moneyRankData;
    private RankInfoData _fubenMoneyData;
    private RankInfoData _levelStarRankData;
    private RankEquipData _equiptRankData;
    private RankHeroData _heroRankData;
    private RankInfoData _pvpRankData;
    private RankInfoData _lvRankData;

    public RankInfoData FightValueRankData
    {
        get { return _fightRankData; }
        set { _fightRankData = value; }
    }
    public RankInfoData MoneyRankData
    {
        get { return _moneyRankData; }
        set { _moneyRankData = value; }
    }
    public RankInfoData FubenMoneyData
    {
        get { return _fubenMoneyData; }
        set { _fubenMoneyData = value; }
    }
    public RankInfoData LevelStarRankData
    {
        get { return _levelStarRankData; }
        set { _levelStarRankData = value; }
    }
    public RankEquipData EquiptRankData
    {
        get { return _equiptRankData; }
        set { _equiptRankData = value; }
    }
    public RankHeroData HeroRankData
    {
        get { return _heroRankData; }
        set { _heroRankData = value; }
    }
    public RankInfoData PvpRankData
    {
        get { return _pvpRankData; }
        set { _pvpRankData = value; }
    }
    public RankInfoData LvRankData
    {
        get { return _lvRankData; }
        set { _lvRankData = value; }
    }

    public ERankType specificalIndex;
    /// <summary>
    /// Lists the types currently in their one-second cooldown. setRequestCD checks before adding,
    /// so each type appears at most once.
    /// </summary>
    public List<ERankType> _requestCDList = new List<ERankType>();

    private void setRequestCD(ERankType index)
    {
        // A type that is already cooling down keeps its existing timer; the cooldown is not
        // restarted.
        if(_requestCDList.Contains(index)) return;

        _requestCDList.Add(index);
        // The timer name includes the enum name, e.g. RankRequest_Money. The type is passed back
        // as the argument so RemoveCD knows which entry to drop.
        TimerManager.Instance.AddTimer("RankRequest_" + index, 1.0f, RemoveCD, index);
    }

    public void RemoveCD(params object[] args)
    {
        // args[0] must be the ERankType supplied when the timer was added; any other value fails
        // the cast.
        ERankType type = (ERankType)args[0];

        _requestCDList.Remove(type);
    }

    public void RequestRankList(ERankType index, ERankGroup group)
    {
        // A group of 0 is sent as -1; any other group is sent as its integer value.
        int g = (int)group;
        if( g == 0 )
        {
            g = -1;
        }
        // Every branch below follows the same pattern: send the request and start the cooldown,
        // or, while cooling down, raise the type's event without a request. A type with no branch
        // does nothing.
        if (index == ERankType.FightValue)
        {
            if (_requestCDList.IndexOf(ERankType.FightValue) == -1)
            {
                NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqCommonInt("rankFight", g);
                setRequestCD(index);
            }
            else
            {
                LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Rank_FightValue);
            }
        }
        else if(index == ERankType.Money)
        {
            if(_requestCDList.IndexOf(ERankType.Money) == -1)
            {
                NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqCommonInt("rankMoney", g);
                setRequestCD(index);
            }
            else
            {
                LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Rank_Money);
            }
        }
        else if(index == ERankType.LevelStar)
        {
            if(_requestCDList.IndexOf(ERankType.LevelStar) == -1)
            {
                NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqCommonInt("rankPve", g);
                setRequestCD(index);
            }
            else
            {
                LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Rank_LevelStar);
            }
        }
        else if(index == ERankType.Equipt)
        {
            if(_requestCDList.IndexOf(ERankType.Equipt) == -1)
            {
                NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqCommonInt("rankEquip", g);
                setRequestCD(index);
            }
            else
            {
                LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Rank_Equipt);
            }
        }
        else if(index == ERankType.Hero)
        {
            if(_requestCDList.IndexOf(ERankType.Hero) == -1)
            {
                NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqCommonInt("rankHero", g);
                setRequestCD(index);
            }
            else
            {
                LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Rank_Hero);
            }
        }
        else if(index == ERankType.FuBenMoney)
        {
            if(_requestCDList.IndexOf(ERankType.FuBenMoney) == -1)
            {
                NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqCommonInt("rankMoneyFB", g);
                setRequestCD(index);
            }
            else
            {
                LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Rank_FuBenMoney);
            }
        }
        else if(index == ERankType.Pvp)
        {
            if (_requestCDList.IndexOf(ERankType.Pvp) == -1)
            {
                NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqCommonInt("rankPvp", g);
                setRequestCD(index);
            }
            else
            {
                LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Rank_Pvp);
            }
        }
        else if(index == ERankType.Lv)
        {
            if (_requestCDList.IndexOf(ERankType.Lv) == -1)
            {
                NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqCommonInt("rankLv", g);
                setRequestCD(index);
            }
            else
            {
                LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Rank_Lv);
            }
        }
        
    }

    /// <summary>
    /// The number selects the target: 1 FightValueRankData, 2 MoneyRankData, 3 LevelStarRankData, 6
    /// FubenMoneyData, 7 PvpRankData, 8 LvRankData. Any other number is ignored. This path does not
    /// start a cooldown.
    /// </summary>
    public void SetRankListData(RankInfoData rankData, int index)
    {
        if(index == 1)
        {
            FightValueRankData = rankData;
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Rank_FightValue);
        }
        else if(index == 2)
        {
            MoneyRankData = rankData;
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Rank_Money);
        }
        else if(index == 3)
        {
            LevelStarRankData = rankData;
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Rank_LevelStar);
        }
        else if( index == 6 )
        {
            FubenMoneyData = rankData;
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Rank_FuBenMoney);
        }
        else if( index == 7 )
        {
            PvpRankData = rankData;
            LogicEventDispatcher.Instance.SendLogicEvent( LogicEventType.Rank_Pvp );
        }
        else if(index == 8)
        {
            LvRankData = rankData;
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Rank_Lv);
        }
    }

    public void SetHeroRankData(RankHeroData data)
    {
        HeroRankData = data;
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Rank_Hero);
        // Starts the hero cooldown even when the data arrives without a prior request. If the
        // request already started the cooldown, this call does nothing.
        setRequestCD(ERankType.Hero);
    }

    public void SetEquiptRankData(RankEquipData data)
    {
        EquiptRankData = data;
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Rank_Equipt);
        setRequestCD(ERankType.Equipt);
    }
}
