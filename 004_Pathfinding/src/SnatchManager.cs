/*
 * Client-side state for the snatch feature. Requests go out through FightNetLogic, and the
 * matching On… handlers cache what the server sends back: items, attempt counts, the PVP team, the
 * enemy list and battle reports. After caching, they raise LogicEventDispatcher events for the UI.
 * OnEnterSnatch is the main refresh, and its order matters: items and reports must be stored
 * before CheckNeedShowTip, which reads both to set the tip flag and push Royal World logs. The
 * target and item picked in SendSnatchItem are kept so that SendChangeEnemy can repeat the same
 * request.
 */
using System.Collections.Generic;
using netData;

/// <summary>
/// 夺宝管理器
/// </summary>
public class SnatchManager
{
    /// <summary>
    /// Maps each PVP team hero id to that hero's position. UpdateTeamData rebuilds it from scratch,
    /// and a repeated hero id keeps the last position sent.
    /// </summary>
    private Dictionary<long, int> m_TeamData;

    private int m_nFreeTimes;

    /// <summary>
    /// 自己已经买的次数
    /// </summary>
    private int m_nBuyTimes;

    private int m_FightValue;

    private long m_nRefuseFightTime;

    /// <summary>
    /// 开始计时
    /// </summary>
    private float m_nRefuseStartTime;

    /// <summary>
    /// Set by OnBeSnatchedResp. Recomputed by CheckNeedShowTip, which makes it true when at least
    /// one snatch recipe has all its materials held.
    /// </summary>
    public bool m_bIfHaveTip;

    private int m_nCurSnatchItemId;

    private int m_nCurSnatchTargetId;

    private int m_nCurSnactTargetType;

    /// <summary>
    /// Parsed reports from the server's system log (public) and personal log (self). Both lists are
    /// cleared and refilled on every UpdateReport.
    /// </summary>
    private List<SpecSnatchReport> m_nPublicReport = new List<SpecSnatchReport>();

    private List<SpecSnatchReport> m_nSelfReport = new List<SpecSnatchReport>();

    private List<RaidersCharData> m_nEnemyList = new List<RaidersCharData>();

    /// <summary>
    /// Snatch items as last received in OnEnterSnatch. GetItemNum sums over this cached copy, so
    /// recipe and display checks see only what the last entry response sent.
    /// </summary>
    private List<RaidersItem> m_nItems = new List<RaidersItem>();

    /// <summary>
    /// Base number of snatch attempts, used by GetEnableSnatchTimes.
    /// </summary>
    private int m_nInitFightTime = 10;

    private int m_nCurRevengeEnemyCid;

    /// <summary>
    /// While true, Init requests entry data. OnStartFightResp sets it to false, and nothing shown
    /// sets it back.
    /// </summary>
    public bool m_bReqvEnterSnatch = true;

    public bool m_bNeedResetUI;

    public SnatchManager()
    {
        m_TeamData = new Dictionary<long, int>();
    }

    public Dictionary<long, int> TeamData
    {
        get { return m_TeamData; }
    }

    public int FreeTimes
    {
        get { return m_nFreeTimes; }
    }

    public int BuyTimes
    {
        get { return m_nBuyTimes; }
    }

    public int FightValue
    {
        get { return m_FightValue; }
    }

    /// <summary>
    /// Returns the internal list itself, so a held reference also sees OnReceiveSnatchItem's refill
    /// and OnStartFightResp's clear.
    /// </summary>
    public List<RaidersCharData> EnemyList
    {
        get { return m_nEnemyList; }
    }

    public int CurSnatchTargetId
    {
        get { return m_nCurSnatchTargetId; }
    }

    public int CurSnatchTargetType
    {
        get { return m_nCurSnactTargetType; }
    }

    public int CurRevengeEnemyCid
    {
        get { return m_nCurRevengeEnemyCid; }
    }

