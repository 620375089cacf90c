/*
 * Keeps the exploration state as a fixed list of DiscoverAreaModel objects, one for each area id
 * from 1 through 13, built in the constructor and filled by Init from the server's ExploreData.
 * Init first gives each area the terrain lists whose mapId matches its id. It then attaches every
 * in-progress discovery to the area that ExploreDescContainer maps its terrain id to. The Req
 * methods forward player actions to CommonNetLogic. The OnReceive methods find the area model from
 * a terrain or map id, update it, and usually send a LogicEvent so the views refresh. Helpers scan
 * all areas for tips, unfinished events and the shortest remaining return time.
 */
using UnityEngine;
using netData;
using System.Collections.Generic;

public class DiscoveryManager
{
    //proto---------------
    private ExploreData m_ServerData;
    
    //内存数据------------
    public List<DiscoverAreaModel> m_AreaModelList;
    public DiscoveryArea            m_ClickArea;
    public bool IsCanOperate;

    #region get/set
    public ExploreData ServerData
    {
        get
        {
            return m_ServerData;
        }
    }
    #endregion

    #region 接口 Interface
    public DiscoveryManager()
    {
        m_AreaModelList = new List<DiscoverAreaModel>();
        // The loop runs i = 1..13, giving 13 models whose area ids start at 1.
        for (int i = 1; i < 14; i++)
        {
            DiscoverAreaModel model = new DiscoverAreaModel(i);
            m_AreaModelList.Add(model);
        }
    }

    /// <summary>
    /// 初始化 DiscoverAreaModelList.从后端转化为本地内存数据(DistData->TerrainModelData)(DiscoveryData->DiscoveryModelData)!!!!!!!!!!!
    /// </summary>
    /// <param name="data"></param>
    public void Init(ExploreData data)
    {
        m_ServerData = data;

        //1.先构建所有区域Area
        for (int i = 0; i < m_AreaModelList.Count; i++)
        {
            DiscoverAreaModel model = m_AreaModelList[i];

            //构件区域地形项!!!!!(Dist->Terrain)!!!!!!!!!!!
            for (int j = 0; j < m_ServerData.distList.Count; j++)
            {
                if (m_ServerData.distList[j].mapId == model.m_AreaId)
                {
                    model.SetTerrainData(m_ServerData.distList[j].distList);
                }

                model.SortEventList();
            }
        }


        //2.构建该区域中正在探索的项!!!!(Dis->Discovery)!!!!!!!!!!!
        for (int i = 0; i < m_ServerData.discoveryList.Count; i++)
        {
            // A discovery reaches its area through its terrain id. An id that maps to no known
            // area is logged and skipped.
            int AreaId = DataManager.Instance.ExploreDescContainer.GetAreaIdByTerrainId(m_ServerData.discoveryList[i].distId);
            DiscoverAreaModel model = GetModelByAreaId(AreaId);
            if (model != null)
            {
                model.SetDisData(m_ServerData.discoveryList[i]);
            }
            else
            {
                Debuger.LogError("DiscoveryList id is not in distList: " + AreaId);
            }
        }
    }

    /// <summary>
    /// Linear lookup over the 13 models; returns null when the id is not among them.
    /// </summary>
    public DiscoverAreaModel GetModelByAreaId(int areaId)
    {
        for (int i = 0; i < m_AreaModelList.Count; i++)
        {
            if (m_AreaModelList[i].m_AreaId == areaId)
                return m_AreaModelList[i];
        }
        return null;
    }

    //检查探索区域信息
    public void CheckCommonLog()
    {
        for (int i = 0; i < m_AreaModelList.Count; i++)
        {
            // At most one log entry is added, however many areas have unfinished events. The
            // normal logs are sorted afterwards in every case.
            if (m_AreaModelList[i].IsHaveUnFinishEvent())
            {
                RoyalWorldLogObj logObj = new RoyalWorldLogObj(ERoyalWorldLogType.SpecialDiscoveryNewEvent, UIHelper.GetReplaceText("DiscoveryGetNewEvent"));
                GamePlayer.Instance.GetRoyalWorldManager().AddSpecialLog(logObj);
                break;
            }
        }

        GamePlayer.Instance.GetRoyalWorldManager().SortNormalLogListByTime();
    }

