/*
 * Shows a PvP reward list that can be switched between three kinds (score-group, win-streak and
 * losing-streak rewards) through two dropdown widgets built from nested helper classes. Picking a
 * kind in KindSelect calls OnSelectKind, which refills GroupSelect's labels, shows the group
 * dropdown only for the score kind and rebuilds the list. Picking a group in GroupSelect calls
 * OnSelectGroup, which stores the group and rebuilds the list. All three kinds draw into one
 * shared pool of SpecAward rows cloned from a template, and each row keeps its own pool of item
 * icons. Toggling either dropdown plays the other's close tween through the parent.
 */
using System.Collections.Generic;
using UnityEngine;

public class PvpAwardView : IView
{
    /// <summary>
    /// Dropdown of the three reward kinds; selecting one calls back into OnSelectKind.
    /// </summary>
    private KindSelect m_KindSelect;
    /// <summary>
    /// Dropdown of score groups; selecting one calls back into OnSelectGroup.
    /// </summary>
    private GroupSelect m_LvSelect;

    private UIScrollView m_svAward;
    private UIGrid m_gridAward;
    private GameObject m_objAwardTemp;

    /// <summary>
    /// Current kind; UpdateAwrad branches on it, so it must be set before any rebuild. As an enum
    /// field it starts at IntegralAward (0).
    /// </summary>
    private SelectKind m_nSelectKind;
    /// <summary>
    /// Group passed to RankToGroup for score rewards. Starts at 1, the lowest group button index,
    /// and only matters while the kind is IntegralAward.
    /// </summary>
    private int m_nSelectGroup=1;

    /// <summary>
    /// Root of the group dropdown, kept so OnSelectKind can show it for score rewards and hide it
    /// for streak rewards.
    /// </summary>
    private GameObject objLv;
    /// <summary>
    /// Row pool shared by all three kinds: it grows to the longest list shown so far, and surplus
    /// rows are hidden rather than removed.
    /// </summary>
    private List<SpecAward> m_AwardList = new List<SpecAward>();

    private enum SelectKind
    {
        IntegralAward=0,        //积分达到组
        WinStreakAward=1,       //连胜
        EndStreakAward=2        //连败
    }

    protected override void Init()
    {
        base.Init();
        m_Layer      = UILayer.Layer2;
        m_IsStack    = false;

        WidgetInit();
    }

    protected override void OnShow()
    {
        base.OnShow();
        // Kind 0 must be chosen first. This sets m_nSelectKind to IntegralAward and fills the
        // group labels, so the group change on the next line rebuilds the score list for the
        // player's own group. The score list is therefore built twice per show, the first time
        // with the previously stored group.
        m_KindSelect.ChangeTargetQuality(0);
        m_LvSelect.ChangeTargetKind(GamePlayer.Instance.PvpGroup);
    }

    public override EscapeState OnEscape()
    {
        // Esc goes through the same path as the close button and reports the view as hidden.
        OnBtnHideClick();
        return EscapeState.Hide;
    }

    protected override void OnHide()
    {
        base.OnHide();
    }

    private void WidgetInit()
    {
        GameObject sObj = GetChild("Pnl_QualitySelect/Wgt_SelectKind");
        m_KindSelect = new KindSelect(sObj, this);

        objLv = GetChild("Pnl_QualitySelect/Wgt_SelectLv");
        m_LvSelect = new GroupSelect(objLv, this);

        m_svAward = this.GetChild<UIScrollView>("PrizePanel");
        m_gridAward = this.GetChild<UIGrid>("PrizePanel/RankGrid");
        m_objAwardTemp = GetChild("PrizePanel/RankGrid/template");

        UIButton btnClose = this.GetChild<UIButton>("btnClose");
        EventDelegate.Add(btnClose.onClick, OnBtnHideClick);
    }


