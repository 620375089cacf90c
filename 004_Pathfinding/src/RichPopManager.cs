/*
 * Queues rich popups (rewards, hero and player changes, titles, equipment results and others) and
 * shows them one at a time. Each Pop method checks its input and calls StartPopShow, which filters
 * by CheckCondition, appends a RichPopShowData, re-sorts the queue by numeric ShowType and calls
 * ShowNextEffect. ShowNextEffect takes the head, pauses the UI filter and routes it in
 * OnShowCurEffect to a view or manager; EndPopShow resumes the filter and moves on. Types valued
 * above 18 are held back while the guide is paused, and control is handed back to the guide.
 */
using netData;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One queued popup: its kind plus the raw arguments given to StartPopShow, in the order passed.
/// </summary>
public class RichPopShowData
{
    public RichPopShowType ShowType;
    public object[] ObjectDatas;
}

public class RichPopManager
{
    private static RichPopManager m_Instance = null;
    public static RichPopManager Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new RichPopManager();
            }
            return m_Instance;
        }
    }

    //当前显示
    private RichPopShowData m_CurPopShow;
    //是否显示中
    private bool m_IsShowing;
    //是否操作中(获得物品与奖池类的操作显示)
    private bool m_IsOperating;
    //所有数据
    private List<RichPopShowData> m_PopShowDataList = new List<RichPopShowData>();

    public bool IsOperating
    {
        get
        {
            return this.m_IsOperating;
        }
    }

    public RichPopShowType CurPopShowType
    {
        get
        {
            if (this.m_CurPopShow != null)
            {
                return this.m_CurPopShow.ShowType;
            }
            else
            {
                return RichPopShowType.None;
            }
        }
    }

    //================================================================================
    //预显示方法

    //显示新增武将
    public void PopAddHeroList(List<Hero> heroList)
    {
        // Null or empty lists are dropped so no empty popup is queued.
        if (heroList != null && heroList.Count > 0)
        {
            StartPopShow(RichPopShowType.HeroList_Add, heroList);
        }
    }

    //显示被动技能解锁
    public void PopHeroActiveList(List<int> idList)
    {
        if (idList != null && idList.Count > 0)
        {
            StartPopShow(RichPopShowType.HeroActiveView_Req, idList);
        }
    }

    //显示武将进阶
    public void PopHeroRankUp(Hero hero)
    {
        if (hero != null)
        {
            // Still subject to CheckCondition, which passes only ranks divisible by 3.
            StartPopShow(RichPopShowType.Hero_RankUp_Show, hero);
        }
    }

    //显示赤壁结果
    public void PopChiBiResult()
    {
        StartPopShow(RichPopShowType.ChiBi_Result);
    }

    //显示玩家升级
    public void PopPlayerLevelUp(int beforeLevel, int afterLevel)
    {
        // Queued with no check; the receiver gets the levels as before, then after.
        StartPopShow(RichPopShowType.Player_LevelUp_Show, beforeLevel, afterLevel);
    }

    //显示武将升级
    public void PopHeroLevelUp(Hero hero, int beforeLevel, int afterLevel)
    {
        if (hero != null)
        {
            StartPopShow(RichPopShowType.Hero_LevelUp_Show, hero, beforeLevel, afterLevel);
        }
    }

    //显示武将觉醒
    public void PopHeroAwaken(Hero hero, int beforeAwaken, int afterAwaken)
    {
        if (hero != null)
        {
            StartPopShow(RichPopShowType.Hero_Awaken_Show, hero, beforeAwaken, afterAwaken);
        }
    }

    //武将属性变更
    public void PopHeroAttrChange(Hero hero, float[] beforeAttr, float[] afterAttr)
    {
        if (hero != null)
        {
            StartPopShow(RichPopShowType.Hero_AttrChange_Show, hero, beforeAttr, afterAttr);
        }
    }

    //显示武将传承
    public void PopHeroInherit(Hero hero, int originRank, int curRank, int originLevel, int curLevel)
    {
        if (hero != null)
        {
            StartPopShow(RichPopShowType.Hero_Inherit_Show, hero, originRank, curRank, originLevel, curLevel);
        }
    }

    //显示装备属性变更
    public void PopEquipAttrChange(Equip equip, float[] beforeAttr, float[] afterAttr, float delayTime)
    {
        if (equip != null)
        {
            StartPopShow(RichPopShowType.Equip_AttrChange_Show, equip, beforeAttr, afterAttr, delayTime);
        }
    }

    //显示获取称号
    public void PopGetTitle(int titleId)
    {
        StartPopShow(RichPopShowType.Title_Get_Show, titleId);
    }

    //显示合成结果
    public void PopEquipCompound(long euqipUid, int returnCoin, bool result)
    {
        StartPopShow(RichPopShowType.Equip_Compound_Show, euqipUid, returnCoin, result);
    }

    //显示卖出结果
    public void PopEquipSave(long equipUid, int money, bool result)
    {
        StartPopShow(RichPopShowType.Equip_Save_Show, equipUid, money, result);
    }

    //================================================================================
    //以下显示获得物品统一为pop获得,show显示

    //显示获得list[奖池使用]
    public void PopPrizeByAwardStr(string awardStr)
    {
        // The string is read as three ints at positions 0, 1 and 2 for template id, type and
        // count; null or empty queues nothing.
        if (!string.IsNullOrEmpty(awardStr))
        {
            AwardData awardData = new AwardData();
            awardData.tempID = XmlHelper.GetIntValue(awardStr, 0);
            awardData.type = XmlHelper.GetIntValue(awardStr, 1);
            awardData.num = XmlHelper.GetIntValue(awardStr, 2);
            // Award_Get path; each PopPrizeShow variant builds the same data but queues
            // Award_Show.
            this.PopPrizeByAwardData(awardData);
        }
    }

    //显示获得list[直接获得]
    public void PopPrizeShowByAwardStr(string awardStr)
    {
        if (!string.IsNullOrEmpty(awardStr))
        {
            AwardData awardData = new AwardData();
            awardData.tempID = XmlHelper.GetIntValue(awardStr, 0);
            awardData.type = XmlHelper.GetIntValue(awardStr, 1);
            awardData.num = XmlHelper.GetIntValue(awardStr, 2);
            this.PopPrizeShowByAwardData(awardData);
        }
    }

    //显示获得list[奖池使用]
    public void PopPrizeByAwardStrArray(string[] awardStrArray)
    {
        if (awardStrArray != null && awardStrArray.Length > 0)
        {
            // Every string is parsed like the single form and all of them go into one popup, not
            // one per string.
            List<AwardData> awardDataList = new List<AwardData>();
            for (int i = 0; i < awardStrArray.Length; i++)
            {
                AwardData awardData = new AwardData();
                awardData.tempID = XmlHelper.GetIntValue(awardStrArray[i], 0);
                awardData.type = XmlHelper.GetIntValue(awardStrArray[i], 1);
                awardData.num = XmlHelper.GetIntValue(awardStrArray[i], 2);
                awardDataList.Add(awardData);
            }
            this.PopPrizeByAwardData(awardDataList);
        }
    }

    //显示获得list[直接获得]
    public void PopPrizeShowByAwardStrArray(string[] awardStrArray)
    {
        if (awardStrArray != null && awardStrArray.Length > 0)
        {
            List<AwardData> awardDataList = new List<AwardData>();
            for (int i = 0; i < awardStrArray.Length; i++)
            {
                AwardData awardData = new AwardData();
                awardData.tempID = XmlHelper.GetIntValue(awardStrArray[i], 0);
                awardData.type = XmlHelper.GetIntValue(awardStrArray[i], 1);
                awardData.num = XmlHelper.GetIntValue(awardStrArray[i], 2);
                awardDataList.Add(awardData);
            }
            this.PopPrizeShowByAwardData(awardDataList);
        }
    }

    //显示获得单个[奖池使用]
    public void PopPrizeByAwardData(int tempId, int type, int num)
    {
        AwardData awardData = new AwardData();
        awardData.tempID = tempId;
        awardData.type = type;
        awardData.num = num;
        this.PopPrizeByAwardData(awardData);
    }

    //显示获得单个[直接获得]
    public void PopPrizeShowByAwardData(int tempId, int type, int num)
    {
        AwardData awardData = new AwardData();
        awardData.tempID = tempId;
        awardData.type = type;
        awardData.num = num;
        this.PopPrizeShowByAwardData(awardData);
    }

    //显示获得单个[奖池使用]
    public void PopPrizeByAwardData(AwardData awardData)
    {
        if (awardData != null)
        {
            List<AwardData> awardDataList = new List<AwardData>();
            awardDataList.Add(awardData);
            // A single award is wrapped in a list so both award kinds always carry a list as their
            // first argument.
            StartPopShow(RichPopShowType.Award_Get, awardDataList);
        }
    }

    //显示获得单个[直接获得]
    public void PopPrizeShowByAwardData(AwardData awardData)
    {
        if (awardData != null)
        {
            List<AwardData> awardDataList = new List<AwardData>();
            awardDataList.Add(awardData);
            StartPopShow(RichPopShowType.Award_Show, awardDataList);
        }
    }

    //显示获得list[奖池使用]
    public void PopPrizeByAwardData(List<AwardData> awardDataList)
    {
        if (awardDataList != null && awardDataList.Count > 0)
        {
            StartPopShow(RichPopShowType.Award_Get, awardDataList);
        }
    }

    //显示获得list[直接获得]
    public void PopPrizeShowByAwardData(List<AwardData> awardDataList)
    {
        if (awardDataList != null && awardDataList.Count > 0)
        {
            StartPopShow(RichPopShowType.Award_Show, awardDataList);
        }
    }

    //显示VIP礼包
    public void PopVipGiftGet()
    {
        StartPopShow(RichPopShowType.Vip_Gift);
    }

    //================================================================================

    /// <summary>
    /// 开始实行弹出显示
    /// </summary>
    public void StartPopShow(RichPopShowType popShowType, params object[] args)
    {
        // Rejected popups are dropped, not kept for later.
        if (!CheckCondition(popShowType, args))
        {
            return;
        }

        Debuger.Log("RichPopManager: start pop show: " + popShowType);

        RichPopShowData data = new RichPopShowData();
        data.ShowType = popShowType;
        data.ObjectDatas = args;
        this.m_PopShowDataList.Add(data);
        // Sorting by ShowType value lets lower-valued kinds overtake earlier queued higher ones;
        // List.Sort is not stable, so entries of equal type may change relative order.
        this.Sort();

        // Does nothing while a popup is showing; the new entry waits for EndPopShow.
        this.ShowNextEffect();
    }

    /// <summary>
    /// 结束弹出显示
    /// </summary>
    public void EndPopShow(RichPopShowType popShowType)
    {
        // Matching the type keeps a closing view from ending a different popup that has become
        // current.
        if (this.m_CurPopShow != null && this.m_CurPopShow.ShowType == popShowType)
        {
            this.EndPopShow();
        }
    }

    /// <summary>
    /// The filter paused in ShowNextEffect is resumed first, even when nothing is current; only
    /// with a current popup is state reset and the queue advanced.
    /// </summary>
    public void EndPopShow()
    {
        // 停止遮罩
        UIHelper.ResumeFilter();
        if (this.m_CurPopShow != null)
        {
            Debuger.Log("EndPopShow: " + this.m_CurPopShow.ShowType);
            this.m_IsShowing = false;
            this.m_CurPopShow = null;
            this.ShowNextEffect();
        }
    }

    /// <summary>
    /// 跳过当前引导内容, 当前为弹出框内容: 区分是不包括引导内容
    /// </summary>
    public void EndGuidePopShow()
    {
        // Acts only on the held-back case from ShowNextEffect, where m_IsOperating is false and
        // the entry is still at the head; clearing m_IsShowing lets ShowNextEffect try that same
        // head again.
        if (this.m_CurPopShow != null && !this.m_IsOperating)
        {
            this.m_IsShowing = false;
            this.ShowNextEffect();
        }
    }

    /// <summary>
    /// 是否弹窗显示
    /// </summary>
    public bool IsPopShow(FUNCTION_ID functionId)
    {
        if (this.m_CurPopShow == null)
        {
            return false;
        }

        // Only Function_Open carries a function id, as its first argument.
        if (this.m_CurPopShow.ShowType == RichPopShowType.Function_Open
            && this.m_CurPopShow.ObjectDatas != null
            && this.m_CurPopShow.ObjectDatas.Length > 0)
        {
            return (FUNCTION_ID)this.m_CurPopShow.ObjectDatas[0] == functionId;
        }

        return false;
    }

    /// <summary>
    /// 显示下一积累效果
    /// </summary>
    private void ShowNextEffect()
    {
        // Keeps a single popup active; EndPopShow, EndGuidePopShow and Clear reset this flag.
        if (this.m_IsShowing)
        {
            return;
        }

        // Empty queue: state is reset and a paused guide is told to continue.
        if (this.m_PopShowDataList.Count == 0)
        {
            this.m_CurPopShow = null;
            this.m_IsOperating = false;
            this.ContinueGuide();
            return;
        }

        this.m_IsShowing = true;
        this.m_CurPopShow = m_PopShowDataList[0];

        //检测是否需要弹出
        if ((int)this.m_CurPopShow.ShowType > 18
            && GamePlayer.Instance.GetGuideManager().IsGuidePausing())
        {
            // For a ShowType above 18 while the guide is paused, the entry stays queued and
            // m_IsShowing stays true, so new popups also wait. For example, a value of 20 is held
            // back while a value of 5 shows.
            this.m_IsOperating = false;
            //停止弹出, 继续指引
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "ContinueGuide");
            return;
        }

        // From here the entry is committed: removed from the queue with the filter paused until
        // EndPopShow.
        this.m_IsOperating = true;
        this.m_PopShowDataList.RemoveAt(0);

        //遮罩
        UIHelper.PauseFilter();

        this.OnShowCurEffect();
    }

    /// <summary>
    /// 开始显示
    /// </summary>
    private void OnShowCurEffect()
    {
        // Both award kinds reach PrizePopView with the whole data, whose ShowType tells them
        // apart; any kind not listed below goes to RichPopView.
        if (this.m_CurPopShow.ShowType == RichPopShowType.Award_Get)
        {
            LogicEventDispatcher.Instance.SendLogicEventForce<PrizePopView>(LogicEventType.PrizePop_View, this.m_CurPopShow);
        }
        else if (this.m_CurPopShow.ShowType == RichPopShowType.Award_Show)
        {
            LogicEventDispatcher.Instance.SendLogicEventForce<PrizePopView>(LogicEventType.PrizePop_View, this.m_CurPopShow);
        }
        else if (this.m_CurPopShow.ShowType == RichPopShowType.FuBenKicked)
        {
            UIHelper.ShowFubenPopView(FuBenPopType.FuBenKicked);
        }
        else if (this.m_CurPopShow.ShowType == RichPopShowType.FuBenInvited)
        {
            UIHelper.ShowFubenPopView(FuBenPopType.FuBenInvited);
        }
        else if (this.m_CurPopShow.ShowType == RichPopShowType.Function_Open)
        {
            // Sends an update event without the popup data.
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.OpeningFunctionUpdate);
        }
        else if (this.m_CurPopShow.ShowType == RichPopShowType.ChiBi_Result)
        {
            GamePlayer.Instance.GetChiBiManager().ShowChiBiResult();
        }
        else if (this.m_CurPopShow.ShowType == RichPopShowType.Vip_Gift)
        {
            GUIManager.Instance.ShowView<VipGiftView>();
        }
        else
        {
            //逻辑通知
            LogicEventDispatcher.Instance.SendLogicEventForce<RichPopView>(LogicEventType.RichPopShow, this.m_CurPopShow);
        }
    }

    /// <summary>
    /// 排序
    /// </summary>
    private void Sort()
    {
        if (this.m_PopShowDataList.Count == 0)
        {
            return;
        }
        // Ascending by the enum's int value.
        this.m_PopShowDataList.Sort(this.SortByPopType);
    }

    private int SortByPopType(RichPopShowData a, RichPopShowData b)
    {
        return ((int)a.ShowType).CompareTo((int)b.ShowType);
    }

    private bool CheckCondition(RichPopShowType richPopShowType, object[] args)
    {
        // Only HeroList_Add and Hero_RankUp_Show can be rejected; every other type passes.
        bool result = false;
        switch (richPopShowType)
        {
            case RichPopShowType.HeroList_Add:
                {
                    //限止抽卡界面不弹
                    if (!GUIManager.Instance.IsViewEnabled<RaffleView>())
                    {
                        result = true;
                    }
                }
                break;
            case RichPopShowType.Hero_RankUp_Show:
                {
                    // Rank 3, 6 or 9 passes; rank 4 or 7 is dropped, as is a first argument that
                    // is not a Hero.
                    Hero hero = args[0] as Hero;
                    if (hero != null && hero.Rank % 3 == 0)
                    {
                        result = true;
                    }
                }
                break;
            default:
                {
                    result = true;
                }
                break;
        }
        return result;
    }

    private bool IsExistRichPop(RichPopShowType richPopShowType)
    {
        for (int i = 0; i < this.m_PopShowDataList.Count; i++)
        {
            if (this.m_PopShowDataList[i].ShowType == richPopShowType)
            {
                return true;
            }
        }
        return false;
    }

    private void ContinueGuide()
    {
        if (GamePlayer.Instance.GetGuideManager().IsGuidePausing())
        {
            //停止弹出, 继续指引
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "ContinueGuide");
        }
    }

    /// <summary>
    /// Empties queue and current popup without resuming the filter, continuing the guide or
    /// changing m_IsOperating.
    /// </summary>
    public void Clear()
    {
        this.m_PopShowDataList.Clear();
        this.m_CurPopShow = null;
        this.m_IsShowing = false;
    }
}
