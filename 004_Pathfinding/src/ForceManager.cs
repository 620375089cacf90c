/*
 * Keeps the client's copy of the player's union ("force") and works the union screens: each Send
 * method passes a request to PlayerNetLogic (the boss fight goes through FightNetLogic), and the
 * matching OnReceive method stores the server's reply in the fields and raises a
 * LogicEventDispatcher event so open views can redraw. OnReceiveEnterForceView is the main
 * refresh: it rebuilds the Force object, the player's own standing, shop records, boss timer and
 * salary state from one UnionNetData packet. Cooldowns are kept as a remaining-seconds value from
 * the server plus the local Time.realtimeSinceStartup at which it arrived, and the Get…Time
 * methods subtract the time elapsed since then. Many replies only set m_bNeedReqUnionData instead
 * of updating totals locally. The Check… methods combine this cached state with table lookups in
 * DataManager to decide which actions are available.
 */
using UnityEngine;
using System.Collections.Generic;
using netData;

public class ForceManager
{
    /// <summary>
    /// Zero means the player has no union; Init and SendReqvEnterForce branch on it, and ResetUnion
    /// sets it back to 0.
    /// </summary>
    private long m_CurForceUid;
    private string m_CurForceName;
    /// <summary>
    /// Null until a create reply or an enter-view reply arrives, and null again after ResetUnion;
    /// OnReceiveJoinUnion sets only the uid, so this stays null until the next enter-view reply.
    /// </summary>
    private Force m_CurForce;
    /// <summary>
    /// Both sub-managers are created anew in Init, so every call before Init sees null here and in
    /// the next field.
    /// </summary>
    private ForceFubenManager m_ForceFubenManager;
    private ForceBattleManager m_ForceBattleManager;
    private int m_nCurForceContribution;
    private int m_nHighestForceContribution;//最高贡献值
    private int m_nCurForceRanking;
    /// <summary>
    /// Office id taken from myData.position; UnionOfficeDescContainer uses it to decide the right
    /// to examine applicants and to summon the boss.
    /// </summary>
    private int m_nCurForceOffice;
    /// <summary>
    /// True once today's salary is marked as taken; GetEnableOp counts a salary not yet taken as an
    /// available action, and SendGetSalary refuses locally when this is set.
    /// </summary>
    private bool m_bIfGetSalary;
    private int m_nWorshipTime;
    /// <summary>
    /// Worship cooldown in seconds, valid only together with m_nStartWorshipTime, the local time at
    /// which it was received.
    /// </summary>
    private int m_nWorshipColdTime;
    private float m_nStartWorshipTime;
    /// <summary>
    /// Rejoin cooldown in seconds as received, paired with m_nQuitForceLocalTime;
    /// GetEnableJoinUnionColdTime derives the remaining part from both.
    /// </summary>
    private long m_nQuitForceTime;
    private float m_nQuitForceLocalTime;
    private string m_strForceAnnoucement;
    private int m_nCurForceTotalBuild;
    private long m_nCurForceTotalCapital;
    private int m_nCurForceTotalFaith;
    /// <summary>
    /// Boss timer seconds as received, paired with m_nForceBossStartCountTime; GetBossRemainTime
    /// subtracts the time elapsed since that stamp.
    /// </summary>
    private long m_nForceBossTime;
    private float m_nForceBossStartCountTime;
    private int m_nForceBossInspireLv;
    private List<string> m_strForceEventList = new List<string>();
    /// <summary>
    /// Shop exchange id to the amount this player has bought, seeded by InitBuyRecord and increased
    /// by AddBuyTimeRecord.
    /// </summary>
    private Dictionary<int, int> m_nCurBuyItemDic = new Dictionary<int, int>();
    /// <summary>
    /// Shop id to the value that GetItemRemainNum subtracts from the table's number limit; written
    /// by InitBuyRecord and OnReceiveUnionShopItemNum.
    /// </summary>
    private Dictionary<int, int> m_nCurRemainItemDic = new Dictionary<int, int>();
    private int m_nCurForceShopLv;
    /// <summary>
    /// Rebuilt from scratch by SortMemberDic on every member-list reply; GetMember searches it.
    /// </summary>
    private List<UnionMemberNetData> m_nSortMemberList = new List<UnionMemberNetData>();
    /// <summary>
    /// Head count per office, rebuilt by SetOfficeMemberNum; SendPromotionMember reads the Minister
    /// entry.
    /// </summary>
    private Dictionary<ForceOffice, int> m_nCurForceOfficeNum = new Dictionary<ForceOffice, int>();
    /// <summary>
    /// Pending applicants from the last examine-list reply, shrunk by OnReceiveExamineMember.
    /// </summary>
    private List<UnionMemberData> m_nExamineMemberList = new List<UnionMemberData>();
    /// <summary>
    /// Union ids the player has applied to; seeded by Init, added to by OnReceiveApplyJoinForce,
    /// and cleared on entering a union view and by ResetUnion.
    /// </summary>
    private List<long> m_nHasSendApplyForce = new List<long>();
    /// <summary>
    /// Copied from allotCnt on every enter-view reply.
    /// </summary>
    public int m_ForceFubenAssignNum = 0;
    /// <summary>
    /// Set by SendReqvEnterForce; the next OnReceiveEnterForceView opens ForceView only when it is
    /// true and then clears it, so background refreshes update data without opening the view.
    /// </summary>
    public bool m_bEnterForceView = false;
    /// <summary>
    /// Set true after actions whose results change union data held here; OnReceiveEnterForceView
    /// clears it once fresh data has arrived.
    /// </summary>
    public bool m_bNeedReqUnionData = false;
    /// <summary>
    /// Set when a minister appointment arrives while neither ForceView nor MainUI is enabled, so
    /// the notice can be shown later.
    /// </summary>
    public bool m_bNeedShowBeSetMinister = false;

    //boss
    public long m_nBossMaxHp;
    /// <summary>
    /// Overwritten by OnReceiveBossHarmRanking and set to 0 when the boss dies or a packet reports
    /// no HP.
    /// </summary>
    public long m_nBossHp = 10000;
    public int m_nBossMyRank;
    public long m_nBossMyHurt = 0;
    /// <summary>
    /// Replaced with the first rank group of each boss-data packet and cleared on summon.
    /// </summary>
    public List<BossRankData> m_nBossRankList = new List<BossRankData>();
    public int m_nMaxFaith = 0;
    public string m_strBossName = string.Empty;
    public int m_nBossNeedFaith = 0;
    /// <summary>
    /// True from summon or a boss packet with HP left; false when the boss dies, when HP reads
    /// zero, or when an enter-view reply has no boss time.
    /// </summary>
    public bool m_bIsExistBoss = false;
    /// <summary>
    /// Taken from the office table on each enter-view reply; CheckEnableSummonBoss and
    /// CheckBossEnableOp require it.
    /// </summary>
    public bool m_bCanSummonBoss = false;
    /// <summary>
    /// Holds bossId from the latest boss-data packet.
    /// </summary>
    public int m_nTempId = 0;
    public long CurForceUid
    {
        get { return m_CurForceUid; }
    }

