/*
 * Shows the player's equipment in four groups, fetched by type 0 to 3 into the white, green, blue
 * and purple containers, lets the user tick pieces and sends the ticked equips in one ReqBlackShop
 * request. Init wires every button and toggle once. OnShow picks the opening tab, builds the rows
 * through EquipFresh and resets the selection through TitleSelect. Each group keeps a pool of at
 * most 15 Item rows that its wrap component recycles, and OnWrap binds a recycled row to the equip
 * at the scrolled-to real index. The selectEquips list is shared by the single-select, select-all,
 * tab-switch, refresh and confirm paths.
 */
using UnityEngine;
using System.Collections.Generic;

public class HeidianView : IView
{
    /// <summary>
    /// Cap on row objects per group. Longer lists are shown by the wrap moving these rows and
    /// calling OnWrap, so a group of 40 equips still uses 15 rows.
    /// </summary>
    private const int maxItemCount = 15;
    private GameObject white;
    private UIWrapContentExtendLF whiteWrap;
    private GameObject green;
    private UIWrapContentExtendLF greenWrap;
    private GameObject blue;
    private UIWrapContentExtendLF blueWrap;
    private GameObject purple;
    private UIWrapContentExtendLF purpleWrap;
    private UIScrollView scrollView;
    private GameObject itemObj;
    private GameObject quickGet1;
    private GameObject quickGet2;
    private GameObject select;
    private GameObject confirm;
    private GameObject currentTitleTog;
    private GameObject whiteTitleTog;
    private GameObject greenTitleTog;
    private GameObject blueTitleTog;
    private GameObject purpleTitleTog;
    private UIToggle whiteTog;
    private UIToggle greenTog;
    private UIToggle blueTog;
    private UIToggle purpleTog;
    private UILabel m_LblHelp;
    private GameObject ruleDesc;
    /// <summary>
    /// Row pools, one per group, parented under the matching container. Pool index i has no fixed
    /// tie to equip i, since rows are recycled.
    /// </summary>
    private List<Item> whiteItemList = new List<Item>();
    private List<Item> greenItemList = new List<Item>();
    private List<Item> blueItemList = new List<Item>();
    private List<Item> purpleItemList = new List<Item>();
    /// <summary>
    /// Equips ticked for the next ReqBlackShop. EquipFresh and TitleSelect clear it, so a selection
    /// does not carry across a refresh or a tab switch.
    /// </summary>
    private List<Equip> selectEquips = new List<Equip>();

