using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs the equipment refine panel for the equipment held in m_View.m_curEquip. UpdateData fills
/// the panel: the icon, the refine stars, up to two material slots, the coin cost and the attribute
/// list. It also records which requirements are short. The fodder equipment itself is chosen in the
/// EquipIntenfy_RefineSelect panel, which calls OnSelectEquip after every change so the first
/// slot's label, the button colours and the material flag follow the selection. On confirm, the
/// current equipment's uid and the selected uids are sent together.
/// </summary>
public class WgtEquipRefine
{
    private GameObject m_objWgt;
    private EquipIntensify m_View;

    private UISprite m_sprEquip;
    private UISprite m_sprEquipRank;
    private UISprite m_sprEquipEffect;
    private UILabel m_lblEquipIntenLv;

    private UILabel m_lblCoin;
    private UISprite m_sprCoin;
    private UILabel m_lblCoinTitle;

    /// <summary>
    /// Only two material slots exist, so UpdateData ignores any material entries after the second.
    /// </summary>
    private ItemIcon[] m_kItem = new ItemIcon[2];
    private UILabel[] m_lblItemNum = new UILabel[2];

    /// <summary>
    /// The five star sprites match m_nMaxStar; both UpdateData and the index clamp below assume
    /// these two stay equal.
    /// </summary>
    private UISprite[] m_sprStars = new UISprite[5];
    private UIGrid m_gridStar;

    private UIScrollView m_svAttr;
    private UIGrid m_gridAttr;
    private GameObject m_objAttrTemplate;

    private UIButton m_btnRefine;
    private UIButton m_btnPutIn;
    private GameObject m_objAttrBg;

    private UIButton m_btnRule;

    private int m_nMaxStar = 5;

    /// <summary>
    /// One row of the refine-attribute list, cloned from the template row and kept in m_attrList
    /// for reuse.
    /// </summary>
    private class SpecAttr
    {
        private GameObject m_objItem;

        private UISprite m_sprIcon;
        private UILabel m_lblAttr;

        public SpecAttr(GameObject obj)
        {
            m_objItem = obj;
            m_sprIcon = UIHelper.GetChild<UISprite>(m_objItem, "Sprite");
            m_lblAttr = UIHelper.GetChild<UILabel>(m_objItem, "Lbl_Attr");
        }

        /// <summary>
        /// star is the 1-based position of the row, and bActive picks yellow for unlocked
        /// attributes and grey for locked ones. The icon's anchors are refreshed after the label
        /// text changes.
        /// </summary>
        public void UpdateData(int star, string attr, bool bActive)
        {
            m_objItem.SetActive(true);

            string prefix = UIHelper.GetRefinePrefix(star);
            string specAttr = UIHelper.GetAttrSpecialStr(attr);

            string attrStr = UIHelper.GetReplaceText("RefineAttr", star, prefix, specAttr);
            m_lblAttr.text = attrStr;
            if (bActive)
            {
                m_lblAttr.color = ColorDef.Yellow;
            }
            else
            {
                m_lblAttr.color = ColorDef.Grey;
            }
            m_sprIcon.UpdateAnchors();
        }

        public void HideItem()
        {
            m_objItem.SetActive(false);
        }
    }
    /// <summary>
    /// Grows on demand and is never shrunk; surplus rows are hidden rather than destroyed.
    /// </summary>
    List<SpecAttr> m_attrList = new List<SpecAttr>();

    private int m_curRefineStar = 0;
    /// <summary>
    /// Number of equipment pieces that the type-1 material entry requires. It becomes the selection
    /// limit of the select panel and the target shown in the first slot.
    /// </summary>
    private int m_nNeedEquipNum = 0;

    /// <summary>
    /// Any material is short. OnBtnRefineClick reads this flag, and OnSelectEquip recomputes it
    /// from the current selection.
    /// </summary>
    private bool m_bLackMacterial = false;
    private bool m_bLackCoin = false;
    /// <summary>
    /// Only a type-2 (counted item) material is short. OnSelectEquip restores m_bLackMacterial from
    /// this once enough equipment is selected, so stacked-item shortages survive a full selection.
    /// </summary>
    private bool m_bLackStack = false;