    public string CurForceName
    {
        get { return m_CurForceName; }
    }

    public Force CurForce
    {
        get { return m_CurForce; }
    }

    public ForceFubenManager ForceFubenManager
    {
        get { return m_ForceFubenManager; }
    }

    public ForceBattleManager ForceBattleManager
    {
        get { return m_ForceBattleManager; }
    }

    public int CurForceContribution
    {
        get { return m_nCurForceContribution; }
    }

    public int HighestForceContribution
    {
        get { return m_nHighestForceContribution; }
    }

    public int CurForceRanking
    {
        get { return m_nCurForceRanking; }
    }

    public int CurForceOffice
    {
        get { return m_nCurForceOffice; }
    }

    public bool IfGetSalary
    {
        get { return m_bIfGetSalary; }
    }

    public int WorshipTime
    {
        get { return m_nWorshipTime; }
    }

    /// <summary>
    /// Returns the cooldown as received, not the part still remaining; GetEnableWorshipColdTime
    /// gives the remaining seconds.
    /// </summary>
    public int WorshopColdTime
    {
        get { return m_nWorshipColdTime; }
    }

    /// <summary>
    /// Returns the rejoin cooldown as received; use GetEnableJoinUnionColdTime for what is left of
    /// it.
    /// </summary>
    public long QuitForceime
    {
        get { return m_nQuitForceTime; }
    }

    public string ForceAnnoucement
    {
        get { return m_strForceAnnoucement; }
    }

    /// <summary>
    /// Returns the live list, so changes made by a caller change this manager's state; the same
    /// holds for the other collection properties below.
    /// </summary>
    public List<string> ForceEventList
    {
        get { return m_strForceEventList; }
    }

    public Dictionary<int, int> CurBuyItemDic
    {
        get { return m_nCurBuyItemDic; }
    }

    public Dictionary<int, int> CurRemainItemDic
    {
        get { return m_nCurRemainItemDic; }
    }


    public int CurForceTotalBuild
    {
        get { return m_nCurForceTotalBuild; }
    }

    public long CurForceTotalCapital
    {
        get { return m_nCurForceTotalCapital; }
    }

    public int CurForceTotalFaith
    {
        get { return m_nCurForceTotalFaith; }
    }

    public long ForceBossTime
    {
        get { return m_nForceBossTime; }
    }

    public float ForceBossStartCountTime
    {
        get { return m_nForceBossStartCountTime; }
    }

    public int ForceBossInspireLv
    {
        get { return m_nForceBossInspireLv; }
    }

    public int CurForceShopLv
    {
        get { return m_nCurForceShopLv; }
    }

    public List<UnionMemberNetData> SortMemberList
    {
        get { return m_nSortMemberList; }
    }

    public Dictionary<ForceOffice, int> CurForceOfficeNum
    {
        get { return m_nCurForceOfficeNum; }
    }

    public List<UnionMemberData> ExamineMemberList
    {
        get { return m_nExamineMemberList; }
    }

    /// <summary>
    /// Creates fresh sub-managers, replaces the applied-union list with examineList, and stamps the
    /// rejoin cooldown at the current time. A player already in a union gets an enter-view request;
    /// since m_bEnterForceView is false at this point, the reply only refreshes data and opens no
    /// view.
    /// </summary>
    public void Init(long forceUid, List<long> examineList, int quitTime, string forceName)
    {
        m_ForceFubenManager = new ForceFubenManager();
        m_ForceBattleManager = new ForceBattleManager();
        m_CurForceUid = forceUid;
        m_CurForceName = forceName;
        // Clearing first keeps a repeated Init from adding the same ids twice.
        m_nHasSendApplyForce.Clear();
        m_nHasSendApplyForce.AddRange(examineList);
        SetQuitTime(quitTime);
        if (m_CurForceUid != 0)
        {
            EnterForceView();
        }
    }
    /// <summary>
    /// 重置
    /// </summary>
    void ResetUnion()
    {
        m_CurForce = null;
        m_CurForceUid = 0;
        m_CurForceName = string.Empty;
        m_nCurForceOffice = 0;
        m_nHasSendApplyForce.Clear();
    }
    /// <summary>
    /// 设置退出后重加入联盟后冷却时间
    /// </summary>
    /// <param name="quitTime"></param>
    private void SetQuitTime(int quitTime)
    {
        m_nQuitForceTime = quitTime;
        m_nQuitForceLocalTime = Time.realtimeSinceStartup;
    }
    /// <summary>
    /// 军团入口是否开启
    /// </summary>
    /// <returns></returns>
    public bool GetEnableOp()
    {
        if (m_CurForce == null)
            return false;
        bool bRes = false;
        bRes = CheckBossEnableOp() || CheckEnableAltar() || CheckForceEnableUpgrade() || !IfGetSalary || CheckSEnableExamineMember();
        return bRes;
    }
    /// <summary>
    /// 获得加入军团冷却时间
    /// </summary>
    /// <returns></returns>
    public long GetEnableJoinUnionColdTime()
    {
        return m_nQuitForceTime - (long)(Time.realtimeSinceStartup - m_nQuitForceLocalTime);
    }

    /// <summary>
    /// 发送
    /// </summary>
    public void SendReqvEnterForce()
    {
        m_bEnterForceView = true;
        if (m_CurForceUid != 0)
        {
            EnterForceView();
        }
        else
        {
            EnterForceCreate();
        }
    }
    #region Create Or Join

    /// <summary>
    /// 没有军团，进创建页面
    /// </summary>
    void EnterForceCreate()
    {
        GUIManager.Instance.ShowView<ForceCreateView>();
    }
    /// <summary>
    /// 创建军团
    /// </summary>
    /// <param name="name"></param>
    public void SendCreateForceByCoin(string name, string simpleName)
    {
        NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendCreateUnion(1, name,simpleName);
    }

    public void SendCreateForceByGold(string name, string simpleName)
    {
        NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendCreateUnion(2,name,simpleName);
    }

    /// <summary>
    /// 收到创建成功消息
    /// </summary>
    /// <param name="data"></param>
    public void OnReceiveCreateForceSucceed(UnionNetData data)
    {
        m_CurForceUid = data.id;
        m_CurForce = new Force(data);
        m_CurForceName = data.name;
        EnterForceView();
    }
    #endregion

    #region JoinForce and Apply


