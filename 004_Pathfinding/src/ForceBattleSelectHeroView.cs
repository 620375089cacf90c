/*
 * Lets the player browse the heroes cached as selectable for the force battle, filter them by army
 * type, and lay them out six per column in a table. The player then picks which force member's
 * copy of a hero joins their team. Clicking a hero records the hero and its column, then either
 * shows the cached member list at once or asks the manager for it and waits for the
 * ForceBattle_HeroSelectedPlayerList event. The member panel is named so that alphabetic table
 * sorting places it right after the clicked column. Choosing or unchoosing a member changes the
 * team through the manager, refreshes the affected hero tile and closes the panel.
 */
using System.Collections.Generic;
using UnityEngine;
using netData;

public class ForceBattleSelectHeroView : IView {
    #region widget and manager

    private UIScrollView m_svHero;
    private UITable m_tbHero;
    private GameObject m_objHero;
    private GameObject m_objSelect;
    private HeroSelect m_HeroSelect;
    private UIToggle m_togAll;

    private ForceBattleManager m_ForceBattleManager;
    
    #endregion

    #region data

    /// <summary>
    /// Pool of column widgets, grown by cloning and reused across filters; columns past the last
    /// filled one are hidden rather than destroyed.
    /// </summary>
    private List<SpecHeroColumn> m_HeroColumnList = new List<SpecHeroColumn>();
    /// <summary>
    /// Working list of selectable hero ids, refilled on each show; every filter pass in UpdateTeam
    /// reads this list.
    /// </summary>
    private List<int> m_HeroIdList = new List<int>();

    /// <summary>
    /// Template id of the hero last clicked; UpdatePlayerList reads it when the reply arrives, so
    /// it must be set before the request is sent.
    /// </summary>
    private int m_nCurShowHero;
    /// <summary>
    /// Column index of the last click, used to name the member panel so it sorts directly after
    /// that column.
    /// </summary>
    private int m_nCurClickColumn;
    #endregion

    #region UI显示
    protected override void Init() {
        base.Init();
        m_ForceBattleManager = GamePlayer.Instance.GetForceManager().ForceBattleManager;

        WidgetInit();
    }

    protected override void OnShow()
    {
        base.OnShow();
        AddLogicEventListener(LogicEventType.ForceBattle_HeroSelectedPlayerList);

        // Setting the toggle value does not go through the click listener bound in WidgetInit, so
        // the unfiltered list is built explicitly below.
        m_togAll.value = true;

        m_HeroIdList.Clear();
        // Copied into the view's own list, so rebuilding and filtering work on this copy.
        m_HeroIdList.AddRange(m_ForceBattleManager.CacheEnableSelectedHeroList);
        UpdateTeam(0);
    }

    protected override void OnHide() {
        RemoveLogicEventListener(LogicEventType.ForceBattle_HeroSelectedPlayerList);
        base.OnHide();
    }

    public override void OnReceiveLogicEvent(EventPackage package)
    {
        if (package.EventType == LogicEventType.ForceBattle_HeroSelectedPlayerList) {
            UpdatePlayerList();
        }
    }

    void WidgetInit() {
        m_svHero = this.GetChild<UIScrollView>("HeroPanel");
        m_tbHero = this.GetChild<UITable>("HeroPanel/HerosAll");
        // Alphabetic sorting orders the table's children by name, and the names set in
        // SpecHeroColumn.UpdateData and HeroSelect.UpdataData depend on it.
        m_tbHero.sorting = UITable.Sorting.Alphabetic;
        m_objHero = GetChild("HeroPanel/HerosAll/HeroContainer");
        m_objSelect = GetChild("HeroPanel/HerosAll/HeroSelect");

        m_HeroSelect = new HeroSelect(m_objSelect, this);

        // Toggles named 0 to 4 are army-type filters; toggle 0 means all types and is kept so it
        // can be reset on show.
        for (int i = 0; i < 5; i++) {
            UIToggle tog = this.GetChild<UIToggle>(string.Format("HeroClassify/{0}", i));
            UIEventListener.Get(tog.gameObject).onClick = OnTog;
            if (0 == i) {
                m_togAll = tog;
            }
        }


        UIButton btnSure = this.GetChild<UIButton>("btnSure");
        EventDelegate.Add(btnSure.onClick, OnBtnSureClick);
    }