    public WgtEquipRefine(GameObject obj, EquipIntensify parent)
    {
        m_objWgt = obj;
        m_View = parent;

        InitWidget();
    }

    private void InitWidget()
    {
        m_sprEquip = UIHelper.GetChild<UISprite>(m_objWgt, "Btn_Equip/Spr_Equip");
        m_sprEquipRank = UIHelper.GetChild<UISprite>(m_objWgt, "Btn_Equip/Spr_EquipRank");
        m_sprEquipEffect = UIHelper.GetChild<UISprite>(m_objWgt, "Btn_Equip/Spr_EquipEffect");
        m_lblEquipIntenLv = UIHelper.GetChild<UILabel>(m_objWgt, "Btn_Equip/Lbl_IntenLv");
        GameObject objItem = UIHelper.GetChild(m_objWgt, "Item_1");
        m_kItem[0] = new ItemIcon(objItem);
        m_lblItemNum[0] = UIHelper.GetChild<UILabel>(objItem, "lblNum");
        GameObject objItem1 = UIHelper.GetChild(m_objWgt, "Item_2");
        m_kItem[1] = new ItemIcon(objItem1);
        m_lblItemNum[1] = UIHelper.GetChild<UILabel>(objItem1, "lblNum");
        m_gridStar = UIHelper.GetChild<UIGrid>(m_objWgt, "GridStar");
        // The star sprites are children of the grid named "0" to "4".
        for (int i = 0; i < m_sprStars.Length; ++i)
        {
            m_sprStars[i] = UIHelper.GetChild<UISprite>(m_gridStar.gameObject, i.ToString());
        }
        m_svAttr = UIHelper.GetChild<UIScrollView>(m_objWgt, "Scroll View");
        m_gridAttr = UIHelper.GetChild<UIGrid>(m_objWgt, "Scroll View/Details");

        m_objAttrTemplate = UIHelper.GetChild(m_gridAttr.gameObject, "Attr");

        m_lblCoin = UIHelper.GetChild<UILabel>(m_objWgt, "Label_CostTongQian");
        m_sprCoin = UIHelper.GetChild<UISprite>(m_objWgt, "Label_CostTongQian/Sprite");
        m_lblCoinTitle = UIHelper.GetChild<UILabel>(m_objWgt, "Label_CostTongQian/Label");

        m_btnRefine = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_Refine");
        EventDelegate.Add(m_btnRefine.onClick, OnBtnRefineClick);

        // Btn_PutIn
        m_btnPutIn = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_PutIn");
        EventDelegate.Add(m_btnPutIn.onClick, ShowRefineSelect);
        // Container
        m_objAttrBg = UIHelper.GetChild(m_objWgt, "Container");
        UIEventListener.Get(m_objAttrBg).onClick = OnAttrBgClick;
        
        m_btnRule = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_EquipPolishPrompt");
        EventDelegate.Add(m_btnRule.onClick, ShowRuleDesc);
    }

