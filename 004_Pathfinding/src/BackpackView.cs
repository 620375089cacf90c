/*
 * Refresh is the one path that rebuilds the screen. It reads the tab kept in BackpackManager and
 * filters the manager's sorted list into m_ShowList for that tab. It then grows the icon pool to
 * fit, hides the surplus icons and redraws the count and the detail. Showing the view, a tab click
 * and any of the four item or equipment events all end in Refresh; listeners added in OnShow are
 * removed in OnHide. m_SelectUid ties the detail panel and the use button to one item uid, with 0
 * meaning nothing is selected. Icons and m_ShowList share indexes, which is how a click finds its
 * entry.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 背包界面: the player's items and equipment, by tab: 0 all, 1 equipment, 2 hero souls, 3 gems,
/// 4 other items. The tab comes from BackpackManager.m_nShowIndex, which openers set first.
/// Tapping an entry selects it; equipment shows its tips, items their description, and items that
/// are used on their own (gift packs, chests) can be used from here.
/// </summary>
public class BackpackView : IView
{
    /// <summary>
    /// Tab indexes match the children found as "Tabs/Tab" + i and the values stored in
    /// m_nShowIndex.
    /// </summary>
    public const int TAB_ALL = 0;
    public const int TAB_EQUIP = 1;
    public const int TAB_SOUL = 2;
    public const int TAB_GEM = 3;
    public const int TAB_OTHER = 4;
    private const int TAB_COUNT = 5;

    #region NGUI UI
    private GameObject[] m_Tabs = new GameObject[TAB_COUNT];
    private UIScrollView m_ScrollView;
    private UIGrid m_Grid;
    private GameObject m_ItemTemp;
    private UILabel m_LblCount;
    private GameObject m_ObjEmpty;
    private GameObject m_ObjDetail;
    private UILabel m_LblName;
    private UILabel m_LblNum;
    private UILabel m_LblDesc;
    private UIButton m_BtnUse;
    #endregion

    /// <summary>
    /// Pooled icons that only grow; icon i shows m_ShowList[i] while i is below its count, and the
    /// rest stay hidden.
    /// </summary>
    private List<ItemIcon> m_IconList = new List<ItemIcon>();
    /// <summary>
    /// Uid and kind of each entry on the current tab, in the manager's sorted order.
    /// </summary>
    private List<KeyValuePair<long, ItemType>> m_ShowList = new List<KeyValuePair<long, ItemType>>();
    private BackpackManager m_BackpackManager;
    /// <summary>
    /// Uid of the item in the detail panel, or 0 for none; in this view only non-equipment entries
    /// are ever selected.
    /// </summary>
    private long m_SelectUid;

    protected override void Init()
    {
        base.Init();
        m_Layer = UILayer.Layer1;
        // Cached once; Refresh reads its tab index, its sorted list and its per-kind uid lists.
        m_BackpackManager = GamePlayer.Instance.GetBackpackManager();

        EventDelegate.Add(GetChild<UIButton>("btnClose").onClick, OnClickClose);
        for (int i = 0; i < TAB_COUNT; i++)
        {
            m_Tabs[i] = GetChild("Tabs/Tab" + i);
            UIEventListener.Get(m_Tabs[i]).onClick = OnClickTab;
        }

        m_ScrollView = GetChild<UIScrollView>("ScrollView");
        m_Grid = GetChild<UIGrid>("ScrollView/Grid");
        m_ItemTemp = GetChild("ScrollView/Grid/ItemTemp");
        // The template stays hidden; only its clones are shown.
        m_ItemTemp.SetActive(false);
        m_LblCount = GetChild<UILabel>("lblCount");
        m_ObjEmpty = GetChild("Empty");

        m_ObjDetail = GetChild("Detail");
        m_LblName = GetChild<UILabel>("Detail/lblName");
        m_LblNum = GetChild<UILabel>("Detail/lblNum");
        m_LblDesc = GetChild<UILabel>("Detail/lblDesc");
        m_BtnUse = GetChild<UIButton>("Detail/btnUse");
        EventDelegate.Add(m_BtnUse.onClick, OnClickUse);
    }

    protected override void OnShow()
    {
        base.OnShow();
        AddLogicEventListener(LogicEventType.ItemList_Update);
        AddLogicEventListener(LogicEventType.EquipList_Add);
        AddLogicEventListener(LogicEventType.EquipList_Delete);
        AddLogicEventListener(LogicEventType.EquipList_Update);
        // Each opening starts without a selection, so the detail panel stays hidden until an item
        // is tapped.
        m_SelectUid = 0;
        Refresh();
        // Called after Refresh so the list starts at its top with the new content.
        m_ScrollView.ResetPosition();
    }

    protected override void OnHide()
    {
        base.OnHide();
        RemoveLogicEventListener(LogicEventType.ItemList_Update);
        RemoveLogicEventListener(LogicEventType.EquipList_Add);
        RemoveLogicEventListener(LogicEventType.EquipList_Delete);
        RemoveLogicEventListener(LogicEventType.EquipList_Update);
        // Everything shown once is no longer new.
        GamePlayer.Instance.GetItemManager().ClearNewList();
        GamePlayer.Instance.GetEquipManager().ClearNewList();
    }

    public override EscapeState OnEscape()
    {
        Hide();
        return EscapeState.Hide;
    }

    public override void OnReceiveLogicEvent(EventPackage package)
    {
        base.OnReceiveLogicEvent(package);
        // Any item or equipment change rebuilds the whole tab, and that also checks again that the
        // selected item still exists.
        if (package.EventType == LogicEventType.ItemList_Update
            || package.EventType == LogicEventType.EquipList_Add
            || package.EventType == LogicEventType.EquipList_Delete
            || package.EventType == LogicEventType.EquipList_Update)
        {
            Refresh();
        }
    }

    private void Refresh()
    {
        int index = m_BackpackManager.m_nShowIndex;
        // An out-of-range index left by an opener falls back to the All tab and is written back to
        // the manager, so 7 becomes 0.
        if (index < 0 || index >= TAB_COUNT)
        {
            index = TAB_ALL;
            m_BackpackManager.m_nShowIndex = index;
        }
        for (int i = 0; i < TAB_COUNT; i++)
        {
            UIToggle toggle = m_Tabs[i].GetComponent<UIToggle>();
            if (toggle != null)
            {
                toggle.value = i == index;
            }
        }

        // SortList runs before m_nSortList is read, so the entries follow the manager's current
        // order.
        m_BackpackManager.SortList();
        m_ShowList.Clear();
        for (int i = 0; i < m_BackpackManager.m_nSortList.Count; i++)
        {
            if (IsInTab(m_BackpackManager.m_nSortList[i], index))
            {
                m_ShowList.Add(m_BackpackManager.m_nSortList[i]);
            }
        }

        // Only the missing icons are cloned: with 10 icons pooled and 14 entries, 4 are added;
        // with 20 pooled and 5 entries, 15 are hidden below.
        for (int i = m_IconList.Count; i < m_ShowList.Count; i++)
        {
            GameObject go = CloneTemplate(m_ItemTemp);
            m_IconList.Add(new ItemIcon(go, OnClickItem));
        }
        for (int i = 0; i < m_IconList.Count; i++)
        {
            if (i < m_ShowList.Count)
            {
                // The name keeps the manager's order when the grid sorts by name.
                m_IconList[i].cacheObj.name = string.Format("{0:D4}", i);
                RefreshIcon(m_IconList[i], m_ShowList[i]);
                m_IconList[i].Show();
            }
            else
            {
                m_IconList[i].Hide();
            }
        }
        m_Grid.Reposition();

        // The count covers the whole backpack, not only the current tab.
        m_LblCount.text = m_BackpackManager.GetBackpackCount().ToString();
        m_ObjEmpty.SetActive(m_ShowList.Count == 0);
        // Runs last so the detail reflects any item removed by the change that caused this
        // refresh.
        RefreshDetail();
    }

    private bool IsInTab(KeyValuePair<long, ItemType> entry, int tab)
    {
        switch (tab)
        {
            // Tabs 1 to 4 test membership in the manager's per-kind uid lists; tab 0 and any other
            // value accept every entry.
            case TAB_EQUIP: return m_BackpackManager.m_EquipList.Contains(entry.Key);
            case TAB_SOUL: return m_BackpackManager.m_SoulList.Contains(entry.Key);
            case TAB_GEM: return m_BackpackManager.m_GemList.Contains(entry.Key);
            case TAB_OTHER: return m_BackpackManager.m_OtherList.Contains(entry.Key);
            default: return true;
        }
    }

    private void RefreshIcon(ItemIcon icon, KeyValuePair<long, ItemType> entry)
    {
        // Equipment shows its template id with a count of 1, and items show their stack count; a
        // uid that is no longer found shows template 0 and count 0.
        if (entry.Value == ItemType.Equip)
        {
            Equip equip = GamePlayer.Instance.GetEquipManager().GetEquip(entry.Key);
            icon.RefreshIcon((int)ICON_TYPE.Equip, equip != null ? equip.TempId : 0, 1, OnClickItem);
        }
        else
        {
            Item item = GamePlayer.Instance.GetItemManager().GetItem(entry.Key);
            icon.RefreshIcon((int)ICON_TYPE.Item, item != null ? item.TempId : 0, item != null ? item.Num : 0, OnClickItem);
        }
    }

    /// <summary>
    /// The detail shows the selected item while it still exists; a used-up item clears it.
    /// </summary>
    private void RefreshDetail()
    {
        // Only the item manager is searched, which matches OnClickItem selecting non-equipment
        // entries only.
        Item item = m_SelectUid != 0 ? GamePlayer.Instance.GetItemManager().GetItem(m_SelectUid) : null;
        m_ObjDetail.SetActive(item != null);
        if (item == null)
        {
            m_SelectUid = 0;
            return;
        }
        m_LblName.text = item.BaseData.m_name;
        m_LblNum.text = item.Num.ToString();
        m_LblDesc.text = item.BaseData.m_desc;
        m_BtnUse.gameObject.SetActive(CanUseHere(item));
    }

    /// <summary>
    /// Gift packs are opened here; items used on a hero (exp potions, skill books) are used from
    /// the hero screens.
    /// </summary>
    private bool CanUseHere(Item item)
    {
        // Only Gift items whose m_useObj is 0 pass; any other type or use target keeps the button
        // hidden.
        return (ItemType)item.BaseData.m_mainType == ItemType.Gift && item.BaseData.m_useObj == 0;
    }

    private void OnClickItem(GameObject go)
    {
        // The clicked object is matched to its icon by reference, and the same index in m_ShowList
        // gives the entry; both counts bound the loop because surplus icons stay in the pool.
        for (int i = 0; i < m_IconList.Count && i < m_ShowList.Count; i++)
        {
            if (m_IconList[i].cacheObj != go)
            {
                continue;
            }
            if (m_ShowList[i].Value == ItemType.Equip)
            {
                // The tips view reads these static fields when it shows, so they are set before
                // ShowView.
                EquipTipsView.Eq = GamePlayer.Instance.GetEquipManager().GetEquip(m_ShowList[i].Key);
                EquipTipsView.Type = EquipTipsView.InputDataType.Data;
                GUIManager.Instance.ShowView<EquipTipsView>();
            }
            else
            {
                m_SelectUid = m_ShowList[i].Key;
                RefreshDetail();
            }
            return;
        }
    }

    private void OnClickUse()
    {
        Item item = GamePlayer.Instance.GetItemManager().GetItem(m_SelectUid);
        // Checked again on click because the item may have changed since the detail was drawn.
        if (item != null && CanUseHere(item))
        {
            // Only the request is sent here; the screen changes when ItemList_Update comes back,
            // and RefreshDetail then hides the panel if the item is gone.
            NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendItemUseByUid(item.Uid, 1, 0);
        }
    }

    private void OnClickTab(GameObject go)
    {
        for (int i = 0; i < TAB_COUNT; i++)
        {
            if (m_Tabs[i] == go)
            {
                // The tab is stored in the manager, so the next opening returns to it unless an
                // opener sets another; the selection is dropped.
                m_BackpackManager.m_nShowIndex = i;
                m_SelectUid = 0;
                Refresh();
                m_ScrollView.ResetPosition();
                return;
            }
        }
    }

    private void OnClickClose()
    {
        Hide();
    }
}
