/*
 * Drives one panel of an activity view: a countdown label, a summary row for the activity's main
 * condition, and a scrolling list of reward rows. Init looks up the child widgets once. Show
 * resets the scroll and calls RefreshView, which rebuilds the summary row and then the reward
 * rows. Each UpdateTicks call refreshes the countdown and, for online-time activities, advances
 * the online counter. Reward rows are pooled AwardGroup objects cloned from a template, hidden and
 * then reshown in order. Each row shows up to two requirements, its item icons and a claim button
 * that sends a request through CommonNetLogic.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class OpGetAward1 : OpActivityTemplate
{
	private UILabel m_LabTime;
	private UIRichGrid m_RichGrid;
	private UILabel m_LabLeft;
	private UILabel m_LabRight;
    private UISprite m_SpriteRight;
	private UILabel m_LabFinishValue;
	private UIScrollView m_Scroll; 
	private UIGrid m_GridItemAwards;
	private GameObject m_AwardTemp;

	/// <summary>
	/// Pool of reward rows that grows but never shrinks; entry i shows the i-th visible award after
	/// sorting, and entries past the visible count stay hidden.
	/// </summary>
	private List<AwardGroup> m_AwardGroupList = new List<AwardGroup>();
	
	public OpGetAward1(GameObject tempObj, OpActivityView view, int tempId) : base(tempObj, view, tempId)
	{ }

	/// <summary>
	/// Finds every widget by its path under m_Obj; the other methods dereference these fields, so
	/// Init must have run before them.
	/// </summary>
	protected override void Init()
	{
		base.Init();
		m_LabTime = UIHelper.GetChild<UILabel>(m_Obj, "LabelTime");
		m_RichGrid = UIHelper.GetChild<UIRichGrid>(m_Obj, "Condition");
		m_LabLeft = UIHelper.GetChild<UILabel>(m_Obj, "Condition/0LabelLeft");
		m_LabRight = UIHelper.GetChild<UILabel>(m_Obj, "Condition/2LabelRight");
        m_SpriteRight = UIHelper.GetChild<UISprite>(m_Obj, "Condition/2SpriteRight");
		m_LabFinishValue = UIHelper.GetChild<UILabel>(m_Obj, "Condition/1LabelFinishValue");
		m_GridItemAwards = UIHelper.GetChild<UIGrid>(m_Obj, "AwardView/AwardsGrid");
		m_Scroll = UIHelper.GetChild<UIScrollView>(m_Obj, "AwardView");
		
		m_AwardTemp = UIHelper.GetChild(m_Obj, "AwardView/AwardsGrid/Award");
	}

	public override void UpdateTicks()
	{
		// Only the PreOpen, Opening and End states write the countdown; any other state leaves the
		// label's previous text.
		base.UpdateTicks();
		// 开启倒计时
		if (m_OpActivity.State == OP_STATE.PreOpen)
		{
			m_LabTime.text = UIHelper.GetReplaceText("OpStartLeftTime", CommonHelper.GetTimeSpan(m_OpActivity.LeftOpenTime));
		}
		// 结束倒计时
		else if (m_OpActivity.State == OP_STATE.Opening)
		{
			m_LabTime.text = UIHelper.GetReplaceText("OpEndLeftTime", CommonHelper.GetTimeSpan(m_OpActivity.LeftEndTime));
		}
		else if (m_OpActivity.State == OP_STATE.End)
		{
			m_LabTime.text = UIHelper.GetReplaceText("OpCloseLeftTime", CommonHelper.GetTimeSpan(m_OpActivity.LeftCloseTime));
		}

		// The counter on the shared BaseData is raised by one per call, so the shown value moves
		// without new data; integer division by 60 means 125 shows as 2 and 59 as 0.
		if (m_OpActivity.MainConditionType == OP_CONDITION_TYPE.OnlineTime)
		{
			m_OpActivity.BaseData.charData.onlineTime++;
			m_LabFinishValue.text = ((int)(m_OpActivity.BaseData.charData.onlineTime / 60)).ToString();
		}
	}

	public override void RefreshView()
	{
		// The summary row is rebuilt before the reward rows.
		base.RefreshView();
		UpdateConditionShow();
		UpdateAwardsShow();
	}

	public override void Show()
	{
		base.Show();
        // Scroll position is reset before the rows are rebuilt.
        m_Scroll.ResetPosition();
		RefreshView();
	}

	private void UpdateConditionShow()
	{
        // All optional widgets are hidden and the texts cleared first, so each branch only turns
        // on what it needs; a condition type matched by no branch leaves just an empty left label.
        m_LabRight.gameObject.SetActive(false);
		m_SpriteRight.gameObject.SetActive(false);
		m_LabFinishValue.gameObject.SetActive(false);
		OP_CONDITION_TYPE type = m_OpActivity.MainConditionType;
		m_LabLeft.text = string.Empty;
		m_LabFinishValue.text = string.Empty;
		if (type == OP_CONDITION_TYPE.Recharge)
		{
			m_LabLeft.text = UIHelper.GetReplaceText("OpRechargeTotal");
			m_LabFinishValue.gameObject.SetActive(true);
			m_LabFinishValue.text = m_OpActivity.BaseData.charData.suggestTotal.ToString();
			m_SpriteRight.gameObject.SetActive(true);
			m_SpriteRight.spriteName = "icon_yuanbao";
		}
		else if (type == OP_CONDITION_TYPE.Consume)
		{
			m_LabLeft.text = UIHelper.GetReplaceText("OpConsumeTotal");
			m_LabFinishValue.gameObject.SetActive(true);
			m_LabFinishValue.text = m_OpActivity.BaseData.charData.consumeTotal.ToString();
			m_SpriteRight.gameObject.SetActive(true);
			m_SpriteRight.spriteName = "icon_yuanbao";
		}
		else if (type == OP_CONDITION_TYPE.Vip)
		{
			m_LabLeft.text = UIHelper.GetReplaceText("OpVipTotal");
			m_SpriteRight.gameObject.SetActive(true);
			// The sprite name is built from the player's VIP level, e.g. level 3 gives "V3"; no
			// number label is shown for this type.
			m_SpriteRight.spriteName = "V" + GamePlayer.Instance.Vip;
		}
		else if (type == OP_CONDITION_TYPE.Level)
		{
			m_LabLeft.text = UIHelper.GetReplaceText("OpPlayerLevel");
			m_LabFinishValue.gameObject.SetActive(true);
			m_LabFinishValue.text = "Lv." + GamePlayer.Instance.Lv;
		}
		else if (type == OP_CONDITION_TYPE.OnlineTime)
		{
			m_LabLeft.text = UIHelper.GetReplaceText("OpOnlineTime");
			m_LabFinishValue.gameObject.SetActive(true);
			m_LabFinishValue.text = ((int)(m_OpActivity.BaseData.charData.onlineTime / 60)).ToString();
			m_LabRight.gameObject.SetActive(true);
			m_LabRight.text = UIHelper.GetReplaceText("Miniute");
		}
		else if (type == OP_CONDITION_TYPE.TotalLogin)
		{
			m_LabLeft.text = UIHelper.GetReplaceText("OpTotalLogin");
			m_LabFinishValue.gameObject.SetActive(true);
			m_LabFinishValue.text = m_OpActivity.BaseData.charData.reloginCnt.ToString();
			m_LabRight.gameObject.SetActive(true);
            m_LabRight.text = UIHelper.GetReplaceText("Day");
		}
        // The sprite may have new art, so it is resized to it, and the rich grid is laid out again
        // because widget visibility changed.
        m_SpriteRight.MakePixelPerfect();
        m_RichGrid.Reposition();
	}

	private void UpdateAwardsShow()
	{
		// Every pooled row is hidden first; only rows reused below are shown again, so leftover
		// rows from a longer earlier list stay hidden.
		HideAwardGroups();

		int count = 0;
        // SortAward reorders m_OpActivity.AwardList in place and returns that same list.
        var awardList = SortAward(m_OpActivity.AwardList);
		for (int i=0; i<awardList.Count; i++)
		{
			// PreOpen and Close awards get no row; count tracks shown rows only. E.g. 5 awards
			// with 2 PreOpen and a pool of 2 show 3 rows and clone one new row named "2".
			if (awardList[i].OpenState == OP_STATE.PreOpen || awardList[i].OpenState == OP_STATE.Close) continue;

			// A new row is cloned only when the pool is used up; otherwise the existing row at
			// this index is reused.
			if (count >= m_AwardGroupList.Count)
			{
				GameObject obj = UIHelper.CloneTemplate(m_AwardTemp);
				obj.name = count.ToString();
				AwardGroup group = new AwardGroup(obj, this);
				m_AwardGroupList.Add(group);
			}
			m_AwardGroupList[count].Show();
			m_AwardGroupList[count].SetData(awardList[i]);
			count++;
		}

		m_GridItemAwards.Reposition();
	}

    // state 0：目标未达到，1：目标已达到，但奖励未领，2：奖励已领
    // 将 state 为1的的项排到前面
    private List<OpActivityAward> SortAward(List<OpActivityAward> list)
    {
        // Result order is state 1, then state 0, then every other state, each group keeping its
        // earlier relative order. E.g. states [2,0,1,2,1] become [1,1,0,2,2]: the three 1/0 items
        // are removed and reinserted at the front.
        var listDone = new List<OpActivityAward>();     // 目标已达成
        var listEnd = new List<OpActivityAward>();      // 目标未达成

        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].BaseData.state == 1)
                listDone.Add(list[i]);
        }

        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].BaseData.state == 0)
                listEnd.Add(list[i]);
        }

        for (int i = 0; i < listDone.Count; i++)
        {
            list.Remove(listDone[i]);
        }

        for (int i = 0; i < listEnd.Count; i++)
        {
            list.Remove(listEnd[i]);
        }

        // listEnd is appended after listDone so both groups go to the front in one insert.
        listDone.InsertRange(listDone.Count, listEnd);
        list.InsertRange(0, listDone);

        return list;
    }

	private void HideAwardGroups()
	{
		for (int i=0; i<m_AwardGroupList.Count; i++)
		{
			m_AwardGroupList[i].Hide();
		}
	}

	/// <summary>
	/// One reward row bound to a single OpActivityAward at a time; SetData rebinds it when the row
	/// is reused.
	/// </summary>
	private sealed class AwardGroup
	{
		private GameObject m_GroupObj;
		private OpGetAward1 m_View;

		private UILabel m_LabCondition1;
		private UILabel m_LabCondition2;
		private UISprite m_SpriteCondition1;
		private UISprite m_SpriteCondition2;
		private UIRichGrid m_RichGridCondition1;
		private UIRichGrid m_RichGridCondition2;
		private UIGrid m_GridCondition;
		private UILabel m_LabBtnGet;
		private UIGrid m_GridItem;

		private GameObject m_ItemObjTemp;
		private OpActivityAward m_Award;
		private UIButton m_BtnGet;

		/// <summary>
		/// Icon pool for this row, grown and reused the same way as the outer row pool.
		/// </summary>
		private List<ItemIcon> m_ItemAwardList = new List<ItemIcon>();

		public AwardGroup(GameObject obj, OpGetAward1 view)
		{
			m_GroupObj = obj;
			m_View = view;

			m_LabCondition1 = UIHelper.GetChild<UILabel>(obj, "Condition/Condition1/LabelCondition");
			m_LabCondition2 = UIHelper.GetChild<UILabel>(obj, "Condition/Condition2/LabelCondition");
			m_SpriteCondition1 = UIHelper.GetChild<UISprite>(obj, "Condition/Condition1/SpriteCondition");
			m_SpriteCondition2 = UIHelper.GetChild<UISprite>(obj, "Condition/Condition2/SpriteCondition");
			m_RichGridCondition1 = UIHelper.GetChild<UIRichGrid>(obj, "Condition/Condition1");
			m_RichGridCondition2 = UIHelper.GetChild<UIRichGrid>(obj, "Condition/Condition2");
			m_GridCondition = UIHelper.GetChild<UIGrid>(obj, "Condition");
			m_GridItem = UIHelper.GetChild<UIGrid>(obj, "ItemGrid");
			m_ItemObjTemp = UIHelper.GetChild(obj, "ItemGrid/iconPre");
			m_LabBtnGet = UIHelper.GetChild<UILabel>(obj, "BtnGet/Label");

			m_BtnGet = UIHelper.GetChild<UIButton>(obj, "BtnGet");
			// The handler is added once at construction and reads m_Award when clicked, so it acts
			// on the award most recently passed to SetData.
			EventDelegate.Add(m_BtnGet.onClick, OnClickBtnGet);
		}

		public void SetData(OpActivityAward award)
		{
			m_Award = award;
			UpdateConditionShow();
			UpdateItemAwardShow();

			// The button is enabled by default and disabled only for state 0 (not reached) and
			// state 2 (already claimed); PreOpen is checked before the state value.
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

		/// <summary>
		/// Shows at most two requirements: index 0 and 1 of reqValueList, each paired with the
		/// activity's condition type at the same index; further entries are not shown. A null list
		/// hides both.
		/// </summary>
		private void UpdateConditionShow()
		{
			if (m_Award.BaseData.reqValueList == null)
			{
				m_RichGridCondition1.gameObject.SetActive(false);
				m_RichGridCondition2.gameObject.SetActive(false);
				m_GridCondition.Reposition();
				return;
			}

			if (m_Award.BaseData.reqValueList.Count > 0)
			{
				m_RichGridCondition1.gameObject.SetActive(true);
				int value = m_Award.BaseData.reqValueList[0];
				m_LabCondition1.text = m_View.OpActivity.GetConditionDesc(0, m_Award.BaseData, m_View.OpActivity.BaseData.charData);
				OP_CONDITION_TYPE type = m_View.OpActivity.GetConditionType(0);
				if (type == OP_CONDITION_TYPE.Recharge || type == OP_CONDITION_TYPE.Consume)
				{
					m_SpriteCondition1.gameObject.SetActive(true);
					m_SpriteCondition1.spriteName = "icon_yuanbao";
					m_SpriteCondition1.MakePixelPerfect();
				}
				else if (type == OP_CONDITION_TYPE.Vip)
				{
					m_SpriteCondition1.gameObject.SetActive(true);
					// For VIP requirements the sprite is named after the required value, e.g.
					// reqValueList[0] = 5 gives "V5".
					m_SpriteCondition1.spriteName = "V" + value;
					m_SpriteCondition1.MakePixelPerfect();
				}
				else
				{
					m_SpriteCondition1.gameObject.SetActive(false);
				}
				m_RichGridCondition1.Reposition();
			}
			else
			{
				m_RichGridCondition1.gameObject.SetActive(false);
			}
			
			if (m_Award.BaseData.reqValueList.Count > 1)
			{
				m_RichGridCondition2.gameObject.SetActive(true);
				int value = m_Award.BaseData.reqValueList[1];
				m_LabCondition2.text = m_View.OpActivity.GetConditionDesc(1, m_Award.BaseData, m_View.OpActivity.BaseData.charData);
				OP_CONDITION_TYPE type = m_View.OpActivity.GetConditionType(1);
				if (type == OP_CONDITION_TYPE.Recharge || type == OP_CONDITION_TYPE.Consume)
				{
					m_SpriteCondition2.gameObject.SetActive(true);
					m_SpriteCondition2.spriteName = "icon_yuanbao";
					m_SpriteCondition2.MakePixelPerfect();
				}
				else if (type == OP_CONDITION_TYPE.Vip)
				{
					m_SpriteCondition2.gameObject.SetActive(true);
					m_SpriteCondition2.spriteName = "V" + value;
					m_SpriteCondition2.MakePixelPerfect();
				}
				else
				{
					m_SpriteCondition2.gameObject.SetActive(false);
				}
				m_RichGridCondition2.Reposition();
			}
			else
			{
				m_RichGridCondition2.gameObject.SetActive(false);
			}
			// The outer grid is laid out again on every path, since either condition block may
			// have changed visibility.
			m_GridCondition.Reposition();
		}

		private void UpdateItemAwardShow()
		{
			// All icons are hidden first, so a null or shorter awardList leaves extra icons
			// hidden.
			HideAwardItems();
			if (m_Award.BaseData.awardList != null)
			{
				for (int i=0; i<m_Award.BaseData.awardList.Count; i++)
				{
					if (i >= m_ItemAwardList.Count)
					{
						GameObject obj = UIHelper.CloneTemplate(m_ItemObjTemp);
						obj.name = i.ToString();

						ItemIcon icon = new ItemIcon(obj);
						m_ItemAwardList.Add(icon);
					}
					// CheckState runs once per item, so it is not called at all when awardList is
					// null or empty.
					m_Award.CheckState();
					m_ItemAwardList[i].RefreshIcon(m_Award.BaseData.awardList[i].type, m_Award.BaseData.awardList[i].tempID,
					                               m_Award.BaseData.awardList[i].num, null);
					m_ItemAwardList[i].Show();
				}
			}
			m_GridItem.Reposition();
		}

		private void HideAwardItems()
		{
			for (int i=0; i<m_ItemAwardList.Count; i++)
			{
				m_ItemAwardList[i].Hide();
			}
		}

		/// <summary>
		/// Only state 1 sends a claim request, using the award's Oid and its BaseData id; state 2
		/// does nothing here, and the row itself is not changed until SetData runs again.
		/// </summary>
		private void OnClickBtnGet()
		{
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