    protected override void Init()
    {
        m_Layer = UILayer.Layer1;
        m_IsStack = false;
        //wraitem container
        white = GetChild("ItemPanel/White");
        whiteWrap = white.GetComponent<UIWrapContentExtendLF>();
        // All four wraps share this one handler, which tells them apart by the row's parent name.
        whiteWrap.onInitializeItem += OnWrap;
        whiteWrap.Init();

        green = GetChild("ItemPanel/Green");
        greenWrap = green.GetComponent<UIWrapContentExtendLF>();
        greenWrap.onInitializeItem += OnWrap;
        greenWrap.Init();

        blue = GetChild("ItemPanel/Blue");
        blueWrap = blue.GetComponent<UIWrapContentExtendLF>();
        blueWrap.onInitializeItem += OnWrap;
        blueWrap.Init();

        purple = GetChild("ItemPanel/Purple");
        purpleWrap = purple.GetComponent<UIWrapContentExtendLF>();
        purpleWrap.onInitializeItem += OnWrap;
        purpleWrap.Init();

        scrollView = GetChild<UIScrollView>("ItemPanel");
        // Template row that Item clones. It is not itself in any pool.
        itemObj = GetChild("ItemPanel/Item");
        select = GetChild("BtnSelect");
        UIEventListener.Get(select).onClick += OnAllSelect;
        confirm = GetChild("BtnConfirm");
        UIEventListener.Get(confirm).onClick += OnConfirm;

        whiteTitleTog = GetChild("GridTog/ToggleWhite");
        // The same child is kept both as a GameObject, which OnTitleClick compares with
        // currentTitleTog, and as a UIToggle, which OnShow switches on.
        whiteTog = GetChild<UIToggle>("GridTog/ToggleWhite");
        UIEventListener.Get(whiteTitleTog).onClick += OnTitleClick;
        greenTitleTog = GetChild("GridTog/ToggleGreen");
        greenTog = GetChild<UIToggle>("GridTog/ToggleGreen");
        UIEventListener.Get(greenTitleTog).onClick += OnTitleClick;
        blueTitleTog = GetChild("GridTog/ToggleBlue");
        blueTog = GetChild<UIToggle>("GridTog/ToggleBlue");
        UIEventListener.Get(blueTitleTog).onClick += OnTitleClick;
        purpleTitleTog = GetChild("GridTog/TogglePurple");
        purpleTog = GetChild<UIToggle>("GridTog/TogglePurple");
        UIEventListener.Get(purpleTitleTog).onClick += OnTitleClick;

        GameObject close = GetChild("BtnClose");
        UIEventListener.Get(close).onClick += OnClose;

        GameObject help = GetChild("BtnHelp");
        UIEventListener.Get(help).onClick += OnHelpShow;
        // Clicking the rule panel's inner child hides the whole RuleDesc panel.
        GameObject helpRight = GetChild("RuleDesc/RuleDesc");
        UIEventListener.Get(helpRight).onClick += OnHelpClose;

        quickGet1 = GetChild("BtnQuick1");
        // Both quick buttons share OnQuickGet, which tells them apart by reference.
        UIEventListener.Get(quickGet1).onClick += OnQuickGet;

        quickGet2 = GetChild("BtnQuick2");
        UIEventListener.Get(quickGet2).onClick += OnQuickGet;

        // Default tab until OnShow finds a group with equips.
        currentTitleTog = whiteTitleTog;
        ruleDesc = GetChild("RuleDesc");
        m_LblHelp = GetChild<UILabel>("RuleDesc/RuleDesc/Label");
        m_LblHelp.text = UIHelper.GetReplaceText("HeiDianHelp");
    }

    protected override void OnShow()
    {
        // Picks the opening tab: the first of white, green, blue and purple that has any equips.
        // If all four are empty, the tab from the previous showing is kept, or white on the first
        // showing.
        List<Equip> whiteEquipList = GamePlayer.Instance.GetEquipManager().GetEquipListByType(0, true);
        List<Equip> greenEquipList = GamePlayer.Instance.GetEquipManager().GetEquipListByType(1, true);
        List<Equip> blueEquipList = GamePlayer.Instance.GetEquipManager().GetEquipListByType(2, true);
        List<Equip> purpleEquipList = GamePlayer.Instance.GetEquipManager().GetEquipListByType(3, true);
        if(whiteEquipList.Count > 0)
        {
            currentTitleTog = whiteTitleTog;
            whiteTog.value = true;
        }
        else if (greenEquipList.Count > 0)
        {
            currentTitleTog = greenTitleTog;
            greenTog.value = true;
        }
        else if (blueEquipList.Count > 0)
        {
            currentTitleTog = blueTitleTog;
            blueTog.value = true;
        }
        else if (purpleEquipList.Count > 0)
        {
            currentTitleTog = purpleTitleTog;
            purpleTog.value = true;
        }
        // Listened to only while shown. OnHide removes it.
        AddLogicEventListener(LogicEventType.RefreshBlackShop);

        // EquipFresh must run before TitleSelect, because TitleSelect judges whether a group is
        // empty from the pool sizes that EquipFresh has just set.
        EquipFresh();
        TitleSelect();
        ruleDesc.SetActive(false);
    }

