/*
 * Builds the backpack's display order and per-tab id lists from the player's equipment and item
 * managers. SortList is the only method that fills these lists: it clears all five and rebuilds
 * them, so GetBackpackCount and GetGemCount reflect the state as of the last SortList call. Newly
 * flagged entries from either manager come first. The remaining ids from each manager's per-type
 * sorted collections follow, skipping any id already added as new. Each id goes into m_nSortList
 * tagged with its ItemType and also into one category list: equipment, soul, gem, or other.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

//! 背包管理器
public class BackpackManager
{
    #region 数据定义

    /// <summary>
    /// Every shown id paired with the ItemType tag it was added under, in final display order. Its
    /// Count is the backpack total reported by GetBackpackCount.
    /// </summary>
    public List<KeyValuePair<long,ItemType>> m_nSortList;
    /// <summary>
    /// Filled only by SortList with active skill, skill level-up, innate skill, sign, title,
    /// material, exp potion and gift ids, in the same relative order they take in m_nSortList.
    /// </summary>
    public List<long> m_OtherList = new List<long>();        //其他类型 包含 经验药水，训练师技能ACTIVESKILL，被动技能PASSIVESKILL，勋章，称号，继承技能，被动技能升级，道具，礼包
    /// <summary>
    /// The equipment, soul and gem lists keep the same relative order their ids have in
    /// m_nSortList; GetGemCount reads the gem list.
    /// </summary>
    public List<long> m_EquipList = new List<long>();        //装备
    public List<long> m_SoulList = new List<long>();         //魂魄
    public List<long> m_GemList = new List<long>();          //宝石
    public bool m_bNeedReset=false;      //true 说明上次退出是点击了 X按钮 重新进入之后显示的是装备
                                         //false 显示的是退出前点击的分类 否则都是点击X按钮回到背包
    public BackpackOp m_nCurOp;      //当前操作
    public int m_nShowIndex;       //分类显示

    //是否显示继承技能
    public bool m_bShowInnateSkillUse = false;



    #region 构造函数
    /// <summary>
    /// Only m_nSortList is created here; the four category lists come from their field
    /// initialisers, so all lists start empty until SortList runs.
    /// </summary>
    public BackpackManager()
    {
        m_nSortList = new List<KeyValuePair<long, ItemType>>();
    }
    #endregion
    #endregion

    #region 业务函数
    //取得背包当前存放的数量
    public int GetBackpackCount()
    {
        // m_nSortList is a public field, so it is checked before reading Count; a null list
        // reports 0 items.
        if (null != m_nSortList)
        {
            return m_nSortList.Count;
        }

        return 0;
    }
    //排序
    public void SortList()
    {
        // Both managers come from the GamePlayer singleton; their lists are only read here, never
        // modified.
        EquipManager equipManager = GamePlayer.Instance.GetEquipManager();
        ItemManager itemManager = GamePlayer.Instance.GetItemManager();

        // Clearing all five lists first means each call rebuilds from scratch, so calling SortList
        // twice gives the same contents rather than doubled entries.
        m_nSortList.Clear();
        m_OtherList.Clear();
        m_EquipList.Clear();
        m_SoulList.Clear();
        m_GemList.Clear();

        // First pass: newly obtained equipment goes at the very front, in m_nNewList order.
        for (int i = 0; i < equipManager.m_nNewList.Count; ++i)
        {
            m_nSortList.Add(new KeyValuePair<long, ItemType>(equipManager.m_nNewList[i], ItemType.Equip));
            m_EquipList.Add(equipManager.m_nNewList[i]);
        }

        // Second pass: new items follow, in m_NewList order. Ids that GetItem cannot resolve, or
        // whose main type has no case below, are dropped from every list.
        for (int i = 0; i < itemManager.m_NewList.Count; ++i)
        {
            Item item = itemManager.GetItem(itemManager.m_NewList[i]);
            if (item == null)
            {
                continue;
            }

            long nUid = itemManager.m_NewList[i];
            // The base data's main type picks both the tag stored in m_nSortList and the category
            // list. Soul goes to m_SoulList, Gem to m_GemList, and every other handled type to
            // m_OtherList.
            switch ((ItemType)item.BaseData.m_mainType)
            {
                case ItemType.Soul:
                    m_nSortList.Add(new KeyValuePair<long, ItemType>(nUid, ItemType.Soul));
                    m_SoulList.Add(nUid);
                    break;

                case ItemType.SkillActive:
                    m_nSortList.Add(new KeyValuePair<long, ItemType>(nUid, ItemType.SkillActive));
                    m_OtherList.Add(nUid);
                    break;

                case ItemType.SkillLevelUp:
                    m_nSortList.Add(new KeyValuePair<long, ItemType>(nUid, ItemType.SkillLevelUp));
                    m_OtherList.Add(nUid);
                    break;

                case ItemType.InnateSkill:
                    m_nSortList.Add(new KeyValuePair<long, ItemType>(nUid, ItemType.InnateSkill));
                    m_OtherList.Add(nUid);
                    break;

                case ItemType.Gem:
                    m_nSortList.Add(new KeyValuePair<long, ItemType>(nUid, ItemType.Gem));
                    m_GemList.Add(nUid);
                    break;

                case ItemType.Sign:
                    m_nSortList.Add(new KeyValuePair<long, ItemType>(nUid, ItemType.Sign));
                    m_OtherList.Add(nUid);
                    break;

                case ItemType.Title:
                    m_nSortList.Add(new KeyValuePair<long, ItemType>(nUid, ItemType.Title));
                    m_OtherList.Add(nUid);
                    break;

				case ItemType.Material:
					m_nSortList.Add(new KeyValuePair<long, ItemType>(nUid, ItemType.Material));
					m_OtherList.Add(nUid);
					break;

                case ItemType.ExpPotion:
                    m_nSortList.Add(new KeyValuePair<long, ItemType>(nUid, ItemType.ExpPotion));
                    m_OtherList.Add(nUid);
                    break;
                case ItemType.Gift:
                    m_nSortList.Add(new KeyValuePair<long, ItemType>(nUid, ItemType.Gift));
                    m_OtherList.Add(nUid);
                    break;
                // Main types without a case here are neither tagged nor listed.
                default:
                    break;
            }
        }

        // Third pass: the non-new ids from each per-type list, in this fixed group order: soul,
        // active skill, skill level-up, innate skill, equipment, gem, sign, title, material, exp
        // potion, gift. Missing SorList keys are skipped. Example: SorList[Soul] is [5, 7] and
        // m_NewList holds 7, so only 5 is appended here, because 7 was already placed in the
        // second pass.
        if (itemManager.SorList.ContainsKey(ItemType.Soul))
        {
            for (int i = 0; i < itemManager.SorList[ItemType.Soul].Count; ++i)
            {
                // This Contains check keeps a new item from appearing twice. These ids are added
                // without being resolved through GetItem, so the null filter of the second pass
                // does not apply to them.
                if (!itemManager.m_NewList.Contains(itemManager.SorList[ItemType.Soul][i]))
                {
                    long nUid = itemManager.SorList[ItemType.Soul][i];
                    m_nSortList.Add(new KeyValuePair<long, ItemType>(nUid, ItemType.Soul));
                    m_SoulList.Add(nUid);
                }
            }
        }

        if (itemManager.SorList.ContainsKey(ItemType.SkillActive))
        {
            for (int i = 0; i < itemManager.SorList[ItemType.SkillActive].Count; ++i)
            {
                if (!itemManager.m_NewList.Contains(itemManager.SorList[ItemType.SkillActive][i]))
                {
                    long nUid = itemManager.SorList[ItemType.SkillActive][i];
                    m_nSortList.Add(new KeyValuePair<long, ItemType>(nUid, ItemType.SkillActive));
                    m_OtherList.Add(nUid);
                }
            }
        }

        if (itemManager.SorList.ContainsKey(ItemType.SkillLevelUp))
        {
            for (int i = 0; i < itemManager.SorList[ItemType.SkillLevelUp].Count; ++i)
            {
                if (!itemManager.m_NewList.Contains(itemManager.SorList[ItemType.SkillLevelUp][i]))
                {
                    long nUid = itemManager.SorList[ItemType.SkillLevelUp][i];
                    m_nSortList.Add(new KeyValuePair<long, ItemType>(nUid, ItemType.SkillLevelUp));
                    m_OtherList.Add(nUid);
                }
            }
        }

        if (itemManager.SorList.ContainsKey(ItemType.InnateSkill))
        {
            for (int i = 0; i < itemManager.SorList[ItemType.InnateSkill].Count; ++i)
            {
                if (!itemManager.m_NewList.Contains(itemManager.SorList[ItemType.InnateSkill][i]))
                {
                    long nUid = itemManager.SorList[ItemType.InnateSkill][i];
                    m_nSortList.Add(new KeyValuePair<long, ItemType>(nUid, ItemType.InnateSkill));
                    m_OtherList.Add(nUid);
                }
            }
        }

        // Equipment sits between the skill groups and the gems in the final order. SortEquipDic is
        // read by integer index from 0 to Count-1, and ids already taken from m_nNewList are
        // skipped.
        for (int i = 0; i < equipManager.SortEquipDic.Count; ++i)
        {
            if (!equipManager.m_nNewList.Contains(equipManager.SortEquipDic[i]))
            {
                m_nSortList.Add(new KeyValuePair<long, ItemType>(equipManager.SortEquipDic[i], ItemType.Equip));
                m_EquipList.Add(equipManager.SortEquipDic[i]);
            }
        }

        if (itemManager.SorList.ContainsKey(ItemType.Gem))
        {
            for (int i = 0; i < itemManager.SorList[ItemType.Gem].Count; ++i)
            {
                if (!itemManager.m_NewList.Contains(itemManager.SorList[ItemType.Gem][i]))
                {
                    long nUid = itemManager.SorList[ItemType.Gem][i];
                    m_nSortList.Add(new KeyValuePair<long, ItemType>(nUid, ItemType.Gem));
                    m_GemList.Add(nUid);
                }
            }
        }

        if (itemManager.SorList.ContainsKey(ItemType.Sign))
        {
            for (int i = 0; i < itemManager.SorList[ItemType.Sign].Count; ++i)
            {
                if (!itemManager.m_NewList.Contains(itemManager.SorList[ItemType.Sign][i]))
                {
                    long nUid = itemManager.SorList[ItemType.Sign][i];
                    m_nSortList.Add(new KeyValuePair<long, ItemType>(nUid, ItemType.Sign));
                    m_OtherList.Add(nUid);
                }
            }
        }

        if (itemManager.SorList.ContainsKey(ItemType.Title))
        {
            for (int i = 0; i < itemManager.SorList[ItemType.Title].Count; ++i)
            {
                if (!itemManager.m_NewList.Contains(itemManager.SorList[ItemType.Title][i]))
                {
                    long nUid = itemManager.SorList[ItemType.Title][i];
                    m_nSortList.Add(new KeyValuePair<long, ItemType>(nUid, ItemType.Title));
                    m_OtherList.Add(nUid);
                }
            }
        }

		if (itemManager.SorList.ContainsKey(ItemType.Material))
		{
			for (int i = 0; i < itemManager.SorList[ItemType.Material].Count; ++i)
			{
				if (!itemManager.m_NewList.Contains(itemManager.SorList[ItemType.Material][i]))
				{
					long nUid = itemManager.SorList[ItemType.Material][i];
					m_nSortList.Add(new KeyValuePair<long, ItemType>(nUid, ItemType.Material));
					m_OtherList.Add(nUid);
				}
			}
		}

        if (itemManager.SorList.ContainsKey(ItemType.ExpPotion))
        {
            for (int i = 0; i < itemManager.SorList[ItemType.ExpPotion].Count; ++i)
            {
                if (!itemManager.m_NewList.Contains(itemManager.SorList[ItemType.ExpPotion][i]))
                {
                    long nUid = itemManager.SorList[ItemType.ExpPotion][i];
                    m_nSortList.Add(new KeyValuePair<long, ItemType>(nUid, ItemType.ExpPotion));
                    m_OtherList.Add(nUid);
                }
            }
        }
        // Gift is the last group, so its ids end m_nSortList.
        if (itemManager.SorList.ContainsKey(ItemType.Gift))
        {
            for (int i = 0; i < itemManager.SorList[ItemType.Gift].Count; ++i)
            {
                if (!itemManager.m_NewList.Contains(itemManager.SorList[ItemType.Gift][i]))
                {
                    long nUid = itemManager.SorList[ItemType.Gift][i];
                    m_nSortList.Add(new KeyValuePair<long, ItemType>(nUid, ItemType.Gift));
                    m_OtherList.Add(nUid);
                }
            }
        }
    }

    /// <summary>
    /// Sums the stack counts (Num) of the gems in m_GemList that match the filter, so the result
    /// depends on the last SortList call. A gemType of 0 accepts any subtype, and a level of 0 or
    /// below accepts any level. Example: with gemType 0 and level 3, gems (subtype 1, lv 3, Num 2),
    /// (subtype 2, lv 3, Num 4) and (subtype 1, lv 2, Num 5) give 2 + 4 = 6.
    /// </summary>
    public int GetGemCount(int gemType, int level)
    {
        int num = 0;
        int gemCount = m_GemList.Count;
        ItemManager itemManager = GamePlayer.Instance.GetItemManager();
        for (int j = 0; j < gemCount; ++j)
        {
            Item item = itemManager.GetItem(this.m_GemList[j]);
            // Entries whose base data is not a gem are skipped even if they are in m_GemList.
            if (item.BaseData.m_mainType != (int)ItemType.Gem)
            {
                continue;
            }
            // Each filter applies only when set: a nonzero gemType must equal m_subType, and a
            // positive level must equal m_itemLv.
            if ((gemType != 0 && item.BaseData.m_subType != gemType) || (level > 0 && item.BaseData.m_itemLv != level))
            {
                continue;
            }
            num += item.Num;
        }
        return num;
    }
    #endregion
}
