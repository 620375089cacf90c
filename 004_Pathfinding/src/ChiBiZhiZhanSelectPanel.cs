/*
 * Builds a hero picker for the ChiBiZhiZhan team, listing each hero once in an "all" grid and
 * again in the grid for its army type, and lets the player toggle heroes in or out of the team.
 * Each show seeds the working selection from ChiBiManager.CacheTeam, then creates items for heroes
 * not yet listed and refreshes the rest. Item clicks flow from SelectItem into OnSelectItem, which
 * edits the selection and mirrors it onto every copy of that hero's battle mask. Confirm turns the
 * selection into uid and slot lists for SetCacheTeam and hides the panel.
 */
using System.Collections.Generic;

public class ChiBiZhiZhanSelectPanel : IView
{
    /// <summary>
    /// Working selection; reloaded from CacheTeam keys in every InitData and changed only by clicks
    /// until confirm writes it back.
    /// </summary>
    List<long> m_nUpHeros = new List<long>();		//上阵英雄的uid
    /// <summary>
    /// Uids that already own items, so a later show refreshes those items in place instead of
    /// cloning new ones.
    /// </summary>
    List<long> m_nHeroList = new List<long>();		//List列表中的英雄
    UnityEngine.GameObject m_objHeroTemplate;
    UIScrollView m_scrollView;
    UIGrid m_gridAll;
    UIGrid m_gridSpear;
    UIGrid m_gridKnight;
    UIGrid m_gridBow;
    UIGrid m_gridWizard;

    // 分页选择
    UIToggle m_togAll;
    UIToggle m_togQi;
    UIToggle m_togQiang;
    UIToggle m_togCeshi;
    UIToggle m_togGong;

    UIButton m_btnConfirm;
    HeroManager m_HeroManager;
    ChiBiManager m_ChiBiManager;
    /// <summary>
    /// Every listed hero has an entry here; a hero whose army type matches none of the four checked
    /// types gets no entry in the four class dictionaries.
    /// </summary>
    Dictionary<long, SelectItem> m_nAllHeroDic = new Dictionary<long, SelectItem>();
    Dictionary<long, SelectItem> m_nKnightDic = new Dictionary<long, SelectItem>();
    Dictionary<long, SelectItem> m_nSpearDic = new Dictionary<long, SelectItem>();
    Dictionary<long, SelectItem> m_nBowDic = new Dictionary<long, SelectItem>();
    Dictionary<long, SelectItem> m_nWizardDic = new Dictionary<long, SelectItem>();
    /// <summary>
    /// Widgets and handlers are bound here, while hero data is loaded in OnShow.
    /// </summary>
    protected override void Init()
    {
        m_Layer = UILayer.Default;
        m_IsStack = true;
        WidgetInit();
        m_HeroManager = GamePlayer.Instance.GetHeroManager();
        m_ChiBiManager = GamePlayer.Instance.GetChiBiManager();
    }

    private void WidgetInit()
    {
        m_objHeroTemplate = GetChild("HeroPanel/Hero");
        m_scrollView = GetChild<UIScrollView>("HeroPanel");
        m_gridAll = GetChild<UIGrid>("HeroPanel/HerosAll");
        m_gridKnight = GetChild<UIGrid>("HeroPanel/HerosQi");
        m_gridBow = GetChild<UIGrid>("HeroPanel/HerosGong");
        m_gridSpear = GetChild<UIGrid>("HeroPanel/HerosQiang");
        m_gridWizard = GetChild<UIGrid>("HeroPanel/HerosCeshi");
        m_togAll = GetChild<UIToggle>("HeroClassify/TogAll");
        EventDelegate.Add(m_togAll.onChange, OnTog);
        m_togQi = GetChild<UIToggle>("HeroClassify/TogQi");
        EventDelegate.Add(m_togQi.onChange, OnTog);
        m_togGong = GetChild<UIToggle>("HeroClassify/TogGong");
        EventDelegate.Add(m_togGong.onChange, OnTog);
        m_togQiang = GetChild<UIToggle>("HeroClassify/TogQiang");
        EventDelegate.Add(m_togQiang.onChange, OnTog);
        m_togCeshi = GetChild<UIToggle>("HeroClassify/TogCeShi");
        EventDelegate.Add(m_togCeshi.onChange, OnTog);
        m_btnConfirm = GetChild<UIButton>("btnSure");
        EventDelegate.Add(m_btnConfirm.onClick, OnBtnComfirmClick);
    }
    protected override void OnShow()
    {
        // When the function is closed, the panel hides before building data or adding listeners.
        if (!GamePlayer.Instance.GetActFunctionManager().IsOpen(ActFunctionManager.FUNCTIONTYPE.CHIBIZHIZHAN))
        {
            Hide();
            return;
        }
        InitData();
        // These listeners are removed in OnHide, so the two events are handled only while the
        // panel is shown.
        AddLogicEventListener(LogicEventType.ChiBi_Relogin);
        AddLogicEventListener(LogicEventType.ChiBiZhiZhan_Close);

    }

