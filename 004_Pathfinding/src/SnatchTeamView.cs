/*
 * Builds and runs a team-setup window whose starting team comes from SnatchManager.TeamData. The
 * current team, at most five heroes, is shown twice: on a 15-slot formation where heroes can be
 * dragged to swap slots, and as a row in a grid. A second panel lists every owned hero, filtered
 * by army type, and clicking an entry adds it to the team or removes it. HerosDic is the working
 * copy of the team: InitView fills it, SelectItemSelect and TeamItemDrop edit it, UpdateHeroTeam
 * draws it, and the close button sends its uids and slots through FightNetLogic. Init, and so
 * InitUI, must run before OnShow, because every later step uses the widget references it looks up.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class SnatchTeamView : IView
{
    /// <summary>
    /// Root of the team panel. OpenHeroSelect and CloseHeroSelect switch between it and
    /// JJCHeroSelect, so normally only one of the two is visible.
    /// </summary>
    private GameObject JJCHeroTeam;
    private GameObject JJCHeroSelect;

    /// <summary>
    /// Template cloned once for each row of m_gridCurHero. Rows are reused through m_nCurTeamList.
    /// </summary>
    private GameObject m_objHeroItem;
    private UIGrid m_gridCurHero;
    /// <summary>
    /// Template that each TeamItem instantiates for itself and then parents under a formation slot.
    /// </summary>
    private GameObject TeamHeroItem;

    /// <summary>
    /// Marker on the select button. UpdateHeroTeam shows it when the team has fewer than five
    /// heroes and the player owns more heroes than are in the team.
    /// </summary>
    private GameObject hint;

    private UIScrollView ScrollView;
    private UIGrid GridHerosAll;
    private UIGrid GridHerosQi;
    private UIGrid GridHerosGong;
    private UIGrid GridHerosQiang;
    private UIGrid GridHerosCeshi;

    private UIToggle TogAll;
    private UIToggle TogQi;
    private UIToggle TogQiang;
    private UIToggle TogCeshi;
    private UIToggle TogGong;
    private GameObject SelectHeroItem;
    /// <summary>
    /// Set by OnTog only when a toggle switches on, and null until that happens. SelectItemSelect
    /// uses its name to choose which dictionary to search for the clicked entry.
    /// </summary>
    private UIToggle CurrentToggle;
    private UILabel m_lblFightValue;
    private SnatchManager m_SnatchManager;
    private HeroManager m_HeroManager;

    /// <summary>
    /// Working team, keyed by hero uid. Each HeroInfo.pos is a formation slot from 1 to 15. The
    /// same HeroInfo objects are held by the TeamItems, so slot changes made in TeamItemDrop show
    /// up here and are what HideView sends.
    /// </summary>
    private Dictionary<long, HeroInfo> HerosDic = new Dictionary<long, HeroInfo>();
    /// <summary>
    /// Pools that only grow. UpdateHeroTeam reuses their entries by index and hides any that the
    /// current team does not need.
    /// </summary>
    private List<TeamItem> m_nTeamItemList = new List<TeamItem>();
    private List<HeroItem> m_nCurTeamList = new List<HeroItem>();
    /// <summary>
    /// Formation slot objects. Index k holds the child named k+1, so slot number n is at posList[n
    /// - 1].
    /// </summary>
    private GameObject[] posList = new GameObject[15];

    /// <summary>
    /// AllHeroDic holds one SelectItem for each hero. The four army-type dictionaries each hold a
    /// separate SelectItem for the same hero, so the in-team mask has to be set on both copies.
    /// </summary>
    private Dictionary<long, SelectItem> AllHeroDic = new Dictionary<long, SelectItem>();
    private Dictionary<long, SelectItem> QiHeroDic = new Dictionary<long, SelectItem>();
    private Dictionary<long, SelectItem> GongHeroDic = new Dictionary<long, SelectItem>();
    private Dictionary<long, SelectItem> QiangHeroDic = new Dictionary<long, SelectItem>();
    private Dictionary<long, SelectItem> CeshiHeroDic = new Dictionary<long, SelectItem>();



    /// <summary>
    /// Managers are fetched before InitUI. InitUI only looks up widgets, so it runs once per view
    /// instance.
    /// </summary>
    protected override void Init()
    {
        m_SnatchManager = GamePlayer.Instance.GetSnatchManager();
        m_HeroManager = GamePlayer.Instance.GetHeroManager();
        InitUI();
    }

    /// <summary>
    /// The first escape only closes the selection panel and returns Wait, which keeps the window
    /// open. A later escape hides the window.
    /// </summary>
    public override EscapeState OnEscape()
    {
        if (JJCHeroSelect.activeInHierarchy)
        {
            CloseHeroSelect();
            return EscapeState.Wait;
        }

        Hide();
        return EscapeState.Hide;
    }

    /// <summary>
    /// Rebuilds the team from manager data on each show, so any edits that were never sent are
    /// dropped.
    /// </summary>
    protected override void OnShow()
    {
        InitView();

        AddLogicEventListener(LogicEventType.Snatch_Relogin);
        AddLogicEventListener(LogicEventType.SnatchTeam_Update);
    }

    protected override void OnHide()
    {
        // Stopping the 2D sound cuts off any hero up sound started in SelectItemSelect.
        JJCHeroSelect.SetActive(false);
        AudioManager.Instance.Stop2DSound();

        RemoveLogicEventListener(LogicEventType.Snatch_Relogin);
        RemoveLogicEventListener(LogicEventType.SnatchTeam_Update);
    }

    /// <summary>
    /// Clears and refills HerosDic from TeamData, whose key is a hero uid and whose value becomes
    /// HeroInfo.pos. The hero's Color fills the heroRank field, the same as in SelectItemSelect.
    /// </summary>
    private void InitView()
    {
        HerosDic.Clear();
        m_SnatchManager = GamePlayer.Instance.GetSnatchManager();
        m_HeroManager = GamePlayer.Instance.GetHeroManager();

        foreach (var item in m_SnatchManager.TeamData)
        {
            Hero hero = m_HeroManager.GetHero(item.Key);
            HeroInfo info = new HeroInfo(item.Value, hero.BaseData.m_tempId, hero.BaseData.m_heroType,
                hero.Level, hero.Color, ESide.SIDE_Self, item.Key);

            HerosDic.Add(hero.Uid, info);
        }

        UpdateHeroTeam();
    }

    /// <summary>
    /// A relogin rebuilds the team from fresh manager data. A team update event closes the window,
    /// and this is how the window closes after HideView has sent the team.
    /// </summary>
    public override void OnReceiveLogicEvent(EventPackage package)
    {
        if (package.EventType == LogicEventType.Snatch_Relogin)
        {
            InitView();
        }
        else if (package.EventType == LogicEventType.SnatchTeam_Update)
        {
            Hide();
        }
    }

    /// <summary>
    /// Caches every widget by child path and wires the click, drop and toggle callbacks. Paths must
    /// match the prefab hierarchy, or GetChild lookups fail.
    /// </summary>
    private void InitUI()
    {
        JJCHeroTeam = GetChild("Team");
        JJCHeroSelect = GetChild("Select");

        UIButton btnClose = GetChild<UIButton>("Team/btnCloseEx");
        EventDelegate.Add(btnClose.onClick, HideView);

        UIButton btnSelect = GetChild<UIButton>("Team/btnSelect");
        hint = GetChild("Team/btnSelect/Sprite");
        btnSelect.gameObject.SetActive(true);
        EventDelegate.Add(btnSelect.onClick, OpenHeroSelect);
        TeamHeroItem = GetChild("Team/HeroContainer/HeroItem");
        // Slots are numbered 1 to 15 to match their child names. Each slot gets an onDrop handler,
        // so a hero can be dropped onto an empty slot as well as onto another hero.
        for (int i = 1; i < 16; i++)
        {
            posList[i - 1] = GetChild("Team/Formation/" + i.ToString());
            UIEventListener.Get(posList[i - 1]).onDrop = TeamItemDrop;
        }
        m_objHeroItem = GetChild("Team/Team/Grid/HeroItem");
        m_gridCurHero = GetChild<UIGrid>("Team/Team/Grid");
        UIButton btnSure = GetChild<UIButton>("Select/btnSure");
        EventDelegate.Add(btnSure.onClick, CloseHeroSelect);

        ScrollView = GetChild<UIScrollView>("Select/HeroPanel");
        GridHerosAll = GetChild<UIGrid>("Select/HeroPanel/HerosAll");
        // Alphabetic sorting works with the "a"/"b" names that SelectItem.Init assigns, so team
        // members are listed first and then ordered by SortHeroDic index.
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
        // All five toggles share OnTog, which tells them apart by object name.
        EventDelegate.Add(TogAll.onChange, OnTog);
        TogQi = GetChild<UIToggle>("Select/HeroClassify/TogQi");
        EventDelegate.Add(TogQi.onChange, OnTog);
        TogGong = GetChild<UIToggle>("Select/HeroClassify/TogGong");
        EventDelegate.Add(TogGong.onChange, OnTog);
        TogQiang = GetChild<UIToggle>("Select/HeroClassify/TogQiang");
        EventDelegate.Add(TogQiang.onChange, OnTog);
        TogCeshi = GetChild<UIToggle>("Select/HeroClassify/TogCeShi");
        EventDelegate.Add(TogCeshi.onChange, OnTog);
        SelectHeroItem = GetChild("Select/HeroPanel/Hero");
        m_lblFightValue = GetChild<UILabel>("Team/Lbl_FightValue");
    }

    /// <summary>
    /// Draws HerosDic into both pools and sums fight value. Pool entries are created lazily once
    /// num passes the pool size, then filled by index in dictionary order. TeamItem.Init places
    /// each hero on its slot, and HeroItem.Init fills a grid row.
    /// </summary>
    private void UpdateHeroTeam()
    {
        int num = 0;
        int i = 0;
        foreach (var item in HerosDic.Values)
        {
            if (m_nTeamItemList.Count <= num)
            {
                TeamItem entry = new TeamItem(TeamHeroItem, TeamItemDrop);
                m_nTeamItemList.Add(entry);
            }
            if (m_nCurTeamList.Count <= num)
            {
                GameObject go = CloneTemplate(m_objHeroItem);
                go.transform.parent = m_gridCurHero.transform;
                HeroItem item2 = new HeroItem(go);
                m_nCurTeamList.Add(item2);
            }
            m_nTeamItemList[num].Init(item, posList);
            m_nCurTeamList[num].Init(item);
            ++num;
            Hero hero = m_HeroManager.GetHero(item.heroUId);
            // Heroes that HeroManager no longer returns are still drawn but add nothing to the
            // total.
            if (hero != null)
            {
                i += hero.FightValue;
            }
        }

        m_lblFightValue.text = i.ToString();
        // Hides leftover pooled entries from an earlier, larger team. For example, going from four
        // heroes to two hides entries 2 and 3.
        for (int j = num; j < m_nTeamItemList.Count; j++)
        {
            m_nTeamItemList[j].Obj.SetActive(false);
        }
        for (int j = num; j < m_nCurTeamList.Count; j++)
        {
            m_nCurTeamList[j].Obj.SetActive(false);
        }

        // Repositions after the SetActive changes so the grid closes the gaps left by hidden rows.
        m_gridCurHero.Reposition();

        // Example: with 3 heroes in the team and 8 owned, the marker is shown. With 3 in the team
        // and 3 owned, it is hidden because no one is left to add.
        if (num < 5 && num < GamePlayer.Instance.GetHeroManager().HeroList.Count)//英雄数小于携带总数
        {
            hint.SetActive(true);
        }
        else
        {
            hint.SetActive(false);
        }

    }

    /// <summary>
    /// go is the object dropped onto and drag is the object being dragged. Drops where drag is not
    /// one of the pooled team objects are ignored.
    /// </summary>
    private void TeamItemDrop(GameObject go, GameObject drag)
    {
        TeamItem item = null;
        for (int i = 0; i < m_nTeamItemList.Count; i++)
        {
            if (m_nTeamItemList[i].Obj == drag)
            {
                item = m_nTeamItemList[i];
            }
        }
        if (item == null)
        {
            return;
        }
        // Formation slots are named 1 to 15 and TeamItem objects are named after their pos, so
        // either kind of target parses to a slot number.
        int num2 = int.Parse(go.transform.name);
        TeamItem item2 = null;
        // The loop does not break, so if several entries have this pos, the last match wins.
        for (int j = 0; j < m_nTeamItemList.Count; j++)
        {
            if (m_nTeamItemList[j].HeroInfo.pos == num2)
            {
                item2 = m_nTeamItemList[j];
            }
        }
        // If the target slot is occupied, the two heroes swap. The occupant moves to the dragged
        // hero's old slot. Example: dragging the hero in slot 4 onto slot 9, which is held by
        // another hero, moves that hero to slot 4, and the dragged hero's pos becomes 9.
        if (item2 != null)
        {
            // This uses the dragged hero's old pos, so it must run before that pos is overwritten
            // below.
            item2.Obj.transform.parent = posList[item.HeroInfo.pos - 1].transform;
            item2.Obj.transform.localPosition = Vector3.zero;
            item2.HeroInfo.pos = item.HeroInfo.pos;
            item2.Obj.name = item2.HeroInfo.pos.ToString();
            item2.ChangeDepthAndFlip();
        }
        item.HeroInfo.pos = num2;
        item.Obj.name = item.HeroInfo.pos.ToString();
        item.ChangeDepthAndFlip();

        AudioManager.Instance.Play2DSound("Sound_130026");
    }

    /// <summary>
    /// Switches to the selection panel and creates or refreshes entries in SortHeroDic order.
    /// SortHeroDic is indexed by position and yields uids.
    /// </summary>
    private void OpenHeroSelect()
    {
        JJCHeroSelect.SetActive(true);
        AudioManager.Instance.Play2DSound("Sound_130001");
        JJCHeroTeam.SetActive(false);

        for (int i = 0; i < m_HeroManager.SortHeroDic.Count; i++)
        {
            Hero hero = m_HeroManager.GetHero(m_HeroManager.SortHeroDic[i]);
            bool bInTeam = HerosDic.ContainsKey(hero.Uid);
            // The first time a hero appears, two entries are built: one in the All grid, and one
            // in the grid for its army type.
            if (!AllHeroDic.ContainsKey(hero.Uid))//创建
            {
                GameObject item = GameObject.Instantiate(SelectHeroItem) as GameObject;
                item.SetActive(true);
                item.transform.parent = GridHerosAll.transform;
                item.transform.localScale = Vector3.one;
                SelectItem item1 = new SelectItem(item, SelectItemSelect);
                item1.Init(hero, bInTeam);
                AllHeroDic.Add(hero.Uid, item1);

                GameObject itemS = GameObject.Instantiate(SelectHeroItem) as GameObject;
                itemS.SetActive(true);
                SelectItem item2 = new SelectItem(itemS, SelectItemSelect);
                item2.Init(hero, bInTeam);
                // Only these four army types get a filtered copy. A hero of any other type is
                // recorded only in AllHeroDic.
                if (hero.BaseData.m_armyType == (int)EArmyType.ArmyType_Cavalry)//骑
                {
                    itemS.transform.parent = GridHerosQi.transform;
                    itemS.transform.localScale = Vector3.one;
                    QiHeroDic.Add(hero.Uid, item2);
                }
                else if (hero.BaseData.m_armyType == (int)EArmyType.ArmyType_Infantry)
                {
                    itemS.transform.parent = GridHerosQiang.transform;
                    itemS.transform.localScale = Vector3.one;
                    QiangHeroDic.Add(hero.Uid, item2);
                }
                else if (hero.BaseData.m_armyType == (int)EArmyType.ArmyType_Archer)//弓
                {
                    itemS.transform.parent = GridHerosGong.transform;
                    itemS.transform.localScale = Vector3.one;
                    GongHeroDic.Add(hero.Uid, item2);
                }
                else if (hero.BaseData.m_armyType == (int)EArmyType.ArmyType_Staff)//策
                {
                    itemS.transform.parent = GridHerosCeshi.transform;
                    itemS.transform.localScale = Vector3.one;
                    CeshiHeroDic.Add(hero.Uid, item2);
                }
            }
            else
            {
                // Existing entries are refreshed, which updates their level, mask and sort name
                // from the current HerosDic.
                AllHeroDic[hero.Uid].Init(hero, bInTeam);
                if (hero.BaseData.m_armyType == (int)EArmyType.ArmyType_Cavalry)//骑
                {
                    QiHeroDic[hero.Uid].Init(hero, bInTeam);
                }
                else if (hero.BaseData.m_armyType == (int)EArmyType.ArmyType_Infantry)
                {
                    QiangHeroDic[hero.Uid].Init(hero, bInTeam);
                }
                else if (hero.BaseData.m_armyType == (int)EArmyType.ArmyType_Archer)//弓
                {
                    GongHeroDic[hero.Uid].Init(hero, bInTeam);
                }
                else if (hero.BaseData.m_armyType == (int)EArmyType.ArmyType_Staff)//策
                {
                    CeshiHeroDic[hero.Uid].Init(hero, bInTeam);
                }
            }
        }
        ScrollView.ResetPosition();
        // Resets the filter to All, so CurrentToggle points at the All list that is now being
        // shown.
        TogAll.value = true;
        GridHerosAll.Reposition();
    }

    /// <summary>
    /// Switches back to the team panel and redraws it, so additions and removals made in the
    /// selection panel become visible.
    /// </summary>
    private void CloseHeroSelect()
    {
        JJCHeroSelect.SetActive(false);
        AudioManager.Instance.Play2DSound("Sound_130002");
        JJCHeroTeam.SetActive(true);

        UpdateHeroTeam();
    }

    /// <summary>
    /// Click handler for every SelectItem. It finds the clicked entry by matching UIButton.current
    /// within the dictionary of the active filter, then toggles that hero's team membership.
    /// </summary>
    private void SelectItemSelect()
    {
        if (CurrentToggle == null)
        {
            return;
        }

        SelectItem item = null;
        // The case strings must match the toggle object names exactly, including "TogCeShi".
        switch (CurrentToggle.name)
        {
            case "TogAll":
                foreach (var item1 in AllHeroDic.Values)
                {
                    if (item1.ItemButton == UIButton.current)
                    {
                        item = item1;
                    }
                }
                break;
            case "TogQi":
                foreach (var item1 in QiHeroDic.Values)
                {
                    if (item1.ItemButton == UIButton.current)
                    {
                        item = item1;
                    }
                }
                break;
            case "TogGong":
                foreach (var item1 in GongHeroDic.Values)
                {
                    if (item1.ItemButton == UIButton.current)
                    {
                        item = item1;
                    }
                }
                break;
            case "TogQiang":
                foreach (var item1 in QiangHeroDic.Values)
                {
                    if (item1.ItemButton == UIButton.current)
                    {
                        item = item1;
                    }
                }
                break;
            case "TogCeShi":
                foreach (var item1 in CeshiHeroDic.Values)
                {
                    if (item1.ItemButton == UIButton.current)
                    {
                        item = item1;
                    }
                }
                break;
        }

        if (item != null)
        {
            if (HerosDic.ContainsKey(item.Hero.Uid))
            {
                // The last remaining hero cannot be removed. A popup is shown instead.
                if (HerosDic.Count == 1)
                {
                    GUIManager.Instance.ShowPopView("LessOneHeroOnTeam");
                    return;
                }
                AudioManager.Instance.Play2DSound("Sound_130026");
                // The mask is cleared on every copy of the hero, so switching filters shows a
                // consistent state.
                AllHeroDic[item.Hero.Uid].BattleMask.SetActive(false);
                if (QiangHeroDic.ContainsKey(item.Hero.Uid))
                {
                    QiangHeroDic[item.Hero.Uid].BattleMask.SetActive(false);
                }
                if (QiHeroDic.ContainsKey(item.Hero.Uid))
                {
                    QiHeroDic[item.Hero.Uid].BattleMask.SetActive(false);
                }
                if (GongHeroDic.ContainsKey(item.Hero.Uid))
                {
                    GongHeroDic[item.Hero.Uid].BattleMask.SetActive(false);
                }
                if (CeshiHeroDic.ContainsKey(item.Hero.Uid))
                {
                    CeshiHeroDic[item.Hero.Uid].BattleMask.SetActive(false);
                }

                // Sort names are only refreshed on the next OpenHeroSelect, so list order does not
                // change while the panel stays open.
                HerosDic.Remove(item.Hero.Uid);
            }
            else
            {
                // Adding is allowed only while the team has fewer than five heroes. On a full
                // team, the click does nothing.
                if (HerosDic.Count < 5)
                {
                    // Stops any sound still playing so that each hero's up sound starts cleanly.
                    AudioManager.Instance.Stop2DSound();
                    AudioManager.Instance.Play2DSound(item.UpSound);
                    AllHeroDic[item.Hero.Uid].BattleMask.SetActive(true);
                    if (QiangHeroDic.ContainsKey(item.Hero.Uid))
                    {
                        QiangHeroDic[item.Hero.Uid].BattleMask.SetActive(true);
                    }
                    if (QiHeroDic.ContainsKey(item.Hero.Uid))
                    {
                        QiHeroDic[item.Hero.Uid].BattleMask.SetActive(true);
                    }
                    if (GongHeroDic.ContainsKey(item.Hero.Uid))
                    {
                        GongHeroDic[item.Hero.Uid].BattleMask.SetActive(true);
                    }
                    if (CeshiHeroDic.ContainsKey(item.Hero.Uid))
                    {
                        CeshiHeroDic[item.Hero.Uid].BattleMask.SetActive(true);
                    }

                    // Picks the lowest slot that no team member uses. Example: with heroes at
                    // slots 1, 2 and 4, the new hero gets slot 3. With at most four heroes
                    // present, a free slot among the 15 always exists.
                    int pos = 1;
                    for (int i = 1; i < 16; i++)
                    {
                        bool bFind = true;
                        foreach (var item2 in HerosDic.Values)
                        {
                            if (i == item2.pos)
                            {
                                bFind = false;
                            }
                        }
                        if (bFind)
                        {
                            pos = i;
                            break;
                        }
                    }
                    var info = new HeroInfo(pos, item.Hero.TempId, item.Hero.BaseData.m_heroType, item.Hero.Level, item.Hero.Color, ESide.SIDE_Self, item.Hero.Uid);
                    HerosDic.Add(item.Hero.Uid, info);
                }
            }
        }
    }

    /// <summary>
    /// Toggle groups also fire onChange when a toggle turns off. Those calls return early, so only
    /// the toggle that switched on changes the view.
    /// </summary>
    private void OnTog()
    {
        if (!UIToggle.current.value)
        {
            return;
        }
        CurrentToggle = UIToggle.current;
        AudioManager.Instance.Play2DSound("Sound_130026");
        ScrollView.ResetPosition();

        // All grids are hidden first, so exactly one grid is visible after the switch below.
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
    /// <summary>
    /// Builds two parallel lists in the same dictionary order, so uidList[k] and posList[k]
    /// describe the same hero. This method does not hide the view. The window closes when the
    /// SnatchTeam_Update event arrives.
    /// </summary>
    private void HideView()
    {
        List<long> uidList = new List<long>();
        List<int> posList = new List<int>();
        foreach (var item in HerosDic)
        {
            uidList.Add(item.Key);
            posList.Add(item.Value.pos);
        }
        NetLogicManager.Instance.GetNetLogic<FightNetLogic>().SendSnatchTeamData(uidList, posList);
    }

    /// <summary>
    /// One hero's figure on the formation. It owns its own instantiated copy of the template and
    /// keeps the HeroInfo it last displayed.
    /// </summary>
    private class TeamItem
    {
        public GameObject Obj;
        public UITexture HeroIcon;
        public UILabel HeroLevel;
        public UISprite HeroRank;
        public UISprite HeroMili;
        private UISprite HeroShadow;
        public HeroInfo HeroInfo;
        private UILabel HeroName;

        public TeamItem(GameObject obj, UIEventListener.ObjectDelegate TeamItemDrop)
        {
            Obj = GameObject.Instantiate(obj) as GameObject;
            // With a drop handler on the figure itself, dropping onto an occupied slot reaches
            // TeamItemDrop through the hero standing there.
            UIEventListener.Get(Obj).onDrop = TeamItemDrop;
            HeroIcon = Obj.transform.Find("HeroIcon").GetComponent<UITexture>();
            HeroLevel = Obj.transform.Find("HeroLevel").GetComponent<UILabel>();
            HeroRank = Obj.transform.Find("HeroRank").GetComponent<UISprite>();
            HeroMili = Obj.transform.Find("HeroMili").GetComponent<UISprite>();
            HeroShadow = UIHelper.GetChild<UISprite>(Obj, "Shadow");
            HeroName = UIHelper.GetChild<UILabel>(Obj, "HeroName");
            HeroInfo = null;
        }
        /// <summary>
        /// Fills the figure from the common-hero or monster descriptor chosen by heroType. A hero
        /// of any other type keeps its previous name and icon. It then parents the figure to slot
        /// pos, so pos must be between 1 and 15.
        /// </summary>
        public void Init(HeroInfo heroInfo, GameObject[] posList)
        {
            HeroInfo = heroInfo;
            if (heroInfo.heroType == (int)EHeroType.HeroType_Common)
            {
                HeroDesc data = DataManager.Instance.HeroDesContainer.GetData(heroInfo.heroTempId);
                HeroName.text = data.m_name;
                HeroIcon.mainTexture = ResourcesManager.Instance.LoadHeroSketch(data.m_resCode);
                HeroMili.spriteName = UIHelper.GetUIMiliIcon(data.m_armyType, heroInfo.eSide);
            }
            else if (heroInfo.heroType == (int)EHeroType.HeroType_Monster)
            {
                MonsterDesc data = DataManager.Instance.MonsterDescContainer.GetData(heroInfo.heroTempId);
                HeroName.text = data.m_name;
                HeroIcon.mainTexture = ResourcesManager.Instance.LoadHeroSketch(data.m_resCode);
                HeroMili.spriteName = UIHelper.GetUIMiliIcon(data.m_armyType, heroInfo.eSide);
            }
            // Names exactly two characters long get a larger line spacing (10) than other lengths
            // (2).
            if (HeroName.text.Length == 2)
            {
                HeroName.spacingY = 10;
            }
            else
            {
                HeroName.spacingY = 2;
            }

            HeroRank.spriteName = UIHelper.GetQualityIcon(heroInfo.heroRank);
            HeroLevel.text = "Lv:" + heroInfo.heroLevel.ToString();

            Obj.transform.parent = posList[HeroInfo.pos - 1].transform;
            Obj.transform.localScale = Vector3.one;
            Obj.transform.localPosition = Vector3.zero;
            // Naming the object after its slot is what lets TeamItemDrop parse a slot number when
            // something is dropped onto this figure.
            Obj.name = heroInfo.pos.ToString();
            Obj.SetActive(true);
            ChangeDepthAndFlip();
        }

        /// <summary>
        /// Depth cycles through 3, 4, 5 as the slot number rises: slots 1, 4, 7 give 3, and slots
        /// 3, 6, 9 give 5. Each slot is drawn above the one before it in its group of three, and
        /// the shadow sits one depth below its icon. Slots 13 to 15 flip the icon horizontally.
        /// </summary>
        public void ChangeDepthAndFlip()
        {
            HeroIcon.depth = (HeroInfo.pos - 1) % 3 + 3;
            HeroShadow.depth = HeroIcon.depth - 1;

            if (HeroInfo.pos > 12)
            {
                HeroIcon.flip = UIBasicSprite.Flip.Horizontally;
            }
            else
            {
                HeroIcon.flip = UIBasicSprite.Flip.Nothing;
            }
        }
    }
    /// <summary>
    /// One row in the team grid. It uses the same descriptor lookup as TeamItem but a head sprite
    /// instead of a texture, and its position is left to the grid.
    /// </summary>
    private class HeroItem
    {
        public GameObject Obj;
        public UISprite HeroIcon;
        public UILabel HeroLevel;
        public UISprite HeroRank;
        public UISprite HeroMili;
        public HeroInfo HeroInfo;
        private UILabel HeroName;

        public HeroItem(GameObject obj)
        {
            this.Obj = obj;
            HeroIcon = Obj.transform.Find("HeroIcon").GetComponent<UISprite>();
            HeroLevel = Obj.transform.Find("HeroLevel").GetComponent<UILabel>();
            HeroRank = Obj.transform.Find("HeroRank").GetComponent<UISprite>();
            HeroMili = Obj.transform.Find("HeroMili").GetComponent<UISprite>();
            HeroName = UIHelper.GetChild<UILabel>(Obj, "HeroName");
            HeroInfo = null;
        }
        public void Init(HeroInfo heroInfo)
        {
            HeroInfo = heroInfo;
            if (heroInfo.heroType == (int)EHeroType.HeroType_Common)
            {
                HeroDesc data = DataManager.Instance.HeroDesContainer.GetData(heroInfo.heroTempId);
                HeroName.text = data.m_name;
                UIHelper.SetHeroHeadSprite(HeroIcon, data.m_resCode);
                HeroMili.spriteName = UIHelper.GetUIMiliIcon(data.m_armyType, heroInfo.eSide);
            }
            else if (heroInfo.heroType == (int)EHeroType.HeroType_Monster)
            {
                MonsterDesc data = DataManager.Instance.MonsterDescContainer.GetData(heroInfo.heroTempId);
                HeroName.text = data.m_name;
                UIHelper.SetHeroHeadSprite(HeroIcon, data.m_resCode);
                HeroMili.spriteName = UIHelper.GetUIMiliIcon(data.m_armyType, heroInfo.eSide);
            }

            if (HeroName.text.Length == 2)
            {
                HeroName.spacingY = 10;
            }
            else
            {
                HeroName.spacingY = 2;
            }
            HeroRank.spriteName = UIHelper.GetQualityIcon(heroInfo.heroRank);
            HeroLevel.text = "Lv:" + heroInfo.heroLevel.ToString();
            Obj.SetActive(true);
        }
    }
    /// <summary>
    /// One entry in a selection grid. BattleMask marks team membership, and UpSound is played when
    /// the hero joins the team.
    /// </summary>
    private class SelectItem
    {
        public Hero Hero;
        private GameObject m_objWgt;
        public UIButton ItemButton;
        public UISprite HeroIcon;
        public UILabel HeroName;
        public UILabel HeroLevel;
        public UISprite HeroRank;
        public GameObject BattleMask;
        public UISprite HeroMili;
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
        /// <summary>
        /// Names the object "a" or "b" plus the hero's five-digit index in SortHeroDic. Example: a
        /// team member at index 7 becomes "a00007", and a non-member at index 2 becomes "b00002".
        /// Alphabetic grid sorting therefore lists all members first.
        /// </summary>
        public void Init(Hero hero, bool bInTeam)
        {
            Hero = hero;
            UpSound = hero.BaseData.m_upSound;
            ItemButton.gameObject.SetActive(true);

            HeroName.text = UIHelper.GetHeroPrefixName(hero.BaseData.m_name, hero.Rank);
            HeroName.color = UIHelper.GetQualityColor(hero.Color);
            HeroLevel.text = "Lv:" + hero.Level;
            UIHelper.SetHeroHeadSprite(HeroIcon, hero.BaseData.m_resCode);
            HeroRank.spriteName = UIHelper.GetQualityIcon(hero.Color);
            if (bInTeam)
            {
                BattleMask.SetActive(true);
                int index = GamePlayer.Instance.GetHeroManager().SortHeroDic.IndexOf(hero.Uid);
                m_objWgt.name = string.Format("a{0}", index.ToString("00000"));
            }
            else
            {
                BattleMask.SetActive(false);
                int index = GamePlayer.Instance.GetHeroManager().SortHeroDic.IndexOf(hero.Uid);
                m_objWgt.name = string.Format("b{0}", index.ToString("00000"));
            }
            HeroMili.spriteName = UIHelper.GetUIMiliIcon(hero.BaseData.m_armyType, ESide.SIDE_Self);
        }
    }

    /// <summary>
    /// Data for one team member. pos is its formation slot from 1 to 15, and heroRank holds the
    /// value used to pick the quality icon.
    /// </summary>
    private class HeroInfo
    {
        public int pos;
        public long heroUId;
        public int heroTempId;
        public int heroType;
        public int heroLevel;
        public int heroRank;
        public ESide eSide;
        public HeroInfo(int pos, int heroTempId, int heroType, int heroLevel, int heroRank, ESide eSide, long uid)
        {
            this.pos = pos;
            this.heroTempId = heroTempId;
            this.heroType = heroType;
            this.heroLevel = heroLevel;
            this.heroRank = heroRank;
            this.eSide = eSide;
            this.heroUId = uid;
        }
    }

}
