/*
 * Shows one operations activity that is reached through a recharge. Init caches widgets and wires
 * the recharge button. Show resets the scroll and calls RefreshView, which writes the localized
 * price and rebuilds the award rows. Rows are AwardGroup objects cloned from a template, reused by
 * index and hidden when unused. Each row lays out its own pooled item icons and handles its own
 * claim button. UpdateTicks rewrites the countdown for the current activity state and counts
 * online time locally.
 */
using ProtoBuf;
using System.Collections.Generic;
using UnityEngine;

public class OpActivate : OpActivityTemplate
{
    UILabel m_LabTime;
    UIScrollView m_Scroll;
    UIGrid m_GridItemAwards;
    GameObject m_AwardTemp;
    UIButton m_BtnRecharge;
    UILabel m_LblRecharge;

    /// <summary>
    /// Pool of award rows. This class only adds to it; rows beyond the current count are hidden and
    /// reused on the next refresh.
    /// </summary>
    List<AwardGroup> m_AwardGroupList = new List<AwardGroup>();

    public OpActivate(GameObject tempObj, OpActivityView view, int tempId)
        : base(tempObj, view, tempId)
    {

    }

    protected override void Init()
    {
        base.Init();

        m_LabTime = UIHelper.GetChild<UILabel>(m_Obj, "LabelTime");
        m_GridItemAwards = UIHelper.GetChild<UIGrid>(m_Obj, "AwardView/AwardsGrid");
        m_Scroll = UIHelper.GetChild<UIScrollView>(m_Obj, "AwardView");
        m_AwardTemp = UIHelper.GetChild(m_Obj, "AwardView/AwardsGrid/Award");
        m_BtnRecharge = UIHelper.GetChild<UIButton>(m_Obj, "btnRecharge");
        m_LblRecharge = UIHelper.GetChild<UILabel>(m_Obj, "btnRecharge/Label");
        EventDelegate.Add(m_BtnRecharge.onClick, OnClickBtnRecharge);
    }

    public override void RefreshView()
    {
        base.RefreshView();

        UpdateConditionShow();
        UpdateAwardsShow();

    }

    public override void Show()
    {
        base.Show();
        m_Scroll.ResetPosition();
        RefreshView();
        // When the character's suggested recharge id matches this activity's id, the recharge
        // button is hidden. Nothing in this class shows it again.
        if (m_OpActivity.BaseData.charData.suggest == m_OpActivity.BaseData.rechId)
        {
            m_BtnRecharge.gameObject.SetActive(false);
        }
    }

    void OnClickBtnRecharge()
    {
        // A recharge request is sent only when the SDK environment is not Normal and billing is
        // initialised. Both other cases show the "NotSupportRecharge" popup.
        if (CommonDefine.SDKEnvironment != SDK_ENVIRONMENT.Normal)
        {
            if (QTGameSdk.IsBillingInit())
            {
                NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqCreateRecharge(m_OpActivity.BaseData.rechId);
            }
            else
            {
                GUIManager.Instance.ShowPopView("NotSupportRecharge");
            }
        }
        else
        {
            GUIManager.Instance.ShowPopView("NotSupportRecharge");
        }
    }

    public override void UpdateTicks()
    {
        base.UpdateTicks();

        // The countdown text depends on the state: PreOpen shows time until start, Opening time
        // until end, and End time until close. Any other state leaves the text unchanged.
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

        if (m_OpActivity.MainConditionType == OP_CONDITION_TYPE.OnlineTime)
        {
            // For online-time activities, the character's online time is increased by one on each
            // call.
            m_OpActivity.BaseData.charData.onlineTime++;
        }
    }

    void UpdateConditionShow()
    {
        int recharId = m_OpActivity.BaseData.rechId;
        // The button label shows the localized price of this activity's recharge id.
        m_LblRecharge.text = DataManager.Instance.RechargeDescContainer.GetLocalizationPrice(recharId);
    }

