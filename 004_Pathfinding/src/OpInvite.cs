/*
 * Drives an invite activity panel. It shows the player's own invite code and invitee count, lets a
 * player who has not yet bound a code enter and bind another player's code, and lists award rows
 * the player can claim. Init finds the widgets under m_Obj and subscribes to the bind event, and
 * Destory removes that subscription. Show and RefreshView rebuild the view from the activity's
 * base data: they merge both award lists, order them by state, and fill pooled AwardGroup rows by
 * index. Each row draws up to two requirements, its item rewards, and a claim button whose label
 * and enabled flag follow the award's state.
 */
using netData;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 邀请
/// </summary>
public class OpInvite : OpActivityTemplate
{
    #region membeers

    /// <summary>
    /// UpdateTicks rewrites this countdown label on every tick, so any text set elsewhere is
    /// overwritten.
    /// </summary>
    private UILabel m_LabTime;
    /// <summary>
    /// Holds the name of the player whose code was bound. An empty reqName in the base data is what
    /// RefreshView treats as not yet bound.
    /// </summary>
    private UILabel m_LblInvitePlayer;
    private UIInput m_Input;
    private UIButton m_BtnBind;
    private UILabel m_LblInviteNum;
    private UILabel m_LblInviteCode;
    private UIButton m_BtnCopy;
    private UIScrollView m_Scroll;
    private UIGrid m_GridItemAwards;
    private GameObject m_AwardTemp;
    /// <summary>
    /// Pool of award rows. Rows are created when more are needed and are only hidden afterwards,
    /// never destroyed, so each refresh reuses them by position.
    /// </summary>
    private List<AwardGroup> m_AwardGroupList = new List<AwardGroup>();
    /// <summary>
    /// Section holding the player's own code, invitee count and copy button. RefreshView shows it
    /// only when the base data's hasInvite flag is set.
    /// </summary>
    private GameObject m_InviteObj;
    private UIButton m_BtnHelp;
    #endregion

    public OpInvite(GameObject tempObj, OpActivityView view, int tempId)
        : base(tempObj, view, tempId)
    {
    }

    /// <summary>
    /// Resolves every widget by its child path under m_Obj after base initialisation, then wires
    /// the bind event and three button handlers. A renamed child in the prefab makes the matching
    /// lookup here come back empty.
    /// </summary>
    protected override void Init()
    {
        base.Init();
        m_LabTime = UIHelper.GetChild<UILabel>(m_Obj, "LabelTime");
        m_LblInvitePlayer = UIHelper.GetChild<UILabel>(m_Obj, "BeInvite/lblInvite");
        m_Input = UIHelper.GetChild<UIInput>(m_Obj, "BeInvite/Input");
        m_BtnBind = UIHelper.GetChild<UIButton>(m_Obj, "BeInvite/btnBind");
        m_LblInviteNum = UIHelper.GetChild<UILabel>(m_Obj, "Invite/lblInviteNum");
        m_LblInviteCode = UIHelper.GetChild<UILabel>(m_Obj, "Invite/lblInviteCode");
        m_BtnCopy = UIHelper.GetChild<UIButton>(m_Obj, "Invite/btnCopy");
        m_Scroll = UIHelper.GetChild<UIScrollView>(m_Obj, "AwardView");
        m_GridItemAwards = UIHelper.GetChild<UIGrid>(m_Obj, "AwardView/AwardsGrid");
        m_AwardTemp = UIHelper.GetChild(m_Obj, "AwardView/AwardsGrid/Award");
        m_InviteObj = UIHelper.GetChild(m_Obj, "Invite");
        m_BtnHelp = UIHelper.GetChild<UIButton>(m_Obj, "btnHelp");
        // Matched by RemoveListener in Destory. Without that call, the dispatcher would keep
        // calling OnLogicEvent on a torn-down view.
        LogicEventDispatcher.Instance.AddListener(LogicEventType.BindInviteCode, OnLogicEvent);
        EventDelegate.Add(m_BtnBind.onClick, OnClickBindInviteCode);
        EventDelegate.Add(m_BtnCopy.onClick, OnClickCopy);
        EventDelegate.Add(m_BtnHelp.onClick, OnClickHelp);
    }

    public override void Destory()
    {
        base.Destory();
        LogicEventDispatcher.Instance.RemoveListener(LogicEventType.BindInviteCode, OnLogicEvent);
    }

    public override void Show()
    {
        base.Show();
        // The scroll position is reset before the refresh so a reopened panel starts at the top of
        // the award list.
        m_Scroll.ResetPosition();
        RefreshView();
    }