    /// <summary>
    /// The early return for a template with no refine data leaves the previous display and the
    /// flags as they were. Otherwise the selection and all flags are reset before the requirements
    /// are recomputed, so none carry over from another equipment piece.
    /// </summary>
    public void UpdateData()
    {
        int tempId = m_View.m_curEquip.TempId;
        m_curRefineStar = m_View.m_curEquip.RefineStar;
        
        if (!DataManager.Instance.RefineDescContainer.IsExist(tempId))
        {
            return;
        }
        // Clear the selection so uids chosen for a previously shown equipment piece are never sent
        // with this one.
        m_View.m_RefineSelect.m_nSelectEquipList.Clear();

        m_bLackMacterial = false;
        m_bLackCoin = false;
        m_bLackStack = false;

        m_nNeedEquipNum = 0;

        UIHelper.SetEquipIcon(m_sprEquip, m_View.m_curEquip.BaseData.m_resCode);
        m_sprEquipRank.spriteName = UIHelper.GetQualityIcon(m_View.m_curEquip.BaseData.m_color);
        UIHelper.SetItemEffect(m_sprEquipEffect, (byte)m_View.m_curEquip.BaseData.m_color);
        int strenthenLevel = m_View.m_curEquip.IntenLv;
        m_lblEquipIntenLv.text = strenthenLevel > 0 ? string.Format("+{0}", strenthenLevel) : string.Empty;

        // The star name list is indexed up to 4, so it must hold at least five names.
        List<string> starNameList = UIHelper.GetStarNameList(m_curRefineStar);
        for (int i = 0; i < m_sprStars.Length; ++i)
        {
            m_sprStars[i].spriteName = starNameList[i];
        }
        m_gridStar.Reposition();

        // Clamp the table index at the last tier: star 5 reads tier 4, while star 3 reads tier 3.
        // A maxed piece therefore still shows its final tier's materials.
        int index = m_curRefineStar >= m_nMaxStar ? m_nMaxStar - 1 : m_curRefineStar;
        List<string> materialList = DataManager.Instance.RefineDescContainer.GetItemMaterialById(tempId, index);
        for (int i = 0; i < materialList.Count; ++i)
        {
            if (i >= 2)
            {
                break;
            }
            m_kItem[i].RefreshIcon(materialList[i]);

            // Field 1 of an entry is its type. Type 2 entries are counted against the bag. A type
            // 1 entry is an equipment requirement whose owned count is left at 0 here, because
            // OnSelectEquip later rewrites the first slot's label with the selection count. Any
            // other type leaves all values at 0, so its label shows "0/0" in green.
            int type = XmlHelper.GetIntValue(materialList[i], 1);
            int id = 0;
            int requestNum = 0;
            int itemNum = 0;
            if (type == 2)
            {
                id = XmlHelper.GetIntValue(materialList[i], 0);
                requestNum = XmlHelper.GetIntValue(materialList[i], 2);
                itemNum = GamePlayer.Instance.GetItemManager().GetItemCount(id);
            }
            else if (type == 1)
            {
                requestNum = XmlHelper.GetIntValue(materialList[i], 2);
                m_nNeedEquipNum = requestNum;
                itemNum = 0;
            }

            m_lblItemNum[i].gameObject.SetActive(true);
            if (m_curRefineStar < m_nMaxStar)
            {
                m_lblItemNum[i].text = string.Format("{0}/{1}", itemNum, requestNum);
                if (itemNum >= requestNum)
                {
                    m_lblItemNum[i].color = Color.green;
                }
                else
                {
                    m_bLackMacterial = true;
                    // A type-1 shortage always sets m_bLackMacterial when requestNum is above 0,
                    // because itemNum is 0. Only type 2 marks m_bLackStack.
                    m_bLackStack = m_bLackStack || type == 2;
                    m_lblItemNum[i].color = Color.red;
                }
            }
            else
            {
                m_lblItemNum[i].text = string.Format("{0}/-", itemNum, requestNum);
                m_lblItemNum[i].color = Color.green;
            }
        }

        // Slots with no material entry are hidden: one material hides slot 1, and two hide
        // neither.
        for (int i = materialList.Count; i < 2; ++i)
        {
            m_kItem[i].cacheObj.SetActive(false);
        }

        if (m_curRefineStar < m_nMaxStar)
        {
            // In this branch m_curRefineStar is below 5, so no clamp is needed for the coin
            // lookup.
            int costGlod = DataManager.Instance.RefineDescContainer.GetCoinById(tempId, m_curRefineStar);
            m_lblCoin.text = string.Format("{0}/{1}",
                CommonHelper.GetChineseNum(GamePlayer.Instance.Coin.ToString()),
                CommonHelper.GetChineseNum(costGlod.ToString()));
            if (GamePlayer.Instance.Coin >= costGlod)
            {
                m_lblCoin.color = ColorDef.Yellow;
            }
            else
            {
                m_bLackCoin = true;
                m_lblCoin.color = Color.red;
            }
        }
        else
        {
            m_lblCoin.text = string.Format("{0}/-", CommonHelper.GetChineseNum(GamePlayer.Instance.Coin.ToString()));
            m_lblCoin.color = ColorDef.Yellow;
        }
        // Refresh anchoring after the coin label's text and length change.
        m_lblCoinTitle.UpdateAnchors();
        m_sprCoin.UpdateAnchors();

        // The attribute list depends only on the equipment, not on the material checks above.
        UpdateAttr(m_View.m_curEquip);

        // This must come last, because it overwrites m_bLackMacterial and the first slot's label
        // with the selection state.
        OnSelectEquip();
    }

