/*
 * Shows a hero picker in which each of the player's heroes is listed in an all-heroes grid and,
 * for army types 1 to 4, also in the matching army-type grid, with toggles choosing which grid is
 * visible. Init looks up the widgets and wires the toggles and close button. Each OnShow walks the
 * hero manager's sorted hero list, cloning a template item the first time a hero is seen and
 * refreshing its existing items after that. CurrentToggle, set when a toggle turns on, tells the
 * click handler which item dictionary to search for the pressed button.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SpecialHeroSelectView : IView
{
    /// <summary>
    /// Reset to its start position on every show and on every tab switch, so a newly shown grid is
    /// not left scrolled.
    /// </summary>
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

    /// <summary>
    /// Template object cloned once per hero per grid; its children must be named as SelectItem's
    /// constructor expects.
    /// </summary>
    private GameObject SelectHeroItem;                             

    /// <summary>
    /// Last toggle that turned on; stays null until OnTog runs, and SelectItemSelect does nothing
    /// while it is null.
    /// </summary>
    private UIToggle CurrentToggle;                                

    private Dictionary<Hero, SelectItem> AllHeroDic = new Dictionary<Hero, SelectItem>();           //所有的条目组
    private Dictionary<Hero, SelectItem> QiHeroDic = new Dictionary<Hero, SelectItem>();            //骑兵兵种的条目组
    private Dictionary<Hero, SelectItem> GongHeroDic = new Dictionary<Hero, SelectItem>();          //弓兵兵种的条目组
    private Dictionary<Hero, SelectItem> QiangHeroDic = new Dictionary<Hero, SelectItem>();          //枪兵兵种的条目组
    private Dictionary<Hero, SelectItem> CeshiHeroDic = new Dictionary<Hero, SelectItem>();          //策士兵种的条目组

    #region init variables

    /// <summary>
    /// Runs once to cache widgets; OnShow and OnTog rely on every field set here being non-null.
    /// </summary>
    protected override void Init()
    {
        NeedUpdate = false;
        m_IsStack = true;
        //取消按钮事件
        var _CancleButton = GetChild<UIButton>("JJCHeroSelect/btnSure");
        // The btnSure button closes the view through the IControlContiner Hide method.
        EventDelegate.Add(_CancleButton.onClick, ((IControlContiner)this).Hide);
        //条目列表
        ScrollView = GetChild<UIScrollView>("JJCHeroSelect/HeroPanel");
        GridHerosAll = GetChild<UIGrid>("JJCHeroSelect/HeroPanel/HerosAll");
        // Alphabetic sorting orders items by object name, which SelectItem.Init builds from the
        // hero's sorted index, so all five grids follow the hero manager's order.
        GridHerosAll.sorting = UIGrid.Sorting.Alphabetic;
        GridHerosQi = GetChild<UIGrid>("JJCHeroSelect/HeroPanel/HerosQi");
        GridHerosQi.sorting = UIGrid.Sorting.Alphabetic;
        GridHerosGong = GetChild<UIGrid>("JJCHeroSelect/HeroPanel/HerosGong");
        GridHerosGong.sorting = UIGrid.Sorting.Alphabetic;
        GridHerosQiang = GetChild<UIGrid>("JJCHeroSelect/HeroPanel/HerosQiang");
        GridHerosQiang.sorting = UIGrid.Sorting.Alphabetic;
        GridHerosCeshi = GetChild<UIGrid>("JJCHeroSelect/HeroPanel/HerosCeshi");
        GridHerosCeshi.sorting = UIGrid.Sorting.Alphabetic;
        //兵种切换
        TogAll = GetChild<UIToggle>("JJCHeroSelect/HeroClassify/TogAll");
        // All five toggles share OnTog, which tells them apart by their object names.
        EventDelegate.Add(TogAll.onChange, OnTog);
        TogQi = GetChild<UIToggle>("JJCHeroSelect/HeroClassify/TogQi");
        EventDelegate.Add(TogQi.onChange, OnTog);
        TogGong = GetChild<UIToggle>("JJCHeroSelect/HeroClassify/TogGong");
        EventDelegate.Add(TogGong.onChange, OnTog);
        TogQiang = GetChild<UIToggle>("JJCHeroSelect/HeroClassify/TogQiang");
        EventDelegate.Add(TogQiang.onChange, OnTog);
        // The object is named TogCeShi, with a capital S, and the switch cases in OnTog and
        // SelectItemSelect use that exact spelling.
        TogCeshi = GetChild<UIToggle>("JJCHeroSelect/HeroClassify/TogCeShi");
        EventDelegate.Add(TogCeshi.onChange, OnTog);
        //条目组件
        SelectHeroItem = GetChild("JJCHeroSelect/HeroPanel/Hero");
        
    }

    #endregion

    #region overrides
    protected override void OnShow()
    {
        AudioManager.Instance.Play2DSound("Sound_130001");

        var _HeroManager = GamePlayer.Instance.GetHeroManager();
        // SortHeroDic is indexed by position and holds hero ids, which GetHero turns into Hero
        // objects.
        for (int i = 0; i < _HeroManager.SortHeroDic.Count; i++)
        {
            var _BaseHero = _HeroManager.GetHero(_HeroManager.SortHeroDic[i]);
            // bInTeam stays false in this loop, so Init hides the battle mask and gives each item
            // name the b prefix.
            bool bInTeam = false;
            // AllHeroDic is the guard for all five dictionaries: a hero is added to the category
            // dictionary in the same pass it enters AllHeroDic, so a later show never calls Add
            // twice for the same key.
            if (!AllHeroDic.ContainsKey(_BaseHero))
            {
                GameObject obj = Instantiate(SelectHeroItem) as GameObject;
                obj.SetActive(true);
                obj.transform.parent = GridHerosAll.transform;
                obj.transform.localScale = Vector3.one;
                SelectItem SetItem = new SelectItem(obj, SelectItemSelect);
                SetItem.Init(_BaseHero, bInTeam);
                AllHeroDic.Add(_BaseHero, SetItem);

                // Each hero gets a second, separate item object for its army-type grid, so one
                // hero has two buttons and two SelectItem instances.
                GameObject objmil = Instantiate(SelectHeroItem) as GameObject;
                objmil.SetActive(true);
                SelectItem SetItemMil = new SelectItem(objmil, SelectItemSelect);
                SetItemMil.Init(_BaseHero, bInTeam);
                // Army type 2 goes to the Qi grid, 1 to Qiang, 3 to Gong and 4 to Ceshi.
                if (_BaseHero.BaseData.m_armyType == 2)
                {
                    objmil.transform.parent = GridHerosQi.transform;
                    objmil.transform.localScale = Vector3.one;
                    QiHeroDic.Add(_BaseHero, SetItemMil);
                }
                else if (_BaseHero.BaseData.m_armyType == 1)
                {
                    objmil.transform.parent = GridHerosQiang.transform;
                    objmil.transform.localScale = Vector3.one;
                    QiangHeroDic.Add(_BaseHero, SetItemMil);
                }
                else if (_BaseHero.BaseData.m_armyType == 3)
                {
                    objmil.transform.parent = GridHerosGong.transform;
                    objmil.transform.localScale = Vector3.one;
                    GongHeroDic.Add(_BaseHero, SetItemMil);
                }
                else if (_BaseHero.BaseData.m_armyType == 4)
                {
                    objmil.transform.parent = GridHerosCeshi.transform;
                    objmil.transform.localScale = Vector3.one;
                    CeshiHeroDic.Add(_BaseHero, SetItemMil);
                }
            }
            else
            {
                // On later shows the existing items are only refreshed with current level, rank
                // and colour instead of being cloned again.
                AllHeroDic[_BaseHero].Init(_BaseHero, bInTeam);
                if (_BaseHero.BaseData.m_armyType == 2)
                {
                    // Indexing assumes the hero's army type is unchanged since its item was
                    // created; a changed type would miss the key and throw.
                    QiHeroDic[_BaseHero].Init(_BaseHero, bInTeam);
                }
                else if (_BaseHero.BaseData.m_armyType == 1)
                {
                    QiangHeroDic[_BaseHero].Init(_BaseHero, bInTeam);
                }
                else if (_BaseHero.BaseData.m_armyType == 3)
                {
                    GongHeroDic[_BaseHero].Init(_BaseHero, bInTeam);
                }
                else if (_BaseHero.BaseData.m_armyType == 4)
                {
                    CeshiHeroDic[_BaseHero].Init(_BaseHero, bInTeam);
                }
            }
        }

        ScrollView.ResetPosition();
        // Turning on the All toggle lets OnTog show the all-heroes grid and record it as
        // CurrentToggle.
        TogAll.value = true;
        // Repositioning after the loop lays out items added or renamed during this show.
        GridHerosAll.Reposition();
    }

    protected override void OnHide()
    {
        AudioManager.Instance.Play2DSound("Sound_130002");
    }
    #endregion

    #region methods

    //条目選中回调
    void SelectItemSelect()
    {
        // Returns early if no toggle has yet been recorded as turned on by OnTog.
        if (CurrentToggle == null)
        {
            return;
        }

        SelectItem currentItem = null;
        // Because each hero has two buttons, only the dictionary of the visible grid is searched
        // for UIButton.current, the button whose click is being handled.
        switch (CurrentToggle.name)
        {
            case "TogAll":
                foreach (var pair in AllHeroDic)
                {
                    // The loop does not break, so if two items somehow shared one button the last
                    // match in enumeration order would win.
                    if (pair.Value.ItemButton == UIButton.current)
                    {
                        currentItem = pair.Value;
                    }
                }
                break;
            case "TogQi":
                foreach (var pair in QiHeroDic)
                {
                    if (pair.Value.ItemButton == UIButton.current)
                    {
                        currentItem = pair.Value;
                    }
                }
                break;
            case "TogGong":
                foreach (var pair in GongHeroDic)
                {
                    if (pair.Value.ItemButton == UIButton.current)
                    {
                        currentItem = pair.Value;
                    }
                }
                break;
            case "TogQiang":
                foreach (var pair in QiangHeroDic)
                {
                    if (pair.Value.ItemButton == UIButton.current)
                    {
                        currentItem = pair.Value;
                    }
                }
                break;
            case "TogCeShi":
                foreach (var pair in CeshiHeroDic)
                {
                    if (pair.Value.ItemButton == UIButton.current)
                    {
                        currentItem = pair.Value;
                    }
                }
                break;
            default:
                break;
        }
        if (currentItem != null)
        {
        }
    }
    #endregion
    #region 兵种选择按钮方法

    /// <summary>
    /// Runs for every toggle change, including the one switching off.
    /// </summary>
    private void OnTog()
    {
        // Ignores the toggle that is turning off, so the grid switch happens once per tab change,
        // driven by the newly selected toggle.
        if (!UIToggle.current.value)
            return;
        CurrentToggle = UIToggle.current;
        AudioManager.Instance.Play2DSound("Sound_130026");
        ScrollView.ResetPosition();
        // All grids are hidden first so exactly one is visible afterwards; an unknown toggle name
        // leaves all five hidden.
        GridHerosAll.gameObject.SetActive(false);
        GridHerosQi.gameObject.SetActive(false);
        GridHerosGong.gameObject.SetActive(false);
        GridHerosQiang.gameObject.SetActive(false);
        GridHerosCeshi.gameObject.SetActive(false);
        switch (UIToggle.current.name)
        {
            case "TogAll":
                GridHerosAll.gameObject.SetActive(true);
                // Repositioning right after activation lays out the newly shown grid's items in
                // their name order.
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
            default:
                break;
        }
    }

    #endregion

    /// <summary>
    /// Binds one cloned item object to one hero and fills its widgets; the same instance is reused
    /// and refilled on each show.
    /// </summary>
    class SelectItem
    {
        GameObject m_objWgt;

        public Hero Hero;
        public UIButton ItemButton;
        public UISprite HeroIcon;
        public UILabel HeroName;
        public UILabel HeroLevel;
        public UISprite HeroRank;
        public GameObject BattleMask;
        public UISprite HeroMili;
        public string UpSound;

        /// <summary>
        /// Child objects are found by name; Transform.Find returns null for a missing child, so a
        /// template lacking any of them makes the constructor throw.
        /// </summary>
        public SelectItem(GameObject obj, EventDelegate.Callback OnClick)
        {
            m_objWgt = obj;
            ItemButton = obj.GetComponent<UIButton>();
            // Every item shares the view's click callback, which identifies the item through
            // UIButton.current.
            EventDelegate.Add(ItemButton.onClick, OnClick);
            HeroIcon = obj.transform.Find("HeroIcon").GetComponent<UISprite>();
            HeroName = obj.transform.Find("HeroName").GetComponent<UILabel>();
            HeroLevel = obj.transform.Find("HeroLevel").GetComponent<UILabel>();
            HeroRank = obj.transform.Find("HeroRank").GetComponent<UISprite>();
            BattleMask = obj.transform.Find("BattleMask").gameObject;
            HeroMili = obj.transform.Find("HeroMili").GetComponent<UISprite>();
        }

        /// <summary>
        /// May be called repeatedly; each call overwrites every widget and reactivates the object.
        /// </summary>
        public void Init(Hero hero, bool bInTeam)
        {
            this.Hero = hero;
            UpSound = hero.BaseData.m_upSound;
            this.ItemButton.gameObject.SetActive(true);

            //文字
            HeroName.text = UIHelper.GetHeroPrefixName(hero.BaseData.m_name, hero.Rank);
            HeroName.color = UIHelper.GetQualityColor(hero.Color);
            HeroLevel.text = "Lv:" + hero.Level;
            //头像
            UIHelper.SetHeroHeadSprite(HeroIcon, hero.BaseData.m_resCode);
            //品质图标
            HeroRank.spriteName = UIHelper.GetQualityIcon(hero.Color);

            //标志上阵
            if (bInTeam)
            {
                // In-team items get the a prefix, which sorts before b, so under alphabetic
                // sorting they would come before other heroes.
                BattleMask.SetActive(true);
                var sort = GamePlayer.Instance.GetHeroManager().SortHeroDic.IndexOf(hero.Uid);
                // The index is zero-padded to five digits so text order matches number order:
                // index 9 becomes a00009 and 12 becomes a00012, whereas unpadded a12 would sort
                // before a9.
                m_objWgt.name = string.Format("{0}{1}", "a", sort.ToString("00000"));
            }
            else
            {
                BattleMask.SetActive(false);
                var sort = GamePlayer.Instance.GetHeroManager().SortHeroDic.IndexOf(hero.Uid);
                m_objWgt.name = string.Format("{0}{1}", "b", sort.ToString("00000"));
            }

            //兵种图标
            HeroMili.spriteName = UIHelper.GetUIMiliIcon(hero.BaseData.m_armyType, ESide.SIDE_Self);
        }
    }

    /// <summary>
    /// Plain record of a hero's slot position, unique id, template id, type, level, rank and side,
    /// all set once by the constructor.
    /// </summary>
    class HeroInfo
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

    #region 兵种颜色索引
    private static Dictionary<String, int> s_MiliColorIndex, s_MiliFilterIndex;
    #endregion
}
