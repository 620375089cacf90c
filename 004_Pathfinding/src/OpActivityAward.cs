/*
 * Wraps one award entry of an activity, keeps its open state from its own start and end times, and
 * builds the claim-cost text for the UI. OpActivity drives it: CheckState while the activity is
 * Opening, SetState otherwise. Both raise OpActivityAwardUpdate when the state changes; CheckState
 * does so only when asked.
 */
using UnityEngine;
using netData;

public class OpActivityAward
{
    /// <summary>
    /// Id of the owning activity, as passed in by OpActivity.
    /// </summary>
    private int m_Oid;
    private OperateAwardData m_BaseData;

    private OP_STATE m_OpenState;//状态

    // Award states as the server sends them in OperateAwardData.state.
    public const int UN_FINISHED = 0;
    public const int FINISHED_UN_AWARD = 1;
    public const int FINISHED_GOT_AWARD = 2;

    public OpActivityAward(int oid, OperateAwardData baseData)
    {
        m_Oid = oid;
        m_BaseData = baseData;
    }

    public int Oid
    {
        get { return m_Oid; }
    }

    public OperateAwardData BaseData
    {
        get  { return m_BaseData; }
    }

    public OP_STATE OpenState
    {
        get { return m_OpenState; }
    }

    //检测当前活动的状态
    public void CheckState()
    {
        CheckState(false);
    }

    //检测当前活动的状态
    public void CheckState(bool notify)
    {
        long now = CommonHelper.ServerTimestamp;
        // endIsHide decides whether a finished award stays visible as End or becomes Close.
        if (now < m_BaseData.startTime)
            UpdateState(OP_STATE.PreOpen, notify);
        else if (now < m_BaseData.endTime)
            UpdateState(OP_STATE.Opening, notify);
        else if (!m_BaseData.endIsHide)
            UpdateState(OP_STATE.End, notify);
        else
            UpdateState(OP_STATE.Close, notify);
    }

    /// <summary>
    /// Once a hidden award has ended, the parent's state is ignored. This path always sends the
    /// event on a change.
    /// </summary>
    public void SetState(OP_STATE state)
    {
        long now = CommonHelper.ServerTimestamp;
        if (now >= m_BaseData.endTime && m_BaseData.endIsHide)//大于结束时间并且：活动子项的结束是否隐藏#是（0无效1有效）
        {
            UpdateState(OP_STATE.Close, true);
        }
        else
        {
            UpdateState(state, true);
        }  
    }

    private void UpdateState(OP_STATE state, bool notify)
    {
        if (m_OpenState != state)
        {
            m_OpenState = state;
            if (notify)
                LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.OpActivityAwardUpdate);
        }
    }

    public void SetFinishState(int state)
    {
        // Writes straight into the shared data object, which OpActivity.CheckDirty reads for the
        // red dot.
        m_BaseData.state = state;
    }

    /// <summary>
    /// Reads the index-th receive requirement. Coin and Gold show the same icon with different
    /// text; any other type or a missing entry hides the icon and returns an empty string. sprite
    /// must be non-null.
    /// </summary>
    public string GetReceiveCostStr(int index, UISprite sprite)
    {
        
        OP_REQ_TYPE type = OP_REQ_TYPE.None;
        string receiveCost = string.Empty;
        int value = 0;
        if (m_BaseData.receiveNeedList != null && m_BaseData.receiveNeedList.Count > index)
        {
            value = m_BaseData.receiveNeedList[index].value;
            type = (OP_REQ_TYPE)m_BaseData.receiveNeedList[index].reqType;
        }

        if (type == OP_REQ_TYPE.Coin)
        {
            sprite.spriteName = "icon_yuanbao";
            receiveCost = UIHelper.GetReplaceText("CostCoin", value);
        }
        else if(type == OP_REQ_TYPE.Gold)
        {
            sprite.spriteName = "icon_yuanbao";
            receiveCost = UIHelper.GetReplaceText("CostGold", value);
        }
        else
        {
            sprite.gameObject.SetActive(false);
        }
        sprite.MakePixelPerfect();
        return receiveCost;

    }
    
}
