/*
 * Shows a slide-out list of equipment the current hero can wear for one equipment kind. Worn items
 * come first and inventory items after, and a recommended-item panel appears when nothing fits.
 * ShowView sets the hero, rebuilds rows through UpdateData and plays a slide-and-fade tween;
 * clicks stay disabled until the fade-in finishes, and HideView plays the same tweens backwards
 * and deactivates the widget at the end. Rows are SpecBackpackEquip objects in a pool that only
 * grows: each rebuild refills it from index 0 and hides the surplus. The two nested panels read
 * m_curHero and m_curEquipType from this object, so both must be set before their init methods
 * run.
 */
using UnityEngine;
using System.Collections.Generic;

public class EquipWearWidget : IView
{
    private GameObject m_EquipWearWidget;
    private GameObject m_wgtEquipList;

    private TweenAlpha m_TweenAlpha;
    private TweenPosition m_TweenPosition;
    /// <summary>
    /// Slide endpoints: m_Pos_Origin is the resting local position captured in WidgetInit, and
    /// m_Pos_Change is the same point moved 370 units to the left.
    /// </summary>
    private Vector3 m_Pos_Origin,m_Pos_Change;

    //保持隐藏状态
    private List<SpecBackpackEquip> m_SpecBackpackEquipList = new List<SpecBackpackEquip>();
    /// <summary>
    /// Guards ShowView, HideView and RefreshView so each one acts only from the matching state.
    /// </summary>
    public bool _isShow = false;
    private Hero m_curHero;
    private GameObject m_specBackpackEquip;
    private EquipManager m_EquipManager;
    private HeroManager m_Heromanager;
    private GameObject m_objGrid;
    private UIScrollView m_ScrollView;
    /// <summary>
    /// Equipment kind last passed to UpdateData. The nested recommendation panels read it as a
    /// 1-based index into the hero's m_recommendEquip array.
    /// </summary>
    private int m_curEquipType;

    //推荐装备
    private GameObject m_objEnableRecommend;
    private EnableRecommonedEquipWgt m_EnableRecommendEquipWgt;
    private RecommondEquipWgt m_RecommondEquipWgt;
    private GameObject m_wgtRecommendedEquip;

    #region 临时变量
    private SpecBackpackEquip _specBackpackEquip;
    private GameObject _obj;
    private Equip _equip;
    private Hero _hero;
    /// <summary>
    /// Maps equip uid to the uid of the hero wearing it, as UpdateData passes the key to GetEquip
    /// and the value to GetHero.
    /// </summary>
    private Dictionary<long, long> _EquipWore;
    private Dictionary<long, Equip> _EquipList;
    #endregion

    private HeroInfo m_HeroInfo;

    public EquipWearWidget(Transform trans,Hero specHero,HeroInfo parent)
    {
        m_EquipWearWidget = trans.gameObject;
        m_curHero = specHero;
        m_HeroInfo = parent;
        m_EquipManager = GamePlayer.Instance.GetEquipManager();
        m_Heromanager = GamePlayer.Instance.GetHeroManager();
        AddTweenComponent(trans);
        WidgetInit();
    }

    /// <summary>
    /// Reuses a TweenAlpha and TweenPosition already on the object and adds them only when missing.
    /// Only newly added ones get EaseOut, so a prefab's own easing is kept. Both are disabled
    /// because an enabled UITweener runs by itself, and they should play only from TweenShow and
    /// TweenHide.
    /// </summary>
    private void AddTweenComponent(Transform transform)
    {
        m_TweenAlpha = transform.gameObject.GetComponent<TweenAlpha>();
        if (m_TweenAlpha == null)
        {
            m_TweenAlpha = transform.gameObject.AddComponent<TweenAlpha>();
            m_TweenAlpha.method = UITweener.Method.EaseOut;
        }

        m_TweenAlpha.enabled = false;

        m_TweenPosition = transform.gameObject.GetComponent<TweenPosition>();
        if (m_TweenPosition == null)
        {
            m_TweenPosition = transform.gameObject.AddComponent<TweenPosition>();
            m_TweenPosition.method = UITweener.Method.EaseOut;
        }

        m_TweenPosition.enabled = false;
    }