    /// <summary>
    /// Handles the bind confirmation. The payload is an object array whose element 1 is the
    /// binder's name, and a null or shorter payload is ignored. On success it hides the input and
    /// bind button, which is the same layout RefreshView produces once reqName is non-empty.
    /// </summary>
    private void OnLogicEvent(EventPackage package)
    {
        if (package.EventType == LogicEventType.BindInviteCode)
        {
            if (package.EventObject == null || package.EventObject.Length < 2)
            {
                return;
            }
            string invitePlayer = (string)package.EventObject[1];
            m_LblInvitePlayer.text = invitePlayer;
            m_BtnBind.gameObject.SetActive(false);
            m_Input.gameObject.SetActive(false);
            GUIManager.Instance.ShowPopView("SuccessBind");
        }
    }

    /// <summary>
    /// The countdown target depends on the activity state: PreOpen counts down to opening, Opening
    /// to the end, and End to closing. Any other state leaves the label unchanged.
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
    }

    /// <summary>
    /// Fills both sections from the activity's charData. The bind input and button stay visible
    /// only while reqName equals string.Empty, so a null reqName hides them as well.
    /// </summary>
    public override void RefreshView()
    {
        base.RefreshView();
        UpdateAwardsShow();
        m_LblInviteCode.text = GamePlayer.Instance.InviteCode;
        m_LblInvitePlayer.text = m_OpActivity.BaseData.charData.reqName;
        m_LblInviteNum.text = m_OpActivity.BaseData.charData.reqNum.ToString();
        m_LblHelp.text = m_OpActivity.BaseData.desc;
        // The button and input share one condition, so they always appear and disappear together.
        m_BtnBind.gameObject.SetActive(m_OpActivity.BaseData.charData.reqName == string.Empty);
        m_Input.gameObject.SetActive(m_OpActivity.BaseData.charData.reqName == string.Empty);
        m_InviteObj.SetActive(m_OpActivity.BaseData.charData.hasInvite);
    }

    /// <summary>
    /// Hides every pooled row, then fills rows from AwardList followed by AwardList2, ordered by
    /// SortAward. Awards in the None or Close state are skipped without using a row, so index
    /// counts only shown rows. For example, with five awards where the second is Close, rows 0 to 3
    /// are filled and an existing row 4 stays hidden.
    /// </summary>
    private void UpdateAwardsShow()
    {
        HideAwardGroups();
        int index = 0;
        // Works on a fresh list so that SortAward's in-place removals and insertions leave the
        // activity's own award lists untouched.
        List<OpActivityAward> awardList = new List<OpActivityAward>();
        awardList.AddRange(m_OpActivity.AwardList);
        awardList.AddRange(m_OpActivity.AwardList2);
        awardList = SortAward(awardList);
        for (int i = 0; i < awardList.Count; i++)
        {
            if (awardList[i].OpenState == OP_STATE.None || awardList[i].OpenState == OP_STATE.Close)
            {
                continue;
            }

            // The pool grows by one cloned row only when the shown count passes the number of rows
            // already built.
            if (index >= m_AwardGroupList.Count)
            {
                GameObject obj = UIHelper.CloneTemplate(m_AwardTemp);
                obj.name = index.ToString();
                AwardGroup group = new AwardGroup(obj, this);
                m_AwardGroupList.Add(group);
            }
            m_AwardGroupList[index].Show();
            // An award with exactly two requirements gets the first belong sprite (index 0). Any
            // other requirement count gets the second.
            if (awardList[i].BaseData.reqList.Count == 2)
            {
                m_AwardGroupList[index].SetData(awardList[i], 0);
            }
            else
            {
                m_AwardGroupList[index].SetData(awardList[i], 1);
            }
            index++;
        }
        // The grid is repositioned after rows are toggled so that hidden rows leave no gaps.
        m_GridItemAwards.Reposition();
    }

    private void HideAwardGroups()
    {
        for (int i = 0; i < m_AwardGroupList.Count; i++)
        {
            m_AwardGroupList[i].Hide();
        }
    }

    /// <summary>
    /// Stable three-way partition done in place. Entries with state 1 come first, then state 0,
    /// then every other entry in its original order. For example, states [0,2,1,0,1] become
    /// [1,1,0,0,2]: aGet takes the two 1s, bGet the two 0s, removing both leaves [2], and [1,1,0,0]
    /// is inserted at the front. The same list object is returned.
    /// </summary>
    private List<OpActivityAward> SortAward(List<OpActivityAward> list)
    {
        List<OpActivityAward> aGet = new List<OpActivityAward>();
        List<OpActivityAward> bGet = new List<OpActivityAward>();

        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].BaseData.state == 1)
            {
                aGet.Add(list[i]);
                continue;
            }
        }
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].BaseData.state == 0)
            {
                bGet.Add(list[i]);
                continue;
            }
        }
        for (int i = 0; i < aGet.Count; i++)
        {
            list.Remove(aGet[i]);
        }
        for (int i = 0; i < bGet.Count; i++)
        {
            list.Remove(bGet[i]);
        }
        aGet.InsertRange(aGet.Count, bGet);
        list.InsertRange(0, aGet);
        return list;
    }

    /// <summary>
    /// Sends the typed code together with the activity id. The view changes only when the
    /// BindInviteCode event comes back.
    /// </summary>
    private void OnClickBindInviteCode()
    {
        NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().BindInviteCode(m_OpActivity.BaseData.id, m_Input.value);
    }

    /// <summary>
    /// Does nothing when the player has no invite code. Otherwise it copies the code and shows a
    /// floating confirmation.
    /// </summary>
    private void OnClickCopy()
    {
        if (!string.IsNullOrEmpty(GamePlayer.Instance.InviteCode))
        {
            QTGameSdk.CopyText2Clipboard(GamePlayer.Instance.InviteCode);
            GUIManager.Instance.ShowFloatView("CopySuccess");
        }
    }

    /// <summary>
    /// Opens the base class help panel. Its text is set from the base data's desc in RefreshView.
    /// </summary>
    void OnClickHelp()
    {
        m_HelpPanel.gameObject.SetActive(true);
    }

    #region AwardGroup

    /// <summary>
    /// One award row on a cloned template. It holds two requirement slots, a pooled grid of reward
    /// icons, a belong sprite and a claim button.
    /// </summary>
    class AwardGroup
    {
        private GameObject m_GroupObj;
        private UILabel m_LblCondition;
        private UILabel m_LblCondition2;
        private UISprite m_SpCondition;
        private UISprite m_SpCondition2;
        private UIRichGrid m_Condition;
        private UIRichGrid m_Condition2;
        private UIGrid m_GridCondition;
        private UIGrid m_GridItem;
        private GameObject m_ItemObjTemp;
        private OpActivityAward m_Award;
        private UIButton m_BtnGet;
        private UILabel m_LabBtnGet;
        private UISprite m_SpBelong;
        /// <summary>
        /// Reward icon pool for this row. Icons are reused by index and only hidden when the next
        /// award has fewer rewards.
        /// </summary>
        private List<ItemIcon> m_ItemAwardList = new List<ItemIcon>();

        /// <summary>
        /// Caches the row's child widgets. The click handler is added once here, so reusing the row
        /// through SetData does not stack handlers.
        /// </summary>
        public AwardGroup(GameObject obj, OpInvite view)
        {
            m_GroupObj = obj;
            m_BtnGet = UIHelper.GetChild<UIButton>(obj, "BtnGet");
            EventDelegate.Add(m_BtnGet.onClick, OnClickBtnGet);
            m_GridItem = UIHelper.GetChild<UIGrid>(obj, "ItemGrid");
            m_ItemObjTemp = UIHelper.GetChild(obj, "ItemGrid/iconPre");
            m_GridCondition = UIHelper.GetChild<UIGrid>(obj, "ConditionGrid");
            m_LabBtnGet = UIHelper.GetChild<UILabel>(obj, "BtnGet/Label");
            m_Condition = UIHelper.GetChild<UIRichGrid>(obj, "ConditionGrid/Condition1");
            m_Condition2 = UIHelper.GetChild<UIRichGrid>(obj, "ConditionGrid/Condition2");
            m_SpCondition = UIHelper.GetChild<UISprite>(obj, "ConditionGrid/Condition1/SpriteCondition");
            m_SpCondition2 = UIHelper.GetChild<UISprite>(obj, "ConditionGrid/Condition2/SpriteCondition");
            m_LblCondition = UIHelper.GetChild<UILabel>(obj, "ConditionGrid/Condition1/LabelCondition");
            m_LblCondition2 = UIHelper.GetChild<UILabel>(obj, "ConditionGrid/Condition2/LabelCondition");
            m_SpBelong = UIHelper.GetChild<UISprite>(obj, "SpriteSpilt");
        }

        /// <summary>
        /// Redraws the row for an award. The button starts enabled each time; PreOpen takes
        /// priority over the claim state, and UN_FINISHED and FINISHED_GOT_AWARD disable it. A
        /// state matching no branch keeps the previous label with the button enabled. Index 0
        /// selects the first belong sprite and any other value selects the second.
        /// </summary>
        public void SetData(OpActivityAward award, int index)
        {
            m_Award = award;
            UpdateConditionShow();
            UpdateItemAwardShow();
            m_BtnGet.isEnabled = true;
            if (award.OpenState == OP_STATE.PreOpen)
            {
                m_LabBtnGet.text = UIHelper.GetReplaceText("NotOpen");
            }
            else if (award.BaseData.state == OpActivityAward.UN_FINISHED)
            {
                m_LabBtnGet.text = UIHelper.GetReplaceText("UnFinished");
                m_BtnGet.isEnabled = false;
            }
            else if (award.BaseData.state == OpActivityAward.FINISHED_UN_AWARD)
            {
                m_LabBtnGet.text = UIHelper.GetReplaceText("GetReward");
            }
            else if (award.BaseData.state == OpActivityAward.FINISHED_GOT_AWARD)
            {
                m_LabBtnGet.text = UIHelper.GetReplaceText("HaveGottenReward");
                m_BtnGet.isEnabled = false;
            }
            if (index == 0)
            {
                m_SpBelong.spriteName = "icon_lishu_yaoqingrenjiangli";
            }
            else
            {
                m_SpBelong.spriteName = "icon_lishu_shouyaorenjiangli";
            }
        }

        /// <summary>
        /// Hides both slots, then shows one slot per requirement, drawing at most two. When there
        /// are exactly two and the second is the invite count, the list is reversed so the invite
        /// count always fills slot one. The reversal acts on the award's own BaseData list, so any
        /// later reader sees the swapped order.
        /// </summary>
        private void UpdateConditionShow()
        {
            m_Condition.gameObject.SetActive(false);
            m_Condition2.gameObject.SetActive(false);
            if (m_Award.BaseData.reqList.Count == 2 && m_Award.BaseData.reqList[1].reqType == (int)eReqType.OP_REQ_INVITENUM)
            {
                m_Award.BaseData.reqList.Reverse();
            }
            if (m_Award.BaseData.reqList.Count > 0)
            {
                m_Condition.gameObject.SetActive(true);
                m_SpCondition.gameObject.SetActive(false);
                m_LblCondition.gameObject.SetActive(true);
                m_LblCondition.text = GetCondition(m_Award.BaseData.reqList[0].reqType, m_Award.BaseData.reqList[0].value);
                // Recharge and consume totals get the currency icon. The VIP total gets a sprite
                // named "V" plus the value, for example value 3 gives "V3". Every other type shows
                // text only.
                if (m_Award.BaseData.reqList[0].reqType == (int)eReqType.OP_REQ_RECHARGETOTAL || m_Award.BaseData.reqList[0].reqType == (int)eReqType.OP_REQ_CONSUMETOTAL)
                {
                    m_SpCondition.gameObject.SetActive(true);
                    m_SpCondition.spriteName = "icon_yuanbao";
                    m_SpCondition.MakePixelPerfect();
                }
                else if (m_Award.BaseData.reqList[0].reqType == (int)eReqType.OP_REQ_VIPTOTAL)
                {
                    m_SpCondition.gameObject.SetActive(true);
                    m_SpCondition.spriteName = "V" + m_Award.BaseData.reqList[0].value;
                    m_SpCondition.MakePixelPerfect();
                }
                m_Condition.Reposition();
            }
            if (m_Award.BaseData.reqList.Count > 1)
            {
                m_Condition2.gameObject.SetActive(true);
                m_SpCondition2.gameObject.SetActive(false);
                m_LblCondition2.gameObject.SetActive(true);
                m_LblCondition2.text = GetCondition(m_Award.BaseData.reqList[1].reqType, m_Award.BaseData.reqList[1].value);
                if (m_Award.BaseData.reqList[1].reqType == (int)eReqType.OP_REQ_RECHARGETOTAL || m_Award.BaseData.reqList[1].reqType == (int)eReqType.OP_REQ_CONSUMETOTAL)
                {
                    m_SpCondition2.gameObject.SetActive(true);
                    m_SpCondition2.spriteName = "icon_yuanbao";
                    m_SpCondition2.MakePixelPerfect();
                }
                else if (m_Award.BaseData.reqList[1].reqType == (int)eReqType.OP_REQ_VIPTOTAL)
                {
                    m_SpCondition2.gameObject.SetActive(true);
                    m_SpCondition2.spriteName = "V" + m_Award.BaseData.reqList[1].value;
                    m_SpCondition2.MakePixelPerfect();
                }
                m_Condition2.Reposition();
            }
            // The outer grid is repositioned last, after each slot has laid out its label and
            // sprite.
            m_GridCondition.Reposition();
        }

        /// <summary>
        /// Hides all icons, then reuses or clones one icon per reward entry. A null awardList
        /// leaves the row without icons but still repositions the grid. The award's CheckState runs
        /// inside the loop, once per reward entry.
        /// </summary>
        private void UpdateItemAwardShow()
        {
            HideAwardItems();

            if (m_Award.BaseData.awardList != null)
            {
                for (int i = 0; i < m_Award.BaseData.awardList.Count; i++)
                {
                    if (i >= m_ItemAwardList.Count)
                    {
                        GameObject obj = UIHelper.CloneTemplate(m_ItemObjTemp);
                        obj.name = i.ToString();
                        ItemIcon icon = new ItemIcon(obj);
                        m_ItemAwardList.Add(icon);
                    }
                    m_Award.CheckState();
                    m_ItemAwardList[i].RefreshIcon(m_Award.BaseData.awardList[i].type, m_Award.BaseData.awardList[i].tempID, m_Award.BaseData.awardList[i].num, null);
                    m_ItemAwardList[i].Show();
                }
            }
            m_GridItem.Reposition();
        }

        private void HideAwardItems()
        {
            for (int i = 0; i < m_ItemAwardList.Count; i++)
            {
                m_ItemAwardList[i].Hide();
            }
        }

        /// <summary>
        /// Repeats the checks in SetData. Only FINISHED_UN_AWARD sends a claim, built from the
        /// award's Oid and id. An already-claimed award falls through with no action.
        /// </summary>
        private void OnClickBtnGet()
        {
            if (m_Award.OpenState == OP_STATE.PreOpen)
            {
                GUIManager.Instance.ShowPopView("OpNotOpen");
            }
            else if (m_Award.BaseData.state == OpActivityAward.UN_FINISHED)
            {
                GUIManager.Instance.ShowPopView("TemporarilyNoOpen");
            }
            else if (m_Award.BaseData.state == OpActivityAward.FINISHED_UN_AWARD)
            {
                NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().SendReqGetOpAward(m_Award.Oid, m_Award.BaseData.id);
            }
        }

        /// <summary>
        /// Maps a requirement type to a localisation key with the value filled in. An unrecognised
        /// type returns an empty string, which leaves that slot's label blank.
        /// </summary>
        private string GetCondition(int type, int value)
        {
            string condition = string.Empty;
            if (type == (int)eReqType.OP_REQ_RECHARGETOTAL)
            {
                return UIHelper.GetReplaceText("OpReqRechargeTotal", value);
            }
            else if (type == (int)eReqType.OP_REQ_CONSUMETOTAL)
            {
                return UIHelper.GetReplaceText("OpReqConsumeTotal", value);
            }
            else if (type == (int)eReqType.OP_REQ_VIPTOTAL)
            {
                return UIHelper.GetReplaceText("OpReqVipTotal", value);
            }
            else if (type == (int)eReqType.OP_REQ_LEVEL)
            {
                return UIHelper.GetReplaceText("OpLevel", value);
            }
            else if (type == (int)eReqType.OP_REQ_ONLINETIME)
            {
                return UIHelper.GetReplaceText("OpOnLineTime", value);
            }
            else if (type == (int)eReqType.OP_REQ_RELOGIN)
            {
                return UIHelper.GetReplaceText("OpRelogin", value);
            }
            else if (type == (int)eReqType.OP_REQ_REGIST)
            {
                return UIHelper.GetReplaceText("OpRegister", value);
            }
            else if (type == (int)eReqType.OP_REQ_FIGHTING)
            {
                return UIHelper.GetReplaceText("OpFightValue", value);
            }
            else if (type == (int)eReqType.OP_REQ_ACTIVENESS)
            {
                return UIHelper.GetReplaceText("OpActiveness", value);
            }
            else if (type == (int)eReqType.OP_REQ_INVITENUM)
            {
                return UIHelper.GetReplaceText("OpInviteNum", value);
            }
            return condition;
        }

        private int SortReqList(OperateReqData a, OperateReqData b)
        {
            if (a.reqType == (int)eReqType.OP_REQ_INVITENUM)
            {
                return -1;
            }
            else if (b.reqType == (int)eReqType.OP_REQ_INVITENUM)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        public void Show()
        {
            m_GroupObj.SetActive(true);
        }
        public void Hide()
        {
            m_GroupObj.SetActive(false);
        }
    }
    #endregion
}
