/*
 * Builds the role information window: a player card with fight value, a detail panel (name,
 * titles, VIP sprite, force name, rank icon, level, animated experience bar, worn fashion slots),
 * a level-up popup listing rewards, and a title browser. The outer view creates the three nested
 * widgets once in WidgetInit, refreshes them on each show, and switches between the detail and
 * title panels with two toggles. While shown, it listens for title, experience and level-up
 * events. Experience changes animate the bar across level boundaries by moving a cached level up
 * each time the tween finishes. The listeners are removed on hide.
 */
using System.Collections.Generic;
using UnityEngine;

public class RoleInfoView : IView
{
    /// <summary>
    /// Card widget. The texture is set only once, at construction. UpdateInfo changes only the
    /// fight value label.
    /// </summary>
    public class PlayerDisplay
    {
        private GameObject m_objWgt;
        private UILabel m_lblFightValue;
        private UITexture m_texCard;

        public PlayerDisplay(GameObject obj)
        {
            m_objWgt = obj;
            m_lblFightValue = UIHelper.GetChild<UILabel>(m_objWgt, "Spr_FightValue/Lbl_FightValue");
            m_texCard = UIHelper.GetChild<UITexture>(m_objWgt, "card");
            m_texCard.mainTexture = ResourcesManager.Instance.LoadTexture(GamePlayer.Instance.GetPlayerDesc().m_cardCode, "UI/PlayerCard");
        }

        public void UpdateInfo()
        {
            // Called from the outer view's OnShow each time the window opens.
            m_lblFightValue.text = GamePlayer.Instance.FightPveValue.ToString();
        }
    }

    /// <summary>
    /// Detail panel that owns the experience tween, the level-up popup and four fashion slots. The
    /// displayed level can lag behind the real level while the tween walks through level-ups.
    /// </summary>
    public class PlayerDetailInfo
    {
        private GameObject m_objWgt;
        private UILabel m_lblName;
        private UISprite m_sprTitle1;
        private UILabel m_lblTitle1;
        private UISprite m_sprVip;
        private UILabel m_lblUnion;
        private UISprite m_sprRank;
        private GameObject m_lblNoRank;
        private UILabel m_lblLevel;
        private UILabel m_lblExp;
        private UISlider m_sldExp;
        private TweenSliderExtend m_tsExp;
        private UIButton m_btnCloth;
        private UIButton m_btnCloak;
        private UIButton m_btnFateWeapon;
        private UIButton m_btnHorse;
        private UIButton m_btnLvUp;
        private UIButton btnHelp;

        private ItemIcon m_itemCloth;
        private ItemIcon m_itemCloak;
        private ItemIcon m_itemWeapon;
        private ItemIcon m_itemHorse;
        public int cid;
        public int rank;
        /// <summary>
        /// Level currently shown on the label and used to scale the bar during animation. A
        /// non-animated refresh resets it to the real level, and OnSliderFinish advances it by one
        /// per finished tween.
        /// </summary>
        private int m_nCacheLv;
        private FashionManager m_FashionManager;
        private PlayerUpInfo m_PlayerUpInfo;
        private GameObject m_HelpPanel;

        public PlayerDetailInfo(GameObject go)
        {
            m_objWgt = go;
            m_FashionManager = GamePlayer.Instance.GetFashionManager();
            m_lblName = UIHelper.GetChild<UILabel>(go, "Top/Lbl_Name");
            m_sprVip = UIHelper.GetChild<UISprite>(go, "Top/Spr_Vip");
            m_sprTitle1 = UIHelper.GetChild<UISprite>(go, "Top/Spr_Title1");
            m_lblTitle1 = UIHelper.GetChild<UILabel>(go, "Top/Lbl_Title1");
            m_lblLevel = UIHelper.GetChild<UILabel>(go, "Middle/Level/Lbl_Level");
            m_lblExp = UIHelper.GetChild<UILabel>(go, "Middle/Level/Lbl_Exp");

            m_lblUnion = UIHelper.GetChild<UILabel>(go, "Middle/Lbl_Union");
            m_sprRank = UIHelper.GetChild<UISprite>(go, "Middle/Spr_Rank");
            m_lblNoRank = UIHelper.GetChild(go, "Middle/Lbl_NoRank");
            m_sldExp = UIHelper.GetChild<UISlider>(go, "Middle/Level/Slider");
            // The finish callback is registered once here. The per-frame update callback is
            // attached only when an animated refresh starts, and is cleared when the cached level
            // has caught up.
            m_tsExp = m_sldExp.GetComponent<TweenSliderExtend>();
            m_tsExp.SetOnFinished(OnSliderFinish);
            m_btnLvUp = UIHelper.GetChild<UIButton>(go, "Middle/Btn_LvUp");
            EventDelegate.Add(m_btnLvUp.onClick, OnBtnLvUpClick);

            m_btnCloth = UIHelper.GetChild<UIButton>(go, "Bottom/Btn_Cloth");
            EventDelegate.Add(m_btnCloth.onClick, OnBtnClothClick);
            m_btnCloak = UIHelper.GetChild<UIButton>(go, "Bottom/Btn_Cloak");
            EventDelegate.Add(m_btnCloak.onClick, OnBtnCloakClick);
            m_btnFateWeapon = UIHelper.GetChild<UIButton>(go, "Bottom/Btn_FateWeapon");
            EventDelegate.Add(m_btnFateWeapon.onClick, OnBtnFateWeaponClick);
            m_btnHorse = UIHelper.GetChild<UIButton>(go, "Bottom/Btn_Horse");
            EventDelegate.Add(m_btnHorse.onClick, OnBtnHorseClick);


            // Each slot pairs an item icon with a button. UpdateFashion shows exactly one of the
            // two, depending on whether something is worn.
            GameObject clothItem = UIHelper.GetChild(go, "Bottom/Cloth");
            m_itemCloth = new ItemIcon(clothItem);
            GameObject cloakItem = UIHelper.GetChild(go, "Bottom/Cloak");
            m_itemCloak = new ItemIcon(cloakItem);
            GameObject weaponItem = UIHelper.GetChild(go, "Bottom/Weapon");
            m_itemWeapon = new ItemIcon(weaponItem);
            GameObject horseItem = UIHelper.GetChild(go, "Bottom/Horse");
            m_itemHorse = new ItemIcon(horseItem);
            // Clicking the help panel's mask closes it; btnHelp opens it again.
            UIEventListener.Get(UIHelper.GetChild(go, "LvUpPanel/HelpPanel/mask")).onClick = OnCloseHelpPanel;
            btnHelp = UIHelper.GetChild<UIButton>(go, "LvUpPanel/btnHelp");
            EventDelegate.Add(btnHelp.onClick, OnOpenHelpPanel);
            m_HelpPanel = UIHelper.GetChild(go, "LvUpPanel/HelpPanel");
            // The popup is bound to the existing LvUpPanel object here, before any Show or Refresh
            // call from OnBtnLvUpClick.
            GameObject lvupContainer = UIHelper.GetChild(go, "LvUpPanel");
            m_PlayerUpInfo = new PlayerUpInfo();
            m_PlayerUpInfo.InitContainer(lvupContainer);
        }