    /// <summary>
    /// Children are found by path under the widget root. The row template and the in-grid
    /// recommendation panel both sit under Scroll View/Grid, so the same UIGrid lays them out with
    /// the rows.
    /// </summary>
    private void WidgetInit()
    {
        m_specBackpackEquip = UIHelper.GetChild(m_EquipWearWidget, "Scroll View/Grid/SpecBackpackEquip");
        m_objGrid = UIHelper.GetChild(m_EquipWearWidget, "Scroll View/Grid");
        m_ScrollView = UIHelper.GetChild<UIScrollView>(m_EquipWearWidget, "Scroll View");
        m_wgtEquipList = UIHelper.GetChild(m_EquipWearWidget, "Wgt_EquipList");
        m_wgtRecommendedEquip = UIHelper.GetChild(m_EquipWearWidget, "Wgt_RecommendedEquip");
        m_RecommondEquipWgt = new RecommondEquipWgt(m_wgtRecommendedEquip, this);

        m_objEnableRecommend = UIHelper.GetChild(m_EquipWearWidget, "Scroll View/Grid/Wgt_RecommendedEquip");
        m_EnableRecommendEquipWgt = new EnableRecommonedEquipWgt(m_objEnableRecommend, this);

        m_Pos_Origin = m_EquipWearWidget.transform.localPosition;
        // Example: a resting x of 100 gives a shown x of -270; y is kept and z is set to 0.
        m_Pos_Change = new Vector3(m_Pos_Origin.x - 370, m_Pos_Origin.y, 0);
    }
    /// <summary>
    /// Refreshes the worn state of rows after equipment changes. A row whose current equip uid
    /// appears in the list is redrawn with true while EquipWore still holds that uid, and false
    /// otherwise. Rows with no equip are skipped, unmatched rows are left as they are, and an empty
    /// list changes nothing.
    /// </summary>
    public void UpdateChangeData(List<Equip> _updateEquipList)
    {
        
        int count = _updateEquipList.Count;
        for (var i = 0; i < m_SpecBackpackEquipList.Count; i++)
        {
            for (var j = 0; j < count; j++)
            {
                if (m_SpecBackpackEquipList[i].CurEquip == null)
                {
                    continue;
                }
                if (m_SpecBackpackEquipList[i].CurEquip.Uid == _updateEquipList[j].Uid)
                {
                    if (m_EquipManager.EquipWore.ContainsKey(m_SpecBackpackEquipList[i].CurEquip.Uid))
                    {
                        m_SpecBackpackEquipList[i].Update(true, i);
                    }
                    else
                    {
                        m_SpecBackpackEquipList[i].Update(false, i);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Rebuilds the rows for equipment kind index in two passes: first equips worn by any hero,
    /// then unworn inventory equips in SortEquipDic order. An equip qualifies when its m_kind
    /// equals index and the current hero's level is at least m_reqLv. Each of its m_reqArmy entries
    /// that is 0 or equals the hero's army type then writes one row, so an equip with an empty
    /// m_reqArmy gets no row. num counts the rows written and is the next pool slot to fill.
    /// </summary>
    public void UpdateData(int index)
    {
        m_curEquipType = index;
        int num = 0;
        _EquipWore = m_EquipManager.EquipWore;
        _EquipList = m_EquipManager.EquipDic;
        m_wgtEquipList.SetActive(true);
        //装备中的
        foreach (var item in _EquipWore)
        {
            _equip = m_EquipManager.GetEquip(item.Key);
            _hero = m_Heromanager.GetHero(item.Value);
            if (_equip.BaseData.m_kind != index || m_curHero.Level < _equip.BaseData.m_reqLv)
            {
                continue;
            }
            for (int i = 0; i < _equip.BaseData.m_reqArmy.Length; i++)
            {
                if (m_curHero.BaseData.m_armyType != _equip.BaseData.m_reqArmy[i] &&
                    _equip.BaseData.m_reqArmy[i] != 0)
                {
                    continue;
                }
                // Pool growth: an empty pool takes the template itself as its first row, a pool no
                // longer than num gets a clone, and otherwise the existing row at num is
                // overwritten.
                if (m_SpecBackpackEquipList.Count == 0)
                {
                    _specBackpackEquip = new SpecBackpackEquip(m_specBackpackEquip, m_curHero, this);
                    m_SpecBackpackEquipList.Add(_specBackpackEquip);
                    // Worn rows also pass the wearing hero, unlike the inventory rows in the
                    // second pass.
                    m_SpecBackpackEquipList[num].UpdateData(_equip, _hero, m_curHero, num);
                }
                else if (m_SpecBackpackEquipList.Count <= num)
                {
                    _obj = CloneTemplate(m_specBackpackEquip);
                    _specBackpackEquip = new SpecBackpackEquip(_obj, m_curHero, this);
                    m_SpecBackpackEquipList.Add(_specBackpackEquip);
                    m_SpecBackpackEquipList[num].UpdateData(_equip, _hero, m_curHero, num);
                }
                else
                {
                    m_SpecBackpackEquipList[num].UpdateData(_equip, _hero, m_curHero, num);
                }
                num++;
            }
            
        }
        //装备库里的
        for (int j = m_EquipManager.SortEquipDic.Count, i = 0; i < j; i++)
        {
            Equip equip = m_EquipManager.GetEquip(m_EquipManager.SortEquipDic[i]);
            if (_EquipWore.ContainsKey(equip.Uid) || equip.BaseData.m_kind != index ||
                m_curHero.Level < equip.BaseData.m_reqLv)
            {
                continue; 
            }
            for (int k = 0; k < equip.BaseData.m_reqArmy.Length; k++)
            {
                if (m_curHero.BaseData.m_armyType != equip.BaseData.m_reqArmy[k] &&
                    equip.BaseData.m_reqArmy[k] != 0)
                {
                    continue;
                }
                if (m_SpecBackpackEquipList.Count == 0)
                {
                    _specBackpackEquip = new SpecBackpackEquip(m_specBackpackEquip, m_curHero, this);
                    m_SpecBackpackEquipList.Add(_specBackpackEquip);
                    m_SpecBackpackEquipList[num].UpdateData(equip, m_curHero, num);
                }
                else if (m_SpecBackpackEquipList.Count <= num)
                {
                    // Clones are parented under the grid with unit scale so UIGrid places them
                    // like the template.
                    _obj = GameObject.Instantiate(m_specBackpackEquip) as GameObject;
                    _obj.transform.parent = m_objGrid.transform;
                    _obj.transform.localScale = Vector3.one;
                    _specBackpackEquip = new SpecBackpackEquip(_obj, m_curHero, this);
                    m_SpecBackpackEquipList.Add(_specBackpackEquip);
                    m_SpecBackpackEquipList[num].UpdateData(equip, m_curHero, num);
                }
                else
                {
                    m_SpecBackpackEquipList[num].UpdateData(equip, m_curHero, num);
                }
                num++;
            }
        }
        // Hides surplus rows left from an earlier, longer rebuild. Example: with 5 pooled rows and
        // 3 matches, all 5 get their boundary shown, rows 3 and 4 are hidden, and row 2 then loses
        // its boundary below as the last visible row.
        if (m_SpecBackpackEquipList.Count > num)
        {
            for (int i = 0; i < m_SpecBackpackEquipList.Count; i++)
            {
                m_SpecBackpackEquipList[i].ShowBoundary();
            }
            for (int i = num; i < m_SpecBackpackEquipList.Count; i++)
            {
                if (m_SpecBackpackEquipList[i] != null)
                {
                    m_SpecBackpackEquipList[i].Hide();
                }
            }
        }
        // The last filled row drops its boundary whatever the pool size, so the final visible row
        // never shows one.
        if (m_SpecBackpackEquipList.Count > 0 && num != 0)
        {
            m_SpecBackpackEquipList[num - 1].HideBoundary();
        }
        // Asks UIGrid to lay its children out again, so reused, new and hidden rows are placed
        // together.
        m_objGrid.GetComponent<UIGrid>().repositionNow = true;

        // With no matching equip the list is hidden and the standalone recommendation panel is
        // filled. Otherwise the in-grid recommendation panel is filled below the rows.
        if (num == 0)
        {
            m_wgtEquipList.SetActive(false);
            m_RecommondEquipWgt.InitRecommendedEquipView();
            m_EnableRecommendEquipWgt.HideWgt();
        }
        else
        {
            m_ScrollView.gameObject.SetActive(true);
            m_EnableRecommendEquipWgt.InitData();
        }
    }
    /// <summary>
    /// Order matters here. The widget is activated and m_curHero set before UpdateData reads it.
    /// Clicks are disabled before the tween starts and come back through TweenShow's finish
    /// callback. The scroll view is reset only after the rows are rebuilt. A call while already
    /// shown does nothing.
    /// </summary>
    public void ShowView(int index, Hero _curHero)
    {
        if (!_isShow)
        {
            ShowWgt();
            m_curHero = _curHero;
            m_RecommondEquipWgt.HideWgt();
            UpdateData(index);
            DiableClick();
            TweenShow();
            m_ScrollView.ResetPosition();
            _isShow = true;
        }
    }
    /// <summary>
    /// Disables clicks and plays the tweens backwards. TweenHide's finish callback deactivates the
    /// widget, so it stays visible during the fade-out.
    /// </summary>
    public void HideView()
    {
        if (_isShow)
        {
            m_HeroInfo.ShowArrow();
            DiableClick();
            TweenHide();
            _isShow = false;
        }
    }
    /// <summary>
    /// Drops the shown state without animating. Both tweens are put back at their start and _isShow
    /// is cleared so the next ShowView runs fully. The widget itself is not deactivated here.
    /// </summary>
    public void RefreshView()
    {
        if (_isShow)
        {
            m_HeroInfo.ShowArrow();
            m_TweenPosition.ResetToBeginning();
            m_TweenAlpha.ResetToBeginning();
            m_ScrollView.gameObject.SetActive(true);
            _isShow = false;
        }
    }
    /// <summary>
    /// Slides from the resting position to m_Pos_Change while fading alpha from 0 to 1, both over
    /// 0.5 seconds. NGUI's SetOnFinished replaces the alpha tween's callback, so EnableClick fires
    /// at the end of a show and HideWgt at the end of a hide.
    /// </summary>
    private void TweenShow()
    {
        m_TweenPosition.from = m_Pos_Origin;
        m_TweenPosition.to = m_Pos_Change;
        m_TweenPosition.duration = 0.5f;

        m_TweenAlpha.from = 0;
        m_TweenAlpha.to = 1;
        m_TweenAlpha.duration = 0.5f;
        m_TweenAlpha.SetOnFinished(EnableClick);
        m_TweenPosition.PlayForward();
        m_TweenAlpha.PlayForward();
    }

    /// <summary>
    /// The tweens reverse from their current progress, so a hide during a show fades back from the
    /// alpha already reached.
    /// </summary>
    private void TweenHide()
    {
        m_TweenAlpha.SetOnFinished(HideWgt);
        m_TweenPosition.PlayReverse();
        m_TweenAlpha.PlayReverse();
    }

    private void ShowWgt()
    {
        m_EquipWearWidget.SetActive(true);
    }
    private void HideWgt()
    {
        m_EquipWearWidget.SetActive(false);
    }

    /// <summary>
    /// Reaches every pooled row, hidden ones included, plus the standalone panel's level items.
    /// </summary>
    private void DiableClick()
    {
        for (int i = 0; i < m_SpecBackpackEquipList.Count; i++)
        {
            m_SpecBackpackEquipList[i].DisableClick();
        }
        m_RecommondEquipWgt.DiableClick();
    }
    private void EnableClick()
    {


        for (int i = 0; i < m_SpecBackpackEquipList.Count; i++)
        {
            m_SpecBackpackEquipList[i].EnableClick();
        }
        m_RecommondEquipWgt.EnableClick();
    }

    /// <summary>
    /// Standalone panel shown when no equip fits. It shows the hero's recommended equip for the
    /// current kind and a scrollable list of places it can be obtained.
    /// </summary>
    private class RecommondEquipWgt : IView
    {
        private GameObject m_wgtRecommendedEquip;
        private EquipWearWidget m_parent;
        private UISprite m_sprRecommendedEquip;
        private UISprite m_sprRecommendedEquipColor;
        private UISprite m_sprRecommendedEquipEffect;
        private UISprite m_sprRecommendedEquipMili;
        private UILabel m_lblRecommendedEquipName;
        private UILabel m_lblRecommendedEquipLevel;

        private UIScrollView m_scrollViewLevel;
        private UIGrid m_gridLevel;
        private GameObject m_objSpecLevelItem;
        /// <summary>
        /// Pool of source rows. Entries are cloned from the template on demand and never removed.
        /// </summary>
        private List<SpecLevelItem> m_SpecLevelList = new List<SpecLevelItem>();

        public RecommondEquipWgt(GameObject obj, EquipWearWidget parent)
        {
            m_wgtRecommendedEquip = obj;
            m_parent = parent;
            m_sprRecommendedEquip = UIHelper.GetChild<UISprite>(obj, "Container/SpecBackpackEquip/Bg_SpecBackpackEquip/Bg_SpecEquip");
            m_sprRecommendedEquipColor = UIHelper.GetChild<UISprite>(obj, "Container/SpecBackpackEquip/Bg_SpecBackpackEquip/Spr_SpecEquipColor");
            m_sprRecommendedEquipEffect = UIHelper.GetChild<UISprite>(obj, "Container/SpecBackpackEquip/Bg_SpecBackpackEquip/Spr_Effect");
            m_sprRecommendedEquipMili = UIHelper.GetChild<UISprite>(obj, "Container/SpecBackpackEquip/Bg_SpecBackpackEquip/Spr_SpecEquipMili");
            m_lblRecommendedEquipName = UIHelper.GetChild<UILabel>(obj, "Container/SpecBackpackEquip/Wgt_EquipInfo/Lbl_EquipName");
            m_lblRecommendedEquipLevel = UIHelper.GetChild<UILabel>(obj, "Container/SpecBackpackEquip/Wgt_EquipInfo/Lbl_EquipLevel");

            m_gridLevel = UIHelper.GetChild<UIGrid>(obj, "Container/Scroll View/Grid");
            m_scrollViewLevel = UIHelper.GetChild<UIScrollView>(obj, "Container/Scroll View");
            m_objSpecLevelItem = UIHelper.GetChild(obj, "Container/Scroll View/Grid/SpecLevelItem");
        }

        /// <summary>
        /// Reads the hero template's m_recommendEquip at m_curEquipType - 1, so m_curEquipType must
        /// be at least 1 and within that array. Each nonzero entry of the obtain list fills one
        /// row: negative becomes Fusion with 2, below 100001 becomes NormalLevels, and otherwise
        /// EliteLevel. Example: {1203, 0, 100005} for an equip with m_color 2 becomes {1203, 0,
        /// 100005, -1} and yields rows NormalLevels 1203, EliteLevel 100005 and Fusion 2; the 0
        /// uses no row.
        /// </summary>
        public void InitRecommendedEquipView()
        {
            m_wgtRecommendedEquip.SetActive(true);
            int roleId = m_parent.m_curHero.BaseData.m_tempId;
            int equipId = DataManager.Instance.HeroDesContainer.GetData(roleId).m_recommendEquip[m_parent.m_curEquipType-1];
            EquipmentsDesc equipData = DataManager.Instance.EquipmentsDescContainer.GetEquipmentsData(equipId);
            UIHelper.SetEquipIcon(m_sprRecommendedEquip, equipData.m_resCode);
            m_sprRecommendedEquipColor.spriteName = UIHelper.GetQualityIcon(equipData.m_color);
            UIHelper.SetItemEffect(m_sprRecommendedEquipEffect, equipData.m_color);
            m_sprRecommendedEquipMili.gameObject.SetActive(false);
            m_lblRecommendedEquipName.color = UIHelper.GetQualityColor(equipData.m_color); ;
            m_lblRecommendedEquipName.text = equipData.m_name;
            // Level text is m_reqLv followed by the localized Rank string.
            m_lblRecommendedEquipLevel.text = equipData.m_reqLv + DataManager.Instance.LanguageContainer.GetText("Rank");

            GameObject _uiSpecLevelItem;
            SpecLevelItem _specLevelItem;
            List<int> _levelList = UIHelper.GetRecentLevel(equipData.m_obtain);
            // An m_color of 2 or more appends -1, which the loop below turns into a Fusion row.
            if (equipData.m_color >= 2)
            {
                _levelList.Add(-1);
            }//Fusion 属于进阶获得
            int listCount = _levelList.Count;
            int curItemCount = 0;
            for (int i = 0; i < listCount; i++)
            {
                int curLevel = _levelList[i];
                if (curLevel == 0)
                {
                    continue;
                }
                // Rows are indexed by curItemCount, not i, so skipped zeros leave no gaps in the
                // list.
                if (m_SpecLevelList.Count <= curItemCount)
                {
                    _uiSpecLevelItem = CloneTemplate(m_objSpecLevelItem);
                    _uiSpecLevelItem.SetActive(true);
                    _specLevelItem = new SpecLevelItem(_uiSpecLevelItem);
                    m_SpecLevelList.Add(_specLevelItem);
                }
                else
                {
                    m_SpecLevelList[curItemCount].Show();
                }
                if (curLevel < 0)
                {
                    m_SpecLevelList[curItemCount].LevelItemUpdate(DropSourceType.Fusion, 2);
                }
                else if (curLevel < 100001)
                {
                    m_SpecLevelList[curItemCount].LevelItemUpdate(DropSourceType.NormalLevels, curLevel);
                }
                else
                {
                    m_SpecLevelList[curItemCount].LevelItemUpdate(DropSourceType.EliteLevel, curLevel);
                }
                curItemCount++;
            }
            // The grid is laid out first, and then the scroll view is reset to its start over the
            // new rows.
            m_gridLevel.Reposition();
            m_scrollViewLevel.ResetPosition();
        }
        public void HideWgt()
        {
            m_wgtRecommendedEquip.SetActive(false);
        }
        public void DiableClick()
        {
            for (int i = 0; i < m_SpecLevelList.Count; i++)
            {
                m_SpecLevelList[i].DisableClick();
            }
        }
        public void EnableClick()
        {
            for (int i = 0; i < m_SpecLevelList.Count; i++)
            {
                m_SpecLevelList[i].EnableClick();
            }
        }
    }
    /// <summary>
    /// In-grid variant shown under the rows when at least one equip fits. It fills the same fields
    /// the same way as RecommondEquipWgt, but it has no scroll view, so only its grid is
    /// repositioned.
    /// </summary>
    private class EnableRecommonedEquipWgt : IView
    {
        private GameObject m_wgtRecommendedEquip;
        private EquipWearWidget m_parent;
        private UISprite m_sprRecommendedEquip;
        private UISprite m_sprRecommendedEquipColor;
        private UISprite m_sprRecommendedEquipEffect;
        private UISprite m_sprRecommendedEquipMili;
        private UILabel m_lblRecommendedEquipName;
        private UILabel m_lblRecommendedEquipLevel;

        private UIGrid m_gridLevel;
        private GameObject m_objSpecLevelItem;
        private List<SpecLevelItem> m_SpecLevelList = new List<SpecLevelItem>();

        public EnableRecommonedEquipWgt(GameObject obj, EquipWearWidget parent)
        {
            m_wgtRecommendedEquip = obj;
            m_parent = parent;
            m_sprRecommendedEquip = UIHelper.GetChild<UISprite>(obj, "Container/SpecBackpackEquip/Bg_SpecBackpackEquip/Bg_SpecEquip");
            m_sprRecommendedEquipColor = UIHelper.GetChild<UISprite>(obj, "Container/SpecBackpackEquip/Bg_SpecBackpackEquip/Spr_SpecEquipColor");
            m_sprRecommendedEquipEffect = UIHelper.GetChild<UISprite>(obj, "Container/SpecBackpackEquip/Bg_SpecBackpackEquip/Spr_Effect");
            m_sprRecommendedEquipMili = UIHelper.GetChild<UISprite>(obj, "Container/SpecBackpackEquip/Bg_SpecBackpackEquip/Spr_SpecEquipMili");
            m_lblRecommendedEquipName = UIHelper.GetChild<UILabel>(obj, "Container/SpecBackpackEquip/Wgt_EquipInfo/Lbl_EquipName");
            m_lblRecommendedEquipLevel = UIHelper.GetChild<UILabel>(obj, "Container/SpecBackpackEquip/Wgt_EquipInfo/Lbl_EquipLevel");

            m_gridLevel = UIHelper.GetChild<UIGrid>(obj, "Container/Grid");
            m_objSpecLevelItem = UIHelper.GetChild(obj, "Container/Grid/SpecLevelItem");
        }

        /// <summary>
        /// Has the same precondition as the standalone panel: it indexes m_recommendEquip at
        /// m_curEquipType - 1.
        /// </summary>
        public void InitData()
        {
            m_wgtRecommendedEquip.SetActive(true);
            int roleId = m_parent.m_curHero.BaseData.m_tempId;
            int equipId = DataManager.Instance.HeroDesContainer.GetData(roleId).m_recommendEquip[m_parent.m_curEquipType-1];
            EquipmentsDesc equipData = DataManager.Instance.EquipmentsDescContainer.GetEquipmentsData(equipId);
            UIHelper.SetEquipIcon(m_sprRecommendedEquip, equipData.m_resCode);
            m_sprRecommendedEquipColor.spriteName = UIHelper.GetQualityIcon(equipData.m_color);
            UIHelper.SetItemEffect(m_sprRecommendedEquipEffect, equipData.m_color);
            m_sprRecommendedEquipMili.gameObject.SetActive(false);
            m_lblRecommendedEquipName.color = UIHelper.GetQualityColor(equipData.m_color); ;
            m_lblRecommendedEquipName.text = equipData.m_name;
            m_lblRecommendedEquipLevel.text = equipData.m_reqLv + DataManager.Instance.LanguageContainer.GetText("Rank");

            GameObject _uiSpecLevelItem;
            SpecLevelItem _specLevelItem;
            List<int> _levelList = UIHelper.GetRecentLevel(equipData.m_obtain);
            if (equipData.m_color >= 2)
            {
                _levelList.Add(-1);
            }//Fusion属于进阶获得
            int listCount = _levelList.Count;
            int curItemCount = 0;
            for (int i = 0; i < listCount; i++)
            {
                int curLevel = _levelList[i];
                if (curLevel == 0)
                {
                    continue;
                }
                if (m_SpecLevelList.Count <= curItemCount)
                {
                    _uiSpecLevelItem = CloneTemplate(m_objSpecLevelItem);
                    _uiSpecLevelItem.SetActive(true);
                    _specLevelItem = new SpecLevelItem(_uiSpecLevelItem);
                    m_SpecLevelList.Add(_specLevelItem);
                }
                else
                {
                    m_SpecLevelList[curItemCount].Show();
                }
                if (curLevel < 0)
                {
                    m_SpecLevelList[curItemCount].LevelItemUpdate(DropSourceType.Fusion, 2);
                }
                else if (curLevel < 100001)
                {
                    m_SpecLevelList[curItemCount].LevelItemUpdate(DropSourceType.NormalLevels, curLevel);
                }
                else
                {
                    m_SpecLevelList[curItemCount].LevelItemUpdate(DropSourceType.EliteLevel, curLevel);
                }
                curItemCount++;
            }
            m_gridLevel.Reposition();
        }
        public void HideWgt()
        {
            m_wgtRecommendedEquip.SetActive(false);
        }

    }
}