    private void OnSelectKind(int kind)
    {

        // Group labels are read from the RankingListDesc table on every kind change, in the order
        // its dictionary enumerates values; GroupSelect.Init maps entry n-1 to button n.
        List<RankingListDesc> listGroup = new List<RankingListDesc>(DataManager.Instance.RankingListDescContainer.m_DataList.Values);
        m_nSelectKind = (SelectKind)kind;

        //切换排行榜类型，0为积分匹配组，1为连续获胜奖励，2为连续失败奖励
        if (m_nSelectKind == SelectKind.IntegralAward)
        {
            m_LvSelect.Init(listGroup);
            // The group dropdown only applies to score rewards; the streak kinds hide it but still
            // get its labels refilled.
            objLv.SetActive(true);
        }
        else if (m_nSelectKind == SelectKind.WinStreakAward)
        {
            m_LvSelect.Init(listGroup);
            objLv.SetActive(false);
        }
        else if(m_nSelectKind == SelectKind.EndStreakAward)
        {
            m_LvSelect.Init(listGroup);
            objLv.SetActive(false);
        }

        // Uses the stored m_nSelectGroup, so switching back to score rewards shows the group
        // chosen last.
        UpdateAwrad();
    }

    private void OnSelectGroup(int group)
    {
        // Stored before the rebuild because UpdateIntegralAward reads the field. The list is
        // rebuilt for whatever kind is current, and for a streak kind the group has no effect.
        m_nSelectGroup = group;
        UpdateAwrad();
    }

    /// <summary>
    /// Called by GroupSelect when its own select button is clicked, so both panels are not left
    /// open together.
    /// </summary>
    void HideKindSelect()
    {
        m_KindSelect.TweenReverse();
    }

    /// <summary>
    /// Counterpart of HideKindSelect, called from KindSelect's select button.
    /// </summary>
    void HideGroupSelect()
    {
        m_LvSelect.TweenReverse();
    }

    /// <summary>
    /// A kind value outside the three enum members leaves the list unchanged.
    /// </summary>
    private void UpdateAwrad()
    {
        //切换排行榜类型，0为积分匹配组，1为连续获胜奖励，2为连续失败奖励
        if (m_nSelectKind == SelectKind.IntegralAward)
        {
            UpdateIntegralAward();
        }
        else if (m_nSelectKind == SelectKind.WinStreakAward)
        {
            UpdateWinStreakAward();
        }
        else if (m_nSelectKind == SelectKind.EndStreakAward)
        {
            UpdateEndStreakAward();
        }
    }

    private void UpdateIntegralAward()
    {
        // Example: with 8 pooled rows and 5 entries returned, rows 0-4 are refreshed and rows 5-7
        // hidden; with 10 entries, two new rows are cloned from the template.
        List<VieDailyDesc> DataList = DataManager.Instance.VieDailyDescContainer.RankToGroup(m_nSelectGroup);
        for (int i = 0;i<DataList.Count;i++)
        {
            // The pool grows by one row exactly when index i is past its end, so row indices
            // always line up with DataList.
            if(m_AwardList.Count <= i)
            {
                GameObject obj = CloneTemplate(m_objAwardTemp);
                SpecAward specAward = new SpecAward(obj);
                m_AwardList.Add(specAward);
            }
            m_AwardList[i].UpdateIntegralAwrad(DataList[i]);
        }
        // Rows left over from a longer list are hidden, not destroyed, so a later switch can reuse
        // them.
        for (int i = DataList.Count;i< m_AwardList.Count;i++)
        {
            m_AwardList[i].HideItem();
        }
        // Reposition lays out the rows again after their visibility changed; ResetPosition then
        // resets the scroll view for the new content.
        m_gridAward.Reposition();
        m_svAward.ResetPosition();
    }

