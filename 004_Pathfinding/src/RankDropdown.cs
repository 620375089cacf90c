/*
 * Builds a dropdown of ranking categories by reading every ranking description, sorting it by
 * group type and cloning one item per group from a template. Clicking the top item or the drop
 * button opens the grid together with a backing mask. Choosing an item fires OnSelect with its
 * group, copies that group onto the top item and closes the list, and clicking the mask also
 * closes it. Callers can hide groups, toggle the name and range labels, and supply OnSelfGroup to
 * mark their own group each time the list opens.
 */
using UnityEngine;
using System.Collections.Generic;

public class RankDropdown
{
    //控件
    public GameObject m_GameObject;             //自身对象
    /// <summary>
    /// May be null for Select, but SelectDefaultItem calls it unchecked, so it must be set before
    /// that call.
    /// </summary>
    public RankDropClick OnSelect;              //被选中时的回调
    public UIGrid m_ItemGrid;                   //下拉菜单Grid
    private GameObject m_ItemTemplate;          //子项模版
    public RankDropdownItem m_SetItem;          //顶部对象
    private GameObject m_BtnDrop;               //下拉按钮
    private GameObject m_BackObj;               //容器屏遮罩
    private List<ERankGroup> m_TypeList;        //排行榜类型列表

    /// <summary>
    /// Invoked on every Show; the returned group number marks the matching item.
    /// </summary>
    public DelSelfGroup OnSelfGroup;            //获取自己的Group

    //数据
    public List<RankDropdownItem> m_ItemList = new List<RankDropdownItem>();      //子项集合
    public bool m_IsShow = false;               //下拉菜单是否激活


    public RankDropdown(GameObject go)
    {
        m_GameObject = go;
        // Init must run first because InitGrid clones the template it finds, and GetTypeList must
        // fill m_TypeList before InitGrid iterates it.
        Init();
        GetTypeList();
        InitGrid();
    }

	private void Init()
	{
        m_ItemGrid = UIHelper.GetChild<UIGrid>(m_GameObject, "Grid");
        m_ItemTemplate = UIHelper.GetChild(m_GameObject, "Grid/template");
        m_SetItem = new RankDropdownItem(UIHelper.GetChild(m_GameObject, "defaultTemplate"), this);
        // Rebinds the top item's click from selecting to toggling the list.
        m_SetItem.SetOther();

		m_BtnDrop = UIHelper.GetChild(m_GameObject, "btnDrop");
        UIEventListener.Get(m_BtnDrop).onClick = OnClickDrop;

        m_BackObj = UIHelper.GetChild(m_GameObject, "Back");
        UIEventListener.Get(m_BackObj).onClick = OnClickBack;
	}

    private void GetTypeList()
    {
        m_TypeList = new List<ERankGroup>();
        // Copies the container's values so they can be sorted ascending by group type; for
        // example, groups 3, 1, 2 become 1, 2, 3.
        List<RankingListDesc> list = new List<RankingListDesc>(DataManager.Instance.RankingListDescContainer.m_DataList.Values);
        list.Sort(SortList);
        for (int i = 0; i < list.Count; i++)
        {
            m_TypeList.Add((ERankGroup)list[i].m_groupType);
        }
    }

    /// <summary>
    /// 隐藏或显示任务名
    /// </summary>
    public void SetNameEnable(bool show)
    {
        for (int i = 0; i < m_ItemList.Count; i++)
        {           
            m_ItemList[i].m_LblName.gameObject.SetActive(show);
        }
    }

    /// <summary>
    /// 隐藏或显示任务等级
    /// </summary>
    public void SetRangeEnable(bool show)
    {
        for (int i = 0; i < m_ItemList.Count; i++)
        {
            // The personal level rank always hides its range and shows its name, whatever show is.
            if (m_ItemList[i].m_RankGroup == ERankGroup.PERSONAL_LEVEL_RANK)
            {
                m_ItemList[i].m_LblRange.gameObject.SetActive(false);
                m_ItemList[i].m_LblName.gameObject.SetActive(true);
            }
            else
            {
                m_ItemList[i].m_LblRange.gameObject.SetActive(show);
            }
        }
    }

    private void InitGrid()
    {
        for (int i = 0; i < m_TypeList.Count; i++)
        {
            // One clone is made per group and named after its enum value, in the sorted order.
            GameObject obj = UIHelper.CloneTemplate(m_ItemTemplate);
            obj.SetActive(true);
            obj.name = m_TypeList[i].ToString();
            RankDropdownItem item = new RankDropdownItem(obj, this);
            item.SetGroup((int)m_TypeList[i]);
            m_ItemList.Add(item);
        }
    }

    //隐藏指定排行榜种类
    public void HideType(List<ERankGroup> hideList)
    {
        // Compares every item with every entry in hideList; hidden items stay hidden until
        // ShowAllTypes runs.
        for (int i = 0; i < m_ItemList.Count; i++)
        {
            for (int j = 0; j < hideList.Count; j++)
            {
                if (m_ItemList[i].m_RankGroup == hideList[j])
                {
                    m_ItemList[i].m_ItemObj.SetActive(false);
                }
            }
        }
    }

    //显示所有排行榜种类
    public void ShowAllTypes()
    {
        for (int i = 0; i < m_ItemList.Count; i++)
        {
            m_ItemList[i].m_ItemObj.SetActive(true);
        }
    }

	private void OnClickDrop(GameObject go)
    {
        Show();
    }

    private int SortList(RankingListDesc a,RankingListDesc b)
    {
        return a.m_groupType.CompareTo(b.m_groupType);
    }

    #region IO
    /// <summary>
    /// 子项选中
    /// </summary>
    /// <param name="subItem"></param>
    public void Select(RankDropdownItem subItem)
    {
        if (OnSelect != null)
            OnSelect(subItem.m_RankGroup);
        m_SetItem.SetGroup((int)subItem.m_RankGroup);
        Hide();
    }

    /// <summary>
    /// 隐藏
    /// </summary>
    public void Hide()
    {
        m_IsShow = false;
        m_ItemGrid.gameObject.SetActive(false);
        m_BackObj.SetActive(false);
    }

    /// <summary>
    /// 弹出
    /// </summary>
    public void Show()
    {
        m_IsShow = true;
        m_ItemGrid.gameObject.SetActive(true);
        // The grid is re-laid out each time it opens, after HideType or ShowAllTypes may have
        // changed which items are active.
        m_ItemGrid.Reposition();
        m_BackObj.SetActive(true);

        if (OnSelfGroup != null)
            SetSelfGroup(OnSelfGroup.Invoke());
    }

    private void SetSelfGroup(int group)
    {
        for (int i = 0; i < m_ItemList.Count; i++)
        {
            // Only items whose group equals the given value show their self marker; all others are
            // turned off.
            m_ItemList[i].m_SelfGroupObj.SetActive((int)m_ItemList[i].m_RankGroup == group);
        }
    }

    private void OnClickBack(GameObject go)
    {
        Hide();
    }

    /// <summary>
    /// Fires OnSelect with the top item's current group without opening or closing the list.
    /// </summary>
    public void SelectDefaultItem()
    {
        OnSelect(m_SetItem.m_RankGroup);
    }
    #endregion
}