    /// <summary>
    /// 不走协议,仅刷新本地的状态
    /// </summary>
    public void RefreshAreasState()
    {
        for (int i = 0; i < m_AreaModelList.Count; i++)
        {
            m_AreaModelList[i].RefreshState();
        }
    }
    /// <summary>
    /// 如果有区域需要提示,则返回true
    /// </summary>
    /// <returns></returns>
    public bool CheckCanOperate()
    {
        // Returns true as soon as any area has IsMsgTip set; false only when none do.
        for (int i = 0; i < m_AreaModelList.Count; i++)
        {
            if (m_AreaModelList[i].IsMsgTip)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 请求刷新探索地形(请求获取新的Terrains!)
    /// </summary>
    public void ReqRefreshTerrains(int areaId)
    {
        NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqRefreshTerrains(areaId);
    }

    /// <summary>
    /// 请求派出英雄进行探索
    /// </summary>
    /// <param name="data"></param>
    public void ReqStartDiscover(ExploreMapData data)
    {
        NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqStartDiscover(data);
    }
    /// <summary>
    /// 请求完成任务
    /// </summary>
    /// <param name="terrainId"></param>
    /// <param name="eventId"></param>
    public void ReqFinishDiscoveryTaskEvent(int terrainId, int eventId)
    {
        NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqFinishDiscoveryTask(terrainId, eventId);
    }
    /// <summary>
    /// 请求任务战斗
    /// </summary>
    /// <param name="terrainId">找地形 找到区域</param>
    /// <param name="eventId">找事件</param>
    public void ReqStartDiscoveryFight(int terrainId, int eventId)
    {
        NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqStartDiscoveryFight(terrainId, eventId);
    }

    /// <summary>
    /// 接收出发探索!
    /// </summary>
    /// <param name="teamData"></param>
    public void OnReceiveStartDiscover(ExploreTeamData teamData)
    {
        int terrainId = teamData.distId;

        // The area id comes from the terrain's ExploreDesc m_mapId here, whereas the other
        // handlers use GetAreaIdByTerrainId.
        ExploreDesc desc = DataManager.Instance.ExploreDescContainer.GetData(terrainId);
        int AreaId = desc.m_mapId;

        DiscoverAreaModel model = GetModelByAreaId(AreaId);
        model.SetDisData(teamData);
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Discovery_StateToDiscoverying, AreaId);

        //修改英雄的状态
        for (int i = 0; i < teamData.team.pveTeam.Count; i++)
        {
            GamePlayer.Instance.GetRoyalWorldManager().SetHeroBusy(teamData.team.pveTeam[i].heroId);
        }
    }

    /// <summary>
    /// 接收探索地形(即接收Terrains),接收服务器发送来更新区域按钮中地形的信息!!!
    /// </summary>
    /// <param name="data"></param>
    public void OnReceiveTerrains(MapDistSelectData data)
    {
        int areaId = data.mapId;
        // The loop does not break, so every model with this area id receives the terrain list.
        for (int i = 0; i < m_AreaModelList.Count; i++)
        {
            if (m_AreaModelList[i].m_AreaId == areaId)
            {
                m_AreaModelList[i].SetTerrainData(data.distList);
            }
        }
    }

    /// <summary>
    /// Req====完成探索!=============================
    /// </summary>
    /// <param name="exId"></param>
    public void ReqFinishDiscovery(int exId)
    {
        NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqFinishDiscovery(exId);
    }
    /// <summary>
    /// Receive====完成探索,重置区域状态
    /// </summary>
    /// <param name="exId"></param>
    public void OnReceiveFinishDiscovery(int exId)
    {
        //先设置状态
        int areaId = DataManager.Instance.ExploreDescContainer.GetAreaIdByTerrainId(exId);

	    if(areaId == 0)
        {
            Debug.LogError("Map Id : " + "0");
        }

        DiscoverAreaModel model = GetModelByAreaId(areaId);

        // The model is reset before the event is sent, so listeners see the area already free.
        model.ResetToFree();


        //后刷新
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Discovery_FinishDiscovery, areaId);
    }
    /// <summary>
    /// 打开宝箱
    /// </summary>
    /// <param name="data"></param>
    public void OnReqOpenDiscoveryBox(ExploreEventBoxData data)
    {
        NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqOpenDiscoveryBox(data);
    }

