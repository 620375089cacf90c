/*
 * Wraps one row of the ranking dropdown, holding its icon, name, range and self-marker widgets. A
 * click forwards the row to its parent's Select, while SetOther turns the row into the open and
 * close toggle used by the top item. SetGroup fills the row from the ranking description of a
 * group.
 */
using UnityEngine;

public class RankDropdownItem
{
    //控件
    public GameObject m_ItemObj;                //子项对象
    private UISprite m_SpGroup;                 //子项排行榜种类图标
    public UILabel m_LblName;                     //子项排行榜名字
    public UILabel m_LblRange;                    //子项排行榜范围
    public ERankGroup m_RankGroup;              //子项排行榜种类
    private RankDropdown m_Parent;                      //父亲引用
    public GameObject m_SelfGroupObj;

    public RankDropdownItem(GameObject go, RankDropdown parent)
    {
        m_ItemObj = go;
        m_SpGroup = UIHelper.GetChild<UISprite>(go, "GroupTitle");
        m_LblName = UIHelper.GetChild<UILabel>(go, "lblName");
        m_LblRange = UIHelper.GetChild<UILabel>(go, "lblRange");
        m_SelfGroupObj = UIHelper.GetChild(go, "self");
        m_Parent = parent;
        UIEventListener.Get(m_ItemObj).onClick = OnSelect;
    }

    /// <summary>
    /// 顶部项不可点击
    /// </summary>
    public void SetOther()
    {
        // Replaces the selecting handler, so the top item no longer calls Select.
        UIEventListener.Get(m_ItemObj).onClick = OnSetOther;
    }

    private void OnSetOther(GameObject go)
    {
        if (m_Parent.m_IsShow)
        {
            m_Parent.Hide();
        }
        else
        {
            m_Parent.Show();
        }
    }

    public void SetGroup(int group)
    {
        m_RankGroup = (ERankGroup)group;
        // m_RankGroup is set before the lookup, so it keeps the new group even when no description
        // exists and the labels stay unchanged.
        RankingListDesc desc = DataManager.Instance.RankingListDescContainer.GetGroupInfo(group);
        if (desc == null)
        {
            UnityEngine.Debug.Log("RankingList " + group + "  data is null");
            return;
        }
		m_LblName.text = desc.m_groupName;
		string minLv = desc.m_lvLowerlimit.ToString();
		// An upper limit of 999 is shown as "-"; for example, limits 30 and 999 give "Lv.30 ~
		// Lv.-".
		string maxLv = desc.m_lvUpperLimit == 999 ? "-" : desc.m_lvUpperLimit.ToString();
        m_LblRange.text = string.Format("Lv.{0} ~ Lv.{1}", minLv, maxLv);
        m_SpGroup.spriteName = desc.m_icon;
    }

    private void OnSelect(GameObject go)
    {
        m_Parent.Select(this);
    }

}
