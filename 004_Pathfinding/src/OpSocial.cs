/*
 * Drives a one-award social activity panel (share, invite or store comment). Init finds the
 * widgets and wires the single button to OnClickBtnGet. OnClickBtnGet branches on the activity's
 * MainConditionType and on the award's state (0, 1 or 2) to show a pop view, guide to the store
 * comment, or send a claim request. RefreshView, which Show also calls, reads AwardList[0] into
 * m_Award, sets the button and its three captions from that state, and then rebuilds the reward
 * icon row. UpdateTicks rewrites the countdown text on each call.
 */
using netData;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 社交分享 活动
/// </summary>
public class OpSocial : OpActivityTemplate
{
    /// <summary>
    /// Countdown label, rewritten on every UpdateTicks call.
    /// </summary>
    private UILabel m_LabTime;
    private UIButton m_BtnGet;
    private UIGrid m_GridItem;
    private GameObject m_ItemObjTemp;

    /// <summary>
    /// First entry of m_OpActivity.AwardList, set by UpdateAwardsShow. It stays null until a
    /// refresh finds a non-empty list, and the click handlers read its state, Oid and id.
    /// </summary>
    private OpActivityAward m_Award;

    /// <summary>
    /// Alternative captions inside the button, switched on and off by UpdateAwardsShow according to
    /// the award state.
    /// </summary>
    private GameObject m_LblGet;
    private GameObject m_LblGo;
    private GameObject m_LblGot;

    /// <summary>
    /// Icon pool cloned from m_ItemObjTemp. It only grows, and surplus entries are hidden rather
    /// than destroyed.
    /// </summary>
    private List<ItemIcon> m_ItemAwardList = new List<ItemIcon>();
    public OpSocial(GameObject tempObj, OpActivityView view, int tempId)
        : base(tempObj, view, tempId)
    {

    }

    /// <summary>
    /// The click handler is registered once here. The button's behaviour therefore depends only on
    /// the condition type and award state read at click time.
    /// </summary>
    protected override void Init()
    {
        base.Init();
        m_LabTime = UIHelper.GetChild<UILabel>(m_Obj, "LabelTime");
        m_GridItem = UIHelper.GetChild<UIGrid>(m_Obj, "AwardView/Award/ItemGrid");
        m_BtnGet = UIHelper.GetChild<UIButton>(m_Obj, "AwardView/Award/BtnGet");
        m_LblGet = UIHelper.GetChild(m_BtnGet.gameObject, "lblGet");
        m_LblGo = UIHelper.GetChild(m_BtnGet.gameObject, "lblGo");
        m_LblGot = UIHelper.GetChild(m_BtnGet.gameObject, "lblGot");
        m_ItemObjTemp = UIHelper.GetChild(this.m_Obj, "AwardView/Award/ItemGrid/iconPre");

        EventDelegate.Add(m_BtnGet.onClick, OnClickBtnGet);
    }

    /// <summary>
    /// Picks the countdown that matches the phase: time until opening in PreOpen, until the end
    /// while Opening, and until close after End. Any other state leaves the text unchanged.
    /// </summary>
    public override void UpdateTicks()
    {
        base.UpdateTicks();
        if (m_OpActivity.State == OP_STATE.PreOpen)
        {
            m_LabTime.text = UIHelper.GetReplaceText("OpStartLeftTime", CommonHelper.GetTimeSpan(m_OpActivity.LeftOpenTime));
        }
        else if (m_OpActivity.State == OP_STATE.Opening)
        {
            m_LabTime.text = UIHelper.GetReplaceText("OpEndLeftTime", CommonHelper.GetTimeSpan(m_OpActivity.LeftEndTime));
        }
        else if (m_OpActivity.State == OP_STATE.End)
        {
            m_LabTime.text = UIHelper.GetReplaceText("OpCloseLeftTime", CommonHelper.GetTimeSpan(m_OpActivity.LeftCloseTime));
        }
        // The counter goes up by one on every UpdateTicks call, so it advances at the rate this
        // view is ticked.
        if (m_OpActivity.MainConditionType == OP_CONDITION_TYPE.OnlineTime)
        {
            //客户端在线时间自助处理
            m_OpActivity.BaseData.charData.onlineTime++;
        }
    }

    /// <summary>
    /// The base refresh runs first. The button and award icons are then rebuilt from the current
    /// AwardList.
    /// </summary>
    public override void RefreshView()
    {
        base.RefreshView();
        UpdateAwardsShow();
    }

    /// <summary>
    /// Refreshes after the base Show so the panel reflects the award state each time it opens.
    /// </summary>
    public override void Show()
    {
        base.Show();
        RefreshView();
    }

    /// <summary>
    /// State 0 only shows the NotFinish pop view. State 1 sends a claim with the award's Oid and
    /// id. Any other state does nothing.
    /// </summary>
    private void OnClickShare()
    {
        if (m_Award.BaseData.state == 0)
        {
            GUIManager.Instance.ShowPopView("NotFinish");
        }
        else if (m_Award.BaseData.state == 1)
        {
            NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().SendReqGetOpAward(m_Award.Oid, m_Award.BaseData.id);
        }
    }

    /// <summary>
    /// Same branching as OnClickShare: NotFinish for state 0, a claim request for state 1.
    /// </summary>
    private void OnClickInvite()
    {
        if (m_Award.BaseData.state == 0)
        {
            GUIManager.Instance.ShowPopView("NotFinish");
        }
        else if (m_Award.BaseData.state == 1)
        {
            NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().SendReqGetOpAward(m_Award.Oid, m_Award.BaseData.id);
        }
    }

