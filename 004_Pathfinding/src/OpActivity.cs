/*
 * Wraps one operating activity sent by the server as OperateData. It builds OpActivityAward
 * objects over the activity's award entries, and works out the activity's display state and
 * red-dot flag from server time. CheckState picks the state from a one-off schedule or a monthly,
 * weekly or daily one. While the activity is Opening, each award checks its own time window;
 * otherwise each award is handed the activity's state. SetAwardSucData and SetSubAwardItemState
 * write claim results into the award data objects shared with the awards, then rerun CheckDirty.
 * State and red-dot changes are announced through LogicEventDispatcher events.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using netData;

public class OpActivity
{
    /// <summary>
    /// Server data for this activity. Its awardList entries are the same objects each
    /// OpActivityAward wraps, so a state written through either side is seen by both.
    /// </summary>
    private OperateData m_BaseData;
    private OP_STATE m_State; //状态
    private List<OpActivityAward> m_AwardList = new List<OpActivityAward>();
    private List<OpActivityAward> m_AwardList2 = new List<OpActivityAward>();//邀请GM码号红包独立

    private long m_LeftOpenTime;//开启剩余时间
    private long m_LeftEndTime;//结束剩余时间
    private long m_LeftCloseTime;//关闭剩余时间
    private bool m_IsDirty;//是否小红点
    /// <summary>
    /// Taken from the first entry of reqTypeList in the constructor. It stays at its default when
    /// that list is null or empty.
    /// </summary>
    private OP_CONDITION_TYPE m_MainConditionType;
    /// <summary>
    /// Set only through SetOpType, after construction. OP_TYPE.Default makes CheckState skip every
    /// time check.
    /// </summary>
    private OP_TYPE m_OpType;

    public OpActivity(OperateData baseData)
    {
        m_BaseData = baseData;
        // Guarantees charData is non-null, so later writers such as
        // OpActivityManager.SetBindPlayer can set fields on it.
        if (m_BaseData.charData == null)
            m_BaseData.charData = new OperateCharData();

        // Award objects are built only for awardType 1. For any other type both award lists stay
        // empty, so award lookups return null and CheckDirty finds nothing to flag.
        if(m_BaseData.awardType == 1)
        {
            for(int i = 0;i<m_BaseData.awardList.Count;i++)//创建奖励数据
            {
                OpActivityAward award = new OpActivityAward(m_BaseData.id, m_BaseData.awardList[i]);
                m_AwardList.Add(award);
            }
            for (int i = 0; i < m_BaseData.invitedAwardList.Count; i++)//创建邀请GM码号红包独立奖励数据
            {
                OpActivityAward award = new OpActivityAward(m_BaseData.id, m_BaseData.invitedAwardList[i]);
                m_AwardList2.Add(award);
            }
        }   
        else if(m_BaseData.awardType == 2)
        {
            Debuger.Log("TODO. OpActivity: Attribute");
        }

        if(m_BaseData.reqTypeList !=null && m_BaseData.reqTypeList.Count > 0)
        {
           m_MainConditionType = (OP_CONDITION_TYPE)m_BaseData.reqTypeList[0];
        }

        // The initial state is computed without sending an event. CheckDirty can still send
        // OpActivityTipsUpdate if an award already arrives in state 1.
        CheckState(false);
        CheckDirty();
    }

    public OperateData BaseData
    {
        get { return m_BaseData; }
    }

    public List<OpActivityAward> AwardList
    {
        get { return m_AwardList; }
    }

    public List<OpActivityAward> AwardList2
    {
        get { return m_AwardList2; }
    }

    public OP_STATE State
    {
        get { return m_State; }
    }

    public long LeftOpenTime
    {
        get { return m_LeftOpenTime; }
    }

    public long LeftEndTime
    {
        get { return m_LeftEndTime; }
    }

    public long LeftCloseTime
    {
        get { return m_LeftCloseTime; }
    }

    public bool IsDirty
    {
        get { return m_IsDirty; }
    }

    public OP_CONDITION_TYPE MainConditionType
    {
        get { return m_MainConditionType; }
    }

    public OP_TYPE OpType
    {
        get { return m_OpType; }
    }

    /// <summary>
    /// Linear search of the main award list by award id, returning null when no award matches.
    /// Awards in AwardList2 are found only through GetAwardData2.
    /// </summary>
    public OpActivityAward GetAwardData(int awardId)
    {
        for(int i = 0;i < m_AwardList.Count;i++)
        {
            if (m_AwardList[i].BaseData.id == awardId)
                return m_AwardList[i];
        }
        return null;
    }

    public OpActivityAward GetAwardData2(int awardId)
    {
        for (int i = 0; i < m_AwardList2.Count; i++)
        {
            if (m_AwardList2[i].BaseData.id == awardId)
                return m_AwardList2[i];
        }
        return null;
    }

    /// <summary>
    /// Applies a claim result to the matching entry in awardList. Entries in state 2 (claimed) are
    /// counted in the same pass, after the update, so the entry just changed is included in the
    /// count.
    /// </summary>
    public void SetAwardSucData(OperateAwardSucData awardSucData)
    {
        int index = 0;
        for(int i = 0;i < m_BaseData.awardList.Count;i++)
        {
            if(m_BaseData.awardList[i].id == awardSucData.aid)
            {
                m_BaseData.awardList[i].hasIdreceiveTimes = awardSucData.hasIdreceiveTimes;
                m_BaseData.awardList[i].serverTimes = awardSucData.serverTimes;
                m_BaseData.awardList[i].state = awardSucData.state;
            }
            if(m_BaseData.awardList[i].state == 2)
                ++index;
        }

        // awardSelectNum caps how many awards can be claimed, and with 0 the check is skipped.
        // Example: a cap of 2 with three awards; the second claim makes index 2, so all three are
        // marked 2.
        if(m_BaseData.awardSelectNum <= index && m_BaseData.awardSelectNum != 0)
        {
            FinishAllAwardData();
        }
        // Runs after the state writes so the red dot no longer counts awards that just left state
        // 1.
        CheckDirty();
    }

    //完成所有的可领取数据
    public void FinishAllAwardData()
    {
        // Only awardList is touched; awardList2 entries keep their states.
        for(int i = 0; i < m_BaseData.awardList.Count;i++)
        {
            m_BaseData.awardList[i].state = 2;
        }
    }

    //检测当前活动的状态
    public void CheckState(bool notify)
    {
        // A Default activity, such as the one AddDefaultOpActivity builds, is always Opening. The
        // early return also skips pushing state down to its awards.
        if(m_OpType == OP_TYPE.Default)
        {
            UpdateState(OP_STATE.Opening, notify);
            return;
        }
        long now = CommonHelper.ServerTimestamp;
        // Before noticeTime the activity is NONE, and at or after delayTime it is Close. Only
        // times in between reach the schedule checks.
        if (now < m_BaseData.noticeTime)//预告时间没到
            UpdateState(OP_STATE.NONE, notify);
        else if(now >= m_BaseData.delayTime)//大于延迟隐藏时间关闭
            UpdateState(OP_STATE.Close, notify);
        else
        {
            //首先检测活动状态
            OP_TIME_TYPE operateType = (OP_TIME_TYPE)m_BaseData.operateType;
            // delayTime is already excluded, so these three branches cover every remaining time.
            // Example: start 1000, end 2000, delay 3000 and now 2500 give End with m_LeftCloseTime
            // 500.
            if(operateType == OP_TIME_TYPE.Unique)
            {
                if(now < m_BaseData.startTime)
                {
                    UpdateState(OP_STATE.PreOpen,notify);
                    // Only the countdown for the chosen state is refreshed; the other two keep
                    // whatever value they last had.
                    m_LeftOpenTime = m_BaseData.startTime - now;
                }              
                else if(now < m_BaseData.endTime)
                {
                    UpdateState(OP_STATE.Opening,notify);
                    m_LeftEndTime = m_BaseData.endTime - now;
                }
                else if(now < m_BaseData.delayTime)
                {
                    UpdateState(OP_STATE.End, notify);
                    m_LeftCloseTime = m_BaseData.delayTime - now;
                }
            }
            else//周、月、日期的检测
            {
                CheckCycleTime(notify);
            }
        }
        // When Opening, each award applies its own start and end window. Any other state is pushed
        // down, where an ended award with endIsHide still becomes Close.
        if(m_State == OP_STATE.Opening)
        {
            for(int i = 0;i<m_AwardList.Count;i++)
            {
                m_AwardList[i].CheckState(notify);
            }
            for (int i = 0; i < m_AwardList2.Count; i++)
            {
                m_AwardList2[i].CheckState(notify);
            }
        }else
        {
            for (int i = 0; i < m_AwardList.Count; i++)
            {
                m_AwardList[i].SetState(m_State);
            }
            for (int i = 0; i < m_AwardList2.Count; i++)
            {
                m_AwardList2[i].SetState(m_State);
            }
        }
    }

    
    /// <summary>
    /// Month matches the day of the month, and Week matches DayOfWeek as an int (Sunday 0 to
    /// Saturday 6), against cycleList. On a matching day, or on every day for Day, the daily slots
    /// decide. Any other operateType leaves the state unchanged.
    /// </summary>
    private void CheckCycleTime(bool notify)
    {
        DateTime now = CommonHelper.Time2Date(CommonHelper.ServerTimestamp);
        OP_TIME_TYPE operateType = (OP_TIME_TYPE)m_BaseData.operateType;
        if(operateType == OP_TIME_TYPE.Month)
        {
            if(m_BaseData.cycleList.Contains(now.Day))
            {
                CheckDayTimeSpan(notify);
            }
            else
            {
                UpdateState(OP_STATE.NONE, notify);
            }
        }else if(operateType == OP_TIME_TYPE.Week)
        {
            if(m_BaseData.cycleList.Contains((int)now.DayOfWeek))
            {
                CheckDayTimeSpan(notify);
            }
            else
            {
                UpdateState(OP_STATE.NONE, notify);
            }
        }
        else if(operateType == OP_TIME_TYPE.Day)
        {
            CheckDayTimeSpan(notify);
        }
    }

    /// <summary>
    /// Walks the dayList slots, whose times are seconds since the start of the day. It stops at the
    /// first slot that is upcoming (PreOpen), running (Opening), or ended without hiding (End). A
    /// slot not yet announced sets NONE, and an ended hidden slot sets Close, and in both cases the
    /// loop goes on, so if nothing breaks the last slot decides. Example: now 36000, notice 28800,
    /// start 32400, end 43200 gives Opening with m_LeftEndTime 7200.
    /// </summary>
    private void CheckDayTimeSpan(bool notify)
    {
        int curDaySecond = CommonHelper.GetDayTotalSecond(CommonHelper.ServerTimestamp);
        if(m_BaseData.dayList != null && m_BaseData.dayList.Count > 0)
        {
            OP_STATE newState = OP_STATE.NONE;
            for(int i = 0;i<m_BaseData.dayList.Count;i++)
            {
                OperateTimeCycleData item = m_BaseData.dayList[i];
                if(curDaySecond < item.noticeTime)
                {
                    newState = OP_STATE.NONE;
                    continue;
                }
                if(curDaySecond < item.startTime)
                {
                    newState = OP_STATE.PreOpen;
                    m_LeftOpenTime = item.startTime - curDaySecond;
                    break;
                }
                if(curDaySecond < item.endTime)
                {
                    newState = OP_STATE.Opening;
                    m_LeftEndTime = item.endTime - curDaySecond;
                    break;
                }

                if(!item.endIsHide)
                {
                    newState = OP_STATE.End;
                    // Unlike the other two countdowns, this one comes from the activity's
                    // delayTime and the full server timestamp, not from seconds of the day.
                    m_LeftCloseTime = m_BaseData.delayTime - CommonHelper.ServerTimestamp;
                    break;
                }
                else
                {
                    newState = OP_STATE.Close;
                }
            }

            UpdateState(newState,notify);
        }
        else
        {
            // With no daily slots, a matching day still leaves the activity NONE.
            UpdateState(OP_STATE.NONE, notify);
        }
    }

    /// <summary>
    /// Stores the state. Only when it actually changes and notify is set does it ask listeners to
    /// refresh the activity list.
    /// </summary>
    private void UpdateState(OP_STATE state, bool notify)
    {
        if(m_State != state)
        {
            m_State = state;
            if(notify)
                LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.OpActivityListUpdate);
        }
    }

    /// <summary>
    /// index selects both the requirement type in reqTypeList and the value in award.reqValueList.
    /// reqValueList must have an entry at index, while a missing type falls back to None. Level
    /// with a reqList entry uses the two-value text; every other case goes to the overload with the
    /// same value.
    /// </summary>
    public string GetConditionDesc(int index, OperateAwardData award, OperateCharData data)
    {
        OP_CONDITION_TYPE type = OP_CONDITION_TYPE.None;
        int value = award.reqValueList[index];

        if ( m_BaseData.reqTypeList!= null && m_BaseData.reqTypeList.Count > index)
        {
            type = (OP_CONDITION_TYPE)m_BaseData.reqTypeList[index];
        }

        if (type == OP_CONDITION_TYPE.Level )
        {
            if (award.reqList != null && award.reqList.Count > 0)
            {
                return UIHelper.GetReplaceText("OpReqPlayerLevel2", value, award.reqList[0].value);
            }
            else
            {
                return UIHelper.GetReplaceText("OpReqPlayerLevel", value);
            }
        }
        else
        {
            return GetConditionDesc(index, award.reqValueList[index], data);
        }
        
    }

    /// <summary>
    /// Maps the requirement type to a localized template filled with value. Vip passes no value,
    /// and a None or unlisted type returns an empty string. Count-based types (dungeons,
    /// activeness, PvP) append progress from data.cnt, so data must be non-null for them.
    /// </summary>
    public string GetConditionDesc(int index, int value, OperateCharData data)
    {
        OP_CONDITION_TYPE type = OP_CONDITION_TYPE.None;

        if (m_BaseData.reqTypeList != null && m_BaseData.reqTypeList.Count > index)
        {
            type = (OP_CONDITION_TYPE)m_BaseData.reqTypeList[index];
        }

        if (type == OP_CONDITION_TYPE.Recharge)
            return UIHelper.GetReplaceText("OpReqRechargeTotal", value);
        if (type == OP_CONDITION_TYPE.Consume)
            return UIHelper.GetReplaceText("OpReqConsumeTotal", value);
        if (type == OP_CONDITION_TYPE.Vip)
            return UIHelper.GetReplaceText("OpReqVipTotal");
        if (type == OP_CONDITION_TYPE.Level)
            return UIHelper.GetReplaceText("OpReqPlayerLevel", value);
        if (type == OP_CONDITION_TYPE.OnlineTime)
            return UIHelper.GetReplaceText("OpReqOnlineTime", value);
        if (type == OP_CONDITION_TYPE.TotalLogin)
            return UIHelper.GetReplaceText("OpReqTotalLogin", value);
        if (type == OP_CONDITION_TYPE.HeroNum)
            return UIHelper.GetReplaceText("OpReqPlayerHeroNum", value);

        if (type == OP_CONDITION_TYPE.Trial)//试炼之地
        {
           
            string name = UIHelper.GetReplaceText("FuBenActivities1");
            string text = UIHelper.GetReplaceText("JoinFuBen", name, value);
            // The progress suffix uses bracketed color tags closed by [-], green when the count
            // meets the target and red otherwise. Example: cnt 3 with value 5 gives
            // [ff0000](3/5)[-].
            if (data.cnt >= value)
            {
                text += string.Format("[00ff00]({0}/{1})[-]", data.cnt, value);
            }
            else
            {
                text += string.Format("[ff0000]({0}/{1})[-]", data.cnt, value);
            }
            return text;
        }

        if (type == OP_CONDITION_TYPE.DongZhuo)//天下第一
        {
            string name = UIHelper.GetReplaceText("FuBenActivities2");
            string text = UIHelper.GetReplaceText("JoinFuBen", name, value);
            if (data.cnt >= value)
            {
                text += string.Format("[00ff00]({0}/{1})[-]", data.cnt, value);
            }
            else
            {
                text += string.Format("[ff0000]({0}/{1})[-]", data.cnt, value);
            }
            return text;
        }

        if (type == OP_CONDITION_TYPE.HeroAlliance)//奴役三国
        {
            string name = UIHelper.GetReplaceText("FuBenActivities3");
            string text = UIHelper.GetReplaceText("JoinFuBen", name, value);
            if (data.cnt >= value)
            {
                text += string.Format("[00ff00]({0}/{1})[-]", data.cnt, value);
            }
            else
            {
                text += string.Format("[ff0000]({0}/{1})[-]", data.cnt, value);
            }
            return text;
        }

        if (type == OP_CONDITION_TYPE.BraveHero)//天下无双
        {
            string name = UIHelper.GetReplaceText("FuBenActivities4");
            string text = UIHelper.GetReplaceText("JoinFuBen", name, value);
            if (data.cnt >= value)
            {
                text += string.Format("[00ff00]({0}/{1})[-]", data.cnt, value);
            }
            else
            {
                text += string.Format("[ff0000]({0}/{1})[-]", data.cnt, value);
            }
            return text;
        }

        if (type == OP_CONDITION_TYPE.PveNeed)//讨伐依盟
        {
            string name = UIHelper.GetReplaceText("FuBenActivities5");
            string text = UIHelper.GetReplaceText("JoinFuBen", name, value);
            if (data.cnt >= value)
            {
                text += string.Format("[00ff00]({0}/{1})[-]", data.cnt, value);
            }
            else
            {
                text += string.Format("[ff0000]({0}/{1})[-]", data.cnt, value);
            }
            return text;
        }

        if (type == OP_CONDITION_TYPE.PveJingYingNeed)//精英讨伐依盟
        {
            string name = UIHelper.GetReplaceText("FuBenActivities6");
            string text = UIHelper.GetReplaceText("JoinFuBen", name, value);
            if (data.cnt >= value)
            {
                text += string.Format("[00ff00]({0}/{1})[-]", data.cnt, value);
            }
            else
            {
                text += string.Format("[ff0000]({0}/{1})[-]", data.cnt, value);
            }
            return text;
        }

        if (type == OP_CONDITION_TYPE.HanshiBaoku)//汉室宝库
        {
            string name = UIHelper.GetReplaceText("FuBenActivities7");
            string text = UIHelper.GetReplaceText("JoinFuBen", name, value);
            if (data.cnt >= value)
            {
                text += string.Format("[00ff00]({0}/{1})[-]", data.cnt, value);
            }
            else
            {
                text += string.Format("[ff0000]({0}/{1})[-]", data.cnt, value);
            }
            return text;
        }

        if (type == OP_CONDITION_TYPE.TotalActiveness)
        {
            string text = UIHelper.GetReplaceText("AllActive", value);
            if (data.cnt >= value)
            {
                text += string.Format("[00ff00]({0}/{1})[-]", data.cnt, value);
            }
            else
            {
                text += string.Format("[ff0000]({0}/{1})[-]", data.cnt, value);
            }
            return text;
        }

        if (type == OP_CONDITION_TYPE.CurrentActiveness)
        {
            string text = UIHelper.GetReplaceText("DayActive", value);
            if (data.cnt >= value)
            {
                text += string.Format("[00ff00]({0}/{1})[-]", data.cnt, value);
            }
            else
            {
                text += string.Format("[ff0000]({0}/{1})[-]", data.cnt, value);
            }
            return text;
        }

        if (type == OP_CONDITION_TYPE.Pvp)
        {
            string text = UIHelper.GetReplaceText("JoinPvp", value);
            if (data.cnt >= value)
            {
                text += string.Format("[00ff00]({0}/{1})[-]", data.cnt, value);
            }
            else
            {
                text += string.Format("[ff0000]({0}/{1})[-]", data.cnt, value);
            }
            return text;

        }

        if (type == OP_CONDITION_TYPE.PvpWining)
        {
            string text = UIHelper.GetReplaceText("PvpWin", value);
            if (data.cnt >= value)
            {
                text += string.Format("[00ff00]({0}/{1})[-]", data.cnt, value);
            }
            else
            {
                text += string.Format("[ff0000]({0}/{1})[-]", data.cnt, value);
            }
            return text;
        }
       

        return string.Empty;
    }

    /// <summary>
    /// Same type lookup as the description methods. Returns None when the list is null or the index
    /// is past its end.
    /// </summary>
    public OP_CONDITION_TYPE GetConditionType(int index)
    {
        OP_CONDITION_TYPE type = OP_CONDITION_TYPE.None;

        if (m_BaseData.reqTypeList != null && m_BaseData.reqTypeList.Count > index)
        {
            type = (OP_CONDITION_TYPE)m_BaseData.reqTypeList[index];
        }
        return type;
    }

    /// <summary>
    /// Sets the finish state of an award from the main list only, then tells award views to
    /// refresh. The red dot is recomputed even when no award matched.
    /// </summary>
    public void SetSubAwardItemState(int subId,int state)
    {
        OpActivityAward award = GetAwardData(subId);
        if(award!=null)
        {
            award.SetFinishState(state);
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.OpActivityAwardUpdate);
        }
        CheckDirty();
    }

    /// <summary>
    /// The red dot is on when any award in either list is in state 1 (finished, not yet claimed).
    /// The tips event carries this activity and fires only when the flag changes.
    /// </summary>
    private void CheckDirty()
    {
        bool dirty = false;
        for (int i = 0; i < m_AwardList.Count; i++)
        {
            if (m_AwardList[i].BaseData.state == 1)
            {
                dirty = true;
                break;
            }

        }

        for (int i = 0; i < m_AwardList2.Count; i++)
        {
            if (m_AwardList2[i].BaseData.state == 1)
            {
                dirty = true;
                break;
            }

        }

        if (m_IsDirty != dirty)
        {
            m_IsDirty = dirty;
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.OpActivityTipsUpdate, this);
        }
    }

    /// <summary>
    /// Takes effect only at the next CheckState, so the caller runs CheckState again after setting
    /// the type, as AddDefaultOpActivity does.
    /// </summary>
    public void SetOpType(OP_TYPE opType)
    {
        m_OpType = opType;
    }
}
