/*
 * Drives the polish panel for the equip held by the EquipIntensify view. UpdateData picks a polish
 * stone tier, shows the counts of stones, fuTempId items and coin, and builds one AttrItem row per
 * attribute slot from the equip's wash list. Each row shows the old attribute, a pending new one
 * and a lock toggle; changing the toggle recounts the fuTempId items needed. The polish button
 * checks stones, locks and item count, may pass through one or two confirmation popups, and then
 * sends the locked slot positions and the chosen stone to PlayerNetLogic. The confirm button asks
 * to keep the pending attributes. Rows are cloned from a template, reused across refreshes and
 * destroyed by OnHide.
 */
using UnityEngine;
using System.Collections.Generic;

public class WgtEquipPolish {
    /// <summary>
    /// One attribute slot row, cloned from a template object. m_nPos is the slot position sent to
    /// the server, and m_bIsUsed marks a row filled from a wash entry; only used rows count toward
    /// locks and polishing.
    /// </summary>
    public class AttrItem {
        public GameObject m_obj;
        public UIToggle m_tog;
        public UILabel m_old;
        public UILabel m_new;
        private UILabel m_lblOldStar;
        private UILabel m_lblNewStar;
        private GameObject m_objOldEmpty;
        private GameObject m_objNewEmpty;
        public GameObject m_arrow;
        public int m_nPos;
        public int m_nOldStar;
        public int m_nNewStar;
        public bool m_bIsUsed;

        public AttrItem(GameObject obj, EventDelegate.Callback onTog) {
            // The clone is placed under the template's parent with its position and scale reset.
            m_obj = Object.Instantiate(obj) as GameObject;
            m_obj.transform.parent = obj.transform.parent;
            m_obj.transform.localPosition = Vector3.zero;
            m_obj.transform.localScale = Vector3.one;
            m_tog = UIHelper.GetChild<UIToggle>(m_obj, "Btn_Lock");
            m_new = UIHelper.GetChild<UILabel>(m_obj, "LabelNew");
            m_old = UIHelper.GetChild<UILabel>(m_obj, "LabelOld");
            m_lblOldStar = UIHelper.GetChild<UILabel>(m_obj, "LabelOldStar");
            m_lblNewStar = UIHelper.GetChild<UILabel>(m_obj, "LabelNewStar");
            m_objOldEmpty = UIHelper.GetChild(m_obj, "LabelOldEmpty");
            m_objNewEmpty = UIHelper.GetChild(m_obj, "LabelNewEmpty");
            m_arrow = UIHelper.GetChild(m_obj, "Arrow");
            // Each toggle change calls back into the owning panel's OnTogClick to recount the
            // required items.
            EventDelegate.Add(m_tog.onChange, onTog);
        }