    /// <summary>
    /// Rebuilds the columns for one army type, where 0 means no filter. Matching ids collect in a
    /// buffer that is flushed into the next column each time six have been added and once more at
    /// the last id. Example with no filter and 8 ids: after the sixth id column 0 gets six heroes,
    /// at the eighth id column 1 gets two, columnIndex ends at 2, and pooled columns from 2 on are
    /// hidden. With no ids the loop does nothing and every pooled column is hidden.
    /// </summary>
    void UpdateTeam(int armyType) {
        int index = 0;
        int columnIndex = 0;
        List<int> sepcIdList = new List<int>();
        for (int i = 0; i < m_HeroIdList.Count; i++) {
            int nArmyType = DataManager.Instance.HeroDesContainer.GetArmyType(m_HeroIdList[i]);
            if (armyType == 0 || (armyType != 0 && nArmyType == armyType)) {
                sepcIdList.Add(m_HeroIdList[i]);
                index++;
            }
            // && binds tighter than ||, so this flushes when a nonzero multiple of six has been
            // added or when the last id is reached.
            if (index % 6 == 0 && index > 0 || i == m_HeroIdList.Count - 1) {
                // A new column is cloned only when the pool is shorter than the column index being
                // filled.
                if (m_HeroColumnList.Count <= columnIndex) {
                    GameObject clone = UIHelper.CloneTemplate(m_objHero);
                    SpecHeroColumn column = new SpecHeroColumn(clone, this);
                    m_HeroColumnList.Add(column);
                }
                m_HeroColumnList[columnIndex].UpdateData(sepcIdList, columnIndex);
                sepcIdList.Clear();

                columnIndex++;
            }
        }

        for (int i = columnIndex; i < m_HeroColumnList.Count; i++) {
            m_HeroColumnList[i].HideWgt();
        }

        // Any open member panel is closed, since the columns it sorted beside were just refilled.
        m_HeroSelect.HideWgt();
        UpdateTable();
        // The table is repositioned before the scroll view is reset, so the reset uses the new
        // layout.
        m_svHero.ResetPosition();
    }

    void OnTog(GameObject obj) {
        if (obj.name == "0") {
            UpdateTeam(0);
        } else if(obj.name == "1") {
            UpdateTeam(1);
        } else if (obj.name == "2") {
            UpdateTeam(2);
        } else if (obj.name == "3") {
            UpdateTeam(3);
        } else if (obj.name == "4") {
            UpdateTeam(4);
        }
    }

    /// <summary>
    /// Called by SpecHeroColumn with its column index. Without cached member data for this hero, a
    /// request is sent; the reply comes back as ForceBattle_HeroSelectedPlayerList, which
    /// OnReceiveLogicEvent turns into UpdatePlayerList using the two fields set here.
    /// </summary>
    void OnHeroClick(int heroId, int index) {
        m_nCurShowHero = heroId;
        m_nCurClickColumn = index;

        if (!m_ForceBattleManager.HeroSelectedList.ContainsKey(heroId)) {
            m_ForceBattleManager.SendGetSpecHero(heroId);
            
        } else {
            UpdatePlayerList();
        }
    }

    /// <summary>
    /// Refreshes every tile showing this template id after a team change, so its level, name colour
    /// and battle mask follow the new team.
    /// </summary>
    void UpdateSpecHero(int tempId)
    {
        for (int i = 0; i < m_HeroColumnList.Count; i++)
        {
            if (m_HeroColumnList[i].m_nIdList.Contains(tempId)) {
                m_HeroColumnList[i].UpdateSpecHero(tempId);
            }
        }
    }

    /// <summary>
    /// Does nothing when no member data exists yet for the current hero.
    /// </summary>
    void UpdatePlayerList() {
        if (m_ForceBattleManager.HeroSelectedList.ContainsKey(m_nCurShowHero)) {
            UnionRvRHerosInfo data = m_ForceBattleManager.HeroSelectedList[m_nCurShowHero];
            m_HeroSelect.UpdataData(data, m_nCurClickColumn);
        }
    }

    void UpdateTable() {
        m_tbHero.Reposition();
    }

    void OnBtnSureClick() {
        Hide();
    }
    #endregion

    #region 武将列表
    /// <summary>
    /// One table row of up to six hero tiles, taken from children named 0 to 5 of a cloned
    /// template.
    /// </summary>
    private class SpecHeroColumn
    {
        #region wgt and parent
        private GameObject m_objWgt;
        private ForceBattleSelectHeroView m_parent;
        #endregion