    void UpdateAwardsShow()
    {
        // All rows are hidden first, so rows the loop does not reach stay hidden.
        HideAwardGroups();

        int groupIndex = 0;

        List<OpActivityAward> awardList = SortAward(m_OpActivity.AwardList);

        for (int i = 0; i < awardList.Count; i++)
        {
            // PreOpen and Close awards are skipped and take no row. Example: 5 awards with one
            // PreOpen fill rows 0–3, and a pool of 6 leaves rows 4 and 5 hidden.
            if (awardList[i].OpenState == OP_STATE.PreOpen ||
                awardList[i].OpenState == OP_STATE.Close)
            {
                continue;
            }

            if (groupIndex >= m_AwardGroupList.Count)
            {
                // A new row is cloned only when the pool runs out, and it is named by its index.
                GameObject obj = UIHelper.CloneTemplate(m_AwardTemp);
                obj.name = groupIndex.ToString();
                AwardGroup awardGroup = new AwardGroup(obj, this);
                m_AwardGroupList.Add(awardGroup);
            }

            m_AwardGroupList[groupIndex].Show();
            m_AwardGroupList[groupIndex].SetData(awardList[i]);
            groupIndex++;
        }

        m_GridItemAwards.Reposition();
    }

    /// <summary>
    /// 对领取奖励排序
    /// </summary>
    List<OpActivityAward> SortAward(List<OpActivityAward> list)
    {
        // Reorders the given list in place and returns that same list. Claimable awards (state 1)
        // come first, then unfinished ones (state 0), then all other states, and the order within
        // each group is kept. Example: states [2,0,1,0,1] become [1,1,0,0,2].
        List<OpActivityAward> alreadyGetListabel = new List<OpActivityAward>();
        List<OpActivityAward> mayGetListAward = new List<OpActivityAward>();
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].BaseData.state == 1)
            {
                alreadyGetListabel.Add(list[i]);
            }
        }
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].BaseData.state == 0)
            {
                mayGetListAward.Add(list[i]);
            }
        }
        for (int i = 0; i < alreadyGetListabel.Count; i++)
        {
            list.Remove(alreadyGetListabel[i]);
        }
        for (int i = 0; i < mayGetListAward.Count; i++)
        {
            list.Remove(mayGetListAward[i]);
        }

        // The unfinished awards are appended after the claimable ones, and the combined run is
        // inserted ahead of whatever remains, such as state 2.
        alreadyGetListabel.InsertRange(alreadyGetListabel.Count, mayGetListAward);
        list.InsertRange(0,alreadyGetListabel);
        return list;
    }
    void HideAwardGroups()
    {
        for (int i = 0; i < m_AwardGroupList.Count; i++)
        {
            m_AwardGroupList[i].Hide();
        }
    }

    /// <summary>
    /// One award row: a condition line, an icon grid of reward items, and a claim button whose
    /// label and enabled state follow the award state.
    /// </summary>
    private sealed class AwardGroup
    {
        GameObject m_GroupObj;
        UILabel m_LabCondition1;
        UILabel m_LabBtnGet;
        UISprite m_SpriteCondition1;

        OpActivate m_View;

        UIGrid m_GridItem;
        GameObject m_ItemObjTemp;
        OpActivityAward m_Award;
        List<ItemIcon> m_ItemAwardList = new List<ItemIcon>();
        UIButton m_BtnGet;

        public AwardGroup(GameObject obj, OpActivate view)
        {
            m_GroupObj = obj;
            m_View = view;

            m_LabCondition1 = UIHelper.GetChild<UILabel>(obj, "Condition/Condition1/LabelCondition");
            m_SpriteCondition1 = UIHelper.GetChild<UISprite>(obj, "Condition/Condition1/SpriteCondition");

            m_GridItem = UIHelper.GetChild<UIGrid>(obj, "ItemGrid");
            m_ItemObjTemp = UIHelper.GetChild(obj, "ItemGrid/iconPre");

            m_LabBtnGet = UIHelper.GetChild<UILabel>(obj, "BtnGet/Label");
            m_BtnGet = UIHelper.GetChild<UIButton>(obj, "BtnGet");
            EventDelegate.Add(m_BtnGet.onClick, OnClickBtnGet);
        }

        public void SetData(OpActivityAward award)
        {
            m_Award = award;

            UpdateConditionShow();
            UpdateItemAwardShow();

            // The button starts enabled each time. States 0 and 2 disable it, and any state
            // outside 0–2 keeps it enabled with the previous label.
            m_BtnGet.isEnabled = true;
            if (award.OpenState == OP_STATE.PreOpen)
            {
                m_LabBtnGet.text = UIHelper.GetReplaceText("NotOpen");
            }
            else if (award.BaseData.state == 0)
            {
                m_LabBtnGet.text = UIHelper.GetReplaceText("UnFinished");
                m_BtnGet.isEnabled = false;
            }
            else if (award.BaseData.state == 1)
            {
                m_LabBtnGet.text = UIHelper.GetReplaceText("GetReward");
            }
            else if (award.BaseData.state == 2)
            {
                m_LabBtnGet.text = UIHelper.GetReplaceText("HaveGottenReward");
                m_BtnGet.isEnabled = false;
            }
        }

        void OnClickBtnGet()
        {
            // Only state 1 sends a claim request, using the activity's Oid and the award id.
            // PreOpen and state 0 show popups, and other states do nothing.
            if (m_Award.OpenState == OP_STATE.PreOpen)
            {
                GUIManager.Instance.ShowPopView("OpNotOpen");
            }
            else if (m_Award.BaseData.state == 0)
            {
                GUIManager.Instance.ShowPopView("TemporarilyNoOpen");
            }
            else if (m_Award.BaseData.state == 1)
            {
                NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().SendReqGetOpAward(m_Award.Oid, m_Award.BaseData.id);
            }
        }

        void UpdateConditionShow()
        {
           // Requires a non-empty reqValueList. The text uses condition index 0, while the icon is
           // chosen from the condition type at index 1.
           int reqValue = m_Award.BaseData.reqValueList[0];
           m_LabCondition1.text = m_View.OpActivity.GetConditionDesc(0, reqValue, m_View.OpActivity.BaseData.charData);

           OP_CONDITION_TYPE conditionType = m_View.OpActivity.GetConditionType(1);
           if (conditionType == OP_CONDITION_TYPE.Recharge ||
               conditionType == OP_CONDITION_TYPE.Consume)
           {
               m_SpriteCondition1.gameObject.SetActive(true);
               // Recharge and consume conditions show the currency icon. MakePixelPerfect resizes
               // the sprite to its native size.
               m_SpriteCondition1.spriteName = "icon_yuanbao";
               m_SpriteCondition1.MakePixelPerfect();
           }
           else if (conditionType == OP_CONDITION_TYPE.Vip)
           {
               m_SpriteCondition1.gameObject.SetActive(true);
               // The VIP icon name is built from the required value. For example, 5 gives "V5".
               m_SpriteCondition1.spriteName = "V" + reqValue;
               m_SpriteCondition1.MakePixelPerfect();
           }
           else
           {
               m_SpriteCondition1.gameObject.SetActive(false);
           }
        }

        void UpdateItemAwardShow()
        {
            // Uses the same pooling as the rows: all icons are hidden, then reused by index or
            // cloned from iconPre when the pool runs out.
            HideAwardItems();
            if (m_Award.BaseData.awardList != null)
            {
                for (int i = 0; i < m_Award.BaseData.awardList.Count; i++)
                {
                    if (i >= m_ItemAwardList.Count)
                    {
                        GameObject itemObj = UIHelper.CloneTemplate(m_ItemObjTemp);
                        itemObj.name = i.ToString();
                        ItemIcon itemIcon = new ItemIcon(itemObj);
                        m_ItemAwardList.Add(itemIcon);
                    }

                    // CheckState is called on the award before each icon is refreshed.
                    m_Award.CheckState();
                    m_ItemAwardList[i].RefreshIcon(m_Award.BaseData.awardList[i].type, m_Award.BaseData.awardList[i].tempID, m_Award.BaseData.awardList[i].num, null);
                    m_ItemAwardList[i].Show();
                }
            }
            // The grid is repositioned even when awardList is null, in which case every icon stays
            // hidden.
            m_GridItem.Reposition();
        }

        void HideAwardItems()
        {
            for (int i = 0; i < m_ItemAwardList.Count; i++)
            {
                m_ItemAwardList[i].Hide();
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
}