        public void Update(int pos, string newAttr, string oldAttr, int newStar, int oldStar) {
            m_nPos = pos;
            m_nOldStar = oldStar;
            m_nNewStar = newStar;

            // The new column is shown only when the new text differs from the localized "Empty"
            // text and the row is not locked. A locked row always shows the empty placeholder and
            // no arrow.
            if (newAttr != DataManager.Instance.LanguageContainer.GetText("Empty") && !m_tog.value) {
                m_arrow.SetActive(true);
                m_new.gameObject.SetActive(true);
                m_objNewEmpty.SetActive(false);
                m_new.text = newAttr;
                m_new.color = UIHelper.GetWashAttrColor(newStar);
                if (newStar != 0) {
                    m_lblNewStar.text = string.Format("({0}{1})", newStar, DataManager.Instance.LanguageContainer.GetText("Star"));
                    m_lblNewStar.color = UIHelper.GetWashAttrColor(newStar);
                } else {
                    m_lblNewStar.text = string.Empty;
                }
            } else {
                m_new.gameObject.SetActive(false);
                m_objNewEmpty.SetActive(true);
                m_arrow.SetActive(false);
                m_lblNewStar.text = string.Empty;
            }

            if (oldStar != 0) {
                m_lblOldStar.text = string.Format("({0}{1})", oldStar, DataManager.Instance.LanguageContainer.GetText("Star"));
                m_lblOldStar.color = UIHelper.GetWashAttrColor(oldStar);
            } else {
                m_lblOldStar.text = string.Empty;
            }

            // Used means a non-empty new-attribute string. This check is against string.Empty,
            // unlike the localized "Empty" comparisons above and below.
            if (newAttr != string.Empty) {
                m_bIsUsed = true;
            } else {
                m_bIsUsed = false;
            }

            m_obj.SetActive(true);
            m_obj.name = pos.ToString();
            if (oldAttr != DataManager.Instance.LanguageContainer.GetText("Empty")) {
                m_old.gameObject.SetActive(true);
                m_objOldEmpty.SetActive(false);
                m_old.text = oldAttr;
                m_old.color = UIHelper.GetWashAttrColor(oldStar);
            } else {
                m_old.gameObject.SetActive(false);
                m_objOldEmpty.SetActive(true);
            }

            // The lock toggle and its collider are available only when the old attribute has a
            // star; with oldStar 0 the row cannot be locked.
            if (oldStar != 0) {
                m_tog.gameObject.SetActive(true);
                m_tog.GetComponent<BoxCollider>().enabled = true;
            } else {
                m_tog.gameObject.SetActive(false);
                m_tog.GetComponent<BoxCollider>().enabled = false;
            }
        }
        public void HideLock() {
            m_tog.gameObject.SetActive(false);
        }

        public void ShowLock() {
            m_tog.gameObject.SetActive(true);
        }

        /// <summary>
        /// Fills a blank slot beyond the wash list: no stars, no old or new text, no lock, and not
        /// used, so GetNeedFuNum and the polish checks ignore it.
        /// </summary>
        public void Update(int pos) {
            m_nPos = pos;
            m_nOldStar = 0;
            m_nNewStar = 0;
            m_obj.SetActive(true);
            m_bIsUsed = false;
            m_obj.name = pos.ToString();
            m_objNewEmpty.SetActive(true);
            m_new.gameObject.SetActive(false);
            m_lblOldStar.text = string.Empty;
            m_lblNewStar.text = string.Empty;

            m_old.gameObject.SetActive(false);
            m_objOldEmpty.SetActive(true);
            m_tog.gameObject.SetActive(false);
            m_tog.GetComponent<BoxCollider>().enabled = false;
            m_arrow.SetActive(false);
        }

        /// <summary>
        /// Hidden rows are also marked unused so they drop out of the lock and polish counts.
        /// </summary>
        public void HideWgt() {
            m_bIsUsed = false;
            m_obj.SetActive(false);
        }
    }

    private GameObject m_objWgt;
    private EquipIntensify m_View;
    private UIToggle m_togAutoMaterial;
    private UIButton m_btnPolish;
    private UIButton m_btnReplace;
    private UIButton m_btnRule;
    private UIButton m_btnTopPolish;
    private UISprite m_sprPolishEquip;
    private UISprite m_sprPolishEquipRank;
    private UISprite m_sprPolishEquipEffect;
    private UISprite m_sprPolishStone;
    private UISprite m_sprPolishStoneRank;
    private UISprite m_sprPolishStoneEffect;
    private UILabel m_lblPolishStoneNum;
    private UILabel m_lblPolishStoneName;
    private UISprite m_sprPolishFu;
    private UISprite m_sprPolishFuRank;
    private UISprite m_sprPolishFuEffect;
    private UILabel m_lblPolishFuNum;
    private UILabel m_lblPolishFuName;

    private UIGrid m_gridAttr;
    private GameObject m_objAttrItem;
    private UILabel m_lblTongQiang;
    private ItemDesc m_nFuDesc;

