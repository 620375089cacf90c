/*
 * Runs an equipment fusion panel with five material slots, a result preview and a scroll list of
 * candidate equipment filtered by quality and kind selectors. UpdateData rebuilds the candidates
 * from the player's unworn equipment whose color is below 3, then resets every slot.
 * OnAddMaterial, OnSubMaterial and OnReturnMaterial move equipment between the list and the slots.
 * They keep m_materList (uids to send) and m_EquipIdDic (slot to list item) in step and rerun
 * CheckSuccessRate, which recomputes cost and rate and, through HideOtherEquip, narrows the
 * selectable list. The compound button sends m_materList; ShowResult or ShowSave then play effects
 * on timers that end in UpdateData.
 */
using UnityEngine;
using System.Collections.Generic;
//成长系统打造

public class EquipCompoundWgt : CompoundView
{
    /// <summary>
    /// Root of the panel; every child lookup in WidgetInitWgt is relative to it.
    /// </summary>
    private GameObject m_objWgt = null;

    private UIScrollView m_ScrollView;
    private UIWrapContentExtend m_Grid;

    private GameObject m_objTemplate;

    /// <summary>
    /// Fixed pool of m_nShowComponentNum row widgets that m_Grid recycles through RefreshEquipItem
    /// as the list scrolls.
    /// </summary>
    private List<SpecEquipFusionShowItem> m_EquipShowList;

    /// <summary>
    /// One data item per candidate equipment; UpdateData grows it on demand and never shrinks it,
    /// hiding and resetting items past the current count instead.
    /// </summary>
    private List<SpecEquipFusionItem> m_EquipList;
    /// <summary>
    /// Maps a material slot to the list item that filled it, so that item can be refreshed when the
    /// slot is emptied; a null value marks a slot that has been cleared.
    /// </summary>
    private Dictionary<SpecEquipFusionTarget, SpecEquipFusionItem> m_EquipIdDic;

    /// <summary>
    /// The five material slots, filled in index order by OnAddMaterial.
    /// </summary>
    private List<SpecEquipFusionTarget> m_TargetList;
    private SpecEquipFusionTarget m_Result;

    //可被选择的材料列表
    private List<SpecEquipFusionItem> m_SelectableEquipList;

    private GameObject m_objResult;

    private UIButton m_btnCompound;
    private UIButton m_btnIntellectualSelect;
    private UIButton m_btnAutoCompound;

    private UILabel m_lblCost;
    private UISprite m_sprCoin;
    private UILabel m_lblSuccessRate;
    /// <summary>
    /// Sized to five to match the five slots created in WidgetInitWgt.
    /// </summary>
    private GameObject[] m_objTargetList = new GameObject[5];

    public EquipSaveCompoundWgt m_EquipSave = null;
    private UnityEngine.GameObject m_objEquipSave;

    private GameObject m_objQualitySelect;
    private EquipCompoundQualitySelect m_EquipQualitySelect = null;
    private UIButton m_btnRule;

    private GameObject m_objKindSelect;
    private EquipCompoundKindSelect m_EquipKindSelect = null;

    private GameObject m_objCollider;

    /// <summary>
    /// Number of slots with a nonzero item id, set by CheckSuccessRate; compounding needs all five.
    /// </summary>
    private int m_curMaterialNum;
    /// <summary>
    /// True while every filled slot shares the same m_curPos; CheckSuccessRate passes its negation
    /// to the result preview.
    /// </summary>
    private bool m_bSameMaterial;

    /// <summary>
    /// Size of the row pool; also bounds the visible-row refresh loops.
    /// </summary>
    private int m_nShowComponentNum = 6;

    //用于判断是否开启合成按钮
    public bool m_bEnableFusion_Mat;
    /// <summary>
    /// Both flags are recomputed in HideOtherEquip: Mat when at least five candidates are
    /// selectable, Coin when the player's coin covers m_nNeedMoney.
    /// </summary>
    public bool m_bEnableFusion_Coin;

    /// <summary>
    /// Uids of equipment placed in slots, in placement order; EnsureMaterialCost sends this list
    /// unchanged.
    /// </summary>
    private List<long> m_materList = null;

    /// <summary>
    /// Result details stored by ShowResult and read by PlayAdvancedResult once its timer fires.
    /// </summary>
    private bool m_bIfSucceed = false;
    private bool m_bIfSave = false;
    private int m_nResultMoney = 0;
    private long m_nResultEquip = 0;

    /// <summary>
    /// Cost and success rate looked up in CheckSuccessRate from the color of the last filled slot.
    /// </summary>
    private int m_nNeedMoney;
    private int m_nCurSuccessRate;

    /// <summary>
    /// Cleared before programmatic selections so the next OnAddMaterial or OnSubMaterial skips its
    /// toggle sound; both set it back to true afterwards.
    /// </summary>
    private bool m_bPlayTogSound;