    /// <summary>
    /// Builds one row per refine attribute of the template. Row i is active when i is below
    /// RefineStar: with RefineStar 2, rows 1 and 2 are yellow and rows 3 and up are grey. A null
    /// attribute list hides every existing row.
    /// </summary>
    private void UpdateAttr(Equip curEquip)
    {
        string[] attrList = DataManager.Instance.EquipmentsDescContainer.GetRefineAttr(curEquip.TempId);
        int showCount = 0;
        if (attrList != null)
        {
            for (int i = 0; i < attrList.Length; ++i)
            {
                if (m_attrList.Count <= i)
                {
                    GameObject obj = UIHelper.CloneTemplate(m_objAttrTemplate);
                    SpecAttr item = new SpecAttr(obj);
                    m_attrList.Add(item);
                }
                // Rows are created lazily from the template the first time a list this long is
                // shown.
                bool bActive = i < curEquip.RefineStar;
                m_attrList[i].UpdateData(i + 1, attrList[i], bActive);
                ++showCount;
            }
        }

        for (int i = showCount; i < m_attrList.Count; ++i)
        {
            m_attrList[i].HideItem();
        }

        // Reset the scroll position before repositioning the grid, so a shorter list does not stay
        // scrolled past its end.
        m_svAttr.ResetPosition();
        m_gridAttr.Reposition();
    }

    /// <summary>
    /// Checks run in a fixed order: strengthen level, max star, materials, then coin. Only when all
    /// pass is a confirm dialog built from the same coin and material lookups that UpdateData used.
    /// </summary>
    private void OnBtnRefineClick()
    {
        if (m_View.m_curEquip.IntenLv < CommonDefine.EquipDefine.m_RefineReqLv)
        {
            GUIManager.Instance.ShowPopView("RefinePop1", CommonDefine.EquipDefine.m_RefineReqLv);
            return;
        }
        if (m_curRefineStar < m_nMaxStar)
        {
            if (m_bLackMacterial)
            {
                GUIManager.Instance.ShowPopView("RefinePop2");
            }
            else if (m_bLackCoin)
            {
                GUIManager.Instance.ShowPopView("NotEnoughCoin");
            }
            else
            {
                int costCoin = DataManager.Instance.RefineDescContainer.GetCoinById(m_View.m_curEquip.TempId, m_curRefineStar);
                // Unclamped star index; this branch only runs below the maximum star.
                List<string> costList = DataManager.Instance.RefineDescContainer.GetItemMaterialById(m_View.m_curEquip.TempId, m_curRefineStar);
                string costMaterial = UIHelper.GetNameAndNumListByStrList(costList);
                string costCoinStr = UIHelper.GetReplaceText("RewardCoin", costCoin);
                string replaceStr = UIHelper.GetReplaceText("CostMaterialToRefine", costCoinStr, costMaterial);
                GUIManager.Instance.ShowConfirmView(replaceStr, ConfirmRefine);
            }
        }
        else
        {
            GUIManager.Instance.ShowPopView("ReachMaxLevel");
        }
    }

    /// <summary>
    /// The dialog arguments are ignored. The request carries the current equipment uid and the live
    /// selection list, so any selection made after confirming is included.
    /// </summary>
    private void ConfirmRefine(params object[] args)
    {
        GamePlayer.Instance.GetEquipManager().SendEquipRefine(m_View.m_curEquip.Uid, m_View.m_RefineSelect.m_nSelectEquipList);
    }

    /// <summary>
    /// The level gate matches OnBtnRefineClick. The required equipment count is passed as the
    /// maximum the select panel will accept.
    /// </summary>
    public void ShowRefineSelect()
    {
        if (m_View.m_curEquip.IntenLv < CommonDefine.EquipDefine.m_RefineReqLv)
        {
            GUIManager.Instance.ShowPopView("RefinePop1", CommonDefine.EquipDefine.m_RefineReqLv);
            return;
        }
        m_View.HideAttrWgt();
        m_View.m_RefineSelect.UpdateData(m_View.m_curEquip.TempId, m_View.m_curEquip.Uid, m_nNeedEquipNum);
    }

    public void HideRefineSelect()
    {
        m_View.m_RefineSelect.HideView();
    }