    protected override void OnHide()
    {
        RemoveLogicEventListener(LogicEventType.ChiBi_Relogin);
        RemoveLogicEventListener(LogicEventType.ChiBiZhiZhan_Close);
        AudioManager.Instance.Stop2DSound();
    }

    public override void OnReceiveLogicEvent(EventPackage package)
    {
        if (package.EventType == LogicEventType.ChiBi_Relogin)
        {
            // On relogin the panel hides only if the function has closed; otherwise the current
            // selection is left as it is.
            if (!GamePlayer.Instance.GetActFunctionManager().IsOpen(ActFunctionManager.FUNCTIONTYPE.CHIBIZHIZHAN))
            {
                Hide();
                return;
            }
        }
        else if (package.EventType == LogicEventType.ChiBiZhiZhan_Close)
        {
            Hide();
        }
    }

    /// <summary>
    /// Runs two passes: current team members first, then all other heroes in SortHeroDic order.
    /// Each hero gets new items on first sight and refreshed items afterwards. The grids are
    /// repositioned at the end so new and renamed items are laid out.
    /// </summary>
    private void InitData()
    {
        // The count comes from HeroList but indexes SortHeroDic, so SortHeroDic needs at least
        // this many entries.
        int heroCount = m_HeroManager.HeroList.Count;

        // 上阵位置已有武将重置
        m_nUpHeros.Clear();
        // A team uid with no matching hero is skipped below but still stays in the selection.
        m_nUpHeros.AddRange(m_ChiBiManager.CacheTeam.Keys);
        for (int i = 0; i < m_nUpHeros.Count; i++)
        {
            Hero tmpHero = m_HeroManager.GetHero(m_nUpHeros[i]);
            if (tmpHero == null)
            {
                continue;
            }
            // 列表没有添加
            if (!m_nHeroList.Contains(tmpHero.Uid))
            {
                CreatHeroItem(tmpHero);
            }
            // 列表中已有添加
            else
            {
                UpdateHeroItem(tmpHero);
            }
        }
        // 上阵位置没有武将重置
        for (int i = 0; i < heroCount; i++)
        {
            long key = m_HeroManager.SortHeroDic[i];
            if (m_nUpHeros.Contains(key))
            {
                continue;
            }
            // Unlike the team pass, this lookup has no null check.
            Hero hero = m_HeroManager.GetHero(key);
            if (!m_nHeroList.Contains(hero.Uid))
            {
                CreatHeroItem(hero);
            }
            else
            {
                UpdateHeroItem(hero);
            }
        }

        m_gridAll.Reposition();
        m_gridSpear.Reposition();
        m_gridKnight.Reposition();
        m_gridBow.Reposition();
        m_gridWizard.Reposition();
    }