    /// <summary>
    /// Quality filter, where -1 means any quality (set by InitData); m_nTargetKind is a kind filter
    /// where 0 means any kind.
    /// </summary>
    private int m_nTargetQuality;
    private int m_nTargetKind;

    private EquipManager m_EquipManager;
    /// <summary>
    /// Set by ShowResult and cleared at the end of UpdateData, spanning the result animation.
    /// </summary>
    public bool m_IsTween = false;

    public EquipCompoundWgt(GameObject obj,CompoundView view)
    {
        m_objWgt = obj;
        WidgetInitWgt();
    }

    /// <summary>
    /// Creates the collections, finds the child widgets, builds the five slots and the pooled rows,
    /// and wires the button handlers.
    /// </summary>
    private void WidgetInitWgt()
    {
        m_EquipList = new List<SpecEquipFusionItem>();
        m_EquipIdDic = new Dictionary<SpecEquipFusionTarget, SpecEquipFusionItem>();
        m_TargetList = new List<SpecEquipFusionTarget>();
        m_materList = new List<long>();
        m_SelectableEquipList = new List<SpecEquipFusionItem>();
        m_EquipShowList = new List<SpecEquipFusionShowItem>();
        m_ScrollView = UIHelper.GetChild<UIScrollView>(m_objWgt, "ItemPanel");
        m_Grid = UIHelper.GetChild<UIWrapContentExtend>(m_objWgt, "ItemPanel/All");
        // The grid calls RefreshEquipItem whenever it repositions a pooled row.
        m_Grid.onInitializeItem = RefreshEquipItem;
        m_objTemplate = UIHelper.GetChild(m_objWgt, "ItemPanel/SpecEquip");

        for (int i = 0; i < 5; ++i)
        {
            // Slots are found as "Target/1" to "Target/5", so list index i maps to child i + 1.
            m_objTargetList[i] = UIHelper.GetChild(m_objWgt, string.Format("Target/{0}", i + 1));
            SpecEquipFusionTarget _EquipTarget = new SpecEquipFusionTarget(m_objTargetList[i], this);

            m_TargetList.Add(_EquipTarget);
        }

        for (int i = 0; i < m_nShowComponentNum; ++i)
        {
            GameObject obj = CloneTemplate(m_objTemplate);
            obj.transform.parent = m_Grid.transform;
            // Names "00000", "00001", and so on make SortAlphabetically order rows by pool index.
            obj.name = i.ToString("00000");

            SpecEquipFusionShowItem item = new SpecEquipFusionShowItem(obj);
            m_EquipShowList.Add(item);
            // Rows stay hidden until UpdateData or HideOtherEquip fill them.
            m_EquipShowList[i].HideWgt();
        }
        m_objResult = UIHelper.GetChild(m_objWgt, "Target/Target");
        m_Result = new SpecEquipFusionTarget(m_objResult, this);

        m_lblCost = UIHelper.GetChild<UILabel>(m_objWgt, "Target/Lbl_Cost");
        m_sprCoin = UIHelper.GetChild<UISprite>(m_objWgt, "Target/Lbl_Cost/Spr_Coin");
        m_lblSuccessRate = UIHelper.GetChild<UILabel>(m_objWgt, "Target/Lbl_SuccessRate");

        m_btnCompound = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_StartCompound");
        EventDelegate.Add(m_btnCompound.onClick, OnBtnCompoundClick);

        m_btnIntellectualSelect = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_IntellectualSelect");
        EventDelegate.Add(m_btnIntellectualSelect.onClick, OnBtnIntellectualSelectClick);

        m_btnAutoCompound = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_AutoCompound");
        EventDelegate.Add(m_btnAutoCompound.onClick, OnBtnAutoCompoundClick);

        m_objEquipSave = UIHelper.GetChild(m_objWgt, "EquipSave");
        if (null == m_EquipSave)
        {
            m_EquipSave = new EquipSaveCompoundWgt(m_objEquipSave);
        }

        m_EquipManager = GamePlayer.Instance.GetEquipManager();

        m_objCollider = UIHelper.GetChild(m_objWgt, "Pnl_Collider");

        m_objQualitySelect = UIHelper.GetChild(m_objWgt, "Pnl_QualitySelect/Wgt_SelectQuality");
        if (null == m_EquipQualitySelect)
        {
            m_EquipQualitySelect = new EquipCompoundQualitySelect(m_objQualitySelect, this);
        }

        m_objKindSelect = UIHelper.GetChild(m_objWgt, "Pnl_QualitySelect/Wgt_SelectKind");
        if (null == m_EquipKindSelect)
        {
            m_EquipKindSelect = new EquipCompoundKindSelect(m_objKindSelect, this);
        }

        m_btnRule = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_RuleShow");
        EventDelegate.Add(m_btnRule.onClick, ShowRuleDesc);
    }