        #region data
        private int m_nIndex;
        private List<SpecHeroItem> m_HeroList = new List<SpecHeroItem>();
        /// <summary>
        /// Ids currently shown in this column; the view's UpdateSpecHero searches it, and HideWgt
        /// clears it so hidden columns never match.
        /// </summary>
        public List<int> m_nIdList = new List<int>();
        #endregion

        public SpecHeroColumn(GameObject obj, ForceBattleSelectHeroView parent) {
            m_objWgt = obj;
            m_parent = parent;

            // Six tiles per column, matching the flush size in UpdateTeam.
            for (int i = 0; i < 6; i++) {
                GameObject item = UIHelper.GetChild(m_objWgt, i.ToString());
                SpecHeroItem hero = new SpecHeroItem(item,this);
                m_HeroList.Add(hero);
            }
        }

        /// <summary>
        /// Fills tiles in order and hides the rest; a column given an empty list hides itself.
        /// </summary>
        public void UpdateData(List<int> idList, int index) {
            m_nIndex = index;
            m_nIdList.Clear();
            m_nIdList.AddRange(idList);
            for (int i = 0; i < m_HeroList.Count; i++) {
                if (i < idList.Count) {
                    m_HeroList[i].UpdateData(idList[i]);
                } else {
                    m_HeroList[i].HideWgt();
                }   
            }
            if (idList.Count > 0) {
                m_objWgt.SetActive(true);
            } else {
                m_objWgt.SetActive(false);
            }

            // Example: column 2 is named 02000 and its member panel 02001, so under alphabetic
            // sorting the panel lands between column 2 and column 3 (03000).
            m_objWgt.name = (index*1000).ToString("00000");
            
        }

        public void UpdateSpecHero(int tempId)
        {
            for (int i = 0; i < m_HeroList.Count; i++)
            {
                if (m_HeroList[i].m_nId == tempId)
                {
                    m_HeroList[i].UpdateData(tempId);
                }
            }
        }

        public void HideWgt() {
            m_nIdList.Clear();
            m_objWgt.SetActive(false);
        }



        /// <summary>
        /// Adds this column's index so the view knows where the member panel must sort.
        /// </summary>
        void OnHeroClick(int heroId) {
            m_parent.OnHeroClick(heroId, m_nIndex);
        }

        private class SpecHeroItem
        {

            #region wgt and parent
            private GameObject m_objItem;
            private SpecHeroColumn m_parent;
            private UISprite m_sprIcon;
            private UILabel m_lblName;
            private UILabel m_lblLevel;
            private UISprite m_sprRank;
            private UISprite m_sprMili;
            private GameObject m_objBattleMask;
            #endregion

            #region data
            /// <summary>
            /// Template id shown by this tile, 0 once hidden; matched by UpdateSpecHero and passed
            /// on click.
            /// </summary>
            public int m_nId;
            #endregion

            public SpecHeroItem(GameObject obj, SpecHeroColumn parent) {
                m_objItem = obj;
                m_parent = parent;
                UIButton btn = m_objItem.GetComponent<UIButton>();
                EventDelegate.Add(btn.onClick, OnBtnHeroClick);
                m_sprIcon = UIHelper.GetChild<UISprite>(m_objItem, "HeroIcon");
                m_lblName = UIHelper.GetChild<UILabel>(m_objItem, "HeroName");
                m_lblLevel = UIHelper.GetChild<UILabel>(m_objItem, "HeroLevel");
                m_sprRank = UIHelper.GetChild<UISprite>(m_objItem, "HeroRank");
                m_sprMili = UIHelper.GetChild<UISprite>(m_objItem, "HeroMili");
                m_objBattleMask = UIHelper.GetChild(m_objItem, "BattleMask");
                
            }