    /// <summary>
    /// Row pool indexed like the equip's wash list. It grows on demand in UpdateData and is cleared
    /// by OnHide.
    /// </summary>
    private List<WgtEquipPolish.AttrItem> m_attrs = new List<WgtEquipPolish.AttrItem>();
    /// <summary>
    /// Polish stone template ids by tier, indexed by color - 1, so only colors 1 to 4 have an
    /// entry.
    /// </summary>
    private int[] stoneTempId = new int[] { 70013, 70014, 70015, 70016 };
    private int fuTempId = 70018;
    /// <summary>
    /// The stone chosen by UpdateData: its template id, the owned count and the tier color. The
    /// tier can be above the equip's color when a higher tier is used.
    /// </summary>
    private int m_curSoulTempId;
    private int m_curSoulNum;
    private int m_curSoulColor;
    /// <summary>
    /// Results cached by the last refresh: fuTempId items required, coin cost, and the number of
    /// wash entries with a pending new value.
    /// </summary>
    private int m_nNeedFuNum;
    private int m_nNeedMoney;
    private int m_nNewAttrCount;

    private UIGrid m_BottomGrid;
    public WgtEquipPolish(GameObject obj, EquipIntensify view) {
        m_objWgt = obj;
        m_View = view;
        WidgetInit();
    }

    private void WidgetInit() {
        m_togAutoMaterial = UIHelper.GetChild<UIToggle>(m_objWgt, "AutoMaterial/Btn_AutoMaterial");
        m_btnPolish = UIHelper.GetChild<UIButton>(m_objWgt, "Grid/Btn_Polish");
        EventDelegate.Add(m_btnPolish.onClick, new EventDelegate.Callback(OnBtnPolishClick));
        m_btnReplace = UIHelper.GetChild<UIButton>(m_objWgt, "Grid/Btn_Confirm");
        m_BottomGrid = UIHelper.GetChild<UIGrid>(m_objWgt, "Grid");
        EventDelegate.Add(m_btnReplace.onClick, new EventDelegate.Callback(OnBtnConfirmReplaceClick));
        m_btnTopPolish = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_TopPreview");
        EventDelegate.Add(m_btnTopPolish.onClick, new EventDelegate.Callback(OnBtnTopPolishClick));
        m_sprPolishEquip = UIHelper.GetChild<UISprite>(m_objWgt, "Btn_PolishEquip/Spr_PolishEquip");
        m_sprPolishEquipRank = UIHelper.GetChild<UISprite>(m_objWgt, "Btn_PolishEquip/Spr_PolishEquipRank");
        m_sprPolishEquipEffect = UIHelper.GetChild<UISprite>(m_objWgt, "Btn_PolishEquip/Spr_PolishEquipEffect");
        GameObject sprPolishStone = UIHelper.GetChild(m_objWgt, "Btn_PolishStone");
        UIEventListener.Get(sprPolishStone).onClick = OnBtnPolishStoneClick;
        m_sprPolishStone = UIHelper.GetChild<UISprite>(m_objWgt, "Btn_PolishStone/Spr_PolishStone");
        m_sprPolishStoneRank = UIHelper.GetChild<UISprite>(m_objWgt, "Btn_PolishStone/Spr_PolishStoneRank");
        m_sprPolishStoneEffect = UIHelper.GetChild<UISprite>(m_objWgt, "Btn_PolishStone/Spr_PolishStoneEffect");
        m_lblPolishStoneNum = UIHelper.GetChild<UILabel>(m_objWgt, "Btn_PolishStone/Lab_PolishStone");
        m_lblPolishStoneName = UIHelper.GetChild<UILabel>(m_objWgt, "Btn_PolishStone/Lab_PolishStoneName");

        GameObject sprPolishFu = UIHelper.GetChild(m_objWgt, "Btn_PolishFu");
        UIEventListener.Get(sprPolishFu).onClick = OnBtnPolishFuClick;
        m_sprPolishFu = UIHelper.GetChild<UISprite>(m_objWgt, "Btn_PolishFu/Spr_PolishFu");
        m_sprPolishFuRank = UIHelper.GetChild<UISprite>(m_objWgt, "Btn_PolishFu/Spr_PolishFuRank");
        m_sprPolishFuEffect = UIHelper.GetChild<UISprite>(m_objWgt, "Btn_PolishFu/Spr_PolishFuEffect");
        m_lblPolishFuNum = UIHelper.GetChild<UILabel>(m_objWgt, "Btn_PolishFu/Lab_PolishFu");
        m_lblPolishFuName = UIHelper.GetChild<UILabel>(m_objWgt, "Btn_PolishFu/Lab_PolishFuName");

        m_gridAttr = UIHelper.GetChild<UIGrid>(m_objWgt, "Details");
        m_objAttrItem = UIHelper.GetChild(m_objWgt, "Details/Item");
        m_lblTongQiang = UIHelper.GetChild<UILabel>(m_objWgt, "Label_CostTongQian");
        m_nFuDesc = DataManager.Instance.ItemDescContainer.GetItemData(fuTempId);

        m_btnRule = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_EquipPolishPrompt");
        EventDelegate.Add(m_btnRule.onClick, new EventDelegate.Callback(ShowRuleDesc));
    }