    /// <summary>
    /// Starts by assuming materials are short, and clears the flag only when the selected count
    /// reaches m_nNeedEquipNum. At that point it falls back to m_bLackStack. Example: need 2 with 2
    /// selected and enough stacked items, so the flag is false and both buttons turn white. Black
    /// buttons are only a visual cue; the click handlers repeat their own checks.
    /// </summary>
    public void OnSelectEquip()
    {
        m_bLackMacterial = true;
        if (m_View.m_curEquip.IntenLv < CommonDefine.EquipDefine.m_RefineReqLv)
        {
            // Below the required strengthen level the first slot always shows zero selected in
            // red.
            m_lblItemNum[0].text = string.Format("0/{0}", m_nNeedEquipNum);
            m_lblItemNum[0].color = Color.red;
            UIHelper.SetButtonColor(m_btnPutIn, Color.black);
            UIHelper.SetButtonColor(m_btnRefine, Color.black);
        }
        else if (m_View.m_curEquip.RefineStar < m_nMaxStar)
        {
            // The selection list belongs to the select panel, and every add or remove there calls
            // back here.
            int curSelect = m_View.m_RefineSelect.m_nSelectEquipList.Count;
            if (curSelect < m_nNeedEquipNum)
            {
                m_lblItemNum[0].color = Color.red;
                UIHelper.SetButtonColor(m_btnPutIn, Color.white);
                UIHelper.SetButtonColor(m_btnRefine, Color.black);
            }
            else
            {
                m_bLackMacterial = m_bLackStack;
                m_lblItemNum[0].color = Color.green;
                UIHelper.SetButtonColor(m_btnPutIn, Color.white);
                UIHelper.SetButtonColor(m_btnRefine, Color.white);
            }
            m_lblItemNum[0].text = string.Format("{0}/{1}", curSelect, m_nNeedEquipNum);
        }
        else
        {
            // At the maximum star nothing can be selected or refined, so the first slot shows
            // "-/-".
            UIHelper.SetButtonColor(m_btnPutIn, Color.black);
            UIHelper.SetButtonColor(m_btnRefine, Color.black);
            m_lblItemNum[0].color = Color.green;
            m_lblItemNum[0].text = "-/-";
        }
    }

    /// <summary>
    /// A click on the background container is handed to the parent view.
    /// </summary>
    private void OnAttrBgClick(GameObject obj)
    {
        m_View.OnBtnRestClick();
    }

    /// <summary>
    /// Raises the common rule view with the refine help text, sent through the logic event
    /// dispatcher.
    /// </summary>
    private void ShowRuleDesc()
    {
        LogicEventDispatcher.Instance.SendLogicEventForce<RuleView>(LogicEventType.CommonRuleShow,
            UIHelper.GetReplaceText("EquipRefineHelp"));
    }
}

/// <summary>
/// Side panel for choosing which copies of the same equipment template to consume in a refine. It
/// owns m_nSelectEquipList, which WgtEquipRefine reads when sending the request and clears in its
/// own UpdateData. Every change to the selection is followed by WgtEquipRefine.OnSelectEquip. When
/// no copy qualifies, the panel shows where the equipment can be obtained instead of the selection
/// grid.
/// </summary>
public class EquipIntenfy_RefineSelect
{
    /// <summary>
    /// One selectable equipment row, pooled in m_EquipList and reused across openings.
    /// </summary>
    private class SpecEquip
    {
        public GameObject m_objItem;

        private EquipIntenfy_RefineSelect m_parent = null;

        private UIButton m_btnEquip;
        private UISprite m_sprEquip;
        private UISprite m_sprRank;
        private UISprite m_sprEffect;
        private UILabel m_lblName;
        private UILabel m_lblReqLv;
        private UILabel m_lblIntenLv;
        private UILabel m_lblFightValue;

        private GameObject m_objSelctMask;

        /// <summary>
        /// m_bSelect mirrors the checkmark. m_bIsUsed separates live rows from pooled rows hidden
        /// by the latest UpdateData, and the auto-select checks it.
        /// </summary>
        public long m_nCurUid;
        public bool m_bSelect;
        public bool m_bIsUsed;