    void UpdateWinStreakAward()
    {
        // Argument 0 selects the win-streak entries, and UpdateEndStreakAward passes 1 to the same
        // lookup. Pooling works as in UpdateIntegralAward.
        List<VieWinningStreakDesc> DataList = DataManager.Instance.VieWinningStreakContainer.GetAwardByWinningTime(0);
        for (int i = 0; i < DataList.Count; i++)
        {
            if (m_AwardList.Count <= i)
            {
                GameObject obj = CloneTemplate(m_objAwardTemp);
                SpecAward specAward = new SpecAward(obj);
                m_AwardList.Add(specAward);
            }
            m_AwardList[i].UpdateWinStreakAwrad(DataList[i]);
        }
        for (int i = DataList.Count; i < m_AwardList.Count; i++)
        {
            m_AwardList[i].HideItem();
        }
        m_gridAward.Reposition();
        m_svAward.ResetPosition();
    }

    void UpdateEndStreakAward()
    {
        // Same pooling as the win-streak list, with 1 passed to the lookup for losing-streak
        // entries.
        List<VieWinningStreakDesc> DataList = DataManager.Instance.VieWinningStreakContainer.GetAwardByWinningTime(1);

        for (int i = 0; i < DataList.Count; i++)
        {
            if (m_AwardList.Count <= i)
            {
                GameObject obj = CloneTemplate(m_objAwardTemp);
                SpecAward specAward = new SpecAward(obj);
                m_AwardList.Add(specAward);
            }
            m_AwardList[i].UpdateEndStreakAwrad(DataList[i]);
        }
        for (int i = DataList.Count; i < m_AwardList.Count; i++)
        {
            m_AwardList[i].HideItem();
        }
        m_gridAward.Reposition();
        m_svAward.ResetPosition();
    }

    private void OnBtnHideClick()
    {
        Hide();
    }

    /// <summary>
    /// One pooled reward row: a rank sprite and label, a streak count label, a description and its
    /// own pool of item icons.
    /// </summary>
    private class SpecAward
    {
        private GameObject m_objItem;
        private UILabel m_lblKillNum;
        private UISprite m_sprRank;
        private UILabel m_lblRank;
        private UILabel m_lblDesc;

        private UIGrid m_gridAward;
        private GameObject m_objAwardTemp;
        private List<ItemIcon> m_itemAward = new List<ItemIcon>();

        public SpecAward(GameObject obj)
        {
            m_objItem = obj;
            m_lblKillNum = UIHelper.GetChild<UILabel>(m_objItem, "Lbl_KillNum");
            m_sprRank = UIHelper.GetChild<UISprite>(m_objItem, "rankSp");
            m_lblRank = UIHelper.GetChild<UILabel>(m_objItem, "rankLabel");
            m_lblDesc = UIHelper.GetChild<UILabel>(m_objItem, "Lbl_Desc");

            m_gridAward = UIHelper.GetChild<UIGrid>(m_objItem, "prizeGrid");
            m_objAwardTemp = UIHelper.GetChild(m_objItem, "prizeGrid/template");


        }

        public void UpdateIntegralAwrad(VieDailyDesc data)
        {
            m_objItem.SetActive(true);
            m_lblDesc.gameObject.SetActive(true);
            // Entries with m_value1 of 3 or less show rank widgets through UIHelper and hide the
            // description; larger values hide the sprite and keep the description. Example:
            // m_value1 = 2 shows the rank widgets, and m_value1 = 5 shows the description text.
            if (data.m_value1 <= 3)
            {
                UIHelper.UpdateRankSprAndLbl(m_sprRank, m_lblRank, data.m_value1);
                m_lblDesc.gameObject.SetActive(false);
            }
            else
                m_sprRank.gameObject.SetActive(false);

            
            m_lblKillNum.gameObject.SetActive(false);
            // The text is set even when the label was just hidden.
            m_lblDesc.text = DataManager.Instance.VieDailyDescContainer.GetDesc(data.m_id);

            UpdateAward(data.m_award);
        }

