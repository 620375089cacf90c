/*
 * Lists the player's heroes whose army type is in a given set and who have at least three stars,
 * so one can be chosen for an innate-skill item. UpdateInfo walks the hero manager's sorted uid
 * list and fills pooled hero cells in order. It grows that pool, and a parallel pool of
 * row-boundary objects, on demand and hides whatever is left over. Clicking a filled cell requests
 * the hero info view for that hero and closes the item-use view. A backpack-manager flag is set
 * while the list is shown with at least one hero and is cleared by the hide button.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemUseInnateSkill : ItemUseView{

    /// <summary>
    /// One pooled hero cell; it holds the widgets found under its GameObject and remembers which
    /// hero it shows, so a click can act on it.
    /// </summary>
    private class ItemUseSpecHero
    {
        private GameObject m_objItem;
        private UIButton m_btnItem;

        private UISprite m_sprHero;
        private UISprite m_sprRank;
        private UISprite m_sprEffect;

        /// <summary>
        /// Five star sprites, filled in order from the names returned for the hero's star count.
        /// </summary>
        private UISprite[] m_sprStarList = new UISprite[5];

        private UILabel m_lblName;
        private UILabel m_lblLevel;

        private Hero m_curHero;
        /// <summary>
        /// Uid of the shown hero, reset to 0 when the cell is hidden.
        /// </summary>
        public long m_curUid = 0;

        /// <summary>
        /// Child widgets are looked up by fixed path names, so the template must contain Spr_Icon,
        /// Spr_Rank, Spr_Effect, Lbl_Name, Lbl_Level and Grid_Star/Star_1 to Star_5; the click
        /// handler is attached once and the cell is then reused across refreshes.
        /// </summary>
        public ItemUseSpecHero(GameObject obj)
        {
            m_objItem = obj;
            m_btnItem = m_objItem.GetComponent<UIButton>();
            EventDelegate.Add(m_btnItem.onClick, OnBtnItemClick);
            m_sprHero = UIHelper.GetChild<UISprite>(m_objItem, "Spr_Icon");
            m_sprRank = UIHelper.GetChild<UISprite>(m_objItem, "Spr_Rank");
            m_sprEffect = UIHelper.GetChild<UISprite>(m_objItem, "Spr_Effect");
            for(int i = 0; i < m_sprStarList.Length; i++)
            {
                m_sprStarList[i] = UIHelper.GetChild<UISprite>(m_objItem, "Grid_Star/Star_"+(i+1).ToString());
            }
            m_lblName = UIHelper.GetChild<UILabel>(m_objItem, "Lbl_Name");
            m_lblLevel = UIHelper.GetChild<UILabel>(m_objItem, "Lbl_Level");
        }

        /// <summary>
        /// 刷新item信息
        /// </summary>
        /// <param name="hero">武将信息</param>
        public void UpdateHeroInfo(Hero hero)
        {
            // Activates the cell first, since a reused cell may have been hidden by an earlier
            // refresh.
            ShowItem();
            m_curHero = hero;
            m_curUid = hero.Uid;
            UIHelper.SetHeroHeadSprite(m_sprHero, hero.BaseData.m_resCode);
            m_sprRank.spriteName = UIHelper.GetQualityIcon(m_curHero.Color);
            UIHelper.SetItemEffect(m_sprEffect, m_curHero.Color);
            // The loop reads indexes 0 to 4 of the returned list, so it must hold at least five
            // names.
            List<string> nList = UIHelper.GetStarNameList(hero.Star);
            for(int i = 0; i < m_sprStarList.Length; i++)
            {
                m_sprStarList[i].spriteName = nList[i];
            }
            m_lblName.text = hero.BaseData.m_name;
            m_lblName.color = UIHelper.GetQualityColor(hero.Color);
            m_lblLevel.text = string.Format("Lv{0}", hero.Level);
        }
            
        /// <summary>
        /// 显示item
        /// </summary>
        public void ShowItem()
        {
            m_objItem.SetActive(true);
        }
        
        /// <summary>
        /// 隐藏item
        /// </summary>
        public void HideItem()
        {
            // Clearing the hero turns a click on a hidden cell into a no-op through the null check
            // in OnBtnItemClick.
            m_curHero = null;
            m_curUid = 0;
            m_objItem.SetActive(false);
        }

        private void OnBtnItemClick()
        {
            if (null == m_curHero)
                return;
            bool bInit = true;
            bool bShowBtn = true;
            // Sets the static flag on HeroInfo before the event is sent with the init and
            // show-button arguments and a one-hero list.
            HeroInfo.m_bInit = true;
            List<Hero> nInfoList = new List<Hero>();
            nInfoList.Add(m_curHero);
            LogicEventDispatcher.Instance.SendLogicEventForce<HeroInfo>(LogicEventType.HeroInfo_Req, bInit, bShowBtn, nInfoList);
            // The item-use view is closed after the request is sent.
            GUIManager.Instance.HideView<ItemUseView>();
        }

    }


    private GameObject m_objWgt;
    private UIButton m_btnHide;
    private UIScrollView m_ScrollView;
    private UIGrid m_gridHero;
    private GameObject m_objHeroTemplate;
    private UIGrid m_gridBoundary;
    private GameObject m_objBoundaryTemplate;

    /// <summary>
    /// Cell pool; entries are created only when a refresh needs more cells than exist and are
    /// hidden, not destroyed, when fewer are needed.
    /// </summary>
    private List<ItemUseInnateSkill.ItemUseSpecHero> m_nHeroList = new List<ItemUseInnateSkill.ItemUseSpecHero>();
    /// <summary>
    /// One boundary is cloned each time the cell pool size reaches a multiple of four, giving one
    /// per full row of four cells.
    /// </summary>
    private List<GameObject> m_nBoundartList = new List<GameObject>();

    public ItemUseInnateSkill(GameObject obj)
    {
        m_objWgt = obj;
        WidgetInit();
    }

    private void WidgetInit()
    {
        m_btnHide = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_Hide");
        EventDelegate.Add(m_btnHide.onClick, OnBtnHideClick);
        m_ScrollView = UIHelper.GetChild<UIScrollView>(m_objWgt, "Scroll View");
        m_gridHero = UIHelper.GetChild<UIGrid>(m_objWgt, "Scroll View/GridHero");
        m_objHeroTemplate = UIHelper.GetChild(m_objWgt, "Scroll View/GridHero/SpecHero");
        m_gridBoundary = UIHelper.GetChild<UIGrid>(m_objWgt, "Scroll View/GridBoundary");
        m_objBoundaryTemplate = UIHelper.GetChild(m_objWgt, "Scroll View/GridBoundary/Boundary");
    }

    /// <summary>
    /// Cells are filled in SortHeroDic order; nIndex counts heroes that passed the filters and
    /// names the next cell to use, while nNeedRowNum counts the boundaries turned on.
    /// </summary>
    public void UpdateInfo(List<EMili> kindList)
    {
        HeroManager mHeroMgr = GamePlayer.Instance.GetHeroManager();
        int nCount = mHeroMgr.SortHeroDic.Count;
        int nNeedRowNum = 0;
        int nIndex = 0;
        for (int i = 0; i < nCount; i++)
        {
            long uid = mHeroMgr.SortHeroDic[i];
            Hero hero = mHeroMgr.GetHero(uid);
            if (null == hero)
            {
                continue;
            }
            // Only heroes whose army type, cast to EMili, is in kindList qualify.
            if(!kindList.Contains((EMili)hero.BaseData.m_armyType))
            {
                continue;
            }
            // Heroes below three stars are skipped.
            if(hero.Star < 3)
            {
                continue;
            }
            // Adds one cell when nIndex has reached the pool size; nIndex rises by one per shown
            // hero, so at most one cell is added per pass.
            if (m_nHeroList.Count <= nIndex)
            {
                GameObject itemObj = CloneTemplate(m_objHeroTemplate);
                ItemUseInnateSkill.ItemUseSpecHero spec = new ItemUseInnateSkill.ItemUseSpecHero(itemObj);
                m_nHeroList.Add(spec);
                if (m_nHeroList.Count % 4 == 0)
                {
                    GameObject boundaryObj = CloneTemplate(m_objBoundaryTemplate);
                    m_nBoundartList.Add(boundaryObj);
                }
            }
            m_nHeroList[nIndex].UpdateHeroInfo(hero);
            // A boundary is shown when a hero starts a row after the first. Example: with nine
            // qualifying heroes, nIndex 4 turns on boundary 0 and nIndex 8 turns on boundary 1,
            // leaving nNeedRowNum at 2.
            if (nIndex % 4 == 0 && nIndex != 0)
            {
                // nRow is the boundary above the row just started; it was cloned when the pool
                // size reached nIndex, which happened before this cell was filled.
                int nRow = (nIndex / 4) - 1;
                if (m_nBoundartList.Count >= nRow)
                {
                    m_nBoundartList[nRow].SetActive(true);
                }
                nNeedRowNum++;
            }
            nIndex++;
        }

        // Cells beyond the last filled one are hidden and cleared but stay in the pool.
        for (int i = nIndex; i < m_nHeroList.Count; i++)
        {
            m_nHeroList[i].HideItem();
        }

        // Boundaries from nNeedRowNum on belong to rows not shown in this pass and are turned off.
        for (int i = nNeedRowNum; i < m_nBoundartList.Count; i++)
        {
            m_nBoundartList[i].SetActive(false);
        }
        // With at least one hero, the widget is shown and both grids are repositioned before the
        // scroll view is reset.
        if (nIndex > 0)
        {
            GamePlayer.Instance.GetBackpackManager().m_bShowInnateSkillUse = true;
            m_objWgt.SetActive(true);
            m_gridHero.Reposition();
            m_gridBoundary.Reposition();
            m_ScrollView.ResetPosition();
        }
        else 
        {
            //提示没有存在可用武将
            GUIManager.Instance.HideView<ItemUseView>();
           
            GUIManager.Instance.ShowPopView("InnateSkillNobodyCanUse");
        }
        
    }

    /// <summary>
    /// Hides the widget, clears the backpack flag set by UpdateInfo and closes the item-use view.
    /// </summary>
    private void OnBtnHideClick()
    {
        m_objWgt.SetActive(false);
        GamePlayer.Instance.GetBackpackManager().m_bShowInnateSkillUse = false;
        GUIManager.Instance.HideView<ItemUseView>();
    }
}
