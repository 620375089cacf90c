/*
 * Lists prize rows for the rank group chosen in a RankDropdown. Init wires the dropdown's OnSelect
 * to SelectDropItem, which loads that group's CenterVieWeekDesc entries and hands them to
 * InitData. InitData fills pooled SubPrizeItem rows cloned from a template and hides the surplus.
 * Each row shows a medal sprite or rank text, a pooled set of item icons and an optional title.
 * Whenever the prize grid repositions, its callback resets the scroll view.
 */
using System.Collections.Generic;
using System;

using UnityEngine;

/// <summary>
/// 跨服奖励
/// </summary>
public class PvpKuaFuAwardView : IView
{
    private GameObject m_RankObj;

    private UIScrollView m_ScrollView;

    private UIButton m_BtnClose;

    private List<CenterVieWeekDesc> m_DataList;

    private RankDropdown m_DropContainer;

    private List<SubPrizeItem> m_SubList;

    private UIGrid m_PrizeGrid;

    /// <summary>
    /// One prize row with a rank sprite or text, its own pool of item icons and title widgets.
    /// </summary>
    class SubPrizeItem
    {
        public GameObject m_GameObejct;

        private UISprite spRank;

        private UILabel lbRank;

        private UIGrid prizeGrid;

        private GameObject prizeTemplate;

        private List<ItemIcon> m_ItemList;

        //称号
        private UISprite SpTitle;
        private UILabel LbTitle;

        public SubPrizeItem (GameObject go)
        {
            m_GameObejct = go;

            spRank = UIHelper.GetChild<UISprite>(go,"rankSp");
            lbRank = UIHelper.GetChild<UILabel>(go,"rankLabel");
            prizeGrid = UIHelper.GetChild<UIGrid>(go,"prizeGrid");

            prizeTemplate = UIHelper.GetChild(go,"prizeGrid/template");

            SpTitle = UIHelper.GetChild<UISprite>(m_GameObejct, "title/Sprite");
            LbTitle = UIHelper.GetChild<UILabel>(m_GameObejct, "title/Label");

            m_ItemList = new List<ItemIcon>();

        }

        public void Show()
        {
            m_GameObejct.SetActive(true);
        }

        public void Hide()
        {
            m_GameObejct.SetActive(false);
        }

        public void Refresh(CenterVieWeekDesc data)
        {
            // Medal sprites are used only for single-rank entries 1-3, where m_value1 equals
            // m_value2. For example, 2/2 shows "2nd", while 1/3 or 4/4 hide the sprite and show
            // m_desc in the label.
            if (data.m_value1 == data.m_value2 && data.m_value1==1)
            {
                spRank.gameObject.SetActive(true);
                lbRank.gameObject.SetActive(false);
                spRank.spriteName = "1st";
            }
            else if (data.m_value1 == data.m_value2 && data.m_value1 == 2)
            {
                spRank.gameObject.SetActive(true);
                lbRank.gameObject.SetActive(false);
                spRank.spriteName = "2nd";
            }
            else if (data.m_value1 == data.m_value2 && data.m_value1 == 3)
            {
                spRank.gameObject.SetActive(true);
                lbRank.gameObject.SetActive(false);
                spRank.spriteName = "3rd";
            }
            else
            {
                spRank.gameObject.SetActive(false);
                lbRank.gameObject.SetActive(true);
                lbRank.text = data.m_desc;
            }

            // Copies m_award so the inserts leave the table entry untouched. The artifact goes to
            // index 0 first and the wing is then inserted before it, giving the order wing,
            // artifact, regular awards.
            List<string> awardList = new List<string>(data.m_award);
            if (data.m_artifact != string.Empty)
            {
                string awardArtifact = UIHelper.GetTrueArtifactStrByTypeStr(data.m_artifact);
                awardList.Insert(0, awardArtifact);
            }
            if (data.m_wing != string.Empty)
            {
                string wingStr = UIHelper.GetTrueArtifactStrByTypeStr(data.m_wing);
                awardList.Insert(0, wingStr);
            }

            // Existing icons are shown and refreshed; missing ones are cloned from the row's
            // template, and icons past awardList.Count are hidden.
            for (int i = 0; i < awardList.Count; i++)
            {
                if (i < m_ItemList.Count)
                {
                    m_ItemList[i].Show();
                    m_ItemList[i].RefreshIcon(awardList[i]);
                }
                else
                {
                    GameObject icon = UIHelper.CloneTemplate(prizeTemplate);
                    ItemIcon item = new ItemIcon(icon);
                    item.RefreshIcon(awardList[i]);
                    item.Show();
                    m_ItemList.Add(item);
                }
            }

            for (int i = awardList.Count; i < m_ItemList.Count; i++)
            {
                m_ItemList[i].Hide();
            }

            prizeGrid.Reposition();

            // The title widgets are updated only when m_title is non-empty and its parsed id
            // resolves to a TitleDesc.
            if(data.m_title != string.Empty)
            {
                int titleID = XmlHelper.GetIntValue(data.m_title, 0);

                TitleDesc desc = DataManager.Instance.TitleDescContainer.GetData(titleID);
                if (desc != null)
                {
                    UIHelper.SetTitleIcon(SpTitle, LbTitle, desc);
                }
            }

        }

    }

