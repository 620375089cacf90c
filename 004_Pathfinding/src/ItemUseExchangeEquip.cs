/*
 * Drives the panel that offers to move equipment onto one hero from other heroes. UpdateInfo walks
 * the hero manager's sorted hero list and keeps every other hero that has equipment the current
 * hero can wear. It fills pooled rows with those heroes and shows a divider before every fifth,
 * ninth and later row. Clicking a row sends a request to equip the current hero from that row's
 * hero and closes the item-use view. When no hero qualifies, the view is closed and a popup names
 * the current hero.
 */
using System.Collections.Generic;
using UnityEngine;

public class ItemUseExchangeEquip
{
    #region 控件

    private GameObject m_objWgt;
    private UIButton m_btnHide;

    private UIScrollView m_ScrollView;

    private UIGrid m_gridHero;
    private GameObject m_objHeroTemplate;

    private UIGrid m_gridBoundary;
    private GameObject m_objBoundaryTemplate;
    #endregion

    #region 数据   
    /// <summary>
    /// Uid of the hero receiving equipment; each row reads it when clicked.
    /// </summary>
    public long m_nCurHeroUid;  //点击武将的uid

    /// <summary>
    /// Row pool reused by position across calls. Rows beyond the current count are hidden, not
    /// destroyed.
    /// </summary>
    private List<ItemUseSpecHero> m_nHeroList = new List<ItemUseSpecHero>();
    /// <summary>
    /// Divider pool. One divider is cloned each time the row pool size reaches a multiple of four.
    /// </summary>
    private List<GameObject> m_nBoundartList = new List<GameObject>();
    #endregion

    public ItemUseExchangeEquip(GameObject obj)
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

    public void UpdateInfo(long curHeroUid)
    {
        m_nCurHeroUid = curHeroUid;
        HeroManager heroMgr = GamePlayer.Instance.GetHeroManager();
        Hero curHero = heroMgr.GetHero(curHeroUid);
        // If the current hero is missing, the whole item-use view is closed instead of showing the
        // panel.
        if (curHero == null)
        {
            GUIManager.Instance.HideView<ItemUseView>();
            return;
        }

        int nSortCount = heroMgr.SortHeroDic.Count;
        int nBoundaryCount = 0;
        int nActualHeroCount = 0;
        // A hero is skipped when missing, when it is the current hero, when it has no equipment,
        // or when it has nothing the current hero can wear. nActualHeroCount counts only the kept
        // heroes and indexes the row pool.
        for (int i = 0; i < nSortCount; i++)
        {
            long heroUid = heroMgr.SortHeroDic[i];
            Hero nTmpHero = heroMgr.GetHero(heroUid);

            if (nTmpHero == null)
            {
                continue;
            }
            if (nTmpHero.Uid == curHeroUid)
            {
                continue;
            }
            if (!heroMgr.CheckHeroHaveEquip(nTmpHero))
            {
                continue;
            }
            if (heroMgr.GetEnableWearEquipInOtherHero(curHeroUid, nTmpHero.Uid).Count == 0)
            {
                continue;
            }

            if (m_nHeroList.Count <= nActualHeroCount)
            {
                GameObject gCloneObj = UIHelper.CloneTemplate(m_objHeroTemplate);
                ItemUseSpecHero specHero = new ItemUseSpecHero(gCloneObj, this);
                m_nHeroList.Add(specHero);

                // A divider is cloned when the pool reaches 4, 8 and so on, so it exists before
                // the row that needs it.
                if (m_nHeroList.Count % 4 == 0)
                {
                    GameObject goClone = UIHelper.CloneTemplate(m_objBoundaryTemplate);
                    m_nBoundartList.Add(goClone);
                }
            }

            m_nHeroList[nActualHeroCount].UpdateHeroInfo(nTmpHero);

            // A divider is shown before the 5th, 9th and later kept hero: a count of 4 gives index
            // 0, and 8 gives index 1. With 9 kept heroes, dividers 0 and 1 are shown and
            // nBoundaryCount ends at 2.
            if(nActualHeroCount % 4 == 0 && nActualHeroCount != 0)
            {
                int nIdex = nActualHeroCount / 4 - 1;
                if (m_nBoundartList.Count >= nIdex)
                {
                    m_nBoundartList[nIdex].SetActive(true);
                }

                nBoundaryCount++;
            }

            nActualHeroCount++;
        }

        for (int i = nActualHeroCount; i < m_nHeroList.Count; i++)
        {
            m_nHeroList[i].HideItem();
        }

        // Dividers from nBoundaryCount onward, left over from a longer earlier list, are hidden.
        for (int i = nBoundaryCount; i < m_nBoundartList.Count; i++)
        {
            m_nBoundartList[i].SetActive(false);
        }

        if (nActualHeroCount > 0)
        {
            // The backpack manager flag is set only when at least one hero qualifies. The grids
            // are then laid out and the scroll view is reset to its start.
            GamePlayer.Instance.GetBackpackManager().m_bShowInnateSkillUse = true;
            m_objWgt.SetActive(true);

            m_gridHero.Reposition();
            m_gridBoundary.Reposition();
            m_ScrollView.ResetPosition();
        }
        else
        {
            GUIManager.Instance.HideView <ItemUseView>();
            GUIManager.Instance.ShowPopView("NobodyCanExchangeEquip", curHero.BaseData.m_name);
        }
    }