    /// <summary>
    /// Resizes each group's pool to min(15, equip count), then points its wrap at indexes 0 to
    /// count-1. Pools grow by cloning the template and shrink from the end. Example: with 20 white
    /// equips and 3 rows, the first loop adds rows 3 to 14, giving 15. The second loop starts at 14
    /// and stops at once, since 14 &lt; 20. With 2 equips and 15 rows, rows 14 down to 2 are
    /// destroyed, leaving 2.
    /// </summary>
    private void EquipFresh()
    {
        // Clears the selection because rows are about to be rebound to a possibly different list.
        selectEquips.Clear();
        List<Equip> whiteEquipList = GamePlayer.Instance.GetEquipManager().GetEquipListByType(0, true);
        for (int i = 0; i < Mathf.Min(maxItemCount, whiteEquipList.Count); i++)
        {
            if (whiteItemList.Count <= i)
            {
                Item itemInfo = new Item(itemObj, OnSingleSelect, white.transform);
                whiteItemList.Add(itemInfo);
            }
        }
        // Trims from the back so that RemoveAt never shifts an index still to be visited.
        for(int i = whiteItemList.Count - 1; i >= whiteEquipList.Count; i--)
        {
            whiteItemList[i].Destory();
            whiteItemList.RemoveAt(i);
        }

        List<Equip> greenEquipList = GamePlayer.Instance.GetEquipManager().GetEquipListByType(1, true);
        for (int i = 0; i < Mathf.Min(maxItemCount, greenEquipList.Count); i++)
        {
            if (greenItemList.Count <= i)
            {
                Item itemInfo = new Item(itemObj, OnSingleSelect, green.transform);
                greenItemList.Add(itemInfo);
            }
        }
        for (int i = greenItemList.Count - 1; i >= greenEquipList.Count; i--)
        {
            greenItemList[i].Destory();
            greenItemList.RemoveAt(i);
        }

        List<Equip> blueEquipList = GamePlayer.Instance.GetEquipManager().GetEquipListByType(2, true);
        for (int i = 0; i < Mathf.Min(maxItemCount, blueEquipList.Count); i++)
        {
            if (blueItemList.Count <= i) 
            {
                Item itemInfo = new Item(itemObj, OnSingleSelect, blue.transform);
                blueItemList.Add(itemInfo);
            }
        }
        for (int i = blueItemList.Count - 1; i >= blueEquipList.Count; i--)
        {
            blueItemList[i].Destory();
            blueItemList.RemoveAt(i);
        }

        List<Equip> purpleEquipList = GamePlayer.Instance.GetEquipManager().GetEquipListByType(3, true);
        for (int i = 0; i < Mathf.Min(maxItemCount, purpleEquipList.Count); i++)
        {
            if (purpleItemList.Count <= i)
            {
                Item itemInfo = new Item(itemObj, OnSingleSelect, purple.transform);
                purpleItemList.Add(itemInfo);
            }
        }
        for (int i = purpleItemList.Count - 1; i >= purpleEquipList.Count; i--)
        {
            purpleItemList[i].Destory();
            purpleItemList.RemoveAt(i);
        }

        whiteWrap.minIndex = 0;
        // With no equips this sets maxIndex to -1, below minIndex.
        whiteWrap.maxIndex = whiteEquipList.Count - 1;
        whiteWrap.mWrapInstant = true;
        // Re-sorts and rewraps the rows against the new index range so that OnWrap rebinds them.
        whiteWrap.SortBasedOnScrollMovement();
        whiteWrap.WrapContent();

        greenWrap.minIndex = 0;
        greenWrap.maxIndex = greenEquipList.Count - 1;
        greenWrap.mWrapInstant = true;
        greenWrap.SortBasedOnScrollMovement();
        greenWrap.WrapContent();

        blueWrap.minIndex = 0;
        blueWrap.maxIndex = blueEquipList.Count - 1;
        blueWrap.mWrapInstant = true;
        blueWrap.SortBasedOnScrollMovement();
        blueWrap.WrapContent();

        purpleWrap.minIndex = 0;
        purpleWrap.maxIndex = purpleEquipList.Count - 1;
        purpleWrap.mWrapInstant = true;
        purpleWrap.SortBasedOnScrollMovement();
        purpleWrap.WrapContent();
    }