    /// <summary>
    /// Uses indexers, so items must already exist for this uid; InitData calls it only when the uid
    /// is in m_nHeroList.
    /// </summary>
    private void UpdateHeroItem(Hero hero)
    {
        // 设置英雄上阵下阵
        bool bInTeam = m_ChiBiManager.CacheTeam.ContainsKey(hero.Uid);
        m_nAllHeroDic[hero.Uid].Init(hero, bInTeam);

        if (hero.BaseData.m_armyType == (int)ARMOR_TYPE.ARMOR_HORSE)
        {
            m_nKnightDic[hero.Uid].Init(hero, bInTeam);
        }
        else if (hero.BaseData.m_armyType == (int)ARMOR_TYPE.ARMOR_SPEAR)
        {
            m_nSpearDic[hero.Uid].Init(hero, bInTeam);
        }
        else if (hero.BaseData.m_armyType == (int)ARMOR_TYPE.ARMOR_BOW)
        {
            m_nBowDic[hero.Uid].Init(hero, bInTeam);
        }
        else if (hero.BaseData.m_armyType == (int)ARMOR_TYPE.ARMOR_WIZARD)
        {
            m_nWizardDic[hero.Uid].Init(hero, bInTeam);
        }
    }

    /// <summary>
    /// Clones two items per hero: one under the all grid and one under its class grid. Class
    /// dictionaries use Add, so a second call for the same uid would throw; the m_nHeroList check
    /// in InitData prevents that.
    /// </summary>
    private void CreatHeroItem(Hero hero)
    {
        bool bInTeam = m_ChiBiManager.CacheTeam.ContainsKey(hero.Uid);
        // 添加进列表
        UnityEngine.GameObject objItem = CloneTemplate(m_objHeroTemplate);
        objItem.transform.parent = m_gridAll.transform;
        SelectItem item = new SelectItem(objItem, this);
        item.Init(hero, bInTeam);
        m_nHeroList.Add(hero.Uid);
        m_nAllHeroDic[hero.Uid] = item;
        //添加职业列表
        UnityEngine.GameObject objItemClass = CloneTemplate(m_objHeroTemplate);
        SelectItem Class_item = new SelectItem(objItemClass, this);
        Class_item.Init(hero, bInTeam);
        if (hero.BaseData.m_armyType == (int)ARMOR_TYPE.ARMOR_HORSE)
        {
            objItemClass.transform.parent = m_gridKnight.transform;
            m_nKnightDic.Add(hero.Uid, Class_item);
        }
        else if (hero.BaseData.m_armyType == (int)ARMOR_TYPE.ARMOR_SPEAR)
        {
            objItemClass.transform.parent = m_gridSpear.transform;
            m_nSpearDic.Add(hero.Uid, Class_item);
        }
        else if (hero.BaseData.m_armyType == (int)ARMOR_TYPE.ARMOR_BOW)
        {
            objItemClass.transform.parent = m_gridBow.transform;
            m_nBowDic.Add(hero.Uid, Class_item);
        }
        else if (hero.BaseData.m_armyType == (int)ARMOR_TYPE.ARMOR_WIZARD)
        {
            objItemClass.transform.parent = m_gridWizard.transform;
            m_nWizardDic.Add(hero.Uid, Class_item);
        }

    }

    /// <summary>
    /// 武将选择
    /// </summary>
    /// <param name="uid"></param>
    private void OnSelectItem(long uid)
    {
        // Toggles a hero. Example with three members: clicking a member leaves two, clicking a
        // non-member makes four. With five members, non-members are ignored. Clicking the only
        // member shows a popup and keeps it.
        if (m_nUpHeros.Contains(uid))
        {
            if (m_nUpHeros.Count == 1)
            {
                GUIManager.Instance.ShowPopView("LessOneHeroOnTeam");
            }
            else if (m_nUpHeros.Count <= 5)
            {
                AudioManager.Instance.Play2DSound("Sound_130026");
                // Called before Remove so ChangeBattleMask still sees the hero as a member and
                // hides its masks.
                ChangeBattleMask(uid);
                m_nUpHeros.Remove(uid);
            }
        }

        else if (m_nUpHeros.Count < 5)
        {
            // Stops the previous hero's voice before playing this one's join sound.
            AudioManager.Instance.Stop2DSound();
            Hero hero = m_HeroManager.GetHero(uid);
            if (hero != null)
            {
                AudioManager.Instance.Play2DSound(hero.BaseData.m_upSound);
                ChangeBattleMask(uid);
                m_nUpHeros.Add(uid);
            }
        }
    }