        /// <summary>
        /// Rebuilds every label from GamePlayer. With bChangeExp false, the bar and level jump
        /// straight to current values and m_nCacheLv is resynced. With true, the bar tweens from
        /// what it shows now, and the level difference is passed to the tween. Example: cached
        /// level 10, player now 12 with 30/200 exp. The tween starts with target 0.15 and
        /// difference 2, and successive finishes raise the label to Lv.11, then Lv.12.
        /// </summary>
        public void RefreshUIData(bool bChangeExp)
        {
            m_lblName.text = GamePlayer.Instance.Name;
            m_sprVip.spriteName = string.Format("V{0}", GamePlayer.Instance.Vip);
            int curTitle = GamePlayer.Instance.GetTitleManager().CurTile;
            int curSecondTile = GamePlayer.Instance.GetTitleManager().CurSecondTitle;
            // The primary title wins, and the second title is used only when no primary is set.
            // Only when neither is set are both sprite and label hidden; in the other branches
            // SetTitleIcon receives the label.
            if (curTitle != 0)
            {
                m_sprTitle1.gameObject.SetActive(true);
                TitleDesc tdesc = DataManager.Instance.TitleDescContainer.GetData(curTitle);
                UIHelper.SetTitleIcon(m_sprTitle1, m_lblTitle1, tdesc);
            }
            else if (curSecondTile != 0)
            {
                m_sprTitle1.gameObject.SetActive(true);
                TitleDesc tdesc = DataManager.Instance.TitleDescContainer.GetData(curSecondTile);
                UIHelper.SetTitleIcon(m_sprTitle1, m_lblTitle1, tdesc);
            }
            else
            {
                m_sprTitle1.gameObject.SetActive(false);
                m_lblTitle1.gameObject.SetActive(false);
            }

             // Hidden first, so the PvpGroup checks below only need to turn it back on.
             m_btnLvUp.gameObject.SetActive(false);

            // A force uid of 0 means no force, so the replacement text keyed "ForceEmptyNow" is
            // shown instead of a name.
            if (GamePlayer.Instance.GetForceManager().CurForceUid != 0)
            {
                m_lblUnion.text = GamePlayer.Instance.GetForceManager().CurForceName;
            }
            else
            {
                m_lblUnion.text = UIHelper.GetReplaceText("ForceEmptyNow");
            }
            SetPos();
            if (!bChangeExp)
            {
                m_nCacheLv = GamePlayer.Instance.Lv;
                // The divisor is cast to float so the ratio stays fractional even when both values
                // are integers. For example, 150 exp of 200 gives 0.75 rather than 0.
                m_sldExp.value = GamePlayer.Instance.Exp / (float)DataManager.Instance.ExpDescContainer.GetMaxExp(GamePlayer.Instance.Lv);
                m_lblExp.text = string.Format("{0}/{1}", GamePlayer.Instance.Exp, DataManager.Instance.ExpDescContainer.GetMaxExp(GamePlayer.Instance.Lv));
            }
            else
            {
                // The per-frame label update is attached only on the animated path.
                m_tsExp.SetOnUpdate(OnSliderUpdate);
                // The target is the fraction of the current level's exp. The last argument is the
                // number of levels gained since the cache was last synced, which is 0 for a plain
                // exp gain.
                TweenSliderExtend.Begin(m_sldExp.gameObject, 1f,
                       (float)GamePlayer.Instance.Exp / DataManager.Instance.ExpDescContainer.GetMaxExp(GamePlayer.Instance.Lv), (GamePlayer.Instance.Lv - m_nCacheLv));
            }
            // Visibility by PVP group: group 2 or higher shows the button. Group 1 shows it only
            // while the level is below that group's minimum level. Below 1 it is hidden. Example:
            // group 1 with minimum 60 at level 58 shows it; at level 60 it stays hidden from the
            // earlier reset.
            if (GamePlayer.Instance.PvpGroup >= 2)
            {
                m_btnLvUp.gameObject.SetActive(true);
            }
            else if (GamePlayer.Instance.PvpGroup == 1)
            {
                if (GamePlayer.Instance.Lv < DataManager.Instance.RankingListDescContainer.GetGroupMinLV(GamePlayer.Instance.PvpGroup))
                {
                    m_btnLvUp.gameObject.SetActive(true);
                }
            }
            else
            {
                m_btnLvUp.gameObject.SetActive(false);
            }
            // Uses the cached level, which lags during an animated refresh and matches the real
            // level otherwise.
            m_lblLevel.text = string.Format("Lv.{0}", m_nCacheLv);
            // White only when the current level's exp is full and the level cap has not been
            // reached; otherwise black. The button stays clickable either way, and OnBtnLvUpClick
            // rechecks the exp.
            if (GamePlayer.Instance.Exp >= DataManager.Instance.ExpDescContainer.GetMaxExp(GamePlayer.Instance.Lv) && GamePlayer.Instance.Lv < VersionDifferenceConstantManager.Instance.GetPlayerLvLimit())
            {
                UIHelper.SetButtonColor(m_btnLvUp, Color.white);
            }
            else
            {
                UIHelper.SetButtonColor(m_btnLvUp, Color.black);
            }
            UpdateFashion();
        }

