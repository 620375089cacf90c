/*
 * Shows the detail panel for one talent: a central talent button, a ring of attribute items laid
 * out by UIAutoSetCirclePos, and two info panels, one for the talent and one for an attribute, of
 * which only one is visible at a time. UpdateData hides the content and flies the talent icon from
 * the clicked position to the button. When that tween finishes, UpdateUi builds the icon and the
 * ring and then selects an item. The selection is kept in m_curClickID, which is -1 for the talent
 * button and an attribute id otherwise. RefreshData reapplies that selection after the data
 * changes.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class TalentView_Detail
{
    private GameObject m_objWgt;
    private TalentView m_parent;

    private UIButton m_btnSkill;
    private UISprite m_sprSkill;
    private GameObject m_objSkillSelectMask;

    private GameObject m_objChild;
    private UIAutoSetCirclePos m_autoCircle;
    private GameObject m_objAttrTemp;

    private UIButton m_btnHide;

    private GameObject m_objTalent;
    private TalentView_TalentInfo m_talentInfo;

    private GameObject m_objAttr;
    private TalentView_AttrInfo m_attrInfo;

    private GameObject m_objDisplayChild;
    private UISprite m_sprDisplay;
    private TweenPosition m_tpDisplay;
    private TweenScale m_tcDisplay;


    private Talent m_curTalent;
    private TalentTree m_curTree;
    /// <summary>
    /// Current selection: -1 means the talent button is selected, and any other value is the id of
    /// the selected attribute item. RefreshData reads it to reselect the same item.
    /// </summary>
    private int m_curClickID;

    /// <summary>
    /// One pooled attribute item in the ring. It reports clicks to the owning detail view by its
    /// current id, and InitChildData reuses it across talents instead of cloning a new one.
    /// </summary>
    private class SpecTalentAttr
    {
        public GameObject m_objItem;
        private TalentView_Detail m_parent;


        private UIButton m_btnItem;
        private GameObject m_objSelectMask;
        public int m_nId;
        public Talent.TalentAttr m_curAttr;

        public SpecTalentAttr(GameObject obj, TalentView_Detail parent, int index)
        {
            m_objItem = obj;
            m_parent = parent;

            m_objSelectMask = UIHelper.GetChild(m_objItem, "effect_tianfu_xuanzhong_small");

            m_btnItem = m_objItem.GetComponent<UIButton>();
            EventDelegate.Add(m_btnItem.onClick, OnBtnItemClick);
        }

        public void UpdateData(Talent.TalentAttr attr)
        {
            m_curAttr = attr;
            m_nId = attr.m_nID;

             // The item is always made visible here. Its color marks whether the attribute has a
             // level above zero: white when it does, black when it does not.
             ShowItem(attr.m_nLv > 0);
        }

        private void ShowItem(bool bActive)
        {
            m_objItem.SetActive(true);

            if (bActive)
            {
                UIHelper.SetButtonColor(m_btnItem, Color.white);
            }
            else
            {
                UIHelper.SetButtonColor(m_btnItem, Color.black);
            }
        }

        public void HideItem()
        {
            m_objItem.SetActive(false);
            // Resetting the id to 0 stops a hidden item from matching the id passed to
            // OnAttrClick, provided that id is nonzero.
            m_nId = 0;
        }

        public void OnBtnItemClick()
        {
            m_parent.OnAttrClick(m_nId);
        }

        public void ShowSelectMask(bool bShow)
        {
            m_objSelectMask.SetActive(bShow);
        }
    }

    private List<SpecTalentAttr> m_attrList = new List<SpecTalentAttr>();

    public TalentView_Detail(GameObject obj, TalentView parent)
    {
        m_objWgt = obj;
        m_parent = parent;
        InitUI();
    }
    private void InitUI()
    {
        m_sprSkill = UIHelper.GetChild<UISprite>(m_objWgt, "Skill/Spr_Skill");
        m_btnSkill = UIHelper.GetChild<UIButton>(m_objWgt, "Skill");
        EventDelegate.Add(m_btnSkill.onClick, OnBtnTalentClick);
        m_objSkillSelectMask = UIHelper.GetChild(m_btnSkill.gameObject, "effect_tianfu_xuanzhong_big");

        m_objChild = UIHelper.GetChild(m_objWgt, "Child");
        m_autoCircle = UIHelper.GetChild(m_objWgt, "Child").GetComponent<UIAutoSetCirclePos>();
        m_objAttrTemp = UIHelper.GetChild(m_objWgt, "Child/temp");

        m_objTalent = UIHelper.GetChild(m_objWgt, "Talent");
        m_talentInfo = new TalentView_TalentInfo(m_objTalent, this);

        m_objAttr = UIHelper.GetChild(m_objWgt, "Attr");
        m_attrInfo = new TalentView_AttrInfo(m_objAttr, this);

        m_objDisplayChild = UIHelper.GetChild(m_objWgt, "Display");
        m_sprDisplay = UIHelper.GetChild<UISprite>(m_objWgt, "Display/Spr_Skill");
        m_tpDisplay = m_objDisplayChild.GetComponent<TweenPosition>();
        m_tcDisplay = m_objDisplayChild.GetComponent<TweenScale>();

        m_btnHide = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_Hide");
        EventDelegate.Add(m_btnHide.onClick, OnBtnHideClick);
    }

    /// <summary>
    /// Opens the panel for a talent. The real content is hidden and only the flying icon is shown;
    /// the ring and panels are built in UpdateUi once the position tween finishes.
    /// </summary>
    public void UpdateData(Talent talent, TalentTree tree, Vector3 originPos)
    {
        m_objWgt.SetActive(true);
        m_curTalent = talent;
        m_curTree = tree;

        ShowDisplay(originPos);

        m_btnSkill.gameObject.SetActive(false);
        m_objChild.SetActive(false);
        m_attrInfo.HideWgt();
        m_talentInfo.HideWgt();
    }
    private void ShowDisplay(Vector3 originPos)
    {
        m_objDisplayChild.transform.localPosition = originPos;
        m_objDisplayChild.SetActive(true);

        // The icon moves from originPos to the talent button's local position while the scale
        // tween runs. Both tweens are rewound first, so each open replays from the start.
        m_tpDisplay.from = originPos;
        m_tpDisplay.to = m_btnSkill.gameObject.transform.localPosition;
        m_tpDisplay.ResetToBeginning();
        m_tcDisplay.ResetToBeginning();
        // UpdateUi is the only continuation of the open sequence, so the content appears only
        // after this tween ends.
        m_tpDisplay.SetOnFinished(UpdateUi);
        m_tpDisplay.PlayForward();
        m_tcDisplay.PlayForward();

        string spriteName = DataManager.Instance.SkillDescContainer.GetRescode(m_curTalent.BaseData.m_id);
        UIHelper.SetSkillIcon(m_sprDisplay, spriteName);

        // A nonzero SkillID means a skill of this talent is activated; the icon is drawn white
        // then and black otherwise.
        if (m_curTalent.SkillID != 0)
        {
            m_sprDisplay.color = Color.white;
        }
        else
        {
            m_sprDisplay.color = Color.black;
        }
    }

    /// <summary>
    /// The ring must be built before InitSelectItem runs, because InitSelectItem may click the
    /// first ring item.
    /// </summary>
    private void UpdateUi()
    {
        InitTalent();
        InitChildData(m_curTalent.Id);
        m_btnSkill.gameObject.SetActive(true);
        m_objDisplayChild.SetActive(false);
        InitSelectItem();
    }
    private void InitTalent()
    {
        string spriteName = DataManager.Instance.SkillDescContainer.GetRescode(m_curTalent.BaseData.m_id);
        UIHelper.SetSkillIcon(m_sprSkill, spriteName);

        if (m_curTalent.SkillID != 0)
        {
            m_sprSkill.color = Color.white;
        }
        else
        {
            m_sprSkill.color = Color.black;
        }
    }

    /// <summary>
    /// Chooses the initial selection. If the talent has a level, the talent button is selected.
    /// Otherwise the first attribute with a level above zero, in AttrDic's enumeration order, is
    /// selected. If there is none, the first ring item is clicked.
    /// </summary>
    private void InitSelectItem()
    {
        if (m_curTalent.Level > 0)
        {
            OnBtnTalentClick();
        }
        else
        {
            bool bActive = false;
            foreach (var attr in m_curTalent.AttrDic.Values)
            {
                if (attr.m_nLv > 0)
                {
                    OnAttrClick(attr.m_nID);
                    bActive = true;
                    break;
                }
            }
            if (!bActive)
            {
                m_attrList[0].OnBtnItemClick();
            }
        }
    }

    /// <summary>
    /// Reapplies the stored selection so the visible info panel shows fresh data, then redraws the
    /// icon and the ring.
    /// </summary>
    public void RefreshData()
    {
        if (m_curClickID == -1)
        {
            OnBtnTalentClick();
        }
        else
        {
            OnAttrClick(m_curClickID);
        }
        InitTalent();
        InitChildData(m_curTalent.Id);
    }

    private void InitChildData(int talentId)
    {
        TalentDesc desc = DataManager.Instance.TalentDescContainer.GetData(talentId);

        int nAttrNums = desc.m_attr.Length;
        m_objChild.SetActive(true);

        // The ring gets one slot per attribute in the talent description, starting at -90 degrees.
        // The child list is rebuilt on every call, so Execute lays out only the items in use.
        m_autoCircle.angleNum = nAttrNums;
        m_autoCircle.initAngle = -90.0f;
        m_autoCircle.m_objChildList.Clear();
        for (int i = 0; i < nAttrNums; ++i)
        {
            // Items are pooled, and a new clone is made only when more attributes are needed than
            // items exist. For example, with 5 pooled items and 3 attributes, items 0 to 2 are
            // filled and items 3 and 4 are hidden below.
            if (i >= m_attrList.Count)
            {
                GameObject obj = UIHelper.CloneTemplate(m_objAttrTemp);
                SpecTalentAttr attr = new SpecTalentAttr(obj, this, i);
                m_attrList.Add(attr);
            }
            // Attributes are placed in the order of the description's index, not in the
            // dictionary's order.
            int attrId = DataManager.Instance.TalentDescContainer.GetAttrIDByIndex(talentId, i);
            m_attrList[i].UpdateData(m_curTalent.AttrDic[attrId]);
            m_autoCircle.m_objChildList.Add(m_attrList[i].m_objItem);
        }
        for (int i = nAttrNums; i < m_attrList.Count; ++i)
        {
            m_attrList[i].HideItem();
        }
        m_autoCircle.Execute();
    }

    /// <summary>
    /// Marks the item whose id matches and shows its attribute panel, hiding the talent panel;
    /// every other item loses its mask. The talent button's mask is switched off in both branches.
    /// </summary>
    private void OnAttrClick(int id)
    {
        m_curClickID = id;
        for (int i = 0; i < m_attrList.Count; ++i)
        {
            if (m_attrList[i].m_nId == id)
            {
                m_attrList[i].ShowSelectMask(true);
                m_objSkillSelectMask.SetActive(false);
                m_talentInfo.HideWgt();
                m_attrInfo.UpdateData(m_attrList[i].m_nId, m_curTalent, m_curTree);
            }
            else
            {
                m_attrList[i].ShowSelectMask(false);
                m_objSkillSelectMask.SetActive(false);
            }
        }
    }

    public void OnBtnTalentClick()
    {
        m_attrInfo.HideWgt();
        // Passing -1 matches no item, so all attribute masks clear and m_curClickID becomes -1.
        // The talent mask must be turned on after this call, because OnAttrClick switches it off.
        OnAttrClick(-1);
        m_objSkillSelectMask.SetActive(true);
        m_talentInfo.UpdateData(m_curTalent, m_curTree);
    }

    /// <summary>
    /// Closes the panel and tells the owning TalentView through OnDetailHide.
    /// </summary>
    private void OnBtnHideClick()
    {
        m_objWgt.SetActive(false);
        m_parent.OnDetailHide();
    }
}
