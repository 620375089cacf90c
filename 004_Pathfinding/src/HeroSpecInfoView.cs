/*
 * Shows the player's heroes in five alphabetically sorted NGUI grids, next to a panel with the
 * selected hero's name and card art. One grid holds every owned hero plus each open hero not yet
 * owned, and there is one grid for each army type 1 to 4. Each hero gets two SpecHeroItem widgets,
 * one in the all grid and one in its type grid, and m_dic_objList pairs them so a selection mask
 * lights on both. Widgets are created once and then reused: InitShow refills them in display
 * order, while a show with m_bNeedReset false only calls RefreshView. Display order comes from the
 * widget names that SpecHeroItem assigns, and after each rebuild guide events receive the widgets
 * of particular heroes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class HeroSpecInfoView : IView
{
    private UIScrollView m_scrollView;
    /// <summary>
    /// Tab to open on the next rebuild, numbered by army type (0 all, 1 spear, 2 knight, 3 bow, 4
    /// counsellor). Being public and static it can be set before the view is shown, and OnHide puts
    /// it back to 0.
    /// </summary>
    public static int m_nInitIndex = 0;
    private UIButton m_btnExit;
    private UIButton m_btnSelectHero;
    private UIButton m_btnChangeTeam;
    /// <summary>
    /// Template widget that every hero item is cloned from.
    /// </summary>
    private GameObject m_objCurHero;
    private UIGrid m_gridCurHeros;
    private UIGrid m_gridHerosAll;
    private UIGrid m_gridHerosKnight;
    private UIGrid m_gridHerosBow;
    private UIGrid m_gridHerosSpear;
    private UIGrid m_gridHerosCounsellor;
    /// <summary>
    /// Tab buttons in the order all, knight, bow, spear, counsellor, which is not the army-type
    /// numbering used by m_nInitIndex.
    /// </summary>
    private UIButton[] m_btnGroup = new UIButton[5];
    /// <summary>
    /// Per-tab "selected" markers, indexed like m_btnGroup; only the active tab's marker is shown.
    /// </summary>
    private UISprite[] m_sprGroup = new UISprite[5];
    private UILabel m_lblHeroName;
    private UITexture m_texHero;
    /// <summary>
    /// One material shared by the hero texture and its background, so a _MaskTex set through either
    /// widget affects both.
    /// </summary>
    private Material m_matHero;
    private UITexture m_texHeroBg;
    /// <summary>
    /// Current selection. Click handlers leave exactly one of m_CurHero and m_CurHeroDesc non-null
    /// (owned hero or unowned description), and RefreshView and OnBtnShowInfoClick branch on that.
    /// </summary>
    private Hero m_CurHero = null;
    private HeroDesc m_CurHeroDesc = null;
    private GameObject m_CurObj = null;
    /// <summary>
    /// Heroes and descriptions that already have widgets, so a repeated InitShow does not clone
    /// them a second time.
    /// </summary>
    private List<Hero> m_HeroList = new List<Hero>();
    private List<HeroDesc> m_HeroDescList = new List<HeroDesc>();
    private HeroManager m_HeroManager;
    /// <summary>
    /// Item selected last; RefreshView reapplies its mask and does nothing while this is null.
    /// </summary>
    private SpecHeroItem m_nCurSpecHeroItem;

    /// <summary>
    /// Widget lists in slot order. Slots are reassigned on each rebuild, so a slot does not stay
    /// tied to one hero.
    /// </summary>
    private List<SpecHeroItem> m_Obj_AllList = new List<SpecHeroItem>();
    private List<SpecHeroItem> m_Obj_KnightList = new List<SpecHeroItem>();
    private List<SpecHeroItem> m_Obj_BowList = new List<SpecHeroItem>();
    private List<SpecHeroItem> m_Obj_SpearList = new List<SpecHeroItem>();
    private List<SpecHeroItem> m_Obj_CounsellorList = new List<SpecHeroItem>();
    /// <summary>
    /// Pairs each all-grid item (key) with its type-grid twin (value); HideAllHeroMask and
    /// ShowSpecMask use it to treat the two as one.
    /// </summary>
    private Dictionary<SpecHeroItem, SpecHeroItem> m_dic_objList = new Dictionary<SpecHeroItem, SpecHeroItem>();
    /// <summary>
    /// Next free slot in each list while InitShow fills them. All five are reset to 0 before the
    /// fill passes.
    /// </summary>
    private int m_AllIndex = 0;
    private int m_KnightIndex = 0;
    private int m_BowIndex = 0;
    private int m_SpearIndex = 0;
    private int m_CounsellorIndex = 0;
    /// <summary>
    /// Number of descriptions flagged open. Widgets are created only while the all list holds fewer
    /// items than this.
    /// </summary>
    private int m_AllOpenHeroCount = 0;
    /// <summary>
    /// True on first show and after exit, so the next OnShow does a full InitShow instead of a
    /// refresh.
    /// </summary>
    private bool m_bNeedReset = true;
    /// <summary>
    /// TempId of the hero returned by GetHeroCanStudyInnateSkill. SpecHeroItem reads it to name
    /// that hero's widget during guide 10016. It keeps its old value when the manager returns null.
    /// </summary>
    private int m_nInnateHeroId = 0;

    /// <summary>
    /// Runs once per view and binds all widgets before any OnShow.
    /// </summary>
    protected override void Init()
    {
        m_IsStack = true;
        NeedUpdate = false;
        WidgetInit();
    }
    /// <summary>
    /// Goes through the exit handler so m_bNeedReset is set before the view hides.
    /// </summary>
    public override EscapeState OnEscape()
    {
        OnBtnExitClick();
        return EscapeState.Hide;
    }
    /// <summary>
    /// A full rebuild re-sorts and reselects; otherwise the existing widgets are only refreshed in
    /// place.
    /// </summary>
    protected override void OnShow()
    {
        if (m_bNeedReset)
        {
            InitShow();
        }
        else
        {
            RefreshView();
        }
        m_bNeedReset = false;
        // Clears the hero manager's update flag once this view has consumed the current data.
        GamePlayer.Instance.GetHeroManager().m_bNeedUpdateTeam = false;
    }

    protected override void OnHide()
    {
        // Restores the default tab so a later show that does not set m_nInitIndex opens on the all
        // grid.
        m_nInitIndex = 0;
        AudioManager.Instance.Stop2DSound();
    }
    private void WidgetInit()
    {
        m_scrollView = GetChild<UIScrollView>("HeroPanel");
        m_btnExit = GetChild<UIButton>("BtnClose");
        EventDelegate.Add(m_btnExit.onClick, OnBtnExitClick);
        m_btnSelectHero = GetChild<UIButton>("Wgt_HeroInfo/Btn_SelectHero");
        EventDelegate.Add(m_btnSelectHero.onClick, OnBtnShowInfoClick);
        
        m_texHero = GetChild<UITexture>("Wgt_HeroInfo/Tex_Hero");
        // Creates a material for this view instead of using one from the prefab; both textures are
        // pointed at it below.
        m_matHero = new Material(Shader.Find("Quaberex/UI/Alpha Cull"));
        m_texHeroBg = GetChild<UITexture>("Wgt_HeroInfo/Tex_HeroBg");
        m_texHero.material = m_matHero;
        m_texHeroBg.material = m_matHero;

        m_objCurHero = GetChild("HeroPanel/Hero");

        m_gridHerosAll = GetChild<UIGrid>("HeroPanel/HerosAll");
        // Alphabetic sorting orders children by GameObject name, which is why SpecHeroItem encodes
        // the display order into widget names.
        m_gridHerosAll.sorting = UIGrid.Sorting.Alphabetic;
        m_gridHerosKnight = GetChild<UIGrid>("HeroPanel/HerosQi");
        m_gridHerosKnight.sorting = UIGrid.Sorting.Alphabetic;
        m_gridHerosBow = GetChild<UIGrid>("HeroPanel/HerosGong");
        m_gridHerosBow.sorting = UIGrid.Sorting.Alphabetic;
        m_gridHerosSpear = GetChild<UIGrid>("HeroPanel/HerosQiang");
        m_gridHerosSpear.sorting = UIGrid.Sorting.Alphabetic;
        m_gridHerosCounsellor = GetChild<UIGrid>("HeroPanel/HerosCeshi");
        m_gridHerosCounsellor.sorting = UIGrid.Sorting.Alphabetic;

        m_btnGroup[0] = GetChild<UIButton>("HeroClassify/TogAll");
        m_btnGroup[1] = GetChild<UIButton>("HeroClassify/TogQi");
        m_btnGroup[2] = GetChild<UIButton>("HeroClassify/TogGong");
        m_btnGroup[3] = GetChild<UIButton>("HeroClassify/TogQiang");
        m_btnGroup[4] = GetChild<UIButton>("HeroClassify/TogCeShi");

        m_sprGroup[0]= GetChild<UISprite>("HeroClassify/TogAll/EMiliType");
        m_sprGroup[1] = GetChild<UISprite>("HeroClassify/TogQi/EMiliType");
        m_sprGroup[2] = GetChild<UISprite>("HeroClassify/TogGong/EMiliType");
        m_sprGroup[3] = GetChild<UISprite>("HeroClassify/TogQiang/EMiliType");
        m_sprGroup[4] = GetChild<UISprite>("HeroClassify/TogCeShi/EMiliType");

        // Hides every tab marker and routes all five tab buttons to the single OnTog handler,
        // which tells them apart by button name.
        for (int i = 0; i < 5; i++)
        {
            m_sprGroup[i].gameObject.SetActive(false);
            EventDelegate.Add(m_btnGroup[i].onClick, OnTog);
        }

        m_lblHeroName = GetChild<UILabel>("Wgt_HeroInfo/LabelHeroName");

        m_HeroManager = GamePlayer.Instance.GetHeroManager();
    }
    /// <summary>
    /// Full rebuild: count open heroes, reset slot counters, fill owned then unowned widgets, then
    /// show only the tab chosen by m_nInitIndex.
    /// </summary>
    private void InitShow()
    {
        m_AllOpenHeroCount = 0;
        foreach (HeroDesc desc in DataManager.Instance.HeroDesContainer.HeroDecList.Values)
        {
            if(desc.m_isOpen)
               m_AllOpenHeroCount += 1;
        }
        // The fill passes index the widget lists with these counters, so they must start at 0 on
        // every rebuild.
        m_AllIndex = 0;
        m_KnightIndex = 0;
        m_SpearIndex = 0;
        m_BowIndex = 0;
        m_CounsellorIndex = 0;
        
        // Owned heroes fill first, so unowned descriptions take the slots after them and
        // m_AllIndex carries over between the two calls.
        InitAcitivatedHero();
        InitNoActivatedHero();
        HideAllGrid();

        // Clears markers left from the previous show before ShowSpecGrid lights exactly one.
        for (int i = 0; i < 5; i++)
        {
            m_sprGroup[i].gameObject.SetActive(false);
        }
        ShowSpecGrid();

        m_scrollView.ResetPosition();
    }

    /// <summary>
    /// Translates the army-type number in m_nInitIndex into the marker index. For example, 1
    /// (spear) lights marker 3, the TogQiang tab, and activates the spear grid. A value outside 0
    /// to 4 lights the all marker but activates no grid.
    /// </summary>
    private void ShowSpecGrid()
    {
        int index = 0;
        if (m_nInitIndex == 1)
        {
            index = 3;
        }
        else if (m_nInitIndex == 2)
        {
            index = 1;
        }
        else if (m_nInitIndex == 3)
        {
            index = 2;
        }
        else if (m_nInitIndex == 4)
        {
            index = 4;
        }
        m_sprGroup[index].gameObject.SetActive(true);
        if(m_nInitIndex==0)
        {
            m_gridHerosAll.gameObject.SetActive(true);
            m_gridHerosAll.sorting = UIGrid.Sorting.Alphabetic;
            // Reposition re-sorts the grid by the widget names just assigned during the fill
            // passes.
            m_gridHerosAll.Reposition();
        }
        else if (m_nInitIndex == 1)
        {
            m_gridHerosSpear.gameObject.SetActive(true);
            m_gridHerosSpear.sorting = UIGrid.Sorting.Alphabetic;
            m_gridHerosSpear.Reposition();
        }
        else if (m_nInitIndex == 2)
        {
            m_gridHerosKnight.gameObject.SetActive(true);
            m_gridHerosKnight.sorting = UIGrid.Sorting.Alphabetic;
            m_gridHerosKnight.Reposition();
        }
        else if (m_nInitIndex == 3)
        {
            m_gridHerosBow.gameObject.SetActive(true);
            m_gridHerosBow.sorting = UIGrid.Sorting.Alphabetic;
            m_gridHerosBow.Reposition();
        }
        else if (m_nInitIndex == 4)
        {
            m_gridHerosCounsellor.gameObject.SetActive(true);
            m_gridHerosCounsellor.sorting = UIGrid.Sorting.Alphabetic;
            m_gridHerosCounsellor.Reposition();
        }
    }
    /// <summary>
    /// Re-reads each widget's stored hero or description so level, team and new states are current
    /// without reordering the slots.
    /// </summary>
    private void RefreshView()
    {
        if (m_nCurSpecHeroItem != null)
        {
            for (int i = 0; i < m_Obj_AllList.Count; i++)
            {
                m_Obj_AllList[i].RefreshItem();
            }

            for (int i = 0; i < m_Obj_SpearList.Count; i++)
            {
                m_Obj_SpearList[i].RefreshItem();
            }

            for (int i = 0; i < m_Obj_KnightList.Count; i++)
            {
                m_Obj_KnightList[i].RefreshItem();
            }

            for (int i = 0; i < m_Obj_BowList.Count; i++)
            {
                m_Obj_BowList[i].RefreshItem();
            }

            for (int i = 0; i < m_Obj_CounsellorList.Count; i++)
            {
                m_Obj_CounsellorList[i].RefreshItem();
            }
            // The info panel is redrawn only when exactly one of the two selection fields is set.
            HeroDesc desc = null;
            if (m_CurHero != null && m_CurHeroDesc == null)
            {
                desc = m_CurHero.BaseData;
            }
            else if (m_CurHero == null && m_CurHeroDesc != null)
            {
                desc = m_CurHeroDesc;
            }
            if (desc != null)
            {
                OnChangeHeroInfo(desc);
            }
            // RefreshItem hides each widget's select mask, so the remembered selection has to be
            // lit again here.
            ShowSpecMask(m_nCurSpecHeroItem);
        }
    }
    /// <summary>
    /// Creates widgets for owned heroes when needed, then assigns them to slots in three passes:
    /// team heroes, new heroes not in the team, then the rest. Along the way it records the
    /// all-list slots of up to four guide heroes, selects a default hero, and sends guide events
    /// pointing at those widgets.
    /// </summary>
    private void InitAcitivatedHero()
    {
        // A second guide hero depends on which hero the player picked first; any other first pick
        // leaves 0, which matches no hero here.
        int nSpecHeroId = 0;
        if (GamePlayer.Instance.m_nFirstSelectHeroId == 10005)
        {
            nSpecHeroId = 20010;
        }
        else if (GamePlayer.Instance.m_nFirstSelectHeroId == 20006)
        {
            nSpecHeroId = 10007;
        }
        else if (GamePlayer.Instance.m_nFirstSelectHeroId == 30002)
        {
            nSpecHeroId = 10009;
        }
        // All-list slots of guide heroes, where -1 means the hero was not found and its guide
        // event is skipped.
        int nGudiePosOne = -1;
        int nGudiePosTwo = -1;
        int nGudiePosThree = -1;

        Hero hero = m_HeroManager.GetHeroCanStudyInnateSkill();
        int nGudiePosFour = -1;
        if (hero != null)
        {
            m_nInnateHeroId = hero.TempId;
        }

        m_CurHero = null;

        // Creation runs only while the all list is short of the open-hero count. Later shows reuse
        // the widgets and only reassign data.
        if (m_Obj_AllList.Count < m_AllOpenHeroCount)
        {
            for (int i = 0; i < m_HeroManager.SortHeroDic.Count; i++)
            {
                Hero curHero = m_HeroManager.GetHero(m_HeroManager.SortHeroDic[i]);

                // Skips heroes that already have widgets, so one hero is never cloned twice.
                if (!m_HeroList.Contains(curHero))
                {
                    CreatActivatedItem(curHero, i);
                    m_HeroList.Add(curHero);
                }

                // Slot numbers recorded while creating are provisional; the assignment passes
                // below overwrite them with each hero's final slot in m_AllIndex.
                if (curHero.TempId == nSpecHeroId)
                    nGudiePosTwo = i;

                if (curHero.TempId == GamePlayer.Instance.m_nFirstSelectHeroId)
                    nGudiePosOne = i;

                if (curHero.TempId == VersionDifferenceConstantManager.Instance.GetGuideThirdHero())
                    nGudiePosThree = i;

                if (curHero.TempId == m_nInnateHeroId)
                    nGudiePosFour = i;
            }
        }

        // Pass 1: heroes in the PVE team, in SortHeroDic order. Each positions check reads
        // m_AllIndex before UpdateSpecHero advances it, so it records the slot this hero is about
        // to take.
        for (int i = 0; i < m_HeroManager.SortHeroDic.Count; i++)
        {
            if (m_HeroManager.PveTeamData.ContainsKey(m_HeroManager.SortHeroDic[i]))
            {
                Hero curHero = m_HeroManager.GetHero(m_HeroManager.SortHeroDic[i]);
                if (curHero.TempId == nSpecHeroId)
                    nGudiePosTwo = m_AllIndex;

                if (curHero.TempId == GamePlayer.Instance.m_nFirstSelectHeroId)
                    nGudiePosOne = m_AllIndex;

                if (curHero.TempId == VersionDifferenceConstantManager.Instance.GetGuideThirdHero())
                    nGudiePosThree = m_AllIndex;

                if (curHero.TempId == m_nInnateHeroId)
                    nGudiePosFour = m_AllIndex;

                // i is the position in the list this pass walks. SpecHeroItem turns it into the
                // five-digit suffix of the widget name.
                UpdateSpecHero(curHero, i);
            }
        }

        // Pass 2: new heroes that are not in the team, in new-list order, so they follow the team
        // heroes.
        for (int i = 0; i < m_HeroManager.m_nNewHeroList.Count; i++)
        {
            if (!m_HeroManager.PveTeamData.ContainsKey(m_HeroManager.m_nNewHeroList[i]))
            {
                Hero curHero = m_HeroManager.GetHero(m_HeroManager.m_nNewHeroList[i]);
                if (curHero.TempId == nSpecHeroId)
                    nGudiePosTwo = m_AllIndex;

                if (curHero.TempId == GamePlayer.Instance.m_nFirstSelectHeroId)
                    nGudiePosOne = m_AllIndex;

                if (curHero.TempId == VersionDifferenceConstantManager.Instance.GetGuideThirdHero())
                    nGudiePosThree = m_AllIndex;

                if (curHero.TempId == m_nInnateHeroId)
                    nGudiePosFour = m_AllIndex;

                UpdateSpecHero(curHero, i);
            }
        }

        // Pass 3: every remaining sorted hero that is neither in the team nor new.
        for (int i = 0; i < m_HeroManager.SortHeroDic.Count; i++)
        {
            if (!m_HeroManager.PveTeamData.ContainsKey(m_HeroManager.SortHeroDic[i])
                && !m_HeroManager.m_nNewHeroList.Contains(m_HeroManager.SortHeroDic[i]))
            {
                Hero curHero = m_HeroManager.GetHero(m_HeroManager.SortHeroDic[i]);
                if (curHero.TempId == nSpecHeroId)
                    nGudiePosTwo = m_AllIndex;

                if (curHero.TempId == GamePlayer.Instance.m_nFirstSelectHeroId)
                    nGudiePosOne = m_AllIndex;

                if (curHero.TempId == VersionDifferenceConstantManager.Instance.GetGuideThirdHero())
                    nGudiePosThree = m_AllIndex;

                if (curHero.TempId == m_nInnateHeroId)
                    nGudiePosFour = m_AllIndex;

                UpdateSpecHero(curHero, i);
            }
        }
        // Defaults the selection to the first sorted hero. Reading index 0 needs SortHeroDic to
        // hold at least one hero.
        if (m_HeroManager.SortHeroDic != null)
        {
            m_CurHero = m_HeroManager.GetHero(m_HeroManager.SortHeroDic[0]);
        }
        // While guide 10080 runs and the third guide hero is owned, that hero is preselected and
        // its recorded slot highlighted. The dictionary indexer needs that slot's item to have a
        // type-grid partner.
        if (GamePlayer.Instance.GetGuideManager().GetCurrentRunGuideId() == 10080
           && m_HeroManager.HeroList_TempId.ContainsKey(VersionDifferenceConstantManager.Instance.GetGuideThirdHero()))
        {
            m_CurHero = m_HeroManager.HeroList_TempId[VersionDifferenceConstantManager.Instance.GetGuideThirdHero()];
            ShowSpecMask(m_dic_objList[m_Obj_AllList[nGudiePosThree]]);
        }
        else
        {
            ShowSpecMask(m_dic_objList[m_Obj_AllList[0]]);
        }

        // The remembered item is the first all-list slot in both branches above.
        if (m_Obj_AllList != null && m_Obj_AllList.Count > 0)
        {
            m_nCurSpecHeroItem = m_Obj_AllList[0];
        }

        OnChangeHeroInfo(m_CurHero.BaseData);

        // Each guide event gets the widget GameObject in the hero's final slot, so the guide can
        // point at it.
        if (nGudiePosTwo > -1)
        {
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "HeroQualityChoose", m_Obj_AllList[nGudiePosTwo].m_objWgt);
        }
        if (nGudiePosOne > -1)
        {
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "HeroLevelUpChoose", m_Obj_AllList[nGudiePosOne].m_objWgt);
        }
        if (nGudiePosThree > -1)
        {
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "LuXun", m_Obj_AllList[nGudiePosThree].m_objWgt);
        }
        if (nGudiePosFour > -1)
        {
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "ZhanJiHero", m_Obj_AllList[nGudiePosFour].m_objWgt);
        }

        // Runs after the fill passes have given new heroes their "b" names and tips, so the next
        // rebuild treats them as ordinary heroes.
        m_HeroManager.ClearNewList();
    }
    /// <summary>
    /// Writes a hero into the next all-list slot and the next slot of its army-type list, and
    /// records the pair. For an army type outside 1 to 4, only the all slot is written and no pair
    /// is recorded.
    /// </summary>
    private void UpdateSpecHero(Hero hero,int index)
    {
        m_Obj_AllList[m_AllIndex].UpdateActiveData(hero, index);

        // Army type 1 maps to the spear list, 2 to knight, 3 to bow and 4 to counsellor, as in the
        // creation methods.
        if (hero.BaseData.m_armyType == 1)
        {
            m_Obj_SpearList[m_SpearIndex].UpdateActiveData(hero, index);
            // Overwriting the key re-pairs the reused all-list item with its current type-grid
            // twin, because slots change hands between rebuilds.
            m_dic_objList[m_Obj_AllList[m_AllIndex]] = m_Obj_SpearList[m_SpearIndex];
            m_SpearIndex++;
        }
        else if (hero.BaseData.m_armyType == 2)
        {
            m_Obj_KnightList[m_KnightIndex].UpdateActiveData(hero, index);
            m_dic_objList[m_Obj_AllList[m_AllIndex]] = m_Obj_KnightList[m_KnightIndex];
            m_KnightIndex++;
        }
        else if (hero.BaseData.m_armyType == 3)
        {
            m_Obj_BowList[m_BowIndex].UpdateActiveData(hero, index);
            m_dic_objList[m_Obj_AllList[m_AllIndex]] = m_Obj_BowList[m_BowIndex];
            m_BowIndex++;
        }
        else if (hero.BaseData.m_armyType == 4)
        {
            m_Obj_CounsellorList[m_CounsellorIndex].UpdateActiveData(hero, index);
            m_dic_objList[m_Obj_AllList[m_AllIndex]] = m_Obj_CounsellorList[m_CounsellorIndex];
            m_CounsellorIndex++;
        }
        // Advances the shared slot counter that the guide-position checks in the caller read.
        m_AllIndex++;
    }
    /// <summary>
    /// Fills the slots after the owned heroes with open descriptions the player does not own,
    /// creating their widgets the first time.
    /// </summary>
    private void InitNoActivatedHero()
    {
        
        // Same creation gate as for owned heroes; m_HeroDescList stops a description from being
        // cloned twice.
        if (m_Obj_AllList.Count < m_AllOpenHeroCount)
        {
            foreach (HeroDesc desc in DataManager.Instance.HeroDesContainer.HeroDecList.Values)
            {
                if(!desc.m_isOpen)
                {
                    continue;
                }

                if (m_HeroManager.HeroList_TempId.ContainsKey(desc.m_tempId))
                {
                    continue;//肯定已经在英雄表创建过了。
                }
                if(!m_HeroDescList.Contains(desc))
                {
                    CreatNoActivatedItem(desc);
                    m_HeroDescList.Add(desc);
                }
            }
        }
        // Assignment pass in the container's iteration order. It uses the same open and not-owned
        // filter as creation, so the slots it fills match the widgets created for those
        // descriptions.
        foreach (HeroDesc desc in DataManager.Instance.HeroDesContainer.HeroDecList.Values)
        {
            if (!desc.m_isOpen)
            {
                continue;
            }
            if (m_HeroManager.HeroList_TempId.ContainsKey(desc.m_tempId))
            {
                continue;
            }
            // Continues from the m_AllIndex left by InitAcitivatedHero. Pairing and per-type
            // counters follow the same army-type rules as UpdateSpecHero.
            m_Obj_AllList[m_AllIndex].UpdateNoActiveData(desc);

            if (desc.m_armyType == 1)
            {
                m_Obj_SpearList[m_SpearIndex].UpdateNoActiveData(desc);
                m_dic_objList[m_Obj_AllList[m_AllIndex]] = m_Obj_SpearList[m_SpearIndex];
                m_SpearIndex++;
            }
            else if (desc.m_armyType == 2)
            {
                m_Obj_KnightList[m_KnightIndex].UpdateNoActiveData(desc);
                m_dic_objList[m_Obj_AllList[m_AllIndex]] = m_Obj_KnightList[m_KnightIndex];
                m_KnightIndex++;
            }
            else if (desc.m_armyType == 3)
            {
                m_Obj_BowList[m_BowIndex].UpdateNoActiveData(desc);
                m_dic_objList[m_Obj_AllList[m_AllIndex]] = m_Obj_BowList[m_BowIndex];
                m_BowIndex++;
            }
            else if (desc.m_armyType == 4)
            {
                m_Obj_CounsellorList[m_CounsellorIndex].UpdateNoActiveData(desc);
                m_dic_objList[m_Obj_AllList[m_AllIndex]] = m_Obj_CounsellorList[m_CounsellorIndex];
                m_CounsellorIndex++;
            }
            m_AllIndex++;
        }
    }
    /// <summary>
    /// Clones two widgets for an owned hero, one under the all grid and one under its army-type
    /// grid, adds each to its list and pairs them. The data written here is replaced when the
    /// assignment passes run.
    /// </summary>
    private void CreatActivatedItem(Hero hero,int index)
    {
        GameObject objAll = CloneTemplate(m_objCurHero);
        objAll.transform.parent = m_gridHerosAll.transform;
        objAll.SetActive(true);
        // Binds the clone's child widgets, and the data call below fills them immediately.
        SpecHeroItem item = new SpecHeroItem(objAll, this);
        item.UpdateActiveData(hero, index);
        m_Obj_AllList.Add(item);

        Transform parentTrans = null;
        GameObject obj = UnityEngine.Object.Instantiate(m_objCurHero) as GameObject;
        SpecHeroItem itemTwo = new SpecHeroItem(obj, this);
        itemTwo.UpdateActiveData(hero, index);
        if (hero.BaseData.m_armyType == 1)
        {
            parentTrans = m_gridHerosSpear.transform;
            m_Obj_SpearList.Add(itemTwo);
        }
        else if (hero.BaseData.m_armyType == 2)
        {
            parentTrans = m_gridHerosKnight.transform;
            m_Obj_KnightList.Add(itemTwo);
        }
        else if (hero.BaseData.m_armyType == 3)
        {
            parentTrans = m_gridHerosBow.transform;
            m_Obj_BowList.Add(itemTwo);
        }
        else if (hero.BaseData.m_armyType == 4)
        {
            parentTrans = m_gridHerosCounsellor.transform;
            m_Obj_CounsellorList.Add(itemTwo);
        }

        
        obj.transform.parent = parentTrans;
        // Copies the template's scale onto the type-grid clone, which is created with Instantiate
        // rather than CloneTemplate.
        obj.transform.localScale = m_objCurHero.transform.localScale;
        // Temporary name; UpdateSpecHero renames the widget with its sort key during the same
        // InitShow.
        obj.name = hero.Uid.ToString();
        obj.SetActive(true);
        // Initial pairing; UpdateSpecHero later re-pairs by slot.
        m_dic_objList[item] = itemTwo;
    }

    /// <summary>
    /// Unowned counterpart of CreatActivatedItem: two clones built from the description, listed by
    /// army type and paired.
    /// </summary>
    private void CreatNoActivatedItem(HeroDesc heroDesc)
    {
        GameObject objAll = CloneTemplate(m_objCurHero);
        objAll.transform.parent = m_gridHerosAll.transform;
        objAll.SetActive(true);
        SpecHeroItem item = new SpecHeroItem(objAll, this);
        item.UpdateNoActiveData(heroDesc);
        m_Obj_AllList.Add(item);

        Transform parentTrans = null;
        GameObject obj = CloneTemplate(m_objCurHero);
        SpecHeroItem itemTwo = new SpecHeroItem(obj, this);
        itemTwo.UpdateNoActiveData(heroDesc);
        if (heroDesc.m_armyType == 1)
        {
            parentTrans = m_gridHerosSpear.transform;
            m_Obj_SpearList.Add(itemTwo);
        }
        else if (heroDesc.m_armyType == 2)
        {
            parentTrans = m_gridHerosKnight.transform;
            m_Obj_KnightList.Add(itemTwo);
        }
        else if (heroDesc.m_armyType == 3)
        {
            parentTrans = m_gridHerosBow.transform;
            m_Obj_BowList.Add(itemTwo);
        }
        else if (heroDesc.m_armyType == 4)
        {
            parentTrans = m_gridHerosCounsellor.transform;
            m_Obj_CounsellorList.Add(itemTwo);
        }

        obj.transform.parent = parentTrans;
        obj.SetActive(true);
        m_dic_objList[item] = itemTwo;
    }

    /// <summary>
    /// Selects an owned hero: moves the highlight to this item and its twin, loads the hero,
    /// redraws the panel, plays its voice and reports the click to the guide.
    /// </summary>
    private void OnBtnActivatedHeroClick(SpecHeroItem item)
    {
        Int64 uid = item.m_curHero.Uid;
        m_nCurSpecHeroItem = item;
        HideAllHeroMask();
        ShowSpecMask(item);
        // Looks the hero up again by Uid instead of using the item's stored reference.
        m_CurHero = GamePlayer.Instance.GetHeroManager().GetHero(uid);
        // Clearing the description keeps the selection fields exclusive, which RefreshView and
        // OnBtnShowInfoClick rely on.
        m_CurHeroDesc = null;

        OnChangeHeroInfo(m_CurHero.BaseData);
        AudioManager.Instance.Stop2DSound();
        AudioManager.Instance.Play2DSound(m_CurHero.BaseData.m_upSound);
        // Guide event telling the tutorial that a hero head was clicked.
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "ClickQualityUpHead");
    }
    /// <summary>
    /// Selects an unowned hero by its description, looked up by TempId, and clears m_CurHero.
    /// </summary>
    private void OnBtnNoActivatedHeroClick(SpecHeroItem item)
    {
        int heroId = item.m_curHeroDesc.m_tempId;
        m_nCurSpecHeroItem = item;
        HideAllHeroMask();
        ShowSpecMask(item);
        m_CurHeroDesc = DataManager.Instance.HeroDesContainer.GetData(heroId);
        m_CurHero = null;

        OnChangeHeroInfo(m_CurHeroDesc);

        AudioManager.Instance.Stop2DSound();
        AudioManager.Instance.Play2DSound(m_CurHeroDesc.m_upSound);
    }

    /// <summary>
    /// Draws the selected hero's name and card art. The name comes from m_CurHero when one is
    /// selected, and from the argument otherwise.
    /// </summary>
    private void OnChangeHeroInfo(HeroDesc heroDesc)
    {
        if (m_CurHero != null)
        {
            m_lblHeroName.text = m_CurHero.BaseData.m_name;
        }
        else
        {
            m_lblHeroName.text = heroDesc.m_name;
        }
        // Checks the label height after the new name has been assigned: above 80 the line spacing
        // is removed, otherwise it is 10.
        if (m_lblHeroName.height > 80)
        {
            m_lblHeroName.spacingY = 0;
        }
        else
        {
            m_lblHeroName.spacingY = 10;
        }
        // Each card is loaded by code, and its mask is loaded from the same code with "_alpha"
        // appended. For example, the code "X" loads "X" and "X_alpha".
        m_texHero.mainTexture = ResourcesManager.Instance.LoadHeroCard(heroDesc.m_cardCode);
        m_texHero.material.SetTexture("_MaskTex", ResourcesManager.Instance.LoadHeroCard(heroDesc.m_cardCode+"_alpha"));
        m_texHeroBg.mainTexture = ResourcesManager.Instance.LoadHeroCard(heroDesc.m_cardCode);
        m_texHeroBg.material.SetTexture("_MaskTex", ResourcesManager.Instance.LoadHeroCard(heroDesc.m_cardCode + "_alpha"));
    }

    /// <summary>
    /// Marks the view for a full rebuild on the next show, then hides it.
    /// </summary>
    private void OnBtnExitClick()
    {
        m_bNeedReset = true;
        GUIManager.Instance.HideView<HeroSpecInfoView>();       
    }
    /// <summary>
    /// Asks for the hero info view with a one-element list. The first flag is true for an owned
    /// hero and false for an unowned description. Nothing happens when neither is selected.
    /// </summary>
    private void OnBtnShowInfoClick()
    {
        if (m_CurHero != null)
        {
            List<Hero> heroList = new List<Hero>();
            heroList.Add(m_CurHero);
            bool bNoticeSpec = true;
            bool bChange = true;
            HeroInfo.m_bInit = true;
            LogicEventDispatcher.Instance.SendLogicEventForce<HeroInfo>(LogicEventType.HeroInfo_Req, bNoticeSpec, bChange, heroList);
        }
        else if (m_CurHeroDesc != null)
        {
            List<HeroDesc> descList = new List<HeroDesc>();
            descList.Add(m_CurHeroDesc);
            bool bNoticeSpec = false;
            bool bChange = true;
            HeroInfo.m_bInit = true;
            LogicEventDispatcher.Instance.SendLogicEventForce<HeroInfo>(LogicEventType.HeroInfo_Req, bNoticeSpec, bChange, descList);
        }
    }
    /// <summary>
    /// Tab click: resets the scroll, hides the other markers and every grid, then shows the marker
    /// and grid of the clicked tab. It identifies the tab by UIButton.current, so it only works
    /// inside a button callback.
    /// </summary>
    private void OnTog()
    {
        m_scrollView.ResetPosition();
        // Must run while UIButton.current is still the clicked tab, since ResetTog also reads it.
        ResetTog();
        HideAllGrid();
        AudioManager.Instance.Play2DSound("Sound_130026");
        switch (UIButton.current.name)
        {
            case "TogAll":
                m_sprGroup[0].gameObject.SetActive(true);
                m_gridHerosAll.gameObject.SetActive(true);
                break;
            case "TogQi":
                m_sprGroup[1].gameObject.SetActive(true);
                m_gridHerosKnight.gameObject.SetActive(true);
                break;
            case "TogGong":
                m_sprGroup[2].gameObject.SetActive(true);
                m_gridHerosBow.gameObject.SetActive(true);
                break;
            case "TogQiang":
                m_sprGroup[3].gameObject.SetActive(true);
                m_gridHerosSpear.gameObject.SetActive(true);
                break;
            case "TogCeShi":
                m_sprGroup[4].gameObject.SetActive(true);
                m_gridHerosCounsellor.gameObject.SetActive(true);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Hides every marker except the clicked tab's. An unknown button name leaves index at -1 and
    /// hides all five.
    /// </summary>
    private void ResetTog()
    {
        int index = -1;
        switch (UIButton.current.name)
        {
            case "TogAll":
                index = 0;
                break;
            case "TogQi":
                index = 1;
                break;
            case "TogGong":
                index = 2;
                break;
            case "TogQiang":
                index = 3;
                break;
            case "TogCeShi":
                index = 4;
                break;
            default:
                break;
        }
        for (int i = 0; i < 5; i++)
        {
            if (i != index)
            {
                m_sprGroup[i].gameObject.SetActive(false);
            }
        }
    }
    private void HideAllGrid()
    {
        m_gridHerosAll.gameObject.SetActive(false);
        m_gridHerosKnight.gameObject.SetActive(false);
        m_gridHerosBow.gameObject.SetActive(false);
        m_gridHerosSpear.gameObject.SetActive(false);
        m_gridHerosCounsellor.gameObject.SetActive(false);
    }
    /// <summary>
    /// Clears the select mask on both halves of every pair before a new item is highlighted.
    /// </summary>
    private void HideAllHeroMask()
    {
        
        foreach (KeyValuePair<SpecHeroItem, SpecHeroItem> kvp in m_dic_objList)
        {
            kvp.Key.ShowSelectMask(false);
            kvp.Value.ShowSelectMask(false);
        }
    }

    /// <summary>
    /// Highlights an item and its twin, whether the caller passes the all-grid key or the type-grid
    /// value. An item with no pair is left unmarked.
    /// </summary>
    private void ShowSpecMask(SpecHeroItem item)
    {
        if (m_dic_objList.ContainsKey(item))
        {
            item.ShowSelectMask(true);
            m_dic_objList[item].ShowSelectMask(true);
        }
        else if (m_dic_objList.ContainsValue(item))
        {
            // A type-grid item is found as a dictionary value, so its all-grid key is found by
            // scanning every pair.
            item.ShowSelectMask(true);
            foreach (KeyValuePair<SpecHeroItem, SpecHeroItem> kvp in m_dic_objList)
            {
                if (kvp.Value == item)
                {
                    kvp.Key.ShowSelectMask(true);
                }
                else
                {
                    continue;
                }
            }
        }

    }
    /// <summary>
    /// Wraps one cloned hero widget and shows either an owned hero or an unowned description. It
    /// also renames the widget so the grid's alphabetic sort puts it in the right place.
    /// </summary>
    public class SpecHeroItem
    {
        public GameObject m_objWgt;
        private HeroSpecInfoView m_View;
        private UIButton m_btnItem;
        private UISprite m_sprHead;
        private UILabel m_lblName;
        private UILabel m_lblSoul;
        private UILabel m_lblLevel;
        private UISprite m_sprRank;
        private UISprite m_sprMili;
        private GameObject m_objInBattle;
        private GameObject m_objNewTip;
        private GameObject m_objSelect;
        private GameObject m_objMask;

        /// <summary>
        /// Exactly one of these is set after an update call; RefreshItem uses that to know which
        /// update to repeat.
        /// </summary>
        public Hero m_curHero;
        public HeroDesc m_curHeroDesc;
        /// <summary>
        /// Slot-order index from the last UpdateActiveData, reused by RefreshItem to rebuild the
        /// same name.
        /// </summary>
        private int m_curIndex;

        public SpecHeroItem(GameObject obj, HeroSpecInfoView view)
        {
            m_objWgt = obj;
            m_View = view;
            WidgetInit();
        }
        /// <summary>
        /// Binds child widgets by name under the clone; every clone of the template must contain
        /// them.
        /// </summary>
        private void WidgetInit()
        {
            m_btnItem = m_objWgt.GetComponent<UIButton>();
            m_lblName = UIHelper.GetChild<UILabel>(m_objWgt, "HeroName");
            m_lblSoul = UIHelper.GetChild<UILabel>(m_objWgt, "HeroSoul");
            m_lblLevel = UIHelper.GetChild<UILabel>(m_objWgt, "HeroLevel");
            m_sprHead = UIHelper.GetChild<UISprite>(m_objWgt, "HeroIcon");
            m_sprRank = UIHelper.GetChild<UISprite>(m_objWgt, "HeroRank");
            m_objInBattle = UIHelper.GetChild(m_objWgt, "BattleMask");
            m_objNewTip = UIHelper.GetChild(m_objWgt, "NewMask");
            m_objSelect = UIHelper.GetChild(m_objWgt, "Spr_SelectMask");
            m_sprMili = UIHelper.GetChild<UISprite>(m_objWgt, "HeroMili");
            m_objMask = UIHelper.GetChild(m_objWgt, "Mask");
        }
        /// <summary>
        /// Forwards clicks to the owning view, which moves the selection.
        /// </summary>
        private void OnBtnActiveItemClick(GameObject go)
        {
            m_View.OnBtnActivatedHeroClick(this);
        }
        private void OnBtnNoActiveItemClick(GameObject go)
        {
            m_View.OnBtnNoActivatedHeroClick(this);
        }
        /// <summary>
        /// Reapplies the stored data so labels, team and new markers reflect current hero state. An
        /// item with neither field set is left unchanged.
        /// </summary>
        public void RefreshItem()
        {
            if (m_curHero != null && m_curHeroDesc == null)
            {
                UpdateActiveData(m_curHero, m_curIndex);
            }
            else if (m_curHero == null && m_curHeroDesc != null)
            {
                UpdateNoActiveData(m_curHeroDesc);
            }
        }
        /// <summary>
        /// Shows an owned hero and builds the sort name: prefix "a" for team members, "c" for
        /// others, "b" for new heroes (this check runs later, so it wins), then the zero-padded
        /// index. Under alphabetic sorting the order is team, new, others, then unowned "d" names.
        /// </summary>
        public void UpdateActiveData(Hero hero,int index)
        {
            m_curHero = hero;
            m_curIndex = index;
            m_curHeroDesc = null;
            m_objWgt.SetActive(true);
            // Assigning with "=" replaces the click handler, so a widget that switches between
            // owned and unowned data keeps a single handler.
            UIEventListener.Get(m_btnItem.gameObject).onClick=OnBtnActiveItemClick;
            m_lblName.text = UIHelper.GetHeroPrefixName(hero.BaseData.m_name,hero.Rank);
            m_lblName.color = UIHelper.GetQualityColor(hero.Color);
            m_lblSoul.gameObject.SetActive(false);
            m_lblLevel.gameObject.SetActive(true);
            m_lblLevel.text = "Lv:" + hero.Level;
            UIHelper.SetHeroHeadSprite(m_sprHead, hero.BaseData.m_resCode);
            m_sprRank.spriteName = UIHelper.GetQualityIcon(hero.Color);
            // Zero-pads to five digits so numeric order survives alphabetic sorting. For example,
            // 7 becomes "00007" and sorts before "00012".
            string selectIndex = index.ToString("00000");
            if (GamePlayer.Instance.GetHeroManager().PveTeamData.ContainsKey(hero.Uid))
            {
                m_objWgt.name = string.Format("a{0}", selectIndex);
                m_objInBattle.SetActive(true);
            }
            else
            {
                m_objWgt.name = string.Format("c{0}", selectIndex);
                m_objInBattle.SetActive(false);
            }
            if(GamePlayer.Instance.GetHeroManager().m_nNewHeroList.Contains(hero.Uid))
            {
                m_objWgt.name = string.Format("b{0}", selectIndex);
                m_objNewTip.SetActive(true);
            }
            else
            {
                m_objNewTip.SetActive(false);
            }
            // During guide 10060 the third guide hero's widget gets only the digits with no letter
            // prefix. In string order digits come before letters, so the widget moves ahead of the
            // lettered names.
            if (GamePlayer.Instance.GetGuideManager().GetCurrentRunGuideId() == 10060 
                && hero.TempId == VersionDifferenceConstantManager.Instance.GetGuideThirdHero())
            {
                m_objWgt.name = selectIndex;
            }
            // Same digit-only naming for the innate-skill hero while guide 10016 runs.
            if (GamePlayer.Instance.GetGuideManager().GetCurrentRunGuideId() == 10016
               && hero.TempId == m_View.m_nInnateHeroId)
            {
                m_objWgt.name = selectIndex;
            }

            // Every update clears the selection mask, and the view reapplies it through
            // ShowSpecMask.
            m_objSelect.SetActive(false);
            m_sprMili.spriteName = UIHelper.GetUIMiliIcon(hero.BaseData.m_armyType, ESide.SIDE_Self);
            m_objMask.SetActive(false);
        } 
        /// <summary>
        /// Shows an unowned description: quality colour and icon, a "NotActive" text in place of
        /// the level, no team or new markers, and the dimming mask shown.
        /// </summary>
        public void UpdateNoActiveData(HeroDesc heroDesc)
        {
            m_curHeroDesc = heroDesc;
            // Sort name "d", then 5 minus quality, then TempId, so higher quality sorts first
            // among unowned heroes. For example, quality 4 and TempId 123 give "d1123".
            m_objWgt.name = string.Format("d{0}{1}", 5-heroDesc.m_quality, heroDesc.m_tempId);

            m_curHero = null;
            UIEventListener.Get(m_btnItem.gameObject).onClick = OnBtnNoActiveItemClick;
            m_lblName.text = UIHelper.GetHeroPrefixName(heroDesc.m_name, 0);
            m_lblName.color = UIHelper.GetQualityColor(heroDesc.m_quality);
            m_sprRank.spriteName = UIHelper.GetQualityIcon(heroDesc.m_quality);
            m_lblSoul.gameObject.SetActive(true);
            m_lblSoul.text = DataManager.Instance.LanguageContainer.GetText("NotActive");
            m_lblLevel.gameObject.SetActive(false);
            UIHelper.SetHeroHeadSprite(m_sprHead, heroDesc.m_resCode);
            m_objInBattle.SetActive(false);
            m_objNewTip.SetActive(false);
            m_objSelect.SetActive(false);
            m_sprMili.spriteName = UIHelper.GetUIMiliIcon(heroDesc.m_armyType, ESide.SIDE_Self);
            m_objMask.SetActive(true);

        }

        /// <summary>
        /// Toggles only this widget's highlight; its paired twin is handled by the view.
        /// </summary>
        public void ShowSelectMask(bool ifShow)
        {
            m_objSelect.SetActive(ifShow);
        }
    }
}
