/*
 * Lets the player pick up to five heroes for an exploration team from a scrollable list with an
 * All tab and four army-type tabs. A Discovery_TeamReqv event supplies the current team's hero
 * uids and the exploration id. InitView then builds or refreshes a widget per hero in the All grid
 * and a second widget in the grid of its army type, skipping heroes the exploration excludes or
 * that are in the royal world list. Clicks go through SelectItemSelect, which edits the uid list
 * and keeps both widgets' battle masks in step. The confirm button sends the list on and hides the
 * view, and hiding deactivates every widget.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class DiscoveryTeamView : IView
{

	//选择界面
    UIScrollView ScrollView;
    /// <summary>
    /// The five grids share one scroll view; OnTog leaves only the grid of the selected tab active.
    /// </summary>
    UIGrid GridHerosAll = null;
    UIGrid GridHerosQi = null;
    UIGrid GridHerosGong = null;
    UIGrid GridHerosQiang = null;
    UIGrid GridHerosCeshi = null;

    UIToggle TogAll = null;
    UIToggle TogQi = null;
    UIToggle TogQiang = null;
    UIToggle TogCeshi = null;
    UIToggle TogGong = null;

    /// <summary>
    /// Widget lookups keyed by hero Uid. AllHeroDic gets an entry for every hero shown, and entries
    /// are never removed. Each hero can also have a separate widget in one of the four type
    /// dictionaries, chosen by army type 2, 1, 3 or 4, so the same hero appears in two grids.
    /// </summary>
    Dictionary<Int64, SelectItem> AllHeroDic = new Dictionary<Int64, SelectItem>();
    Dictionary<Int64, SelectItem> QiHeroDic = new Dictionary<Int64, SelectItem>();
    Dictionary<Int64, SelectItem> GongHeroDic = new Dictionary<Int64, SelectItem>();
    Dictionary<Int64, SelectItem> QiangHeroDic = new Dictionary<Int64, SelectItem>();
    Dictionary<Int64, SelectItem> CeshiHeroDic = new Dictionary<Int64, SelectItem>();

    GameObject SelectHeroItem;
	/// <summary>
	/// The tab that last switched on; SelectItemSelect uses its name to pick which dictionary to
	/// search for the clicked button.
	/// </summary>
	UIToggle CurrentToggle;

	//选择界面公有变量
    List<Int64> m_nHeroList = new List<Int64>();
    /// <summary>
    /// NeedArmy requirements of the current exploration, rebuilt by InitView and read by
    /// CheckHeroEnableCancel.
    /// </summary>
    List<ExploreReqv> m_nReqvArmyList = new List<ExploreReqv>();
    HeroManager m_HeroManager = null;

	// 探险数据
	int m_nCurExploreId = 0;

	static Dictionary<string, int> mHeroSortNameDict;

	static Dictionary<String, int> openPanelSpecial;

	public DiscoveryTeamView()
    {
    }

    protected override void Init()
    {
        InitUI();
    }

    protected override void OnShow()
    {
    }

    protected override void OnHide()
    {
		// Stops any 2D sound still playing and deactivates every hero widget, so widgets for
		// heroes that the next fill skips stay hidden.
		AudioManager.Instance.Stop2DSound();
        HideAllHero();
    }

    public override void OnReceiveLogicEvent(EventPackage package)
    {
        switch (package.EventType)
        {
            case LogicEventType.Discovery_TeamReqv:
                // EventObject[0] is the team's uid list and [1] is the exploration id; both must
                // be stored before InitView reads them.
                m_nHeroList = package.EventObject[0] as List<Int64>;
                m_nCurExploreId = (int)package.EventObject[1];

                InitView();
                break;
        }
    }

    private void InitUI()
    {
        UIButton btnSure = GetChild<UIButton>("Select/btnSure");
        EventDelegate.Add(btnSure.onClick, CloseHeroSelect);

        ScrollView = GetChild<UIScrollView>("Select/HeroPanel");
        GridHerosAll = GetChild<UIGrid>("Select/HeroPanel/HerosAll");
        // Alphabetic sorting orders items by GameObject name, which SelectItem.Init sets so that
        // team members come first.
        GridHerosAll.sorting = UIGrid.Sorting.Alphabetic;
        GridHerosQi = GetChild<UIGrid>("Select/HeroPanel/HerosQi");
        GridHerosQi.sorting = UIGrid.Sorting.Alphabetic;
        GridHerosGong = GetChild<UIGrid>("Select/HeroPanel/HerosGong");
        GridHerosGong.sorting = UIGrid.Sorting.Alphabetic;
        GridHerosQiang = GetChild<UIGrid>("Select/HeroPanel/HerosQiang");
        GridHerosQiang.sorting = UIGrid.Sorting.Alphabetic;
        GridHerosCeshi = GetChild<UIGrid>("Select/HeroPanel/HerosCeshi");
        GridHerosCeshi.sorting = UIGrid.Sorting.Alphabetic;

        TogAll = GetChild<UIToggle>("Select/HeroClassify/TogAll");
        // All five toggles share OnTog, which ignores the toggle that is switching off.
        EventDelegate.Add(TogAll.onChange, OnTog);
        TogQi = GetChild<UIToggle>("Select/HeroClassify/TogQi");
        EventDelegate.Add(TogQi.onChange, OnTog);
        TogGong = GetChild<UIToggle>("Select/HeroClassify/TogGong");
        EventDelegate.Add(TogGong.onChange, OnTog);
        TogQiang = GetChild<UIToggle>("Select/HeroClassify/TogQiang");
        EventDelegate.Add(TogQiang.onChange, OnTog);
        TogCeshi = GetChild<UIToggle>("Select/HeroClassify/TogCeShi");
        EventDelegate.Add(TogCeshi.onChange, OnTog);

        // Template widget cloned twice for each hero on first sight.
        SelectHeroItem = GetChild("Select/HeroPanel/Hero");
    }

    void InitView()
    {
        //初始化可用英雄限制
        ExploreDesc exploreData = DataManager.Instance.ExploreDescContainer.GetData(m_nCurExploreId);

        // An unknown exploration id stops the fill before any list is touched, so no widgets are
        // built or refreshed and no tab is selected.
        if (exploreData == null)
        {
            Debuger.LogWarning("The ExploreDesc is not Exist, id: " + m_nCurExploreId);
            return;
        }
        
        m_nReqvArmyList.Clear();

        List<int> excludeHeroIds = new List<int>();

        // Field 0 of each m_armyType entry gives the requirement kind. A NeedHero entry
        // contributes its field 1, which is later compared with each hero's army type to skip
        // matching heroes. A NeedArmy entry stores army type, level and star from fields 1 to 3.
        for (int i = 0; i < exploreData.m_armyType.Length; i++)
        {
            int type = XmlHelper.GetIntValue(exploreData.m_armyType[i], 0);

            if (type == (int)ExploreArmyReqv.NeedHero)
            {
                excludeHeroIds.Add(XmlHelper.GetIntValue(exploreData.m_armyType[i], 1));
            }
            //指定种族
            else if (type == (int)ExploreArmyReqv.NeedArmy)
            {
                int armyType = XmlHelper.GetIntValue(exploreData.m_armyType[i], 1);
                int lv = XmlHelper.GetIntValue(exploreData.m_armyType[i], 2);
                int star = XmlHelper.GetIntValue(exploreData.m_armyType[i], 3);
                m_nReqvArmyList.Add(new ExploreReqv(type, armyType, lv, star));
            }
        }

        AudioManager.Instance.Play2DSound("Sound_130001");
        // m_HeroManager is set only here, and CloseHeroSelect reuses it, so InitView must have run
        // first.
        m_HeroManager = GamePlayer.Instance.GetHeroManager();
        // Walks heroes in SortHeroDic order; a hero's index in that list also becomes the sort key
        // in its widget name.
        for (int i = 0; i < m_HeroManager.SortHeroDic.Count; i++)
        {
            Hero hero = m_HeroManager.GetHero(m_HeroManager.SortHeroDic[i]);
            bool bIsSelect = m_nHeroList.Contains(hero.Uid);


            //如果不满足刷新条件英雄，不显示
            if (excludeHeroIds.Contains(hero.BaseData.m_armyType))
            {
                // A skipped hero is not re-initialised here, so if a widget exists for it from an
                // earlier fill, it stays inactive after OnHide.
                continue;
            }

            //如果是英雄出征界面的英雄，不显示
            if(GamePlayer.Instance.GetRoyalWorldManager().InRoyalWorldList.Contains(hero.TempId))
            {
                continue;
            }


            //没有初始化过的英雄需要初始化选项栏
            if (!AllHeroDic.ContainsKey(hero.Uid))
            {
                // First sighting: clone one widget for the All grid and a second for the army-type
                // grid, both wired to the same click handler.
                GameObject obj = UIHelper.CloneTemplate(SelectHeroItem);
                obj.transform.parent = GridHerosAll.transform;
                SelectItem item = new SelectItem(obj, SelectItemSelect);
                item.Init(hero, bIsSelect);
                AllHeroDic.Add(hero.Uid, item);

                GameObject obj2 = UIHelper.CloneTemplate(SelectHeroItem);
				SelectItem item2 = new SelectItem(obj2, SelectItemSelect);
                item2.Init(hero, bIsSelect);
                // Army type 2, 1, 3 and 4 go to the Qi, Qiang, Gong and Ceshi grids; any other
                // code leaves the second widget out of every grid and dictionary.
                if (hero.BaseData.m_armyType == 2)
                {
                    obj2.transform.parent = GridHerosQi.transform;
                    QiHeroDic.Add(hero.Uid, item2);
                }
                else if (hero.BaseData.m_armyType == 1)
                {
                    obj2.transform.parent = GridHerosQiang.transform;
                    QiangHeroDic.Add(hero.Uid, item2);
                }
                else if (hero.BaseData.m_armyType == 3)
                {
                    obj2.transform.parent = GridHerosGong.transform;
                    GongHeroDic.Add(hero.Uid, item2);
                }
                else if (hero.BaseData.m_armyType == 4)
                {
                    obj2.transform.parent = GridHerosCeshi.transform;
                    CeshiHeroDic.Add(hero.Uid, item2);
                }
            }
            else
            {
                // Already built: refresh in place, which reactivates the widget and re-applies the
                // selected mask and sort name. The type dictionary is indexed directly because its
                // entry was added together with the All entry.
                AllHeroDic[hero.Uid].Init(hero, bIsSelect);
                if (hero.BaseData.m_armyType == 2)
                {
                    QiHeroDic[hero.Uid].Init(hero, bIsSelect);
                }
                else if (hero.BaseData.m_armyType == 1)
                {
                    QiangHeroDic[hero.Uid].Init(hero, bIsSelect);
                }
                else if (hero.BaseData.m_armyType == 3)
                {
                    GongHeroDic[hero.Uid].Init(hero, bIsSelect);
                }
                else if (hero.BaseData.m_armyType == 4)
                {
                    CeshiHeroDic[hero.Uid].Init(hero, bIsSelect);
                }
            }

        }
        // After filling, scroll back to the top, select the All tab and lay out its grid so the
        // new sort names take effect.
        ScrollView.ResetPosition();
        TogAll.value = true;
        GridHerosAll.Reposition();

    }

    private void CloseHeroSelect()
    {
        AudioManager.Instance.Play2DSound("Sound_130002");

        // Logs each selected hero's name, then hands the uid list to listeners of
        // Discovery_FreePanelSetHeros.
        for (int i = 0; i < m_nHeroList.Count; i++)
        {
            Hero hero = m_HeroManager.GetHero(m_nHeroList[i]);
            Debuger.Log(hero.BaseData.m_name);
        }

        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Discovery_FreePanelSetHeros, m_nHeroList);
        Hide();

    }

    private void SelectItemSelect()
    {
		// Clicks are ignored until some tab has switched on and set CurrentToggle.
		if(CurrentToggle == null)
		{
			return;
		}

		SelectItem lastSelectedItem = null;
		// Finds the clicked widget by comparing each item's button with UIButton.current in the
		// visible tab's dictionary. The case strings must match the toggle GameObject names,
		// including "TogCeShi".
		switch (CurrentToggle.name)
		{
			case "TogAll":
				foreach (SelectItem item in AllHeroDic.Values)
				{
					if (item.ItemButton == UIButton.current)
					{
						lastSelectedItem = item;
					}
				}
				break;
			case "TogQi":
				foreach (SelectItem item in QiHeroDic.Values)
				{
					if (item.ItemButton == UIButton.current)
					{
						lastSelectedItem = item;
					}
				}
				break;
			case "TogGong":
				foreach (SelectItem item in GongHeroDic.Values)
				{
					if (item.ItemButton == UIButton.current)
					{
						lastSelectedItem = item;
					}
				}
				break;
			case "TogQiang":
				foreach (SelectItem item in QiangHeroDic.Values)
				{
					if (item.ItemButton == UIButton.current)
					{
						lastSelectedItem = item;
					}
				}
				break;
			case "TogCeShi":
				foreach (SelectItem item in CeshiHeroDic.Values)
				{
					if (item.ItemButton == UIButton.current)
					{
						lastSelectedItem = item;
					}
				}
				break;
		}

		if (lastSelectedItem != null)
		{
			// Clicking a team member removes it, unless it is the last one; then a popup is shown
			// and nothing changes. The mask is cleared in the All widget and in whichever type
			// widget exists, so both grids agree.
			if (m_nHeroList.Contains(lastSelectedItem.Hero.Uid))
			{
				if (m_nHeroList.Count == 1)
				{
					GUIManager.Instance.ShowPopView("LessOneHeroOnTeam");
					return;
				}

                AudioManager.Instance.Play2DSound("Sound_130026");

				AllHeroDic[lastSelectedItem.Hero.Uid].BattleMask.SetActive(false);
				if (QiangHeroDic.ContainsKey(lastSelectedItem.Hero.Uid))
				{
					QiangHeroDic[lastSelectedItem.Hero.Uid].BattleMask.SetActive(false);
				}
				if (QiHeroDic.ContainsKey(lastSelectedItem.Hero.Uid))
				{
					QiHeroDic[lastSelectedItem.Hero.Uid].BattleMask.SetActive(false);
				}
				if (GongHeroDic.ContainsKey(lastSelectedItem.Hero.Uid))
				{
					GongHeroDic[lastSelectedItem.Hero.Uid].BattleMask.SetActive(false);
				}
				if (CeshiHeroDic.ContainsKey(lastSelectedItem.Hero.Uid))
				{
					CeshiHeroDic[lastSelectedItem.Hero.Uid].BattleMask.SetActive(false);
				}

				m_nHeroList.Remove(lastSelectedItem.Hero.Uid);
			}
			else
			{
				// Adding works only while the team has fewer than five heroes. With 4 heroes, the
				// click adds the hero, turns its mask on in both widgets and brings the count to
				// 5; with 5, the click does nothing.
				if (m_nHeroList.Count < 5)
				{
					AudioManager.Instance.Stop2DSound();

					// The current 2D sound is stopped first so that the hero's UpSound plays on
					// its own.
					AudioManager.Instance.Play2DSound(lastSelectedItem.UpSound);

					AllHeroDic[lastSelectedItem.Hero.Uid].BattleMask.SetActive(true);
					if (QiangHeroDic.ContainsKey(lastSelectedItem.Hero.Uid))
					{
						QiangHeroDic[lastSelectedItem.Hero.Uid].BattleMask.SetActive(true);
					}
					if (QiHeroDic.ContainsKey(lastSelectedItem.Hero.Uid))
					{
						QiHeroDic[lastSelectedItem.Hero.Uid].BattleMask.SetActive(true);
					}
					if (GongHeroDic.ContainsKey(lastSelectedItem.Hero.Uid))
					{
						GongHeroDic[lastSelectedItem.Hero.Uid].BattleMask.SetActive(true);
					}
					if (CeshiHeroDic.ContainsKey(lastSelectedItem.Hero.Uid))
					{
						CeshiHeroDic[lastSelectedItem.Hero.Uid].BattleMask.SetActive(true);
					}

					m_nHeroList.Add(lastSelectedItem.Hero.Uid);
				}
			}
		}
    }

    /// <summary>
    /// 校验英雄移出后，是否满足探险条件，满足则可以取消
    /// </summary>
    /// <param name="heroUid"></param>
    /// <returns></returns>
    private bool CheckHeroEnableCancel(Int64 heroUid)
    {
        // Works on a copy, so the real team list is untouched. The hero is removed from the copy,
        // and every NeedArmy requirement is counted again against the heroes left.
        List<Int64> leftHeroList = new List<Int64>();
        leftHeroList.AddRange(m_nHeroList);
        leftHeroList.Remove(heroUid);

        for (int reqCounter = 0; reqCounter < m_nReqvArmyList.Count; reqCounter++)
        {
            if (m_nReqvArmyList[reqCounter].m_Reqv == ExploreArmyReqv.NeedArmy)
            {
                int sat = 0;
                for (int i = 0; i < leftHeroList.Count; i++)
                {
                    Hero hero = GamePlayer.Instance.GetHeroManager().GetHero(leftHeroList[i]);

                    // An army type of 0 accepts any hero; otherwise the type must match, and the
                    // hero's star must reach m_Star.
                    if ((int)m_nReqvArmyList[reqCounter].m_ArmyType != 0 && hero.BaseData.m_armyType != (int)m_nReqvArmyList[reqCounter].m_ArmyType)
                    {
                        continue;
                    }

                    if (hero.Star < m_nReqvArmyList[reqCounter].m_Star)
                    {
                        continue;
                    }

                    sat++;
                }

                // Example: the requirement is type 2, star 3, m_Num 2, and the heroes left are one
                // type-2 hero with 4 stars and one type-1 hero with 5 stars; sat is 1, so a popup
                // names the need and false is returned.
                if (sat < m_nReqvArmyList[reqCounter].m_Num)
                {
                    String heroName = UIHelper.GetArmyType(m_nReqvArmyList[reqCounter].m_ArmyType);
                    GUIManager.Instance.ShowPopView("DiscoveryNeed1", m_nReqvArmyList[reqCounter].m_Num, m_nReqvArmyList[reqCounter].m_Star, heroName);
                    return false;
                }
            }
        }
        return true;
    }

    private void OnTog()
    {
        // onChange also fires for the toggle that is switching off; only the toggle turning on
        // goes past this point.
        if (!UIToggle.current.value)
        {
            return;
        }

        CurrentToggle = UIToggle.current;
        AudioManager.Instance.Play2DSound("Sound_130026");
        ScrollView.ResetPosition();
        // Hide all five grids, then show and lay out only the one whose name matches the toggle.
        GridHerosAll.gameObject.SetActive(false);
        GridHerosQi.gameObject.SetActive(false);
        GridHerosGong.gameObject.SetActive(false);
        GridHerosQiang.gameObject.SetActive(false);
        GridHerosCeshi.gameObject.SetActive(false);

        switch (UIToggle.current.name)
        {
            case "TogAll":
                GridHerosAll.gameObject.SetActive(true);
                GridHerosAll.Reposition();
                break;
            case "TogQi":
                GridHerosQi.gameObject.SetActive(true);
                GridHerosQi.Reposition();
                break;
            case "TogGong":
                GridHerosGong.gameObject.SetActive(true);
                GridHerosGong.Reposition();
                break;
            case "TogQiang":
                GridHerosQiang.gameObject.SetActive(true);
                GridHerosQiang.Reposition();
                break;
            case "TogCeShi":
                GridHerosCeshi.gameObject.SetActive(true);
                GridHerosCeshi.Reposition();
                break;
        }

    }

    private void HideAllHero()
    {
        // Deactivates every widget in all five dictionaries; the entries are kept so that InitView
        // can reuse them.
        foreach (var item in AllHeroDic.Values)
        {
            item.HideItem();
        }
        foreach (var item in QiangHeroDic.Values)
        {
            item.HideItem();
        }
        foreach (var item in QiHeroDic.Values)
        {
            item.HideItem();
        }
        foreach (var item in GongHeroDic.Values)
        {
            item.HideItem();
        }
        foreach (var item in CeshiHeroDic.Values)
        {
            item.HideItem();
        }
    }

    /// <summary>
    /// Wraps one cloned hero widget: the constructor finds its child parts by fixed names and wires
    /// its button to the view's shared click handler, and Init fills them for a given hero.
    /// </summary>
    private class SelectItem
    {
        public Hero Hero = null;
        GameObject m_objWgt;
        public UIButton ItemButton = null;
        public UISprite HeroIcon = null;
        public UILabel HeroName = null;
        public UILabel HeroLevel = null;
        public UISprite HeroRank = null;
        public GameObject BattleMask = null;
        public UISprite HeroMili = null;

        /// <summary>
        /// Sound played when this hero joins the team, copied from the hero's base data in Init.
        /// </summary>
        public string UpSound;

        public SelectItem(GameObject obj, EventDelegate.Callback OnClick)
        {
            m_objWgt = obj;
            ItemButton = obj.GetComponent<UIButton>();
            EventDelegate.Add(ItemButton.onClick, OnClick);
            HeroIcon = obj.transform.Find("HeroIcon").GetComponent<UISprite>();
            HeroName = obj.transform.Find("HeroName").GetComponent<UILabel>();
            HeroLevel = obj.transform.Find("HeroLevel").GetComponent<UILabel>();
            HeroRank = obj.transform.Find("HeroRank").GetComponent<UISprite>();
            BattleMask = obj.transform.Find("BattleMask").gameObject;
            HeroMili = obj.transform.Find("HeroMili").GetComponent<UISprite>();
        }

        public void Init(Hero hero, bool bInTeam)
        {
            Hero = hero;

            m_objWgt.SetActive(true);

            UpSound = hero.BaseData.m_upSound;

            ItemButton.gameObject.SetActive(true);
            HeroName.text = UIHelper.GetHeroPrefixName(hero.BaseData.m_name, hero.Rank);
            HeroName.color = UIHelper.GetQualityColor(hero.Color);
            HeroLevel.text = "Lv:" + hero.Level;
            UIHelper.SetHeroHeadSprite(HeroIcon , hero.BaseData.m_resCode);
            HeroRank.spriteName = UIHelper.GetQualityIcon(hero.Color);

            // The sort name puts team members first. A hero at SortHeroDic index 12 is named
            // "a00012" if it is in the team and "b00012" if not, and the alphabetic grid places
            // "a" names before "b" names while keeping index order inside each group. Names are
            // set only here, so the order shows the team as it was at the last InitView.
            if (bInTeam)
            {
                BattleMask.SetActive(true);
                int sortId = GamePlayer.Instance.GetHeroManager().SortHeroDic.IndexOf(hero.Uid);
                m_objWgt.name = string.Format("a{0}", sortId.ToString("00000"));
            }
            else
            {
                BattleMask.SetActive(false);
                int sortId = GamePlayer.Instance.GetHeroManager().SortHeroDic.IndexOf(hero.Uid);
                m_objWgt.name = string.Format("b{0}", sortId.ToString("00000"));
            }

            HeroMili.spriteName = UIHelper.GetUIMiliIcon(hero.BaseData.m_armyType, ESide.SIDE_Self);
        }

        public void HideItem()
        {
            // Only deactivates the widget; Init activates it again.
            m_objWgt.SetActive(false);
        }


    }

}
