/*
 * Keeps the player's equipment keyed by uid, plus two views derived from it: an ordered uid list
 * that most queries walk, and a map from worn equip uid to hero uid. Server-driven changes arrive
 * through Init, AddEquipData, DeleteEquipData, UpdateEquipData and UnLoadEquip. All of these
 * except Init end with RefreshEquipSort, which rebuilds the worn map, reorders the list and then
 * asks the backpack to sort, before a logic event is raised. Queries such as GetEquipListByType
 * and CheckEquipShouldChange read those views, so they reflect the last refresh rather than the
 * dictionary itself. Gem upgrade and refine are sent as requests through PlayerNetLogic, and the
 * matching OnReceive methods apply the reply, give feedback through UpdateOpIndex and raise an
 * update event.
 */
using System.Collections.Generic;
using netData;
public class EquipManager
{
    private Dictionary<long, Equip> m_EquipDic;
    /// <summary>
    /// Uids added through AddEquipData since the last ClearNewList, each held at most once;
    /// DeleteEquipData also drops removed uids from it.
    /// </summary>
    public List<long> m_nNewList = new List<long>();

    /// <summary>
    /// Last operation passed to UpdateOpIndex, which is the only place in this class that writes
    /// it.
    /// </summary>
    public EquipOpType m_curOpIndex;
    public EquipData m_nCurRankEquip;

    /// <summary>
    /// Equip uids in display order, built by SortEquipList; kinds 7 through 10 are never placed
    /// here, so every query that walks this list skips those kinds.
    /// </summary>
    private List<long> m_SortEquipDic = new List<long>();
    // Equip uid -> hero uid
    private Dictionary<long, long> m_EquipWore = new Dictionary<long, long>();
    public EquipManager()
    {
        m_EquipDic = new Dictionary<long, Equip>();
    }

    public Dictionary<long, Equip> EquipDic { get { return m_EquipDic; } }
    public List<long> SortEquipDic { get { return m_SortEquipDic; } }
    public Dictionary<long, long> EquipWore { get { return m_EquipWore; } }

    /// <summary>
    /// Replaces the whole dictionary with the given list, and a null list leaves it empty. Every
    /// kind is stored, including 7 through 10. Neither the worn map nor the ordered list is rebuilt
    /// here, so both stay as they were until RefreshEquipSort runs.
    /// </summary>
    public void Init(List<EquipData> equipList)
    {
        m_EquipDic.Clear();
        if (null != equipList)
        {
            for (int index = 0; index < equipList.Count; index++)
            {
                Equip equip = new Equip(equipList[index]);
                m_EquipDic[equip.Uid] = equip;
            }
        }
    }

    /// <summary>
    /// Rebuilds the worn map from scratch by reading each hero's equipment slots, skipping uids
    /// that are not in the dictionary. If the hero manager or its list is missing, the map is left
    /// empty. When two heroes list the same uid, the hero enumerated later wins.
    /// </summary>
    public void RefreshWoreEquipList()
    {
        m_EquipWore.Clear();

        HeroManager heroManager = GamePlayer.Instance.GetHeroManager();
        if(null == heroManager || null == heroManager.HeroList)
        {
            return;
        }

        foreach(Hero hero in heroManager.HeroList.Values)
        {
            foreach(long equipUid in hero.EquipData.Values)
            {
                if (IsExistEquip(equipUid))
                {
                    m_EquipWore[equipUid] = hero.Uid;
                }
            }
        }
    }

