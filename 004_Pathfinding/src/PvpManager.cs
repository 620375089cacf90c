/*
 * Keeps the client's arena state. Requests go to the server through CommonNetLogic and
 * FightNetLogic, and replies come back through the Set methods, which store the data and raise
 * LogicEvents for listeners. ReqPvpData is throttled by a two-second real-time cooldown; during
 * that window it re-raises Pvp_MainData for the data already held instead of asking again.
 * SetPvpMainData has to run before GetFightTimeLeft, SetPvpFightTime or StartFight, because all
 * three read selfPvpData. StartFight and SetPvpUpData both set the opponent that
 * GetFightPlayerData returns.
 */
using UnityEngine;
using System.Collections.Generic;
using netData;

public class PvpManager
{
    public netData.VieData selfPvpData;
    public Dictionary<int, int> buyTimeDic = new Dictionary<int, int>();

    public int currentChangeID = 0;

    public int pvpUpResult = 0;

    public bool requestCD = false;

    private netData.VieData.ViePlayerData enemy;

    /// <summary>
    /// 请求竞技场数据
    /// </summary>
    public void ReqPvpData()
    {
        if (!requestCD)
        {
            // Cleared before the request, so selfPvpData is null until the reply arrives through
            // SetPvpMainData.
            selfPvpData = null;
            NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqCommonInt("enterPvp", 1);
            StartRequestCD();
        }
        else
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Pvp_MainData);
    }

    public void ReqAddTime()
    {
        NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqCommonInt("buyVieCount", 1);
    }

    /// <summary>
    /// 设置竞技场数据
    /// </summary>
    public void SetPvpMainData(netData.VieData data)
    {
        selfPvpData = data;
        GamePlayer.Instance.PvpGroup = data.group;
        GamePlayer.Instance.KuaFuRange = data.centerPvpNum;
        buyTimeDic.Clear();

        // The purchase counts are rebuilt from the server's shop log each time. Add throws if the
        // log contains the same id twice.
        for(int i = 0; i < selfPvpData.shopLogList.Count; i ++)
        {
            buyTimeDic.Add(selfPvpData.shopLogList[i].id, selfPvpData.shopLogList[i].count);
        }
        
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Pvp_MainData);
    }

    /// <summary>
    /// 竞技场段位
    /// </summary>
    public int GetPvpGroup()
    {
        // A group of 0 is treated as unset and replaced with 6. The 6 is written back to the
        // character, so later reads also see 6.
        if (GamePlayer.Instance.PvpGroup == 0)
            GamePlayer.Instance.PvpGroup = 6;
        return GamePlayer.Instance.PvpGroup;     
    }

    /// <summary>
    /// 设置挑战次数
    /// </summary>
    public void SetPvpFightTime(int time)
    {
        selfPvpData.vieBuyCount = time;
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Pvp_FightTimeChange);
    }

    /// <summary>
    /// 设置英雄列表
    /// </summary>
    public void SetPvpHeroList( List<long> list )
    {
    }

    /// <summary>
    /// 获取战斗力
    /// </summary>
    public int GetPvpFightNum()
    {
        int tFightNum = 0;

        return tFightNum;
    }

    /// <summary>
    /// 开始战斗
    /// </summary>
    public void StartFight(int cid, int rank)
    {
        // The opponent is looked up by ranking before the request is sent. A rank that is not in
        // playerList leaves enemy null.
        enemy = GetPlayerData(rank);
        NetLogicManager.Instance.GetNetLogic<FightNetLogic>().ReqStartPVP(cid, rank);
    }
    
    private netData.VieData.ViePlayerData GetPlayerData(int rankNum)
    {
        List<netData.VieData.ViePlayerData> list = selfPvpData.playerList;
        for( int i = 0; i < list.Count; i ++ )
        {
            if( list[i].ranking == rankNum )
            {
                return list[i];
            }
        }
        return null;
    }

    public netData.VieData.ViePlayerData GetFightPlayerData()
    {
        return enemy;
    }

    /// <summary>
    /// Ids that were never bought are absent from the log and report 0.
    /// </summary>
    public int GetCurrentExchangeNum(int id)
    {
        if(buyTimeDic.ContainsKey(id))
        {
            return buyTimeDic[id];
        }

        return 0;
    }

    public void ReqChangeItem(int id, int num)
    {
        Debug.Log("Debug : " +id);
        NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqExchangePvpItem(id, num);
        // Remembers the last requested id; each call overwrites it.
        currentChangeID = id;
    }

    public void GetChangeItemTimes(int times)
    {
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Pvp_ChangeItemBack, times);
    }

    public void RequestPvpUp()
    {
        NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqCommonInt("progressPvp", 1);
    }

    public void SetPvpUpData(netData.VieData.ViePlayerData player)
    {
        enemy = player;
    }

    public void StartRequestCD()
    {
        requestCD = true;
        // Starts a real-time timer named PvpCDSet. After 2 seconds ResetRequestCD runs, and the
        // next ReqPvpData goes to the server again.
        TimerManager.Instance.AddRealTimer("PvpCDSet", 2f, ResetRequestCD);
    }

    private void ResetRequestCD()
    {
        requestCD = false;
    }

    public int GetFightTimeLeft()
    {
        // Allowance from the VIP table, plus purchased attempts, minus attempts used. For example,
        // allowance 5, bought 2 and used 4 leaves 3. Nothing clamps the result, so it drops below
        // 0 when used exceeds the sum.
        int num = DataManager.Instance.VipDescContainer.GetPvpFightTime(GamePlayer.Instance.Vip) + selfPvpData.vieBuyCount - selfPvpData.vieCount;
        return num;
    }
}