    void ShowRuleDesc()
    {
        LogicEventDispatcher.Instance.SendLogicEventForce<RuleView>(LogicEventType.CommonRuleShow, UIHelper.GetReplaceText("CompoundEquip"));
    }

    /// <summary>
    /// True hides the quality selector, false hides the kind selector.
    /// </summary>
    public void HideSelectWgt(bool bSelectKind)
    {
        if (bSelectKind)
        {
            m_EquipQualitySelect.HideWgtAfterAddMaterial();
        }

        else
        {
            m_EquipKindSelect.HideWgtAfterAddMaterial();
        }
    }

    //刷新物品视图
    public void ShowWgt()
    {
        m_objWgt.SetActive(true);
		// Re-sorting by name and resetting the scroll position puts the first row at the top each
		// time the panel opens.
		m_Grid.SortAlphabetically();
        m_ScrollView.ResetPosition();        
    }

    //显示消耗完成，预先播放动画
    public void ShowResult(long equipUid, int moneyNum, bool ifSueeccd, bool ifSave)
    {
        m_IsTween = true;
        m_bIfSucceed = ifSueeccd;
        m_nResultMoney = moneyNum;
        m_nResultEquip = equipUid;
        m_bIfSave = ifSave;

        m_Result.PlayEffect();

        foreach (SpecEquipFusionTarget obj in m_TargetList)
        {
            obj.PlayEffect();
        }

        AudioManager.Instance.Play2DSound("Sound_130034");

        TimerManager.Instance.AddTimer("CompoundGemAni", 1.0f, PlayAdvancedResult);

        TimerManager.Instance.AddTimer("UpdateMatWgt", 2.4f, UpdateData);

        m_btnCompound.gameObject.SetActive(false);
        m_btnIntellectualSelect.gameObject.SetActive(false);
        m_lblSuccessRate.gameObject.SetActive(false);
        m_lblCost.gameObject.SetActive(false);

        // The collider blocks input during the animation; UpdateData or ShowEquipSave turns it off
        // again.
        m_objCollider.SetActive(true);

        m_bPlayTogSound = false;
    }

    //显示保底操作
    public void ShowSave()
    {
        m_Result.PlayEffect();

        foreach (SpecEquipFusionTarget obj in m_TargetList)
        {
            obj.PlayEffect();
        }

        AudioManager.Instance.Play2DSound("Sound_130034");

        TimerManager.Instance.AddTimer("CompoundGemAni", 2.0f, ShowEquipSave);

        TimerManager.Instance.AddTimer("UpdateMatWgt", 7.2f, UpdateData);

        m_btnCompound.gameObject.SetActive(false);
        m_btnIntellectualSelect.gameObject.SetActive(false);
        m_lblSuccessRate.gameObject.SetActive(false);
        m_lblCost.gameObject.SetActive(false);

        m_objCollider.SetActive(true);

        m_bPlayTogSound = false;
    }

    /// <summary>
    /// Clears the slots and preview, starts the save widget's countdown, and drops the collider so
    /// the widget's button can be clicked.
    /// </summary>
    public void ShowEquipSave()
    {
        for (int i = 0; i < m_TargetList.Count; i++)
        {
            m_TargetList[i].HideWgt();
        }
        m_Result.HideResult();
        m_Result.TemporarilyHide();

        if (null != m_EquipSave)
        {
            m_EquipSave.StarSave();
        }

        m_objCollider.SetActive(false);
    }

    /// <summary>
    /// Chooses the compound or the save popup from m_bIfSave, then hides the slot and result
    /// visuals until UpdateData resets them.
    /// </summary>
    public void PlayAdvancedResult()
    {
        if (!m_bIfSave)
        {
            RichPopManager.Instance.PopEquipCompound(m_nResultEquip, m_nResultMoney, m_bIfSucceed);
        }

        else
        {
            RichPopManager.Instance.PopEquipSave(m_nResultEquip, m_nResultMoney, m_bIfSucceed);
        }

        for (int i = 0; i < m_TargetList.Count; i++)
        {
            m_TargetList[i].HideWgt();
        }
        m_Result.HideResult();
        m_Result.TemporarilyHide();
    }

    public void HideAniObj()
    {
        m_Result.HideAniObj();
        m_Result.HideFailAniObj();
    }

    /// <summary>
    /// Clears both filters (-1 quality, 0 kind) before rebuilding, so the panel opens unfiltered.
    /// </summary>
    public void InitData()
    {
        m_nTargetQuality = -1;
        m_nTargetKind = 0;

        UpdateData();
    }