    /// <summary>
    /// Always raises the relogin event. It then requests entry data only when the snatch function
    /// is open and entry requests are still enabled.
    /// </summary>
    public void Init()
    {
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Snatch_Relogin);
        bool isOpen = GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.Snatch);
        if (isOpen && m_bReqvEnterSnatch) EnterSnatch();
    }

    public void UpdateTeamData(TeamData data)
    {
        m_TeamData.Clear();
        for (int i = data.pvpTeam.Count, j = 0; j < i; j++)
        {
            m_TeamData[data.pvpTeam[j].heroId] = data.pvpTeam[j].pos;
        }

        // Fight value is recomputed after the map is rebuilt and before listeners are told the
        // team changed.
        UpdatePvpTeamFV();
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.SnatchTeam_Update);
    }

    /// <summary>
    /// Sums FightValue over every hero in the team map, looked up by hero id through the hero
    /// manager. An empty team gives 0.
    /// </summary>
    public void UpdatePvpTeamFV()
    {
        m_FightValue = 0;
        foreach (long key in m_TeamData.Keys)
        {
            var hero = GamePlayer.Instance.GetHeroManager().GetHero(key);
            m_FightValue += hero.FightValue;
        }
    }

    public void OnBeSnatchedResp()
    {
        m_bIfHaveTip = true;
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Snach_BeAttack);
    }

    /// <summary>
    /// 请求老的夺宝界面协议
    /// </summary>
    public void EnterSnatch()
    {
        NetLogicManager.Instance.GetNetLogic<FightNetLogic>().SendEnterRaiders();
    }

    /// <summary>
    /// Applies the entry response. SetRefueseFightTime also stamps the local time of receipt, and
    /// UpdateTeamData raises its own team event before the two data-update events at the end.
    /// </summary>
    public void OnEnterSnatch(RaidersData data)
    {
        SetRefueseFightTime(data.defTime);
        SetItemList(data.items);

        UpdateReport(data.syslog, data.log);

        m_nFreeTimes = data.raidersCnt;
        m_nBuyTimes = data.buyRaidersCnt;
        UpdateTeamData(data.team);

        // Must come after SetItemList and UpdateReport, because the tip check reads m_nItems and
        // the Loot5 check reads m_nSelfReport.
        CheckNeedShowTip();

        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Snatch_DataUpdate);
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.RoyalWorld_TipsUpdata);
    }

    /// <summary>
    /// Stops Init from requesting entry data again once a fight starts, hides the snatch views and
    /// drops the enemy candidates.
    /// </summary>
    public void OnStartFightResp()
    {
        m_bReqvEnterSnatch = false;

        GUIManager.Instance.HideView<SnatchView>();
        GUIManager.Instance.HideView<ItemUseView>();

        m_nEnemyList.Clear();
    }

    private void SetItemList(List<RaidersItem> itemList)
    {
        m_nItems.Clear();
        m_nItems.AddRange(itemList);
    }

    /// <summary>
    /// Adds up num over every cached entry whose tempId matches. Two entries of the same id holding
    /// 2 and 3 give 5; an id not held gives 0.
    /// </summary>
    public int GetItemNum(int tempId)
    {
        int count = 0;
        for (int i = m_nItems.Count, j = 0; j < i; j++)
        {
            if (m_nItems[j].tempId == tempId) count += m_nItems[j].num;
        }

        return count;
    }

    public int GetMaxEnaleBuyTimes()
    {
        return DataManager.Instance.VipDescContainer.GetMaxBuyDuoBaoTime(GamePlayer.Instance.Vip);
    }

    /// <summary>
    /// Base 10, minus m_nFreeTimes, plus the bought count. For example, 3 and 2 give 10 - 3 + 2 =
    /// 9.
    /// </summary>
    public int GetEnableSnatchTimes()
    {
        return m_nInitFightTime - m_nFreeTimes + m_nBuyTimes;
    }

    /// <summary>
    /// ORs together the result of every recipe, so one fully stocked recipe is enough to set the
    /// tip; all recipes are still checked after a match. CheckReport then mirrors the flag into the
    /// Royal World logs.
    /// </summary>
    private void CheckNeedShowTip()
    {
        bool bHave = false;
        foreach (DuobaoDesc desc in DataManager.Instance.DuoBaoDescContainer.DuoBaoDescDic.Values)
        {
            bool haveTarget = CheckItemCanFusion(desc);
            bHave |= haveTarget;
        }

        m_bIfHaveTip = bHave;

        CheckReport();
    }

    /// <summary>
    /// Keeps the special compound log present exactly while the tip flag is on. It then adds a
    /// normal log for each Loot5 personal report not yet sent.
    /// </summary>
    private void CheckReport()
    {
        string text = UIHelper.GetReplaceText("Loot6");
        RoyalWorldManager rwMgr = GamePlayer.Instance.GetRoyalWorldManager();
        if (m_bIfHaveTip)
        {
            RoyalWorldLogObj logObj = new RoyalWorldLogObj(ERoyalWorldLogType.SpecialSnatchCompound, text);
            rwMgr.AddSpecialLog(logObj);
        }
        else
        {
            rwMgr.RemoveSpeicalLog(ERoyalWorldLogType.SpecialSnatchCompound);
        }

        for (int i = 0; i < m_nSelfReport.Count; i++)
        {
            if (m_nSelfReport[i].type == SnatchRportType.Loot5)
            {
                // m_nHasSendMessage holds the raw report strings already logged. Nothing shown
                // clears it, so each distinct raw string is logged at most once per manager, even
                // though m_nSelfReport is rebuilt on every entry.
                if (!m_nHasSendMessage.Contains(m_nSelfReport[i].originStr))
                {
                    RoyalWorldLogObj logObj = new RoyalWorldLogObj(ERoyalWorldLogType.SnatchCompoundedRecord,
                        m_nSelfReport[i].report, (int) m_nSelfReport[i].time);
                    rwMgr.AddNormalLog(logObj);
                    m_nHasSendMessage.Add(m_nSelfReport[i].originStr);
                }
            }
        }
    }

    /// <summary>
    /// True only if every material is held in the needed amount; field 0 of each entry is the item
    /// id and field 2 the count. A recipe needing 3 of an item held twice gives false, and an empty
    /// material list gives true.
    /// </summary>
    public bool CheckItemCanFusion(DuobaoDesc desc)
    {
        bool canFusion = true;
        string[] itemStr = desc.m_material;
        for (int i = 0; i < itemStr.Length; i++)
        {
            int itemId = XmlHelper.GetIntValue(itemStr[i], 0);
            int needNum = XmlHelper.GetIntValue(itemStr[i], 2);
            int num = GetItemNum(itemId);
            canFusion &= (num >= needNum);
        }

        return canFusion;
    }

    /// <summary>
    /// Hidden below the recipe's display level and shown outright when m_display is 0. Otherwise it
    /// is shown only if some material whose field 1 equals 2 has a cached count above 0.
    /// </summary>
    public bool CheckTargetNeedShow(DuobaoDesc desc)
    {
        if (GamePlayer.Instance.Lv < desc.m_displayLv) return false;
        if (desc.m_display == 0) return true;
        string[] itemStr = desc.m_material;
        for (int i = 0; i < itemStr.Length; i++)
        {
            int itemId = XmlHelper.GetIntValue(itemStr[i], 0);
            int itemType = XmlHelper.GetIntValue(itemStr[i], 1);
            if (itemType == 2)
            {
                int num = GetItemNum(itemId);
                if (num > 0) return true;
            }
        }

        return false;
    }

    #region 出征

    /// <summary>
    /// Remembers target and item so SendChangeEnemy can ask again for the same pair. Opens the
    /// snatch view right away without waiting for the reply.
    /// </summary>
    public void SendSnatchItem(int targetId, int itemId)
    {
        m_nCurSnatchItemId = itemId;
        m_nCurSnatchTargetId = targetId;

        NetLogicManager.Instance.GetNetLogic<FightNetLogic>().SendReadyRaiders(m_nCurSnatchTargetId, m_nCurSnatchItemId);
        GUIManager.Instance.ShowView<SnatchView>();
    }

    /// <summary>
    /// Replaces the enemy list with the server's candidates, then notifies listeners.
    /// </summary>
    public void OnReceiveSnatchItem(RaidersData data)
    {
        m_nEnemyList.Clear();
        m_nEnemyList.AddRange(data.charList);

        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Snatch_Enemy);
    }

    public void SendSnatchEnemy(int enemyCid)
    {
        NetLogicManager.Instance.GetNetLogic<FightNetLogic>().SendStartRaiders(enemyCid);
    }

    public void SendChangeEnemy()
    {
        NetLogicManager.Instance.GetNetLogic<FightNetLogic>().SendReadyRaiders(m_nCurSnatchTargetId, m_nCurSnatchItemId);
    }

    public void SetCurSnatchTargetType(int type)
    {
        m_nCurSnactTargetType = type;
    }

    #endregion

    #region 拒却

    public long GetRefuseFightTime()
    {
        return m_nRefuseFightTime;
    }

    public float GetRefuseStartTime()
    {
        return m_nRefuseStartTime;
    }

    /// <summary>
    /// Stores the server duration together with the local realtimeSinceStartup at which it arrived.
    /// GetRefuseStartTime returns that moment, so the time elapsed since receipt can be measured
    /// against the duration.
    /// </summary>
    public void SetRefueseFightTime(int time)
    {
        m_nRefuseFightTime = time;
        m_nRefuseStartTime = UnityEngine.Time.realtimeSinceStartup;
    }

    public void SendUseRefuceItem(int itemId)
    {
        NetLogicManager.Instance.GetNetLogic<FightNetLogic>().SendUseDefRaiders(itemId);
    }

    #endregion

    /// <summary>
    /// Replaces only the bought count, leaving m_nFreeTimes as it is, before listeners are told the
    /// counts changed.
    /// </summary>
    public void SetFreeAndBuyTime(int time)
    {
        m_nBuyTimes = time;
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Snatch_FightTimeChange);
    }

    public void BuyFightTime(int time)
    {
        NetLogicManager.Instance.GetNetLogic<FightNetLogic>().SendBuyRaidersTime(time);
    }

    public void SendFuionItem(int itemId, int num)
    {
        NetLogicManager.Instance.GetNetLogic<FightNetLogic>().SendSnatchFusionItem(itemId, num);
    }

    public void OnReceiveFusionItem(int itemId, int num)
    {
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Snatch_Fusion, itemId, num);
    }

    /// <summary>
    /// Stores the enemy id so that CurRevengeEnemyCid still names this enemy when the item reply
    /// comes back.
    /// </summary>
    public void SendReqRevengeEnemyItem(int playerCid)
    {
        m_nCurRevengeEnemyCid = playerCid;
        NetLogicManager.Instance.GetNetLogic<FightNetLogic>().SendSnatchEnemyItem(playerCid);
    }

    /// <summary>
    /// Offers the filtered items through a forced ItemUseView request in revenge mode. When no item
    /// qualifies, a popup is shown instead.
    /// </summary>
    public void OnReveiveRevengeEnemyItem(List<RaidersItem> data)
    {
        var result = GetEnableSnatchItemFromEnemy(data);
        if (result.Count > 0)
        {
            LogicEventDispatcher.Instance.SendLogicEventForce<ItemUseView>(LogicEventType.ItemUseView_Req,
                ItemUseType.SnatchRevenge, result);
        }
        else
        {
            GUIManager.Instance.ShowPopView("SnatchNotEnableSnactItem");
        }
    }

    /// <summary>
    /// Keeps, in order, each enemy item whose template id is a material of some recipe and whose
    /// recipe passes CheckTargetNeedShow. Items that belong to no recipe are dropped.
    /// </summary>
    private List<RaidersItem> GetEnableSnatchItemFromEnemy(List<RaidersItem> idList)
    {
        List<RaidersItem> result = new List<RaidersItem>();
        for (int i = 0; i < idList.Count; i++)
        {
            var desc = DataManager.Instance.DuoBaoDescContainer.GetDuobaoDataByMaterial(idList[i].tempId);
            if (desc != null)
            {
                if (CheckTargetNeedShow(desc))
                {
                    result.Add(idList[i]);
                }
            }
        }

        return result;
    }

    public void SendReqRevengeEnemyList()
    {
        NetLogicManager.Instance.GetNetLogic<FightNetLogic>().SendSnatchEnemy();
    }

    public void OnReceiveRevengeEnemyList(List<CharInfoData> enemyList)
    {
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Snacth_EnemyList, enemyList);
    }

    public void SendRevengeEnemy(int playerCid, int itemId)
    {
        NetLogicManager.Instance.GetNetLogic<FightNetLogic>().SendSnatchEnemyFight(playerCid, itemId);
    }

    #region 战报相关

    /// <summary>
    /// Both lists are rebuilt before the single change event, so listeners see public and personal
    /// reports from the same update.
    /// </summary>
    public void UpdateReport(List<string> publicStrList, List<string> selfStrList)
    {
        UpdatePublicReport(publicStrList);
        UpdateSelfReport(selfStrList);

        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Snatch_ReportChange);
    }

    private void UpdatePublicReport(List<string> strList)
    {
        m_nPublicReport.Clear();
        for (int i = 0; i < strList.Count; i++)
        {
            SpecSnatchReport strTmp = TransferPublicMessage(strList[i]);
            m_nPublicReport.Add(strTmp);
        }
    }

    private void UpdateSelfReport(List<string> strList)
    {
        m_nSelfReport.Clear();
        for (int i = 0; i < strList.Count; i++)
        {
            SpecSnatchReport strTmp = TranferSelfMessage(strList[i]);
            m_nSelfReport.Add(strTmp);
        }
    }

    public List<SpecSnatchReport> GetPublicMessage()
    {
        return m_nPublicReport;
    }

    public List<SpecSnatchReport> GetSelfMessage()
    {
        return m_nSelfReport;
    }

    /// <summary>
    /// Field 0 of the raw string picks the localized template key and field 1 holds the time. Loot1
    /// fills three arguments from fields 2–4, and Loot2 fills two from fields 2–3. Any other key
    /// leaves the default type and a null report but still records time and raw string, and the
    /// caller still adds the entry.
    /// </summary>
    private SpecSnatchReport TransferPublicMessage(string message)
    {
        string text = string.Empty;
        SpecSnatchReport rt = new SpecSnatchReport();
        string tmpMessage = XmlHelper.GetStrValue(message, 0);
        long time = XmlHelper.Str2Long(XmlHelper.GetStrValue(message, 1));
        rt.time = time;
        rt.originStr = message;
        switch (tmpMessage)
        {
            case "Loot1":
                string rHeroName = XmlHelper.GetStrValue(message, 2);
                string lVipLv = XmlHelper.GetStrValue(message, 3);
                string itemName = XmlHelper.GetStrValue(message, 4);
                text = UIHelper.GetReplaceText(tmpMessage, rHeroName, lVipLv, itemName);
                rt.type = SnatchRportType.Loot1;
                rt.report = text;
                break;
            case "Loot2":
                string lVipLv2 = XmlHelper.GetStrValue(message, 2);
                string itemName2 = XmlHelper.GetStrValue(message, 3);
                text = UIHelper.GetReplaceText(tmpMessage, lVipLv2, itemName2);
                rt.type = SnatchRportType.Loot2;
                rt.report = text;
                break;
        }

        return rt;
    }

    /// <summary>
    /// Same layout as the public parser, but for the personal keys: Loot3 and Loot4 take fields 2
    /// and 3, and Loot5 takes only field 2. Other keys leave the type at its default and the report
    /// null.
    /// </summary>
    private SpecSnatchReport TranferSelfMessage(string message)
    {
        string text = string.Empty;
        SpecSnatchReport rt = new SpecSnatchReport();
        string tmpMessage = XmlHelper.GetStrValue(message, 0);
        long time = XmlHelper.Str2Long(XmlHelper.GetStrValue(message, 1));
        rt.time = time;
        rt.originStr = message;
        switch (tmpMessage)
        {
            case "Loot3":
                string rHeroName2 = XmlHelper.GetStrValue(message, 2);
                string itemName3 = XmlHelper.GetStrValue(message, 3);
                text = UIHelper.GetReplaceText(tmpMessage, rHeroName2, itemName3);
                rt.type = SnatchRportType.Loot3;
                rt.report = text;
                break;
            case "Loot4":
                string name = XmlHelper.GetStrValue(message, 2);
                string itemName2 = XmlHelper.GetStrValue(message, 3);
                text = UIHelper.GetReplaceText(tmpMessage, name, itemName2);
                rt.type = SnatchRportType.Loot4;
                rt.report = text;
                break;
            case "Loot5":
                string itemName = XmlHelper.GetStrValue(message, 2);
                text = UIHelper.GetReplaceText(tmpMessage, itemName);
                rt.type = SnatchRportType.Loot5;
                rt.report = text;
                break;
        }

        return rt;
    }

    /// <summary>
    /// One parsed report. originStr keeps the raw server string and serves as the once-only key in
    /// CheckReport.
    /// </summary>
    public class SpecSnatchReport
    {
        public SnatchRportType type;
        public long time;
        public string report;
        public string originStr;
    }

    #endregion

    /// <summary>
    /// Raw strings of the Loot5 reports already turned into Royal World logs. Although declared
    /// last, it is initialized at construction like the other field initializers, before any method
    /// runs.
    /// </summary>
    private List<string> m_nHasSendMessage = new List<string>();
}