    private void ShowRuleDesc() {
        LogicEventDispatcher.Instance.SendLogicEventForce<RuleView>(LogicEventType.CommonRuleShow, UIHelper.GetReplaceText("EquipPolishHelp"));
    }

    public void ResetPolishDisplay() {
        if (m_View.m_curEquip != null) {
            UpdateData();
        }
    }

    public void UpdateData() {
        // Equips with a color of 0 or below leave the panel untouched.
        if (m_View.m_curEquip.BaseData.m_color <= 0) {
            return;
        }
        // The auto-material toggle is restored from player prefs on each refresh.
        m_togAutoMaterial.value = PlayerPrefsManager.Instance.PolishAutoMaterial;
        m_curSoulColor = m_View.m_curEquip.BaseData.m_color;
        // Searches upward from the equip's own stone tier for the first tier the player owns.
        // Example: color 2 with none of tier 2 but 5 of tier 3 ends with m_curSoulColor 3, the
        // tier 3 id and a count of 5. If no tier from the equip's up to 4 is owned, the loop stops
        // once the color passes 4. It leaves the equip's own tier id and a count of 0, while
        // m_curSoulColor ends at 5.
        while (true) {
            m_curSoulTempId = stoneTempId[m_curSoulColor - 1];
            m_curSoulNum = GamePlayer.Instance.GetItemManager().GetItemCount(m_curSoulTempId);
            if (m_curSoulNum != 0) {
                break;
            }
            m_curSoulColor++;
            m_curSoulNum = 0;
            m_curSoulTempId = stoneTempId[m_View.m_curEquip.BaseData.m_color - 1];
            if (m_curSoulColor > 4) {
                break;
            }

        }

        ItemDesc cSoulDesc = DataManager.Instance.ItemDescContainer.GetItemData(m_curSoulTempId);
        UIHelper.SetItemIcon(m_sprPolishStone, cSoulDesc.m_resCode);
        m_sprPolishStoneRank.spriteName = UIHelper.GetQualityIcon(cSoulDesc.m_color);
        UIHelper.SetItemEffect(m_sprPolishStoneEffect, cSoulDesc.m_color);
        m_lblPolishStoneName.text = cSoulDesc.m_name;
        m_lblPolishStoneName.color = UIHelper.GetQualityColor(cSoulDesc.m_color);
        // The stone requirement shown is always one.
        m_lblPolishStoneNum.text = m_curSoulNum.ToString() + "/" + 1;
        if (m_curSoulNum <= 0) {
            m_lblPolishStoneNum.color = Color.red;
        } else {
            m_lblPolishStoneNum.color = Color.green;
        }

        UIHelper.SetEquipIcon(m_sprPolishEquip, m_View.m_curEquip.BaseData.m_resCode);
        m_sprPolishEquipRank.spriteName = UIHelper.GetQualityIcon(m_View.m_curEquip.BaseData.m_color);
        UIHelper.SetItemEffect(m_sprPolishEquipEffect, m_View.m_curEquip.BaseData.m_color);
        ItemDesc cFuDesc = DataManager.Instance.ItemDescContainer.GetItemData(fuTempId);
        int nFuCount = GamePlayer.Instance.GetItemManager().GetItemCount(fuTempId);
        UIHelper.SetItemIcon(m_sprPolishFu, m_nFuDesc.m_resCode);
        m_sprPolishFuRank.spriteName = UIHelper.GetQualityIcon(m_nFuDesc.m_color);
        UIHelper.SetItemEffect(m_sprPolishFuEffect, m_nFuDesc.m_color);
        // GetNeedFuNum reads the rows as they stood before this refresh updates them further down.
        m_nNeedFuNum = GetNeedFuNum();
        m_lblPolishFuName.text = cFuDesc.m_name;
        m_lblPolishFuName.color = UIHelper.GetQualityColor(cFuDesc.m_color);
        m_lblPolishFuNum.text = nFuCount + "/" + m_nNeedFuNum;
        if (nFuCount < m_nNeedFuNum) {
            m_lblPolishFuNum.color = Color.red;
        } else {
            m_lblPolishFuNum.color = Color.green;
        }

        // The coin cost depends only on the equip's color; for example, color 3 costs 10000. The
        // label turns red when the cost exceeds the player's coin.
        m_nNeedMoney = GetPolishNeedMoney(m_View.m_curEquip.BaseData.m_color);
        m_lblTongQiang.text = m_nNeedMoney.ToString();
        if (m_nNeedMoney > GamePlayer.Instance.Coin) {
            m_lblTongQiang.color = Color.red;
        } else {
            m_lblTongQiang.color = ColorDef.Yellow;
        }

        // An equip of color c has c + 1 attribute slots; for example, color 3 gives 4 rows.
        int nAttrCount = 0;
        if (m_View.m_curEquip.BaseData.m_color > 0) {
            nAttrCount = m_View.m_curEquip.BaseData.m_color + 1;
        }
        m_nNewAttrCount = 0;
        for (int i = 0; i < m_View.m_curEquip.WashAttrList.Count; i++) {
            string strAttrName = m_View.m_curEquip.WashAttrList[i].m_AttrName;
            int nAttrValue = m_View.m_curEquip.WashAttrList[i].m_AttrValue;
            int nAttrStar = m_View.m_curEquip.WashAttrList[i].m_Star;
            string strAttrRefName = m_View.m_curEquip.WashAttrList[i].m_AttrNameRef;
            int nAttrRefValue = m_View.m_curEquip.WashAttrList[i].m_AttrValueRef;
            int nAttrRefStar = m_View.m_curEquip.WashAttrList[i].m_StarRef;
            int nAttrPos = m_View.m_curEquip.WashAttrList[i].m_AttrPos;

            // A non-zero reference value marks a pending polish result that can still be kept with
            // the confirm button.
            if (nAttrRefValue != 0) {
                ++m_nNewAttrCount;
            }

            // Rows are created only when the pool is too short, so existing rows survive between
            // refreshes and keep their toggle state.
            if (m_attrs.Count <= i) {
                WgtEquipPolish.AttrItem attritem = new WgtEquipPolish.AttrItem(m_objAttrItem, new EventDelegate.Callback(OnTogClick));
                m_attrs.Add(attritem);
            }

            m_attrs[i].Update(nAttrPos, //位置
                UIHelper.GetWashAttr(strAttrRefName, nAttrRefValue), // 新属性
                UIHelper.GetWashAttr(strAttrName, nAttrValue), // 原有属性
                nAttrRefStar, // 新星级
                nAttrStar);  // 原有的星级
        }
        // Slots that the wash list does not cover are shown as blank rows, up to the slot count.
        for (int i = m_View.m_curEquip.WashAttrList.Count; i < nAttrCount; ++i) {
            if (m_attrs.Count <= i) {
                WgtEquipPolish.AttrItem attritem = new WgtEquipPolish.AttrItem(m_objAttrItem, new EventDelegate.Callback(OnTogClick));
                m_attrs.Add(attritem);
            }

            m_attrs[i].Update(i);
        }

        // Any extra pooled rows, for example after switching to a lower-color equip, are hidden.
        for (int i = nAttrCount; i < m_attrs.Count; ++i) {
            m_attrs[i].HideWgt();
        }

        if (m_nNewAttrCount <= 0) {
            m_btnReplace.gameObject.SetActive(false);
        } else {
            m_btnReplace.gameObject.SetActive(true);
        }
        // Both grids are laid out again because rows and the replace button may have been shown or
        // hidden.
        m_BottomGrid.Reposition();
        m_gridAttr.repositionNow = true;
    }