    /// <summary>
    /// Rebuilds the candidate list, empties all five slots and m_materList, recomputes cost and
    /// filters, and restores the buttons. It is the common end point of opening the panel and of
    /// every result animation.
    /// </summary>
    public void UpdateData()
    {
        m_EquipIdDic.Clear();

        m_EquipQualitySelect.Init(m_nTargetQuality);
        m_EquipKindSelect.Init(m_nTargetKind);

        //选项刷新
        int nEquipCount = 0;
        // SortEquipDic is read by position 0 to Count - 1, so candidates keep its order.
        nEquipCount = m_EquipManager.SortEquipDic.Count;
        int EquipListCount = 0;
        m_EquipList.Clear();
        m_SelectableEquipList.Clear();
        for (int i = 0; i < nEquipCount; ++i)
        {
            long id = m_EquipManager.SortEquipDic[i];
            // Worn equipment, ids no longer in the manager and equipment with color 3 or higher
            // are skipped, so none of them can become a material.
            if (m_EquipManager.EquipWore.ContainsKey(id))
            {
                continue;
            }
            if (!m_EquipManager.IsExistEquip(id))
            {
                continue;
            }

            Equip tEquip = m_EquipManager.GetEquip(id);
            if (tEquip.BaseData.m_color >= 3)            
            {
                continue;
            }

            // Reuses an existing item when there is one and only allocates when the list is
            // shorter than the number of candidates found so far.
            if (EquipListCount >= m_EquipList.Count)
            {
                SpecEquipFusionItem item = new SpecEquipFusionItem(this);
                
                m_EquipList.Add(item);
            }
            m_EquipList[EquipListCount].UpdateData(tEquip);
            m_SelectableEquipList.Add(m_EquipList[EquipListCount]);

            EquipListCount++;
        }

        // Items left over from an earlier, longer rebuild are hidden and reset so they do not show
        // stale equipment.
        for (int i = EquipListCount; i < m_EquipList.Count; ++i)
        {
            m_EquipList[i].HideWgt();
            m_EquipList[i].Reset();
        }

        for (int i = 0; i < 5; ++i)
        {
            m_TargetList[i].ShowWgt();
            m_TargetList[i].Reset();
        }

        // First fill of the visible rows from the full list; CheckSuccessRate below refills them
        // from the filtered list through HideOtherEquip.
        for (int i = 0; i < m_nShowComponentNum; i++)
        {
            if (i < m_EquipList.Count)
            {
                m_EquipShowList[i].m_obj.name = i.ToString("00000");
                m_EquipShowList[i].UpdateData(m_EquipList[i]);
            }

            else
            {
                m_EquipShowList[i].m_obj.name = i.ToString("00000");
                m_EquipShowList[i].HideWgt();
            }
        }

        // For an empty list this is -1; HideOtherEquip overwrites it with the filtered count.
        m_Grid.maxIndex = m_EquipList.Count - 1;
        // Runs after the slots are reset, so the material count is 0, the labels hide and the
        // filter falls back to the selector values.
        CheckSuccessRate();

        m_Result.Reset();
        m_Result.HideAniObj();
        m_Result.HideFailAniObj();
        // Cleared together with the slot reset so the uid list and the slots agree that nothing is
        // placed.
        m_materList.Clear();
        
        m_Grid.SortAlphabetically();
        m_ScrollView.ResetPosition();

        if (null != m_EquipSave)
        {
            m_EquipSave.HideWgt();
        }

        m_btnCompound.gameObject.SetActive(true);
        m_btnIntellectualSelect.gameObject.SetActive(true);

        m_objCollider.SetActive(false);

        m_IsTween = false;
    }

    /// <summary>
    /// Same checks as OnBtnCompoundClick but always sends at once, without the confirmation popup.
    /// </summary>
    public void OnBtnCompoundClickNoTip()
    {
        const int nMtrNum = 5;
        if (m_curMaterialNum < nMtrNum)
        {
            GUIManager.Instance.ShowPopView("MaterialNotEnough");
        }
        else
        {
            // With five slots filled but fewer than five uids in m_materList, the click does
            // nothing.
            if (m_materList.Count >= nMtrNum)
            {
                if (GamePlayer.Instance.Coin < m_nNeedMoney)
                {
                    GUIManager.Instance.ShowPopView("NotEnoughCoin");
                }
                else
                {
                    EnsureMaterialCost(null);
                }
            }
        }
    }