        /// <summary>
        /// The rank icon comes from PvpGroup once the Arena function is open; before that, a
        /// no-rank label replaces it. Called from RefreshUIData and after each level-up event.
        /// </summary>
        void SetPos()
        {
            if (GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.Arena))
            {
                m_sprRank.gameObject.SetActive(true);
                UIHelper.SetPosIcon(m_sprRank, GamePlayer.Instance.PvpGroup);
                m_lblNoRank.SetActive(false);
            }
            else
            {
                m_sprRank.gameObject.SetActive(false);
                m_lblNoRank.SetActive(true);
            }

        }

        void OnCloseHelpPanel(GameObject go)
        {
            m_HelpPanel.SetActive(false);
        }

        void OnOpenHelpPanel()
        {
            m_HelpPanel.SetActive(true);
        }

        /// <summary>
        /// Tween finish callback. While the real level is above the cached one, each finish
        /// advances the displayed level by one. Once they are equal, the bar and exp text snap to
        /// exact current values and the per-frame callback is detached.
        /// </summary>
        void OnSliderFinish()
        {
            if (GamePlayer.Instance.Lv > m_nCacheLv)
            {
                ++m_nCacheLv;
            }
            else
            {
                m_sldExp.value = GamePlayer.Instance.Exp / (float)DataManager.Instance.ExpDescContainer.GetMaxExp(GamePlayer.Instance.Lv);
                m_lblExp.text = string.Format("{0}/{1}", GamePlayer.Instance.Exp, DataManager.Instance.ExpDescContainer.GetMaxExp(GamePlayer.Instance.Lv));
                m_tsExp.SetOnUpdate(null);
            }

            m_lblLevel.text = string.Format("Lv.{0}", m_nCacheLv);

        }

        /// <summary>
        /// Derives the exp text from the bar position times the cached level's max exp, so during a
        /// multi-level animation the numbers count against each intermediate level's cap. Example:
        /// value 0.5 at a level whose max is 400 shows 200/400; the int cast drops fractions.
        /// </summary>
        void OnSliderUpdate()
        {
            m_lblExp.text = string.Format("{0}/{1}", (int)(m_sldExp.value * DataManager.Instance.ExpDescContainer.GetMaxExp(m_nCacheLv)), DataManager.Instance.ExpDescContainer.GetMaxExp(m_nCacheLv));
        }

        /// <summary>
        /// Handles four slots: clothes, wing (shown in the cloak slot), weapon and horse. A worn
        /// item shows its icon under the FASHION package type and hides the slot button. An empty
        /// slot hides the icon and shows the button instead.
        /// </summary>
        void UpdateFashion()
        {
            if (m_FashionManager.GetWearClothes() != null)
            {
                Fashion fashion = m_FashionManager.GetWearClothes();
                if (fashion != null)
                {
                    m_itemCloth.RefreshIcon((int)PackageType.FASHION, fashion.TempId);
                    m_itemCloth.Show();
                    m_btnCloth.gameObject.SetActive(false);
                }
                else
                {
                    m_itemCloth.Hide();
                    m_btnCloth.gameObject.SetActive(true);
                }
            }
            else
            {
                m_itemCloth.Hide();
                m_btnCloth.gameObject.SetActive(true);
            }
            if (m_FashionManager.GetWearWing() != null)
            {
                Fashion fashion = m_FashionManager.GetWearWing();
                if (fashion != null)
                {
                    m_itemCloak.RefreshIcon((int)PackageType.FASHION, fashion.TempId);
                    m_itemCloak.Show();
                    m_btnCloak.gameObject.SetActive(false);
                }
                else
                {
                    m_itemCloak.Hide();
                    m_btnCloak.gameObject.SetActive(true);
                }
            }
            else
            {
                m_itemCloak.Hide();
                m_btnCloak.gameObject.SetActive(true);
            }
            if (m_FashionManager.GetWearWeapon() != null)
            {
                Fashion fashion = m_FashionManager.GetWearWeapon();
                if (fashion != null)
                {
                    m_itemWeapon.RefreshIcon((int)PackageType.FASHION, fashion.TempId);
                    m_itemWeapon.Show();
                    m_btnFateWeapon.gameObject.SetActive(false);
                }
                else
                {
                    m_itemWeapon.Hide();
                    m_btnFateWeapon.gameObject.SetActive(true);
                }
            }
            else
            {
                m_itemWeapon.Hide();
                m_btnFateWeapon.gameObject.SetActive(true);
            }
            if (m_FashionManager.GetWearHorse() != null)
            {
                Fashion fashion = m_FashionManager.GetWearHorse();
                if (fashion != null)
                {
                    m_itemHorse.RefreshIcon((int)PackageType.FASHION, fashion.TempId);
                    m_itemHorse.Show();
                    m_btnHorse.gameObject.SetActive(false);
                }
                else
                {
                    m_itemHorse.Hide();
                    m_btnHorse.gameObject.SetActive(true);
                }
            }
            else
            {
                m_itemHorse.Hide();
                m_btnHorse.gameObject.SetActive(true);
            }

        }

        /// <summary>
        /// Each empty-slot button shows the same "NotFashionNow" popup.
        /// </summary>
        private void OnBtnClothClick()
        {
            GUIManager.Instance.ShowPopView("NotFashionNow");
        }

        private void OnBtnCloakClick()
        {
            GUIManager.Instance.ShowPopView("NotFashionNow");
        }