    /// <summary>
    /// 改变出战标志
    /// </summary>
    /// <param name="heroUid"></param>
    void ChangeBattleMask(long heroUid)
    {
        // Reads membership before the caller changes the list and sets the opposite state.
        // Example: a member is clicked, Contains is true, so masks are hidden, then it is removed.
        bool bSetActive = m_nUpHeros.Contains(heroUid);
        m_nAllHeroDic[heroUid].ChangeBattleMask(!bSetActive);
        if (m_nSpearDic.ContainsKey(heroUid))
        {
            m_nSpearDic[heroUid].ChangeBattleMask(!bSetActive);
        }
        if (m_nKnightDic.ContainsKey(heroUid))
        {
            m_nKnightDic[heroUid].ChangeBattleMask(!bSetActive);
        }
        if (m_nBowDic.ContainsKey(heroUid))
        {
            m_nBowDic[heroUid].ChangeBattleMask(!bSetActive);
        }
        if (m_nWizardDic.ContainsKey(heroUid))
        {
            m_nWizardDic[heroUid].ChangeBattleMask(!bSetActive);
        }
    }

    /// <summary>
    /// 职业选择
    /// </summary>
    void OnTog()
    {
        // onChange fires for the toggle being unchecked as well as the one being checked; only the
        // newly checked toggle acts.
        if (!UIToggle.current.value)
        {
            return;
        }
        AudioManager.Instance.Play2DSound("Sound_130026");
        m_scrollView.ResetPosition();
        m_gridAll.gameObject.SetActive(false);
        m_gridKnight.gameObject.SetActive(false);
        m_gridBow.gameObject.SetActive(false);
        m_gridSpear.gameObject.SetActive(false);
        m_gridWizard.gameObject.SetActive(false);
        // Matches the toggle's GameObject name, so names must equal these cases exactly; an
        // unmatched name leaves all grids hidden.
        switch (UIToggle.current.name)
        {
            case "TogAll":
                m_gridAll.gameObject.SetActive(true);
                m_gridAll.Reposition();
                break;
            case "TogQi":
                m_gridKnight.gameObject.SetActive(true);
                m_gridKnight.Reposition();
                break;
            case "TogGong":
                m_gridBow.gameObject.SetActive(true);
                m_gridBow.Reposition();
                break;
            case "TogQiang":
                m_gridSpear.gameObject.SetActive(true);
                m_gridSpear.Reposition();
                break;
            case "TogCeShi":
                m_gridWizard.gameObject.SetActive(true);
                m_gridWizard.Reposition();
                break;
        }
    }

    /// <summary>
    /// 保存当前编辑队伍
    /// </summary>
    void OnBtnComfirmClick()
    {
        // Kept heroes keep their old slot. New heroes take the lowest slot from 1 to 15 not used
        // by a kept hero or already assigned. Example: CacheTeam {A:1, B:2, C:3}, selection [A, C,
        // D]: sysIndexs is [1, 3], so A gets 1, C gets 3 and D gets 2.
        List<long> heroIds = new List<long>();
        List<int> heroIndexs = new List<int>();
        List<int> sysIndexs = new List<int>();
        foreach (var it in m_ChiBiManager.CacheTeam)
        {
            if (m_nUpHeros.Contains(it.Key))
            {
                sysIndexs.Add(it.Value);
            }
        }
        // 保存英雄上阵队伍
        for (int i = 0; i < m_nUpHeros.Count; i++)
        {
            heroIds.Add(m_nUpHeros[i]);
            if (m_ChiBiManager.CacheTeam.ContainsKey(m_nUpHeros[i]))
            {
                heroIndexs.Add(m_ChiBiManager.CacheTeam[m_nUpHeros[i]]);
            }
            else
            {
                // If all fifteen slots are taken, no index is added for this hero, so heroIndexs
                // ends up shorter than heroIds.
                for (int j = 1; j <= 15; j++)
                {
                    if (!sysIndexs.Contains(j) && !heroIndexs.Contains(j))
                    {
                        heroIndexs.Add(j);
                        break;
                    }
                }
            }
        }
        m_ChiBiManager.SetCacheTeam(heroIds, heroIndexs);
        GUIManager.Instance.HideView<ChiBiZhiZhanSelectPanel>();
    }