    //点击合成按钮
    public void OnBtnCompoundClick()
    {
        const int nMtrNum = 5;      //需要5个材料

        if (m_curMaterialNum < nMtrNum)
        {
            GUIManager.Instance.ShowPopView("MaterialNotEnough");
        }
        else
        {
            if (m_materList.Count >= nMtrNum)
            {
                if (GamePlayer.Instance.Coin < m_nNeedMoney)
                {
                    GUIManager.Instance.ShowPopView("NotEnoughCoin");
                }
                else
                {
                    // When this version switch is on, a confirmation popup calls
                    // EnsureMaterialCost on accept; otherwise the request goes out directly.
                    if (VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.TipShowCostMaterial))
                    {
                        GUIManager.Instance.ShowPopView(POP_TYPE.Materail, "Synthesis", EnsureMaterialCost);
                    }
                    else
                    {
                        EnsureMaterialCost(null);
                    }
                }
            }
        }
    }

    //确认合成信息
    private void EnsureMaterialCost(params object[] args)
    {
        AudioManager.Instance.Play2DSound("Sound_130027");

        NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendAdvancedEquip(m_materList);
    }

    /// <summary>
    /// Counts filled slots, checks whether they share one m_curPos, and takes the color of the last
    /// filled slot to look up cost and rate. For example, slots with positions 3, 3, 5 set
    /// m_bSameMaterial to false. With no slot filled, nColor stays 0.
    /// </summary>
    private void CheckSuccessRate()
    {
        m_curMaterialNum = 0;

        int nPos = 0;

        int nColor=0;

        m_bSameMaterial = true;
        for (int i = 0; i < m_TargetList.Count; ++i)
        {
            SpecEquipFusionTarget tTarget = m_TargetList[i];
            if (tTarget.m_curItemId != 0)
            {
                m_curMaterialNum++;

                // nPos is 0 until a filled slot has been seen, so the first filled slot never
                // clears the flag.
                if (nPos != 0 &&
                    tTarget.m_curPos != nPos)
                {
                    m_bSameMaterial = false;
                }

                nColor = tTarget.m_curColor;
                nPos = tTarget.m_curPos;
            }
        }

        m_nNeedMoney = GamePlayer.Instance.GetFusionManager().GetFusionEquipCostMoney(nColor);
        m_nCurSuccessRate = GamePlayer.Instance.GetFusionManager().GetFusionEquipSucceedRate(nColor);

        // Below five materials the rate label reads 0 in red and stays hidden with the cost, the
        // button turns black and the preview is cleared.
        if (m_curMaterialNum < 5)
        {
            m_lblSuccessRate.gameObject.SetActive(false);
            m_lblCost.gameObject.SetActive(false);
            //根据合成材料的结果进行反馈
            m_lblSuccessRate.text = string.Format("{0}：{1}", DataManager.Instance.LanguageContainer.GetText("SuccessRate"), 0);
            m_lblSuccessRate.color = Color.red;
            //根据可合成按钮状态变更颜色
            UIHelper.SetButtonColor(m_btnCompound, Color.black);
            m_Result.Reset();
        }

        else
        {
            m_lblSuccessRate.gameObject.SetActive(true);
            //根据合成材料的结果进行反馈
            m_lblSuccessRate.text = string.Format("{0}：{1}%", DataManager.Instance.LanguageContainer.GetText("SuccessRate"), m_nCurSuccessRate);
            m_lblSuccessRate.color = ColorDef.Green;
            m_lblCost.gameObject.SetActive(true);
            m_lblCost.text = string.Format("{0}：{1}", DataManager.Instance.LanguageContainer.GetText("Cost"), CommonHelper.GetChineseNum(m_nNeedMoney.ToString()));
            m_sprCoin.UpdateAnchors();
            //根据可合成按钮状态变更颜色
            UIHelper.SetButtonColor(m_btnCompound, Color.white);
            // The preview is shown one color above the materials, for example color 1 materials
            // give color 2, and the first argument marks mixed positions.
            m_Result.UpdateResult(!m_bSameMaterial, nColor + 1, nPos);
        }

        // Every recount ends by refiltering the candidate list.
        HideOtherEquip();
    }

    //点击图标退回该材料
    public void OnReturnMaterial(SpecEquipFusionTarget item)
    {
        if (m_EquipIdDic.ContainsKey(item) &&
            item.m_curItemId != 0)
        {
            m_EquipIdDic[item].Refresh();
            m_EquipIdDic[item] = null;
            m_materList.Remove(item.m_curItemId);
            item.Reset();

            m_EquipQualitySelect.HideWgtAfterAddMaterial();
            m_EquipKindSelect.HideWgtAfterAddMaterial();

            CheckSuccessRate();
        }
    }

    //根据放置的材料来判断可以放置的材料类型
    private void HideOtherEquip()
    {
        int nTargetColor = m_nTargetQuality;
        int nTargetKind = m_nTargetKind;
        m_SelectableEquipList.Clear();
        for (int i = 0; i < m_TargetList.Count; i++)
        {

            SpecEquipFusionTarget tTarget = m_TargetList[i];
            if (tTarget.m_curColor >= 0)
            {
                nTargetColor = tTarget.m_curColor;
            }
        }

        bool bIsSelectable = false;

        // Any slot color or selector quality of 0 or above, or a nonzero kind, turns filtering on;
        // otherwise every item stays selectable.
        if (nTargetColor >= 0 || nTargetKind > 0)
        {
            for (int i = 0; i < m_EquipList.Count; i++)
            {
                // A negative color accepts any quality and kind 0 accepts any kind. For example,
                // color 1 with kind 0 keeps only items whose m_curQuality is 1.
                if ((nTargetColor == m_EquipList[i].m_curQuality && nTargetColor >= 0) || nTargetColor < 0)
                {
                    if ((nTargetKind != 0 && nTargetKind == m_EquipList[i].m_curKind) || nTargetKind == 0)
                    {
                        bIsSelectable = true;
                    }

                    else
                    {
                        bIsSelectable = false;
                    }
                }

                else
                {
                    bIsSelectable = false;
                }

                if (!bIsSelectable)
                {
                    m_EquipList[i].HideWgt();
                }

                else
                {
                    m_EquipList[i].RefreshWgt();
                    m_SelectableEquipList.Add(m_EquipList[i]);
                }
            }
        }

        else
        {
            for (int i = 0; i < m_EquipList.Count; i++)
            {
                m_EquipList[i].RefreshWgt();
                m_SelectableEquipList.Add(m_EquipList[i]);
            }
        }

        m_bEnableFusion_Mat = false;
        m_bEnableFusion_Coin = false;

        // The grid range follows the filtered list, so RefreshEquipItem's realIndex indexes
        // m_SelectableEquipList.
        m_Grid.maxIndex = m_SelectableEquipList.Count - 1;

        if (m_SelectableEquipList.Count >= 5)
        {
            m_bEnableFusion_Mat = true;
        }

        // Uses m_nNeedMoney from the CheckSuccessRate call that precedes this method.
        if (GamePlayer.Instance.Coin >= m_nNeedMoney)
        {
            m_bEnableFusion_Coin = true;
        }

        for (int i = 0; i < m_nShowComponentNum; i++)
        {
            if (i < m_SelectableEquipList.Count)
            {
                m_EquipShowList[i].m_obj.name = i.ToString("00000");
                m_EquipShowList[i].UpdateData(m_SelectableEquipList[i]);
            }

            else
            {
                m_EquipShowList[i].m_obj.name = i.ToString("00000");
                m_EquipShowList[i].HideWgt();
            }
        }
    }
       
    /// <summary>
    /// index picks the pooled row and realIndex the position in the filtered list; positions
    /// outside the list deactivate the row.
    /// </summary>
    void RefreshEquipItem(GameObject obj, int index, int realIndex)
    {
        if (realIndex < m_SelectableEquipList.Count && realIndex >= 0)
        {
            m_EquipShowList[index].UpdateData(m_SelectableEquipList[realIndex]);
        }
        else
        {
            m_EquipShowList[index].m_obj.SetActive(false);
        }
    }

    //点击了智能提示按钮
    public void OnBtnIntellectualSelectClick()
    {
        int nTargetPos = 0;

        bool bShouldEqual = true;

        int TargetNum = 0;

        for (int i = 0; i < m_TargetList.Count; i ++)
        {
            if (m_TargetList[i].m_curPos != 0)
            {
                TargetNum++;
            }
            // nTargetPos ends as the first nonzero slot position; any later nonzero position that
            // differs clears bShouldEqual.
            if (nTargetPos == 0)
            {
                nTargetPos = m_TargetList[i].m_curPos;
            }

            else if (nTargetPos != m_TargetList[i].m_curPos && m_TargetList[i].m_curPos != 0)
            {
                bShouldEqual = false;
            }
        }

        // With no filled slot there is no position to match, so the quality-based branch runs.
        if (nTargetPos == 0)
        {
            bShouldEqual = false;
        }

        if (m_SelectableEquipList.Count > 0)
        {
            int nSelectableCount = m_SelectableEquipList.Count > 5 ? 5 : m_SelectableEquipList.Count; //最多 5个


            // 需要进行同部位的选择
            if (bShouldEqual)
            {
                // Counts already-filled slots, so with 2 filled and 10 selectable at most 3 more
                // are chosen.
                int SelectedCount = TargetNum;

                //选择同部位
                for (int i = m_SelectableEquipList.Count - 1; i >= 0; i--)
                {
                    // Clamps i when the list has shrunk during an earlier Select call in this
                    // loop.
                    if (i >= m_SelectableEquipList.Count)
                    {
                        i = m_SelectableEquipList.Count - 1;
                    }
                    if (SelectedCount < nSelectableCount
                        && m_SelectableEquipList[i].m_curKind == nTargetPos
                        && !m_SelectableEquipList[i].m_bIsSelected
                        && m_SelectableEquipList[i].m_bIsUsed)
                    {
                        m_bPlayTogSound = false;
                        m_SelectableEquipList[i].Select();

                        SelectedCount += 1;
                    }
                }

                //部位不够的用任意部位替代
                for (int i = m_SelectableEquipList.Count - 1; i >= 0; i--)
                {
                    if (i >= m_SelectableEquipList.Count)
                    {
                        i = m_SelectableEquipList.Count - 1;
                    }

                    if (SelectedCount < nSelectableCount
                        && !m_SelectableEquipList[i].m_bIsSelected
                        && m_SelectableEquipList[i].m_bIsUsed)
                    {
                        m_bPlayTogSound = false;
                        m_SelectableEquipList[i].Select();

                        SelectedCount += 1;
                    }
                }
            }

            else
            {
                int nSelectEquipCount = 0;

                // Counts candidates of quality 0, 1 and 2. The chosen quality is the first in that
                // order with at least five items, else the first present. For example, 3 of
                // quality 0 and 6 of quality 1 give 1; with none, it stays 0.
                int nViolet = 0;
                int nBlue = 0;
                int nWhite = 0;

                int nSaveQuality = 0;
                for (int i = 0; i < m_SelectableEquipList.Count; i++)
                {
                    if (m_SelectableEquipList[i].m_curQuality == 0)
                    {
                        nViolet += 1;
                    }
                    else if (m_SelectableEquipList[i].m_curQuality == 1)
                    {
                        nBlue += 1;
                    }
                    else if (m_SelectableEquipList[i].m_curQuality == 2)
                    {
                        nWhite += 1;
                    }
                }
                if (nViolet >= 5)
                {
                    nSaveQuality = 0;
                }
                else if (nBlue >= 5)
                {
                    nSaveQuality = 1;
                }
                else if (nWhite >= 5)
                {
                    nSaveQuality = 2;
                }
                else if (nViolet > 0)
                {
                    nSaveQuality = 0;
                }
                else if (nBlue > 0)
                {
                    nSaveQuality = 1;
                }
                else if (nWhite > 0)
                {
                    nSaveQuality = 2;
                }
                int nSaveCategory = -1;

                // The kind selector wins when set; otherwise the fusion manager supplies a type
                // for the chosen quality, and a negative result leaves kind unrestricted in the
                // loop below.
                nSaveCategory = (0 != m_nTargetKind) ? m_nTargetKind : GamePlayer.Instance.GetFusionManager().GetEnableFusionEquipType(nSaveQuality);

                //首先选择和当前合成装备相同品质和部位的
                for (int i = m_SelectableEquipList.Count - 1; i >= 0; i--)
                {
                    if (i >= m_SelectableEquipList.Count)
                    {
                        i = m_SelectableEquipList.Count - 1;
                    }

                    if (m_SelectableEquipList[i].m_curQuality != nSaveQuality)
                    {
                        continue;
                    }

                    if (nSaveCategory >= 0 && m_SelectableEquipList[i].m_curKind != nSaveCategory)
                    {
                        continue;
                    }

                    // This count starts at 0, not at the number of filled slots.
                    if (nSelectEquipCount < nSelectableCount
                      && !m_SelectableEquipList[i].m_bIsSelected
                      && m_SelectableEquipList[i].m_bIsUsed)
                    {
                        m_bPlayTogSound = false;
                        m_SelectableEquipList[i].Select();

                        nSelectEquipCount += 1;
                    }
                }
            }
        }

        // The sound plays even when nothing was selected.
        AudioManager.Instance.Play2DSound("Sound_130029");
    }

    void OnBtnAutoCompoundClick()
    {
        GUIManager.Instance.ShowView<CompoundAutoView>();
    }

    /// <summary>
    /// Resets every list item, including those hidden beyond the current candidate count.
    /// </summary>
    public void OnHideOp()
    {
        for (int i = 0; i < m_EquipList.Count; i++)
        {
            m_EquipList[i].Reset();
        }
    }

    //选择了新的品质
    public void ChangeTargetQuality(int quality)
    {
        m_nTargetQuality = quality;
        AfterChangeTarget();
    }

    public void ChangeQualitySelect(int quality)
    {
        m_EquipQualitySelect.ChangeTargetQuality(quality);
    }

    public void ChangeKindSelect(int kind)
    {
        m_EquipKindSelect.ChangeTargetKind(kind);
    }

    //选择了新的类型
    public void ChangeTargetKind(int kind)
    {
        m_nTargetKind = kind;
        AfterChangeTarget();
    }

    /// <summary>
    /// Empties every slot, refreshes the list item that filled it, clears m_materList and recounts,
    /// so a new filter never keeps materials chosen under the old one.
    /// </summary>
    void AfterChangeTarget()
    {
        //将 Target的Icon重置，目标列表重置。
        for (int i = 0; i < m_TargetList.Count; i++)
        {
            m_TargetList[i].Reset();
            if (m_EquipIdDic.ContainsKey(m_TargetList[i]) &&
                m_EquipIdDic[m_TargetList[i]] != null)
            {
                m_bPlayTogSound = false;
                m_EquipIdDic[m_TargetList[i]].Refresh();
            }

            // Writes an entry for every slot, so m_EquipIdDic holds all five keys afterwards.
            m_EquipIdDic[m_TargetList[i]] = null;
        }

        m_materList.Clear();

        CheckSuccessRate();
        m_Grid.SortAlphabetically();
        m_ScrollView.ResetPosition();

        if (m_materList.Count <= 0)
        {
            m_ScrollView.ResetPosition();
        }
    }

    //槽子点击减少材料
    public void OnSubMaterial(long equipId, SpecEquipFusionItem item)
    {
        if (!m_materList.Contains(equipId))
        {
            return;
        }

        //如果装备还在的话
        for (int i = 0; i < m_TargetList.Count; i++)
        {
            SpecEquipFusionTarget tTarget = m_TargetList[i];
            if (tTarget.m_curItemId == equipId)
            {
                tTarget.Reset();
                m_EquipIdDic[tTarget] = null;
            }
        }
        //删掉已选择的物品
        m_materList.Remove(equipId);
        if (m_bPlayTogSound)
        {
            AudioManager.Instance.Play2DSound("Sound_130029");
        }

        m_bPlayTogSound = true;

        m_EquipQualitySelect.HideWgtAfterAddMaterial();
        m_EquipKindSelect.HideWgtAfterAddMaterial();

        if (m_materList.Count <= 1 || m_materList.Count >= 4)
        {
            CheckSuccessRate();
            m_Grid.SortAlphabetically();
        }

        // Sorts the grid again for each item whose quality differs from the first selectable item.
        for (int i = 0; i < m_SelectableEquipList.Count; ++i )
        {
            int nFirstColor = m_SelectableEquipList[0].m_curQuality;
            if (m_SelectableEquipList[i].m_curQuality != nFirstColor)
            {
                m_Grid.SortAlphabetically();
            }
        }

        //刷新目标列表        
        m_ScrollView.ResetPosition();
    }

    //槽子上物品，进行的目标计算
    public void OnAddMaterial(long equipUid, SpecEquipFusionItem item)
    {
        if (!m_EquipManager.IsExistEquip(equipUid))
        {
            Debuger.LogWarning("The Equip is not exist! Uid:"+equipUid);
            return;
        }

        bool bIfPut = false;
        Equip tEquip = m_EquipManager.GetEquip(equipUid);
        
        // The sound check runs before the duplicate check, so a repeated uid still plays it and
        // re-arms the flag.
        if(m_bPlayTogSound)
        {
            AudioManager.Instance.Play2DSound("Sound_130029");
        }

        m_bPlayTogSound = true;

        //检查槽里的菜单目标材料
        if (m_materList.Contains(equipUid))
        {
            return;
        }

        //拿数据来测试品质还有类型
        //增添选择材料的类型
        for (int i = 0; i < m_TargetList.Count; i++)
        {
            SpecEquipFusionTarget tTarget = m_TargetList[i];
            //找出其他材料不为空，且与本轮材料不同品质的物品，并提示
            if (tTarget.m_curColor != -1 && 
                tTarget.m_curColor != tEquip.BaseData.m_color)
            {
                GUIManager.Instance.ShowPopView("NeedSameLevelMaterial");
                return;
            }
        }

        //放置到第一个的位置
        for(int i = 0 ; i < m_TargetList.Count ; i ++)
        {
            if(!bIfPut)
            {
                SpecEquipFusionTarget tTarget = m_TargetList[i];
                if (i < 4)
                {
                    //如果目标为空的话
                    if (tTarget.m_curItemId == 0)
                    {
                        tTarget.UpdateData(tEquip.Uid);
                        m_EquipIdDic[tTarget] = item;
                        bIfPut = true;
                    }
                }
                else if (i == 4)
                {
                    //目标已满，删除第五个目标
                    if (m_EquipIdDic.ContainsKey(tTarget) && 
                        m_EquipIdDic[tTarget]!=null)
                    {
                        m_EquipIdDic[tTarget].Refresh();
                        m_materList.Remove(tTarget.m_curItemId);
                    }
                    tTarget.UpdateData(tEquip.Uid);
                    m_EquipIdDic[tTarget] = item;
                    bIfPut = true;
                }
            }
        }

        m_materList.Add(tEquip.Uid);

        m_EquipQualitySelect.HideWgtAfterAddMaterial();
        m_EquipKindSelect.HideWgtAfterAddMaterial();

        // Recounts when the first material arrives, since its color now filters the list, and when
        // the fifth completes the set, which shows rate and cost.
        if (m_materList.Count <= 1 || m_materList.Count == 5)
        {
            CheckSuccessRate();
            m_Grid.SortAlphabetically();
        }

        for (int i = 0; i < m_SelectableEquipList.Count; ++i)
        {
            int nFirstColor = m_SelectableEquipList[0].m_curQuality;
            if (m_SelectableEquipList[i].m_curQuality != nFirstColor)
            {
                m_Grid.SortAlphabetically();
            }
        }

        //刷新目标列表        
        m_ScrollView.ResetPosition();
    }
}