    protected override void Init()
    {
        // The stack flag and layer are set before base.Init runs.
        m_IsStack = false;
        m_Layer = UILayer.Layer2;

        base.Init();

        m_RankObj = GetChild("PrizePanel/RankGrid/template");

        m_ScrollView = GetChild<UIScrollView>("PrizePanel");

        m_BtnClose = GetChild<UIButton>("btnClose");
        EventDelegate.Add(m_BtnClose.onClick, OnClickClose);

        m_DropContainer = new RankDropdown(GetChild("ChangeGroup"));

        // Every group selection loads and shows that group's prize list.
        m_DropContainer.OnSelect = SelectDropItem;
        m_DropContainer.HideType(new List<ERankGroup>() { ERankGroup.All});
        // The method group binds to the GamePlayer instance current when Init runs.
        m_DropContainer.OnSelfGroup = GamePlayer.Instance.GetLevelGroup;

        m_SubList = new List<SubPrizeItem>();

        m_PrizeGrid = GetChild<UIGrid>("PrizePanel/RankGrid");
        // Each grid layout pass also resets the scroll view, so a refreshed list starts from its
        // initial scroll position.
        m_PrizeGrid.onReposition = OnReposition;
    }



    protected override void OnShow()
    {
        base.OnShow();
        // Gives the dropdown the player's level group before asking it to select its default item.
        m_DropContainer.m_SetItem.SetGroup(GamePlayer.Instance.GetLevelGroup());
        m_DropContainer.SelectDefaultItem();
    }

    public override EscapeState OnEscape()
    {
        OnClickClose();
        return EscapeState.Hide;
    }

    void OnClickClose()
    {
        Hide();
    }

    void OnReposition()
    {
        m_ScrollView.ResetPosition();
    }

    void SelectDropItem(ERankGroup group)
    {
        m_DataList = DataManager.Instance.CenterVieWeekDescContainer.GetGroupPrizeList((int)group);

        // With no list for the group, the rows from the previous selection stay as they were.
        if (m_DataList == null)
        {
            return;
        }

        InitData();
    }

    // 初始化列表数据
    void InitData()
    {
        // Rows up to the pool size are reused, and extra rows are cloned from m_RankObj.
        for (int i = 0; i < m_DataList.Count; i++)
        {
            if (i < m_SubList.Count)
            {
                m_SubList[i].Show();
                m_SubList[i].Refresh(m_DataList[i]);
            }
            else
            {
                GameObject gameo = CloneTemplate(m_RankObj);

                SubPrizeItem item = new SubPrizeItem(gameo);
                item.Show();
                item.Refresh(m_DataList[i]);

                m_SubList.Add(item);
            }
        }

        // Example: with 6 pooled rows and 4 entries, rows 4 and 5 are hidden.
        for (int i = m_DataList.Count; i < m_SubList.Count; i++)
        {
            m_SubList[i].Hide();
        }

        // UIGrid.Reposition ends by invoking onReposition, which runs OnReposition and resets the
        // scroll view.
        m_PrizeGrid.Reposition();
    }

}
