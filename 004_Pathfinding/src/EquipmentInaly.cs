/*
 * Runs the gem picker panel that slides out beside an EquipIntensify's inlay screen. The parent
 * calls ShowView with a slot index and an Equip. The panel then tweens in and lists every owned
 * gem whose type suits the equipment and whose required level is within its enhancement level, or
 * shows drop-source links when none qualify. Clicking a gem row tells the parent's m_EquipInlay to
 * inlay or un-inlay at the stored slot index, depending on the row's toggle state. Gem and
 * drop-source rows are pooled: cloned from templates on demand, reused on later shows and hidden
 * when surplus.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class EquipmentInaly : IView
{

	private GameObject m_objSelect;
	private GameObject m_wgtInlaySelect;
	private UIGrid m_objGrid;
	private GameObject m_specInlayItem;
	private UIButton m_btnReset;
	private UIScrollView m_scrollView;

	private GameObject m_objGet;
	private GameObject m_objLevelTemplate;
	private UIGrid m_gridLevel;


	private EquipIntensify m_EquipIntensify;
	private List<SpecGemItem> m_SpecGemList = new List<SpecGemItem>();
	private List<SpecLevelItem> m_levelList = new List<SpecLevelItem>();

	/// <summary>
	/// The slot index given by ShowView. It stays -1 until the first call and is passed back to the
	/// parent's inlay view on every selection or reset.
	/// </summary>
	private int m_curIndex = -1;
	/// <summary>
	/// Drop sources offered when no gem qualifies, filled once by InitDropList.
	/// </summary>
	private List<DropSourceType> m_nDropIndexList = new List<DropSourceType> ();

	private TweenAlpha m_TweenAlpha;
	private TweenPosition m_TweenPosition;

	private Vector3 m_Pos_Origin;
	private Vector3 m_Pos_Change;


	private ItemManager m_ItemManager;

	/// <summary>
	/// Guards the show and hide tweens. ShowView while already shown only updates m_curIndex and
	/// m_curEquip without refilling the gem list.
	/// </summary>
	private bool _isShow;

	public EquipmentInaly(GameObject wgt,EquipIntensify parent)
	{
		m_wgtInlaySelect = wgt;
		m_EquipIntensify = parent;

		m_ItemManager = GamePlayer.Instance.GetItemManager();

		// WidgetInit records the panel's current local position as the tween origin, so it must
		// run before any tween has moved the panel.
		WidgetInit();
        InitDropList();
		AddTweenComponent();
	}


    void InitDropList()
    {
        if(m_nDropIndexList != null)
        {
            m_nDropIndexList.Add(DropSourceType.Arena);
            m_nDropIndexList.Add(DropSourceType.Fusion);
        }
    }


	void WidgetInit()
	{
		//宝石的选择界面
        
		m_objSelect = UIHelper.GetChild(m_wgtInlaySelect, "Select");
		m_objGrid = UIHelper.GetChild<UIGrid>(m_wgtInlaySelect, "Select/Scroll View/Grid");
		// Switches the grid to custom sorting so Reposition orders the rows with ItemSort.
		m_objGrid.sorting = UIGrid.Sorting.Custom;
		m_objGrid.onCustomSort += ItemSort;
		m_specInlayItem = UIHelper.GetChild(m_wgtInlaySelect, "Select/Scroll View/Grid/SpecJewelItem");
		m_btnReset = UIHelper.GetChild<UIButton>(m_wgtInlaySelect, "Select/Btn_Inlay");
		EventDelegate.Add(m_btnReset.onClick, OnBtnResetClick);
		m_scrollView = UIHelper.GetChild<UIScrollView>(m_wgtInlaySelect, "Select/Scroll View");

		//无宝石的超链接界面
		m_objGet = UIHelper.GetChild(m_wgtInlaySelect, "Get");
		m_gridLevel = UIHelper.GetChild<UIGrid>(m_wgtInlaySelect, "Get/Scroll View/Grid");
		m_objLevelTemplate = UIHelper.GetChild(m_wgtInlaySelect, "Get/Scroll View/Grid/SpecLevelItem");




		m_Pos_Origin = m_wgtInlaySelect.transform.localPosition;
		// The slide target is the origin shifted 377 units along x, with z forced to 0. For
		// example, (100, 50, 0) becomes (477, 50, 0).
		m_Pos_Change = new Vector3(m_Pos_Origin.x + 377, m_Pos_Origin.y, 0);
	}

	void AddTweenComponent()
	{
		m_TweenAlpha = m_wgtInlaySelect.GetComponent<TweenAlpha>();
		// An existing tween on the panel is reused; only a newly added one gets the EaseOut curve.
		if (m_TweenAlpha == null)
		{
			m_TweenAlpha = m_wgtInlaySelect.AddComponent<TweenAlpha>();
			m_TweenAlpha.method = UITweener.Method.EaseOut;
		}

		// Disabled so neither tween plays until ShowView starts them.
		m_TweenAlpha.enabled = false;

		m_TweenPosition = m_wgtInlaySelect.GetComponent<TweenPosition>();
		if (m_TweenPosition == null)
		{
			m_TweenPosition = m_wgtInlaySelect.AddComponent<TweenPosition>();
			m_TweenPosition.method = UITweener.Method.EaseOut;
		}

		m_TweenPosition.enabled = false;
		




	}

public void JewelListInit(Equip equip)
	{
		int curIndex = 0;
		ResetAllTog();

		// Gem types the equipment accepts, based on its kind and required army.
		List<GemType> gemType = GamePlayer.Instance.GetEquipManager().GetGemEnabledUse(equip.BaseData.m_kind, equip.BaseData.m_reqArmy);

		foreach (var pair in m_ItemManager.ItemDic)
		{
			Item itemData = pair.Value;
            if (!gemType.Contains((GemType)itemData.BaseData.m_subType))
				continue;
            // A gem qualifies only with main type 1 and a required level no higher than the
            // equipment's enhancement level. For example, IntenLv 10 accepts a gem with m_reqLv 10
            // and rejects one with 11.
            if (itemData.BaseData.m_mainType == 1 && itemData.BaseData.m_reqLv <= equip.IntenLv)
			{

				// Rows are pooled: a new one is cloned from the template only when the pool is
				// smaller than the number of gems found so far.
				if (m_SpecGemList.Count < curIndex + 1)
				{
					GameObject item = CloneTemplate(m_specInlayItem);
					SpecGemItem specItem = new SpecGemItem(item, this);
					m_SpecGemList.Add(specItem);
				}
				m_SpecGemList[curIndex].UpdateData(itemData);
				curIndex++;

			}
		}
		// Exactly one of the two panels is active: the gem list when at least one gem qualified,
		// otherwise the drop-source panel.
		m_objSelect.SetActive(curIndex != 0);

		m_objGet.SetActive(curIndex == 0);

		if (curIndex == 0)
		{
			UpdateDropSource();
		}

		for (int i = curIndex; i < m_SpecGemList.Count; i++)
		{
			m_SpecGemList[i].HideItem();
		}

		// Reposition applies ItemSort, so rows are ordered by quality and level rather than by
		// dictionary order.
		m_objGrid.Reposition();
	}

    //创建超链接控件
    public void UpdateDropSource()
    {
        SpecLevelItem item;

        int count = m_nDropIndexList.Count;
        for (int i = 0; i < count; i++)
        {
            // Level rows are cloned on demand, like the gem rows, and reused on later calls.
            if (m_levelList.Count <= i)
            {
                GameObject temp = CloneTemplate(m_objLevelTemplate);
                temp.SetActive(true);
                item = new SpecLevelItem(temp);
                m_levelList.Add(item);

                
            }
            m_levelList[i].Show();

            // Arena entries get argument 0 and Fusion entries 1. Any other source type hides its
            // row.
            if (m_nDropIndexList[i] == DropSourceType.Arena)
            {
                m_levelList[i].LevelItemUpdate (m_nDropIndexList[i],0);
            }
            else if(m_nDropIndexList[i] == DropSourceType.Fusion)
            {
                m_levelList[i].LevelItemUpdate(m_nDropIndexList[i], 1);
            }
            else
            {
                m_levelList[i].Hide();
            }
        }

        

        for (int i = count; i < m_levelList.Count; i++)
        {
            if (m_levelList [i] != null) {
                m_levelList[i].Hide();
            }
        }

        // Requests a re-layout on the grid's next update instead of repositioning immediately.
        m_gridLevel.repositionNow = true;
    }



    //宝石button选中直接安装
    void OnSelectItem(long uid)
    {
        AudioManager.Instance.Play2DSound("Sound_130029");

        // Clears every other row's toggle so at most the clicked row stays selected.
        ResetOtherTog(uid);
        // The uid is parsed from the clicked button's object name, which SpecGemItem.UpdateData
        // set to the item's Uid.
        long select_uid = long.Parse(UIButton.current.gameObject.name);
        UIToggle tog = UIButton.current.gameObject.GetComponent<UIToggle>();
        // The toggle's state after the click decides the action: on sends the gem to
        // ShowInlayGain, off calls ShowUnInlay for the same slot.
        if (tog.value)
        {
            m_EquipIntensify.m_EquipInlay.ShowInlayGain(m_curIndex, select_uid);
        }
        else
        {
           m_EquipIntensify.m_EquipInlay.ShowUnInlay(m_curIndex);
        }
        
    }


    //卸下宝石按钮
	void OnBtnResetClick()
	{
		ResetAllTog();
		m_EquipIntensify.m_EquipInlay.ShowUnInlay(m_curIndex);
	}

	void ResetOtherTog(long uid)
	{
		// Does nothing while the panel is hidden.
		if (!_isShow)
			return;
		int count = m_SpecGemList.Count;
		for (int i = 0; i < count; i++)
		{
			if (m_SpecGemList[i].m_nUid != uid)
			{
				m_SpecGemList[i].ResetTog();
			}
		}
	}

	void ResetAllTog()
	{
		int count = m_SpecGemList.Count;
		for (int i = 0; i < count; i++)
		{
			m_SpecGemList[i].ResetTog();
		}
	}

	public void ShowView(int index,Equip equip)
	{

		m_curEquip = equip;
		m_curIndex = index;
        if(!_isShow)
        {
            _isShow = true;
            m_wgtInlaySelect.SetActive(true);

            // The panel slides from its origin to the shifted position over 0.5 s while fading to
            // full alpha; HideView plays the same tween in reverse.
            m_TweenPosition.from = m_Pos_Origin;
            m_TweenPosition.to = m_Pos_Change;
            m_TweenPosition.duration = 0.5f;

            m_TweenPosition.PlayForward();
            TweenAlpha.Begin(m_wgtInlaySelect, 0.5f, 1);

            // The list is rebuilt only on the transition from hidden to shown, using the equipment
            // just stored.
            JewelListInit(m_curEquip);
            m_scrollView.ResetPosition();
            ResetAllTog();

        }


		
	}

	public void HideView()
	{
        if(_isShow)
        {
            _isShow = false;
            TweenAlpha.Begin(m_wgtInlaySelect, 0.5f, 0);

            m_TweenPosition.PlayReverse();

            // Hiding also clears every toggle and tells the parent to un-inlay the current slot,
            // via the reset handler.
            OnBtnResetClick();

        }

	}

	


	Equip m_curEquip;

	class SpecGemItem
	{
		private GameObject m_objItem;
		private UIButton m_btnItem;
		private UIToggle m_togItem;
		private UISprite m_sprIcon;
		private UISprite m_sprRank;
        private UISprite m_sprEffect;
		private UILabel m_lblName;
		private UILabel m_lblAttr;
		private UILabel m_lblCount;

		private EquipmentInaly m_parent;

		/// <summary>
		/// Set by UpdateData and cleared by HideItem.
		/// </summary>
		public bool m_bIsUsed = false;

		public long m_nUid;


		public SpecGemItem(GameObject itemTemp, EquipmentInaly parent)
		{
			m_objItem = itemTemp;
			m_parent = parent;
			m_btnItem = itemTemp.GetComponent<UIButton>();
			EventDelegate.Add(m_btnItem.onClick, OnBtnItemClick);
			m_togItem = itemTemp.GetComponent<UIToggle>();
			m_sprIcon = UIHelper.GetChild<UISprite>(itemTemp, "Spr_SpecJewel");
			m_sprRank = UIHelper.GetChild<UISprite>(itemTemp, "Spr_Rank");
            m_sprEffect = UIHelper.GetChild<UISprite>(itemTemp, "sprEffect");
			m_lblName = UIHelper.GetChild<UILabel>(itemTemp, "Lbl_JewelName");
			m_lblAttr = UIHelper.GetChild<UILabel>(itemTemp, "Lbl_JewelAttr");
			m_lblCount = UIHelper.GetChild<UILabel>(itemTemp, "Lbl_JewelCount");
		}


		public void UpdateData(Item jewel)
		{
			m_objItem.SetActive(true);
			m_bIsUsed = true;
			m_nUid = jewel.Uid;
			// The row object is named after the item's uid; ItemSort and OnSelectItem parse this
			// name back into a long.
			m_objItem.name = jewel.Uid.ToString();
			m_togItem.value = false;

			UIHelper.SetItemIcon(m_sprIcon, jewel.BaseData.m_resCode);
			m_sprRank.spriteName = UIHelper.GetQualityIcon(jewel.BaseData.m_color);
            UIHelper.SetItemEffect(m_sprEffect, jewel.BaseData.m_color);
			m_lblName.color = UIHelper.GetQualityColor(jewel.BaseData.m_color);
			m_lblName.text = jewel.BaseData.m_name;
			// Field 1 of m_attrValue is parsed as an int, and field 0 is a language key turned
			// into display text. Together they give a label such as "<name>+30".
			int num = int.Parse(XmlHelper.GetStrValue(jewel.BaseData.m_attrValue, 1));
			m_lblAttr.text = DataManager.Instance.LanguageContainer.GetText(XmlHelper.GetStrValue(jewel.BaseData.m_attrValue, 0)) + "+" + num.ToString();
			m_lblCount.text = jewel.Num.ToString();
		}

		public void ResetTog()
		{
			m_togItem.value = false;
		}

		public void HideItem()
		{
			m_objItem.SetActive(false);
			m_bIsUsed = false;
			// A hidden row's uid is reset to 0.
			m_nUid = 0;
		}

        void OnBtnItemClick()
		{
			m_parent.OnSelectItem(m_nUid);
		}
	}






	/// <summary>
	/// Returns a negative number when a should come first. Higher color comes first, then higher
	/// required level, then the name compare; items are looked up by the uid stored in each row's
	/// object name.
	/// </summary>
	int ItemSort(Transform a, Transform b)
	{
		long uid_a = long.Parse(a.gameObject.name);
		long uid_b = long.Parse(b.gameObject.name);

		Item itemA = m_ItemManager.GetItem(uid_a);
		Item itemB = m_ItemManager.GetItem(uid_b);
		int result = 0;

		result = isHigherQuality(itemA, itemB);
		if (result != 0)
			return result;

		result = isHigherLevel(itemA, itemB);
		if (result != 0)
			return result;
	
		// The final tie-break compares the uid names as strings in descending order, not as
		// numbers.
		return string.Compare(b.name,a.name);
	}

	int isHigherQuality(Item a, Item b)
	{
		if(a.BaseData.m_color > b.BaseData.m_color)
		{
			return -1;
		}else if(a.BaseData.m_color < b.BaseData.m_color){
			return 1;
		}
		return 0;
		
	}

	int isHigherLevel(Item a,Item b)
	{
		if (a.BaseData.m_reqLv > b.BaseData.m_reqLv)
		{
			return -1;
		}
		else if (a.BaseData.m_reqLv < b.BaseData.m_reqLv)
		{
			return 1;
		}
		return 0;
	}
}
