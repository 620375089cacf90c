/*
 * Shows a limited-time activity panel whose awards are unlocked by one main condition: recharge,
 * consumption, VIP level, player level, online time or login count. Show resets the scroll view
 * and calls RefreshView, which rewrites the condition header and then rebuilds the award list.
 * Award rows are pooled AwardGroup instances cloned from one template and kept in
 * m_AwardGroupList; they are hidden and refilled on every refresh rather than destroyed.
 * UpdateTicks rewrites the countdown for the current activity phase and, for online-time
 * activities, advances the stored online time. Each row's button sends a claim request when its
 * award is claimable.
 */
using UnityEngine;
using System.Collections.Generic;

public class OpGetAward2 : OpActivityTemplate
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
	/// Pool of award rows that only grows; entries are reused by index across refreshes, so row N
	/// shows the Nth visible award of the latest refresh.
	/// </summary>
	private List<AwardGroup> m_AwardGroupList = new List<AwardGroup>();

	public OpGetAward2(GameObject tempObj, OpActivityView view, int tempId)
		: base(tempObj, view, tempId)
	{

	}

	/// <summary>
	/// Resolves widgets by child path under m_Obj after the base initialisation; m_AwardTemp is the
	/// row template that UpdateAwardsShow clones.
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
		base.UpdateTicks();

		// The countdown depends on the phase: time until opening, until ending, or until closing.
		// Any other state leaves the label unchanged.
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

		// For online-time activities the counter in the shared char data goes up by one on each
		// call and is shown divided by 60 with integer division, so 119 shows 1 and 120 shows 2.
		// UpdateConditionShow reads the same counter.
		if (m_OpActivity.MainConditionType == OP_CONDITION_TYPE.OnlineTime)
		{
			m_OpActivity.BaseData.charData.onlineTime ++;
			m_LabFinishValue.text = (m_OpActivity.BaseData.charData.onlineTime / 60).ToString();
		}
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
		// The scroll position is reset before the rows are rebuilt, so the list starts from its
		// initial position each time the panel is shown.
		m_Scroll.ResetPosition();
		RefreshView();
	}

	private void UpdateConditionShow()
	{
		// The optional header elements are hidden and the texts cleared first, so each branch
		// switches on only what it needs and nothing lingers from a previous type. A type not
		// listed below leaves an empty left label and no extras.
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
			// Recharge and Consume both show the accumulated amount followed by the same currency
			// icon.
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
			// VIP shows no number, only a sprite named from the player's level. For example, VIP 3
			// selects "V3".
			m_SpriteRight.spriteName = "V" + GamePlayer.Instance.Vip;
		}
		else if (type == OP_CONDITION_TYPE.Level)
		{
			m_LabLeft.text = UIHelper.GetReplaceText("OpPlayerLevel");
			m_LabFinishValue.gameObject.SetActive(true);
			m_LabFinishValue.text = "Lv." + GamePlayer.Instance.Lv.ToString();
		}
		else if (type == OP_CONDITION_TYPE.OnlineTime)
		{
			m_LabLeft.text = UIHelper.GetReplaceText("OpOnlineTime");
			m_LabFinishValue.gameObject.SetActive(true);
			m_LabFinishValue.text = (m_OpActivity.BaseData.charData.onlineTime / 60).ToString();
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
		// These run for every type, because the set of visible children and the sprite change
		// between types and the grid must be laid out again.
		m_SpriteRight.MakePixelPerfect();
		m_RichGrid.Reposition();
	}

	private void UpdateAwardsShow()
	{
		// All rows are hidden first and only the first count rows are shown again, so surplus
		// pooled rows stay hidden when fewer awards qualify.
		HideAwardGroups();
		int count = 0;

		var awardList = SortAward(m_OpActivity.AwardList);
		for (int i = 0; i < awardList.Count; i++)
		{
			// Awards in the PreOpen or Close state get no row, so count indexes visible rows
			// rather than positions in awardList.
			if (awardList[i].OpenState == OP_STATE.PreOpen || awardList[i].OpenState == OP_STATE.Close)
				continue;
			// When count reaches the pool size, one new clone is added and named after its row
			// index; the third row ever created is named "2".
			if (count >= m_AwardGroupList.Count)
			{
				GameObject newObj = UIHelper.CloneTemplate(m_AwardTemp);
				newObj.name = count.ToString();
				AwardGroup awardGroup = new AwardGroup(newObj, this);
				m_AwardGroupList.Add(awardGroup);
			}
			// Rows are shown before their data is set. The grid is flagged for repositioning once,
			// after the loop.
			m_AwardGroupList[count].Show();
			m_AwardGroupList[count].SetData(awardList[i]);
			count++;
		}

		m_GridItemAwards.repositionNow = true;
	}

	/// <summary>
	/// Reorders the passed list in place and returns that same list: state 1 entries first, then
	/// state 0, then every other state, each group keeping its original order. For example, states
	/// [2,0,1,2,1] become [1,1,0,2,2]. The caller passes m_OpActivity.AwardList itself, so that
	/// list stays rearranged.
	/// </summary>
	private List<OpActivityAward> SortAward(List<OpActivityAward> list)
	{
		List<OpActivityAward> canGetList = new List<OpActivityAward>();
		List<OpActivityAward> isGetList = new List<OpActivityAward>();
		for (int i = 0; i < list.Count; i++)
		{
			if (list[i].BaseData.state == 1)
			{
				canGetList.Add(list[i]);
			}
		}

		for (int i = 0; i < list.Count; i++)
		{
			if (list[i].BaseData.state == 0)
			{
				isGetList.Add(list[i]);
			}
		}

		// Remove deletes the first matching reference, so each collected award leaves the list
		// once and only awards of other states remain.
		for (int i = 0; i < canGetList.Count; i++)
		{
			list.Remove(canGetList[i]);
		}

		for (int i = 0; i < isGetList.Count; i++)
		{
			list.Remove(isGetList[i]);
		}

		// The claimable and unfinished groups are joined in that order, then placed ahead of the
		// remaining awards.
		canGetList.InsertRange(canGetList.Count, isGetList);
		list.InsertRange(0, canGetList);

		return list;
	}

	private void HideAwardGroups()
	{
		for (int i = 0; i < m_AwardGroupList.Count; i++)
		{
			m_AwardGroupList[i].Hide();
		}
	}

	/// <summary>
	/// One pooled award row: a condition line, up to two claim costs, the first prize item, and a
	/// claim button that acts on the row's current award.
	/// </summary>
	private class AwardGroup
	{
		private GameObject m_GroupObj;
		private OpGetAward2 m_View;

		private UIRichGrid m_RichGridCondition1;
		private UILabel m_LabCondition1;
		private UISprite m_SpriteCondition1;

		private UILabel m_LabBtnGet;
		private UIButton m_BtnGet;

		private ItemIcon m_PrizeItem;


		private OpActivityAward m_Award;


		private UILabel m_LblGetCost1;
		private UILabel m_LblGetCost2;
		private UISprite m_SpGetCost1;
		private UISprite m_SpGetCost2;
		private UIRichGrid m_RichCost1;
		private UIRichGrid m_RichCost2;




		public AwardGroup(GameObject obj, OpGetAward2 view)
		{
			m_GroupObj = obj;
			m_View = view;
			m_RichGridCondition1 = UIHelper.GetChild<UIRichGrid>(obj, "Condition/Condition1");
			m_LabCondition1 = UIHelper.GetChild<UILabel>(obj, "Condition/Condition1/LabelCondition");
			m_SpriteCondition1 = UIHelper.GetChild<UISprite>(obj, "Condition/Condition1/SpriteCondition");
			m_PrizeItem = new ItemIcon(UIHelper.GetChild(obj, "Item"));
			m_LabBtnGet = UIHelper.GetChild<UILabel>(obj, "BtnGet/Label");
			m_BtnGet = UIHelper.GetChild<UIButton>(obj, "BtnGet");
			m_LblGetCost1 = UIHelper.GetChild<UILabel>(obj, "NeedCost/Cost1/Label");
			m_LblGetCost2 = UIHelper.GetChild<UILabel>(obj, "NeedCost/Cost2/Label");
			m_SpGetCost1 = UIHelper.GetChild<UISprite>(obj, "NeedCost/Cost1/Sprite");
			m_SpGetCost2 = UIHelper.GetChild<UISprite>(obj, "NeedCost/Cost2/Sprite");
			m_RichCost1 = UIHelper.GetChild<UIRichGrid>(obj, "NeedCost/Cost1");
			m_RichCost2 = UIHelper.GetChild<UIRichGrid>(obj, "NeedCost/Cost2");
			



			// The handler is registered once, at construction. It reads m_Award, so a reused row
			// always acts on the award SetData assigned last.
			EventDelegate.Add(m_BtnGet.onClick, OnClickBtnGet);
		}

		public void SetData(OpActivityAward award)
		{
			m_Award = award;
			UpdateConditionShow();

			UpdateCostCondition();

			UpdateItemAwardShow();

			// The button is re-enabled before the checks because pooled rows keep the disabled
			// flag from their previous award. States 0 and 2 disable it, while state 1 and PreOpen
			// leave it enabled.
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
		/// Only the first required value is shown, and a null or empty list hides the condition
		/// line. The sprite follows condition type 0: the currency icon for recharge and consume,
		/// "V" plus the value for VIP (a required value of 5 gives "V5"), and none otherwise.
		/// </summary>
		private void UpdateConditionShow()
		{
			if (m_Award.BaseData.reqValueList == null)
			{
				m_RichGridCondition1.gameObject.SetActive(false);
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
					m_SpriteCondition1.spriteName = "V" + value.ToString();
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
		}



		private void UpdateCostCondition()
		{
			// Both cost slots are hidden first so a reused row does not keep a slot from its
			// previous award. Slot 1 appears when there is at least one entry and slot 2 when
			// there are at least two; entries past the second are not shown.
			m_RichCost1.gameObject.SetActive(false);
			m_RichCost2.gameObject.SetActive(false);
			if (m_Award.BaseData.receiveNeedList == null)
			{
				m_RichCost1.gameObject.SetActive(false);
				m_RichCost2.gameObject.SetActive(false);
				return;
			}

			if (m_Award.BaseData.receiveNeedList.Count > 0)
			{
				m_RichCost1.gameObject.SetActive(true);

				OP_REQ_TYPE type = (OP_REQ_TYPE)m_Award.BaseData.receiveNeedList[0].reqType;
				m_LblGetCost1.text = m_Award.GetReceiveCostStr(0, m_SpGetCost1);
				m_LblGetCost1.MakePixelPerfect();
				// The cost sprite is passed to GetReceiveCostStr together with the index, and it
				// is shown only for the Coin and Gold cost types.
				if (type == OP_REQ_TYPE.Coin || type == OP_REQ_TYPE.Gold)
				{
					m_SpGetCost1.gameObject.SetActive(true);
				}
				else
				{
					m_SpGetCost1.gameObject.SetActive(false);
				}

				m_RichCost1.Reposition();
			}

			if (m_Award.BaseData.receiveNeedList.Count > 1)
			{
				m_RichCost2.gameObject.SetActive(true);

				OP_REQ_TYPE type = (OP_REQ_TYPE)m_Award.BaseData.receiveNeedList[1].reqType;
				m_LblGetCost2.text = m_Award.GetReceiveCostStr(1, m_SpGetCost2);
				m_LblGetCost2.MakePixelPerfect();
				if (type == OP_REQ_TYPE.Coin || type == OP_REQ_TYPE.Gold)
				{
					m_SpGetCost2.gameObject.SetActive(true);
				}
				else
				{
					m_SpGetCost2.gameObject.SetActive(false);
				}

				m_RichCost2.Reposition();
			}
		}


		private void UpdateItemAwardShow()
		{
			// Only the first entry of awardList is displayed. With no entries, the prize icon is
			// not touched.
			if (m_Award.BaseData.awardList != null && m_Award.BaseData.awardList.Count > 0)
			{
				netData.AwardData award = m_Award.BaseData.awardList[0];
				m_Award.CheckState();
				m_PrizeItem.RefreshIcon(award.type, award.tempID, award.num);
				m_PrizeItem.Show();
			}
		}

		/// <summary>
		/// Follows the states used by SetData: PreOpen and state 0 open popups, and state 1 sends a
		/// claim with the activity's Oid and the award id. Any other state, such as 2, does
		/// nothing.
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