        public void UpdateWinStreakAwrad(VieWinningStreakDesc data)
        {
            m_objItem.SetActive(true);
            // The count from m_value is shown, and the rank widgets and description are hidden,
            // because a pooled row may have held a score entry before.
            m_lblKillNum.gameObject.SetActive(true);
            m_lblKillNum.text = data.m_value.ToString();

            m_sprRank.gameObject.SetActive(false);
            m_lblRank.gameObject.SetActive(false);
            m_lblDesc.gameObject.SetActive(false);


            UpdateAward(data.m_award);
        }

        public void UpdateEndStreakAwrad(VieWinningStreakDesc data)
        {
            // Same layout as the win-streak row; only the list it came from differs.
            m_objItem.SetActive(true);
            m_lblKillNum.gameObject.SetActive(true);
            m_lblKillNum.text = data.m_value.ToString();
            m_sprRank.gameObject.SetActive(false);
            m_lblRank.gameObject.SetActive(false);
            m_lblDesc.gameObject.SetActive(false);

            UpdateAward(data.m_award);
        }


        /// <summary>
        /// award must not be null, since its Length is read; an empty array hides every icon in the
        /// row.
        /// </summary>
        public void UpdateAward(string[] award)
        {
            // Icons are pooled per row in the same way rows are pooled in the view; each entry is
            // refreshed before it is shown.
            for(int i = 0;i<award.Length;i++)
            {
                if(m_itemAward.Count <= i)
                {
                    GameObject obj = UIHelper.CloneTemplate(m_objAwardTemp);
                    ItemIcon item = new ItemIcon(obj);
                    m_itemAward.Add(item);
                }

                m_itemAward[i].RefreshIcon(award[i]);
                m_itemAward[i].Show();
            }

            for (int i = award.Length; i < m_itemAward.Count; i++)
            {
                m_itemAward[i].Hide();
            }

            // Lays out only this row's icon grid; the outer list grid is repositioned by the view
            // afterwards.
            m_gridAward.Reposition();
        }

        public void HideItem()
        {
            m_objItem.SetActive(false);
        }

    }


    /// <summary>
    /// Kind dropdown: a select button that toggles a tweened panel of three buttons named 0, 1 and
    /// 2, whose names are parsed back into the kind index.
    /// </summary>
    private class KindSelect
    {
        private GameObject m_objWgt;
        private PvpAwardView m_parent;

        public UIButton m_btnSelect;
        private UILabel m_lblSelectName;//"ChiBiIntegral", "ChiBiWinStreak", "ChiBiEndStreak"

        /// <summary>
        /// Scale, alpha and position tweens on the same Select object, always played together in
        /// one direction.
        /// </summary>
        private TweenScale m_tcBg;
        private TweenAlpha m_taBg;
        private TweenPosition m_tpBg;

        /// <summary>
        /// True between TweenPlay and TweenReverse; it decides whether the select button opens or
        /// closes the panel.
        /// </summary>
        private bool m_bShow = false;

        /// <summary>
        /// One entry per SelectKind value; index i matches child Select/Grid/i.
        /// </summary>
        private UIButton[] m_btnQuality = new UIButton[3];
        private GameObject[] m_objSelectMask = new GameObject[3];

        public KindSelect(GameObject obj, PvpAwardView parent)
        {
            m_objWgt = obj;
            m_parent = parent;

            WidgetInit();
        }

