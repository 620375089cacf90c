/*
 * Keeps the client-side record of PVE level progress: the furthest normal and elite level ids,
 * best stars per cleared level, per-level special drop counts, elite challenge counts, sweep
 * values and which chapter and star rewards have been claimed. Init must run first with server
 * PveData; it rebuilds the dictionaries and adopts the server's reward lists. After that, the
 * PVE_Result_Resp listener registered by the constructor updates stars, elite counts and the
 * progress pointers on each won fight. Reward callbacks append to the claimed lists and raise
 * events for the UI. Ids above 1000000 are treated as elite levels throughout.
 */
using System.Collections.Generic;
using netData;

/// <summary>
/// PVE关卡管理类
/// </summary>
public class PVELevelManager
{
    private int m_CurrentPveID;
    /// <summary>
    /// 当前主线关卡的ID
    /// </summary>
    public int CurrentPveID
    {
        get { return m_CurrentPveID;}
        // The guide event is sent with value - 1 before the field is stored, so listeners see the
        // id just below the new progress id while CurrentPveID still returns the old one.
        set { LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "OverPVEID", value - 1); m_CurrentPveID = value; }
    }

    private int m_ClickLevelId;
    /// <summary>
    /// PVE 关卡点击的Id
    /// </summary>
    public int ClickLevelId
    {
        get { return m_ClickLevelId; }
    }

    /// <summary>
    /// 章节关卡，key:levelId，value：star
    /// </summary>
    public Dictionary<int, int> levelPassedDic = new Dictionary<int, int>();

    private List<PveData.starAwardData> starAwardList;
    /// <summary>
    /// 星级奖励列表
    /// </summary>
	public List<PveData.starAwardData> StarAwardList
	{
		get { return starAwardList; }
		set { starAwardList = value; }
	}

    /// <summary>
    /// Init replaces this with the server's own list object, so later Adds in RecvChapAwardReceive
    /// go into that same PveData list.
    /// </summary>
    private List<int> m_chapAwardList=new List<int>();
	/// <summary>
	/// 领取了章节通关奖励的章节列表
	/// </summary>
	public List<int> ChapAwardList
	{
		get { return m_chapAwardList; }
	}

	/// <summary>
	/// key:elite关卡Id value:挑战次数
	/// </summary>
	public Dictionary<int, int> m_EliteNumDic = new Dictionary<int, int>();

    /// <summary>
    /// 特殊掉落剩余数量
    /// </summary>
    private Dictionary<int, int> m_SpecialDropDic = new Dictionary<int, int>();

    private int m_currentSetID = 0;
    /// <summary>
    /// 将要设置的ID，客户端可用ID范围从第一章开始,到用户未通关的下一章节
    /// </summary>
    public int CurrentSetID
    {
        get { return m_currentSetID; }
        set
        {
            // Requests are clamped to the furthest reached id of their kind: setting 1000005 while
            // currentEliteID is 1000003 stores 1000003 and switches chapterType to Elite; setting
            // 25 while m_CurrentPveID is 20 stores 20 as Normal.
            if (value > 1000000)//精英副本
            {
                if (value > currentEliteID)
                {
                    m_currentSetID = currentEliteID;
                }
                else
                {
                    m_currentSetID = value;
                }
                chapterType = EChapterType.Elite;
            }
            else if(value > 0)
            {
                if (value > m_CurrentPveID)
                {
                    m_currentSetID = m_CurrentPveID;
                }
                else
                {
                    m_currentSetID = value;
                }
                chapterType = EChapterType.Normal;
           }
           else
           {
               // Zero or negative input resets the id but leaves chapterType as it was.
               m_currentSetID = 0;
           }
        }
    }

    public int currentEliteID;

    public int sweepCount;
    public int sweepID;
    public int sweepTime;

    public int currentFightChapter;
    public bool isShowLevelView;

    public PVELevelManager()
    {
        AddEventListener();
    }

    /// <summary>
    /// 初始化通关数据
    /// </summary>
    /// <param name="data"></param>
    public void Init(PveData data)
    {
        // Clearing first lets Init run again on a fresh PveData without leftover entries from the
        // previous one.
        m_EliteNumDic.Clear();
        levelPassedDic.Clear();

        SetTotalCount(data);

        List<PveData.pveLogData> logList = data.pveLog;
        starAwardList = data.starAwardList;

        for (int i = 0; i < logList.Count; i++)
        {
            // Dictionary.Add throws on a repeated key, so each pveId may appear only once across
            // both logs.
            levelPassedDic.Add(logList[i].pveId, logList[i].star);
        }
        logList = data.pveEliteLog;
        for (int i = 0; i < logList.Count; i++)
        {
            // Only entries above 1000000 are taken from the elite log; others in it are skipped
            // for stars and challenge counts.
            if (logList[i].pveId > 1000000)
            {
                levelPassedDic.Add(logList[i].pveId, logList[i].star);
                m_EliteNumDic.Add(logList[i].pveId, logList[i].cnt);
            }
        }

        sweepCount = data.sweepCount;
        sweepID = data.sweepId;
        sweepTime = data.sweepTime;

        m_CurrentPveID = data.pveId;
        currentEliteID = data.eliteId;

        // Like starAwardList, this keeps a reference to the server list rather than a copy.
        m_chapAwardList = data.chapAwardList;

        CheckChapterDirty();
    }

    /// <summary>
    /// 保存特殊掉落信息 在pve和精英关卡中
    /// </summary>
    /// <param name="data"></param>
    void SetTotalCount(PveData data)
    {
        m_SpecialDropDic.Clear();
        List<PveData.pveLogData> logList = data.pveLog;
        for (int i = 0; i < logList.Count; i++)
        {
            // The indexer is used, so a repeated id overwrites instead of throwing, and an elite
            // entry replaces a normal one with the same id.
            m_SpecialDropDic[logList[i].pveId] = logList[i].surplusCnt;
        }

        List<PveData.pveLogData> eliteList = data.pveEliteLog;
        for (int i = 0; i < eliteList.Count; i++)
        {
            m_SpecialDropDic[eliteList[i].pveId] = eliteList[i].surplusCnt;
        }
    }

    /// <summary>
    /// 设置剩余掉落次数
    /// </summary>
    /// <param name="levelId"></param>
    /// <param name="count"></param>
    public void SetLevelTotalCnt(int levelId,int count)
    {
        // Unlike AddLevelTotalCnt, levels missing from the server logs are ignored here.
        if (m_SpecialDropDic.ContainsKey(levelId))
        {
            m_SpecialDropDic[levelId] = count;
        }
    }

    /// <summary>
    /// 增加总掉落的个数
    /// </summary>
    /// <param name="levelId"></param>
    public void AddLevelTotalCnt(int levelId)
    {
        if (m_SpecialDropDic.ContainsKey(levelId))
        {
            m_SpecialDropDic[levelId]++;
        }
        else
        {
            m_SpecialDropDic[levelId] = 1;
        }
    }

    /// <summary>
    /// 获取关卡掉落次数
    /// </summary>
    /// <param name="levelId"></param>
    /// <returns></returns>
    public int GetLevelTotalCnt(int levelId)
    {
        int totalCount = -1;
        // TryGetValue writes 0 when the key is absent, so a level with no entry returns 0.
        m_SpecialDropDic.TryGetValue(levelId,out totalCount);
        return totalCount;
    }

    void AddEventListener()
    {
        LogicEventDispatcher.Instance.AddListener(LogicEventType.PVE_Result_Resp, OnReceiveFightResult);
    }

    /// <summary>
    /// 将pve结果进行设置
    /// </summary>
    /// <param name="data">pve返回的战斗数据</param>
    void OnReceiveFightResult(EventPackage data)
    {
        // The result is read from the FightData singleton; the event package itself is not used.
        BattleResultData battleResultData = FightData.Instance().m_BattleResultData;
        //只有pve才用
        if (battleResultData.battleType != 1)
        {
            return;
        }
        // A star count of 0 is handled as a loss and only raises the PveDefault guide event.
        if (battleResultData.star != 0)//胜利
        {
            if (battleResultData.pveId > 1000000)
            {
                if (m_EliteNumDic.ContainsKey(battleResultData.pveId))
                    m_EliteNumDic[battleResultData.pveId]++;
                else
                    m_EliteNumDic[battleResultData.pveId] = 1;
            }

            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "OverPVEID", battleResultData.pveId);
            // Only a better result replaces the stored stars, so replaying a 3-star level with 1
            // star keeps 3.
            if (levelPassedDic.ContainsKey(battleResultData.pveId))
            {
                if (battleResultData.star > levelPassedDic[battleResultData.pveId])
                    levelPassedDic[battleResultData.pveId] = battleResultData.star;
            }
            else
            {
                levelPassedDic[battleResultData.pveId] = battleResultData.star;
            }
            // Levels absent from LevelDescContainer stop here, after stars are saved but before
            // any progress pointer moves.
            if (DataManager.Instance.LevelDescContainer.GetData(battleResultData.pveId) == null)
            {
                return;
            }
            int nextLevel = DataManager.Instance.LevelDescContainer.GetNextId(battleResultData.pveId);
            
            // chapterType was set by the last CurrentSetID assignment; when it casts to 0 the
            // normal pointer m_CurrentPveID advances, otherwise currentEliteID does.
            if ((int)chapterType==0)
            {
                // Progress only moves forward: winning an old level whose next id is at or below
                // the current one changes nothing.
                if (nextLevel > m_CurrentPveID)
                {
                    // A tips update is raised only when the next level lies exactly one chapter
                    // past the current one, e.g. current chapter 3 and next level in chapter 4.
                    if (DataManager.Instance.LevelDescContainer.GetChapterId(nextLevel) - GetChapter() == 1)
                    {
                        CheckChapterDirty();
                    }

                    // Logged before the assignment below, so the SDK receives the id being left,
                    // not the new one.
                    QTIGAWGameSdk.LogPlayerPassLevel(m_CurrentPveID);
	                                
                    m_CurrentPveID = nextLevel;
                }
            }
            else
            {
                if (nextLevel > currentEliteID)
                {
                    if (DataManager.Instance.LevelDescContainer.GetChapterId(nextLevel) - GetEliteChapter() == 1)
                    {
                        CheckChapterDirty();
                    }
                    currentEliteID = nextLevel;
                }
            }
            // Checked after every win, so the event repeats on later wins while chapter 1's sum
            // stays at this value.
            if (GetChapterStars(1) == 30)
            {
                LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "TriggerDiaoChan");
            }
        }
        else
        {
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "PveDefault");
        }
    }

    /// <summary>
    /// 获得当前关卡的章节
    /// </summary>
    /// <returns></returns>
    public int GetChapter()
    {
        return DataManager.Instance.LevelDescContainer.GetChapterId(m_CurrentPveID);
    }

    /// <summary>
    /// 获得当前精英关卡的章节
    /// </summary>
    /// <returns></returns>
    public int GetEliteChapter()
    {
        return DataManager.Instance.LevelDescContainer.GetChapterId(currentEliteID);
    }

    /// <summary> 召唤师最高可战章节 </summary>
    public int GetTaskLimitMaxChapter()
    {
        // A limit of 0 means the task manager sets no cap, and the player's current normal chapter
        // is used instead.
        if (GamePlayer.Instance.GetTaskManager().GetMaxLimitLevel() != 0)
        {
            return DataManager.Instance.LevelDescContainer.GetChapterId(GamePlayer.Instance.GetTaskManager().GetMaxLimitLevel());
        }
        else
        {
            return GetChapter();
        }
    }

    /// <summary>
    /// 根据关卡ID获取关卡的通关星数
    /// </summary>
    public int GetStarNum(int levelID)
    {
        int starnum;
        if (levelPassedDic.TryGetValue(levelID, out starnum))
        {
            return starnum;
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// 设置关卡的通关星数。
    /// </summary>
    public void SetStarNum(int levelID, int starNum)
    {
        levelPassedDic[levelID] = starNum;
    }
    /// <summary>
    /// 获得普通关卡的总星数
    /// </summary>
    public int GetNormalLevelStarsNum()
    {
        int totalStarNum = 0;
        // Keys are copied to a list and each total is read back through the dictionary.
        List<int> levelKey = new List<int>(levelPassedDic.Keys);
        for (int i = 0; i < levelKey.Count; i++)
        {
            // This bound is the complement of the > 1000000 elite test, so only normal levels are
            // summed.
            if (levelKey[i] < 1000001)
            {
                totalStarNum += levelPassedDic[levelKey[i]];
            }
        }
        return totalStarNum;
    }

    /// <summary>
    /// 获得总星数
    /// </summary>
    public int GetTotalStarsNum()
    {
        int totalStarNum = 0;
        List<int> levelKey = new List<int>(levelPassedDic.Keys);
        for (int i = 0; i < levelKey.Count; i++)
        {
            totalStarNum += levelPassedDic[levelKey[i]];
        }
        return totalStarNum;
    }

    /// <summary>
    /// 接收玩家获得章节通关奖励
    /// </summary>
    public void RecvChapAwardReceive(int chapter)
    {
        // A repeated chapter only logs a warning; no event, sound or popup follows.
        if (m_chapAwardList.Contains(chapter))
            Debuger.LogWarning("The chapter's award has received before!!!!");
        else
        {
            m_chapAwardList.Add(chapter);
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.ChapterAward_Recieve);
            AudioManager.Instance.Play2DSound("Sound_130020");

            ChapAwardDesc chapAwardDes = DataManager.Instance.ChapAwardDesContainer.GetChapAwardData(chapter);
            if (chapAwardDes != null)
                RichPopManager.Instance.PopPrizeByAwardStrArray(chapAwardDes.m_award);
        }
    }

    /// <summary>
    /// 获得章节内总星数
    /// </summary>
    public int GetChapterStars(int chapter)
    {
        int chapterStar = 0;
        foreach (int id in levelPassedDic.Keys)
        {
            // Every cleared level, normal or elite, is looked up, and its stars count if its
            // chapter id matches.
            if (DataManager.Instance.LevelDescContainer.GetChapterId(id) == chapter)
            {
                chapterStar += levelPassedDic[id];
            }
        }
        return chapterStar;
    }

    /// <summary>
    /// 请求领取章节星级奖励
    /// </summary>
    /// <param name="chapter">章节id</param>
    /// <param name="boxNum">第几个箱子</param>
    public void RequestChapterStarAward(int chapter, int boxNum)
    {
        NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().GetChapterStarAward(chapter, boxNum);
    }

    /// <summary>
    /// 领取进度奖励成功回调。
    /// </summary>
    public void RefreshChapterStarsAward(DoubleIntData data)
    {
        // Find returns null for a chapter with no entry yet; a new entry is created already
        // holding this box, so the Contains check below skips adding it twice.
        PveData.starAwardData awardData = starAwardList.Find(obj => obj.chapId == data.key);
        if (awardData == null)
        {
            awardData = new PveData.starAwardData();
            awardData.chapId = data.key;
            awardData.starCnt.Add(data.value);
            starAwardList.Add(awardData);
        }
        if (!awardData.starCnt.Contains(data.value))
        {
            awardData.starCnt.Add(data.value);
        }

        ChapterDesc chapterDes = DataManager.Instance.ChapterDescContainer.GetChapterData(data.key);

        // data.value is a 1-based box number: box 2 needs at least two award strings and shows
        // m_award[1].
        if (chapterDes != null && chapterDes.m_award.Length >= data.value)
        {
            string awardStr = chapterDes.m_award[data.value - 1];
            RichPopManager.Instance.PopPrizeByAwardStr(awardStr);
        }
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.ChapterStarAward);
    }

    /// <summary>
    /// Only raises MainUITipsUpdate so the main UI can refresh its tips.
    /// </summary>
    void CheckChapterDirty()
    {
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.MainUITipsUpdate);
    }

    /// <summary>
    /// 取得离当前通关关卡最近的满星通关关卡
    /// </summary>
    public int GetNearestNromalFullStarLevel()
    {
        List<int> levelKey = new List<int>(levelPassedDic.Keys);
        for (int i = 0; i < levelKey.Count; i++)
        {
            // Removing shifts later keys down, so i is stepped back to avoid skipping the next
            // key.
            if (levelKey[i] > 1000000)
            {
                levelKey.Remove(levelKey[i]);
                i--;
            }
        }
        // Scans the remaining normal keys from the end of the dictionary's enumeration order and
        // returns the first with 3 stars, or 0 when none has 3.
        for (int i = levelKey.Count - 1; i >= 0; i--)
        {
            if (levelPassedDic[levelKey[i]] == 3)
                return levelKey[i];
        }

        return 0;
    }

    /// <summary>
    /// 精英本挑战次数
    /// </summary>
    /// <param name="eliteId"></param>
    public int GetEliteLevelFightNum(int eliteId)
    {
        int all = 0;
        // Elite levels never fought return 0.
        m_EliteNumDic.TryGetValue(eliteId, out all);
		return all;
    }

    public void ClearGuideLevelInfoView()
    {
        isShowLevelView = false;
    }

    public EChapterType chapterType = EChapterType.None;

    public void SetClickLevelId(int levelId)
    {
        m_ClickLevelId = levelId;
    }
}