            public void UpdateData(int tempId) {
                m_nId = tempId;
                m_objItem.SetActive(true);
                HeroDesc desc = DataManager.Instance.HeroDesContainer.GetData(tempId);
                UIHelper.SetHeroHeadSprite(m_sprIcon, desc.m_resCode);
                m_sprMili.spriteName = UIHelper.GetUIMiliIcon(desc.m_armyType, ESide.SIDE_Self);
                // A hero already in the player's team shows its star prefix, awakening-adjusted
                // quality, level and the battle mask; otherwise only the base name and quality
                // show, with an empty level.
                ForceBattleManager.HeroTeam hero = m_parent.m_parent.m_ForceBattleManager.GetHeroInTeamByHeroTempId(tempId);
                if (hero != null) {
                    m_lblName.text = UIHelper.GetHeroPrefixName(desc.m_name, hero.m_data.star);
					int quality = UIHelper.GetColorByAwoke(desc.m_quality, hero.m_data.awoke);
					m_lblName.color = UIHelper.GetQualityColor(quality);
                    m_lblLevel.text = string.Format("Lv.{0}", hero.m_data.lv);
                    m_sprRank.spriteName = UIHelper.GetQualityIcon(quality);
                    m_objBattleMask.SetActive(true);
                } else {
                    m_lblName.text = desc.m_name;
                    m_lblName.color = UIHelper.GetQualityColor(desc.m_quality);
                    m_sprRank.spriteName = UIHelper.GetQualityIcon(desc.m_quality);
                    m_lblLevel.text = string.Empty;
                    m_objBattleMask.SetActive(false);
                }
            }

            public void HideWgt() {
                m_nId = 0;
                m_objItem.SetActive(false);
            }

            void OnBtnHeroClick() {
                m_parent.OnHeroClick(m_nId);
            }
        }
    }

    #endregion
    #region 玩家列表
    /// <summary>
    /// Pop-up list of force members who own the clicked hero, placed in the table right after the
    /// clicked column.
    /// </summary>
    private class HeroSelect
    {
        #region wgt and parent
        private GameObject m_objWgt;
        private ForceBattleSelectHeroView m_parent;
        private UIScrollView m_svPlayer;
        private UIGrid m_gridPlayer;
        private GameObject m_objSelectTemp;
        private TweenScale m_tcWgt;
        #endregion

        #region data
        /// <summary>
        /// Set while filling rows to the last row's template id; after a pick it names the tile to
        /// refresh. With zero rows it keeps its previous value.
        /// </summary>
        private int m_tempId;
        private List<SpecSelectedHero> m_SelectList = new List<SpecSelectedHero>();
        #endregion

        public HeroSelect(GameObject obj, ForceBattleSelectHeroView parent) {
            m_objWgt = obj;
            m_parent = parent;
            m_svPlayer = UIHelper.GetChild<UIScrollView>(m_objWgt, "Scroll View");
            m_gridPlayer = UIHelper.GetChild<UIGrid>(m_objWgt, "Scroll View/Grid");
            m_objSelectTemp = UIHelper.GetChild(m_objWgt, "Scroll View/Grid/SpecHero");
            m_tcWgt = m_objWgt.GetComponent<TweenScale>();
        }

        /// <summary>
        /// Shows the panel, replays its scale tween, renames it to index*1000+1 and repositions the
        /// table, then fills the rows. Rows are reused or cloned as needed, and extra pooled rows
        /// are hidden before the grid is laid out again. Each row is marked selected when the
        /// manager reports that member's copy of the hero as in the team.
        /// </summary>
        public void UpdataData(UnionRvRHerosInfo data, int index) {
            int count = data.heros.Count;
            m_objWgt.SetActive(true);
            // Rewinding before playing makes the scale tween start over each time the panel opens.
            m_tcWgt.ResetToBeginning();
            m_tcWgt.PlayForward();
            m_objWgt.name = (index*1000+1).ToString("00000");
            m_parent.UpdateTable();
            for (int i = 0; i < count; i++) {
                if (i >= m_SelectList.Count) {
                    GameObject clone = UIHelper.CloneTemplate(m_objSelectTemp);
                    SpecSelectedHero hero = new SpecSelectedHero(clone,this);
                    m_SelectList.Add(hero);
                }
                bool bSelect = m_parent.m_ForceBattleManager.CheckHeroIsSelectInTeamByPlayerCid(data.heros[i].cid, data.heros[i].heroInfo.tempId);
                m_SelectList[i].UpdateData(data.heros[i], bSelect);
                m_tempId = data.heros[i].heroInfo.tempId;
            }
            for (int i = count; i < m_SelectList.Count; i++) {
                m_SelectList[i].HideItem();
            }

            m_gridPlayer.Reposition();
            m_svPlayer.ResetPosition();
        }

        public void HideWgt() {
            m_tempId = 0;
            m_objWgt.SetActive(false);
        }