    /// <summary>
    /// Wraps one cloned widget and forwards its click to the panel with the hero uid stored by
    /// Init.
    /// </summary>
    private class SelectItem
    {
        public Hero m_curHero;
        ChiBiZhiZhanSelectPanel m_parent;
        UnityEngine.GameObject m_objWgt;
        public UIButton m_btnItem;
        public UISprite m_sprIcon;
        public UILabel m_lblName;
        public UILabel m_lblLevel;
        public UISprite m_sprRank;
        UnityEngine.GameObject m_objBattleMask;
        public UISprite m_sprMili;
        public SelectItem(UnityEngine.GameObject obj, ChiBiZhiZhanSelectPanel parent)
        {
            m_objWgt = obj;
            m_parent = parent;
            m_btnItem = obj.GetComponent<UIButton>();
            EventDelegate.Add(m_btnItem.onClick, OnBtnItemClick);
            m_sprIcon = UIHelper.GetChild<UISprite>(m_objWgt, "HeroIcon");
            m_lblName = UIHelper.GetChild<UILabel>(m_objWgt, "HeroName");
            m_lblLevel = UIHelper.GetChild<UILabel>(m_objWgt, "HeroLevel");
            m_sprRank = UIHelper.GetChild<UISprite>(m_objWgt, "HeroRank");
            m_objBattleMask = UIHelper.GetChild(m_objWgt, "BattleMask");
            m_sprMili = UIHelper.GetChild<UISprite>(m_objWgt, "HeroMili");
        }

        void OnBtnItemClick()
        {
            // m_curHero is set in Init, so an item must be initialised before it is clicked.
            m_parent.OnSelectItem(m_curHero.Uid);
        }

        public void ChangeBattleMask(bool bIfActive)
        {
            m_objBattleMask.SetActive(bIfActive);
        }

        /// <summary>
        /// 根据英雄数据刷新SelectItem
        /// </summary>
        /// <param name="hero">英雄</param>
        /// <param name="bInTeam">是否上阵</param>
        public void Init(Hero hero, bool bInTeam)
        {
            m_curHero = hero;
            // Re-shows the widget in case the clone or a prior state left it inactive.
            m_btnItem.gameObject.SetActive(true);

            m_lblName.text = UIHelper.GetHeroPrefixName(hero.BaseData.m_name, hero.Rank);
            m_lblName.color = UIHelper.GetQualityColor(hero.Color);
            m_lblLevel.text = "Lv:" + hero.Level;

            UIHelper.SetHeroHeadSprite(m_sprIcon, hero.BaseData.m_resCode);
            m_sprRank.spriteName = UIHelper.GetQualityIcon(hero.Color);

            // Names the widget "a" or "b" plus the hero's five-digit SortHeroDic index. Example:
            // index 7 gives "a00007" for a member and "b00007" otherwise. A grid that orders
            // children by name therefore lists members first.
            if (bInTeam)
            {
                m_objBattleMask.SetActive(true);
                int sortcount = GamePlayer.Instance.GetHeroManager().SortHeroDic.IndexOf(hero.Uid);
                m_objWgt.name = string.Format("a{0}", sortcount.ToString("00000"));
            }
            else
            {
                m_objBattleMask.SetActive(false);
                int sortcount = GamePlayer.Instance.GetHeroManager().SortHeroDic.IndexOf(hero.Uid);
                m_objWgt.name = string.Format("b{0}", sortcount.ToString("00000"));
            }

            m_sprMili.spriteName = UIHelper.GetUIMiliIcon(hero.BaseData.m_armyType, ESide.SIDE_Self);
        }
    }
}