    /// <summary>
    /// 展示可加入军团列表
    /// </summary>
    public void SendShowJoinForceList()
    {
        NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendReqUnionList();
    }
    /// <summary>
    /// 收到展示可加入的军团列表
    /// </summary>
    /// <param name="data"></param>
    public void OnReceiveShowJoinForceList(UnionListData data)
    {
        List<Force> forceList = new List<Force>();
        for (int i = 0; i < data.list.Count; i++)
        {
            Force force = new Force(data.list[i]);
            forceList.Add(force);
        }
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Force_ShowForceList, forceList);
    }
    /// <summary>
    /// 申请加入军团
    /// </summary>
    /// <param name="forceId"></param>
    public void SendApplyJoinForce(long forceId)
    {
        if (GetEnableJoinUnionColdTime() <= 0)
        {
            NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendJoinUnion(forceId);
        }
        else
        {
            GUIManager.Instance.ShowPopView("ForceJoinTimeCold");
        }
    }

    /// <summary>
    /// 收到申请
    /// </summary>
    /// <param name="forceId"></param>
    public void OnReceiveApplyJoinForce(long forceId)
    {
        m_nHasSendApplyForce.Add(forceId);
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Force_SendApplySucceed);
    }

    public bool IfHaveSendApply(long forceID)
    {
        return m_nHasSendApplyForce.Contains(forceID);
    }
    
    /// <summary>
    /// 进军团界面
    /// </summary>
    public void EnterForceView()
    {
        NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendEnterUnion();
    }
    /// <summary>
    /// 收到进军团界面协议
    /// </summary>
    public void OnReceiveEnterForceView(UnionNetData data)
    {
        // The player now belongs to a union, so earlier applications to other unions are no longer
        // tracked.
        m_nHasSendApplyForce.Clear();
        m_bNeedReqUnionData = false;
        m_CurForceUid = data.id;
        m_CurForceName = data.name;
        m_CurForce = new Force(data);
        m_nCurForceContribution = data.myData.contribution;
        m_nCurForceOffice = data.myData.position;
        m_nCurForceRanking = data.myData.rank;
        m_nCurForceShopLv = data.lv;
        m_strForceAnnoucement = data.notice;
        m_bIfGetSalary = data.myData.getSalary;
        m_nWorshipTime = data.myData.worshipCnt;
        m_nWorshipColdTime = data.myData.worshipTime;
        SetStartWorshipTime();
        m_nHighestForceContribution = data.myData.tContribution;
        m_nCurForceTotalBuild = data.buildValue;
        m_nCurForceTotalCapital = data.money;
        m_nCurForceTotalFaith =data.faith;
        m_nForceBossTime = data.bossTime;
        m_nForceBossStartCountTime = Time.realtimeSinceStartup;
        // A positive boss time in the packet marks the boss as present; zero or less marks it
        // absent.
        m_bIsExistBoss = data.bossTime > 0? true : false;
        // Merges the shop records by key without clearing, so ids missing from this packet keep
        // their earlier counts.
        InitBuyRecord(data);       
        m_ForceFubenManager.Init(data.chapterData,data.pveCnt);
        if (!m_bEnterForceView)
        {
            if(data.enrollRvR)
            {
                SendReqUnionMember();
            }            
        }
        m_bCanSummonBoss = DataManager.Instance.UnionOfficeDescContainer.GetEnableSummonBoss(m_nCurForceOffice);
        if(m_bEnterForceView)
        {
            GUIManager.Instance.ShowView<ForceView>();
        }
        // Faith needed to summon and the faith cap both come from the union base table, looked up
        // by the union level in this packet.
        m_nBossNeedFaith = DataManager.Instance.UnionBaseDescContainer.GetComsumeFaith(data.lv);
        m_nMaxFaith = DataManager.Instance.UnionBaseDescContainer.GetMaxFaith(data.lv);
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Force_DataUpdate);
        m_bEnterForceView = false;
        m_ForceFubenAssignNum = data.allotCnt;
        m_ForceBattleManager.SetJoin(data.enrollRvR);
    }

    /// <summary>
    /// 收到加入军团成功回调
    /// </summary>
    /// <param name="data"></param>
    public void OnReceiveJoinUnion(long forceId)
    {
        m_CurForceUid = forceId;
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Force_Join);
    }
    #endregion

    #region Donate
    /// <summary>
    /// Donate type 2 here and type 4 in SendDonateByGold; OnReceiveDonate uses the same codes to
    /// pick which reward string to show.
    /// </summary>
    public void SendDonateByItem(int num)
    {
        NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendDonateUnion(2, num);
    }

    public void SendDonateByGold(int num)
    {
        NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendDonateUnion(4, num);
    }

    /// <summary>
    /// Any other type code shows no reward text, but the refresh flag is still set and Force_Donate
    /// is still raised.
    /// </summary>
    public void OnReceiveDonate(int type, int num)
    {
        m_bNeedReqUnionData = true;
        if (type == 2)
        {
            GUIManager.Instance.ShowFloatView("ForceDonateSucceed", UIHelper.GetNameAndNumListByStr(CommonDefine.ForceDefine.m_ItemDonateGetAward));
        }
        else if (type == 4)
        {
            GUIManager.Instance.ShowFloatView("ForceDonateSucceed", UIHelper.GetNameAndNumListByStr(CommonDefine.ForceDefine.m_GoldDonateGetAward));
        }
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Force_Donate);
    }
    #endregion

    #region Altar
    /// <summary>
    /// 发送膜拜
    /// </summary>
    public void SendAltar()
    {
        NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendAltarUnion();
    }
    /// <summary>
    /// 收到膜拜
    /// </summary>
    public void OnReceieveAltar(int time, int coldTime)
    {
        m_nWorshipTime = time;
        m_nWorshipColdTime = coldTime;
        m_bNeedReqUnionData = true;
        SetStartWorshipTime();
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Force_Altar);
        SendForceFaith();
    }

    void SetStartWorshipTime()
    {
        m_nStartWorshipTime = Time.realtimeSinceStartup;
    }

    /// <summary>
    /// 获得可加速膜拜冷却时间
    /// </summary>
    /// <returns></returns>
    public float GetEnableWorshipColdTime()
    {
        float glodeTime = Time.realtimeSinceStartup - m_nStartWorshipTime;
        float enableTime = m_nWorshipColdTime - glodeTime;
        return enableTime;
    }
    /// <summary>
    /// 获得加速需要元宝
    /// </summary>
    /// <returns></returns>
    public int GetSpeedUpWorshipCost()
    {
        float time = GetEnableWorshipColdTime();
        int cost = Mathf.CeilToInt(Mathf.Pow(time, 0.5f) * VersionDifferenceConstantManager.Instance.GetUnionAltarClearCost());
        return cost;
    }
    /// <summary>
    /// 发送加速
    /// </summary>
    public void SendAlterSpeedUp()
    {
        NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendClearUnionWorShipTime();
    }

    /// <summary>
    /// 收到加速成功
    /// </summary>
    public void OnReceiveAltarSpeedUp()
    {
        m_nWorshipColdTime = 0;
        SetStartWorshipTime();
        GUIManager.Instance.ShowFloatView("ForceAltarSpeedUpSucceed");
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Force_Altar);
    }

    /// <summary>
    /// Both conditions must hold: the cooldown is over and the count is below m_MaxAltarTime. For
    /// example, with a maximum of 3, a count of 3 returns false even with no cooldown.
    /// </summary>
    public bool CheckEnableAltar()
    {
        if (GetEnableWorshipColdTime() > 0)
        {
            return false;
        }
        if (m_nWorshipTime >= CommonDefine.ForceDefine.m_MaxAltarTime)
        {
            return false;
        }
        return true;
    }


    #endregion

    #region ForceLevelUp
    public void SendForceLevelUp()
    {
        NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendUpgradeUnion();
    }

    /// <summary>
    /// Gives feedback only while a union is cached; no level or resource total is changed here.
    /// </summary>
    public void OnReceiveForceLevelUp()
    {
        if (m_CurForce != null)
        {
            GUIManager.Instance.ShowFloatView("ForceUpgradeSucceed");
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Force_Upgrade);
        }
    }
    /// <summary>
    /// Returns false at the level cap; otherwise the cached capital and build must both cover this
    /// level's costs. For example, needing 500 build and 1000 capital with 600 and 900 on hand
    /// returns false.
    /// </summary>
    public bool CheckForceEnableUpgrade()
    {
        if (CurForce == null)
            return false;
        int nLv = CurForce.Lv;
        if (nLv >= VersionDifferenceConstantManager.Instance.GetForceLvLimit())
        {
            return false;
        }
        int needBuild = DataManager.Instance.UnionBaseDescContainer.GetLevelUpCostBuild(nLv);
        int needCaptical = DataManager.Instance.UnionBaseDescContainer.GetLevelUpCostCapital(nLv);
        if (m_nCurForceTotalCapital >= needCaptical && m_nCurForceTotalBuild >= needBuild)
        {
            return true;
        }
        return false;
    }

    #endregion

    #region ExamineMember
    /// <summary>
    /// 发请刷新审核弹窗
    /// </summary>
    public void SendReqExamineList()
    {
        NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendReqUnionExamineList();
    }
    /// <summary>
    /// 收到审核军团成员列表
    /// </summary>
    public void OnReceiveExamineList(UnionExamineListData data)
    {
        m_nExamineMemberList.Clear();
        m_nExamineMemberList.AddRange(data.list);
        m_CurForce.SetExamineMember(data.list.Count);
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Force_ExamineList);
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Force_ExamineNotify);
    }
    /// <summary>
    /// 发送审核
    /// </summary>
    /// <param name="playerCid"></param>
    /// <param name="bPass">是否通过0不通过1通过</param>
    public void SendExamineMember(List<int> playerCid, bool bPass)
    {
        NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendReqUnionExamineMember(playerCid, bPass);
    }
    /// <summary>
    /// 收到审核回调
    /// </summary>
    /// <param name="cids">审核玩家列表</param>
    /// <param name="bPass">是否通过</param>
    public void OnReceiveExamineMember(List<int> cids, int bPass)
    {
        for (int i = m_nExamineMemberList.Count - 1; i >= 0; i--)
        {
            if (cids.Contains(m_nExamineMemberList[i].cid))
            {
                m_nExamineMemberList.Remove(m_nExamineMemberList[i]);
                int oldValue = m_CurForce.ExamineNum;
                m_CurForce.SetExamineMember(oldValue - 1 >= 0 ? oldValue - 1 : 0);
            }
        }
        if (bPass == 1)
        {
            m_bNeedReqUnionData = true;
        }       
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Force_ExamineMember);
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Force_ExamineNotify);
    }
    /// <summary>
    /// 收到待审核数量通知
    /// </summary>
    /// <param name="num"></param>
    public void OnReceiveExamineNotify(int num)
    {
        if (m_CurForce != null)
        {
            m_CurForce.SetExamineMember(num);            
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Force_ExamineNotify);
        }
    }
    /// <summary>
    /// Needs an office with the right to examine, a loaded union, and at least one pending
    /// applicant.
    /// </summary>
    public bool CheckSEnableExamineMember()
    {
        if (DataManager.Instance.UnionOfficeDescContainer.GetEnableExamineMember(m_nCurForceOffice) && m_CurForce != null && m_CurForce.ExamineNum > 0)
        {
            return true;
        }
        return false;
    }

    #endregion

    #region annoucement

    public void SendChangeAnnoucement(string strAnncoument)
    {
        NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendChangeUnionNotice(strAnncoument);
    }

    /// <summary>
    /// Takes the server's echoed text as the stored announcement.
    /// </summary>
    public void OnReceiveChangeAnnoucement(string str)
    {
        m_strForceAnnoucement = str;
        GUIManager.Instance.ShowFloatView("ForceChangeAnnoucementSucceed");
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Force_AnnoucementChange);
    }
    #endregion

    #region ForceEmperorList

    /// <summary>
    /// 发送展示
    /// </summary>
    public void SendShowEmperorList()
    {
        NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendUnionEventList();
    }
    /// <summary>
    /// 收到展示
    /// </summary>
    /// <param name="eventList"></param>
    public void OnReceiveShowEmperorList(List<string> eventList)
    {
        m_strForceEventList.Clear();
        m_strForceEventList.AddRange(eventList);
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Force_ShowEmperorList);
    }
    /// <summary>
    /// 军团功策翻译
    /// </summary>
    /// <param name="message"></param>
    /// <returns></returns>
    public string TransferEmperorList(string message)
    {
        string str = string.Empty;
        string eventType = XmlHelper.GetStrValue(message, 0);
        eventType = eventType.ToLower();
        long time = XmlHelper.Str2Long(XmlHelper.GetStrValue(message, 1));
        switch (eventType)
        {
            case "force0":
                string donator = XmlHelper.GetStrValue(message, 2);
                int itemID = XmlHelper.GetIntValue(message, 3);
                int num = XmlHelper.GetIntValue(message, 4);
                int build = XmlHelper.GetIntValue(message, 5);
                str = UIHelper.GetReplaceText("Force0", donator,itemID,num,build);
                break;
            case "force1":
                string cidFOrce1 = XmlHelper.GetStrValue(message, 2);
                int item= XmlHelper.GetIntValue(message, 3);
                str = UIHelper.GetReplaceText("Force1", cidFOrce1, item);
                break;
            case "force2":
                string cidForce2 = XmlHelper.GetStrValue(message, 2);
                int itemNum17 = XmlHelper.GetIntValue(message, 3);
                str = UIHelper.GetReplaceText("Force2", cidForce2, itemNum17);
                break;
            case "force3":
                string name7 = DataManager.Instance.UnionOfficeDescContainer.GetOfficeName(XmlHelper.GetIntValue(message, 2));
                string playerCid = XmlHelper.GetStrValue(message, 3);
                string[] rewards = XmlHelper.Str2StrArray(XmlHelper.GetStrValue(message, 4));
                string rewardStr = UIHelper.GetNameAndNumListByStr(rewards, '+'); 
                str = UIHelper.GetReplaceText("Force3", name7, playerCid, rewardStr);
                break;
            case "force4":
                string pointFanye = XmlHelper.GetStrValue(message, 2);
                string nameCpointForUrl = XmlHelper.GetStrValue(message, 3);
                str = UIHelper.GetReplaceText("Force4",pointFanye,nameCpointForUrl);
                break;
            case "force5":
                string pointFanyeCid = XmlHelper.GetStrValue(message, 2);
                string enemyCid = XmlHelper.GetStrValue(message, 3);
                str = UIHelper.GetReplaceText("Force5", pointFanyeCid, enemyCid);
                break;
            case "force6":
                string cidStep6 = XmlHelper.GetStrValue(message, 2);
                string attackPointName = XmlHelper.GetStrValue(message, 3);
                str = UIHelper.GetReplaceText("Force6", cidStep6, attackPointName);
                break;
            case "force7":
                string cidStep7 = XmlHelper.GetStrValue(message, 2);
                string title = DataManager.Instance.UnionOfficeDescContainer.GetOfficeName(XmlHelper.GetIntValue(message, 3));
                str = UIHelper.GetReplaceText("Force7", cidStep7, title);
                break;
            case "force8":
                string cidStep8 = XmlHelper.GetStrValue(message, 2);
                string title8 = XmlHelper.GetStrValue(message, 3);
                str = UIHelper.GetReplaceText("Force8", cidStep8, title8);
                break;
            case "force9":
                string cid9 = XmlHelper.GetStrValue(message, 2);
                str = UIHelper.GetReplaceText("Force9", cid9);
                break;
            case "force10":
                string cid10 = XmlHelper.GetStrValue(message, 2);
                str = UIHelper.GetReplaceText("Force10", cid10);
                break;
            case "force11":
                string title11 = DataManager.Instance.UnionOfficeDescContainer.GetOfficeName(XmlHelper.GetIntValue(message, 3));
                string cid11 = XmlHelper.GetStrValue(message, 2);
                string changeTitle11 = DataManager.Instance.UnionOfficeDescContainer.GetOfficeName(XmlHelper.GetIntValue(message, 3));
                str = UIHelper.GetReplaceText("Force11", title11, cid11, changeTitle11);
                break;
            case "force12":
                string cid12 = XmlHelper.GetStrValue(message, 2);
                int num12 = XmlHelper.GetIntValue(message, 3);
                str = UIHelper.GetReplaceText("Force12", cid12, num12);
                break;
            case "force13":
                int cid13 = XmlHelper.GetIntValue(message, 2);
                str = UIHelper.GetReplaceText("Force13", cid13);
                break;
            case "force14":
                int cidexamine = XmlHelper.GetIntValue(message, 2);
                str = UIHelper.GetReplaceText("Force14", cidexamine);
                break;
            case "force15":
                string cidstep15 = XmlHelper.GetStrValue(message, 2);
                string cidBCallme = XmlHelper.GetStrValue(message, 3);
                str = UIHelper.GetReplaceText("Force15", cidstep15, cidBCallme);
                break;
            case "force16":
                string cidstep16 = XmlHelper.GetStrValue(message, 2);
                string cidBBanme = XmlHelper.GetStrValue(message, 3);
                str = UIHelper.GetReplaceText("Force16", cidstep16, cidBBanme);
                break;
            case "force17":
                string cidstep17 = XmlHelper.GetStrValue(message, 2);
                string bloodline = XmlHelper.GetStrValue(message, 3);
                str = UIHelper.GetReplaceText("Force17", cidstep17, bloodline);
                break;
            case "force18":
                string cidabandon = XmlHelper.GetStrValue(message, 2);
                string[] tmp2 = XmlHelper.Str2StrArray(XmlHelper.GetStrValue(message, 3));
                string rewardsAbandon = UIHelper.GetNameAndNumListByStr(tmp2, '+');
                string roleName = XmlHelper.GetStrValue(message,4);
                str = UIHelper.GetReplaceText("Force18", cidabandon, rewardsAbandon, roleName);
                break;
            case "force19":
                string cid19 = XmlHelper.GetStrValue(message, 2);
                string beIllegal = XmlHelper.GetStrValue(message, 3);
                str = UIHelper.GetReplaceText("Force19",cid19, beIllegal);
                break;
            case "forceboss1":
                string bossName = XmlHelper.GetStrValue(message, 2);
                str = UIHelper.GetReplaceText("ForceBoss1", bossName);
                break;
            case "forceboss2":
                string killerForceId = XmlHelper.GetStrValue(message, 2);
                string rank = XmlHelper.GetStrValue(message, 3);
                str = UIHelper.GetReplaceText("ForceBoss2",killerForceId,rank);
                break;
            case "forcefuben2":
                string smallChapterName = XmlHelper.GetStrValue(message, 2);
                
                string cidName = XmlHelper.GetStrValue(message, 3);
                string[] award = XmlHelper.Str2StrArray(XmlHelper.GetStrValue(message, 4));
                string awardStr = UIHelper.GetNameAndNumListByStr(award, '+');
                str = UIHelper.GetReplaceText("forcefuben2_2", smallChapterName, cidName, awardStr);
                break;          
        }
        // Every line, matched or not, is wrapped in the SystemChatContent template with the
        // formatted time.
        str = UIHelper.GetReplaceText("SystemChatContent", CommonHelper.GetTime(time), str);
        return str;
    }

    #endregion

    #region Force Shop

    /// <summary>
    /// 外部进入军团商店界面
    /// </summary>
    public void SendEnterForceHall()
    {
        NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendReqUnionList();
    }
    /// <summary>
    /// 收到外部进入军团商店
    /// </summary>
    /// <param name="data"></param>
    public void OnReceiveEnterForceHall(UnionListData data)
    {
        List<Force> forceList = new List<Force>();
        for (int i = 0; i < data.list.Count; i++)
        {
            Force force = new Force(data.list[i]);
            forceList.Add(force);
        }
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Force_EnterForceHall, forceList);
    }
    /// <summary>
    /// Writes each packet entry by key and leaves keys absent from the packet as they were, so the
    /// two dictionaries are never shrunk here.
    /// </summary>
    public void InitBuyRecord(UnionNetData data)
    {
        for (int i = 0; i < data.shopLimitLog.Count; i++)
        {
            m_nCurRemainItemDic[data.shopLimitLog[i].key] = data.shopLimitLog[i].value;
        }
        for (int i = 0; i < data.myData.shopLimitLog.Count; i++)
        {
            m_nCurBuyItemDic[data.myData.shopLimitLog[i].key] = data.myData.shopLimitLog[i].value;
        }
    }

    /// <summary>
    /// 收到贡献值变化
    /// </summary>
    /// <param name="value"></param>
    public void OnReceiveContributionChange(int value)
    {
        m_nCurForceContribution = value;
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Force_Contribution);
    }

    /// <summary>
    /// 发送购买
    /// </summary>
    /// <param name="exchangeId"></param>
    /// <param name="num"></param>
    public void SendExchangeItem(int exchangeId,int num)
    {      
        NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendUnionBuyItem(exchangeId,num);
    }
    /// <summary>
    /// 收到兑换成功
    /// </summary>
    public void OnReceiveExchangeItem(int itemId, int num)
    {
        m_bNeedReqUnionData = true;
        UnionShopDesc desc = DataManager.Instance.UnionShopDescContainer.GetData(itemId);
        if (desc != null)
        {
            int type = XmlHelper.GetIntValue(desc.m_item, 0);
            int tmpid = XmlHelper.GetIntValue(desc.m_item, 1);
            int desc1RealNum = XmlHelper.GetIntValue(desc.m_item, 2);
            RichPopManager.Instance.PopPrizeByAwardData(type, tmpid, desc1RealNum*num);
            AddBuyTimeRecord(itemId, num);
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Force_ExchangeItem, itemId, num);
        }
    }

    /// <summary>
    /// 军团商店数量同步通知
    /// </summary>
    public void OnReceiveUnionShopItemNum(int itemId, int remainNum)
    {
        m_nCurRemainItemDic[itemId] = remainNum;
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Force_RemainItem, itemId, remainNum);

    }
    /// <summary>
    /// 增加购买记录
    /// </summary>
    /// <param name="id"></param>
    /// <param name="num"></param>
    void AddBuyTimeRecord(int id, int num)
    {
        if (m_nCurBuyItemDic.ContainsKey(id))
        {
            int oldNum = m_nCurBuyItemDic[id];
            m_nCurBuyItemDic[id] = oldNum + num;
        }
        else
        {
            m_nCurBuyItemDic[id] = num;
        }
    }
    /// <summary>
    /// 获得可兑换次数
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public int GetEnableBuyNum(int id)
    {
        int num = 0;
        if (m_nCurBuyItemDic.ContainsKey(id))
        {
            num = m_nCurBuyItemDic[id];
        }
        return DataManager.Instance.UnionShopDescContainer.GetTimesLimit(id) - num;        
    }

    public int GetAlreadyBuyNum(int id)
    {
        int num = 0;
        if (m_nCurBuyItemDic.ContainsKey(id))
        {
            num = m_nCurBuyItemDic[id];
        }
        return num;
    }

    /// <summary>
    /// Returns false only for an id that exists in the shop table with a times limit of 0; unknown
    /// ids and any non-zero limit count as restricted.
    /// </summary>
    public bool GetItemBeRestrict(int id)
    {
        if (DataManager.Instance.UnionShopDescContainer.IsExist(id))
        {
            int limit = DataManager.Instance.UnionShopDescContainer.GetTimesLimit(id);
            if (limit == 0)
            {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// Number limit minus the stored value for this id, taking 0 when the id has no entry.
    /// </summary>
    public int GetItemRemainNum(int id)
    {
        int num =0;
        if (m_nCurRemainItemDic.ContainsKey(id))
        {
            num = m_nCurRemainItemDic[id];
        }
        int remainNum = DataManager.Instance.UnionShopDescContainer.GetNumLimit(id) - num;
        return  remainNum;
    }

    /// <summary>
    /// Same rule as GetItemBeRestrict, but tested against the number limit instead of the times
    /// limit.
    /// </summary>
    public bool GetItemBeLimit(int id)
    {
        if (DataManager.Instance.UnionShopDescContainer.IsExist(id))
        {
            int limit = DataManager.Instance.UnionShopDescContainer.GetNumLimit(id);
            if (limit == 0)
            {
                return false;
            }
        }
        return true;
    }



    #endregion

    #region GetSalary

    /// <summary>
    /// 发送领取军团俸禄
    /// </summary>
    public void SendGetSalary()
    {
        if (!m_bIfGetSalary)
        {
            NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendSalaryUnion();
        }
        else
        {
            GUIManager.Instance.ShowPopView("ForceHasGetSalary");
        }
    }

    public void OnReceiveGetSalary()
    {
        m_bIfGetSalary = true;
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Force_GetSalary);
    }

    /// <summary>
    /// Base salary for the union level, scaled by (1 + office factor) and rounded up: base 333 with
    /// factor 0.1 gives ceil(366.3) = 367. It needs m_CurForce to be loaded, and so does the gold
    /// variant below.
    /// </summary>
    public int GetOfficeSalaryCoinByOffice(int office)
    {
        int baseSalary = DataManager.Instance.UnionBaseDescContainer.GetSalaryCoin(m_CurForce.Lv);
        float fFactor = DataManager.Instance.UnionOfficeDescContainer.GetWelfareFactor(office);
        int realSalary = Mathf.CeilToInt(baseSalary * (1 + fFactor));
        return realSalary;
    }

    public int GetOfficeSalaryGoldByOffice(int office)
    {
        int baseSalary = DataManager.Instance.UnionBaseDescContainer.GetSalaryGold(m_CurForce.Lv);
        float fFactor = DataManager.Instance.UnionOfficeDescContainer.GetWelfareFactor(office);
        int realSalary = Mathf.CeilToInt(baseSalary * (1 + fFactor));
        return realSalary;
    }

    #endregion

    #region Member
    /// <summary>
    /// 发送请求军团成员列表
    /// </summary>
    public void SendReqUnionMember()
    {
        NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendUnionMemberList();
    }
    /// <summary>
    /// 收到军团成员列表
    /// </summary>
    /// <param name="data"></param>
    public void OnReceiveUnionMember(UnionMemberListData data)
    {
        SortMemberDic(data);
        SetOfficeMemberNum(data);
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Force_MemberList);
    }
    /// <summary>
    /// 排序
    /// </summary>
    /// <param name="m_CurMemberData"></param>
    void SortMemberDic(UnionMemberListData m_CurMemberData)
    {
        m_nSortMemberList.Clear();
        int iCount = m_CurMemberData.list.Count;
        int iSortedCount = 0;
        for (int i = 0; i < iCount; i++)
        {
            m_nSortMemberList.Add(m_CurMemberData.list[i]);
            for (int j = 0; j < iSortedCount; j++)
            {
                UnionMemberNetData a = m_CurMemberData.list[i];
                UnionMemberNetData b;
                // The new member has a time of 0 or less and the slot's occupant has a positive
                // time, so the new member ranks ahead.
                if (a.memberData.time <= 0 && m_nSortMemberList[j].memberData.time > 0)
                {
                    b = m_nSortMemberList[j];
                    m_nSortMemberList[j] = m_nSortMemberList[iSortedCount];
                    m_nSortMemberList[iSortedCount] = b;
                }
                else if ((a.memberData.time <= 0 && m_nSortMemberList[j].memberData.time <= 0) || (a.memberData.time > 0 && m_nSortMemberList[j].memberData.time > 0))
                {
                    // Both sit in the same time group, so position decides first, and the lower
                    // value ranks ahead.
                    if (a.position < m_nSortMemberList[j].position)
                    {
                        b = m_nSortMemberList[j];
                        m_nSortMemberList[j] = m_nSortMemberList[iSortedCount];
                        m_nSortMemberList[iSortedCount] = b;
                    }
                    else if (a.position == m_nSortMemberList[j].position)
                    {
                        if (a.memberData.lv > m_nSortMemberList[j].memberData.lv)
                        {
                            b = m_nSortMemberList[j];
                            m_nSortMemberList[j] = m_nSortMemberList[iSortedCount];
                            m_nSortMemberList[iSortedCount] = b;
                        }
                        else if (a.memberData.lv == m_nSortMemberList[j].memberData.lv)
                        {
                            if (a.memberData.fightValue > m_nSortMemberList[j].memberData.fightValue)
                            {
                                b = m_nSortMemberList[j];
                                m_nSortMemberList[j] = m_nSortMemberList[iSortedCount];
                                m_nSortMemberList[iSortedCount] = b;
                            }
                            else if (a.memberData.fightValue == m_nSortMemberList[j].memberData.fightValue)
                            {
                                if (a.memberData.vip > m_nSortMemberList[j].memberData.vip)
                                {
                                    b = m_nSortMemberList[j];
                                    m_nSortMemberList[j] = m_nSortMemberList[iSortedCount];
                                    m_nSortMemberList[iSortedCount] = b;
                                }
                                else if (a.memberData.vip == m_nSortMemberList[j].memberData.vip)
                                {
                                    if (a.tContribution > m_nSortMemberList[j].tContribution)
                                    {
                                        b = m_nSortMemberList[j];
                                        m_nSortMemberList[j] = m_nSortMemberList[iSortedCount];
                                        m_nSortMemberList[iSortedCount] = b;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            iSortedCount++;
        }
    }

    /// <summary>
    /// Linear search by cid over the last sorted list; returns null when the cid is absent or no
    /// member list has arrived yet.
    /// </summary>
    public UnionMemberNetData GetMember(int cid)
    {
        for (int i = 0; i < m_nSortMemberList.Count; i++)
        {
            if(m_nSortMemberList[i].memberData.cid == cid)
            {
                return m_nSortMemberList[i];
            }
        }
        return null;
    }
    /// <summary>
    /// 设置职位人数
    /// </summary>
    /// <param name="m_CurMemberData"></param>
    void SetOfficeMemberNum(UnionMemberListData m_CurMemberData)
    {
        m_nCurForceOfficeNum.Clear();
        for (int i = 0; i < m_CurMemberData.list.Count; i++)
        {
            ForceOffice office = (ForceOffice)m_CurMemberData.list[i].position;
            if (!m_nCurForceOfficeNum.ContainsKey(office))
            {
                m_nCurForceOfficeNum[office] = 1;
            }
            else
            {
                m_nCurForceOfficeNum[office]++;
            }
        }
    }

    public void SendImpeachByItem()
    {
        NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendImpeachUnion();
    }

    public void SendImpeachByGold()
    {
        NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendImpeachUnion();
    }

    /// <summary>
    /// The float text is filled with the union name as cached before any refresh.
    /// </summary>
    public void OnReceiveImpeachSucceed()
    {
        m_bNeedReqUnionData = true;
        GUIManager.Instance.ShowFloatView("ForceImpeachSucceed", m_CurForceName);
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Force_ImpeachSucceed);
    }

    /// <summary>
    /// 发送解散军团
    /// </summary>
    public void SendDissoveForce()
    {
        NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendDisbandUnion();
    }
    /// <summary>
    /// 收到解散成功
    /// </summary>
    public void OnReceiveDissolveForce()
    {
        SetQuitTime(CommonDefine.ForceDefine.m_JoinCD);
        ResetUnion();
        GUIManager.Instance.ShowFloatView("ForceDissoveSucceed");
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Force_Dissolve);
    }
    /// <summary>
    /// 发送退出军团
    /// </summary>
    public void SendQuitForce()
    {
        NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendQuitUnion();
    }
    /// <summary>
    /// 收到退出军团
    /// </summary>
    /// <param name="time"></param>
    public void OnReceiveQuitForce(int time)
    {
        SetQuitTime(time);
        ResetUnion();
        GUIManager.Instance.ShowFloatView("ForceQuitSucceed");
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Force_Quit);
    }
    /// <summary>
    /// 发送请求军团成员信息
    /// </summary>
    /// <param name="cid"></param>
    public void SendReqMemberInfo(int cid)
    {
        NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendUnionMemberInfo(cid);
    }
    /// <summary>
    /// 收到军团成员信息
    /// </summary>
    /// <param name="data"></param>
    public void OnReceiveMemberInfo(UnionMemberInfoData data)
    {
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Force_MemberInfo, data);
    }

    /// <summary>
    /// 发送提升军团成员
    /// </summary>
    /// <param name="cid"></param>
    public void SendPromotionMember(int cid)
    {
        if(m_nCurForceOfficeNum.ContainsKey(ForceOffice.Minister) && m_nCurForceOfficeNum[ForceOffice.Minister]>=DataManager.Instance.UnionBaseDescContainer.GetMinisterNum(m_CurForce.Lv))
        {
            GUIManager.Instance.ShowPopView("ForceMinisterNumReachMax");
            return;
        }
        NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendMinisterUnion(cid, 1);
    }
    /// <summary>
    /// 收到军团提升
    /// </summary>
    /// <param name="cid"></param>
    public void OnReceivePromotionMember(int cid)
    {
        GUIManager.Instance.ShowFloatView("ForcePromotionSucceed");
        m_bNeedReqUnionData = true;
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Force_Minister);
    }

    /// <summary>
    /// Ignores notices about other players. With ForceView open it shows a float text and refreshes
    /// union data; with MainUI open it only raises an event; otherwise it sets the flag so the
    /// notice can be shown later.
    /// </summary>
    public void OnReceiveBeSetMinister(int cid, int op)
    {
        if (cid != GamePlayer.Instance.Cid) { return; }
        m_bNeedShowBeSetMinister = false;
        if (GUIManager.Instance.IsViewEnabled<ForceView>())
        {
            GUIManager.Instance.ShowFloatView("ForceBeSetMinister");
            EnterForceView();
        }
        else if (GUIManager.Instance.IsViewEnabled<MainUI>())
        {
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Force_BeSetMinister);
        }
        else
        {
            m_bNeedShowBeSetMinister = true;
        }
    }
    /// <summary>
    /// 发送普通化成员
    /// </summary>
    /// <param name="cid"></param>
    public void SendDemotionMember(int cid)
    {
        NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendMinisterUnion(cid, 2);
    }
    /// <summary>
    /// 收到普通化成员
    /// </summary>
    /// <param name="cid"></param>
    public void OnReceiveDemotionMember(int cid)
    {
        GUIManager.Instance.ShowFloatView("ForceDemotionSucceed");
        m_bNeedReqUnionData = true;
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Force_Minister);
    }
    /// <summary>
    /// 发送转让
    /// </summary>
    public void SendDemiseMember(int cid)
    {
        NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendDemiseUnion(cid);
    }
    /// <summary>
    /// 收到转让
    /// </summary>
    /// <param name="cid"></param>
    public void OnReceiveDemiseMember(int cid)
    {
        GUIManager.Instance.ShowFloatView("ForceDemiseSucceed");
        m_bNeedReqUnionData = true;
        EnterForceView();
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Force_Demise);
    }

    /// <summary>
    /// 发送开除
    /// </summary>
    /// <param name="cid"></param>
    public void SendFireMember(int cid)
    {
        NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendKickUnion(cid);
    }

    public void OnReceiveFireMember(int cid)
    {
        m_bNeedReqUnionData = true;
        GUIManager.Instance.ShowFloatView("ForceKickSucceed");
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Force_MemberKick);
    }
    #endregion

    #region ForceFaith
    public void SendForceFaith()
    {
        NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendUnionFaith();
    }
    /// <summary>
    /// Takes the total faith as sent; CheckEnableSummonBoss and CheckBossEnableOp compare it with
    /// m_nBossNeedFaith.
    /// </summary>
    public void OnReceiveForceFaith(int value)
    {
        m_nCurForceTotalFaith = value;
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Force_Faith);
    }
    #endregion

    #region ForceBoss

    /// <summary>
    /// 发送请求开启boss
    /// </summary>
    public void SendBossSummon()
    {
        NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendUnionBossOpen();
    }
    /// <summary>
    /// 收到军团boss开启回调
    /// </summary>
    public void OnReceiveBossSummon()
    {
        GUIManager.Instance.ShowFloatView("SummonSucceed");
        AudioManager.Instance.Play2DSound("Sound_130026");
        m_nForceBossInspireLv = 0;
        m_nBossRankList.Clear();
        m_bNeedReqUnionData = true;
        m_bIsExistBoss = true;
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Force_BossSummon);
    }
    /// <summary>
    /// 收到boss死亡信协议
    /// </summary>
    public void OnReceiveBossDead()
    {
        m_bNeedReqUnionData = true;
        m_nForceBossInspireLv = 0;
        m_nBossHp = 0;
        m_nForceBossTime = (long)Time.realtimeSinceStartup;
        m_nForceBossStartCountTime = Time.realtimeSinceStartup;
        m_bIsExistBoss = false;
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Force_BossDead);
    }

    /// <summary>
    /// All three must hold: the boss timer has run out, cached faith covers the summon cost, and
    /// the player's office may summon.
    /// </summary>
    public bool CheckEnableSummonBoss()
    {
        if (GetBossRemainTime() <= 0 && m_nCurForceTotalFaith >= m_nBossNeedFaith && m_bCanSummonBoss)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// While the Open_UnionBattle switch reports open, this always returns false. Otherwise it
    /// returns true for a live boss with time left, or for the same conditions as
    /// CheckEnableSummonBoss.
    /// </summary>
    public bool CheckBossEnableOp()
    {
        if (VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.Open_UnionBattle))
        {
            return false;
        }
        if(GetBossRemainTime() >0 && m_bIsExistBoss)
        {
            return true;
        }
        if (GetBossRemainTime() <= 0 && m_bCanSummonBoss && m_nCurForceTotalFaith >= m_nBossNeedFaith)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 获得boss剩余冷却时间
    /// </summary>
    /// <returns></returns>
    public long GetBossRemainTime()
    {
        return m_nForceBossTime - (long)(Time.realtimeSinceStartup - m_nForceBossStartCountTime);
    }
    /// <summary>
    /// 发送鼓舞请求
    /// </summary>
    public void SendBossInspire()
    {
        NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendUnionBossInspire();
    }

    /// <summary>
    /// Stores the inspire level as sent rather than adding to the cached one.
    /// </summary>
    public void OnReceiveBossInspire(int lv)
    {
        GUIManager.Instance.ShowFloatView("InspireSucceed");
        AudioManager.Instance.Play2DSound("Sound_130026");
        m_nForceBossInspireLv = lv;
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Force_BossInspire);
    }

    /// <summary>
    /// 发送挑战boss
    /// </summary>
    public void SendBossFight()
	{
        //请求进入战斗
		NetLogicManager.Instance.GetNetLogic<FightNetLogic>().SendUnionBossFight();
	}

    /// <summary>
    /// Only plays the sound; the fight result does not pass through this manager.
    /// </summary>
    public void OnReceiveBossFight()
    {
        AudioManager.Instance.Play2DSound("Sound_130026");
    }

    /// <summary>
    /// 发送刷新排行列表
    /// </summary>
    public void SendReqBossHarmRanking()
    {
        NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendUnionBossInfo();
    }
    /// <summary>
    /// 收到刷新排行列表的回调
    /// </summary>
    /// <param name="data"></param>
    public void OnReceiveBossHarmRanking(BossData data)
    {
        // A non-positive boss HP marks the boss as gone, and the rest of the packet is not
        // applied.
        if(data.bossHp <=0)
        {
            m_nBossHp = 0;
            m_bIsExistBoss = false;
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Force_BossData);
            return;
        }
        m_strBossName = data.name;
        m_nTempId = data.bossId;
        // Reads only the first rank group, so the packet must carry at least one.
        m_nBossRankList = data.rankGroupList[0].rankList;
        m_nForceBossInspireLv = data.worshipLv;
        m_nBossHp = data.bossHp < 0 ? 0 : data.bossHp;
        m_nBossMaxHp = data.bossMaxHp;
        m_nBossMyRank = data.myRank;
        m_nBossMyHurt = data.hurt;
        // The boss limit time and its local stamp are set together so GetBossRemainTime counts
        // down from this packet's arrival.
        m_nForceBossTime = data.limitTime;
        m_bIsExistBoss = true;
        m_nForceBossStartCountTime = Time.realtimeSinceStartup;
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Force_BossData);
    }

    #endregion
}