        public SpecEquip(GameObject obj, EquipIntenfy_RefineSelect parent)
        {
            m_objItem = obj;
            m_parent = parent;
            m_btnEquip = m_objItem.GetComponent<UIButton>();

            EventDelegate.Add(m_btnEquip.onClick, OnBtnSelect);

            m_sprEquip = UIHelper.GetChild<UISprite>(m_objItem, "Spr_SpecEquip");
            m_sprRank = UIHelper.GetChild<UISprite>(m_objItem, "Spr_Rank");
            m_sprEffect = UIHelper.GetChild<UISprite>(m_objItem, "sprEffect");
            m_lblName = UIHelper.GetChild<UILabel>(m_objItem, "Lbl_EquipName");
            m_lblReqLv = UIHelper.GetChild<UILabel>(m_objItem, "Lbl_EquipLevel");
            m_lblIntenLv = UIHelper.GetChild<UILabel>(m_objItem, "Lbl_EquipIntenLv");
            m_lblFightValue = UIHelper.GetChild<UILabel>(m_objItem, "Lbl_FightValue");

            m_objSelctMask = UIHelper.GetChild(m_objItem, "Checkmark");
        }

        /// <summary>
        /// Rebinds the row to another equipment piece and always starts it unselected. This stays
        /// consistent because the parent clears its selection list before rebinding rows.
        /// </summary>
        public void UpdateData(Equip equip)
        {
            m_bIsUsed = true;
            m_objItem.SetActive(true);
            m_nCurUid = equip.Uid;
            UIHelper.SetEquipIcon(m_sprEquip, equip.BaseData.m_resCode);
            m_sprRank.spriteName = UIHelper.GetQualityIcon(equip.BaseData.m_color);
            UIHelper.SetItemEffect(m_sprEffect, (byte)equip.BaseData.m_color);
            UIHelper.GetEquipPrefixName(m_lblName, equip);
            m_lblReqLv.text = string.Format("{0}{1}", equip.BaseData.m_reqLv, UIHelper.GetReplaceText("Rank"));
            m_lblIntenLv.text = equip.IntenLv > 0 ? string.Format("+{0}", equip.IntenLv) : string.Empty;
            m_lblFightValue.text = string.Format("{0}：{1}", UIHelper.GetReplaceText("FightValue"), equip.FightValue);
            m_bSelect = false;
            m_objSelctMask.SetActive(false);
        }

        public void HideItem()
        {
            m_bIsUsed = false;
            m_objItem.SetActive(false);
        }

        private void OnBtnSelect()
        {
            m_parent.OnChildSelect(this);
        }

        /// <summary>
        /// Keeps the checkmark and m_bSelect in step. The selection list itself is maintained by
        /// the parent.
        /// </summary>
        public void Select(bool bSelect)
        {
            m_objSelctMask.SetActive(bSelect);
            m_bSelect = bSelect;
        }
    }

    private GameObject m_objWgt;
    private EquipIntensify m_parent;

    private GameObject m_objSelect;
    private UIScrollView m_svEquip;
    private UIGrid m_gridEquip;
    private GameObject m_objEquipTemplate;
    private List<SpecEquip> m_EquipList = new List<SpecEquip>();

    /// <summary>
    /// Uids of the chosen fodder equipment, in selection order. Its count is limited by
    /// m_nMaxSelectNum.
    /// </summary>
    public List<long> m_nSelectEquipList = new List<long>();
    private UILabel m_lblSelectNum;
    private UIButton m_btnIntellectualSelect;

    private GameObject m_objGet;
    private GameObject m_objDropTemplate;
    private UIScrollView m_svDrop;
    private UIGrid m_gridDrop;
    private List<SpecLevelItem> m_nDropList = new List<SpecLevelItem>();

    private TweenAlpha m_TweenAlpha;
    private TweenPosition m_TweenPosition;

    private int m_nMaxSelectNum = 0;

    /// <summary>
    /// Guards the tweens so showing or hiding twice does not replay an animation.
    /// </summary>
    private bool m_bIsShow = false;

    public EquipIntenfy_RefineSelect(GameObject obj, EquipIntensify parent)
    {
        m_objWgt = obj;
        m_parent = parent;

        WidgetInit();
    }