        private void WidgetInit()
        {
            m_btnSelect = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_Select");
            EventDelegate.Add(m_btnSelect.onClick, OnBtnSelectClick);
            m_lblSelectName = UIHelper.GetChild<UILabel>(m_objWgt, "Btn_Select/Lbl_Select");

            m_tcBg = UIHelper.GetChild<TweenScale>(m_objWgt, "Select");
            m_taBg = UIHelper.GetChild<TweenAlpha>(m_objWgt, "Select");
            m_tpBg = UIHelper.GetChild<TweenPosition>(m_objWgt, "Select");

            UILabel[] lblKind = new UILabel[3];

            for (int i = 0; i < m_btnQuality.Length; i++)
            {
                // Each button's name must be its index, because OnBtnKindSelect recovers the kind
                // with int.Parse on the name.
                m_btnQuality[i] = UIHelper.GetChild<UIButton>(m_objWgt, "Select/Grid/" + i.ToString());
                EventDelegate.Add(m_btnQuality[i].onClick, OnBtnKindSelect);
                m_objSelectMask[i] = UIHelper.GetChild(m_objWgt, "Select/Grid/" + i.ToString() + "/SlectMask");
                lblKind[i] = UIHelper.GetChild<UILabel>(m_btnQuality[i].gameObject, "Label");
            }

            // The button labels use the same text keys as ChangeBtnName.
            lblKind[0].text = UIHelper.GetReplaceText("ChiBiIntegral");
            lblKind[1].text = UIHelper.GetReplaceText("ChiBiWinStreak");
            lblKind[2].text = UIHelper.GetReplaceText("ChiBiEndStreak");
        }


        void OnBtnSelectClick()
        {
            if (!m_bShow)
            {
                TweenPlay();
            }
            else
            {
                TweenReverse();
            }

            // Plays the group panel's close tween on every click, whether this panel opened or
            // closed.
            m_parent.HideGroupSelect();
        }


        void TweenPlay()
        {
            m_tcBg.PlayForward();
            m_tpBg.PlayForward();
            m_taBg.PlayForward();
            m_bShow = true;
        }

        public void TweenReverse()
        {
            m_tcBg.PlayReverse();
            m_tpBg.PlayReverse();
            m_taBg.PlayReverse();
            m_bShow = false;
        }

        void OnBtnKindSelect()
        {
            // UIButton.current is the button firing the click; a name that is not an integer makes
            // int.Parse throw FormatException.
            int kind = int.Parse(UIButton.current.name);
            ChangeTargetQuality(kind);
        }

        public void HideWgtAfterAddMaterial()
        {
            // Reverses only when the panel is open, so a selection made while it is closed does
            // not replay the closing animation.
            if (m_bShow)
            {
                TweenReverse();
                m_bShow = false;
            }
        }

        public void ChangeTargetQuality(int kind)
        {
            // The parent list is refreshed first, then the panel closes, the masks update and the
            // select label changes.
            m_parent.OnSelectKind(kind);
            HideWgtAfterAddMaterial();
            for (int i = 0; i < m_objSelectMask.Length; i++)
            {
                // Only the mask at the chosen index is active; for example, kind 1 shows mask 1
                // and hides masks 0 and 2.
                m_objSelectMask[i].SetActive(i == kind);
            }
            ChangeBtnName(kind);
        }

        public void Init(int kind)
        {
            m_parent.OnSelectKind(kind);
            for (int i = 0; i < m_objSelectMask.Length; i++)
            {
                m_objSelectMask[i].SetActive(i == kind);
            }
            HideWgtAfterAddMaterial();
            ChangeBtnName(kind);
        }

        void ChangeBtnName(int index)
        {
            //切换排行榜类型，0为积分匹配组，1为连续获胜奖励，2为连续失败奖励
            if (index == 0)
            {
                // Any index outside 0-2 leaves the label as it was.
                m_lblSelectName.text = DataManager.Instance.LanguageContainer.GetText("ChiBiIntegral");
            }
            else if (index == 1)
            {
                m_lblSelectName.text = DataManager.Instance.LanguageContainer.GetText("ChiBiWinStreak");
            }
            else if (index == 2)
            {
                m_lblSelectName.text = DataManager.Instance.LanguageContainer.GetText("ChiBiEndStreak");
            }
        }
    }


    /// <summary>
    /// Group dropdown with six buttons named 1 to 6 under Select/Grid.
    /// </summary>
    private class GroupSelect
    {
        private GameObject m_objWgt;
        private PvpAwardView m_parent;

        private UIButton m_btnSelect;
        private UILabel m_lblSelectName;

        private TweenScale m_tcBg;
        private TweenAlpha m_taBg;
        private TweenPosition m_tpBg;

