/*
 * Drives an equipment gem-inlay panel made of three slot widgets, one shared detail panel and the
 * equipment icon, all reading the equipment in m_View.m_curEquip. Clicking a SpecEquipInalyItem
 * puts the shared WgtEquipInlayAttr into one of four states: locked, empty, gem picked, or gem
 * already set. The detail panel's buttons pass its stored 1-based slot number back to
 * OnBtnShowInlay or OnGemUpgrade, which send inlay or removal requests through PlayerNetLogic or
 * open the gem picker. ShowInlayGain and ShowUnInlay record the gem picked for a slot in
 * m_curInlayJewel, and OnBtnShowInlay reads it on confirm. Slot numbers are 1-based in GemList and
 * between methods, while the three arrays are 0-based.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 界面装备镶嵌功能
/// </summary>
public class WgtEquipInlay
{
    private GameObject m_objWgt;
    private EquipIntensify m_View;
    private GameObject m_objAttr;
    private WgtEquipInlayAttr m_InlayAttr;
    /// <summary>
    /// One slot widget per slot, in order, so position i serves slot i+1.
    /// </summary>
    private List<SpecEquipInalyItem> inlayItemDic;
    private UISprite m_sprEquip;
    private UISprite m_sprRank;
    private UISprite m_sprEffect;
    private UIButton m_btnRule;
    /// <summary>
    /// Sized 3 to match the slot loops, which use the literal 3.
    /// </summary>
    private GameObject[] m_objSpecJewel = new GameObject[3];
    private GameObject[] m_objEffect = new GameObject[3];
    /// <summary>
    /// 1-based slot last handled by OnBtnShowInlay; 0 means none yet, and InitData uses that to
    /// decide whether to select slot 1.
    /// </summary>
    private int m_curInlayIndex = 0;

    /// <summary>
    /// 0-based index into m_objEffect of the slot whose effect ShowEffect plays; set to -1 after a
    /// removal request so nothing plays.
    /// </summary>
    public int m_curEffectIndex = 0;

    // 当前散槽的宝石
    private Item[] m_curInlayJewel = new Item[3];

    /// <summary>
    /// All child widgets are looked up right away, so obj must already contain the Attr,
    /// Wgt_JewelInlay_1 to 3 and Equipment children.
    /// </summary>
    public WgtEquipInlay(GameObject obj, EquipIntensify view)
    {
        m_objWgt = obj;
        m_View   = view;

        WidgetInit();
    }

    /// <summary>
    /// Widget初始化
    /// </summary>
    private void WidgetInit()
    {
        // The detail panel is built before the slots because slot clicks route into m_InlayAttr.
        m_objAttr  = UIHelper.GetChild(m_objWgt, "Attr");
        if (null == m_InlayAttr)
        {
            m_InlayAttr = new WgtEquipInlayAttr(m_objAttr, this);
        }
        inlayItemDic = new List<SpecEquipInalyItem>();
        for (int i = 0; i < 3; ++i)
        {
            m_objSpecJewel[i] = UIHelper.GetChild(m_objWgt, "Wgt_JewelInlay_" + (i + 1));
            m_objEffect[i] = UIHelper.GetChild(m_objSpecJewel[i], "effect_zhuangbeixiangqian");
           
            // Each effect is registered for replay and then hidden, so ShowEffect can restart it
            // later.
            NsEffectManager.SetReplayEffect(m_objEffect[i]);
            m_objEffect[i].SetActive(false);
            SpecEquipInalyItem item = new SpecEquipInalyItem(m_objSpecJewel[i], this);
            inlayItemDic.Add(item);
        }

        m_sprEquip = UIHelper.GetChild<UISprite>(m_objWgt, "Equipment/Spr_Equipment");
        m_sprRank   = UIHelper.GetChild<UISprite>(m_objWgt,"Equipment/Spr_Equipment/Spr_EquipmentRank");
        m_sprEffect = UIHelper.GetChild<UISprite>(m_objWgt, "Equipment/Spr_Equipment/sprEffect");
        m_btnRule = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_Help");
        // The help button shows the shared rule view with the EquipInlayHelp text.
        EventDelegate.Add(m_btnRule.onClick, ShowRuleDesc);
    }

    private void ShowRuleDesc()
    {
        LogicEventDispatcher.Instance.SendLogicEventForce<RuleView>(LogicEventType.CommonRuleShow, UIHelper.GetReplaceText("EquipInlayHelp"));
    }
    /// <summary>
    /// 刷新界面数据
    /// </summary>
    public void UpdateData()
    {
        // Requires m_View.m_curEquip to be non-null; slots get numbers 1 to 3, matching GemList
        // keys.
        for (int i = 0; i < 3; ++i)
        {
            inlayItemDic[i].UpdateData(m_View.m_curEquip, i +1);
        }

        UIHelper.SetEquipIcon(m_sprEquip, m_View.m_curEquip.BaseData.m_resCode);
        UIHelper.SetItemEffect(m_sprEffect,m_View.m_curEquip.BaseData.m_color);
        m_sprRank.spriteName = UIHelper.GetQualityIcon(m_View.m_curEquip.BaseData.m_color);
    }

    /// <summary>
    /// 初始化数据
    /// </summary>
    public void InitData(bool bNeedReset)
    {
        // When a slot was already handled and equipment is selected, only that slot's detail is
        // refreshed, so the user's selection stays. Otherwise slot 1 is selected as if clicked,
        // which always requests a view reset whatever bNeedReset says.
        if (m_curInlayIndex > 0 && m_View.m_curEquip != null)
        {
            inlayItemDic[m_curInlayIndex - 1].RefreshData(bNeedReset);
            return;
        }
        // Only i == 0 acts, so the loop amounts to clicking slot 1.
        for (int i = 0; i < 3; ++i)
        {
            if (0 == i)
            {
                inlayItemDic[i].OnBtnItemClick();
            }
        }
    }

    public void ShowEffect()
    {
        // Expects m_curEffectIndex in 0 to 2 when not negative, since it comes from a slot number
        // minus one.
        if (m_curEffectIndex >= 0)
        {
            m_objEffect[m_curEffectIndex].SetActive(true);
            NsEffectManager.RunReplayEffect(m_objEffect[m_curEffectIndex], true);
        }
    }

    public void HideEffect()
    {
        for (int i = 0; i < m_objEffect.Length; ++i)
        {
            m_objEffect[i].SetActive(false);
        }
    }

    /// <summary>
    /// 选择镶嵌
    /// </summary>
    private void OnBtnShowInlay(int index,bool bRemove)
    {
       
        if (index == 1)
        {
            if (GamePlayer.Instance.Lv < DataManager.Instance.FunctionOpenDescContainer.GetOpenLevel(FUNCTION_ID.EquipInlay))
            {
                int level = DataManager.Instance.FunctionOpenDescContainer.GetOpenLevel(FUNCTION_ID.EquipInlay);
                GUIManager.Instance.ShowPopView("DiscoveryLevelNeed", level);
                return;
            }
        }
        else
        {
            // For example, slot 2 with GetEnableInlayLevel(1) returning 10 and IntenLv 8 shows
            // EquipLevelNoEnough and returns before any state changes.
            int reqvLevel = GamePlayer.Instance.GetEquipManager().GetEnableInlayLevel(index -1);
            if (m_View.m_curEquip.IntenLv < reqvLevel)
            {
                GUIManager.Instance.ShowPopView("EquipLevelNoEnough");
                return;
            }
        }
       
        // Slot and effect index are stored before the equipment checks below, so they persist even
        // when the action stops there.
        m_curInlayIndex = index;
        if (!bRemove)
        {
            m_curEffectIndex = index-1;
        }
        else
        {
            m_curEffectIndex = -1;
        }
        if (m_View.m_curEquip == null)
        {
            return;
        }
        // This branch runs only when the equipment is no longer in the equip manager, so
        // m_curEquip is set to null here and the action stops before the GemList access below.
        if (null == GamePlayer.Instance.GetEquipManager().GetEquip(m_View.m_curEquip.Uid))
        {
            m_View.m_curEquip = GamePlayer.Instance.GetEquipManager().GetEquip(m_View.m_curEquip.Uid);
            return;
        }
        // 如果已经有宝石
        if (m_View.m_curEquip.GemList.ContainsKey(m_curInlayIndex))
        {
            int tempId = m_View.m_curEquip.GemList[m_curInlayIndex].m_TempId;
            // Cost depends on the gem's item level; when the gem has no description the cost is 0,
            // so the request is sent whatever the coin.
            if (GamePlayer.Instance.Coin >= GetGemRemoveCost(tempId))
            {
                NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendRemoveEquipGem(m_View.m_curEquip.Uid, 
                                                                        m_View.m_curEquip.OwnerUid, 
                                                                        m_curInlayIndex,
                    tempId);
            }
            else
            {
                GUIManager.Instance.ShowPopView("NoEnoughCoin");
            }
        }
        else if (m_curInlayJewel.Length >= index)
        {
            if (null == m_curInlayJewel[index-1])
            {
                // Nothing picked yet: open the picker for the 0-based slot, then clear all picks
                // and redraw the slots.
                m_View.m_EquipmentInlay.ShowView(index-1, m_View.m_curEquip);
                ResetInlayDisplay();
            }
            // 如果金币不足不允许镶嵌
            else if (GamePlayer.Instance.Coin < GetInlayCost(m_curInlayJewel[index-1].BaseData))
            {
                GUIManager.Instance.ShowPopView("NoEnoughCoin");
            }
            // 如果装备等级大于物品等级
            else if (m_View.m_curEquip.IntenLv >= GamePlayer.Instance.GetItemManager().GetItem(m_curInlayJewel[index-1].Uid).BaseData.m_reqLv)
            {
                NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendEquipInlay(m_View.m_curEquip.Uid,
                                                                m_View.m_curEquip.OwnerUid,
                                                                m_curInlayIndex, m_curInlayJewel[index - 1].Uid);
                
            }
            // 宝石等级大于装备强化等级
            else
            {
                GUIManager.Instance.ShowPopView("EquipLevelNoEnough");
            }
        }
        // Runs after each branch above, including failed coin or level checks, but not after the
        // early returns.
        m_View.OnBtnShowInlayWidget();
    }

    /// <summary>
    /// gemPos is the 1-based slot; the effect index is set before the equip manager performs the
    /// upgrade, so a later ShowEffect plays on that slot.
    /// </summary>
    public void OnGemUpgrade(int gemPos)
    {
        m_curEffectIndex = gemPos - 1;
        GamePlayer.Instance.GetEquipManager().UpgradeEquipGem(m_View.m_curEquip, gemPos);
    }

    /// <summary>
    /// Drops every pending pick, then redraws the slots and equipment icon only when equipment is
    /// selected.
    /// </summary>
    public void ResetInlayDisplay()
    {
        for (int i = 0; i < 3; ++i)
        {
            m_curInlayJewel[i] = null;
        }
        if (m_View.m_curEquip != null)
        {
            UpdateData();
        }
    }
    
    /// <summary>
    /// 显示可镶嵌信息
    /// </summary>
    public void ShowInlayGain(int index, long itemUid)
    {
        Item itme = GamePlayer.Instance.GetItemManager().GetItem(itemUid);
        for (int i = 0; i < 3; ++i)
        {
            if (i == index)
            {
                m_curInlayJewel[i] = itme;
            }
            else
            {
                m_curInlayJewel[i] = null;
            }
        }
        if (itme != null)
        {
            m_InlayAttr.UpdateEnableData(itme.TempId,index +1);
        }
    }

    /// <summary>
    /// 显示不可镶嵌信息
    /// </summary>
    public void ShowUnInlay(int index)
    {
        for (int i = 0; i < 3; ++i)
        {
            if (i == index)
            {
                m_curInlayJewel[i] = null;
            }
        }
        m_InlayAttr.UpdateNotInlayData(index + 1);
    }

    /// <summary>
    /// 获取镶嵌需要消耗的服务币
    /// </summary>
    private int GetInlayCost(ItemDesc Jewel)
    {
        int cost = 0;
        cost = UIHelper.GetGemInlayCost(Jewel.m_itemLv);
        return cost;
    }

    /// <summary>
    /// 获取拆卸需要消耗的服务币
    /// </summary>
    private int GetGemRemoveCost(int JewelID)
    {
        int cost = 0;
        ItemDesc JewelDesc = DataManager.Instance.ItemDescContainer.GetItemData(JewelID);
        if (null == JewelDesc)
        {
            return cost;
        }
        
        cost = UIHelper.GetGemRemoveCost(JewelDesc.m_itemLv);

        return cost;
    }

    /// <summary>
    /// Called before one slot shows its tip, so at most one slot looks selected.
    /// </summary>
    public void HideAllSelctTip()
    {
        for (int i = 0; i < inlayItemDic.Count; ++i)
        {
            inlayItemDic[i].HideSelctTip();
        }
    }

   

    /// <summary>
    /// Detail panel under Attr that shows one slot through either the Enable or the Unable root.
    /// m_curIndex keeps the 1-based slot last shown, and the panel's buttons pass it back to the
    /// outer WgtEquipInlay.
    /// </summary>
    public class WgtEquipInlayAttr
    {
        private GameObject m_objWgt;
        private WgtEquipInlay m_EquipInlay;

        private GameObject m_wgtEnable;

        private UISprite m_sprItem;
        private UISprite m_sprEffect;
        private UISprite m_sprRank;
        private UILabel m_lblName;
        private UILabel m_lblAttr;
        private UILabel m_lblCost;
        private UIButton m_btnInlay;
        private UIButton m_btnRemove;
        private UIButton m_btnConfirm;
        private UIButton m_btnUpgrade;
        private GameObject m_objEnableTip;

        private GameObject m_wgtUnable;
        private UILabel m_lblOpenLevel;
        private UIGrid m_BottomGrid;

        /// <summary>
        /// -1 until one of the Update methods sets a slot; UnableOpData leaves it unchanged.
        /// </summary>
        private int m_curIndex = -1;

        public WgtEquipInlayAttr(GameObject obj,WgtEquipInlay wgt)
        {
            m_objWgt = obj;
            m_EquipInlay = wgt;
            WidgetInit();
        }
        /// <summary>
        /// Widget初始化
        /// </summary>

        private void WidgetInit()
        {
            // Paths are relative to the Attr root and must match the prefab hierarchy.
            m_sprItem = UIHelper.GetChild<UISprite>(m_objWgt, "Enable/Bg_JewelInlay/Spr_JewelIcon");
            m_sprEffect = UIHelper.GetChild<UISprite>(m_objWgt, "Enable/Bg_JewelInlay/Spr_JewelIcon/sprEffect");
            m_sprRank = UIHelper.GetChild<UISprite>(m_objWgt, "Enable/Bg_JewelInlay/Spr_JewelIcon/Spr_Rank");
            m_lblName = UIHelper.GetChild<UILabel>(m_objWgt, "Enable/Lbl_JewelName");
            m_lblAttr = UIHelper.GetChild<UILabel>(m_objWgt, "Enable/Lbl_AddAttribute");
            m_lblCost = UIHelper.GetChild<UILabel>(m_objWgt, "Enable/Lbl_InlayCost");
            m_btnInlay = UIHelper.GetChild<UIButton>(m_objWgt, "Enable/Btn_Inlay");
            EventDelegate.Add(m_btnInlay.onClick, OnBtnInlayClick);
            m_btnRemove = UIHelper.GetChild<UIButton>(m_objWgt, "Enable/Grid/Btn_Remove");
            EventDelegate.Add(m_btnRemove.onClick, OnBtnRemoveClick);
            m_btnUpgrade = UIHelper.GetChild<UIButton>(m_objWgt, "Enable/Grid/Btn_Upgrade");
            EventDelegate.Add(m_btnUpgrade.onClick, OnBtnUpgradeClick);
            m_btnConfirm = UIHelper.GetChild<UIButton>(m_objWgt, "Enable/Btn_Confirm");
            EventDelegate.Add(m_btnConfirm.onClick, OnBtnConfirmClick);
            m_objEnableTip = UIHelper.GetChild(m_objWgt, "Enable/Lbl_NotInlayTip");

            m_wgtUnable = UIHelper.GetChild(m_objWgt, "Unable");
            m_lblOpenLevel = UIHelper.GetChild<UILabel>(m_objWgt, "Unable/Lbl_NotInlayTip");


            m_wgtEnable = UIHelper.GetChild(m_objWgt, "Enable");
            m_wgtUnable = UIHelper.GetChild(m_objWgt, "Unable");
            m_BottomGrid = UIHelper.GetChild<UIGrid>(m_objWgt, "Enable/Grid");
        }


        /// <summary>
        /// 镶嵌界面显示后，原窗口刷新
        /// 情况：可镶嵌
        /// </summary>
        public void UpdateEnableData(int tempId,int index)
        {
            this.m_wgtEnable.SetActive(true);
            this.m_wgtUnable.SetActive(false);
            
            ItemDesc itemInfo = DataManager.Instance.ItemDescContainer.GetItemData(tempId);

            m_curIndex = index;
            m_objEnableTip.gameObject.SetActive(false);
            m_sprItem.gameObject.SetActive(true);
            UIHelper.SetItemIcon(m_sprItem,itemInfo.m_resCode); 
            UIHelper.SetItemEffect(m_sprEffect,itemInfo.m_color);
            m_sprRank.spriteName = UIHelper.GetQualityIcon(itemInfo.m_color);

            m_lblName.gameObject.SetActive(true);
            m_lblName.text = itemInfo.m_name;
            m_lblName.color = UIHelper.GetQualityColor(itemInfo.m_color);

            // m_attrValue holds the attribute type at position 0 and its value at position 1.
            string attrType = XmlHelper.GetStrValue(itemInfo.m_attrValue, 0);
            int attrRefVal  = XmlHelper.GetIntValue(itemInfo.m_attrValue, 1);

            m_lblAttr.text = UIHelper.GetIdentifyAttr(attrType, attrRefVal);
            m_lblAttr.gameObject.SetActive(true);
            // The label reads owned/cost. With coin 1200 and cost 500 it is yellow and Confirm is
            // white; with coin 300 it is red and Confirm is black.
            m_lblCost.text = String.Format("{0}/{1}", CommonHelper.GetChineseNum(GamePlayer.Instance.Coin.ToString()),
                                           m_EquipInlay.GetInlayCost(itemInfo));

            if (GamePlayer.Instance.Coin >= m_EquipInlay.GetInlayCost(itemInfo))
            {
                m_lblCost.color = ColorDef.Yellow;
            }
            else
            {
                m_lblCost.color = Color.red;
            }
            // The coin sprite is found under the cost label, and its anchors are updated after the
            // label text changes.
            UISprite sprCoin = UIHelper.GetChild<UISprite>(m_lblCost.gameObject, "Sprite");
            sprCoin.UpdateAnchors();
            m_lblCost.gameObject.SetActive(true);
            m_btnInlay.gameObject.SetActive(false);
            m_btnUpgrade.gameObject.SetActive(false);
            m_btnRemove.gameObject.SetActive(false);
            m_btnConfirm.gameObject.SetActive(true);
            if (GamePlayer.Instance.Coin < m_EquipInlay.GetInlayCost(itemInfo))
            {
                UIHelper.SetButtonColor(m_btnConfirm, Color.black);
            }
            else
            {
                UIHelper.SetButtonColor(m_btnConfirm, Color.white);
            }
        }


        /// <summary>
        /// 镶嵌界面显示后，原窗口刷新
        /// 情况：当前装备已镶嵌宝石
        /// </summary>
        public void UpdateCurData(int tempId, int index)
        {
            ItemDesc itemInfo = DataManager.Instance.ItemDescContainer.GetItemData(tempId);
            if (null == itemInfo)
            {
                return;
            }

            this.m_wgtEnable.SetActive(true);
            this.m_wgtUnable.SetActive(false);
            m_objEnableTip.gameObject.SetActive(false);
            m_curIndex = index;
            m_sprItem.gameObject.SetActive(true);
            UIHelper.SetItemIcon(m_sprItem, itemInfo.m_resCode);

            UIHelper.SetItemEffect(m_sprEffect,itemInfo.m_color);
            this.m_sprRank.spriteName = UIHelper.GetQualityIcon(itemInfo.m_color);

            m_lblName.gameObject.SetActive(true);
            m_lblName.text = itemInfo.m_name;
            m_lblName.color = UIHelper.GetQualityColor(itemInfo.m_color);
            

            string attrType = XmlHelper.GetStrValue(itemInfo.m_attrValue, 0);
            int attrRefVal = XmlHelper.GetIntValue(itemInfo.m_attrValue, 1);
            m_lblAttr.gameObject.SetActive(true);
            m_lblAttr.text = UIHelper.GetIdentifyAttr(attrType, attrRefVal);

            m_lblCost.gameObject.SetActive(true);
            m_lblCost.text = String.Format("{0}/{1}",CommonHelper.GetChineseNum(GamePlayer.Instance.Coin.ToString()),
                                            m_EquipInlay.GetGemRemoveCost(tempId));

            if (GamePlayer.Instance.Coin >= m_EquipInlay.GetGemRemoveCost(tempId))
            {
                m_lblCost.color = ColorDef.Yellow;
            }
            else
            {
                m_lblCost.color = Color.red;
            }

            m_btnInlay.gameObject.SetActive(false);
            
            // Gems below item level 10 get a white Upgrade button; level 10 and above get a black
            // one.
            if (itemInfo.m_itemLv < 10)
            {
                UIHelper.SetButtonColor(m_btnUpgrade, Color.white);
            }
            else
            {
                UIHelper.SetButtonColor(m_btnUpgrade, Color.black);
            }
            
            m_btnUpgrade.gameObject.SetActive(VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.GemCompoundOpen));
            m_btnRemove.gameObject.SetActive(true);
            m_btnConfirm.gameObject.SetActive(false);
            // The grid holds Remove and Upgrade, and Upgrade may be hidden, so the grid is laid
            // out again.
            m_BottomGrid.Reposition();
        }

        /// <summary>
        /// 镶嵌界面显示后，原窗口刷新
        /// 情况：当前插槽不可镶嵌
        /// </summary>
        public void UpdateNotInlayData(int index)
        {
            this.m_wgtEnable.SetActive(true);
            this.m_wgtUnable.SetActive(false);
            m_curIndex = index;
            m_sprItem.gameObject.SetActive(false);
            m_lblName.gameObject.SetActive(false);
            m_lblAttr.gameObject.SetActive(false);
            m_lblCost.gameObject.SetActive(false);
            m_objEnableTip.SetActive(true);

            m_btnInlay.gameObject.SetActive(true);
            m_btnUpgrade.gameObject.SetActive(false);
            m_btnRemove.gameObject.SetActive(false);
            m_btnConfirm.gameObject.SetActive(false);
        }
        /// <summary>
        /// 显示不可操作插槽提示
        /// </summary>
        public void UnableOpData(bool limitByLevel, int reqvNum)
        {
            this.m_wgtEnable.SetActive(false);
            this.m_wgtUnable.SetActive(true);
            if (limitByLevel)
            {
                m_lblOpenLevel.text = String.Format("{0}{1}", reqvNum, DataManager.Instance.LanguageContainer.GetText("UnlockOnSpecLevel"));
            }
            else
            {
                m_lblOpenLevel.text = UIHelper.GetReplaceText("DiscoveryLevelNeed", reqvNum) ;
            }
        }

        private void HideWgt()
        {
            m_objWgt.SetActive(false);
        }

        /// <summary>
        /// Inlay and Confirm both pass bRemove false; the step that runs depends on whether a gem
        /// is picked for the slot.
        /// </summary>
        private void OnBtnInlayClick()
        {
            m_EquipInlay.OnBtnShowInlay(m_curIndex,false);
        }

        private void OnBtnRemoveClick()
        {
            m_EquipInlay.OnBtnShowInlay(m_curIndex, true);
        }

        private void OnBtnConfirmClick()
        {
            m_EquipInlay.OnBtnShowInlay(m_curIndex, false);
        }

        private void OnBtnUpgradeClick()
        {
            m_EquipInlay.OnGemUpgrade(m_curIndex);
        }
    }

   
    /// <summary>
    /// One slot widget. UpdateData caches the equipment, the 1-based slot and the gem template id,
    /// which is -1 when the slot is empty. RefreshData uses those cached values to drive the shared
    /// detail panel, so UpdateData must have run before a click.
    /// </summary>
    public class SpecEquipInalyItem
    {
        private GameObject m_objWgt;
        private WgtEquipInlay m_EquipInlay;
        private UISprite m_sprJewel;
        private UISprite m_sprRank;
        private UISprite m_sprEffect;
        private UILabel m_lblName;
        private UIButton m_btnItem;
        private GameObject m_objSelectTip;
        /// <summary>
        /// 0 before the first UpdateData, then the gem's template id, or -1 when the slot is empty.
        /// </summary>
        private int m_curId = 0;
        private int m_reqvLevel;
        private Equip m_curEquip;
        private int m_curIndex = -1;

        public SpecEquipInalyItem(GameObject obj, WgtEquipInlay inlay)
        {
            m_objWgt = obj;
            m_EquipInlay = inlay;

            WidgetInit();
        }

        private void WidgetInit()
        {
            m_sprJewel = UIHelper.GetChild<UISprite>(m_objWgt, "Bg_JewelInlay/Spr_JewelIcon");
            m_sprRank = UIHelper.GetChild<UISprite>(m_objWgt, "Bg_JewelInlay/Spr_JewelIcon/Spr_Rank");
            m_sprEffect = UIHelper.GetChild<UISprite>(m_objWgt, "Bg_JewelInlay/Spr_JewelIcon/sprEffect");
            m_lblName = UIHelper.GetChild<UILabel>(m_objWgt, "Lbl_JewelName");
            m_btnItem = UIHelper.GetChild<UIButton>(m_objWgt, "Bg_JewelInlay");
            EventDelegate.Add(m_btnItem.onClick, OnBtnItemClick);
            m_objSelectTip = UIHelper.GetChild(m_objWgt, "Bg_JewelInlay/SecletIcon");

        }

        public void UpdateData(Equip equip,int index)
        {
            m_curIndex = index;
            m_curId = -1;
            m_curEquip = equip;
            // A filled slot shows the gem's icon, quality frame, effect and name in its quality
            // colour.
            if (equip.GemList.ContainsKey(m_curIndex))
            {
                m_curId = equip.GemList[m_curIndex].m_TempId;
                ItemDesc JewelInfo = DataManager.Instance.ItemDescContainer.GetItemData(m_curId);
                m_sprJewel.gameObject.SetActive(true);
                UIHelper.SetItemIcon(m_sprJewel, JewelInfo.m_resCode);
                m_sprRank.spriteName = UIHelper.GetQualityIcon(JewelInfo.m_color);
                UIHelper.SetItemEffect(m_sprEffect, JewelInfo.m_color);
                m_lblName.text = JewelInfo.m_name;
                m_lblName.color = UIHelper.GetQualityColor(JewelInfo.m_color);
            }
            else
            {
                m_sprJewel.gameObject.SetActive(false);

                // 第一个插槽特殊处理
                if (m_curIndex == 1)
                {
                    if (GamePlayer.Instance.Lv <
                        DataManager.Instance.FunctionOpenDescContainer.GetOpenLevel(FUNCTION_ID.EquipInlay))
                    {
                        int level = DataManager.Instance.FunctionOpenDescContainer.GetOpenLevel(FUNCTION_ID.EquipInlay);
                        m_lblName.text = UIHelper.GetReplaceText("DiscoveryLevelNeed", level);
                        m_lblName.color = Color.gray;
                    }
                    else
                    {
                        m_lblName.text = DataManager.Instance.LanguageContainer.GetText("NotInlay");
                        m_lblName.color = ColorDef.Green;
                    }
                    m_lblName.text = DataManager.Instance.LanguageContainer.GetText("NotInlay");
                    m_lblName.color = ColorDef.Green;
                }
                else
                {
                    // Slot n needs intensify level GetEnableInlayLevel(n-1); for example, slot 3
                    // needing 20 with IntenLv 15 shows 20 followed by the UnlockOnSpecLevel text
                    // in gray.
                    int reqvLevel = GamePlayer.Instance.GetEquipManager().GetEnableInlayLevel(index - 1);
                    if (m_curEquip.IntenLv < reqvLevel)
                    {
                        m_lblName.text = reqvLevel + DataManager.Instance.LanguageContainer.GetText("UnlockOnSpecLevel");
                        m_lblName.color = Color.gray;

                    }
                    else
                    {
                        m_lblName.text = DataManager.Instance.LanguageContainer.GetText("NotInlay");
                        m_lblName.color = ColorDef.Green;
                    }
                   
                }
                

            }
        }

        public void HideSelctTip()
        {
            m_objSelectTip.SetActive(false);
        }
        /// <summary>
        /// A click always refreshes with a view reset.
        /// </summary>
        public void OnBtnItemClick()
        {
            RefreshData(true);

        }

        /// <summary>
        /// Chooses the panel state from the cached slot data: empty and locked goes to
        /// UnableOpData, empty and open to UpdateNotInlayData, filled to UpdateCurData. Slot 1 is
        /// gated by player level and other slots by the cached equipment's intensify level.
        /// </summary>
        public void RefreshData(bool bNeedReset)
        {
            if (m_curId == -1)
            {
                
                int reqvLevel = 0;
                if (m_curIndex == 1)
                {
                    reqvLevel = DataManager.Instance.FunctionOpenDescContainer.GetOpenLevel(FUNCTION_ID.EquipInlay);
                    if (GamePlayer.Instance.Lv < DataManager.Instance.FunctionOpenDescContainer.GetOpenLevel(FUNCTION_ID.EquipInlay))
                    {
                        m_EquipInlay.m_InlayAttr.UnableOpData(false, reqvLevel);
                    }
                    else
                    {
                        m_EquipInlay.m_InlayAttr.UpdateNotInlayData(m_curIndex);
                    }

                }
                else
                {
                    
                    reqvLevel = GamePlayer.Instance.GetEquipManager().GetEnableInlayLevel(m_curIndex - 1);
                    if (m_curEquip.IntenLv < reqvLevel)
                    {
                        m_EquipInlay.m_InlayAttr.UnableOpData(true, reqvLevel);
                    }
                    else
                    {
                        m_EquipInlay.m_InlayAttr.UpdateNotInlayData(m_curIndex);
                    }
                }
            }
            else
            {
                m_EquipInlay.m_InlayAttr.UpdateCurData(m_curId,m_curIndex);

            }
            // The parent view reset runs before the tips are cleared and this slot's tip is shown.
            if (bNeedReset)
            {
                m_EquipInlay.m_View.OnBtnRestClick();
            }
            m_EquipInlay.HideAllSelctTip();
            m_objSelectTip.SetActive(true);
            
        }

    }
}