    private void WidgetInit()
    {
        m_objSelect = UIHelper.GetChild(m_objWgt, "Select");
        m_svEquip = UIHelper.GetChild<UIScrollView>(m_objWgt, "Select/Scroll View");
        m_gridEquip = UIHelper.GetChild<UIGrid>(m_objWgt, "Select/Scroll View/Grid");
        m_objEquipTemplate = UIHelper.GetChild(m_objWgt, "Select/Scroll View/Grid/SpecEquip");
        m_lblSelectNum = UIHelper.GetChild<UILabel>(m_objWgt, "Select/Lbl_Num");

        m_TweenAlpha = m_objWgt.GetComponent<TweenAlpha>();
        m_TweenPosition = m_objWgt.GetComponent<TweenPosition>();

        m_btnIntellectualSelect = UIHelper.GetChild<UIButton>(m_objWgt, "Select/Btn_EnchaseAll");
        EventDelegate.Add(m_btnIntellectualSelect.onClick, OnBtnIntellectulSelect);

        m_objGet = UIHelper.GetChild(m_objWgt, "Get");
        m_objDropTemplate = UIHelper.GetChild(m_objWgt, "Get/Scroll View/Grid/SpecLevelItem");
        m_svDrop = UIHelper.GetChild<UIScrollView>(m_objWgt, "Get/Scroll View");
        m_gridDrop = UIHelper.GetChild<UIGrid>(m_objWgt, "Get/Scroll View/Grid");
    }

    /// <summary>
    /// Lists every copy of the template except the equipment being refined and any copy with a
    /// higher refine star. Each row is then named so the grid sorts it.
    /// </summary>
    public void UpdateData(int equipId, long equipUid, int maxNum)
    {
        m_nSelectEquipList.Clear();
        m_nMaxSelectNum = maxNum;
        Equip curEquip = GamePlayer.Instance.GetEquipManager().GetEquip(equipUid);
        List<Equip> equipList = GamePlayer.Instance.GetEquipManager().GetEquipsByTempID(equipId);
        int showCount = 0;
        for (int i = 0; i < equipList.Count; ++i)
        {
            if (equipList[i].Uid == equipUid)
            {
                continue;
            }

            if (equipList[i].RefineStar > curEquip.RefineStar)
            {
                continue;
            }

            if (m_EquipList.Count <= showCount)
            {
                GameObject obj = UIHelper.CloneTemplate(m_objEquipTemplate);
                SpecEquip item = new SpecEquip(obj, this);
                m_EquipList.Add(item);
            }
            m_EquipList[showCount].UpdateData(equipList[i]);
            // Names count down as 10000, 09999, 09998 and so on. Alphabetic sorting therefore
            // orders the rows in reverse of insertion. The five-digit padding keeps the string
            // order equal to the numeric order.
            m_EquipList[showCount].m_objItem.name = (10000 - showCount).ToString("00000");
            ++showCount;
        }
        for (int i = showCount; i < m_EquipList.Count; ++i)
        {
            m_EquipList[i].HideItem();
        }
        m_svEquip.ResetPosition();
        m_gridEquip.sorting = UIGrid.Sorting.Alphabetic;
        m_gridEquip.Reposition();
        ShowView();
        // The count label and the refine widget are refreshed so both show zero of maxNum
        // selected.
        UpdateSelectNum();

        m_parent.m_EquipRefine.OnSelectEquip();

        // With no candidates, the selection grid is swapped for the drop-source list.
        if (showCount > 0)
        {
            m_objSelect.SetActive(true);
            m_objGet.SetActive(false);
        }
        else
        {
            m_objSelect.SetActive(false);
            m_objGet.SetActive(true);
            // 展示装备掉落界面
            UpdateDropList(equipId);
        }
    }