    /// <summary>
    /// Unlike share and invite, state 0 sends the player to the store comment through FunctionGuide
    /// instead of a pop view. State 1 claims the award.
    /// </summary>
    private void OnClickComment()
    {
        if (m_Award.BaseData.state == 0)
        {
            FunctionGuide.Instance.GuideToStoreComment();
        }
        else if (m_Award.BaseData.state == 1)
        {
            NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().SendReqGetOpAward(m_Award.Oid, m_Award.BaseData.id);
        }       
    }

    /// <summary>
    /// Dispatches on the activity's main condition. Any other condition type makes the click do
    /// nothing.
    /// </summary>
    private void OnClickBtnGet()
    {
        if (m_OpActivity.MainConditionType == OP_CONDITION_TYPE.Share)
        {
            OnClickShare();
        }
        else if (m_OpActivity.MainConditionType == OP_CONDITION_TYPE.Invite)
        {
            OnClickInvite();
        }
        else if (m_OpActivity.MainConditionType == OP_CONDITION_TYPE.Comment)
        {
            OnClickComment();
        }
    }

    /// <summary>
    /// With an empty AwardList the button is hidden and the method returns early. m_Award keeps its
    /// previous value and the icons are not refreshed. Otherwise only AwardList[0] is shown.
    /// </summary>
    private void UpdateAwardsShow()
    {
        if (m_OpActivity.AwardList.Count == 0)
        {
            m_BtnGet.gameObject.SetActive(false);
            return;
        }
        else
        {
            m_BtnGet.gameObject.SetActive(true);
        }
        m_Award = m_OpActivity.AwardList[0];

        if (m_OpActivity.MainConditionType == OP_CONDITION_TYPE.Share || m_OpActivity.MainConditionType == OP_CONDITION_TYPE.Invite) 
        {
            // 强制启用交互效果，问题产生原因不明
            m_BtnGet.SetState(UIButtonColor.State.Normal, true);
            m_BtnGet.collider.enabled = true;
            // Share and invite show the Get caption for both state 0 and state 1, so a tap either
            // reports NotFinish or claims. State 2 hides the whole button and leaves the captions
            // as they were.
            if (m_Award.BaseData.state == 0)
            {
                m_BtnGet.gameObject.SetActive(true);
                m_LblGet.SetActive(true);
                m_LblGo.SetActive(false);
                m_LblGot.SetActive(false);
            }
            else if (m_Award.BaseData.state == 1)
            {
                m_BtnGet.gameObject.SetActive(true);
                m_LblGet.SetActive(true);
                m_LblGo.SetActive(false);
                m_LblGot.SetActive(false);
            }
            else if(m_Award.BaseData.state == 2)
            {
                m_BtnGet.gameObject.SetActive(false);
            }
        }
        else if(m_OpActivity.MainConditionType == OP_CONDITION_TYPE.Comment)
        {
            // Comment keeps the button visible in every state. State 0 shows Go, state 1 shows
            // Get, and state 2 shows Got with the button disabled and its collider off so taps are
            // not received.
            m_BtnGet.gameObject.SetActive(true);
            if (m_Award.BaseData.state == 0)
            {
                m_LblGet.SetActive(false);
                m_LblGo.SetActive(true);
                m_LblGot.SetActive(false);

                m_BtnGet.SetState(UIButtonColor.State.Normal, true);
                m_BtnGet.collider.enabled = true;
            }
            else if (m_Award.BaseData.state == 1)
            {
                m_LblGet.SetActive(true);
                m_LblGo.SetActive(false);
                m_LblGot.SetActive(false);

                m_BtnGet.SetState(UIButtonColor.State.Normal, true);
                m_BtnGet.collider.enabled = true;
            }
            else if (m_Award.BaseData.state == 2)
            {
                m_LblGet.SetActive(false);
                m_LblGo.SetActive(false);
                m_LblGot.SetActive(true);

                m_BtnGet.SetState(UIButtonColor.State.Disabled, true);
                m_BtnGet.collider.enabled = false;
            }
        }

        // Runs even when state 2 hid the button, so the reward icons stay on screen.
        UpdateItemAwardShow();
    }

    /// <summary>
    /// Grows the pool on demand. Example: with 3 rewards and 1 pooled icon, icons 1 and 2 are
    /// cloned and named "1" and "2". With 2 rewards and 4 pooled icons, icons 2 and 3 are hidden.
    /// The grid is repositioned even when m_Award is null.
    /// </summary>
    private void UpdateItemAwardShow()
    {
        if (m_Award != null)
        {
            int count = m_Award.BaseData.awardList.Count;
            for (int i = 0; i < count; ++i)
            {
                if (i >= m_ItemAwardList.Count)
                {
                    GameObject obj = UIHelper.CloneTemplate(m_ItemObjTemp);
                    obj.name = i.ToString();
                    ItemIcon icon = new ItemIcon(obj);
                    m_ItemAwardList.Add(icon);
                }

                // Called once per reward entry inside the loop. With an empty awardList it is not
                // called at all.
                m_Award.CheckState();
                // Type, template id and count come from the same award entry. The last argument is
                // passed as null.
                m_ItemAwardList[i].RefreshIcon(m_Award.BaseData.awardList[i].type,
                    m_Award.BaseData.awardList[i].tempID, m_Award.BaseData.awardList[i].num, null);
                m_ItemAwardList[i].Show();
            }
            for (int i = count; i < m_ItemAwardList.Count; ++i)
            {
                m_ItemAwardList[i].Hide();
            }
        }
        m_GridItem.Reposition();
    }
}