    /// <summary>
    /// Each eligible uid is appended at slot index, which is always the last slot, and is then
    /// compared through the captured equip with every earlier slot. Whenever it outranks the uid in
    /// slot i, slot i and the last slot trade places. Worn (OwnerUid nonzero) ranks ahead of
    /// unworn. Within the same worn state the order is higher m_color, then higher m_reqLv, then
    /// higher FightValue, and equal values never swap. Example: list [A] with A unworn plus a new
    /// worn C gives [C, A].
    /// </summary>
    public void SortEquipList()
    {
        m_SortEquipDic.Clear();
        int index = 0;
        foreach (long euqipUid in m_EquipDic.Keys)
        {
            Equip equip = GetEquip(euqipUid);
			// Kinds 7 through 10 are left out of the ordered list entirely.
			if (equip.BaseData.m_kind == 7 ||
			    equip.BaseData.m_kind == 8 ||
			    equip.BaseData.m_kind == 9 || 10 == equip.BaseData.m_kind)
				continue;

            m_SortEquipDic.Add(euqipUid);

            for (int i = 0; i < index; i++)
            {
                long temp;
                if(equip.OwnerUid != 0 && GetEquip(m_SortEquipDic[i]).OwnerUid == 0)
                {
                    temp = m_SortEquipDic[i];
                    m_SortEquipDic[i] = m_SortEquipDic[index];
                    m_SortEquipDic[index] = temp;
                }
                else if ((equip.OwnerUid != 0 && GetEquip(m_SortEquipDic[i]).OwnerUid != 0)
                        || (equip.OwnerUid == 0 && GetEquip(m_SortEquipDic[i]).OwnerUid == 0))
                {
                    if(equip.BaseData.m_color > GetEquip(m_SortEquipDic[i]).BaseData.m_color)
                    {
                        temp = m_SortEquipDic[i];
                        m_SortEquipDic[i] = m_SortEquipDic[index];
                        m_SortEquipDic[index] = temp;
                    }
                    else if(equip.BaseData.m_color == GetEquip(m_SortEquipDic[i]).BaseData.m_color)
                    {
                        if(equip.BaseData.m_reqLv > GetEquip(m_SortEquipDic[i]).BaseData.m_reqLv)
                        {
                            temp = m_SortEquipDic[i];
                            m_SortEquipDic[i] = m_SortEquipDic[index];
                            m_SortEquipDic[index] = temp;
                        }
                        else if(equip.BaseData.m_reqLv == GetEquip(m_SortEquipDic[i]).BaseData.m_reqLv)
                        {
                            if(equip.FightValue > GetEquip(m_SortEquipDic[i]).FightValue)
                            {
                                temp = m_SortEquipDic[i];
                                m_SortEquipDic[i] = m_SortEquipDic[index];
                                m_SortEquipDic[index] = temp;
                            }
                        }
                    }
                }
            }
            // Incremented only after an append, so skipped kinds leave no gap between index and
            // the list length.
            index++;
        }
    }