    /// <summary>
    /// Fills the drop-source rows from the equipment's obtain data. A -1 entry, added when m_color
    /// is 2 or more, becomes a Fusion row. An id of 0 is skipped, an id below 100001 is a normal
    /// level, and anything larger is an elite level. offset counts only the rows filled, so skipped
    /// ids leave no gaps. For example, [0, 1005, 100020, -1] fills three rows: normal, elite, then
    /// fusion.
    /// </summary>
    private void UpdateDropList(int equipId)
    {
        EquipmentsDesc equipData = DataManager.Instance.EquipmentsDescContainer.GetEquipmentsData(equipId);
        if (equipData == null)
        {
            return;
        }

        List<int> levelList = UIHelper.GetRecentLevel(equipData.m_obtain);
        if (equipData.m_color >= 2)
        {
            levelList.Add(-1);
        }

        int levelCount = levelList.Count;
        int offset = 0;
        for (int i = 0; i < levelCount; ++i)
        {
            int levelId = levelList[i];    
            if (levelId == 0)
            {
                continue;
            }
            
			SpecLevelItem newItem;
			GameObject obj;
            // Rows beyond the current count are hidden after the loop.
            if (m_nDropList.Count <= offset)
            {
                obj = UIHelper.CloneTemplate(m_objDropTemplate);
				obj.SetActive(true);
				newItem = new SpecLevelItem(obj);
				m_nDropList.Add(newItem);
            }
            else 
            {
                // A pooled row hidden earlier is shown again before it is refreshed.
                m_nDropList[offset].Show();
            }

            if (levelId < 0)
            {
                m_nDropList[offset].LevelItemUpdate(DropSourceType.Fusion, 4);
            }
            else if (levelId < 100001)
            {
                m_nDropList[offset].LevelItemUpdate(DropSourceType.NormalLevels, levelId);
            }
            else 
            {
                m_nDropList[offset].LevelItemUpdate(DropSourceType.EliteLevel, levelId);
            }
            ++offset;
        }
        for (int i = offset; i < m_nDropList.Count; ++i)
        {
            m_nDropList[i].Hide();
        }
        m_svDrop.ResetPosition();
        m_gridDrop.Reposition();
    }

    /// <summary>
    /// Activates the panel and plays the enter tweens, once per hidden-to-shown change.
    /// </summary>
    private void ShowView()
    {
        if (!m_bIsShow)
        {
            m_objWgt.SetActive(true);
            m_TweenAlpha.PlayForward();
            m_TweenPosition.PlayForward();
            m_bIsShow = true;
        }
    }

    /// <summary>
    /// Plays the tweens in reverse without deactivating the object. Clearing the selection and
    /// notifying the refine widget makes the first slot drop back to zero selected.
    /// </summary>
    public void HideView()
    {
        if (m_bIsShow)
        {
            m_TweenAlpha.PlayReverse();
            m_TweenPosition.PlayReverse();
            m_bIsShow = false;
            m_nSelectEquipList.Clear();
            m_parent.m_EquipRefine.OnSelectEquip();
        }
    }

    /// <summary>
    /// Walks the pool backwards, selecting live, unselected rows until the limit is reached.
    /// Already selected rows are skipped, so this never toggles one off. Each pick goes through
    /// OnChildSelect, so the count label and the refine widget update after every addition.
    /// </summary>
    private void OnBtnIntellectulSelect()
    {
        for (int i = m_EquipList.Count - 1; i >= 0; --i)
        {
            if (m_nSelectEquipList.Count >= m_nMaxSelectNum)
            {
                break;
            }
            if (m_EquipList[i].m_bIsUsed
                && !m_nSelectEquipList.Contains(m_EquipList[i].m_nCurUid))
            {
                OnChildSelect(m_EquipList[i]);
            }
        }
    }

    private void UpdateSelectNum()
    {
        m_lblSelectNum.text = string.Format("({0}/{1})", m_nSelectEquipList.Count, m_nMaxSelectNum);
    }

    /// <summary>
    /// Toggles a row's selection. Adding past m_nMaxSelectNum shows a popup and changes nothing. A
    /// deselect whose uid is not in the list is ignored. On either change the count label is
    /// refreshed and the refine widget is notified.
    /// </summary>
    private void OnChildSelect(SpecEquip equip)
    {
        if (!(equip.m_bSelect))
        {
            if (m_nSelectEquipList.Count >= m_nMaxSelectNum)
            {
                GUIManager.Instance.ShowPopView("SelectItemReachMaxNum");
                return;
            }
            m_nSelectEquipList.Add(equip.m_nCurUid);
            equip.Select(true);
        }
        else
        {
            if (!m_nSelectEquipList.Contains(equip.m_nCurUid))
            {
                return;
            }
            m_nSelectEquipList.Remove(equip.m_nCurUid);
            equip.Select(false);
        }

        UpdateSelectNum();

        m_parent.m_EquipRefine.OnSelectEquip();
    }
}