    /// <summary>
    /// Refreshes only the fuTempId item label, since toggling a lock changes only the required
    /// count.
    /// </summary>
    public void OnTogClick() {
        m_nNeedFuNum = GetNeedFuNum();
        ItemDesc cFuDesc = DataManager.Instance.ItemDescContainer.GetItemData(fuTempId);
        int nFuCount = GamePlayer.Instance.GetItemManager().GetItemCount(fuTempId);
        m_lblPolishFuName.text = cFuDesc.m_name;
        m_lblPolishFuName.color = UIHelper.GetQualityColor(cFuDesc.m_color);
        m_lblPolishFuNum.text = nFuCount + "/" + m_nNeedFuNum;
        if (nFuCount < m_nNeedFuNum) {
            m_lblPolishFuNum.color = Color.red;
        } else {
            m_lblPolishFuNum.color = Color.green;
        }
    }

    /// <summary>
    /// Destroys the cloned rows. The next UpdateData rebuilds them from the template, so lock
    /// states do not survive a hide.
    /// </summary>
    public void OnHide() {
        for (int i = 0; i < m_attrs.Count; ++i) {
            Object.Destroy(m_attrs[i].m_obj);
        }
        m_attrs.Clear();
    }

    /// <summary>
    /// 获取洗练需要的洗髓丹个数
    /// </summary>
    private int GetNeedFuNum() {
        // Counts rows that are both locked and used, one item per locked row; locked blank or
        // hidden rows add nothing.
        int ret = 0;
        for (int i = 0; i < m_attrs.Count; i++) {
            if (m_attrs[i].m_tog.value && m_attrs[i].m_bIsUsed) {
                ret++;
            }
        }
        return ret;
    }