        private void OnBtnFateWeaponClick()
        {
            GUIManager.Instance.ShowPopView("NotFashionNow");
        }

        private void OnBtnHorseClick()
        {
            GUIManager.Instance.ShowPopView("NotFashionNow");
        }

        public void ShowWgt()
        {
            m_objWgt.SetActive(true);
        }

        public void HideWgt()
        {
            m_objWgt.SetActive(false);
        }

        /// <summary>
        /// Gated on exp only: below the current level's max exp, an "ExpLack" popup appears and the
        /// level-up popup stays closed. The level cap is checked later, in
        /// PlayerUpInfo.OnBtnPlayerLvUp.
        /// </summary>
        public void OnBtnLvUpClick()
        {
            if (GamePlayer.Instance.Exp < DataManager.Instance.ExpDescContainer.GetMaxExp(GamePlayer.Instance.Lv))
            {
                GUIManager.Instance.ShowPopView("ExpLack");
                return;
            }
            m_PlayerUpInfo.Show();
            m_PlayerUpInfo.Refresh();
        }

        public void ShowLvUp()
        {
            int curLv = GamePlayer.Instance.Lv;
            // 区间突破弹出特效
            if ((curLv + 1) % 10 == 0 && curLv >= 49)
            {
                RichPopManager.Instance.PopPlayerLevelUp(curLv, curLv + 1);
            }
            // Only the rank icon is refreshed here; the level label and bar are left to
            // RefreshUIData.
            SetPos();
        }
    }

    /// <summary>
    /// Level-up popup. It shows the current rank group's icon and level range, plus the next
    /// group's range when there is one, and a reward grid built from the current group's VieDesc
    /// row. Groups count down toward 1, which has no next group and an open-ended range.
    /// </summary>
    public class PlayerUpInfo : IGroup
    {
        private GameObject m_objArrows;
        private UISprite m_currentPos;
        private UISprite m_nextPos;
        private UILabel m_lblCurrentPos;
        private UILabel m_lblNextPos;
        private UIGrid m_posGrid;
        private UILabel m_lblHelp;
        private UIGrid m_prizeGrid;
        private GameObject prizeTemplate;
        /// <summary>
        /// Pool of reward icons cloned from prizeTemplate. It grows when more rewards are needed,
        /// and surplus entries are hidden, not destroyed.
        /// </summary>
        private List<ItemIcon> itemList = new List<ItemIcon>();
        /// <summary>
        /// Binds the popup's children. Both the confirm button and the close sprite hide the popup,
        /// but only the button sends a request.
        /// </summary>
        protected override void Init()
        {
            UIButton btnLvUp = GetChild<UIButton>("Btn_LvUp");
            EventDelegate.Add(btnLvUp.onClick, OnBtnPlayerLvUp);
            UIEventListener.Get(GetChild("CloseSprite")).onClick = OnClickLvUp;
            m_currentPos = GetChild<UISprite>("posGrid/currentPos");
            m_nextPos = GetChild<UISprite>("posGrid/nextPos");
            m_lblCurrentPos = GetChild<UILabel>("posGrid/currentPos/Label");
            m_lblNextPos = GetChild<UILabel>("posGrid/nextPos/Label");
            m_posGrid = GetChild<UIGrid>("posGrid");
            m_objArrows = GetChild("way");
            m_prizeGrid = GetChild<UIGrid>("prizeGrid");
            prizeTemplate = GetChild("prizeGrid/prizeTemplate");
            m_lblHelp = GetChild<UILabel>("HelpPanel/lblDesc");
            m_lblHelp.text = UIHelper.GetReplaceText("PlayerLvUpHelp");
        }

        public void Refresh()
        {
            // The group is derived from the player's level here, not from PvpGroup as in the
            // detail panel's rank icon.
            UIHelper.SetPosIcon(m_currentPos, DataManager.Instance.RankingListDescContainer.RankToGroup(GamePlayer.Instance.Lv));
            int curGroup = DataManager.Instance.RankingListDescContainer.RankToGroup(GamePlayer.Instance.Lv);
            VieDesc curDesc = DataManager.Instance.VieDescContainer.GetDataByRankGroup(curGroup);
            if (curGroup == 1)
            {
                m_objArrows.SetActive(false);
                m_nextPos.gameObject.SetActive(false);
                // Last group: no arrow and no next icon, and an open-ended range such as "Lv80+"
                // when its m_rank is 80.
                m_lblCurrentPos.text = "Lv" + curDesc.m_rank + "+";
            }
            else
            {
                m_objArrows.SetActive(true);
                m_nextPos.gameObject.SetActive(true);
                UIHelper.SetPosIcon(m_nextPos, curGroup - 1);
                VieDesc vieDesc = DataManager.Instance.VieDescContainer.GetDataByRankGroup(curGroup - 1);
                // A group's upper bound is the next group's starting rank minus one. Example:
                // current m_rank 40 and next m_rank 60 give "Lv40-Lv59". The next group's own
                // range is "Lv60+" when it is group 1; otherwise its bound is taken from group
                // curGroup - 2 the same way.
                m_lblCurrentPos.text = "Lv" + curDesc.m_rank + "-" + "Lv" + (vieDesc.m_rank - 1);
                if (vieDesc.m_rankGroup == 1)
                {
                    m_lblNextPos.text = "Lv" + vieDesc.m_rank + "+";
                }
                else
                {
                    VieDesc vieDesc2 = DataManager.Instance.VieDescContainer.GetDataByRankGroup(curGroup - 2);
                    m_lblNextPos.text = "Lv" + vieDesc.m_rank + "-" + "Lv" + (vieDesc2.m_rank - 1);
                }
                
            }
            // Re-laid out after the next-group icon may have been shown or hidden.
            m_posGrid.Reposition();

            // m_upItems is split into entries. Fields 0, 1 and 2 of each entry are read as
            // template id, type and count, in that order.
            string prize = curDesc.m_upItems;
            string[] slip = XmlHelper.Str2StrArray(prize);
            List<netData.AwardData> upAward = new List<netData.AwardData>();
            for (int i = 0; i < slip.Length; ++i)
            {
                netData.AwardData temp = new netData.AwardData();
                temp.tempID = XmlHelper.GetIntValue(slip[i], 0);
                temp.type = XmlHelper.GetIntValue(slip[i], 1);
                temp.num = XmlHelper.GetIntValue(slip[i], 2);
                upAward.Add(temp);
            }
            // Silver and diamond come from separate columns and are appended after the items. Each
            // is added only when positive, so a zero amount adds no icon.
            netData.AwardData silver = new netData.AwardData();
            silver.type = (int)PackageType.SILVER;
            silver.tempID = 0;
            silver.num = curDesc.m_upMoney;
            if (silver.num > 0) upAward.Add(silver);
            netData.AwardData diamond = new netData.AwardData();
            diamond.type = (int)PackageType.DIAMOND;
            diamond.tempID = 0;
            diamond.num = curDesc.m_upGold;
            if(diamond.num > 0) upAward.Add(diamond);
            // Pooled icons are reused by index, and new ones are cloned only past the pool's end.
            // Example: 5 rewards with 3 pooled icons reuse 3 and clone 2; 2 rewards with 3 pooled
            // icons leave the third to be hidden below.
            for(int i = 0; i < upAward.Count; ++i)
            {
                if(i < itemList.Count)
                {
                    itemList[i].RefreshIcon(upAward[i].type,upAward[i].tempID,upAward[i].num);
                    itemList[i].Show();
                }
                else
                {
                    GameObject clone = UIHelper.CloneTemplate(prizeTemplate);
                    ItemIcon item = new ItemIcon(clone);
                    itemList.Add(item);
                    item.RefreshIcon(upAward[i].type, upAward[i].tempID, upAward[i].num);
                    item.Show();
                }
            }
            for(int i = upAward.Count; i < itemList.Count; ++i)
            {
                itemList[i].Hide();
            }
            m_prizeGrid.Reposition();
        }

        /// <summary>
        /// At the level cap, shows "IsMaxLevel" and does nothing else. Otherwise it sends the
        /// level-up request with the current level and hides the popup at once, without waiting for
        /// a reply.
        /// </summary>
        void OnBtnPlayerLvUp()
        {
            if (GamePlayer.Instance.Lv >= VersionDifferenceConstantManager.Instance.GetPlayerLvLimit())
            {
                GUIManager.Instance.ShowPopView("IsMaxLevel");
                return;
            }
            NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendLvUp(GamePlayer.Instance.Lv);
            Hide();
        }

        void OnClickLvUp(GameObject go)
        {
            Hide();
        }
    }

    /// <summary>
    /// Title browser. Owned titles are listed first, then unowned open titles, with at most one
    /// unowned title per group list. Each entry's GameObject name is rewritten as a sort key and
    /// the grid sorts alphabetically. Rows therefore run: worn primary, worn second, other owned,
    /// then unowned, each ordered by m_order. Selecting an entry fills the detail area and shows
    /// Wear or Unload.
    /// </summary>
    public class PlayerTitleInfo : RoleInfoView
    {
        /// <summary>
        /// One list entry. Clicks are forwarded to m_parent, which owns the selection and the
        /// detail area.
        /// </summary>
        public class SpecTitleInfo
        {
            private GameObject m_objWgt;
            private PlayerTitleInfo m_parent;
            private UIButton m_btnItem;
            private UISprite m_sprTitle;
            private UILabel m_lblTitle;
            private GameObject m_objCurTip;
            private GameObject m_objSelect;
            private Animation m_aniSelect;
            private TitleDesc m_curTitleDesc;
            private bool m_bIfOwned;

            public int m_curId;
            public SpecTitleInfo(GameObject obj, PlayerTitleInfo parent)
            {
                m_objWgt = obj;
                m_parent = parent;
                m_btnItem = m_objWgt.GetComponent<UIButton>();
                EventDelegate.Add(m_btnItem.onClick, OnBtnItemClick);
                m_sprTitle = UIHelper.GetChild<UISprite>(m_objWgt, "Spr_Title");
                m_lblTitle = UIHelper.GetChild<UILabel>(m_objWgt, "Lbl_Title");
                m_objCurTip = UIHelper.GetChild(m_objWgt, "Spr_Cur");
                m_objSelect = UIHelper.GetChild(m_objWgt, "Spr_Select");
                m_aniSelect = m_objSelect.GetComponent<Animation>();
            }

            /// <summary>
            /// The sort key is a prefix letter a, b, c or d plus m_order padded to five digits.
            /// Example: a worn primary with m_order 12 becomes "a00012", and an unowned title with
            /// m_order 3 becomes "d00003", so the worn one still sorts first. The padding keeps
            /// lexical and numeric order equal for orders up to 99999.
            /// </summary>
            public void UpdateInfo(TitleDesc desc, bool ifOwned)
            {
                m_objWgt.name = desc.m_id.ToString();
                m_curTitleDesc = desc;
                m_curId = desc.m_id;
                m_bIfOwned = ifOwned;
                if (m_bIfOwned)
                {
                    if (desc.m_id == GamePlayer.Instance.GetTitleManager().CurTile)
                    {
                        m_objWgt.name = string.Format("a{0}", desc.m_order.ToString("00000"));
                    }
                    else if (desc.m_id == GamePlayer.Instance.GetTitleManager().CurSecondTitle)
                    {
                        m_objWgt.name = string.Format("b{0}", desc.m_order.ToString("00000"));
                    }
                    else
                    {
                        m_objWgt.name = string.Format("c{0}", desc.m_order.ToString("00000"));
                    }
                }
                else
                {
                    m_objWgt.name = string.Format("d{0}", desc.m_order.ToString("00000"));
                }
                ShowItem();
                // The current marker shows for a title worn in either slot.
                m_objCurTip.SetActive(GamePlayer.Instance.GetTitleManager().CurTile == desc.m_id || GamePlayer.Instance.GetTitleManager().CurSecondTitle == desc.m_id);
                m_sprTitle.gameObject.SetActive(true);
                UIHelper.SetTitleIcon(m_sprTitle, m_lblTitle, desc);

                // Colors default to the grey/black look and switch to green/white only when the id
                // is in the owned dictionary. ifOwned is not consulted for this.
                m_lblTitle.color = Color.grey;
                m_sprTitle.color = Color.black;
                if (GamePlayer.Instance.GetTitleManager().TiTleData != null && GamePlayer.Instance.GetTitleManager().TiTleData.ContainsKey(desc.m_id))
                {
                    m_lblTitle.color = Color.green;
                    m_sprTitle.color = Color.white;
                }
            }

            public void ShowItem()
            {
                m_objWgt.SetActive(true);
            }

            public void HideItem()
            {
                m_objWgt.SetActive(false);
            }

            /// <summary>
            /// The animation restarts each time the tip is shown.
            /// </summary>
            public void ShowSelectTip(bool ifShow)
            {
                m_objSelect.SetActive(ifShow);
                if(ifShow)
                {
                    m_aniSelect.Play();
                }
            }

            /// <summary>
            /// The parent also calls this directly to select an entry in code, which plays the
            /// click sound as well.
            /// </summary>
            public void OnBtnItemClick()
            {
                AudioManager.Instance.Play2DSound("Sound_130026");
                m_parent.ShowDetailTitleInfo(m_curTitleDesc, m_bIfOwned);
            }
        }

        private GameObject m_objWgt;
        private UIScrollView m_svTitle;
        private UIGrid m_gridTitle;
        private GameObject m_objTitleTemplate;

        /// <summary>
        /// Four attribute slots. ShowDetailTitleInfo fills them in order and blanks the rest.
        /// </summary>
        UILabel[] m_lblAttr = new UILabel[4];
 
        private UILabel m_lblDesc;
        private UILabel m_lblSecondDesc;
        private UIButton m_btnWear;
        private UIButton m_btnUnload;

        private List<SpecTitleInfo> m_titleList;
        private TitleDesc m_curTitleDesc;
        /// <summary>
        /// Pool index of the highlighted entry. ShowSelectMask sets it, and a non-initial
        /// RefreshData reuses it to reselect the same position.
        /// </summary>
        private int m_curSelectIndex;
        /// <summary>
        /// Maps a group list id to the one unowned title id allowed to appear for that group.
        /// Rebuilt at the start of each RefreshData.
        /// </summary>
        private Dictionary<int, int> m_bGroupShow;

        public PlayerTitleInfo(GameObject obj)
        {
            m_objWgt = obj;
            m_titleList = new List<SpecTitleInfo>();
            m_bGroupShow = new Dictionary<int, int>();
            m_svTitle = UIHelper.GetChild<UIScrollView>(m_objWgt, "Scroll View");
            m_gridTitle = UIHelper.GetChild<UIGrid>(m_objWgt, "Scroll View/Grid");
            // Alphabetic sorting is what lets the names written in SpecTitleInfo.UpdateInfo
            // control the row order.
            m_gridTitle.sorting = UIGrid.Sorting.Alphabetic;
            m_objTitleTemplate = UIHelper.GetChild(m_objWgt, "Scroll View/Grid/SpecTitle");

            for (int i = 0; i < 4; i++)
            {
                m_lblAttr[i] = UIHelper.GetChild<UILabel>(m_objWgt, "TitleDetailInfo/Lbl_Attr_" + i.ToString());
            }
            m_lblDesc = UIHelper.GetChild<UILabel>(m_objWgt, "TitleDetailInfo/Lbl_Desc");
            m_lblSecondDesc = UIHelper.GetChild<UILabel>(m_objWgt, "TitleDetailInfo/Lbl_SecondDesc");
            m_btnWear = UIHelper.GetChild<UIButton>(m_objWgt, "TitleDetailInfo/Btn_Wear");
            EventDelegate.Add(m_btnWear.onClick, OnBtnWearClick);
            m_btnUnload = UIHelper.GetChild<UIButton>(m_objWgt, "TitleDetailInfo/Btn_Unload");
            EventDelegate.Add(m_btnUnload.onClick, OnBtnUnloadClick);
        }

        /// <summary>
        /// Two passes fill pooled entries. The first pass takes owned titles and records, for each
        /// grouped one, the next title in its group. The second takes configured titles that are
        /// not owned. Unowned ones are skipped when m_isOpen is 0, or when their group already has
        /// a recorded title with a different id. Leftover pool entries are hidden.
        /// </summary>
        public void RefreshData(bool bInit)
        {
            int curIndex = 0;
            m_bGroupShow.Clear();
            Dictionary<int, TitleDesc> oweds = GamePlayer.Instance.GetTitleManager().TiTleData;
            if (oweds != null)
            {
                foreach (KeyValuePair<int, TitleDesc> kvp in oweds)
                {
                    if (curIndex >= m_titleList.Count)
                    {
                        GameObject go = CloneTemplate(m_objTitleTemplate);
                        SpecTitleInfo spec = new SpecTitleInfo(go, this);
                        m_titleList.Add(spec);
                    }
                    // For an owned grouped title, GetNextTitleInSameGroup picks which unowned
                    // title of that group may be listed. When it returns null, nothing is
                    // recorded, and the group falls back to its first unowned title seen in the
                    // second pass.
                    if (kvp.Value.m_list != 0)
                    {
                        TitleDesc desc = DataManager.Instance.TitleDescContainer.GetNextTitleInSameGroup(kvp.Key);
                        if (desc != null)
                        {
                            m_bGroupShow[desc.m_list] = desc.m_id;
                        }
                    }
                    m_titleList[curIndex].UpdateInfo(kvp.Value, true);
                    curIndex++;
                }
            }
            foreach (KeyValuePair<int, TitleDesc> kvp in DataManager.Instance.TitleDescContainer.TitleDescList)
            {
                if (oweds == null || !oweds.ContainsKey(kvp.Key))
                {
                    if (kvp.Value.m_isOpen == 0)
                    {
                        continue;
                    }
                    if (kvp.Value.m_list != 0)
                    {
                        // Example: owning title 101 of list 5, whose next title is 102, records
                        // 102 for list 5. Then 103 and 104 are skipped and only 102 is listed. For
                        // a list with no owned title, the first unowned one met is recorded and
                        // later ones are skipped.
                        if (m_bGroupShow.ContainsKey(kvp.Value.m_list))
                        {
                            if(m_bGroupShow[kvp.Value.m_list] != kvp.Value.m_id)
                            {
                                continue;
                            }
                        }
                        else
                        {
                            m_bGroupShow.Add(kvp.Value.m_list, kvp.Value.m_id);
                        }
                    }
                    if (curIndex >= m_titleList.Count)
                    {
                        GameObject go = CloneTemplate(m_objTitleTemplate);
                        SpecTitleInfo spec = new SpecTitleInfo(go, this);
                        m_titleList.Add(spec);
                    }
                    m_titleList[curIndex].UpdateInfo(kvp.Value, false);
                    curIndex++;
                }
            }
            for (int i = curIndex; i < m_titleList.Count; i++)
            {
                m_titleList[i].HideItem();
            }
            // On first open, selects the worn primary title, else the worn second title, else the
            // pool's first entry. That entry is the first one filled in this pass, not necessarily
            // the top row after sorting.
            if (bInit)
            {
                if(m_titleList.Count > 0)
                {
                    if (GamePlayer.Instance.GetTitleManager().CurTile != 0)
                    {
                        TitleDesc desc = DataManager.Instance.TitleDescContainer.GetData(GamePlayer.Instance.GetTitleManager().CurTile);
                        ShowDetailTitleInfo(desc, true);
                    }
                    else if (GamePlayer.Instance.GetTitleManager().CurSecondTitle != 0)
                    {
                        TitleDesc desc = DataManager.Instance.TitleDescContainer.GetData(GamePlayer.Instance.GetTitleManager().CurSecondTitle);
                        ShowDetailTitleInfo(desc, true);
                    }
                    else
                    {
                        m_titleList[0].OnBtnItemClick();
                    }
                }
            }
            else
            {
                // Reselects whatever entry now sits at the remembered pool index, which can be a
                // different title after the lists are refilled.
                if(m_titleList.Count > 0 && m_titleList.Count >= m_curSelectIndex)
                {
                    m_titleList[m_curSelectIndex].OnBtnItemClick();
                }
            }
            // Sorts and lays out the grid after names changed, then resets the scroll view to its
            // start.
            m_gridTitle.Reposition();
            m_svTitle.ResetPosition();
        }

        /// <summary>
        /// Highlights the entry with this id, writes effect attributes into the labels, and chooses
        /// a button. Wear shows for an owned title not worn in its level's slot, and Unload for one
        /// that is. Level 1 compares against the primary title and level 2 against the second.
        /// Unowned titles, and titles of other levels, get neither.
        /// </summary>
        public void ShowDetailTitleInfo(TitleDesc desc, bool ifOwned)
        {
            m_curTitleDesc = desc;
            int curIndex = 0;
            ShowSelectMask(desc.m_id);
            // Entries keyed "0" are skipped and do not use up a label.
            foreach (KeyValuePair<string, int> attr in desc.m_effect)
            {
                if (attr.Key != "0")
                {
                    m_lblAttr[curIndex].text = UIHelper.GetIdentifyAttr(attr.Key, attr.Value);
                    curIndex++;
                }
            }
            for (int i = curIndex; i < m_lblAttr.Length; i++ )
            {
                m_lblAttr[i].text = string.Empty;
            }
            m_lblDesc.text = desc.m_desc;
            // The second description shows only for level-2 titles. Its anchors are updated right
            // after the visibility change.
            m_lblSecondDesc.gameObject.SetActive(desc.m_level == 2);
            m_lblSecondDesc.UpdateAnchors();
            if(ifOwned)
            {
                if (desc.m_level == 1 && GamePlayer.Instance.GetTitleManager().CurTile != desc.m_id)
                {
                    m_btnWear.gameObject.SetActive(true);
                }
                else if(desc.m_level == 2 && GamePlayer.Instance.GetTitleManager().CurSecondTitle != desc.m_id)
                {
                    m_btnWear.gameObject.SetActive(true);
                }
                else
                {
                    m_btnWear.gameObject.SetActive(false);
                }
            }
            else
            {
                m_btnWear.gameObject.SetActive(false);
            }
            if(ifOwned)
            {
                if (desc.m_level == 1 && GamePlayer.Instance.GetTitleManager().CurTile == desc.m_id)
                {
                    m_btnUnload.gameObject.SetActive(true);
                }
                else if(desc.m_level == 2 && GamePlayer.Instance.GetTitleManager().CurSecondTitle == desc.m_id)
                {
                    m_btnUnload.gameObject.SetActive(true);
                }
                else
                {
                    m_btnUnload.gameObject.SetActive(false);
                }
            }
            else
            {
                m_btnUnload.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Marks entries whose id matches. If none match, m_curSelectIndex keeps its previous
        /// value.
        /// </summary>
        private void ShowSelectMask(int id)
        {
            for (int i = 0; i < m_titleList.Count; ++i)
            {
                m_titleList[i].ShowSelectTip(m_titleList[i].m_curId == id);
                if(m_titleList[i].m_curId == id)
                {
                    m_curSelectIndex = i;
                }
            }
        }

        /// <summary>
        /// Nothing is refreshed here. The panels update in OnReceiveLogicEvent when
        /// TitleData_Update arrives.
        /// </summary>
        private void OnBtnWearClick()
        {
            if (m_curTitleDesc != null)
            {
                AudioManager.Instance.Play2DSound("Sound_130027");
                NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendWearTitle(m_curTitleDesc.m_id);
            }
        }

        /// <summary>
        /// Unloads the selected title by id, again with no local refresh.
        /// </summary>
        private void OnBtnUnloadClick()
        {
            AudioManager.Instance.Play2DSound("Sound_130027");
            NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendUnloadTitle(m_curTitleDesc.m_id);
        }
        public void ShowWgt()
        {
            m_objWgt.SetActive(true);
        }

        public void HideWgt()
        {
            m_objWgt.SetActive(false);
        }
    }

    private PlayerDisplay m_PlayerDisplay;
    private PlayerDetailInfo m_PlayerDetailInfo;
    private PlayerTitleInfo m_PlayerTitleInfo;

    private GameObject m_objPlayerDisplay;
    private GameObject m_objPlayerDetailInfo;
    private GameObject m_objPlayerTitleInfo;

    private UIToggle m_togPlayer;
    private UIToggle m_togTitle;

    private UIButton m_btnHide;

    /// <summary>
    /// Sets the base view flags, then builds all widgets once, so each OnShow only refreshes them.
    /// </summary>
    protected override void Init()
    {
        m_Layer = UILayer.Layer1;
        NeedUpdate = false;
        m_IsStack = false;
        WidgetInit();
    }

    /// <summary>
    /// Escape closes the view through the same path as the hide button.
    /// </summary>
    public override EscapeState OnEscape()
    {
        OnBtnHideClick();
        return EscapeState.Hide;
    }

    /// <summary>
    /// Each open starts on the detail panel with a non-animated refresh, hides the title toggle
    /// while the Title function is closed, and subscribes to three events. Clearing m_bPlayerSound
    /// makes the next TogglePlayer activation silent.
    /// </summary>
    protected override void OnShow()
    {
        m_togTitle.gameObject.SetActive(GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.Title));
        m_PlayerDisplay.UpdateInfo();
        m_PlayerDetailInfo.ShowWgt();
        m_PlayerDetailInfo.RefreshUIData(false);
        m_PlayerTitleInfo.HideWgt();
        m_bPlayerSound = false;
        AddLogicEventListener(LogicEventType.TitleData_Update);
        AddLogicEventListener(LogicEventType.GamePlayer_ExpChange);
        AddLogicEventListener(LogicEventType.GamePlayer_LvUp);
    }

    /// <summary>
    /// The flag is cleared before the player toggle is set, so the onChange call into OnTog plays
    /// no sound. Resetting the toggle makes the next open start on the player tab.
    /// </summary>
    protected override void OnHide()
    {
        m_bPlayerSound = false;
        m_togPlayer.value = true;
        LogicEventDispatcher.Instance.RemoveListener(this);
    }

    /// <summary>
    /// Title updates refresh both panels without animation. Level-ups only update the rank icon and
    /// the milestone popup. Exp changes run the animated refresh.
    /// </summary>
    public override void OnReceiveLogicEvent(EventPackage package)
    {
        if (package.EventType == LogicEventType.TitleData_Update)
        {
            m_PlayerDetailInfo.RefreshUIData(false);
            m_PlayerTitleInfo.RefreshData(false);
        }else if(package.EventType == LogicEventType.GamePlayer_LvUp)
        {
            m_PlayerDetailInfo.ShowLvUp();
        }else if(package.EventType == LogicEventType.GamePlayer_ExpChange)
        {
            m_PlayerDetailInfo.RefreshUIData(true);
        }
    }

    /// <summary>
    /// Both toggles share OnTog, which tells them apart by GameObject name.
    /// </summary>
    private void WidgetInit()
    {
        m_objPlayerDisplay = GetChild("Wgt_PlayerDis");
        m_PlayerDisplay = new PlayerDisplay(m_objPlayerDisplay);
        m_objPlayerDetailInfo = GetChild("Wgt_PlayerInfo");
        m_PlayerDetailInfo = new PlayerDetailInfo(m_objPlayerDetailInfo);
        m_objPlayerTitleInfo = GetChild("Wgt_Title");
        m_PlayerTitleInfo = new PlayerTitleInfo(m_objPlayerTitleInfo);
        m_togPlayer = GetChild<UIToggle>("ToggleList/Grid/TogglePlayer");
        EventDelegate.Add(m_togPlayer.onChange, OnTog);
        m_togTitle = GetChild<UIToggle>("ToggleList/Grid/ToggleTitle");
        EventDelegate.Add(m_togTitle.onChange, OnTog);
        m_btnHide = GetChild<UIButton>("Bg/Btn_Hide");
        EventDelegate.Add(m_btnHide.onClick, OnBtnHideClick);
    }

    private void OnBtnHideClick()
    {
        GUIManager.Instance.HideView<RoleInfoView>();
    }

    /// <summary>
    /// When false, the click sound is skipped for one TogglePlayer activation, after which OnTog
    /// sets it back. Starts true, but OnShow and OnHide clear it.
    /// </summary>
    bool m_bPlayerSound = true;
    private void OnTog()
    {
        // onChange also fires for the toggle being turned off, so only the newly active one is
        // handled.
        if (!UIToggle.current.value) return;
        switch (UIToggle.current.name)
        {
            case "TogglePlayer":
                {
                    if(m_bPlayerSound)
                    {
                        AudioManager.Instance.Play2DSound("Sound_130026");
                    }
                    m_bPlayerSound = true;
                    m_PlayerDetailInfo.ShowWgt();
                    m_PlayerDetailInfo.RefreshUIData(false);
                    m_PlayerTitleInfo.HideWgt();
                } 			
                break;
            case "ToggleTitle":
                {
                    m_PlayerDetailInfo.HideWgt();
                    m_PlayerTitleInfo.ShowWgt();
                    // The title tab always refreshes with bInit true, so the selection returns to
                    // the worn title whenever the tab is opened.
                    m_PlayerTitleInfo.RefreshData(true);
                }
                break;
        }
    }
}