    /// <summary>
    ///  接收奖励更新=======================
    /// </summary>
    /// <param name="eventListData"></param>
    public void OnReceiveUpdateEvent(ExploreEventListData eventListData)
    {
        List<ExploreEventData> eventList = eventListData.eventList;

        for (int i = 0; i < eventList.Count; i++)
        {
            // Events whose terrain maps to no known area are skipped. One Discovery_EventUpdate is
            // sent after all events are applied.
            int areaId = DataManager.Instance.ExploreDescContainer.GetAreaIdByTerrainId(eventList[i].distId);
            DiscoverAreaModel model = GetModelByAreaId(areaId);

            if (model == null)
                continue;

            model.SetEvent(eventList[i]);
        }

        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Discovery_EventUpdate);
    }

    public string GetDiscoveryNeedStr(string str)
    {
        string desStr = string.Empty;

        // Fields 0 to 3 of str are read as need type, army type, star and required number.
        int needType = XmlHelper.GetIntValue(str, 0);
        int armyType = XmlHelper.GetIntValue(str, 1);
        int star = XmlHelper.GetIntValue(str, 2);
        int needNum = XmlHelper.GetIntValue(str, 3);

        // With need type 1, star 1 uses DiscoveryNeed3 without a phase name. A higher star looks
        // up phase (star-1)*3, so star 3 uses phase 6. Any other need type names only the army
        // type.
        if (needType == 1)      //综合评分
        {
            if (star == 1)
            {
                desStr = UIHelper.GetReplaceText("DiscoveryNeed3", needNum, UIHelper.GetArmyType((EMili)armyType));
            }
            else
            {
                string armyStarStr = DataManager.Instance.HeroStarDescContainer.GetArmyPhaseName((star - 1) * 3);
                desStr = UIHelper.GetReplaceText("DiscoveryNeed1", needNum, armyStarStr, UIHelper.GetArmyType((EMili)armyType));
            }
        }
        else  //兵种
        {
            desStr = UIHelper.GetReplaceText("DiscoveryNeed2", UIHelper.GetArmyType((EMili)armyType));
        }

        return desStr;
    }
    #endregion

	public void ChangeHeroTeam(List<long> heroList, int exId)
	{
		// Passes the hero list and exploration id straight to DiscoveryTeamView as a forced logic
		// event.
		LogicEventDispatcher.Instance.SendLogicEventForce<DiscoveryTeamView>(LogicEventType.Discovery_TeamReqv, heroList,exId);
	}

    #region 魔改内容 - 探索中最短的回归时间
    /// <summary>
    /// 获取探索中最短的回归时间 返回值单位:秒
    /// </summary>
    /// <returns></returns>
    public int GetHeroBackMinTime()
    {
        // Each active area's end time is exploreTime + time. Areas already ended are ignored, and
        // the smallest remaining span is kept. For example, at server time 1000 with end times
        // 1300 and 1120 the result is 120. It returns 0 when nothing is still in progress.
        if (m_AreaModelList == null || m_AreaModelList.Count == 0)
        {
            return 0;
        }
        int resultTime = 0;
        int tempTime = 0;
        for (int i = 0; i < m_AreaModelList.Count; ++i)
        {
            if (m_AreaModelList[i] == null || m_AreaModelList[i].m_DisData == null)
            {
                continue;
            }
            tempTime = m_AreaModelList[i].m_DisData.exploreTime + m_AreaModelList[i].m_DisData.time;

            if(tempTime <= CommonHelper.ServerTimestamp)
            {
                continue;
            }

            // A resultTime of 0 means nothing has been found yet, so the first remaining span is
            // always taken.
            if (resultTime == 0 || resultTime > tempTime - (int)CommonHelper.ServerTimestamp)
            {
                resultTime = tempTime - (int)CommonHelper.ServerTimestamp;
            }
        }
        return resultTime;
    }
    #endregion
}