    /// <summary>
    /// Adds or replaces each equip by uid and marks it as new. Unlike Init, kinds 7 through 10 are
    /// dropped before they are stored, and the list must be non-null. The views are refreshed and
    /// the backpack operation set to Add before EquipList_Add is sent.
    /// </summary>
    public void AddEquipData(List<EquipData> equipList)
    {
        int count = equipList.Count;
        for (int i = 0; i < count; ++i)
        {
            Equip equip = new Equip(equipList[i]);
			if (equip.BaseData.m_kind == 7 ||
			    equip.BaseData.m_kind == 8 ||
			    equip.BaseData.m_kind == 9 || 10 == equip.BaseData.m_kind)
				continue;

            m_EquipDic[equip.Uid] = equip;

            // Keeps the new list free of duplicates when the same uid arrives more than once.
            if(!m_nNewList.Contains(equip.Uid))
            {
                m_nNewList.Add(equip.Uid);
            }
        }
        RefreshEquipSort();
        
        GamePlayer.Instance.GetBackpackManager().m_nCurOp = BackpackOp.Add;
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.EquipList_Add);


    }

    /// <summary>
    /// Removes each known uid from the dictionary and from the new list, and ignores unknown uids.
    /// The worn map is not edited directly; RefreshEquipSort rebuilds it, and removed uids drop out
    /// because IsExistEquip now fails for them.
    /// </summary>
    public void DeleteEquipData(List<long> equipList)
    {
        int count = equipList.Count;
        for (int i = 0; i < count; ++i)
        {
            if (m_EquipDic.ContainsKey(equipList[i]))
            {
                m_EquipDic.Remove(equipList[i]);
                if(m_nNewList.Contains(equipList[i]))
                {
                    m_nNewList.Remove(equipList[i]);
                }
            }
        }
        RefreshEquipSort();
        
        GamePlayer.Instance.GetBackpackManager().m_nCurOp = BackpackOp.Del;
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.EquipList_Delete);
    }

    /// <summary>
    /// Applies server updates to equips already held and ignores ids that are not in the
    /// dictionary. Each owning hero is collected once, and attributes are recalculated only after
    /// the whole batch is updated. A hero wearing several changed items is therefore recalculated
    /// once, with all changes in place. The event carries the list of updated Equip objects.
    /// </summary>
    public void UpdateEquipData(List<EquipData> equipList)
    {
        int count = equipList.Count;
        Equip equip = null;
        List<Equip> eList = new List<Equip>();
        List<Hero> hList = new List<Hero>();
        for (int i = 0; i < count; ++i)
        {
            // TryGetValue resets equip to null on a miss, so a value from the previous iteration
            // cannot carry into this one.
            m_EquipDic.TryGetValue(equipList[i].id, out equip);
            if (null != equip)
            {
                equip.UpdateEquip(equipList[i]);
                eList.Add(equip);
                if (equip.OwnerUid != 0)
                {
                    Hero hero = GamePlayer.Instance.GetHeroManager().GetHero(equip.OwnerUid);
                    if (!hList.Contains(hero))
                    {
                        hList.Add(hero);

                    }
                }
            }
          }
        for(int i=0;i<hList.Count;i++)
        {
            hList[i].CalcOriginAttr();
            hList[i].UpdateHeroSumAttr(true, false);
        }

        RefreshEquipSort();

        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.EquipList_Update, eList);
    }

    /// <summary>
    /// Rebuilds the worn map, then the ordered equip list, then asks the backpack manager to sort
    /// its own list. AddEquipData, DeleteEquipData, UpdateEquipData and UnLoadEquip each end with
    /// this call.
    /// </summary>
    public void RefreshEquipSort()
    {
        RefreshWoreEquipList();
        SortEquipList();
        GamePlayer.Instance.GetBackpackManager().SortList();
    }


    /// <summary>
    /// Returns null and logs a warning for an unknown uid.
    /// </summary>
    public Equip GetEquip(long uid)
    {
        Equip equip = null;
        if (!m_EquipDic.TryGetValue(uid, out equip))
        {
            Debuger.LogWarning("EquipManager: it is not exist equip@ " + uid);
            return null;
        }
        return equip;
    }

    /// <summary>
    /// Walks the ordered list, so results keep display order and never include kinds 7 through 10,
    /// and bWore true drops worn equips. The army test passes if any m_reqArmy entry is 0 or equals
    /// armyType, or if armyType is 0; an empty m_reqArmy never passes. kind 0 accepts any kind,
    /// while quality must equal m_color exactly. Example: armyType 2, kind 0 and quality 3 keep an
    /// equip with m_reqArmy {1, 2} and m_color 3, whatever its kind.
    /// </summary>
    public List<long> GetEquipListByType(int armyType, int kind, int quality, bool bWore)
    {
        List<long> list = new List<long>();
        int count = SortEquipDic.Count;
        for (int i = 0; i < count; i++)
        {
            Equip equip = GetEquip(SortEquipDic[i]);
            if (null != equip)
            {
                if (bWore && m_EquipWore.ContainsKey(equip.Uid))
                {
                    continue;
                }
                bool canWear = false;
                for (int k = 0; k < equip.BaseData.m_reqArmy.Length; k++)
                {
                    if (equip.BaseData.m_reqArmy[k] == 0 || equip.BaseData.m_reqArmy[k] == armyType || armyType == 0)
                    {
                        canWear = true;
                    }
                }
                if (canWear)
                {
                    if (kind == 0 || equip.BaseData.m_kind == kind)
                    {
                        if (equip.BaseData.m_color == quality)
                        {
                            list.Add(SortEquipDic[i]);
                        }
                    }
                }
            }
        }
        return list;
    }

    /// <summary>
    /// Uses the same walk and worn filter as the overload above, but filters on m_color alone and
    /// returns Equip objects instead of uids.
    /// </summary>
    public List<Equip> GetEquipListByType(int quality, bool bWore)
    {
        List<Equip> list = new List<Equip>();
        int count = SortEquipDic.Count;
        for (int i = 0; i < count; i++)
        {
            Equip equip = GetEquip(SortEquipDic[i]);
            if (null != equip)
            {
                if (bWore && m_EquipWore.ContainsKey(equip.Uid))
                {
                    continue;
                }

                if (equip.BaseData.m_color == quality)
                {
                    list.Add(equip);
                }
            }
        }
        return list;
    }

    public bool IsExistEquip(long uid)
    {
        return m_EquipDic.ContainsKey(uid);
    }

    /// <summary>
    /// Returns true as soon as one unworn equip in the ordered list would be an upgrade over _equip
    /// for _hero, and returns false for a null hero. A candidate must share _equip's kind, and the
    /// hero must already hold a nonzero uid in that kind's slot. Its army must also match, with 0
    /// as a wildcard, and its m_reqLv must not exceed the hero's level. It then wins on a higher
    /// m_color, on the same m_color with a higher m_reqLv, or on the fate-hero clauses.
    /// </summary>
    public bool CheckEquipShouldChange(Equip _equip, Hero _hero)
    {
        int count = SortEquipDic.Count;
        if(null == _hero)
        {
            return false;
        }
        for (int index = 0; index < count; index++)
        {
            Equip equip = GetEquip(SortEquipDic[index]);
            if (!EquipWore.ContainsKey(equip.Uid) &&
                equip.BaseData.m_kind == _equip.BaseData.m_kind &&
                _hero.EquipData.ContainsKey(equip.BaseData.m_kind))
            {
                // An empty slot (uid 0) is skipped, so a kind the hero has nothing equipped in
                // never reports a change.
                if(_hero.EquipData[equip.BaseData.m_kind] == 0)
                {
                    continue;
                }
                // The upgrade test sits inside the army loop, so it runs once per matching
                // m_reqArmy entry, and the first pass that succeeds returns.
                for (int k = 0; k < equip.BaseData.m_reqArmy.Length; k++)
                {
                    if (equip.BaseData.m_reqArmy[k] == _hero.BaseData.m_armyType || equip.BaseData.m_reqArmy[k] == 0)
                    {
						if (equip.BaseData.m_kind == 7 ||
						    equip.BaseData.m_kind == 8 ||
						    equip.BaseData.m_kind == 9 || 10 == equip.BaseData.m_kind)
                        {
                            continue;
                        }

                        if (equip.BaseData.m_reqLv > _hero.Level)
                        {
                            continue;
                        }
                        // Example: _equip has m_color 3 and m_reqLv 20. A candidate with m_color 3
                        // and m_reqLv 30 wins on the second clause. A candidate with m_color 2 can
                        // only win if its m_fateHeroId equals the hero's TempId and _equip's does
                        // not.
                        if (equip.BaseData.m_color > _equip.BaseData.m_color
                            || (equip.BaseData.m_color == _equip.BaseData.m_color && equip.BaseData.m_reqLv > _equip.BaseData.m_reqLv)
                            || (equip.BaseData.m_fateHeroId == _hero.TempId && _equip.BaseData.m_fateHeroId != _hero.TempId)
                            || (equip.BaseData.m_fateHeroId == _hero.TempId && _equip.BaseData.m_fateHeroId == _hero.TempId && equip.RefineStar > _equip.RefineStar))
                        {
                            return true;
                        }
                    }
                }

            }
        }
        return false;
    }

    //清空新获取的装备列表
    public void ClearNewList()
    {
        m_nNewList.Clear();

        SortEquipList();
    }

    /// <summary>
    /// Takes each listed equip off its owner and skips unknown uids. The owner's slot for that kind
    /// is zeroed in EquipData and EquipBaseData, the worn entry is removed and the hero's
    /// attributes are recalculated. Only after that is the equip's owner cleared. The event payload
    /// lists former owner uids in input order, with repeats when one hero loses several items.
    /// </summary>
    public void UnLoadEquip(List<long> equipIdList)
    {
        List<long> equipHeroUidList = new List<long>();
        for (int index = 0; index < equipIdList.Count; index++)
        {
            long equipUid = equipIdList[index];
            if (IsExistEquip(equipUid))
            {
                Equip equip = GetEquip(equipUid);
                equipHeroUidList.Add(equip.OwnerUid);
                Hero hero = GamePlayer.Instance.GetHeroManager().GetHero(equip.OwnerUid);
                if (null != hero.EquipData && hero.EquipData.ContainsKey(equip.BaseData.m_kind))
                {
                    hero.EquipData[equip.BaseData.m_kind] = 0;
                    hero.EquipBaseData[equip.BaseData.m_kind] = 0;
                }
                if (m_EquipWore.ContainsKey(equipUid))
                {
                    m_EquipWore.Remove(equipUid);
                }
                hero.CalcOriginAttr();
                hero.UpdateHeroSumAttr(true, false);
                equip.SetOwner(0);
            }
        }
        RefreshEquipSort();
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.HeroEquip_Update, equipHeroUidList);
    }

    #region 宝石升级
    /// <summary>
    /// Builds the confirmation dialog for merging the gem in slot gemPos into the next level, and
    /// sends nothing to the server itself. Most early returns are silent. Two of them show a popup:
    /// the current gem is at item level 10 or above, or the next gem's m_reqLv is above the equip's
    /// IntenLv.
    /// </summary>
    public void UpgradeEquipGem(Equip equip, int gemPos)
    {
        if (!equip.GemList.ContainsKey(gemPos))
        {
            return;
        }
        if (equip.GemList[gemPos].m_TempId == 0)
        {
            return;
        }
        int curGemItemTempId = equip.GemList[gemPos].m_TempId;
        ItemDesc curGemItemData = DataManager.Instance.ItemDescContainer.GetItemData(curGemItemTempId);
        if (null == curGemItemData)
        {
            return;
        }
        if (curGemItemData.m_itemLv >= 10)
        {
            GUIManager.Instance.ShowPopView("ReachMaxLevel");
            return;
        }
        int nextGemItemTempId = DataManager.Instance.ItemDescContainer.GetItemNextId(curGemItemTempId);
        if (!DataManager.Instance.ItemDescContainer.IsExist(nextGemItemTempId))
        {
            return;
        }

        ItemDesc nextGemItemData = DataManager.Instance.ItemDescContainer.GetItemData(nextGemItemTempId);
        if (nextGemItemData.m_reqLv > equip.IntenLv)
        {
            GUIManager.Instance.ShowPopView("EquipLevelNoEnough");
            return;
        }
        object[] args = new object[6];
        int extraNum = 0;
		int hasNum = 0;
		// With GemstoneCompose open, fields 0 and 2 of the config string for the next level give
		// the extra item's template id and the amount needed. When it is closed, both counts stay
		// 0, so the extra-item check in ConfirmUpgradeEquipGem always passes.
		if(VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.GemstoneCompose))
		{
			string s=string.Empty;
			s=GetNeedNum(nextGemItemData.m_itemLv);
			int strengthenId=XmlHelper.GetIntValue(s,0);//1强化石的TEMPID
			extraNum=XmlHelper.GetIntValue(s,2);	   //最后的消耗
			hasNum=GamePlayer.Instance.GetItemManager().GetItemCount(strengthenId);//拥有的
		}
		// The coin cost is keyed by the next gem's item level, not the current one.
		int needCoin=UIHelper.GetGemInlayCost(nextGemItemData.m_itemLv);
        string gemItemInfo = UIHelper.GetNameAndNumByData((int)eRewardType.ITEM, curGemItemTempId, 3);
        int curGemCount = GamePlayer.Instance.GetItemManager().GetItemCount(curGemItemTempId);
        string gemCountInfo = string.Empty;
        // Three copies of the current gem are required; the count shows red below three and green
        // at three or more.
        if(curGemCount < 3)
        {
            gemCountInfo = string.Format("[ff0000]({0}/{1})[-]", curGemCount, 3);
        }
        else
        {
            gemCountInfo = string.Format("[00ff00]({0}/{1})[-]", curGemCount, 3);
        }
		string strContent=string.Empty;
		if(VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.GemstoneCompose))
		{
			strContent=UIHelper.GetReplaceText("CostCoinAndGemToUpgrade", needCoin, gemItemInfo, gemCountInfo, extraNum);
		}
		else{
			strContent=UIHelper.GetReplaceText("CostCoinAndGemToUpgrade2", needCoin, gemItemInfo, gemCountInfo);
		}

        // ConfirmUpgradeEquipGem reads these six slots by position and unboxes them as long, then
        // ints, so the order and types here must stay in step with it.
        args[0] = equip.Uid;
        args[1] = gemPos;
        args[2] = curGemItemTempId;
        args[3] = needCoin;
		args[4] = extraNum;
		args[5] = hasNum;
        GUIManager.Instance.ShowConfirmView(strContent, ConfirmUpgradeEquipGem, args, null);
    }

    /// <summary>
    /// Runs when the player confirms. The gem count and coin balance are read again at this moment,
    /// but fhasnum is the extra-item count captured when the dialog was built. Any failed check
    /// shows a popup and sends nothing.
    /// </summary>
    private void ConfirmUpgradeEquipGem(params object[] args)
    {
        long euqipUid = (long)args[0];
        int gemPos = (int)args[1];
        int curGemItemTempId = (int)args[2];
        int needCoin = (int)args[3];
		int num = (int)args[4];
		int fhasnum = (int)args[5];
        if (GamePlayer.Instance.GetItemManager().GetItemCount(curGemItemTempId) < 3)
        {
            GUIManager.Instance.ShowPopView("LevelUpLimitByItem");
            return;
        }
		if(num>fhasnum)//强化不足
		{
			GUIManager.Instance.ShowPopView("LevelUpLimitByItem");
			return;
		}
        if (GamePlayer.Instance.Coin < needCoin)
        {
            GUIManager.Instance.ShowPopView("NoEnoughCoin");
            return;
        }

        SendGemFusion(euqipUid, gemPos);
    }

	/// <summary>
	/// Maps gem item levels 2 to 10 to their extra-cost config strings; every other level returns
	/// null.
	/// </summary>
	public  string GetNeedNum(int level)//获取到等级相应的所需数目
	{
		if(level==2)
		{
			return CommonDefine.GemstoneDefine.m_ExtraConsumption2;
		}
		else if(level==3)
		{
			return CommonDefine.GemstoneDefine.m_ExtraConsumption3;
		}
		else if(level==4)
		{
			return CommonDefine.GemstoneDefine.m_ExtraConsumption4;
		}
		else if(level==5)
		{
			return CommonDefine.GemstoneDefine.m_ExtraConsumption5;
		}
		else if(level==6)
		{
			return CommonDefine.GemstoneDefine.m_ExtraConsumption6;
		}
		else if(level==7)
		{
			return CommonDefine.GemstoneDefine.m_ExtraConsumption7;
		}
		else if(level==8)
		{
			return CommonDefine.GemstoneDefine.m_ExtraConsumption8;
		}
		else if(level==9)
		{
			return CommonDefine.GemstoneDefine.m_ExtraConsumption9;
		}
		else if(level==10)
		{
			return CommonDefine.GemstoneDefine.m_ExtraConsumption10;
		}
		else
		{
			return null;
		}
	}

    private void SendGemFusion(long equipUid, int gemPos)
    {
        NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendEquipGemFusion(equipUid, gemPos);
    }

    /// <summary>
    /// Ignores an unknown equip. Otherwise it plays the operation feedback, updates the gem at
    /// gemPos and sends EquipList_Update without a payload. The ordered list is not rebuilt here.
    /// </summary>
    public void OnReceiveGemFusion(long equipUid, int gemPos)
    {
        Equip equip = GetEquip(equipUid);
        if (null == equip)
        {
            return;
        }
        UpdateOpIndex(EquipOpType.GemUpgrade);
        equip.UpdateGem(gemPos);
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.EquipList_Update);
    }
    #endregion

	#region 装备强化
	/// <summary>
	/// Only sends the request; the result arrives through OnReceiveEquipRefine.
	/// </summary>
	public void SendEquipRefine(long equipUid, List<long> matList)
	{
		NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendEquipRefine(equipUid, matList);
	}
	
	/// <summary>
	/// Raises the equip's refine star, then recalculates its owner's attributes before
	/// EquipList_Update is sent.
	/// </summary>
	public void OnReceiveEquipRefine(long equipUid)
	{
		Equip equip = GetEquip(equipUid);
		if (null == equip)
		{
			return;
		}
		UpdateOpIndex(EquipOpType.Refine);
		equip.UpdateRefineStar();
		Hero hero = GamePlayer.Instance.GetHeroManager().GetHero(equip.OwnerUid);
        hero.CalcOriginAttr();
        hero.UpdateHeroSumAttr(true, false);
		LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.EquipList_Update);
	}
	#endregion
    /// <summary>
    /// Counts unworn equips of one template across the whole dictionary, so kinds 7 through 10 are
    /// included and the ordered list does not need to be current.
    /// </summary>
    public int GetEquipCount(int tempID)
    {
        int count = 0;
        foreach (Equip equip in m_EquipDic.Values)
        {
            if (!m_EquipWore.ContainsKey(equip.Uid) && equip.TempId == tempID)
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// Unlike GetEquipCount, this walks the ordered list, so the result follows display order and
    /// leaves out kinds 7 through 10.
    /// </summary>
    public List<Equip> GetEquipsByTempID(int tempID)
    {
        List<Equip> retList = new List<Equip>();
        for (int i = 0; i < m_SortEquipDic.Count; i++)
        {
            Equip equip = GetEquip(m_SortEquipDic[i]);
            if (!m_EquipWore.ContainsKey(equip.Uid) && equip.TempId == tempID)
            {
                retList.Add(equip);
            }
        }

        return retList;
    }

    /// <summary>
    /// Most types play a sound, GemRemove and Polish also show a floating message, and
    /// PolichAbandon only logs. Types not listed are only recorded.
    /// </summary>
    public void UpdateOpIndex(EquipOpType opIndex)
    {
        m_curOpIndex = opIndex;

        if (m_curOpIndex == EquipOpType.Upgrade)
        {
            AudioManager.Instance.Play2DSound("Sound_130013");
        }
        else if (m_curOpIndex == EquipOpType.Idetify)
        {
            AudioManager.Instance.Play2DSound("Sound_130014");
        }
        else if (m_curOpIndex == EquipOpType.Inlay)
        {
            AudioManager.Instance.Play2DSound("Sound_130015");
        }
        else if (m_curOpIndex == EquipOpType.GemRemove)
        {
            GUIManager.Instance.ShowFloatView("JewelRemoveSucceed");
            AudioManager.Instance.Play2DSound("Sound_130016");
        }
        else if (m_curOpIndex == EquipOpType.Polish)
        {
            GUIManager.Instance.ShowFloatView("EquipPolishSecceed");
            AudioManager.Instance.Play2DSound("Sound_130028");
        }
        else if (m_curOpIndex == EquipOpType.PolichAbandon)
        {
            Debuger.Log("Abandon Polish");
        }
        else if (m_curOpIndex == EquipOpType.PolishConfirm)
        {
            Debuger.Log("Confrim Polish");
            AudioManager.Instance.Play2DSound("Sound_130028");
        }
        else if (m_curOpIndex == EquipOpType.Refine)
        {
            AudioManager.Instance.Play2DSound("Sound_130028");
        }
        else if (m_curOpIndex == EquipOpType.GemUpgrade)
        {
            AudioManager.Instance.Play2DSound("Sound_130028");
        }
    }

    /// <summary>
    /// Kinds 1 and 4 get a single attack gem type: MagicAttack if any reqvArmy entry equals
    /// magicArmy, PhyAttack otherwise. Every other kind gets Hp, PhyDef and MagicDef. Example: kind
    /// 4 with reqvArmy {4} yields [MagicAttack].
    /// </summary>
    public List<GemType> GetGemEnabledUse(int kind, int[] reqvArmy)
    {
        List<GemType> gemList = new List<GemType>();
        if (kind == 1 || kind == 4)
        {
            bool magicAttr = false; int magicArmy;
			magicArmy = 4;
				
            for (int index = 0; index < reqvArmy.Length; index++)
            {
				if (reqvArmy[index] == magicArmy)
                {
                    magicAttr = true;
                }
            }
            if (magicAttr)
            {
                gemList.Add(GemType.MagicAttack);
            }
            else
            {
                gemList.Add(GemType.PhyAttack);
            }
        }
        else
        {
            gemList.Add(GemType.Hp);
            gemList.Add(GemType.PhyDef);
            gemList.Add(GemType.MagicDef);
        }

        return gemList;
    }

    /// <summary>
    /// Slot 0 needs level 0 and slot 1 the configured second level. Every other index, negative
    /// ones included, gets the third.
    /// </summary>
    public int GetEnableInlayLevel(int index)
    {
        if (index == 0)
        {
            return 0;
        }
        else if (index == 1)
        {
            return CommonDefine.EquipDefine.m_InlaySecondLv;
        }
        else
        {
            return CommonDefine.EquipDefine.m_InlayThirdLv;
        }
    }

    /// <summary>
    /// Returns true when the polish function is open and some held equip can be polished with items
    /// on hand. The four item ids form tiers: white can use any of them, green the last three, blue
    /// the last two and purple only the last. Worn and unworn equips both count, and other colors
    /// are ignored. Example: one blue equip and counts {5, 0, 0, 0} give false, because slots 2 and
    /// 3 sum to 0.
    /// </summary>
    public bool IfHaveEquipToPolish()
    {
        if (null == GamePlayer.Instance.GetItemManager())
        {
            return false;
        }
        if (!GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.EquipPolish))
        {
            return false;
        }

		int[] ItemIdList = new int[] { 70013, 70014, 70015, 70016 };
        int[] itemCount = new int[4];
        for (int i = 0; i < 4; i++)
        {
           itemCount[i] = GamePlayer.Instance.GetItemManager().GetItemCount(ItemIdList[i]);
        }
        int whiteEquipCount = 0;
        int greenEquipCount = 0;
        int blueEquipCount = 0;
        int purpleEquipCount = 0;
        foreach(Equip equip in m_EquipDic.Values)
        {
            if(equip.BaseData.m_color == (int)EquipColor.White)
            {
                whiteEquipCount++;
            }
            else if (equip.BaseData.m_color == (int)EquipColor.Green)
            {
                greenEquipCount++;
            }
            else if (equip.BaseData.m_color == (int)EquipColor.Blue)
            {
                blueEquipCount++;
            }
            else if (equip.BaseData.m_color == (int)EquipColor.Purple)
            {
                purpleEquipCount++;
            }
        }
        if(whiteEquipCount > 0 && (itemCount[0] + itemCount[1] + itemCount[2] + itemCount[3]) > 0)
        {
            return true;
        }
        if (greenEquipCount > 0 && (itemCount[1] + itemCount[2] + itemCount[3]) > 0)
        {
            return true;
        }
        if (blueEquipCount > 0 && (itemCount[2] + itemCount[3]) > 0)
        {
            return true;
        }
        if (purpleEquipCount > 0 && itemCount[3] > 0)
        {
            return true;
        }
        return false;
        
    }

    /// <summary>
    /// Applies the same item tiers as IfHaveEquipToPolish, but to one given quality instead of
    /// scanning owned equips.
    /// </summary>
    public bool CheckEquipEnablePolish(int equipQuality)
    {
        if (null == GamePlayer.Instance.GetItemManager())
        {
            return false;
        }
        if (!GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.EquipPolish))
        {
            return false;
        }

		int[] ItemIdList = new int[] { 70013, 70014, 70015, 70016 };
        int[] itemCount = new int[4];
        for (int i = 0; i < 4; i++)
        {
            itemCount[i] = GamePlayer.Instance.GetItemManager().GetItemCount(ItemIdList[i]);
        }

        if(equipQuality == (int)EquipColor.White && (itemCount[0] + itemCount[1] + itemCount[2] + itemCount[3]) > 0)
        {
            return true;
        }
        if (equipQuality == (int)EquipColor.Green && (itemCount[1] + itemCount[2] + itemCount[3]) > 0)
        {
            return true;
        }
        if (equipQuality == (int)EquipColor.Blue && (itemCount[2] + itemCount[3]) > 0)
        {
            return true;
        }
        if (equipQuality == (int)EquipColor.Purple && itemCount[3] > 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// An unknown uid fails, and so does an m_reqLv above the hero's level. The army test passes
    /// when any m_reqArmy entry is 0 or equals the hero's m_armyType, so an empty array fails.
    /// Whether the equip is already worn is not checked.
    /// </summary>
    public bool CheckEquipEnableWearByHero(long equipUid, Hero hero)
    {
        Equip equip = GetEquip(equipUid);
        if(null == equip)
        {
            return false;
        }

        if(equip.BaseData.m_reqLv > hero.Level)
        {
            return false;
        }

        bool canWear = false;
        for (int k = 0; k < equip.BaseData.m_reqArmy.Length; k++)
        {
            if (equip.BaseData.m_reqArmy[k] == 0 || equip.BaseData.m_reqArmy[k] == hero.BaseData.m_armyType)
            {
                canWear = true;
            }
        }
        if (!canWear)
        {
            return false;
        }

        return true;
    }
}
