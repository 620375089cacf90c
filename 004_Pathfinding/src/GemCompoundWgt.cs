/*
 * Runs a gem-fusion panel. A scrollable list of owned gems feeds four material slots, and the
 * panel shows a success rate, a predicted result and, when the GemstoneCompose feature is open, an
 * extra mould cost before it sends the chosen item ids to the server. Clicking a list entry goes
 * through OnAddMaterial, which fills a slot, lowers that entry's shown count and records the id in
 * m_materList. Clicking a slot goes through OnReturnMaterial, which undoes this, and both paths
 * end in CheckSuccessRate. PlayEffect starts the fusion effects and timers, and UpdateData later
 * rebuilds the list from the item manager and empties every slot.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the panel's UI references and selection state. The nested SpecGemItem and SpecTargetItem
/// reach back into it through the owner reference passed to their constructors, including its
/// private methods.
/// </summary>
public class GemCompoundWgt : CompoundView
{
    private GameObject m_objWgt;

    private UIScrollView m_ScrollView;
    private UIGrid m_Grid;
    private GameObject m_objTemplate;
    /// <summary>
    /// Keyed by the cloned list objects, which are children of m_Grid. UpdateData looks entries up
    /// by grid child index, so the i-th child of the grid must be the i-th entry created.
    /// </summary>
    private Dictionary<GameObject, SpecGemItem> m_GemList;

    /// <summary>
    /// Maps each filled slot to the list entry its gem came from, so returning or replacing that
    /// gem can give the count back. A null value marks a slot whose source was already given back.
    /// </summary>
    private Dictionary<SpecTargetItem, SpecGemItem> m_GemIdDic;
    private Dictionary<GameObject, SpecTargetItem> m_TargetList;
    /// <summary>
    /// The four material slots in order, Target/1 to Target/4. Index 3 is the slot that gets
    /// replaced once the first three are full.
    /// </summary>
    private GameObject[] m_objTargetList = new GameObject[4];
    private SpecTargetItem m_Result;
    private SpecTargetItem m_Mould;
    private GameObject m_objResult;
    private GameObject m_objMould;
    private UIButton m_btnCompound;
    private UIButton m_btnCompoundAll;
    private UIButton m_btnCompoundAuto;
    private UILabel m_lblSuccessRate;
    private UIButton m_btnRule;
    private GameObject m_objCollider;
    private GameObject m_objEffect_Succeess;
    private GameObject m_objEffect_Fail;

    /// <summary>
    /// Count of filled slots. It is recomputed together with m_bSameMaterial by CheckSuccessRate
    /// and read by the compound buttons.
    /// </summary>
    private int m_curMaterialNum;
    private bool m_bSameMaterial;
    /// <summary>
    /// Item ids of the placed gems, one entry per placed gem, sent unchanged by EnsureMaterialCost.
    /// </summary>
    private List<int> m_materList;

    /// <summary>
    /// Whether the player owns enough of the mould item. Only IsCompound changes it, and it starts
    /// true so the check passes until IsCompound has run.
    /// </summary>
    private bool m_IsCompound = true;
    private bool m_bIfSucceed;
    /// <summary>
    /// Result item id, read by PlayAnimation for the prize popup and by SpecTargetItem.InitAniObj
    /// for the animated icon.
    /// </summary>
    public int m_nResultId;
    /// <summary>
    /// True from PlayEffect until UpdateData finishes.
    /// </summary>
    public bool m_IsTween = false;

    public GemCompoundWgt(GameObject obj, CompoundView view)
    {
        // obj is the panel root under which every child path below is looked up.
        m_objWgt = obj;
        WidgetInitWgt();
    }

    private void WidgetInitWgt()
    {
        m_GemList = new Dictionary<GameObject, SpecGemItem>();
        m_GemIdDic = new Dictionary<SpecTargetItem, SpecGemItem>();
        m_TargetList = new Dictionary<GameObject, SpecTargetItem>();
        m_materList = new List<int>();

        m_ScrollView = UIHelper.GetChild<UIScrollView>(m_objWgt, "ItemPanel");
        m_Grid = UIHelper.GetChild<UIGrid>(m_objWgt, "ItemPanel/All");
        m_objTemplate = UIHelper.GetChild(m_objWgt, "ItemPanel/Item");

        // Builds one SpecTargetItem per slot and registers it under its GameObject, so the slot
        // can be found from the object.
        for(int i = 0; i < 4; i++)
        {
            m_objTargetList[i] = UIHelper.GetChild(m_objWgt, string.Format("Target/{0}", i + 1));
            SpecTargetItem targetItem = new SpecTargetItem(m_objTargetList[i], this);
            m_TargetList[m_objTargetList[i]] = targetItem;
        }

        m_objMould = UIHelper.GetChild(m_objWgt, "Target/Mould");
        m_Mould = new SpecTargetItem(m_objMould, this);
        m_objResult = UIHelper.GetChild(m_objWgt, "Target/Target");
        m_Result = new SpecTargetItem(m_objResult, this);
        m_lblSuccessRate = UIHelper.GetChild<UILabel>(m_objWgt, "Target/Lbl_SuccessRate");
        m_btnCompound = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_StartCompound");
        EventDelegate.Add(m_btnCompound.onClick, new EventDelegate.Callback(OnBtnCompoundClick));
        m_btnCompoundAll = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_AllCompound");
        EventDelegate.Add(m_btnCompoundAll.onClick, new EventDelegate.Callback(OnBtnCompoundAllClick));
        m_btnCompoundAuto = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_AutoCompound");
        EventDelegate.Add(m_btnCompoundAuto.onClick, new EventDelegate.Callback(OnBtnCompoundAutoClick));
        m_objCollider = UIHelper.GetChild(m_objWgt, "Pnl_Collider");
        m_objEffect_Succeess = UIHelper.GetChild(m_objWgt, "Target/effect_chenggong");
        m_objEffect_Fail = UIHelper.GetChild(m_objWgt, "Target/effect_shibai");
        // Registers both result effects with NsEffectManager, which PlayEffect later triggers
        // through RunReplayEffect.
        NsEffectManager.SetReplayEffect(m_objEffect_Succeess);
        NsEffectManager.SetReplayEffect(m_objEffect_Fail);
        m_btnRule = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_RuleShow");
        EventDelegate.Add(m_btnRule.onClick, ShowRuleDesc);
    }

    private void ShowRuleDesc()
    {
        // Sends this panel's rule text to RuleView through the logic event dispatcher.
        LogicEventDispatcher.Instance.SendLogicEventForce<RuleView>(LogicEventType.CommonRuleShow, UIHelper.GetReplaceText("CompoundGem"));
    }

    public void ShowWgt()
    {
        m_objWgt.SetActive(true);
        // Repositions after activation so the entries are laid out.
        m_Grid.Reposition();
    }

    /// <summary>
    /// Starts the fusion presentation: effects on the result, the mould and every slot, plus the
    /// success or failure effect chosen by ifSueeccd. Timers then play a second sound after one
    /// real-time second, and call PlayAnimation and UpdateData after 2, so the panel resets itself
    /// without another call. The compound buttons and the rate label are hidden and the collider is
    /// shown until UpdateData reverses this.
    /// </summary>
    public void PlayEffect(bool ifSueeccd)
    {
        m_IsTween = true;
        m_bIfSucceed = ifSueeccd;
        m_Result.PlayEffect();
        m_Mould.PlayEffect();
        if(ifSueeccd)
        {
            NsEffectManager.RunReplayEffect(m_objEffect_Succeess, true);
        }
        else
        {
            NsEffectManager.RunReplayEffect(m_objEffect_Fail, true);
        }
        foreach(var target in m_TargetList.Values)
        {
            target.PlayEffect();
        }
        AudioManager.Instance.Play2DSound("Sound_130034");
        TimerManager.Instance.AddRealTimer("PlaySound", 1f, PlaySound);
        TimerManager.Instance.AddTimer("CompoundGemAni", 2, PlayAnimation);
        TimerManager.Instance.AddTimer("UpdateMatWgt", 2, UpdateData);
        m_btnCompound.gameObject.SetActive(false);
        m_btnCompoundAll.gameObject.SetActive(false);
        m_lblSuccessRate.gameObject.SetActive(false);
        m_objCollider.SetActive(true);
    }

    private void PlaySound()
    {
        AudioManager.Instance.Play2DSound("Sound_130028");
    }

    public void PlayAnimation()
    {
        if(m_bIfSucceed)
        {
            // Only a success pops the prize view for m_nResultId.
            RichPopManager.Instance.PopPrizeByAwardData(m_nResultId, 2, 1);
        }
        foreach(var target in m_TargetList.Values)
        {
            target.HideWgt();
        }
        // Hides the result sprite and clears its texts, so the result slot looks empty until
        // UpdateData resets it.
        m_Result.HideResult();
        m_Result.TemporarilyHide();
    }

    /// <summary>
    /// Hides both the success and the failure animation sprites of the result display and rewinds
    /// their animations.
    /// </summary>
    public void HideAniObj()
    {
        m_Result.HideAniObj();
        m_Result.HideFailAniObj();
    }

    /// <summary>
    /// Rebuilds the list from the item manager's gem uids, then empties the slots, the material ids
    /// and the result preview, and restores the buttons hidden by PlayEffect. With no ItemType.Gem
    /// key, gemNum stays 0 and every existing entry is cleared and hidden.
    /// </summary>
    public void UpdateData()
    {
        m_GemIdDic.Clear();
        ItemManager itemManager = GamePlayer.Instance.GetItemManager();
        int gemNum = 0;
        // Uids already shown in this pass. A repeated uid gets its entry cleared and hidden
        // instead of being shown twice.
        List<Int64> ignoreItem = new List<Int64>();
        if (itemManager.SorList.ContainsKey(ItemType.Gem))
        {
            gemNum = itemManager.SorList[ItemType.Gem].Count;
            for (int i = 0; i < gemNum; i++)
            {
                Int64 uid = itemManager.SorList[ItemType.Gem][i];
                Item item = itemManager.GetItem(uid);
                // Entries are created only when there are more gems than existing entries;
                // existing ones are reused.
                if (i >= m_GemList.Count)
                {
                    GameObject newItem = CloneTemplate(m_objTemplate);
                    newItem.name = item.TempId.ToString();
                    // The clone is parented to the grid before SpecGemItem is built, because its
                    // constructor reads the parent's UIGrid.
                    newItem.transform.parent = m_Grid.transform;
                    SpecGemItem temp = new SpecGemItem(newItem, this);
                    m_GemList.Add(newItem, temp);
                }
                if (!ignoreItem.Contains(item.Uid))
                {
                    // Index i selects both the uid and the grid child, e.g. the third uid fills
                    // the third grid child.
                    m_GemList[m_Grid.transform.GetChild(i).gameObject].UpdateData(item);
                    ignoreItem.Add(item.Uid);
                }
                else
                {
                    m_GemList[m_Grid.transform.GetChild(i).gameObject].Reset();
                    m_GemList[m_Grid.transform.GetChild(i).gameObject].HideWgt();
                }
            }
        }
        // Entries left over from a larger earlier list are cleared and hidden, e.g. 5 entries and
        // 3 gems hide entries 3 and 4.
        for (int i = gemNum; i < m_GemList.Count; ++i)
        {
            m_GemList[m_Grid.transform.GetChild(i).gameObject].Reset();
            m_GemList[m_Grid.transform.GetChild(i).gameObject].HideWgt();
        }

        // Shows every slot again, since PlayAnimation hid them, and empties it, so
        // CheckSuccessRate then counts zero materials.
        for (int i = 0; i < 4; i++)
        {
            m_TargetList[m_objTargetList[i]].ShowWgt();
            m_TargetList[m_objTargetList[i]].Reset();
        }

        CheckSuccessRate();

        m_Result.Reset();
        m_Result.HideAniObj();
        m_Result.HideFailAniObj();

        if (VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.GemstoneCompose))
        {
            m_objMould.SetActive(true);
            m_Mould.Reset();
        }
        else
        {
            m_objMould.SetActive(false);
        }

        // Cleared after the slots are emptied, so the material ids and the slots agree again.
        m_materList.Clear();
        m_Grid.Reposition();
        m_btnCompound.gameObject.SetActive(true);
        m_btnCompoundAll.gameObject.SetActive(true);
        m_objCollider.SetActive(false);
        m_objCollider.SetActive(false);
        m_objEffect_Succeess.SetActive(false);
        m_objEffect_Fail.SetActive(false);
        m_IsTween = false;
    }

    /// <summary>
    /// Makes the same material-count checks as OnBtnCompoundClick, but skips the mould check and
    /// the cost confirmation popup.
    /// </summary>
    public void OnBtnCompoundClickNoTip()
    {
        // Two identical gems are enough, while mixed gems need all four; e.g. two of one id pass,
        // but one each of two ids does not.
        int num = 0;
        if (m_bSameMaterial)
        {
            num = 2;
        }
        else
        {
            num = 4;
        }
        if (m_curMaterialNum < num)
        {
            GUIManager.Instance.ShowPopView("MaterialNotEnough");
        }
        else if (m_materList.Count >= num)
        {
            EnsureMaterialCost();
        }
    }

    public void OnBtnCompoundClick()
    {
        int num = 0;
        if (m_bSameMaterial)
        {
            num = 2;
        }
        else
        {
            num = 4;
        }
        if(m_curMaterialNum < num)
        {
            GUIManager.Instance.ShowPopView("MaterialNotEnough");
        }
        else if (!m_IsCompound)
        {
            if (VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.GemstoneCompose))
            {
                GUIManager.Instance.ShowPopView("MaterialNotEnough");
            }
        }
        else if (m_materList.Count >= num)
        {
            // With the cost tip enabled, EnsureMaterialCost becomes the popup's confirm callback
            // instead of running at once.
            if(VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.TipShowCostMaterial))
            {
                GUIManager.Instance.ShowPopView(POP_TYPE.Materail, "Synthesis", EnsureMaterialCost);
            }
            else
            {
                EnsureMaterialCost();
            }
        }
    }

    /// <summary>
    /// params object[] lets this serve as a popup callback; args is not read, and the current
    /// m_materList is sent.
    /// </summary>
    void EnsureMaterialCost(params object[] args)
    {
        AudioManager.Instance.Play2DSound("Sound_130027");
        NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendGemFusion(m_materList);
    }

    /// <summary>
    /// Fills the slots automatically by simulating clicks on list entries in three passes, stopping
    /// once gemNum reaches 4. gemNum counts only clicks issued here, not gems already in slots.
    /// Each click goes through OnAddMaterial, so a click after the first three slots are full
    /// replaces slot 3, and a click of the wrong level is rejected there but still counted.
    /// </summary>
    public void OnBtnCompoundAllClick()
    {
        int gemNum = 0;
        List<SpecGemItem> list = new List<SpecGemItem>();
        list.AddRange(m_GemList.Values);
        int fusionGemLevel = 0;
        int compoundItemId = 0;
        // A required level comes from the fusion manager when auto fusion is on, but any filled
        // slot overrides it with its own level.
        if (GamePlayer.Instance.GetFusionManager().IsAutoFusionGem)
        {
            fusionGemLevel = GamePlayer.Instance.GetFusionManager().GetEnableFusionGemLevel();
        }
        // The last filled slot sets compoundItemId, so pass one prefers more of the gem already
        // chosen.
        foreach (var target in m_TargetList.Values)
        {
            if (target.m_curLevel > 0)
            {
                fusionGemLevel = target.m_curLevel;
            }
            if (target.m_curItemId != 0)
            {
                compoundItemId = target.m_curItemId;
            }
        }
        for (int i = 0; i < m_GemList.Count; i++)
        {
            if (gemNum >= 4)
            {
                break;
            }
            // Skips level 10 gems, matching the limit in SpecGemItem.OnBtnItemClick. Entries with
            // no item are the ones UpdateData or OnHideOp cleared.
            if (list[i].m_curLevel >= 10)
            {
                continue;
            }
            if (list[i].m_curItem == null)
            {
                continue;
            }
            if (fusionGemLevel > 0)
            {
                if (list[i].m_curLevel != fusionGemLevel)
                {
                    continue;
                }
            }
            if (list[i].m_curItem.TempId == compoundItemId)
            {
                // gemCount is fixed before clicking, because each click lowers m_curNum. For
                // example, m_curNum 3 with gemNum 0 gives 3 clicks, and m_curNum 6 with gemNum 1
                // gives 3.
                int gemCount = list[i].m_curNum > 4 ? (4 - gemNum) : (list[i].m_curNum - gemNum);
                for (int j = 0; j < gemCount; j++)
                {
                    list[i].OnBtnItemClick();
                    gemNum++;
                }
            }

        }
        // Pass two walks back from the end and tops up to four from any entry with at least four
        // left; e.g. gemNum 1 leads to 3 clicks.
        for (int i = list.Count - 1; i >= 0; i--)
        {
            if (gemNum >= 4)
            {
                break;
            }
            if (list[i].m_curLevel >= 10)
            {
                continue;
            }
            if (list[i].m_curItem == null)
            {
                continue;
            }
            if (fusionGemLevel > 0)
            {
                if (list[i].m_curLevel != fusionGemLevel)
                {
                    continue;
                }
            }
            if (list[i].m_curNum >= 4)
            {
                for (int j = gemNum; j < 4; j++)
                {
                    list[i].OnBtnItemClick();
                    gemNum++;
                }
            }
        }
        // Pass three clicks every remaining gem of each matching entry. After the first entry is
        // clicked, removeId holds later entries to that entry's level.
        int removeId = -1;
        if (gemNum < 4)
        {
            for (int i = list.Count - 1; i >= 0; i--)
            {
                if (removeId >= 0)
                {
                    if (list[i].m_curLevel != removeId)
                    {
                        continue;
                    }
                }
                if (list[i].m_curLevel >= 10)
                {
                    continue;
                }
                if (gemNum >= 4)
                {
                    break;
                }
                if (list[i].m_curItem == null)
                {
                    continue;
                }
                if (fusionGemLevel > 0)
                {
                    if (list[i].m_curLevel != fusionGemLevel)
                    {
                        continue;
                    }
                }
                // This loop has no cap at 4: gemNum 2 with m_curNum 3 issues 3 clicks, and the
                // last one lands in slot 3.
                int gemCount = list[i].m_curNum;
                for (int j = 0; j < gemCount; j++)
                {
                    list[i].OnBtnItemClick();
                    removeId = list[i].m_curLevel;
                    gemNum++;
                }
            }
        }
    }

    private void OnBtnCompoundAutoClick()
    {
        GUIManager.Instance.ShowView<CompoundGemAutoView>();
    }

    /// <summary>
    /// Recounts the slots, then shows either the empty state or a preview of the rate, the result
    /// and the mould cost. It ends in HideOtherGem so the list matches the slots.
    /// </summary>
    private void CheckSuccessRate()
    {
        m_curMaterialNum = 0;
        int curMaterialId = 0;
        m_bSameMaterial = true;
        for (int i = 0; i < m_objTargetList.Length; i++)
        {
            SpecTargetItem temp = m_TargetList[m_objTargetList[i]];
            if (temp.m_curItemId != 0)
            {
                m_curMaterialNum++;
                // Each filled slot is compared with the previous filled one, so any difference
                // clears m_bSameMaterial. curMaterialId ends as the last filled slot's id.
                if (curMaterialId != 0)
                {
                    if (temp.m_curItemId != curMaterialId)
                    {
                        m_bSameMaterial = false;
                    }
                }
                curMaterialId = temp.m_curItemId;
            }
        }
        int num = 0;
        if (m_bSameMaterial)
        {
            num = 2;
        }
        else
        {
            num = 4;
        }
        // Below the threshold, the label is hidden showing 0, the compound button is darkened and
        // the result preview is cleared.
        if (m_curMaterialNum < num)
        {
            m_lblSuccessRate.gameObject.SetActive(false);
            m_lblSuccessRate.text = string.Format("{0}：{1}", DataManager.Instance.LanguageContainer.GetText("SuccessRate"), 0);
            m_lblSuccessRate.color = Color.red;
            UIHelper.SetButtonColor(m_btnCompound, Color.black);
            m_Result.Reset();
            if (VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.GemstoneCompose))
            {
                m_objMould.SetActive(true);
                m_Mould.Reset();
            }
            else
            {
                m_objMould.SetActive(false);
            }
        }
        else
        {
            m_lblSuccessRate.gameObject.SetActive(true);
            // The rate is 25 per filled slot: 2 identical gems show 50%, and 4 gems show 100% in
            // green; anything below 4 stays red.
            m_lblSuccessRate.text = string.Format("{0}：{1}%", DataManager.Instance.LanguageContainer.GetText("SuccessRate"), m_curMaterialNum * 25);
            if (m_curMaterialNum == 4)
            {
                m_lblSuccessRate.color = ColorDef.Green;
            }
            else
            {
                m_lblSuccessRate.color = Color.red;
            }
            // With GemstoneCompose open, the button colour is left to IsCompound through GetMould
            // below.
            if (!VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.GemstoneCompose))
            {
                UIHelper.SetButtonColor(m_btnCompound, Color.white);
            }
            // The level and next id come from the last filled slot. OnAddMaterial keeps all slots
            // at one level, so the preview level is that level plus one.
            ItemDesc temp = DataManager.Instance.ItemDescContainer.GetItemData(curMaterialId);
            int resultId = temp.m_nextID;
            if (m_bSameMaterial)
            {
                // Identical gems preview the concrete m_nextID item, while mixed gems preview a
                // random gem of the next level.
                m_Result.UpdateResult(false, resultId, temp.m_itemLv + 1);
            }
            else
            {
                m_Result.UpdateResult(true, 0, temp.m_itemLv + 1);
            }
            if (VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.GemstoneCompose))
            {
                GetMould(temp.m_itemLv + 1);
            }
        }
        HideOtherGem();
    }

    /// <summary>
    /// Reads the mould cost text for the target level, takes fields 0 and 2 through XmlHelper as
    /// the item id and the needed count, shows them on m_Mould and compares them with the player's
    /// stock.
    /// </summary>
    private void GetMould(int level)
    {
        string Temptext = string.Empty;
        Temptext = m_Mould.GetNeedNum(level);
        int id = XmlHelper.GetIntValue(Temptext, 0);
        int num = XmlHelper.GetIntValue(Temptext, 2);
        m_Mould.UpdateMould(id, level, num);
        int haveNum = GamePlayer.Instance.GetItemManager().GetItemCount(id);
        IsCompound(haveNum, num);
    }

    /// <summary>
    /// num is the owned count and itemNum the needed count; e.g. 3 owned and 5 needed darkens the
    /// button and makes OnBtnCompoundClick refuse.
    /// </summary>
    private void IsCompound(int num, int itemNum)
    {
        if (num >= itemNum)
        {
            UIHelper.SetButtonColor(m_btnCompound, Color.white);
            m_IsCompound = true;
        }
        else
        {
            UIHelper.SetButtonColor(m_btnCompound, Color.black);
            m_IsCompound = false;
        }
    }

    /// <summary>
    /// Called when a slot is clicked. m_Mould and m_Result are never keys of m_GemIdDic, so clicks
    /// on them do nothing. Returning a gem gives it back to its list entry, drops one matching id
    /// from m_materList (List.Remove takes the first occurrence) and empties the slot.
    /// </summary>
    private void OnReturnMaterial(SpecTargetItem item)
    {
        if(m_GemIdDic.ContainsKey(item) && item.m_curItemId != 0)
        {
            m_GemIdDic[item].Refresh();
            m_GemIdDic[item] = null;
            m_materList.Remove(item.m_curItemId);
            item.Reset();
            CheckSuccessRate();
            AudioManager.Instance.Play2DSound("Sound_130026");
        }
    }

    /// <summary>
    /// 只允许相同等级的宝石进行合成
    /// </summary>
    private void HideOtherGem()
    {
        // requestLvl ends as the level of the last filled slot, or -1 when all slots are empty.
        int requestLvl = -1;
        for (int i = 0; i < m_objTargetList.Length; i++)
        {
            SpecTargetItem temp = m_TargetList[m_objTargetList[i]];
            if (temp.m_curLevel > 0)
            {
                requestLvl = temp.m_curLevel;
            }
        }
        // While any material is placed, entries of other levels are hidden and flagged
        // m_bTempHide, so the restore branch below can bring them back.
        if (m_materList.Count > 0)
        {
            foreach (var item in m_GemList.Values)
            {
                if (requestLvl >= 0 && item.m_curLevel != requestLvl)
                {
                    item.m_bTempHide = true;
                    item.HideWgt();
                }
            }
            m_ScrollView.ResetPosition();
        }
        else
        {
            // With nothing placed, RefreshWgt reruns UpdateData on flagged entries, which also
            // resets their shown count to the item's real count.
            foreach (var item in m_GemList.Values)
            {
                item.RefreshWgt();
            }
        }
    }

    /// <summary>
    /// Clears each entry's item, so clicks on it do nothing and RefreshWgt skips it until
    /// UpdateData assigns items again.
    /// </summary>
    public void OnHideOp()
    {
        foreach (var item in m_GemList.Values)
        {
            item.Reset();
        }
    }

    private void OnAddMaterial(int tempId, SpecGemItem item)
    {
        bool hasAdd = false;
        ItemDesc gemInfo = DataManager.Instance.ItemDescContainer.GetItemData(tempId);
        // Rejects a gem whose level differs from any filled slot. Empty slots hold level -1 and
        // never block.
        for (int i = 0; i < m_objTargetList.Length; i++)
        {
            SpecTargetItem temp = m_TargetList[m_objTargetList[i]];
            if (temp.m_curLevel != -1 && temp.m_curLevel != gemInfo.m_itemLv)
            {
                GUIManager.Instance.ShowPopView("NeedSameLevelMaterial");
                return;
            }
        }
        // Fills the first empty slot among the first three. When all three are full, slot 3 is
        // taken anyway, and a gem already there is first returned to its entry and its id dropped
        // from m_materList.
        for (int i = 0; i < m_objTargetList.Length; i++)
        {
            if (!hasAdd)
            {
                SpecTargetItem temp = m_TargetList[m_objTargetList[i]];
                if (i < 3)
                {
                    if (temp.m_curItemId == 0)
                    {
                        temp.UpdateData(tempId);
                        m_GemIdDic[temp] = item;
                        item.SubItem();
                        hasAdd = true;
                    }
                }
                else if (i == 3)
                {
                    if (m_GemIdDic.ContainsKey(temp) && m_GemIdDic[temp] != null)
                    {
                        m_GemIdDic[temp].Refresh();
                        m_GemIdDic[temp] = null;
                        m_materList.Remove(temp.m_curItemId);
                    }
                    temp.UpdateData(tempId);
                    m_GemIdDic[temp] = item;
                    item.SubItem();
                    hasAdd = true;
                }
            }
        }
        // Each accepted click adds exactly one id here, because the last slot always accepts.
        m_materList.Add(tempId);
        CheckSuccessRate();
    }

    /// <summary>
    /// One entry in the gem list. m_curNum is the count still shown as available: SubItem lowers it
    /// when a gem goes into a slot, and Refresh raises it when one comes back, never above the
    /// item's Num.
    /// </summary>
    public class SpecGemItem
    {
        private GameObject m_obj;

        private GemCompoundWgt m_GemCompoundWgt;
        private UISprite m_sprGem;
        private UISprite m_sprRank;
        private UISprite m_sprEffect;
        private UILabel m_lblNum;
        private UILabel m_lblName;
        private UIButton m_btnItem;
        private UIGrid m_Grid;
        public Item m_curItem;
        public int m_curNum;
        public int m_curLevel;
        // 用于刷新时的显隐
        public bool m_bTempHide = false;

        public SpecGemItem(GameObject obj, GemCompoundWgt wgt)
        {
            m_obj = obj;
            m_GemCompoundWgt = wgt;
            WidgetInit();
        }

        private void WidgetInit()
        {
            m_btnItem = m_obj.GetComponent<UIButton>();
            EventDelegate.Add(m_btnItem.onClick, new EventDelegate.Callback(OnBtnItemClick));
            m_sprGem = UIHelper.GetChild<UISprite>(m_obj, "Spr_Gem");
            m_sprRank = UIHelper.GetChild<UISprite>(m_obj, "Spr_Gem/Spr_Rank");
            m_sprEffect = UIHelper.GetChild<UISprite>(m_obj, "Spr_Gem/sprEffect");
            m_lblNum = UIHelper.GetChild<UILabel>(m_obj, "Spr_Gem/Lbl_Num");
            m_lblName = UIHelper.GetChild<UILabel>(m_obj, "Lbl_Name");
            // Needs the object to be parented already; the owner's UpdateData parents each clone
            // before constructing this.
            m_Grid = m_obj.transform.parent.GetComponent<UIGrid>();
        }

        /// <summary>
        /// Resets m_curNum to item.Num and clears m_bTempHide, which discards any earlier SubItem
        /// decrements.
        /// </summary>
        public void UpdateData(Item item)
        {
            m_curItem = item;
            m_curLevel = item.BaseData.m_itemLv;
            m_obj.SetActive(true);
            m_Grid.Reposition();
            UIHelper.SetItemIcon(m_sprGem, item.BaseData.m_resCode);
            UIHelper.SetItemEffect(m_sprEffect, item.BaseData.m_color);
            m_sprRank.spriteName = UIHelper.GetQualityIcon(item.BaseData.m_color);
            m_lblName.text = item.BaseData.m_name;
            m_lblNum.text = item.Num.ToString();
            m_lblName.color = UIHelper.GetQualityColor(m_curItem.BaseData.m_color);
            m_curNum = item.Num;

            m_bTempHide = false;
        }

        public void Refresh()
        {
            // Capped by the item's real count, e.g. Num 5 with m_curNum 5 leaves it unchanged.
            if(m_curNum < m_curItem.Num)
            {
                m_curNum++;
                m_lblNum.text = m_curNum.ToString();
                if(m_curNum > 0)
                {
                    ShowWgt();
                }
            }
        }

        public void RefreshWgt()
        {
            if(m_curItem != null && m_bTempHide && m_curItem != null)
            {
                UpdateData(m_curItem);
            }
        }

        private void ShowWgt()
        {
            m_obj.SetActive(true);
            m_Grid.Reposition();
        }

        public void HideWgt()
        {
            m_obj.SetActive(false);
            m_Grid.Reposition();
        }

        public void Reset()
        {
            m_curItem = null;
        }

        /// <summary>
        /// At zero, the entry is hidden and flagged, so HideOtherGem can restore it through
        /// RefreshWgt once no material remains.
        /// </summary>
        public void SubItem()
        {
            m_curNum--;
            m_lblNum.text = m_curNum.ToString();
            if(m_curNum == 0)
            {
                m_bTempHide = true;
                HideWgt();
            }
        }

        /// <summary>
        /// Level 10 gems only show the max-level popup; lower gems go to the owner's OnAddMaterial.
        /// </summary>
        public void OnBtnItemClick()
        {
            if(m_curItem != null)
            {
                if(m_curItem.BaseData.m_itemLv < 10)
                {
                    AudioManager.Instance.Play2DSound("Sound_130026");
                    m_GemCompoundWgt.OnAddMaterial(m_curItem.TempId, this);
                }
                else
                {
                    GUIManager.Instance.ShowPopView("IsMaxLevel");
                }
            }
        }
    }

    /// <summary>
    /// Shared by the four material slots, the mould display and the result display. An empty slot
    /// has m_curItemId 0 and m_curLevel -1, the values Reset restores and the owner checks for.
    /// </summary>
    public class SpecTargetItem
    {
        private GameObject m_obj;

        private GemCompoundWgt m_GemCompoundWgt;
        private UISprite m_sprGem;
        private UISprite m_sprRank;
        private UISprite m_sprEffect;
        private UILabel m_lblName;
        private UIButton m_btnItem;
        private UILabel m_lblRemain;
        private UISprite m_objRandom;
        private GameObject m_objEffect;
        public int m_curItemId;
        public int m_curLevel = -1;
        /// <summary>
        /// Quality colour, reused by the animation objects in InitAniObj and InitFailAniObj.
        /// </summary>
        private int m_curColor;


        public SpecTargetItem(GameObject obj, GemCompoundWgt wgt)
        {
            m_obj = obj;
            m_GemCompoundWgt = wgt;
            WidgetInit();
        }

        private void WidgetInit()
        {
            m_btnItem = m_obj.GetComponent<UIButton>();
            EventDelegate.Add(m_btnItem.onClick, new EventDelegate.Callback(OnBtnItemClick));
            m_sprGem = UIHelper.GetChild<UISprite>(m_obj, "Spr_Gem");
            m_sprRank = UIHelper.GetChild<UISprite>(m_obj, "Spr_Gem/Spr_Rank");
            m_sprEffect = UIHelper.GetChild<UISprite>(m_obj, "Spr_Gem/sprEffect");
            m_lblName = UIHelper.GetChild<UILabel>(m_obj, "Lbl_Name");
            m_lblRemain = UIHelper.GetChild<UILabel>(m_obj, "Spr_Gem/Lbl_Num");
            m_objRandom = UIHelper.GetChild<UISprite>(m_obj, "Random");
            m_objEffect = UIHelper.GetChild(m_obj, "Effect");
        }

        public void UpdateData(int itemId)
        {
            m_objEffect.SetActive(false);
            m_curItemId = itemId;
            ItemDesc gemInfo = DataManager.Instance.ItemDescContainer.GetItemData(itemId);
            m_curColor = gemInfo.m_color;
            m_curLevel = gemInfo.m_itemLv;
            m_obj.SetActive(true);
            m_sprGem.gameObject.SetActive(true);
            UIHelper.SetItemIcon(m_sprGem, gemInfo.m_resCode);
            UIHelper.SetItemEffect(m_sprEffect, gemInfo.m_color);
            m_sprRank.spriteName = UIHelper.GetQualityIcon(gemInfo.m_color);
            m_lblName.text = gemInfo.m_name;
            m_lblName.color = UIHelper.GetQualityColor(gemInfo.m_color);
            // The remaining-count label is filled but then hidden for material slots.
            m_lblRemain.text = string.Format("{0}/{1}", 1, GamePlayer.Instance.GetItemManager().GetItemCount(itemId));
            m_lblRemain.gameObject.SetActive(false);
            m_objRandom.gameObject.SetActive(false);
        }

        public void UpdateResult(bool ifRandom, int id, int level)
        {
            m_objEffect.SetActive(false);
            if (ifRandom)
            {
                m_obj.SetActive(true);
                m_sprGem.gameObject.SetActive(true);
                UIHelper.SetRandomGemIcon(m_sprGem, level);
                m_lblName.text = UIHelper.GetReplaceText("RandomHigherLevelGem", level);
                // Maps the target level to a quality for the random preview: up to 2 gives 1, up
                // to 4 gives 2, up to 6 gives 3, and higher gives 4; e.g. level 5 gives 3.
                int qualityNum = 0;
                if(level <= 2)
                {
                    qualityNum = 1;
                }
                else if(level <= 4)
                {
                    qualityNum = 2;
                }
                else if (level <= 6)
                {
                    qualityNum = 3;
                }
                else
                {
                    qualityNum = 4;
                }
                UIHelper.SetItemEffect(m_sprEffect, qualityNum);
                m_curColor = qualityNum;
            }
            else
            {
                m_obj.SetActive(true);
                m_sprGem.gameObject.SetActive(true);
                ItemDesc gemInfo = DataManager.Instance.ItemDescContainer.GetItemData(id);
                m_curColor = gemInfo.m_color;
                UIHelper.SetItemIcon(m_sprGem, gemInfo.m_resCode);
                UIHelper.SetItemEffect(m_sprEffect, gemInfo.m_color);
                m_sprRank.spriteName = UIHelper.GetQualityIcon(gemInfo.m_color);
                m_lblName.text = gemInfo.m_name;
                m_lblName.color = UIHelper.GetQualityColor(gemInfo.m_color);
                m_lblRemain.text = string.Empty;
            }
        }

        public void UpdateMould(int id, int level, int num)
        {
            m_obj.SetActive(true);
            m_sprGem.gameObject.SetActive(true);
            UIHelper.SetRandomGemIcon(m_sprGem, level);
            ItemDesc gemInfo = DataManager.Instance.ItemDescContainer.GetItemData(id);
            int itemNum = GamePlayer.Instance.GetItemManager().GetItemCount(id);
            m_curColor = gemInfo.m_color;
            UIHelper.SetItemIcon(m_sprGem, gemInfo.m_resCode);
            UIHelper.SetItemEffect(m_sprEffect, gemInfo.m_color);
            m_sprRank.spriteName = UIHelper.GetQualityIcon(gemInfo.m_color);
            m_lblName.text = gemInfo.m_name;
            m_lblName.color = UIHelper.GetQualityColor(gemInfo.m_color);
            // NGUI colour tags show owned/needed in green when enough is owned and in red
            // otherwise, e.g. 3/5 in red.
            if (itemNum >= num)
            {
                m_lblRemain.text = string.Format("[00ff00]{0}/{1}[-]", itemNum, num);
            }
            else
            {
                m_lblRemain.text = string.Format("[ff0000]{0}/{1}[-]", itemNum, num);
            }
        }

        /// <summary>
        /// Returns the configured extra cost for target levels 2 to 10, and null for any other
        /// level.
        /// </summary>
        public string GetNeedNum(int level)
        {
            if(level == 2)
            {
                return CommonDefine.GemstoneDefine.m_ExtraConsumption2;
            }
            else if (level == 3)
            {
                return CommonDefine.GemstoneDefine.m_ExtraConsumption3;
            }
            else if (level == 4)
            {
                return CommonDefine.GemstoneDefine.m_ExtraConsumption4;
            }
            else if (level == 5)
            {
                return CommonDefine.GemstoneDefine.m_ExtraConsumption5;
            }
            else if (level == 6)
            {
                return CommonDefine.GemstoneDefine.m_ExtraConsumption6;
            }
            else if (level == 7)
            {
                return CommonDefine.GemstoneDefine.m_ExtraConsumption7;
            }
            else if (level == 8)
            {
                return CommonDefine.GemstoneDefine.m_ExtraConsumption8;
            }
            else if (level == 9)
            {
                return CommonDefine.GemstoneDefine.m_ExtraConsumption9;
            }
            else if (level == 10)
            {
                return CommonDefine.GemstoneDefine.m_ExtraConsumption10;
            }
            return null;
        }

        public void ShowWgt()
        {
            m_obj.SetActive(true);
        }

        public void HideWgt()
        {
            m_obj.SetActive(false);
            m_objEffect.SetActive(false);
        }

        public void PlayEffect()
        {
            m_objEffect.SetActive(true);
        }

        public void InitAniObj()
        {
            UISprite aniGem = UIHelper.GetChild<UISprite>(m_obj, "Spr_GemTemp");
            UISprite aniRank = UIHelper.GetChild<UISprite>(m_obj, "Spr_GemTemp/Spr_Rank");
            UISprite aniEffect = UIHelper.GetChild<UISprite>(m_obj, "Spr_GemTemp/sprEffect");
            // Uses the result item's icon when m_nResultId is set; otherwise it copies the sprite
            // currently shown.
            if (m_GemCompoundWgt.m_nResultId != 0)
            {
                var gemData = DataManager.Instance.ItemDescContainer.GetItemData(m_GemCompoundWgt.m_nResultId);
                if (gemData != null)
                {
                    UIHelper.SetItemIcon(aniGem, gemData.m_resCode);
                }
            }
            else
            {
                UIHelper.SetItemIcon(aniGem, m_sprGem.spriteName);
            }
            UIHelper.SetItemEffect(aniEffect, m_curColor);
            aniRank.spriteName = UIHelper.GetQualityIcon(m_curColor);
            aniGem.gameObject.SetActive(true);
            Animation play = aniGem.transform.GetComponent<Animation>();
            play.Play();
        }

        public void HideAniObj()
        {
            UISprite aniGem = UIHelper.GetChild<UISprite>(m_obj, "Spr_GemTemp");
            aniGem.gameObject.SetActive(false);
            Animation play = aniGem.transform.GetComponent<Animation>();
            play.Rewind();
        }

        public void InitFailAniObj()
        {
            UISprite aniGem = UIHelper.GetChild<UISprite>(m_obj, "Spr_GemTemp2");
            UISprite aniRank = UIHelper.GetChild<UISprite>(m_obj, "Spr_GemTemp/Spr_Rank");
            UISprite aniEffect = UIHelper.GetChild<UISprite>(m_obj, "Spr_GemTemp/sprEffect");
            UIHelper.SetItemIcon(aniGem, m_sprGem.spriteName);
            UIHelper.SetItemEffect(aniEffect, m_curColor);
            aniRank.spriteName = UIHelper.GetQualityIcon(m_curColor);
            aniGem.gameObject.SetActive(true);
            Animation play = aniGem.transform.GetComponent<Animation>();
            play.Play();
            // The failure text appears one second after the animation starts.
            TimerManager.Instance.AddTimer("ShowFusionGemFail", 1f, ShowFusionGemFail);
        }

        private void ShowFusionGemFail()
        {
            GUIManager.Instance.ShowFloatView("FusionGemFail");
        }

        public void HideFailAniObj()
        {
            UISprite aniGem = UIHelper.GetChild<UISprite>(m_obj, "Spr_GemTemp2");
            aniGem.gameObject.SetActive(false);
            Animation play = aniGem.transform.GetComponent<Animation>();
            play.Rewind();
        }

        public void HideResult()
        {
            m_sprGem.gameObject.SetActive(false);
            m_objEffect.SetActive(false);
        }

        /// <summary>
        /// Clears only the texts; the slot's id and level stay until Reset.
        /// </summary>
        public void TemporarilyHide()
        {
            m_lblRemain.text = string.Empty;
            m_lblName.text = string.Empty;
        }

        public void Reset()
        {
            m_objEffect.SetActive(false);
            m_curItemId = 0;
            m_curLevel = -1;
            m_lblName.text = string.Empty;
            m_sprGem.gameObject.SetActive(false);
            m_objRandom.gameObject.SetActive(false);
        }

        private void OnBtnItemClick()
        {
            // Forwarded to the owner, which ignores any slot that is not a key of m_GemIdDic.
            m_GemCompoundWgt.OnReturnMaterial(this);
        }
    }
}