    /// <summary>
    /// 获取洗练的价钱
    /// </summary>
    private int GetPolishNeedMoney(int quality) {
        // Quality 1 to 4 maps to 1000, 5000, 10000 and 50000; any other value costs 0.
        int ret = 0;
        if (quality == 1) {
            ret = 1000;
        } else if (quality == 2) {
            ret = 5000;
        } else if (quality == 3) {
            ret = 10000;
        } else if (quality == 4) {
            ret = 50000;
        }
        return ret;
    }
    /// <summary>
    /// 洗练消耗
    /// </summary>
    private void OnBtnPolishClick() {
        // The guide event fires before any check.
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "ClickWashBtn");
        if (m_curSoulNum > 0) {
            int nAttrCount = 0;
            int nMaxStar = 0;
            if (m_View.m_curEquip.BaseData.m_color > 0) {
                nAttrCount = m_View.m_curEquip.BaseData.m_color + 1;
            }
            List<int> list = new List<int>();
            // Collects the positions of locked used rows. Across unlocked used rows, it also finds
            // the highest star among old and pending attributes.
            for (int i = 0; i < m_attrs.Count; i++) {
                if (!m_attrs[i].m_bIsUsed) {
                    continue;
                }
                if (m_attrs[i].m_tog.value) {
                    list.Add(m_attrs[i].m_nPos);
                } else {
                    if (m_attrs[i].m_nOldStar > nMaxStar) {
                        nMaxStar = m_attrs[i].m_nOldStar;
                    }
                    if (m_attrs[i].m_nNewStar > nMaxStar) {
                        nMaxStar = m_attrs[i].m_nNewStar;
                    }
                }
            }
            // Polishing is refused when every slot is locked, that is, when the locked count
            // equals the slot count c + 1.
            if (list.Count != nAttrCount) {
                int nFuCount = GamePlayer.Instance.GetItemManager().GetItemCount(fuTempId);
                if (nFuCount >= m_nNeedFuNum) {
                    // When an unlocked row holds a star of 7 or more, in the old or the pending
                    // attribute, a confirmation popup comes first, and its callback continues the
                    // same chain.
                    if (nMaxStar >= 7) {
                        GUIManager.Instance.ShowPopView(POP_TYPE.PolishStar, "PolishComfirmReplace", new CommonObjectDelegate(ComfirmPolishBeforeJudgeSoulColor));
                    } else {
                        ComfirmPolishBeforeJudgeSoulColor();
                    }
                } else {
                    GUIManager.Instance.ShowPopView("ItemCountNoEnough", m_nFuDesc.m_name);
                }
            } else {
                GUIManager.Instance.ShowPopView("PolishProtectNumMax");
            }
        } else {
            GUIManager.Instance.ShowPopView("MaterialNotEnough");
        }
    }

    private void ComfirmPolishBeforeJudgeSoulColor(params object[] args) {
        // A second confirmation is needed when the stone tier chosen in UpdateData is above the
        // equip's color.
        if (m_curSoulColor > m_View.m_curEquip.BaseData.m_color) { // 用了高品质的
            GUIManager.Instance.ShowPopView(POP_TYPE.PolishLock, "ConfrimUseHigherPolishStone", new CommonObjectDelegate(ConfirmPolishAfterJudgeSoulColor));
        } else {
            ConfirmPolishAfterJudgeSoulColor();
        }
    }

    // 洗练发送协议
    private void ConfirmPolishAfterJudgeSoulColor(params object[] args) {
        // Locked positions are gathered again here rather than passed through the popups, so they
        // reflect the toggles at confirmation time.
        List<int> list = new List<int>();
        for (int i = 0; i < m_attrs.Count; i++) {
            if (m_attrs[i].m_tog.value && m_attrs[i].m_bIsUsed) {
                list.Add(m_attrs[i].m_nPos);
            }
        }
        NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendWashEquip(m_View.m_curEquip.Uid, m_curSoulTempId, list);
    }

    private void OnBtnConfirmReplaceClick() {
        // Keeping the result is allowed only when the last refresh found at least one pending new
        // attribute.
        if (m_nNewAttrCount <= 0) {
            GUIManager.Instance.ShowPopView("CannotOp");
        } else {
            NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendSetWashEquip(m_View.m_curEquip.Uid);
        }
    }

    private void OnBtnPolishFuClick(GameObject obj) {
        UIHelper.ShowTipByTipType(m_nFuDesc.m_id, TipType.Item);
    }

    private void OnBtnPolishStoneClick(GameObject obj) {
        // Shows the tip for the stone tier picked by the last UpdateData.
        UIHelper.ShowTipByTipType(m_curSoulTempId, TipType.Item);
    }

    private void OnBtnTopPolishClick() {
        LogicEventDispatcher.Instance.SendLogicEventForce<EquipTopPolishView>(LogicEventType.EquipTopPolishView_Show, m_View.m_curEquip.TempId);
    }
}
