/*
 * Holds the client's operating activities in two lists. The live list holds activities the server
 * pushes plus an optional local gift-code entry; a separate list holds login activities. Server
 * messages arrive through Init, AddOperate, DeleteOperate, OperateAwardSuc, OnFinishAwardCondition
 * and UpdateOperateCharData. Each looks the activity up by id, updates it, and raises a
 * LogicEventDispatcher event so views refresh. Award messages check the login list before the live
 * one. The manager's red dot is true when any live activity is dirty, recomputed after adds,
 * removes and award updates to live activities.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using netData;


public class OpActivityManager
{

    private bool m_IsDirty;//是否小红点
    private List<OpActivity> m_OpActivityList = new List<OpActivity>();//当前在线时系统推送的当前活动列表

    /// <summary>
    /// Set only by Init, in Time.time seconds, and used by ReqOpActivityList to throttle requests.
    /// </summary>
    private float m_LastReqOpActivityTime = 0;//上一次请求运营活动列表的时间
   
    public List<OpActivity> OpActivityList
    {
        get { return m_OpActivityList; }
    }

    public bool IsDirty
    {
        get { return m_IsDirty; }
    }


    private List<OpActivity> m_LoginOpActivityList = new List<OpActivity>();//服务器返回的当首充前登录的活动列表

    public List<OpActivity> LoginOpActivityList
    {
        get { return m_LoginOpActivityList; }
    }

    /// <summary>
    /// Sends a list request when the list is empty or more than 60 seconds have passed since the
    /// last Init, and returns whether it sent one. Example: with a non-empty list and Init at 100
    /// s, a call at 150 s returns false and one at 161 s returns true.
    /// </summary>
    public bool ReqOpActivityList()
    {
        if (m_OpActivityList.Count == 0 || Time.time - m_LastReqOpActivityTime > 60)
        {
            NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().SendReqOpActivityList();
            return true;
        }
        return false;
    }

    public void Init(OperatesData operatesData)
    {
        m_LastReqOpActivityTime = Time.time;
        // The default entry is added before the null check, so it stays even when no data arrives.
        // The early return then skips sorting, the red dot and the event.
        m_OpActivityList.Clear();
        //添加一个默认的活动状态
        AddDefaultOpActivity();
        if (operatesData == null)
            return;
      
        for (int i = 0; i < operatesData.list.Count; i++)
        {
            OpActivity activity = new OpActivity(operatesData.list[i]);
            m_OpActivityList.Add(activity);
        }

        SortActivity();

        CheckDirty();
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.OpActivityListUpdate);
    }

    public void InitLoginOpActivity(List<OperateData> list)
    {
        // A null list keeps the previous login activities; any other list rebuilds them from
        // scratch.
        if (list == null)
            return;
        m_LoginOpActivityList.Clear();
        for (int i = 0; i < list.Count; i++)
        {
            OpActivity activity = new OpActivity(list[i]);
            m_LoginOpActivityList.Add(activity);
        }
        if (m_LoginOpActivityList.Count > 1)
        {
            //之前两个确定顺序为1和0的运营活动，目前修改为按照0和1的顺序推送。
            //做出这个修改的原因是喜获至尊活动（1,0）需要上车的那一刻就开始倒计时。
            m_LoginOpActivityList.Sort(SortByOrder);
        }
    }

    //增加一个新的活动
    public void AddOperate(OperateData operateData)
    {
        if (operateData == null)
        {
            Debuger.LogError("Add OperateActivity but data is null");
            return;
        }
        // An activity with the same id is dropped and rebuilt from the new data, so its previous
        // award objects are replaced.
        for (int i = 0; i < m_OpActivityList.Count; i++)
        {
            if (m_OpActivityList[i].BaseData.id == operateData.id)
            {
                Debuger.LogWarning("OperateActivity id is already exist...");
                m_OpActivityList.RemoveAt(i);
                break;
            }
        }
        m_OpActivityList.Add(new OpActivity(operateData));

        SortActivity();
        CheckDirty();
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.OpActivityListUpdate);
    }

    //删除一个活动
    public void DeleteOperate(int operateId)
    {
        // Removes the first activity with that id. The update event is sent even when none
        // matched.
        for(int i = 0;i< m_OpActivityList.Count;i++)
        {
            if (m_OpActivityList[i].BaseData.id == operateId)
            {
                Debuger.LogWarning("OperateActivity id is already exist...");
                m_OpActivityList.RemoveAt(i);               
                break;
            }
        }
        
        CheckDirty();
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.OpActivityListUpdate);
    }

    public void OperateAwardSuc(OperateAwardSucData awardSucData)
    {
        bool isLoginActivity = false;
        // For a login activity only the reward popup and a LoginOpActivityGetSuc event happen; no
        // state is written.
        OpActivity pActivity = GetLoginActivity(awardSucData.oid);
        if(pActivity != null)
        {
            isLoginActivity = true;
        }
        else
        {
            pActivity = GetOpActivity(awardSucData.oid);
            if(pActivity == null)
            {
                Debuger.LogError("OperateActivity Error: it not exist pActivity by awardSucData oid");
                return;
            }
        }

        // Only the main award list is searched, so an id found only in AwardList2 shows no popup.
        OpActivityAward activityAward = pActivity.GetAwardData(awardSucData.aid);
        if(activityAward != null)
        {
            RichPopManager.Instance.PopPrizeByAwardData(activityAward.BaseData.awardList);
        }
        if (!isLoginActivity)
        {
            pActivity.SetAwardSucData(awardSucData);
            CheckDirty();
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.OpActivityAwardUpdate);
        }
        else
        {
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.LoginOpActivityGetSuc);
        }
    }

    //当领取完成时，往服务器发送的修改状态成功后做出该处，服务器的子item状态或领取状态之改变
    public void OnFinishAwardCondition(DoubleIntData data)
    {
        // key is the activity id and value the award id. State 1 marks the award finished but
        // unclaimed, which turns on the red dot. Unknown ids are ignored.
        bool isLoginActivity = false;
        OpActivity pActivity = GetLoginActivity(data.key);
        if(pActivity != null)
        {
            isLoginActivity = true;
        }
        else
        {
            pActivity = GetOpActivity(data.key);
        }

        if(pActivity != null)
        {
            if (isLoginActivity)
            {
                OpActivityAward activityAward = pActivity.GetAwardData(data.value);
                if(activityAward!=null)
                {
                    activityAward.SetFinishState(1);
                    LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.LoginOpActivityUpdate);
                }
            }
            else
            {
                pActivity.SetSubAwardItemState(data.value, 1);
                CheckDirty();
            }
        }
       
    }

    /// <summary>
    /// Replaces the player's progress data for a live activity. Login activities and unknown ids
    /// are ignored, and the red dot is not recomputed.
    /// </summary>
    public void UpdateOperateCharData(OperateDData opCharData)
    {
        OpActivity pActivity = GetOpActivity(opCharData.id);
        if (pActivity != null)
        {
            pActivity.BaseData.charData = opCharData.charData;
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.OpCharDataUpdate);
        }
    }

    public OpActivity GetOpActivity(int operateId)
    {
        for (int i = 0; i < m_OpActivityList.Count; i++)
        {
            if( m_OpActivityList[i].BaseData.id == operateId)
            {
                return m_OpActivityList[i];
            }
        }
        return null;
    }
    
    public OpActivityAward GetOperateAward(int operateId, int awardId)
    {
        OpActivity pActivity = GetOpActivity(operateId);
        if(pActivity != null)
        {
            return pActivity.GetAwardData(awardId);
        }
        return null;
    }

    /// <summary>
    /// Overrides the flag directly; the next CheckDirty recomputes it from the activities.
    /// </summary>
    public void SetDirty(bool dirty)
    {
        m_IsDirty = dirty;
    }

    private void CheckDirty()
    {
        m_IsDirty = false;
        for (int i = 0; i < m_OpActivityList.Count; i++)
        {
            if (m_OpActivityList[i].IsDirty)
            {
                m_IsDirty = true;
                break;
            }
        }
    }
    private void SortActivity()
    {
        if (m_OpActivityList.Count < 2)
            return;
        m_OpActivityList.Sort(SortByOrder);
    }

    /// <summary>
    /// Default entries go after all others, and the rest sort by ascending order. Example: orders 3
    /// and 1 put order 1 first, with the gift-code entry last.
    /// </summary>
    private int SortByOrder(OpActivity a, OpActivity b)
    {
        if (a.OpType == OP_TYPE.Default)
            return 1;
        if (b.OpType == OP_TYPE.Default)
            return -1;
        return a.BaseData.order.CompareTo(b.BaseData.order);
    }

    /// <summary>
    /// Writes into charData, which each OpActivity creates if it is missing.
    /// </summary>
    public void SetBindPlayer(int id, string name)
    {
        for (int i = 0; i < m_OpActivityList.Count; i++)
        {
            if (m_OpActivityList[i].BaseData.id == id)
            {
                m_OpActivityList[i].BaseData.charData.reqName = name;
                break;
            }
        }
    }
    private void AddDefaultOpActivity()
    {
        // The local gift-code entry exists only while IOSFunctionManager reports the gift-code
        // feature open.
        if (IOSFunctionManager.Instance.IsOpenGiftCode)
        {
            OperateData baseData = new OperateData();
            baseData.name = "OpGift";
            baseData.tabImg = "Op_TabGift";
            baseData.titleImg = "Op_TitleGift";
            OpActivity opActivity = new OpActivity(baseData);
            // The constructor's state check ran before the type was set. Setting Default and
            // checking again makes this entry Opening.
            opActivity.SetOpType(OP_TYPE.Default);
            opActivity.CheckState(false);
            m_OpActivityList.Add(opActivity);
        }
    }

    private OpActivity GetLoginActivity(int oid)
    {
        for (int i = 0; i < m_LoginOpActivityList.Count; i++)
        {
            if (m_LoginOpActivityList[i].BaseData.id == oid)
            {
                return m_LoginOpActivityList[i];
            }
        }
        return null;
    }

    public bool HasLoginOpActivity()
    {
        // True only when the OpActivity function is unlocked and at least one login activity
        // exists.
        return GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.OpActivity) && m_LoginOpActivityList.Count > 0;
    }

    public OpActivity GetLoginOpActivity(int index)
    {
        // An out-of-range index returns null instead of throwing.
        if (m_LoginOpActivityList.Count == 0 || index < 0 || index >= m_LoginOpActivityList.Count)
        {
            return null;
        }
        return m_LoginOpActivityList[index];
    }
}
