/*
 * Builds and drives a scrollable panel of hero rows that a selected item, such as an experience
 * potion, can be used on. UpdateCurItem caches the item's uid, count and required player level,
 * and row clicks or holds read those cached values before sending a use request through
 * UseItemToSpecHero. UpdateInfo fills the rows from the hero manager's sorted uid list, reusing
 * rows from earlier calls and cloning new ones only when needed. UpdateHeroExp then plays the
 * experience tween and level-up effect on the row whose hero matches a uid.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ItemUseToHeroWgt : ItemUseView
{
    #region ui
    //clone obj
    private GameObject m_objWgt;
    //show part
    //button
    private UIButton m_btnHide;
    //table
    private UIScrollView m_ScrollView;
    private UIGrid m_gridHero;
    private GameObject m_objHeroTemplate;
    private UIGrid m_gridBoundary;
    private GameObject m_objBoundaryTemplate;
    #endregion
    #region logic
    /// <summary>
    /// Set by UpdateCurItem even when the item lookup fails, so it can point at an item whose count
    /// and level below were not refreshed.
    /// </summary>
    protected long m_nItemUid;
    protected Item m_nCurItem;
    protected int m_nItemReqvLv;
    /// <summary>
    /// Cached copy of the item count; it changes only through UpdateItemCount, not when a use
    /// request is sent.
    /// </summary>
    protected int m_nItemCount;//物品数量

    /// <summary>
    /// Rows persist between UpdateInfo calls; index i holds the row for the i-th sorted hero.
    /// </summary>
    private List<ItemUseSpecHero> m_nHeroList = new List<ItemUseSpecHero>();
    /// <summary>
    /// Separator objects between rows of four heroes; entry k sits between row k and row k+1.
    /// </summary>
    private List<GameObject> m_nBoundartList = new List<GameObject>();
    #endregion
    public ItemUseToHeroWgt(GameObject obj)
    {
        m_objWgt = obj;
        WidgetInit();

    }

    #region ui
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
    /// Rows are cloned lazily, so the list only ever grows and surplus rows are hidden instead of
    /// destroyed.
    /// </summary>
    public void UpdateInfo()
    {
        m_objWgt.SetActive(true);
        HeroManager heroManager = GamePlayer.Instance.GetHeroManager();
        int sortCount = heroManager.SortHeroDic.Count;
        int rowCount = 0;
        for (int i = 0; i < sortCount; ++i)
        {
            long heroUid = heroManager.SortHeroDic[i];
            Hero hero = heroManager.GetHero(heroUid);
            if (hero != null)
            {
                if (m_nHeroList.Count <= i)
                {
                    GameObject obj = CloneTemplate(m_objHeroTemplate);
                    ItemUseSpecHero item = new ItemUseSpecHero(obj, this);
                    m_nHeroList.Add(item);

                    // A separator is cloned each time the row count reaches a multiple of four.
                    // With 8 heroes that makes two separators, after the 4th and the 8th.
                    if (m_nHeroList.Count % 4 == 0)
                    {
                        GameObject objBound = CloneTemplate(m_objBoundaryTemplate);
                        m_nBoundartList.Add(objBound);
                    }
                }
                m_nHeroList[i].UpdateHeroInfo(hero);

                // The separator before a row is shown only when a hero starts that row. For i = 4,
                // index = 0 and rowCount becomes 1. With exactly 8 heroes the second separator
                // stays hidden because no 9th hero exists.
                if (i % 4 == 0 && i != 0)
                {
                    int index = i / 4 - 1;
                    if (m_nBoundartList.Count >= index)
                    {
                        m_nBoundartList[index].SetActive(true);
                    }
                    rowCount++;
                }
            }
        }
        // Rows past the sorted hero count are hidden and cleared, so m_curUid on them becomes 0.
        for (int i = heroManager.SortHeroDic.Count; i < m_nHeroList.Count; ++i)
        {
            m_nHeroList[i].HideItem();
        }
        // rowCount equals the number of separators switched on in the loop above, so every later
        // separator is turned off.
        for (int i = rowCount; i < m_nBoundartList.Count; ++i)
        {
            m_nBoundartList[i].SetActive(false);
        }
        // The scroll position is reset before both grids lay out their children again, so the
        // refreshed list starts from its top.
        m_ScrollView.ResetPosition();
        m_gridHero.Reposition();
        m_gridBoundary.Reposition();
    }

    /// <summary>
    /// Call this before any row is clicked, because the click and press handlers check m_nItemCount
    /// and m_nItemReqvLv.
    /// </summary>
    public void UpdateCurItem(long uid)
    {
        m_nItemUid = uid;
        Item curItem = GamePlayer.Instance.GetItemManager().GetItem(uid);
        if (curItem != null)
        {
            m_nCurItem = curItem;
            m_nItemReqvLv = curItem.BaseData.m_reqLv;
            UpdateItemCount();
        }
    }

    /// <summary>
    /// Must follow a successful UpdateCurItem, since it reads m_nCurItem without a null check.
    /// </summary>
    public void UpdateItemCount()
    {
        m_nItemCount = m_nCurItem.Num;
    }

    /// <summary>
    /// Plays the experience animation on every row bound to the given hero uid. It then moves the
    /// slider effects of all rows.
    /// </summary>
    public void UpdateHeroExp(long uid)
    {
        for (int i = 0; i < m_nHeroList.Count; ++i)
        {
            if (m_nHeroList[i].m_curUid == uid)
            {
                m_nHeroList[i].ShowExpPotion();
            }
        }
        UpdateChild();
    }

    public void UpdateChild()
    {
        for (int i = 0; i < m_nHeroList.Count; ++i)
        {
            m_nHeroList[i].UpdateEffectPos();
        }
    }

    private void OnBtnHideClick()
    {
        m_objWgt.SetActive(false);
        GUIManager.Instance.HideView<ItemUseView>();
    }
    #endregion

    #region logic
    /// <summary>
    /// Sends only the request. The cached count stays as it is until UpdateItemCount runs again.
    /// </summary>
    protected void UseItemToSpecHero(long heroUid,int useNum)
    {
        NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendItemUseByUid(m_nItemUid, useNum, heroUid);
    }

    #endregion

    /// <summary>
    /// One hero row. It handles single clicks and press-and-hold repeated use, and it animates
    /// experience gains.
    /// </summary>
    public class ItemUseSpecHero
    {
        private GameObject m_objItem;
        private ItemUseToHeroWgt m_parent;

        private UIButton m_btnItem;
        private UIDragScrollView m_dragScrollView;
        private UISprite m_sprHero;
        private UISprite m_sprRank;
        private UISprite m_sprEffect;
        private UILabel m_lblName;
        private UILabel m_lblLevel;
        private UISlider m_sldExp;
        private TweenSliderExtend m_twSldExp;
        private UISprite[] m_sprStarList = new UISprite[5];
        private GameObject m_objEffect;
        private GameObject m_objLevelUpEffect;

        private Hero m_curHero;
        private long m_nMaxExp;
        /// <summary>
        /// Level currently shown on the row; it trails m_curHero.Level while a level-up animation
        /// plays.
        /// </summary>
        private int m_nCacheLevel;//SliderOnFinished的时候，自增m_nCacheLevel逐个显示

        /// <summary>
        /// True while the row is held down; set from every press and release event.
        /// </summary>
        private bool m_bIsPress;
        /// <summary>
        /// realtimeSinceStartup when the hold began; used to scale how many items one use consumes.
        /// </summary>
        private float m_nCachePressTime;
        public long m_curUid;
        private bool m_bNeedUpdateEffectPos;
        private float m_nCacheClickY;

        public ItemUseSpecHero(GameObject obj, ItemUseToHeroWgt parent)
        {
            m_objItem = obj;
            m_parent = parent;
            m_btnItem = m_objItem.GetComponent<UIButton>();
            EventDelegate.Add(m_btnItem.onClick, OnBtnItemClick);
            UIEventListener.Get(m_btnItem.gameObject).onPress = OnBtnItemPress;
            m_sprHero = UIHelper.GetChild<UISprite>(m_objItem, "Spr_Icon");
            m_sprRank = UIHelper.GetChild<UISprite>(m_objItem, "Spr_Rank");
            m_sprEffect = UIHelper.GetChild<UISprite>(m_objItem, "Spr_Effect");
            for (int i = 0; i < m_sprStarList.Length; ++i)
            {
                m_sprStarList[i] = UIHelper.GetChild<UISprite>(m_objItem, "Grid_Star/Star_" + (i + 1).ToString());
            }
            m_lblName = UIHelper.GetChild<UILabel>(m_objItem, "Lbl_Name");
            m_lblLevel = UIHelper.GetChild<UILabel>(m_objItem, "Lbl_Level");
            m_sldExp = UIHelper.GetChild<UISlider>(m_objItem, "Sld_Exp");
            m_twSldExp = m_sldExp.GetComponent<TweenSliderExtend>();
            m_objEffect = UIHelper.GetChild(m_objItem, "Sld_Exp/effect_tililine");
            m_objLevelUpEffect = UIHelper.GetChild(m_objItem, "effect_wujiangshengji");
            NsEffectManager.SetReplayEffect(m_objLevelUpEffect);
            m_bNeedUpdateEffectPos = false;
            m_dragScrollView = m_objItem.GetComponent<UIDragScrollView>();
            // Each row adds its own handler to the shared scroll view's onDragStarted.
            m_dragScrollView.scrollView.onDragStarted += CancelUseItem;
        }

        /// <summary>
        /// Resets the row to the hero's current state and switches off any effect from an earlier
        /// animation.
        /// </summary>
        public void UpdateHeroInfo(Hero hero)
        {
            ShowItem();
            m_curHero = hero;
            m_curUid = hero.Uid;
            UIHelper.SetHeroHeadSprite(m_sprHero, hero.BaseData.m_resCode);
            m_sprRank.spriteName = UIHelper.GetQualityIcon(m_curHero.Color);
            UIHelper.SetItemEffect(m_sprEffect, m_curHero.Color);
            List<string> starNames = UIHelper.GetStarNameList(hero.Star);
            for (int i = 0; i < m_sprStarList.Length; ++i)
            {
                // Assumes GetStarNameList returns at least five names, one per star sprite.
                m_sprStarList[i].spriteName = starNames[i];
            }
            m_lblName.text = hero.BaseData.m_name;
            m_lblName.color = UIHelper.GetQualityColor(hero.Color);
            m_lblLevel.text = string.Format("Lv{0}", hero.Level);
            m_nMaxExp = DataManager.Instance.HeroUpDescContainer.GetHeroUpExp(hero.Level);
            // The slider shows progress within the current level. For example, Exp 150 with a
            // level cap of 600 gives 0.25.
            m_sldExp.value = (float)hero.Exp / m_nMaxExp;
            m_nCacheLevel = hero.Level;
            m_bNeedUpdateEffectPos = false;
            m_objEffect.SetActive(false);
            m_objLevelUpEffect.SetActive(false);
        }

        public void ShowExpPotion()
        {
            m_twSldExp.SetOnFinished(OnSliderFinish);
            // Tweens the slider to the new fraction over 1 second and passes the number of levels
            // gained since the row was filled.
            TweenSliderExtend.Begin(m_sldExp.gameObject, 1, (float)m_curHero.Exp / DataManager.Instance.HeroUpDescContainer.GetHeroUpExp(m_curHero.Level), m_curHero.Level - m_nCacheLevel);
            m_objEffect.SetActive(true);
            m_bNeedUpdateEffectPos = true;
            UpdateEffectPos();
            // A non-zero level difference means at least one level was gained, so the level-up
            // effect is replayed.
            if (m_curHero.Level - m_nCacheLevel != 0)
            {
                m_objLevelUpEffect.SetActive(true);
                NsEffectManager.RunReplayEffect(m_objLevelUpEffect, true);
            }
        }

        /// <summary>
        /// Each finished tween raises the shown level by one until it reaches the hero's level.
        /// After that, the slider effect stops following the bar.
        /// </summary>
        private void OnSliderFinish()
        {
            if (m_curHero.Level > m_nCacheLevel)
            {
                m_nCacheLevel++;
                m_lblLevel.text = string.Format("Lv.{0}", m_nCacheLevel);
            }
            else
            {
                m_bNeedUpdateEffectPos = false;
                m_objEffect.SetActive(false);
            }
        }

        public void UpdateEffectPos()
        {
            if (m_bNeedUpdateEffectPos)
            {
                // Places the effect along the bar in proportion to its value. A value of 0.5 gives
                // x = 45 local units.
                m_objEffect.transform.localPosition = new Vector3(m_sldExp.value * 90, 0, 0);
            }
        }

        public void ShowItem()
        {
            m_objItem.SetActive(true);
        }

        public void HideItem()
        {
            m_curHero = null;
            m_curUid = 0;
            m_objItem.SetActive(false);
        }
        /// <summary>
        /// Runs on a normal click and also every second from the "pressExpPotion" timer during a
        /// hold. Each failed check shows a popup and stops that timer.
        /// </summary>
        private void OnBtnItemClick()
        {
            if (m_parent.m_nItemCount > 0)
            {
                if (GamePlayer.Instance.Lv >= m_parent.m_nItemReqvLv)
                {
                    // The hero is treated as capped when its level has reached the player's level
                    // or when no upgrade data exists for its level.
                    if (m_curHero.Level >= GamePlayer.Instance.Lv || DataManager.Instance.HeroUpDescContainer.GetHeroUpData(m_curHero.Level) == null)
                    {
                        GUIManager.Instance.ShowPopView("ReachMaxLevel");
                        TimerManager.Instance.Destroy("pressExpPotion");
                    }
                    else
                    {
                        int addPress = 1;
                        if (m_bIsPress)
                        {
                            // During a hold, the amount is the whole number of seconds since the
                            // press began. Holding for 3.7 s gives 3.
                            addPress = (int)(Time.realtimeSinceStartup - m_nCachePressTime);
                        }
                        addPress = addPress > 1 ? addPress : 1;
                        if (addPress > 1)
                        {
                            // The amount is capped by the cached item count. A 3-second hold with
                            // 2 items sends 2.
                            addPress = m_parent.m_nItemCount >= addPress ? addPress : m_parent.m_nItemCount;
                        }
                        m_parent.UseItemToSpecHero(m_curHero.Uid, addPress);
                    }
                }
                else
                {
                    GUIManager.Instance.ShowPopView("PlayerLvNoEnough", new object[] { m_parent.m_nItemReqvLv });
                    TimerManager.Instance.Destroy("pressExpPotion");
                }
            }
            else
            {
                GUIManager.Instance.ShowPopView("MaterialNotEnough");
                TimerManager.Instance.Destroy("pressExpPotion");
            }
        }

        /// <summary>
        /// On press this starts a repeating one-second real-time timer that calls OnBtnItemClick,
        /// and on release it destroys that timer. The same checks as the click guard it.
        /// </summary>
        private void OnBtnItemPress(GameObject obj,bool isPress)
        {
            // The touch height at press time is kept so CancelUseItem can tell when the list has
            // moved during a hold.
            m_nCacheClickY = UICamera.lastTouchPosition.y;
            m_bIsPress = isPress;
            if (m_parent.m_nItemCount > 0)
            {
                if (GamePlayer.Instance.Lv >= m_parent.m_nItemReqvLv)
                {
                    if (m_curHero.Level >= GamePlayer.Instance.Lv || DataManager.Instance.HeroUpDescContainer.GetHeroUpData(m_curHero.Level) == null)
                    {
                        GUIManager.Instance.ShowPopView("ReachMaxLevel");
                    }
                    else
                    {
                        if (isPress)
                        {
                            m_nCachePressTime = Time.realtimeSinceStartup;
                            TimerManager.Instance.AddRealTimerRepeat("pressExpPotion", 1, OnBtnItemClick);
                        }
                        else
                        {
                            TimerManager.Instance.Destroy("pressExpPotion");
                        }
                    }
                }
                else
                {
                    GUIManager.Instance.ShowPopView("PlayerLvNoEnough", new object[] { m_parent.m_nItemReqvLv });
                    TimerManager.Instance.Destroy("pressExpPotion");
                }
            }
            else
            {
                GUIManager.Instance.ShowPopView("MaterialNotEnough");
                TimerManager.Instance.Destroy("pressExpPotion");
            }
        }

        /// <summary>
        /// Attached to the shared scroll view's drag start, so the check runs for every row on any
        /// drag.
        /// </summary>
        private void CancelUseItem()
        {
            // Stops the repeated use only when the touch has moved up or down by more than 10 units
            // since it was pressed. A drag that moves it only a little leaves the hold running.
            if (Mathf.Abs(UICamera.lastTouchPosition.y - m_nCacheClickY) > 10)
            {
                TimerManager.Instance.Destroy("pressExpPotion");
            }
        }
    }

}
