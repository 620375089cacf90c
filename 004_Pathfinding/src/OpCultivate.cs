/*
 * Lists the award rows of one operational activity, with a countdown label above them. Init looks
 * up the widgets. Show and RefreshView then reorder the activity's awards and fill pooled row
 * wrappers, which are clones of a template. Every row formats its condition text with the
 * condition type read from the activity's first reqTypeList entry. Each row shows its reward icons
 * and sets its claim button from the award's OpenState and BaseData.state. Clicking a claimable
 * row sends a claim request carrying the activity Oid and the award id. UpdateTicks rewrites the
 * countdown text on every tick.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using netData;

public class OpCultivate:OpActivityTemplate
{
	private UILabel m_LabTime;
	private UIScrollView m_Scroll;
	private UIGrid m_GridItemAwards;
	private GameObject m_AwardTemp;
	/// <summary>
	/// Pool of row wrappers, reused by index; it only grows, and rows not needed in a refresh stay
	/// hidden.
	/// </summary>
	private List<AwardGroup> m_AwardGroupList = new List<AwardGroup>();
	
	/// <summary>
	/// One award row: the constructor binds its widgets once, then SetData may be called any number
	/// of times as the row is reused for different awards.
	/// </summary>
	private sealed class AwardGroup
	{
		private GameObject m_GroupObj;
		private UILabel m_LabCondition;
		private UIGrid m_GridItem;
		private GameObject m_ItemObjTemp;
		private OpActivityAward m_Award;
		private List<ItemIcon> m_ItemAwardList = new List<ItemIcon>();
		private UIButton m_BtnGet;
		private UILabel m_LabBtnGet;
		public OP_CONDITION_TYPE m_Type;
		
		public AwardGroup(GameObject obj,OpCultivate view)
		{
			m_GroupObj = obj;
			m_LabCondition = UIHelper.GetChild<UILabel>(obj,"LabelCondition");
			m_LabBtnGet = UIHelper.GetChild<UILabel>(obj,"BtnGet/Label");
			m_BtnGet = UIHelper.GetChild<UIButton>(obj,"BtnGet");
			m_GridItem = UIHelper.GetChild<UIGrid>(obj,"ItemGrid");
			m_ItemObjTemp = UIHelper.GetChild(obj,"ItemGrid/iconPre");
			// Registered once per row; the handler reads m_Award at click time, so it acts on
			// whatever award SetData bound last.
			EventDelegate.Add(m_BtnGet.onClick, OnClickBtnGet);

		}

		public void SetData(OpActivityAward award,OP_CONDITION_TYPE cultivateType)
		{
			m_Award = award;
			// Re-enabled on every call because a reused row may still be disabled from the award
			// it showed before.
			m_BtnGet.isEnabled = true;
			m_Type = cultivateType;
			UpdateConditionShow();
			UpdateItemAwardShow();

			// PreOpen takes precedence over BaseData.state and leaves the button enabled, so a
			// click shows the not-open popup.
			if(award.OpenState ==OP_STATE.PreOpen)
			{
				m_LabBtnGet.text = UIHelper.GetReplaceText("NotOpen");
			}
			else
			{
				// State 0 (unfinished) and 2 (already claimed) disable the button, and 1 leaves it
				// claimable; any other value keeps the previous label text.
				if(award.BaseData.state==0)
				{
					m_LabBtnGet.text = UIHelper.GetReplaceText("UnFinished");
					m_BtnGet.isEnabled = false;
				}
				else if(award.BaseData.state == 1)
				{
					m_LabBtnGet.text = UIHelper.GetReplaceText("GetReward");
				}
				else if(award.BaseData.state == 2)
				{
					m_LabBtnGet.text = UIHelper.GetReplaceText("HaveGottenReward");
					m_BtnGet.isEnabled = false;
				}
			}
		}
		
		private void UpdateConditionShow()
		{
			string cndStr=string.Empty;

			// For Hero, reqValueList[0] and the joined hero requirements fill the TargetHero text;
			// Gem and Equip build their whole text themselves; any other type leaves the label
			// empty.
			if(m_Type == OP_CONDITION_TYPE.Hero)
			{
				cndStr = UIHelper.GetReplaceText("TargetHero",
					m_Award.BaseData.reqValueList[0],
					GetHeroAwardCondition());
			}
			else if(m_Type == OP_CONDITION_TYPE.Gem)
			{
				cndStr = GetGemAwardCondition();
			}
			else if(m_Type == OP_CONDITION_TYPE.Equip)
			{
				cndStr = GetEquipAwardCondition();
			}

			m_LabCondition.text = cndStr;
		}
		
		private void UpdateItemAwardShow()
		{
			// All pooled icons are hidden first, so a row reused for fewer rewards shows no
			// leftovers: with 4 old icons and 2 new rewards, icons 2 and 3 stay hidden.
			HideAwardItems();
			if(m_Award.BaseData.awardList != null)
			{
				for (int i = 0; i < m_Award.BaseData.awardList.Count; i++)
				{
					// Icons are cloned lazily, only when the reward count exceeds the pool, and
					// each clone is named by its index.
					if(i >= m_ItemAwardList.Count)
					{
						GameObject clone = UIHelper.CloneTemplate(m_ItemObjTemp);
						clone.name = i.ToString();
						ItemIcon item = new ItemIcon(clone);
						m_ItemAwardList.Add(item);
					}
					m_Award.CheckState();
					m_ItemAwardList[i].RefreshIcon(
						m_Award.BaseData.awardList[i].type,
						m_Award.BaseData.awardList[i].tempID,
						m_Award.BaseData.awardList[i].num,null);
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
		/// PreOpen and state 0 only show a popup, state 1 sends the claim request, and state 2 does
		/// nothing (its button is already disabled).
		/// </summary>
		private void OnClickBtnGet()
		{
			if(m_Award.OpenState ==OP_STATE.PreOpen)
			{
				GUIManager.Instance.ShowPopView("OpNotOpen");
			}
			else
			{
				if(m_Award.BaseData.state == 0)
				{
					GUIManager.Instance.ShowPopView("TemporarilyNoOpen");
				}
				else if(m_Award.BaseData.state == 1)
				{
					NetLogicManager.Instance.GetNetLogic<CommonNetLogic> ().SendReqGetOpAward(m_Award.Oid, m_Award.BaseData.id);
				}
			}
		}
		
		//合成装备条件
		private string GetCompoundEquipCondition()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			//合成装备条件
			int count = 0;
			if(m_Award.BaseData.reqValueList .Count>0)
			{
				count = m_Award.BaseData.reqValueList[0];
			}
			string colorStr = string.Empty;
			if(m_Award.BaseData.reqList.Count>1)
			{
				colorStr = UIHelper.GetQualityDescStr(m_Award.BaseData.reqList[1].value);
			}
			
			sb.Append(UIHelper.GetReplaceText("SynthesisEquip",count,colorStr)); 
			return sb.ToString();
		}
		
		private string GetCompoundGemCondition()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			//合成宝石条件
			int count = 0;
			if(m_Award.BaseData.reqValueList .Count>0)
			{
				count = m_Award.BaseData.reqValueList[0];
			}
			
			int level = 0;
			if(m_Award.BaseData.reqList.Count>1)
			{
				level = m_Award.BaseData.reqList[1].value;
			}
			
			sb.Append(UIHelper.GetReplaceText("SynthesisGem",count,level)); 
			return sb.ToString();
		}

		/// <summary>
		/// Appends one phrase per requirement with the "or" text between them but not after the
		/// last; Level, Star, Color gives Lv + or + Star + or + Color. An unknown reqType adds no
		/// phrase but still gets a separator.
		/// </summary>
		private string GetHeroAwardCondition()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			for (int i = 0; i < m_Award.BaseData.reqList.Count; i++)
			{
				OperateReqData oeData = m_Award.BaseData.reqList[i];
				OP_CULTIVATE_HERO opCultivateHeroType = (OP_CULTIVATE_HERO)oeData.reqType;
				if(opCultivateHeroType == OP_CULTIVATE_HERO.Level)
				{
					sb.Append(UIHelper.GetReplaceText("TargetHeroLv",oeData.value));
					
				}
				else if(opCultivateHeroType == OP_CULTIVATE_HERO.Star)
				{
					sb.Append(UIHelper.GetReplaceText("TargetHeroStar",oeData.value));
					
				}
				else if(opCultivateHeroType == OP_CULTIVATE_HERO.Color)
				{
					sb.Append(UIHelper.GetReplaceText("TargetHeroColor",
						UIHelper.GetQualityDescStr(oeData.value)));
					
				}
				else if(opCultivateHeroType == OP_CULTIVATE_HERO.SkillLevel)
				{
					sb.Append(UIHelper.GetReplaceText("TargetHeroSkillLv",
						oeData.value,
						oeData.value2));
					
				}
				else if(opCultivateHeroType == OP_CULTIVATE_HERO.SkillAct)
				{
					sb.Append(UIHelper.GetReplaceText("TargetHeroSkillActive",
						oeData.value));
				}
				
				if( i< m_Award.BaseData.reqList.Count -1)
					sb.Append(UIHelper.GetReplaceText("or"));
			}
			return sb.ToString();
		}
		
		private string GetGemAwardCondition()
		{
			// Fewer than two requirements yields empty text, which guards the reqList[1] reads
			// below; reqValueList[0] is read unchecked, so it needs at least one value.
			if(m_Award.BaseData.reqList.Count<2)
				return string.Empty;

			int count = m_Award.BaseData.reqValueList[0];
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			int type =m_Award.BaseData.reqList[0].reqType;
			// In the Synthesis branch, reqList[0].value picks the operation phrase and
			// reqList[1].value is the gem level, and the text returns without the TargetGem
			// wrapper. Otherwise every requirement is appended and the result is wrapped with the
			// count.
			if(type == (int)OP_CULTIVATE_GEM.Synthesis)
			{
				int operationType = m_Award.BaseData.reqList[0].value;//0:操作 1成功 2失败
				int levelCondition = m_Award.BaseData.reqList[1].value;
				if(operationType == 0)
				{
					sb.Append(UIHelper.GetReplaceText("SynthesisOperation"));
				}
				else if(operationType == 1)
				{
					sb.Append(UIHelper.GetReplaceText("SuccessfulSynthesis"));
				}
				else if(operationType == 2)
				{
					sb.Append(UIHelper.GetReplaceText("SynthesisFailure"));
				}

				sb.Append(UIHelper.GetReplaceText("SynthesisGem",count,levelCondition));
				return sb.ToString();
			}
			else
			{
				for (int i = 0; i < m_Award.BaseData.reqList.Count; i++)
				{
					OperateReqData oeData = m_Award.BaseData.reqList[i];
					OP_CULTIVATE_GEM opCultivateType = (OP_CULTIVATE_GEM)oeData.reqType;
					if(opCultivateType == OP_CULTIVATE_GEM.Level)
					{
						sb.Append(UIHelper.GetReplaceText("TargetHeroLv",oeData.value));
					}
					else if(opCultivateType == OP_CULTIVATE_GEM.Type)
					{
						// The item type name is wrapped in NGUI color markup, so it renders red.
						sb.Append("[ff0000]");sb.Append(UIHelper.GetItemType(1,oeData.value));sb.Append("[-]");
					}
				}
			}

			return UIHelper.GetReplaceText("TargetGem",count,sb.ToString());
		}
		
		
		
		private string GetEquipAwardCondition()
		{
			if(m_Award.BaseData.reqList.Count<2)
				return string.Empty;

			int count = m_Award.BaseData.reqValueList[0];
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			int type =m_Award.BaseData.reqList[0].reqType;
			// Same layout as the gem condition, except that reqList[1].value is a quality turned
			// into its text through GetQualityDescStr.
			if(type == (int)OP_CULTIVATE_EQUIP.Synthesis)
			{
				int operationType = m_Award.BaseData.reqList[0].value;//0:操作 1成功 2失败
				int colorCondition = m_Award.BaseData.reqList[1].value;
				if(operationType == 0)
				{
					sb.Append(UIHelper.GetReplaceText("SynthesisOperation"));
				}
				else if(operationType == 1)
				{
					sb.Append(UIHelper.GetReplaceText("SuccessfulSynthesis"));
				}
				else if(operationType == 2)
				{
					sb.Append(UIHelper.GetReplaceText("SynthesisFailure"));
				}

				sb.Append(UIHelper.GetReplaceText("SynthesisEquip",count,UIHelper.GetQualityDescStr(colorCondition)));

				return sb.ToString();
			}
			else
			{
				for (int i = 0; i < m_Award.BaseData.reqList.Count; i++)
				{
					OperateReqData oeData = m_Award.BaseData.reqList[i];
					OP_CULTIVATE_EQUIP opCultivateType = (OP_CULTIVATE_EQUIP)oeData.reqType;
					if(opCultivateType == OP_CULTIVATE_EQUIP.Color)
					{
						sb.Append(UIHelper.GetReplaceText("TargetHeroColor",UIHelper.GetQualityDescStr(oeData.value)));
					}
					else if(opCultivateType == OP_CULTIVATE_EQUIP.Wash)
					{
						sb.Append(UIHelper.GetReplaceText("TargetEquiptWash",oeData.value,oeData.value2));
					}
				}
			}

			return UIHelper.GetReplaceText("TargetEquipt",count,sb.ToString());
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
	
	public OpCultivate (GameObject tempObj, OpActivityView view,int tempId) : base (tempObj, view,tempId)
	{

	}
	
	protected override void Init()
	{
		base.Init();
		m_Scroll = UIHelper.GetChild<UIScrollView>(m_Obj,"AwardView");
		m_AwardTemp = UIHelper.GetChild(m_Obj,"AwardView/AwardsGrid/Award");
		m_LabTime = UIHelper.GetChild<UILabel>(m_Obj,"LabelTime");
		m_GridItemAwards = UIHelper.GetChild<UIGrid>(m_Obj,"AwardView/AwardsGrid");
	}

	public override void RefreshView()
	{
		base.RefreshView();
		UpdateAwardsShow();
	}

	/// <summary>
	/// The scroll position is reset before refreshing, so the list opens at its start.
	/// </summary>
	public override void Show()
	{
		base.Show();
		m_Scroll.ResetPosition();
		RefreshView();
	}

	/// <summary>
	/// The remaining time shown depends on the state: time to open, time to end or time to close.
	/// Any other state leaves the label unchanged.
	/// </summary>
	public override void UpdateTicks()
	{
		base.UpdateTicks();
		if(m_OpActivity.State == OP_STATE.PreOpen)
		{
			m_LabTime.text = UIHelper.GetReplaceText("OpStartLeftTime",CommonHelper.GetTimeSpan(m_OpActivity.LeftOpenTime));
		}
		else if(m_OpActivity.State ==OP_STATE.Opening)
		{
			m_LabTime.text = UIHelper.GetReplaceText("OpEndLeftTime",CommonHelper.GetTimeSpan(m_OpActivity.LeftEndTime));
		}
		else if(m_OpActivity.State == OP_STATE.End)
		{
			m_LabTime.text = UIHelper.GetReplaceText("OpCloseLeftTime",CommonHelper.GetTimeSpan(m_OpActivity.LeftCloseTime));
		}
	}

    private void UpdateAwardsShow()
	{
		HideAwardGroups();
		// One condition type, from the activity's first reqTypeList entry, applies to every row;
		// the list must not be empty.
		OP_CONDITION_TYPE conditionType = (OP_CONDITION_TYPE)this.OpActivity.BaseData.reqTypeList[0];
		int awardCount = 0;

		// SortAward reorders m_OpActivity.AwardList itself and returns that same list.
		List<OpActivityAward> li = SortAward(m_OpActivity.AwardList); 
		for (int i = 0; i < li.Count; i++)
        {
			// Skipped awards use no row, so awardCount counts only shown rows: with awards [Close,
			// Opening, Opening], rows 0 and 1 are filled.
			if((int)li[i].OpenState ==(int)OP_STATE.PreOpen || li[i].OpenState == OP_STATE.Close)
			{
				continue;
			}
		
			if(awardCount >= m_AwardGroupList.Count)
			{
				GameObject clone = UIHelper.CloneTemplate(m_AwardTemp);
				clone.name =awardCount.ToString();
				AwardGroup group = new AwardGroup(clone,this);
				m_AwardGroupList.Add(group);
			}
			m_AwardGroupList[awardCount].Show();
			m_AwardGroupList[awardCount].SetData(li[i],conditionType);
			awardCount++;
		}

		m_GridItemAwards.Reposition();
	}

	/// <summary>
	/// Partitions the list while keeping relative order within each group: state 1 first, then
	/// state 0, then all other states. For example, states [2,0,1,1,0] become [1,1,0,0,2].
	/// </summary>
	private List<OpActivityAward> SortAward(List<OpActivityAward> list)
	{
		List<OpActivityAward> okList=new List<OpActivityAward>();
		List<OpActivityAward> noList = new List<OpActivityAward>();
		
		for(int i = 0;i<list.Count;i++){
			if(list[i].BaseData.state == 1){
				okList.Add(list[i]);
			}
		}
		for(int i = 0;i<list.Count;i++){
			if(list[i].BaseData.state == 0){
				noList.Add(list[i]);
			}
		}
		
		for(int i=0;i<okList.Count;i++){
			list.Remove(okList[i]);
		}
		for(int i=0;i<noList.Count;i++){
			list.Remove(noList[i]);
		}
		
		okList.InsertRange(okList.Count, noList);
		list.InsertRange(0, okList);
		
		return list;
	}

	private void HideAwardGroups()
	{
		for (int i = 0; i < m_AwardGroupList.Count; i++)
		{
			m_AwardGroupList[i].Hide();
		}
	}
}
