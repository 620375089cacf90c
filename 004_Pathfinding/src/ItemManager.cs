/*
 * Keeps the player's items keyed by uid and, after each bulk change, rebuilds a per-main-type list
 * of uids in display order. Server lists come in through Init, AddItemData, UpdateItemData and
 * DeleteItemData. The add, update and delete paths write ItemDic, re-sort, ask the backpack
 * manager to re-sort and raise ItemList_Update. m_NewList records uids added since the last
 * ClearNewList, and the sort ranks those first. UpItemList holds the Item objects touched by the
 * latest add or update, so listeners can see what changed.
 */
using System.Collections.Generic;

public class ItemManager
{
		//key 物品uid
    private Dictionary<long, Item> m_ItemDic;
    /// <summary>
    /// Items from the latest AddItemData or UpdateItemData call; it is refilled by ItemList, not by
    /// deletes or Init.
    /// </summary>
    private List<Item> m_UpItemList = new List<Item>();
    /// <summary>
    /// Uids added since the last ClearNewList; Init leaves it untouched, deletes drop their uids,
    /// and SortItemList ranks these uids first.
    /// </summary>
    public List<long> m_NewList = new List<long>();
    /// <summary>
    /// Maps main type to uids in display order; SortItemList rebuilds it from scratch after every
    /// change.
    /// </summary>
    private Dictionary<ItemType, List<long>> m_SortList = new Dictionary<ItemType,List<long>>();

    public ItemManager()
    {
        m_ItemDic = new Dictionary<long, Item>();
    }

    public Dictionary<long, Item> ItemDic
    {
        get
        {
            return m_ItemDic;
        }
    }

    public List<Item> UpItemList
    {
        get
        {
            return m_UpItemList;
        }
    }

    public Dictionary<ItemType, List<long>> SorList
    {
        get { return m_SortList; }
    }

    public void Init(List<netData.ItemData> itemList)
    {
        // Replaces the whole collection; an entry whose Uid repeats overwrites the earlier one,
        // and a null list leaves the dictionary empty.
        m_ItemDic.Clear();
        if (itemList != null)
        {
            for (int i = 0; i < itemList.Count; i++)
            {
                Item item = new Item(itemList[i]);
                m_ItemDic[item.Uid] = item;
            }
        }
				SortItemList();
    }

    /// <summary>
    /// uid为物品唯一ID
    /// </summary>
    /// <param name="uid"></param>
    /// <returns></returns>
    public Item GetItem(long uid)
    {
        Item item = null;
        // A missing uid logs a warning and returns null, so callers must check the result.
        if (!m_ItemDic.TryGetValue(uid, out item))
        {
            Debuger.LogWarning("ItemManager: it is not exist item@ " + uid);
        }
        return item;
    }

    public bool IsExistItem(long uid)
    {
        return m_ItemDic.ContainsKey(uid);
    }