        /// <summary>
        /// Adds or removes the hero through the manager according to the row's new state, refreshes
        /// the matching hero tile in the columns and closes the panel.
        /// </summary>
        void OnSelectHero(UnionRvRHeroInfo data, bool bSelect) {
            if (bSelect) {
                m_parent.m_ForceBattleManager.AddHeroToHeroTeam(data);
            } else {
                m_parent.m_ForceBattleManager.RemoveHeroFromHeroTeam(data.heroInfo.tempId);
            }
            // Rewound here so the tween is at its start for the next opening.
            m_tcWgt.ResetToBeginning();
            m_parent.UpdateSpecHero(m_tempId);
            HideWgt();
        }

        /// <summary>
        /// One member row; a click flips its selected state and reports it to HeroSelect.
        /// </summary>
        private class SpecSelectedHero {
            #region wgt and parent
            private GameObject m_objItem;
            private HeroSelect m_parent;
            private UISprite m_sprArmy;
            private UISprite m_sprIcon;
            private UISprite m_sprRank;
            private UILabel m_lblName;
            private UILabel m_lblLv;
            private UILabel m_lblFightValue;
            private GameObject m_objSelect;
            #endregion

            #region data
            public int m_nCid;
            public long m_nHeroUid;
            public bool m_bSelect;
            /// <summary>
            /// Kept for the click handler, which passes the whole record to the manager when
            /// adding.
            /// </summary>
            private UnionRvRHeroInfo m_curData;
            #endregion

            public SpecSelectedHero(GameObject obj, HeroSelect parent) {
                m_objItem = obj;
                m_parent = parent;
                m_sprArmy = UIHelper.GetChild<UISprite>(m_objItem, "Spr_Army");
                m_sprIcon = UIHelper.GetChild<UISprite>(m_objItem, "Spr_Icon");
                m_sprRank = UIHelper.GetChild<UISprite>(m_objItem, "Spr_Rank");
                m_lblName = UIHelper.GetChild<UILabel>(m_objItem, "Lbl_Name");
                m_lblLv = UIHelper.GetChild<UILabel>(m_objItem, "Lbl_Lv");
                m_lblFightValue = UIHelper.GetChild<UILabel>(m_objItem, "Lbl_FightValue");
                m_objSelect = UIHelper.GetChild(m_objItem, "Spr_Select");


                UIButton btn = m_objItem.GetComponent<UIButton>();
                EventDelegate.Add(btn.onClick, OnSelect);
            }

            public void UpdateData(UnionRvRHeroInfo data, bool bSelect) {
                m_nCid = data.cid;
                m_nHeroUid = data.heroInfo.id;
                m_curData = data;
                int heroTempId = data.heroInfo.tempId;
                HeroDesc desc = DataManager.Instance.HeroDesContainer.GetData(heroTempId);
                // Rows whose template id has no description are hidden, and their selected state
                // is left as it was.
                if (desc != null) {
                    m_sprArmy.spriteName = UIHelper.GetUIMiliIcon(desc.m_armyType, ESide.SIDE_Self);
                    UIHelper.SetHeroHeadSprite(m_sprIcon, desc.m_resCode);
                    // Rank adds the awakening level to the base quality directly, unlike the hero
                    // tile, which goes through UIHelper.GetColorByAwoke.
                    m_sprRank.spriteName = UIHelper.GetQualityIcon(desc.m_quality + data.heroInfo.awoke);
                    m_lblName.text = UIHelper.GetHeroPrefixName(desc.m_name, data.heroInfo.star);
                    m_lblLv.text = string.Format("Lv.{0}", data.heroInfo.lv);
                    m_lblFightValue.text = string.Format("{0}:{1}", UIHelper.GetReplaceText("FightValue"), data.heroInfo.fightValue);
                    m_objSelect.SetActive(bSelect);
                    m_bSelect = bSelect;
                    m_objItem.SetActive(true);
                } else {
                    m_objItem.SetActive(false);
                }
            }

            public void HideItem() {
                m_objItem.SetActive(false);
                m_nCid = 0;
                m_nHeroUid = 0;
                m_bSelect = false;
                m_objSelect.SetActive(m_bSelect);
            }

            public void OnSelect() {
                m_bSelect = !m_bSelect;
                m_objSelect.SetActive(m_bSelect);
                m_parent.OnSelectHero(m_curData, m_bSelect);
            }
        }
    }
    #endregion
}