    private void OnBtnHideClick()
    {
        m_objWgt.SetActive(false);
        GUIManager.Instance.HideView<ItemUseView>();
    }

    #region ItemUseSpecHero
    /// <summary>
    /// One pooled row showing a hero's portrait, quality frame, effect, five stars, name and level.
    /// </summary>
    private class ItemUseSpecHero
    {
        private GameObject m_objItem;
        private ItemUseExchangeEquip m_parent;

        private UIButton m_btnItem;

        private UISprite m_sprHero;
        private UISprite m_sprRank;
        private UISprite m_sprEffect;

        private UISprite[] m_sprStarList = new UISprite[5];
        private UILabel m_lblName;
        private UILabel m_lblLevel;

        private Hero m_curHero;
        public long m_curUid;

        public ItemUseSpecHero(GameObject obj, ItemUseExchangeEquip parent)
        {
            m_objItem = obj;
            m_parent = parent;

            m_btnItem = m_objItem.GetComponent<UIButton>();
            EventDelegate.Add(m_btnItem.onClick, OnBtnItemClick);
            
            m_sprHero = UIHelper.GetChild<UISprite>(m_objItem, "Spr_Icon");
            m_sprRank = UIHelper.GetChild<UISprite>(m_objItem, "Spr_Rank");
            m_sprEffect = UIHelper.GetChild<UISprite>(m_objItem, "Spr_Effect");

            for (int i = 0; i < m_sprStarList.Length; i++)
            {
                m_sprStarList[i] = UIHelper.GetChild<UISprite>(m_objItem, "Grid_Star/Star_" + (i + 1).ToString());
            }

            m_lblName = UIHelper.GetChild<UILabel>(m_objItem, "Lbl_Name");
            m_lblLevel = UIHelper.GetChild<UILabel>(m_objItem, "Lbl_Level");
        }

        public void UpdateHeroInfo(Hero hero)
        {
            ShowItem();
            m_curHero = hero;
            m_curUid = hero.Uid;

            UIHelper.SetHeroHeadSprite(m_sprHero, hero.BaseData.m_resCode);
            m_sprRank.spriteName = UIHelper.GetQualityIcon(m_curHero.Color);
            UIHelper.SetItemEffect(m_sprEffect, m_curHero.Color);

            // The star name list is indexed for all five star sprites, so it must hold at least
            // five names.
            List<string> nStarList = UIHelper.GetStarNameList(hero.Star);
            for (int i = 0; i < m_sprStarList.Length; i++)
            {
                m_sprStarList[i].spriteName = nStarList[i];
            }

            m_lblName.text = hero.BaseData.m_name;
            m_lblName.color = UIHelper.GetQualityColor(hero.Color);
            m_lblLevel.text = string.Format("Lv{0}", hero.Level);
        }

        public void ShowItem()
        {
            m_objItem.SetActive(true);
        }

        public void HideItem()
        {
            // Clearing the hero means a click on a hidden row does nothing.
            m_curHero = null;
            m_curUid = 0;
            m_objItem.SetActive(false);
        }

        private void OnBtnItemClick()
        {
            if (m_curHero != null)
            {
                // The wearable equipment list is recomputed at click time, so the request reflects
                // the current state. An empty list sends nothing and keeps the view open.
                List<long> nArriveMovableEquip = GamePlayer.Instance.GetHeroManager().GetEnableWearEquipInOtherHero(m_parent.m_nCurHeroUid, m_curHero.Uid);
                if (nArriveMovableEquip.Count > 0)
                {
                    NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendHeroEquipsAllByOther(m_parent.m_nCurHeroUid, nArriveMovableEquip, m_curHero.Uid);
                    GUIManager.Instance.HideView<ItemUseView>();
                }
            }
        }
    }
    #endregion
}