    public void AddItemData(List<netData.ItemData> itemList)
    {
        // Uids not yet in m_NewList are marked new and collected for UpItemList; a uid already
        // marked still has its Item replaced but is not collected again.
        int itemCount = itemList.Count;
        List<Item> list = new List<Item>();
        for (int i = 0; i < itemCount; i++)
        {
            Item item = new Item(itemList[i]);
            m_ItemDic[item.Uid] = item;
            if (!m_NewList.Contains(item.Uid))
            {
                m_NewList.Add(item.Uid);
                list.Add(item);
            }
        }
        // Storing and sorting run before the backpack re-sort and the events, so handlers find the
        // new items already in ItemDic and SorList.
        ItemList(list);
        SortItemList();
        GamePlayer.Instance.GetBackpackManager().m_nCurOp = BackpackOp.Add;
        GamePlayer.Instance.GetBackpackManager().SortList();
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.ItemList_Update,new object[]{ItemListOP.AddItem});

        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, new object[] { "ItemUpdate" });

        // The guide check runs last and looks at the raw server list, not at the collected new
        // items.
        CheckFirstGuide(itemList);
    }

    public void DeleteItemData(List<long> itemList)
    {
        int itemCount = itemList.Count;
        List<Item> list = new List<Item>();
        for (int i = 0; i < itemCount; i++)
        {
            // Uids not held are skipped silently; a deleted uid also leaves m_NewList so it is no
            // longer ranked as new.
            if (m_ItemDic.ContainsKey(itemList[i]))
            {
                Item item = m_ItemDic[itemList[i]];
                list.Add(item);
                m_ItemDic.Remove(itemList[i]);

                if (m_NewList.Contains(item.Uid))
                {
                    m_NewList.Remove(item.Uid);
                }
            }
        }
        SortItemList();
        GamePlayer.Instance.GetBackpackManager().m_nCurOp = BackpackOp.Del;
        GamePlayer.Instance.GetBackpackManager().SortList();
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.ItemList_Update, new object[] { ItemListOP.DelItem });
    }

    public void UpdateItemData(List<netData.ItemData> itemList)
    {
        int itemCount = itemList.Count;
        // TryGetValue resets item to null on a miss, so the null check below stays correct even
        // though item is declared outside the loop.
        Item item = null;
        List<Item> list = new List<Item>();
        for (int i = 0; i < itemCount; i++)
        {
            m_ItemDic.TryGetValue(itemList[i].id, out item);
            // Ids not already held are ignored; updates never create items.
            if (item != null)
            {
                item.UpdateItem(itemList[i]);
                list.Add(item);
            }
        }

        ItemList(list);

        SortItemList();
        // Unlike the add and delete paths, m_nCurOp is not set here, so the backpack manager keeps
        // its previous operation value.
        GamePlayer.Instance.GetBackpackManager().SortList();
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.ItemList_Update, new object[] { ItemListOP.UpdateItem });
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, new object[] { "ItemUpdate" });
    }
    
    public void ItemList(List<Item> list)
    {
        // Copies into the kept list instead of holding the caller's list, so later changes to that
        // list do not reach UpItemList.
        m_UpItemList.Clear();
        foreach (Item item in list)
        {
            m_UpItemList.Add(item);
        }
    }

    public void ClearNewList()
    {
        if (m_NewList != null)
        {
            m_NewList.Clear();
            // Re-sorts because being new is the first sort key; once the list is empty, ordering
            // falls to the color and level keys.
            SortItemList();        
        }
    }

    public int GetItemCount(int tempID)
    {
        int count = 0;
        // Sums stack sizes across every item sharing the template id, e.g. stacks of 5 and 3 give
        // 8; no match gives 0.
        foreach (Item item in m_ItemDic.Values)
        {
            if (item.TempId == tempID)
            {
                count += item.Num;
            }
        }
        return count;
    }

    private void SortItemList()
    {
        if (m_SortList != null)
        {
            m_SortList.Clear();
        }
        // Each item is appended to its main type's list at index i and then compared with each
        // earlier entry j; when it ranks ahead of that entry, entries j and i swap.
        foreach (Item item in m_ItemDic.Values)
        {
            ItemType parentType = (ItemType)item.BaseData.m_mainType;
            if (!m_SortList.ContainsKey(parentType))
            {
                m_SortList[parentType] = new List<long>();
            }
            m_SortList[parentType].Add(item.Uid);
            // Rank keys in order: new beats not new, then higher m_color, higher m_itemLv, lower
            // TempId, larger Num. Example: for two non-new items of equal color, if the level 5
            // item is appended after the level 3 one, they swap so level 5 sits first.
            for (int i = m_SortList[parentType].Count - 1, j = 0; j < i; j++)
            {
                // This lookup cannot miss, since every uid in the list was taken from m_ItemDic in
                // this same pass.
                Item maxItem = GetItem(m_SortList[parentType][j]);
                if (m_NewList.Contains(item.Uid) && !m_NewList.Contains(maxItem.Uid))
                {
                        long temp = m_SortList[parentType][j];
                        m_SortList[parentType][j] = m_SortList[parentType][i];
                        m_SortList[parentType][i] = temp;
                }
                else if (m_NewList.Contains(item.Uid) == m_NewList.Contains(maxItem.Uid))
                {
                    if (item.BaseData.m_color > maxItem.BaseData.m_color)
                    {
                        long temp = m_SortList[parentType][j];
                        m_SortList[parentType][j] = m_SortList[parentType][i];
                        m_SortList[parentType][i] = temp;
                    }
                    else if (item.BaseData.m_color == maxItem.BaseData.m_color)
                    {
                        if (item.BaseData.m_itemLv > maxItem.BaseData.m_itemLv)
                        {
                            long temp = m_SortList[parentType][j];
                            m_SortList[parentType][j] = m_SortList[parentType][i];
                            m_SortList[parentType][i] = temp;
                        }
                        else if (item.BaseData.m_itemLv == maxItem.BaseData.m_itemLv)
                        {
                            if (item.TempId < maxItem.TempId)
                            {
                                long temp = m_SortList[parentType][j];
                                m_SortList[parentType][j] = m_SortList[parentType][i];
                                m_SortList[parentType][i] = temp;
                            }
                            else if (item.TempId == maxItem.TempId)
                            {
                                if (item.Num > maxItem.Num)
                                {
                                    long temp = m_SortList[parentType][j];
                                    m_SortList[parentType][j] = m_SortList[parentType][i];
                                    m_SortList[parentType][i] = temp;
                                }
                                else if (item.Num == maxItem.Num)
                                {
                                    if (item.TempId < maxItem.TempId)
                                    {
                                        long temp = m_SortList[parentType][j];
                                        m_SortList[parentType][j] = m_SortList[parentType][i];
                                        m_SortList[parentType][i] = temp;
                                    }
                                }
                            }
                        }
                    }
                }
                                
            }
        }
		}

		/// <summary>
		/// 检查新手引导
		/// </summary>
		/// <param name="itemList"></param>
		void CheckFirstGuide(List<netData.ItemData> itemList) {
			// Guide checks stop once the guide manager reports m_IsOver.
			var guide = GamePlayer.Instance.GetGuideManager();
			if(guide.m_IsOver) {
				return;
			}
			CheckNeedSendInnateGuide(itemList);
		}

		/// <summary>
		/// 确认天性技能引导
		/// </summary>
		/// <param name="itemList"></param>
		void CheckNeedSendInnateGuide(List<netData.ItemData> itemList) {
			int cnt = itemList.Count;
			bool isHas = false;
			for(int i=0; i < cnt; i++) {
				int itemMainType = DataManager.Instance.ItemDescContainer.GetItemMainType(itemList[i].tempId);
				//物品大类是【符文材料】
				if (itemMainType == 6) {
					isHas = true;
				}
			}
			if(isHas) {
			}
		}
}
