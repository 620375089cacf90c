/*
 * Runs a hero inheritance screen: the player picks an inheriting hero (left slot) and a hero to be
 * inherited (right slot), sees a preview of the resulting rank and level, and sends the request
 * once enough inheritance material is owned. The view gets its first hero through a show event,
 * and the nested selection list filters the player's heroes by rank and quality according to
 * whichever slot asked for a change. Every change of either slot ends in GetMaterilNum, which
 * recomputes the material cost and recolours the label and the Inherit button. After the request
 * is sent, a pending flag makes the next hero-list update show the result popup and clear both
 * slots.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Screen object; Init builds the widgets once, then OnShow and OnHide register and drop the two
/// logic events each time the view opens and closes.
/// </summary>
public class HeroInheritView : IView
{
    private SpecHeroItem m_kLeftHero;
    private SpecHeroItem m_kRightHero;

    //选择英雄
    private InheritHeroSelect m_InheritHeroSelect;
    //英雄传承id
    private int m_nInheritRuneID = 70052;
    //英雄传承item
    private ItemIcon m_kInheritRune;
    private UILabel m_lblInheritRuneNum;

    //UIBtn
    private UIButton m_btnExit;
    private UIButton m_btnInherit;
    private UIButton m_btnHelp;

    private GameObject m_objHelpPanel;
    private UILabel m_LblHelp;

    /// <summary>
    /// Hero shown in the left slot, whose rank and level are previewed as moving to the right
    /// slot's hero.
    /// </summary>
    private Hero m_nInheritHero;
    /// <summary>
    /// Hero shown in the right slot; together with m_nInheritHero it must be non-null before the
    /// cost is computed or a request is sent.
    /// </summary>
    private Hero m_nBeInheritedHero;
    /// <summary>
    /// Rank and level of the right-slot hero, copied when it is picked so the result popup can show
    /// before and after values.
    /// </summary>
    private int m_nBeInheritHeroRank = 0;
    private int m_nBeInheritHeroLevel = 0; 
    /// <summary>
    /// Material count needed and owned, cached by UpdateInheritRune and checked again in
    /// OnBtnInheritClick.
    /// </summary>
    private int m_nCurNeedNum = 0;
    private int m_nCurOwnerNum = 0;
    /// <summary>
    /// Set only when a request is sent, so a hero-list update that arrives without one does not
    /// open the result popup.
    /// </summary>
    private bool m_bInheritPending = false;


    public HeroInheritView()
    {
    }

    protected override void Init()
    {
        m_IsAudio = true;
        m_IsStack = true;
        m_Layer = UILayer.Default;
        // Widget lookups run once here because the nested items keep the references they find.
        WidgetInit();
    }

    private void WidgetInit()
    {
        GameObject infoLeft = GetChild("Info/Left");
        // The third argument makes the left item's change buttons open the list for the inheriting
        // hero and the right item's for the hero to be inherited.
        m_kLeftHero = new SpecHeroItem(infoLeft, this, true);

        GameObject infoRight = GetChild("Info/Right");
        m_kRightHero = new SpecHeroItem(infoRight, this, false);

        GameObject select = GetChild("Select");
        m_InheritHeroSelect = new InheritHeroSelect(select, this);

        GameObject common = GetChild("Info/Common/ItemIcon");
        m_kInheritRune = new ItemIcon(common);
        m_lblInheritRuneNum = UIHelper.GetChild<UILabel>(common, "lblNum");

        m_btnExit = GetChild<UIButton>("Background/btnCloseEx");
        EventDelegate.Add(m_btnExit.onClick, new EventDelegate.Callback(OnBtnExitClick));

        m_btnInherit = GetChild<UIButton>("Info/Common/Btn_Inherit");
        EventDelegate.Add(m_btnInherit.onClick, new EventDelegate.Callback(OnBtnInheritClick));

        m_btnHelp = GetChild<UIButton>("Background/Btn_RuleShow");
        EventDelegate.Add(m_btnHelp.onClick, new EventDelegate.Callback(OnOpenHelpPanel));
        m_objHelpPanel = GetChild("Pnl_RuleDesc");
        // Tapping the panel's Back object closes the help panel; OnEscape closes it the same way.
        UIEventListener.Get(GetChild("Pnl_RuleDesc/Back")).onClick = OnCloseHelpPanel;
        m_LblHelp = GetChild<UILabel>("Pnl_RuleDesc/Sprite/Label");
        m_LblHelp.text = UIHelper.GetReplaceText("HeroInheritHelp");
    }

    public override EscapeState OnEscape()
    {
        // Escape closes the innermost open layer first: the help panel, then the selection list,
        // and only then the whole view.
        if(m_objHelpPanel.activeInHierarchy)
        {
            m_objHelpPanel.gameObject.SetActive(false);
            return EscapeState.Wait;
        }
        else if(m_InheritHeroSelect.IsEnabled())
        {
            m_InheritHeroSelect.HideWgt();
            return EscapeState.Wait;
        }
        else
        {
            OnBtnExitClick();
            return EscapeState.Hide;
        }
    }

    protected override void OnShow()
    {
        // Both listeners are removed in OnHide, so events sent while the view is hidden are not
        // handled.
        AddLogicEventListener(LogicEventType.HeroInheritView_Show);
		AddLogicEventListener(LogicEventType.HeroList_Update);
        InitView();
    }

    protected override void OnHide()
    {
        // Clearing the slots and the pending flag stops a late hero-list update from opening a
        // popup for a hero picked before the view was hidden.
        m_nInheritHero = null;
        m_nBeInheritedHero = null;
        m_bInheritPending = false;
        m_InheritHeroSelect.HideWgt();
        RemoveLogicEventListener(LogicEventType.HeroInheritView_Show);
        RemoveLogicEventListener(LogicEventType.HeroList_Update);
    }

    public override void OnReceiveLogicEvent(EventPackage package)
    {
        if (package.EventType == LogicEventType.HeroInheritView_Show && package.EventObject != null)
        {
            // The event payload's first element is taken as the preselected inheriting hero, and
            // any previous right-slot choice is dropped.
            m_nInheritHero = (Hero)package.EventObject[0];
            m_nBeInheritedHero = null;
            m_kLeftHero.UpdateCurInfo(m_nInheritHero);
            // The preview shows the inheriting hero going back to rank 0 and level 1 after it
            // passes on its progress.
            m_kLeftHero.UpdateNextInfo(m_nInheritHero, 0, 1);
            m_kRightHero.UpdateEmpty();

            // With the right slot empty this sets the cost to 0 and greys out the Inherit button.
            GetMaterilNum();
        }
        else if (package.EventType == LogicEventType.HeroList_Update && m_bInheritPending && m_nBeInheritedHero != null)
        {
            // The flag is cleared first so that further list updates do not show the popup again.
            m_bInheritPending = false;
            // Old rank and level come from the snapshot taken in UpdateBeInheritHero; the new ones
            // are read from the same hero object when the update arrives.
            RichPopManager.Instance.PopHeroInherit(m_nBeInheritedHero , m_nBeInheritHeroRank , m_nBeInheritedHero.Rank , m_nBeInheritHeroLevel , m_nBeInheritedHero.Level);

            m_nInheritHero = null;
            m_nBeInheritedHero = null;
            m_kLeftHero.UpdateEmpty();
            m_kRightHero.UpdateEmpty();

            GetMaterilNum();
        }
    }

    private void InitView()
    {
        // The item string for the rune icon is built from the rune ID and passed to RefreshIcon;
        // the owned and needed counts are shown separately in the label.
        string itemString = string.Format("{0}#2#0" , m_nInheritRuneID);
        m_kInheritRune.RefreshIcon(itemString);
    }

    private void UpdateInheritHero(Hero hero)
    {
        // Changing the left hero also refreshes the right preview, because the right hero's target
        // rank and level are the left hero's current ones.
        m_nInheritHero = hero;
        m_kLeftHero.UpdateCurInfo(m_nInheritHero);
        m_kLeftHero.UpdateNextInfo(m_nInheritHero, 0, 1);
        if (m_nBeInheritedHero != null)
        {
            m_kRightHero.UpdateNextInfo(m_nBeInheritedHero, m_nInheritHero.Rank, m_nInheritHero.Level);
        }

        GetMaterilNum();
    }

    private void UpdateBeInheritHero(Hero hero)
    {
        m_nBeInheritedHero = hero;
        // The snapshot is taken here, before any request, so it keeps the values from before
        // inheritance.
        m_nBeInheritHeroRank = hero.Rank;
        m_nBeInheritHeroLevel = hero.Level;

        m_kRightHero.UpdateCurInfo(m_nBeInheritedHero);
        // The right preview is blanked first and only filled in when a left hero exists to supply
        // the target rank and level.
        m_kRightHero.UpdateEmptyNextInfo();
        if (m_nInheritHero != null)
        {
            m_kLeftHero.UpdateNextInfo(m_nInheritHero, 0, 1);
            m_kRightHero.UpdateNextInfo(m_nBeInheritedHero, m_nInheritHero.Rank, m_nInheritHero.Level);
        }

        GetMaterilNum();
    }

    private void GetMaterilNum()
    {
        int num = 0;
        // The cost is 0 unless both slots are filled.
        if (m_nBeInheritedHero != null && m_nInheritHero != null)
        {
            num = DataManager.Instance.HeroInheritDescContainer.GetNeedMaterialNum(m_nInheritHero.Rank);
            float factor = DataManager.Instance.HeroDesContainer.GetInheritFactor(m_nBeInheritedHero.TempId);
            // The base cost for the inheriting hero's rank is scaled by the right hero's factor
            // and rounded up; for example, 10 × 1.25 = 12.5 gives 13.
            num = Mathf.CeilToInt(num * factor);
        }
        UpdateInheritRune(num);
    }

    private void UpdateInheritRune(int materialNum)
    {
        m_nCurNeedNum = materialNum;
        // The owned count is read again on every refresh, so materials spent on a finished
        // inheritance show up when GetMaterilNum runs after the list update.
        m_nCurOwnerNum = GamePlayer.Instance.GetItemManager().GetItemCount(m_nInheritRuneID);

        m_lblInheritRuneNum.gameObject.SetActive(true);
        m_lblInheritRuneNum.text = string.Format("({0}/{1})", m_nCurOwnerNum, materialNum);
        // Red when owned is below needed; a needed count of 0 always shows green.
        if (m_nCurOwnerNum < m_nCurNeedNum)
        {
            m_lblInheritRuneNum.color = Color.red;
        }
        else
        {
            m_lblInheritRuneNum.color = Color.green;
        }

        // White marks the button as usable only when both heroes are set and the material
        // suffices; OnBtnInheritClick repeats these checks, so the colour does not block clicks by
        // itself.
        if (m_nInheritHero != null && m_nBeInheritedHero != null && m_nCurNeedNum <= m_nCurOwnerNum)
        {
            UIHelper.SetButtonColor(m_btnInherit, Color.white);
        }
        else
        {
            UIHelper.SetButtonColor(m_btnInherit, Color.black);
        }
    }

    private void SetChangeInheritHero()
    {
        // With no right hero the list filters out heroes of rank below 1; otherwise the inheriting
        // hero must have a rank above the right hero's and the same quality.
        int maxRank = 1;
        int quality = 0;

        if (m_nBeInheritedHero != null)
        {
            // This value reaches UpdateInfo as its minRank, for example right rank 3 gives 4, so
            // only heroes of rank 4 or higher are listed.
            maxRank = m_nBeInheritedHero.Rank + 1;
            quality = m_nBeInheritedHero.BaseData.m_quality;
        }
        m_InheritHeroSelect.UpdateInheritHero(maxRank, quality);
    }

    private void SetChangeBeInheritHero()
    {
        // A minRank of 0 reaches UpdateInfo as its maxRank, and a maxRank of 0 turns off the rank
        // cap, so every rank is listed while the left slot is empty.
        int minRank = 0;
        int quality = 0;
        if (m_nInheritHero != null)
        {
            // With a left hero of rank 4, only heroes of rank below 4 and of its quality are
            // offered for the right slot.
            minRank = m_nInheritHero.Rank;
            quality = m_nInheritHero.BaseData.m_quality;
        }
        m_InheritHeroSelect.UpdateBeInheritedHero(minRank, quality);
    }

    private void OnBtnExitClick()
    {
        Hide();
    }

    private void OnBtnInheritClick()
    {
        // Checks run in order: both slots first, then material; the request is sent only when both
        // pass.
        if (m_nInheritHero == null || m_nBeInheritedHero == null)
        {
            GUIManager.Instance.ShowPopView("PleaseSelectTwoHero");
        }
        else if (m_nCurNeedNum > m_nCurOwnerNum)
        {
            GUIManager.Instance.ShowPopView("MaterialNotEnough");
        }
        else
        {
            // The flag is set before sending so the HeroList_Update that follows is recognised as
            // this request's result.
            m_bInheritPending = true;
            NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendInheritHero(m_nInheritHero.Uid, m_nBeInheritedHero.Uid);
        }
    }

    private void OnOpenHelpPanel()
    {
        m_objHelpPanel.gameObject.SetActive(true);
    }

    private void OnCloseHelpPanel(GameObject go)
    {
        m_objHelpPanel.gameObject.SetActive(false);
    }

    /// <summary>
    /// One hero panel: the upper part shows the current hero and the Attr part shows the previewed
    /// rank, level and stars after inheritance.
    /// </summary>
    private class SpecHeroItem
    {
        private GameObject m_objWgt;
        //界面操作按钮
        private UIButton m_btnExchange;
        private UIButton m_btnSelect;

        private UISprite m_sprHero;
        private UILabel m_lblHeroName;
        private UILabel m_lblHeroLevel;
        private UISprite m_sprHeroRank;
        private UISprite m_sprHeroEffect;
        private UIGrid m_gridHeroStar;
        private GameObject m_gridHeroStarBg;

        private UILabel m_lblInheritName;
        private UIGrid m_gridInheritStar;
        private UILabel m_lblInheritRank;
        private UILabel m_lblInheritLevel;

        /// <summary>
        /// Both star arrays hold exactly five sprites, filled from child objects named "0" to "4"
        /// of each grid.
        /// </summary>
        private UISprite[] m_objHeroStars = new UISprite[5];
        private UISprite[] m_objInheritStars = new UISprite[5];

        private HeroInheritView m_parent;
        private bool m_bInheritHero;

        public SpecHeroItem(GameObject obj, HeroInheritView parent, bool bInherit)
        {
            m_objWgt = obj;
            m_parent = parent;
            m_bInheritHero = bInherit;
            WidgetInit();
        }

        private void WidgetInit()
        {
            m_sprHero = UIHelper.GetChild<UISprite>(m_objWgt, "Hero/HeroIcon");
            m_lblHeroName = UIHelper.GetChild<UILabel>(m_objWgt, "Hero/HeroName");
            m_lblHeroLevel = UIHelper.GetChild<UILabel>(m_objWgt, "Hero/HeroLevel");
            m_sprHeroRank = UIHelper.GetChild<UISprite>(m_objWgt, "Hero/HeroRank");
            m_sprHeroEffect = UIHelper.GetChild<UISprite>(m_objWgt, "Hero/HeroEffect");
            m_gridHeroStar = UIHelper.GetChild<UIGrid>(m_objWgt, "Hero/Grid");
            m_gridHeroStarBg = UIHelper.GetChild(m_objWgt, "Hero/GridBg");

            m_lblInheritName = UIHelper.GetChild<UILabel>(m_objWgt, "Attr/Lbl_Name");
            m_gridInheritStar = UIHelper.GetChild<UIGrid>(m_objWgt, "Attr/Lbl_Star/Grid");
            m_lblInheritRank = UIHelper.GetChild<UILabel>(m_objWgt, "Attr/Lbl_Rank/Label");
            m_lblInheritLevel = UIHelper.GetChild<UILabel>(m_objWgt, "Attr/Lbl_Level/Label");
            for (int i = 0; i < 5; i++)
            {
                m_objHeroStars[i] = UIHelper.GetChild<UISprite>(m_gridHeroStar.gameObject, i.ToString());
                m_objInheritStars[i] = UIHelper.GetChild<UISprite>(m_gridInheritStar.gameObject, i.ToString());
            }

            m_btnExchange = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_Exchange");
            EventDelegate.Add(m_btnExchange.onClick, new EventDelegate.Callback(OnBtnExchangeClick));

            m_btnSelect = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_Select");
            // Both buttons call the same handler; UpdateCurInfo shows Exchange and UpdateEmpty
            // shows Select, so only one is visible at a time.
            EventDelegate.Add(m_btnSelect.onClick, new EventDelegate.Callback(OnBtnExchangeClick));
        }

        public void UpdateCurInfo(Hero hero)
        {
            m_lblHeroName.text = UIHelper.GetHeroPrefixName(hero.BaseData.m_name, hero.Rank);
            m_lblHeroName.color = UIHelper.GetQualityColor(hero.BaseData.m_quality);
            m_lblHeroLevel.text = "Lv:" + hero.Level;
            UIHelper.SetHeroHeadSprite(m_sprHero, hero.BaseData.m_resCode);
            m_sprHeroRank.spriteName = UIHelper.GetQualityIcon(hero.Color);
            UIHelper.SetItemEffect(m_sprHeroEffect, hero.Color);

            m_btnExchange.gameObject.SetActive(true);
            m_btnSelect.gameObject.SetActive(false);

            // The loop reads five entries, so the list returned for hero.Star must have at least
            // five names.
            List<string> starNames = UIHelper.GetStarNameList(hero.Star);
            for (int i = 0; i < 5; i++)
            {
                m_objHeroStars[i].gameObject.SetActive(true);
                m_objHeroStars[i].spriteName = starNames[i];
            }
            m_gridHeroStarBg.SetActive(false);
            m_gridHeroStar.Reposition();
        }

        /// <summary>
        /// Fills the preview part for a hero at targetRank and targetLevel without changing the
        /// hero; it also updates the portrait sprite shared with UpdateCurInfo.
        /// </summary>
        public void UpdateNextInfo(Hero hero, int targetRank, int targetLevel)
        {
            m_lblInheritName.text = UIHelper.GetHeroPrefixName(hero.BaseData.m_name, targetRank);
            m_lblInheritName.color = UIHelper.GetQualityColor(hero.BaseData.m_quality);
            m_lblInheritLevel.text = targetLevel.ToString();
            UIHelper.SetHeroHeadSprite(m_sprHero, hero.BaseData.m_resCode);
            // Ranks map to a star count; the preview shows stars 1 to 5 as full stars and counts
            // above 5 with a second sprite.
            int star = UIHelper.GetStarByRank(targetRank);

            // A nonzero sub-rank is shown as "+n", and zero is shown as the plain text "0".
            int curRank = UIHelper.GetCurRankBySumRank(targetRank);
            if (curRank != 0)
            {
                m_lblInheritRank.text = string.Format("+{0}", curRank);
            }
            else
            {
                m_lblInheritRank.text = "0";
            }
            if (star <= 5)
            {
                for (int i = 0; i < 5; i++)
                {
                    m_objInheritStars[i].gameObject.SetActive(i < star);
                    m_objInheritStars[i].spriteName = "iconStar_full";
                }
            }
            else
            {
                // Counts above five reuse the five slots; for example, star 7 shows 2 stars with
                // the second sprite.
                for (int i = 0; i < 5; i++)
                {
                    m_objInheritStars[i].gameObject.SetActive(i < (star - 5));
                    m_objInheritStars[i].spriteName = "icon_xingxing";
                }
            }
            m_gridInheritStar.Reposition();

        }

        public void UpdateEmptyNextInfo()
        {
            m_lblInheritName.text = string.Empty;
            m_lblInheritLevel.text = string.Empty;
            m_lblInheritRank.text = string.Empty;
            for (int i = 0; i < 5; i++)
            {
                m_objInheritStars[i].gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Blanks the whole panel and swaps Exchange for Select, so the player can tap to fill the
        /// slot.
        /// </summary>
        public void UpdateEmpty()
        {
            m_lblHeroName.text = string.Empty;
            m_lblHeroLevel.text = string.Empty;
            UIHelper.SetHeroHeadSprite(m_sprHero, "none");
            m_sprHeroRank.spriteName = UIHelper.GetQualityIcon(0);
            UIHelper.SetItemEffect(m_sprHeroEffect, 0);
            for (int i = 0; i < 5; i++)
            {
                m_objHeroStars[i].gameObject.SetActive(false);
            }
            m_gridHeroStarBg.SetActive(false);

            UpdateEmptyNextInfo();

            m_btnExchange.gameObject.SetActive(false);
            m_btnSelect.gameObject.SetActive(true);
        }

        /// <summary>
        /// The flag set in the constructor decides which slot's filter the parent applies before
        /// opening the selection list.
        /// </summary>
        private void OnBtnExchangeClick()
        {
            if (m_bInheritHero)
            {
                m_parent.SetChangeInheritHero();
            }
            else
            {
                m_parent.SetChangeBeInheritHero();
            }
            AudioManager.Instance.Play2DSound("Sound_130026");
        }
    }

    /// <summary>
    /// Pop-up list of candidate heroes; it reuses its pooled items and boundary objects across
    /// openings and reports the tapped hero back to the parent view.
    /// </summary>
    private class InheritHeroSelect
    {
        private HeroInheritView m_parent;
        private GameObject m_objWgt;
        //操作按钮
        private UIButton m_btnHide;
        //界面物体
        private UIScrollView m_ScrollView;
        private UIGrid m_gridHero;
        private GameObject m_objHeroTemplate;
        private UIGrid m_gridBoundary;
        private GameObject m_objBoundaryTemplate;

        /// <summary>
        /// Remembers which slot opened the list so SelectHero fills the right one; it is set after
        /// UpdateInfo.
        /// </summary>
        private bool m_bSelectInheritHero;
        private List<SpecInHeritHero> m_nHeroList = new List<SpecInHeritHero>();
        private List<GameObject> m_nBoundartList = new List<GameObject>();

        public InheritHeroSelect(GameObject obj, HeroInheritView parent)
        {
            m_objWgt = obj;
            m_parent = parent;
            InitWidget();
        }

        private void InitWidget()
        {
            m_btnHide = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_Hide");
            EventDelegate.Add(m_btnHide.onClick, new EventDelegate.Callback(HideWgt));
            m_ScrollView = UIHelper.GetChild<UIScrollView>(m_objWgt, "Scroll View");
            m_gridHero = UIHelper.GetChild<UIGrid>(m_objWgt, "Scroll View/GridHero");
            m_objHeroTemplate = UIHelper.GetChild(m_objWgt, "Scroll View/GridHero/SpecHero");
            m_gridBoundary = UIHelper.GetChild<UIGrid>(m_objWgt, "Scroll View/GridBoundary");
            m_objBoundaryTemplate = UIHelper.GetChild(m_objWgt, "Scroll View/GridBoundary/Boundary");
        }

        /// <summary>
        /// The argument is used as the lower rank bound in UpdateInfo.
        /// </summary>
        public void UpdateInheritHero(int minRank, int quality)
        {
            UpdateInfo(0, minRank, quality);
            m_bSelectInheritHero = true;
        }

        /// <summary>
        /// The argument is used as the exclusive upper rank bound in UpdateInfo.
        /// </summary>
        public void UpdateBeInheritedHero(int maxRank, int quality)
        {
            UpdateInfo(maxRank, 0, quality);
            m_bSelectInheritHero = false;
        }

        /// <summary>
        /// Walks the player's sorted hero IDs, skips heroes that fail the filters, and fills pooled
        /// items in order; i counts the items shown.
        /// </summary>
        private void UpdateInfo(int maxRank, int minRank, int quality)
        {
            HeroManager manager = GamePlayer.Instance.GetHeroManager();
            int count = manager.SortHeroDic.Count;
            int i = 0;
            int index = 0;
            for (int start = 0; start < count; start++)
            {
                long uid = manager.SortHeroDic[start];
                Hero hero = manager.GetHero(uid);
                if (hero == null) continue;

                // A bound of 0 turns off that rank check, and a quality of 0 turns off the quality
                // check.
                if (maxRank > 0 && hero.Rank >= maxRank) continue;
                if (minRank > 0 && hero.Rank < minRank) continue;
                if (quality != 0 && hero.BaseData.m_quality != quality) continue;
                // Heroes with Awoke above zero are never offered, whatever the rank and quality.
                if (hero.Awoke > 0) continue;

                // New items are cloned only when the pool is too small, and a boundary object is
                // cloned each time the pool size reaches a multiple of four.
                if (m_nHeroList.Count <= i)
                {
                    GameObject item = UIHelper.CloneTemplate(m_objHeroTemplate);
                    SpecInHeritHero newItem = new SpecInHeritHero(item, this);
                    m_nHeroList.Add(newItem);
                    if (m_nHeroList.Count % 4 == 0)
                    {
                        GameObject boundary = UIHelper.CloneTemplate(m_objBoundaryTemplate);
                        m_nBoundartList.Add(boundary);
                    }
                }
               
                m_nHeroList[i].UpdateHeroInfo(hero);
                // A boundary is shown before each new group of four items; with nine heroes, i = 4
                // shows boundary 0, i = 8 shows boundary 1, and index ends at 2.
                if (i % 4 == 0 && i != 0)
                {
                    int id = i / 4 - 1;
                    if (m_nBoundartList.Count >= id)
                    {
                        m_nBoundartList[id].SetActive(true);
                    }
                    index++;
                }
                i++;
            }

            // Pooled items and boundaries beyond this fill are hidden rather than destroyed, so
            // they can be reused next time.
            for (int j = i; j < m_nHeroList.Count; j++)
            {
                m_nHeroList[j].HideItem();
            }
            for (int j = index; j < m_nBoundartList.Count; j++)
            {
                m_nBoundartList[j].SetActive(false);
            }
            // An empty result hides the list and shows a message instead of opening an empty
            // panel.
            if (i > 0)
            {
                m_objWgt.SetActive(true);
                m_gridHero.Reposition();
                m_gridBoundary.Reposition();
                m_ScrollView.ResetPosition();
            }
            else
            {
                m_objWgt.SetActive(false);
                GUIManager.Instance.ShowPopView("NoAvailableInheritHero");
            }
        }

        /// <summary>
        /// Hands the hero to the matching parent method, which refreshes both panels and the cost,
        /// then closes the list.
        /// </summary>
        private void SelectHero(Hero hero)
        {
            if (m_bSelectInheritHero)
            {
                m_parent.UpdateInheritHero(hero);
            }
            else
            {
                m_parent.UpdateBeInheritHero(hero);
            }
            HideWgt();
        }

        public bool IsEnabled()
        {
            return m_objWgt.activeInHierarchy;
        }

        public void HideWgt()
        {
            m_objWgt.SetActive(false);
        }

        /// <summary>
        /// One row of the list; it keeps the hero it shows so a tap can report that hero.
        /// </summary>
        private class SpecInHeritHero
        {
            private GameObject m_objItem;
            private InheritHeroSelect m_parent;
            private UIButton m_btnItem;
            private UISprite m_sprHero;
            private UISprite m_sprRank;
            private UISprite m_sprEffect;
            private UILabel m_lblName;
            private UILabel m_lblLevel;
            private UIGrid m_gridStar;
            Hero m_curHero;
            public Int64 m_curUid;

            private UISprite[] m_sprStarList = new UISprite[5];

            public SpecInHeritHero(GameObject obj, InheritHeroSelect parent)
            {
                m_objItem = obj;
                m_parent = parent;
                m_btnItem = m_objItem.GetComponent<UIButton>();
                EventDelegate.Add(m_btnItem.onClick, new EventDelegate.Callback(OnBtnItemClick));

                m_sprHero = UIHelper.GetChild<UISprite>(m_objItem, "Spr_Icon");
                m_sprRank = UIHelper.GetChild<UISprite>(m_objItem, "Spr_Rank");
                m_sprEffect = UIHelper.GetChild<UISprite>(m_objItem, "Spr_Effect");
                m_gridStar = UIHelper.GetChild<UIGrid>(m_objItem, "Grid_Star");
                for (int i = 0; i < m_sprStarList.Length; i++)
                {
                    m_sprStarList[i] = UIHelper.GetChild<UISprite>(m_objItem, "Grid_Star/Star_" + (i + 1));
                }
                m_lblName = UIHelper.GetChild<UILabel>(m_objItem, "Lbl_Name");
                m_lblLevel = UIHelper.GetChild<UILabel>(m_objItem, "Lbl_Level");
            }

            /// <summary>
            /// Item stars here come from hero.Star directly, unlike the rank-based preview in
            /// SpecHeroItem.
            /// </summary>
            public void UpdateHeroInfo(Hero hero)
            {
                ShowItem();
                m_curHero = hero;
                m_curUid = hero.Uid;
                UIHelper.SetHeroHeadSprite(m_sprHero, hero.BaseData.m_resCode);
                m_sprRank.spriteName = UIHelper.GetQualityIcon(m_curHero.BaseData.m_quality);
                UIHelper.SetItemEffect(m_sprEffect, m_curHero.BaseData.m_quality);
                for (int i = 0; i < m_sprStarList.Length; i++)
                {
                    // Shows the first Star sprites; a value of 5 or more shows all five.
                    m_sprStarList[i].gameObject.SetActive(i < m_curHero.Star);
                }
                m_lblName.text = hero.BaseData.m_name;
                m_lblName.color = UIHelper.GetQualityColor(hero.BaseData.m_quality);
                m_lblLevel.text = string.Format("Lv{0}", hero.Level);
                m_gridStar.repositionNow = true;
            }

            public void ShowItem()
            {
                m_objItem.SetActive(true);
            }

            /// <summary>
            /// Clearing the hero makes taps on a hidden, pooled item do nothing.
            /// </summary>
            public void HideItem()
            {
                m_curHero = null;
                m_curUid = 0;
                m_objItem.SetActive(false);
            }

            private void OnBtnItemClick()
            {
                // The null check guards items left over from a larger earlier list.
                if (m_curHero != null)
                {
                    m_parent.SelectHero(m_curHero);
                    AudioManager.Instance.Play2DSound("Sound_130026");
                }
            }

        }
    }
}
