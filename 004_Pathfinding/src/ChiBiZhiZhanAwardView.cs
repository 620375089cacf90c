/*
 * Displays special reward lists chosen through two drop-down selectors, a category selector and a
 * level selector. Picking a category in KindSelect calls OnSelectKind, which loads that category's
 * level names into LvSelect and selects its first entry. LvSelect then calls OnSelectLv with a
 * 1-based level, and UpdateAwrad rebuilds the reward rows for the current category and level. Rows
 * are SpecAward objects cloned from a template once and reused, with surplus rows hidden. Opening
 * one selector collapses the other through the parent's HideKindSelect and HideLvSelect.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
///  赤壁特殊奖励界面
/// </summary>
public class ChiBiZhiZhanAwardView : IView
{
    #region 成员变量
    //选择列表
    private KindSelect m_KindSelect;   //品质框选择
    /// <summary>
    /// Nested selector objects hold a reference back to this view so they can call its private
    /// OnSelectKind, OnSelectLv and Hide* members, which C# allows for nested classes.
    /// </summary>
    private LvSelect m_LvSelect;   //等级选择界面

    //奖励列表
    private UIScrollView m_svAward;                                    //特殊奖励容器
    private UIGrid m_gridAward;
    private GameObject m_objAwardTemp;

    /// <summary>
    /// Pool of reward rows that only grows: rows are cloned when a list is longer than any list
    /// shown before, and rows past the current data count are hidden rather than destroyed.
    /// </summary>
    private List<SpecAward> m_AwardList = new List<SpecAward>();

    /// <summary>
    /// Current reward category; it holds IntegralAward (value 0) until OnSelectKind first runs.
    /// </summary>
    private SelectKind m_nSelectKind;
    /// <summary>
    /// 1-based group key used to index each container's GroupDataDic; LvSelect passes its 0-based
    /// button index plus one.
    /// </summary>
    private int m_nSelectLv = 1;
    #endregion

    public ChiBiZhiZhanAwardView()
    {

    }

    protected override void Init()
    {
        // base.Init runs first, then the layer and stack flags are set before the child widgets
        // are looked up.
        base.Init();
        m_Layer = UILayer.Layer2;
        m_IsStack = false;

        WidgetInit();
    }

    protected override void OnShow()
    {
        base.OnShow();
        // Selecting category 0 loads its level list and selects level index 0, which already
        // rebuilds the rows. The next line selects index 0 again, and LvSelect ignores that call
        // when the level list is empty.
        m_KindSelect.ChangeTargetQuality(0);
        m_LvSelect.ChangeTargetKind(0);
    }

    protected override void OnHide()
    {
        base.OnHide();
    }

    private void WidgetInit()
    {
        // Each selector resolves its own buttons, labels and tweens under the widget root passed
        // to it.
        GameObject objKindSelect = GetChild("Pnl_QualitySelect/Wgt_SelectKind");
        m_KindSelect = new KindSelect(objKindSelect, this);
        GameObject objLvSelect = GetChild("Pnl_QualitySelect/Wgt_SelectLv");
        m_LvSelect = new LvSelect(objLvSelect, this);

        m_svAward = GetChild<UIScrollView>("PrizePanel");
        m_gridAward = GetChild<UIGrid>("PrizePanel/RankGrid");
        // Template row that CloneTemplate copies each time the pool needs another SpecAward.
        m_objAwardTemp = GetChild("PrizePanel/RankGrid/template");


        UIButton btn = GetChild<UIButton>("btnClose");
        // The close button's handler only calls Hide.
        EventDelegate.Add(btn.onClick, OnBtnHideClick);
    }

    /// <summary>
    /// The int comes from a button name or a literal and is cast directly to SelectKind. Each of
    /// the three values loads a different container's level list into LvSelect. For example, kind 1
    /// loads the win-streak level names, and the ChangeTargetKind(0) call below then shows
    /// win-streak group 1.
    /// </summary>
    private void OnSelectKind(int kind)
    {
        m_nSelectKind = (SelectKind)kind;
        if (m_nSelectKind == SelectKind.IntegralAward)
        {
            m_LvSelect.Init(DataManager.Instance.ChiBiBattleIntegralDescContainer.m_LvDescList);
        }
        else if (m_nSelectKind == SelectKind.WinStreakAward)
        {
            m_LvSelect.Init(DataManager.Instance.ChiBiBattleWinStreakDescContainer.m_LvDescList);
        }
        else if (m_nSelectKind == SelectKind.EndStreakAward)
        {
            m_LvSelect.Init(DataManager.Instance.EndWinStreakDescContainer.m_LvDescList);
        }
        // Always reselects the first level so the rows match the newly loaded category. Without
        // this, the rows would still show the previous category.
        m_LvSelect.ChangeTargetKind(0);
    }

    private void OnSelectLv(int lv)
    {
        // Stored before the rebuild because every Update*Award method reads m_nSelectLv as its
        // dictionary key.
        m_nSelectLv = lv;
        UpdateAwrad();
    }

    /// <summary>
    /// Called by LvSelect when its button is clicked, so only one drop list is open at a time.
    /// </summary>
    private void HideKindSelect()
    {
        m_KindSelect.TweenReverse();
    }

    /// <summary>
    /// Called by KindSelect for the same reason, collapsing the level list when the category list
    /// is toggled.
    /// </summary>
    private void HideLvSelect()
    {
        m_LvSelect.TweenReverse();
    }

    /// <summary>
    /// Dispatches on the stored category; a value outside the three enum members leaves the rows
    /// unchanged.
    /// </summary>
    private void UpdateAwrad()
    {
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
        // Looks up the reward entries for the selected group. For example, m_nSelectLv 2 reads the
        // entries of group 2.
        List<ChiBiBattleIntegralDesc> dataList = DataManager.Instance.ChiBiBattleIntegralDescContainer.GroupDataDic[m_nSelectLv];
        for (int i = 0; i < dataList.Count; i++)
        {
            // Pooling pattern shared by the three Update*Award methods. With 5 pooled rows and 3
            // entries, rows 0–2 are refreshed and rows 3–4 are hidden. With 7 entries, rows 5 and
            // 6 are cloned and added first.
            if (m_AwardList.Count <= i)
            {
                GameObject obj = CloneTemplate(m_objAwardTemp);
                SpecAward award = new SpecAward(obj);
                m_AwardList.Add(award);
            }
            m_AwardList[i].UpdateIntegralAwrad(dataList[i]);
        }
        // Starts at the data count so only rows left over from a longer earlier list are hidden.
        for (int i = dataList.Count; i < m_AwardList.Count; i++)
        {
            m_AwardList[i].HideItem();
        }
        // The grid is laid out first so that the scroll view's ResetPosition works on the new
        // content bounds.
        m_gridAward.Reposition();
        m_svAward.ResetPosition();
    }

    private void UpdateWinStreakAward()
    {
        // Same pooling as UpdateIntegralAward, but reads the win-streak container and fills each
        // row through UpdateWinStreakAwrad.
        List<ChiBiBattleWinStreakDesc> dataList = DataManager.Instance.ChiBiBattleWinStreakDescContainer.GroupDataDic[m_nSelectLv];
        for (int i = 0; i < dataList.Count; i++)
        {
            if (m_AwardList.Count <= i)
            {
                GameObject obj = CloneTemplate(m_objAwardTemp);
                SpecAward award = new SpecAward(obj);
                m_AwardList.Add(award);
            }
            m_AwardList[i].UpdateWinStreakAwrad(dataList[i]);
        }
        for (int i = dataList.Count; i < m_AwardList.Count; i++)
        {
            m_AwardList[i].HideItem();
        }
        m_gridAward.Reposition();
        m_svAward.ResetPosition();
    }

    private void UpdateEndStreakAward()
    {
        // Same pooling again, using the end-streak container and UpdateEndStreakAwrad.
        List<EndWinStreakDesc> dataList = DataManager.Instance.EndWinStreakDescContainer.GroupDataDic[m_nSelectLv];
        for (int i = 0; i < dataList.Count; i++)
        {
            if (m_AwardList.Count <= i)
            {
                GameObject obj = CloneTemplate(m_objAwardTemp);
                SpecAward award = new SpecAward(obj);
                m_AwardList.Add(award);
            }
            m_AwardList[i].UpdateEndStreakAwrad(dataList[i]);
        }

        // Hides rows beyond the end-streak entry count.
        for (int i = dataList.Count; i < m_AwardList.Count; i++)
        {
            m_AwardList[i].HideItem();
        }
        // Re-lays out the grid before resetting the scroll view, as in the other two builders.
        m_gridAward.Reposition();
        m_svAward.ResetPosition();
    }

    private void OnBtnHideClick()
    {
        Hide();
    }
    /// <summary>
    /// One reward row. It caches the widgets of a cloned row object and offers one fill method per
    /// category. Each fill method shows the row, switches between the rank widgets and the count
    /// label, sets the description, and refreshes the item icons.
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

        /// <summary>
        /// Per-row pool of item icons, grown and hidden the same way as the outer row pool.
        /// </summary>
        private List<ItemIcon> m_itemAward = new List<ItemIcon>();
        public SpecAward(GameObject obj)
        {
            m_objItem = obj;
            m_lblKillNum = UIHelper.GetChild<UILabel>(m_objItem, "Lbl_KillNum");
            m_sprRank = UIHelper.GetChild<UISprite>(m_objItem, "rankSp");
            m_lblRank = UIHelper.GetChild<UILabel>(m_objItem, "rankLabel");
            m_lblDesc = UIHelper.GetChild<UILabel>(m_objItem, "Lbl_Desc");
            m_gridAward = UIHelper.GetChild<UIGrid>(m_objItem, "prizeGrid");
            // Template icon inside the row's own prize grid, cloned through UIHelper.CloneTemplate
            // when a row needs more icons.
            m_objAwardTemp = UIHelper.GetChild(m_objItem, "prizeGrid/template");
        }

        public void UpdateIntegralAwrad(ChiBiBattleIntegralDesc data)
        {
            // The row is reactivated because a shorter earlier list may have hidden it.
            m_objItem.SetActive(true);
            // Integral rows show a rank through the helper and hide the count label.
            UIHelper.UpdateRankSprAndLbl(m_sprRank, m_lblRank, data.m_rank);
            m_lblKillNum.gameObject.SetActive(false);

            m_lblDesc.text = DataManager.Instance.ChiBiBattleIntegralDescContainer.GetDesc(data.m_id);
            UpdateAward(data.m_award);
        }

        public void UpdateWinStreakAwrad(ChiBiBattleWinStreakDesc data)
        {
            m_objItem.SetActive(true);
            // Streak rows show the streak count in the count label and hide both rank widgets.
            m_lblKillNum.gameObject.SetActive(true);
            m_lblKillNum.text = data.m_winStreak.ToString();
            m_sprRank.gameObject.SetActive(false);
            m_lblRank.gameObject.SetActive(false);

            // The description text is fetched by the entry's id from the same container the entry
            // came from.
            m_lblDesc.text = DataManager.Instance.ChiBiBattleWinStreakDescContainer.GetDesc(data.m_id);
            UpdateAward(data.m_award);
        }

        public void UpdateEndStreakAwrad(EndWinStreakDesc data)
        {
            m_objItem.SetActive(true);
            // The end-streak variant mirrors UpdateWinStreakAwrad but shows m_endWinStreak.
            m_lblKillNum.gameObject.SetActive(true);
            m_lblKillNum.text = data.m_endWinStreak.ToString();
            m_sprRank.gameObject.SetActive(false);
            m_lblRank.gameObject.SetActive(false);

            m_lblDesc.text = DataManager.Instance.EndWinStreakDescContainer.GetDesc(data.m_id);
            UpdateAward(data.m_award);
        }

        /// <summary>
        /// Fills icons from the award strings. For example, with 2 strings and 4 pooled icons,
        /// icons 0 and 1 are refreshed and shown, and icons 2 and 3 are hidden. A null array throws
        /// at award.Length.
        /// </summary>
        public void UpdateAward(string [] award)
        {
            for (int i = 0; i < award.Length; i++ )
            {
                if (m_itemAward.Count <= i)
                {
                    GameObject obj = UIHelper.CloneTemplate(m_objAwardTemp);
                    ItemIcon ico = new ItemIcon(obj);
                    m_itemAward.Add(ico);
                }
                m_itemAward[i].RefreshIcon(award[i]);
                // Show is called each time because an earlier, shorter award list may have hidden
                // this icon.
                m_itemAward[i].Show();
            }
            for (int i = award.Length; i < m_itemAward.Count; i++ )
            {
                m_itemAward[i].Hide();
            }
            // The inner grid is repositioned after any icon visibility changes.
            m_gridAward.Reposition();
        }

        /// <summary>
        /// Only deactivates the row object; its cached widgets and icons are kept for reuse.
        /// </summary>
        public void HideItem()
        {
            m_objItem.SetActive(false);
        }
    }
    /// <summary>
    /// The numeric values 0, 1 and 2 match the button names under Select/Grid and the mask array
    /// indices used by KindSelect.
    /// </summary>
    private enum SelectKind
    {
        IntegralAward,
        WinStreakAward,
        EndStreakAward,
    }

    /// <summary>
    /// 品阶选择类
    /// </summary>
    private class KindSelect
    {
        private GameObject m_objWgt;
        private ChiBiZhiZhanAwardView m_parent;
        private UIButton m_btnSelect;
        private UILabel m_lblSelectName;
        /// <summary>
        /// Fixed at 3 slots, one per SelectKind value; the loops below run to (int)EndStreakAward +
        /// 1 = 3.
        /// </summary>
        private UIButton[] m_btnQuality = new UIButton[3];
        private GameObject[] m_objSelectMask = new GameObject[3];
        private TweenScale m_tcBg;
        private TweenAlpha m_taBg;
        private TweenPosition m_tpBg;
        /// <summary>
        /// True while the drop list is expanded. TweenPlay sets it and TweenReverse clears it.
        /// </summary>
        private bool m_bShow = false;
        public KindSelect(GameObject obj, ChiBiZhiZhanAwardView parent)
        {
            m_objWgt = obj;
            m_parent = parent;
            WidgetInit();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void WidgetInit()
        {
            m_btnSelect = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_Select");
            EventDelegate.Add(m_btnSelect.onClick, OnBtnSelectClick);

            m_lblSelectName = UIHelper.GetChild<UILabel>(m_objWgt, "Btn_Select/Lbl_Select");
            // Scale, position and alpha tweens all sit on the same Select node and are always
            // played together in one direction.
            m_tcBg = UIHelper.GetChild<TweenScale>(m_objWgt, "Select");
            m_taBg = UIHelper.GetChild<TweenAlpha>(m_objWgt, "Select");
            m_tpBg = UIHelper.GetChild<TweenPosition>(m_objWgt, "Select");
            UILabel[] lblQuality = new UILabel[3];
            for (int i = 0; i < (int)(ChiBiZhiZhanAwardView.SelectKind.EndStreakAward) + 1; i++)
            {
                // Button names must be the digits "0", "1" and "2" because OnBtnKindSelect parses
                // the clicked button's name as the category.
                m_btnQuality[i] = UIHelper.GetChild<UIButton>(m_objWgt, "Select/Grid/" + i.ToString());
                EventDelegate.Add(m_btnQuality[i].onClick, OnBtnKindSelect);
                m_objSelectMask[i] = UIHelper.GetChild(m_objWgt, "Select/Grid/" + i.ToString() + "/SlectMask");

                //获取label文字说明
                lblQuality[i] = UIHelper.GetChild<UILabel>(m_btnQuality[i].gameObject, "Label");
            }

            // The three button captions are assigned by index in SelectKind order.
            lblQuality[0].text = UIHelper.GetReplaceText("ChiBiIntegral");
            lblQuality[1].text = UIHelper.GetReplaceText("ChiBiWinStreak");
            lblQuality[2].text = UIHelper.GetReplaceText("ChiBiEndStreak");
        }

        /// <summary>
        /// ..选择按钮
        /// </summary>
        private void OnBtnSelectClick()
        {
            // Toggles the drop list open or closed.
            if (!m_bShow)
            {
                TweenPlay();
            }
            else
            {
                TweenReverse();
            }

            // The level selector is collapsed on every click, whichever way this list toggled.
            m_parent.HideLvSelect();
        }

        /// <summary>
        /// 打开动画
        /// </summary>
        private void TweenPlay()
        {
            m_tcBg.PlayForward();
            m_tpBg.PlayForward();
            m_taBg.PlayForward();

            m_bShow = true;
        }

        /// <summary>
        /// 关闭动画
        /// </summary>
        public void TweenReverse()
        {
            m_tcBg.PlayReverse();
            m_tpBg.PlayReverse();
            m_taBg.PlayReverse();

            m_bShow = false;
        }


        private void OnBtnKindSelect()
        {           
            // UIButton.current is the button whose onClick is firing. A name that is not an
            // integer makes int.Parse throw FormatException.
            int kind = int.Parse(UIButton.current.name);
            ChangeTargetQuality(kind);            
        }

        /// <summary>
        /// Collapses the list only when it is open, so calling it on a closed list replays no
        /// tween.
        /// </summary>
        public void HideWgtAfterAddMaterial()
        {
            //收回滑动菜单
            if (m_bShow)
            {
                TweenReverse();
                m_bShow = false;
            }
        }

        public void ChangeTargetQuality(int kind)
        {
            // The parent is updated first so the level list and reward rows are rebuilt before
            // this selector closes and updates its own visuals.
            m_parent.OnSelectKind(kind);

            HideWgtAfterAddMaterial();

            for (int i = 0; i < (int)(ChiBiZhiZhanAwardView.SelectKind.EndStreakAward) + 1; i++)
            {
                // Exactly one mask is shown, the one matching kind; a kind outside 0–2 clears all
                // three.
                m_objSelectMask[i].SetActive(i == kind);
            }

            ChangeBtnName(kind);
        }

        public void Init(int kind)
        {
            // Same steps as ChangeTargetQuality, except the masks are set before the list
            // collapses.
            m_parent.OnSelectKind(kind);
            for (int i = 0; i < (int)(ChiBiZhiZhanAwardView.SelectKind.EndStreakAward) + 1; i++)
            {
                m_objSelectMask[i].SetActive(i == kind);
            }

            HideWgtAfterAddMaterial();
            ChangeBtnName(kind);
        }

        /// <summary>
        /// An index outside the three values leaves the caption unchanged.
        /// </summary>
        private void ChangeBtnName(int index)
        {
            if (index == (int)SelectKind.IntegralAward)
            {
                m_lblSelectName.text = DataManager.Instance.LanguageContainer.GetText("ChiBiIntegral");
            }
            else if (index == (int)SelectKind.WinStreakAward)
            {
                m_lblSelectName.text = DataManager.Instance.LanguageContainer.GetText("ChiBiWinStreak");
            }
            else if (index == (int)SelectKind.EndStreakAward)
            {
                m_lblSelectName.text = DataManager.Instance.LanguageContainer.GetText("ChiBiEndStreak");
            }
        }
    }
    /// <summary>
    /// 等级选择类
    /// </summary>
    private class LvSelect
    {
        private GameObject m_objWgt;
        private ChiBiZhiZhanAwardView m_parent;
        private UIButton m_btnSelect;
        private UILabel m_lblSelectName;
        /// <summary>
        /// Six fixed level slots. A longer name list fills only the first six labels, while
        /// m_strLvList still keeps every name.
        /// </summary>
        private UIButton[] m_btnLv = new UIButton[6];
        private UILabel[] m_lblLv = new UILabel[6];
        private GameObject[] m_objSelectMask = new GameObject[6];
        private TweenScale m_tcBg;
        private TweenAlpha m_taBg;
        private TweenPosition m_tpBg;
        private bool m_bShow = false;

        /// <summary>
        /// Copy of the names loaded by Init; its Count sets which button indices ChangeTargetKind
        /// accepts.
        /// </summary>
        private List<string> m_strLvList = new List<string>();
        public LvSelect(GameObject obj, ChiBiZhiZhanAwardView parent)
        {
            m_objWgt = obj;
            m_parent = parent;
            WidgetInit();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void WidgetInit()
        {
            m_btnSelect = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_Select");
            EventDelegate.Add(m_btnSelect.onClick, OnBtnSelectClick);

            m_lblSelectName = UIHelper.GetChild<UILabel>(m_objWgt, "Btn_Select/Lbl_Select");
            m_tcBg = UIHelper.GetChild<TweenScale>(m_objWgt, "Select");
            m_taBg = UIHelper.GetChild<TweenAlpha>(m_objWgt, "Select");
            m_tpBg = UIHelper.GetChild<TweenPosition>(m_objWgt, "Select");
            for (int i = 0; i < 6; ++i)
            {
                m_btnLv[i] = UIHelper.GetChild<UIButton>(m_objWgt, "Select/Grid/" + i.ToString());
                EventDelegate.Add(m_btnLv[i].onClick, OnBtnKindSelect);
                m_lblLv[i] = UIHelper.GetChild<UILabel>(m_btnLv[i].gameObject, "Label");
                // Here the mask is found relative to each button, unlike KindSelect, which uses
                // the full path.
                m_objSelectMask[i] = UIHelper.GetChild(m_btnLv[i].gameObject, "SlectMask");
            }            
        }

        /// <summary>
        /// Replaces the stored names and relabels all six slots without changing the selection. For
        /// example, 4 names fill slots 0–3 and blank slots 4 and 5.
        /// </summary>
        public void Init(List<string> groupList)
        {
            m_strLvList.Clear();
            m_strLvList.AddRange(groupList);

            for (int i = 0; i < 6; i++)
            {
                if (groupList.Count > i )
                {
                    m_lblLv[i].text = groupList[i];
                }
                else
                {
                    m_lblLv[i].text = string.Empty;
                }
            }
        }

        /// <summary>
        /// ..选择按钮
        /// </summary>
        private void OnBtnSelectClick()
        {
            // Toggles this list, then collapses the category list.
            if (!m_bShow)
            {
                TweenPlay();
            }
            else
            {
                TweenReverse();
            }
            m_parent.HideKindSelect();
        }

        /// <summary>
        /// 打开动画
        /// </summary>
        private void TweenPlay()
        {
            m_tcBg.PlayForward();
            m_tpBg.PlayForward();
            m_taBg.PlayForward();

            m_bShow = true;
        }

        /// <summary>
        /// 关闭动画
        /// </summary>
        public void TweenReverse()
        {
            m_tcBg.PlayReverse();
            m_tpBg.PlayReverse();
            m_taBg.PlayReverse();

            m_bShow = false;
        }

        public void HideWgtAfterAddMaterial()
        {
            //收回滑动菜单
            if (m_bShow)
            {
                TweenReverse();
                m_bShow = false;
            }
        }

        private void OnBtnKindSelect()
        {
            // Parses the clicked button's name as a 0-based slot index.
            int kind = int.Parse(UIButton.current.name);
            ChangeTargetKind(kind);
        }

        /// <summary>
        /// Maps a slot index to a 1-based level. For example, index 2 calls OnSelectLv(3), which
        /// reads GroupDataDic[3]. Indices outside the loaded list return with no change; with an
        /// empty list, every index is rejected, including 0.
        /// </summary>
        public void ChangeTargetKind(int kind)
        {
            if (kind < 0 || kind >= m_strLvList.Count)
            {
                return;
            }
            // The parent rebuilds rows before this selector collapses and highlights the chosen
            // slot.
            m_parent.OnSelectLv(kind + 1);

            HideWgtAfterAddMaterial();
            for (int i = 0; i < 6; ++i)
            {
                m_objSelectMask[i].SetActive(i == kind);
            }
            // Blank slots beyond the loaded list length are ignored by the check above.
            m_lblSelectName.text = m_strLvList[kind];
        }
    }
}