        private bool m_bShow = false;

        /// <summary>
        /// Size 7 so that group numbers 1-6 index directly; slot 0 stays null and every loop starts
        /// at 1.
        /// </summary>
        private UIButton[] m_btnLv = new UIButton[7];
        private UILabel[] m_lblLv = new UILabel[7];
        private GameObject[] m_objSelectMask = new GameObject[7];

        private Dictionary<int, RankingListDesc> m_strLvList = new Dictionary<int, RankingListDesc>();

        public GroupSelect(GameObject obj, PvpAwardView parent)
        {
            m_objWgt = obj;
            m_parent = parent;

            WidgetInit();
        }

        private void WidgetInit()
        {
            m_btnSelect = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_Select");
            EventDelegate.Add(m_btnSelect.onClick, OnBtnSelectClick);
            m_lblSelectName = UIHelper.GetChild<UILabel>(m_objWgt, "Btn_Select/Lbl_Select");

            m_tcBg = UIHelper.GetChild<TweenScale>(m_objWgt, "Select");
            m_taBg = UIHelper.GetChild<TweenAlpha>(m_objWgt, "Select");
            m_tpBg = UIHelper.GetChild<TweenPosition>(m_objWgt, "Select");

            for (int i = 1; i < m_btnLv.Length; i++)
            {
                m_btnLv[i] = UIHelper.GetChild<UIButton>(m_objWgt, "Select/Grid/" + i.ToString());
                EventDelegate.Add(m_btnLv[i].onClick, OnBtnKindSelect);
                m_lblLv[i] = UIHelper.GetChild<UILabel>(m_btnLv[i].gameObject, "Label");
                m_objSelectMask[i] = UIHelper.GetChild(m_btnLv[i].gameObject, "SlectMask");
            }
        }

        public void Init(List<RankingListDesc> groupList)
        {
            m_strLvList.Clear();

            for (int i = 1; i < m_btnLv.Length; i++)
            {
                // Button n gets the name of entry n-1. For example, a list of 4 groups labels
                // buttons 1-4 and blanks 5 and 6; entries beyond the sixth are ignored.
                if (groupList.Count >= i)
                {
                    m_lblLv[i].text = groupList[i-1].m_groupName;
                }
                else
                    m_lblLv[i].text = string.Empty;
            }
        }


        void OnBtnSelectClick()
        {
            if (!m_bShow)
            {
                TweenPlay();
            }
            else
            {
                TweenReverse();
            }

            // Mirrors KindSelect.OnBtnSelectClick by playing the kind panel's close tween.
            m_parent.HideKindSelect();
        }


        void TweenPlay()
        {
            m_tcBg.PlayForward();
            m_tpBg.PlayForward();
            m_taBg.PlayForward();
            m_bShow = true;
        }

        public void TweenReverse()
        {
            m_tcBg.PlayReverse();
            m_tpBg.PlayReverse();
            m_taBg.PlayReverse();
            m_bShow = false;
        }

        public void HideWgtAfterAddMaterial()
        {
            if (m_bShow)
            {
                TweenReverse();
                m_bShow = false;
            }


        }

        void OnBtnKindSelect()
        {
            // The button's name is its group number; a non-numeric name makes int.Parse throw.
            int id = int.Parse(UIButton.current.name);
            ChangeTargetKind(id);
        }

        public void ChangeTargetKind(int kind)
        {
            // Called from a group button or from PvpAwardView.OnShow with the player's PvP group.
            // A group outside 1-6 activates no mask, and the select label always comes from
            // GetGroupDesc.
            m_parent.OnSelectGroup(kind);
            HideWgtAfterAddMaterial();
            for (int i = 1; i < m_objSelectMask.Length; i++)
            {
                m_objSelectMask[i].SetActive(i == kind);
            }
            m_lblSelectName.text = DataManager.Instance.VieDailyDescContainer.GetGroupDesc(kind);

        }
    }

}