    /// <summary>
    /// Called by a wrap when a row comes to stand for realIndex. It finds the group from a
    /// substring of the row's parent name and refetches that group's list on every call. It then
    /// binds the matching pooled row to equip realIndex and shows its tick only if that equip is in
    /// selectEquips. If realIndex is at or past the list's count, the row is left unchanged.
    /// </summary>
    private void OnWrap(GameObject go, int wrapIndex, int realIndex)
    {
        if (go.transform.parent.name.Contains("White"))
        {
            List<Equip> equipList = GamePlayer.Instance.GetEquipManager().GetEquipListByType(0, true);
            for (int i = 0; i < whiteItemList.Count; i++)
            {
                // Matches the row by object identity, since pool order does not follow realIndex.
                if (whiteItemList[i].GetObj() == go && equipList.Count > realIndex)
                {
                    whiteItemList[i].SetInfo(equipList[realIndex]);
                    if (selectEquips.Contains(equipList[realIndex]))
                    {
                        whiteItemList[i].Selected(true);
                    }
                    else
                    {
                        whiteItemList[i].Selected(false);
                    }
                }
            }
        }
        else if (go.transform.parent.name.Contains("Green"))
        {
            List<Equip> equipList = GamePlayer.Instance.GetEquipManager().GetEquipListByType(1, true);
            for (int i = 0; i < greenItemList.Count; i++)
            {
                if (greenItemList[i].GetObj() == go && equipList.Count > realIndex)
                {
                    // The tick is restored from selectEquips rather than kept on the row, because
                    // a recycled row may now show a different equip.
                    greenItemList[i].SetInfo(equipList[realIndex]);
                    if (selectEquips.Contains(equipList[realIndex]))
                    {
                        greenItemList[i].Selected(true);
                    }
                    else
                    {
                        greenItemList[i].Selected(false);
                    }
                }
            }
        }
        else if (go.transform.parent.name.Contains("Blue"))
        {
            List<Equip> equipList = GamePlayer.Instance.GetEquipManager().GetEquipListByType(2, true);
            for (int i = 0; i < blueItemList.Count; i++)
            {
                if (blueItemList[i].GetObj() == go && equipList.Count > realIndex)
                {
                    blueItemList[i].SetInfo(equipList[realIndex]);
                    if (selectEquips.Contains(equipList[realIndex]))
                    {
                        blueItemList[i].Selected(true);
                    }
                    else
                    {
                        blueItemList[i].Selected(false);
                    }
                }
            }
        }
        else if (go.transform.parent.name.Contains("Purple"))
        {
            List<Equip> equipList = GamePlayer.Instance.GetEquipManager().GetEquipListByType(3, true);
            for (int i = 0; i < purpleItemList.Count; i++)
            {
                if (purpleItemList[i].GetObj() == go && equipList.Count > realIndex)
                {
                    purpleItemList[i].SetInfo(equipList[realIndex]);
                    if (selectEquips.Contains(equipList[realIndex]))
                    {
                        purpleItemList[i].Selected(true);
                    }
                    else
                    {
                        purpleItemList[i].Selected(false);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Sets the scroll clip offset and the panel's local position back to fixed values, then stops
    /// listening for refresh events.
    /// </summary>
    protected override void OnHide()
    {
        scrollView.panel.clipOffset = Vector2.zero;
        scrollView.panel.transform.localPosition = new Vector3(212f, -260f, 0f);
        RemoveLogicEventListener(LogicEventType.RefreshBlackShop);
    }

    /// <summary>
    /// Rebuilds all four pools from the current equip lists and rescrolls. The current tab stays,
    /// and EquipFresh clears the selection.
    /// </summary>
    public override void OnReceiveLogicEvent(EventPackage package)
    {
        if (package.EventType == LogicEventType.RefreshBlackShop)
        {
            Debug.Log("RefreshBlackShop");
            whiteWrap.mWrapInstant = true;
            greenWrap.mWrapInstant = true;
            blueWrap.mWrapInstant = true;
            purpleWrap.mWrapInstant = true;
            EquipFresh();
            scrollView.ResetPosition();
        }
    }

    /// <summary>
    /// Toggles the clicked row's tick and mirrors the change in selectEquips. Parent names are
    /// compared exactly here, not by substring. If the row is not found in the matching pool, the
    /// click does nothing.
    /// </summary>
    private void OnSingleSelect(GameObject go)
    {
        Item item = null;
        if (go.transform.parent.name == "White")
        {
            for (int i = 0; i < whiteItemList.Count; i++)
            {
                if (whiteItemList[i].GetObj() == go)
                {
                    item = whiteItemList[i];
                    break;
                }
            }
        }
        else if (go.transform.parent.name == "Green")
        {
            for (int i = 0; i < greenItemList.Count; i++)
            {
                if (greenItemList[i].GetObj() == go)
                {
                    item = greenItemList[i];
                    break;
                }
            }
        }
        else if (go.transform.parent.name == "Blue")
        {
            for (int i = 0; i < blueItemList.Count; i++)
            {
                if (blueItemList[i].GetObj() == go)
                {
                    item = blueItemList[i];
                    break;
                }
            }
        }
        else if (go.transform.parent.name == "Purple")
        {
            for (int i = 0; i < purpleItemList.Count; i++)
            {
                if (purpleItemList[i].GetObj() == go)
                {
                    item = purpleItemList[i];
                    break;
                }
            }
        }

        if (item != null)
        {
            // Flips the marker first, then reads it back to decide whether to add or remove the
            // row's equip.
            item.Selected(!item.IsSelected());
            if (item.IsSelected())
            {
                selectEquips.Add(item.GetEquip());
            }
            else
            {
                selectEquips.Remove(item.GetEquip());
            }
        }
    }

    /// <summary>
    /// Ticks every pooled row of the current tab and makes selectEquips the full list returned for
    /// that group. This also covers equips beyond the 15 pooled rows. Clear runs on the previous
    /// list before the new one is assigned.
    /// </summary>
    private void OnAllSelect(GameObject go)
    {
        if (currentTitleTog == whiteTitleTog)
        {
            selectEquips.Clear();
            for (int i = 0; i < whiteItemList.Count; i++)
            {
                whiteItemList[i].Selected(true);
            }
            selectEquips = GamePlayer.Instance.GetEquipManager().GetEquipListByType(0, true);
        }
        else if (currentTitleTog == greenTitleTog)
        {
            selectEquips.Clear();
            for (int i = 0; i < greenItemList.Count; i++)
            {
                greenItemList[i].Selected(true);
            }
            selectEquips = GamePlayer.Instance.GetEquipManager().GetEquipListByType(1, true);
        }
        else if (currentTitleTog == blueTitleTog)
        {
            selectEquips.Clear();
            for (int i = 0; i < blueItemList.Count; i++)
            {
                blueItemList[i].Selected(true);
            }
            selectEquips = GamePlayer.Instance.GetEquipManager().GetEquipListByType(2, true);
        }
        else if (currentTitleTog == purpleTitleTog)
        {
            selectEquips.Clear();
            for (int i = 0; i < purpleItemList.Count; i++)
            {
                purpleItemList[i].Selected(true);
            }
            selectEquips = GamePlayer.Instance.GetEquipManager().GetEquipListByType(3, true);
        }
    }

    private void OnTitleClick(GameObject go)
    {
        // Ignores clicks on the tab already shown, so its selection is not reset.
        if (currentTitleTog != go)
        {
            currentTitleTog = go;
            TitleSelect();
        }
    }

    /// <summary>
    /// Shows only the current tab's container, clears the selection and unticks all of that tab's
    /// rows. It then sets the buttons by whether the pool is empty. An empty white or green group
    /// shows quickGet1, and an empty blue or purple group shows quickGet2. Select and confirm are
    /// shown only when rows exist. The group is found by a substring of the tab object's name.
    /// </summary>
    private void TitleSelect()
    {
        white.SetActive(false);
        green.SetActive(false);
        blue.SetActive(false);
        purple.SetActive(false);
        selectEquips.Clear();

        // Stays true only if the matching loop below runs zero times, that is, when the pool has
        // no rows.
        bool empty = true;
        quickGet1.SetActive(false);
        quickGet2.SetActive(false);
        if (currentTitleTog.name.Contains("White"))
        {
            white.SetActive(true);
            for (int i = 0; i < whiteItemList.Count; i++)
            {
                whiteItemList[i].Selected(false);
                empty = false;
            }
            quickGet1.SetActive(empty);
            select.SetActive(!empty);
            confirm.SetActive(!empty);
        }
        else if (currentTitleTog.name.Contains("Green"))
        {
            green.SetActive(true);
            for (int i = 0; i < greenItemList.Count; i++)
            {
                greenItemList[i].Selected(false);
                empty = false;
            }
            quickGet1.SetActive(empty);
            select.SetActive(!empty);
            confirm.SetActive(!empty);
        }
        else if (currentTitleTog.name.Contains("Blue"))
        {
            blue.SetActive(true);
            for (int i = 0; i < blueItemList.Count; i++)
            {
                blueItemList[i].Selected(false);
                empty = false;
            }
            quickGet2.SetActive(empty);
            select.SetActive(!empty);
            confirm.SetActive(!empty);
        }
        else if (currentTitleTog.name.Contains("Purple"))
        {
            purple.SetActive(true);
            for (int i = 0; i < purpleItemList.Count; i++)
            {
                purpleItemList[i].Selected(false);
                empty = false;
            }
            quickGet2.SetActive(empty);
            select.SetActive(!empty);
            confirm.SetActive(!empty);
        }
        scrollView.ResetPosition();
    }

    private void OnConfirm(GameObject go)
    {
        // Sends nothing when no equip is ticked.
        if (selectEquips.Count > 0)
        {
            NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqBlackShop(selectEquips);
        }
    }

    private void OnClose(GameObject go)
    {
        Hide();
    }

    private void OnHelpClose(GameObject go)
    {
        ruleDesc.SetActive(false);
    }
    private void OnHelpShow(GameObject go)
    {
        ruleDesc.SetActive(true);
    }

    /// <summary>
    /// quickGet1, shown for an empty white or green group, calls GuideMainTask. quickGet2, shown
    /// for an empty blue or purple group, opens CompoundView. Either way, this window then hides.
    /// </summary>
    private void OnQuickGet(GameObject go)
    {
        if (go == quickGet1)
        {
            GamePlayer.Instance.GetTaskManager().GuideMainTask();
        }
        else if (go == quickGet2)
        {
            GUIManager.Instance.ShowView<CompoundView>();
        }
        Hide();
    }

    /// <summary>
    /// One row cloned from the template. It holds its widgets and the equip it is bound to, and its
    /// tick state lives only in the Select child's active flag.
    /// </summary>
    private class Item
    {
        private GameObject obj;
        private UISprite icon;
        private UISprite rank;
        private UISprite effect;
        private UILabel name;
        private UILabel lv;
        private GameObject select;
        private Equip equipInfo;

        /// <summary>
        /// The clone goes under parent at unit scale and is active. Its click handler receives the
        /// clone, which the view uses to look the row up. The Select marker starts hidden.
        /// </summary>
        public Item(GameObject go, UIEventListener.VoidDelegate OnClick, Transform parent)
        {
            obj = GameObject.Instantiate(go) as GameObject;
            obj.transform.parent = parent;
            obj.transform.localScale = Vector3.one;
            obj.SetActive(true);
            UIEventListener.Get(obj).onClick += OnClick;
            icon = obj.transform.Find("Spr_Equipment").GetComponent<UISprite>();
            rank = obj.transform.Find("Spr_Equipment/Spr_Rank").GetComponent<UISprite>();
            effect = obj.transform.Find("Spr_Equipment/sprEffect").GetComponent<UISprite>();
            name = obj.transform.Find("Lbl_Name").GetComponent<UILabel>();
            lv = obj.transform.Find("Spr_Equipment/Lbl_Num").GetComponent<UILabel>();
            select = obj.transform.Find("Select").gameObject;
            select.SetActive(false);
        }

        public void SetInfo(Equip equip)
        {
            UIHelper.SetEquipIcon(icon, equip.BaseData.m_resCode);
            name.text = equip.BaseData.m_name;
            name.color = UIHelper.GetQualityColor(equip.BaseData.m_color);
            rank.spriteName = UIHelper.GetQualityIcon(equip.BaseData.m_color);
            UIHelper.SetItemEffect(effect, equip.BaseData.m_color);
            // Shows "+5" for IntenLv 5. The label is hidden at level 0.
            lv.text = "+" + equip.IntenLv;
            lv.gameObject.SetActive(equip.IntenLv > 0);
            // Stored last so that GetEquip returns the equip now shown, which OnSingleSelect adds
            // or removes.
            equipInfo = equip;
        }

        public void Selected(bool selected)
        {
            select.SetActive(selected);
        }
        /// <summary>
        /// Reads activeInHierarchy, so it returns false when the row or any parent is inactive,
        /// even if the marker itself is on.
        /// </summary>
        public bool IsSelected()
        {
            return select.activeInHierarchy;
        }

        /// <summary>
        /// Destroys the row object at once. The caller then drops it from its pool.
        /// </summary>
        public void Destory()
        {
            GameObject.DestroyImmediate(obj);
        }

        public GameObject GetObj()
        {
            return obj;
        }

        public Equip GetEquip()
        {
            return equipInfo;
        }
    }
}
