/*
 * Shows the skill list of one talent together with its activate button. UpdateData fills pooled
 * SpecSkillItem rows from the talent's skill map, where each key is a skill id and each value a
 * level. It then hides spare rows, lays out the grid and selects a row through InitSkill.
 * Selecting a row in OnSkillClick moves the masks and sets the button's state. m_curSkillID holds
 * the skill that the button will send, and 0 means the button sends nothing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TalentView_TalentInfo
{
    private GameObject m_objWgt;

    private UILabel m_lblName;
    private UILabel m_lblDesc;
    private UIGrid m_gridSkill;
    private GameObject m_objSkillTemp;
    private UIButton m_btnActivate;
    private GameObject m_lblBtnActive;
    private GameObject m_lblBtnHasActive;
    private UILabel m_lblTalent;
    private GameObject m_objTip;

    private Talent m_curTalent;
    private TalentTree m_curTalentTree;
    /// <summary>
    /// Skill id to send on activate. It is set only when activation is allowed and is 0 otherwise.
    /// </summary>
    private int m_curSkillID;

    /// <summary>
    /// One pooled row in the skill grid; m_bUsed tells whether the row holds data for the current
    /// talent.
    /// </summary>
    private class SpecSkillItem
    {
        private GameObject m_objItem;
        private TalentView_TalentInfo m_parent;

        private UIButton m_btnSkill;
        private UISprite m_sprSkill;
        private UILabel m_lblName;
        private UILabel m_lblLevel;
        private UILabel m_lblDesc;
        private GameObject m_objSelectMask;
        public int m_nID;
        public bool m_bUsed;

        public SpecSkillItem(GameObject obj, TalentView_TalentInfo parent)
        {
            m_objItem = obj;
            m_parent = parent;

            m_btnSkill = m_objItem.GetComponent<UIButton>();
            EventDelegate.Add(m_btnSkill.onClick, OnSkillClick);
            m_sprSkill = UIHelper.GetChild<UISprite>(m_objItem, "ItemIcon");
            m_lblName = UIHelper.GetChild<UILabel>(m_objItem, "Lbl_Name");
            m_lblLevel = UIHelper.GetChild<UILabel>(m_objItem, "Lbl_SkillLevel");
            m_lblDesc = UIHelper.GetChild<UILabel>(m_objItem, "Lbl_Desc");
            m_objSelectMask = UIHelper.GetChild(m_objItem, "SelectMask");
        }

        public void UpdateData(int skillId, int lv)
        {
            SkillDesc desc = DataManager.Instance.SkillDescContainer.GetData(skillId, lv);
            // When there is no description for this id and level, the row is left as it was, so a
            // reused row keeps its old id, visibility and m_bUsed.
            if (desc == null)
            {
                return;
            }
            m_nID = skillId;
            m_bUsed = true;

            m_objItem.SetActive(true);
            UIHelper.SetSkillIcon(m_sprSkill,desc.m_strIcon);
            // Only the talent's activated skill is drawn white.
            if (m_parent.m_curTalent.SkillID == skillId)
            {
                m_sprSkill.color = Color.white;
            }
            else
            {
                m_sprSkill.color = Color.black;
            }
            m_lblName.text = desc.m_strName;
            m_lblLevel.text = lv.ToString();
            // The level label is hidden when the level is 0 or below.
            m_lblLevel.gameObject.SetActive(lv > 0);
            m_lblDesc.text = desc.m_strDesc.ToString();
        }

        public void HideItem()
        {
            m_bUsed = false;
            m_objItem.SetActive(false);
        }

        public void OnSkillClick()
        {
            m_parent.OnSkillClick(m_nID);
        }

        public void ShowSelectMask(bool bShow)
        {
            // Rows not in use ignore mask changes.
            if (m_bUsed)
            {
                m_objSelectMask.SetActive(bShow);
            }
        }
    }

    private List<SpecSkillItem> m_SkillList = new List<SpecSkillItem>();

    public TalentView_TalentInfo(GameObject obj, TalentView_Detail parent)
    {
        m_objWgt = obj;
        InitUi();
    }
    private void InitUi()
    {
        m_lblName = UIHelper.GetChild<UILabel>(m_objWgt, "Lbl_TalentName");
        m_lblDesc = UIHelper.GetChild<UILabel>(m_objWgt, "Lbl_Desc");
        m_gridSkill = UIHelper.GetChild<UIGrid>(m_objWgt, "Scroll View/Grid");
        m_objSkillTemp = UIHelper.GetChild(m_objWgt, "Scroll View/Grid/SpecSkillItem");
        m_lblTalent = UIHelper.GetChild<UILabel>(m_objWgt, "Lbl_Talent");
        m_objTip = UIHelper.GetChild(m_objWgt, "Lbl_Tip");
        m_btnActivate = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_Activate");
        EventDelegate.Add(m_btnActivate.onClick, OnBtnActivateClick);
        m_lblBtnActive = UIHelper.GetChild(m_objWgt, "Btn_Activate/Lbl_Active");
        m_lblBtnHasActive = UIHelper.GetChild(m_objWgt, "Btn_Activate/Lbl_HasActive");
    }

    public void UpdateData(Talent talent, TalentTree talentTree)
    {
        m_objWgt.SetActive(true);
        m_curTalent = talent;
        m_curTalentTree = talentTree;
        // Cleared before any row is selected, so a skill chosen for a previously shown talent is
        // not kept.
        m_curSkillID = 0;

        m_lblName.text = talent.BaseData.m_name;
        m_lblDesc.text = talent.BaseData.m_desc;

        int curNum = 0;
        // Rows are reused by position, and new ones are cloned from the template only when the
        // talent has more skills than rows exist.
        foreach (var skill in talent.BaseData.m_skill)
        {
            if (curNum >= m_SkillList.Count)
            {
                GameObject obj = UIHelper.CloneTemplate(m_objSkillTemp);
                SpecSkillItem skillItem = new SpecSkillItem(obj, this);
                m_SkillList.Add(skillItem);
            }
            m_SkillList[curNum].UpdateData(skill.Key, skill.Value);
            ++curNum;
        }
        for (int i = curNum; i < m_SkillList.Count; ++i)
        {
            m_SkillList[i].HideItem();
        }
        // The grid is laid out after rows are shown or hidden, and the selection is made last.
        m_gridSkill.Reposition();
        InitSkill();
    }

    public void HideWgt()
    {
        m_objWgt.SetActive(false);
    }

    /// <summary>
    /// If a skill is activated, the row with that id is selected; otherwise row 0 is selected. When
    /// no row matches the activated id, nothing is selected and the button keeps its earlier state.
    /// </summary>
    private void InitSkill()
    {
        for (int i = 0; i < m_SkillList.Count; ++i)
        {
            if (m_curTalent.SkillID != 0)
            {
                if (m_SkillList[i].m_nID == m_curTalent.SkillID)
                {
                    m_SkillList[i].OnSkillClick();
                }
            }
            else if (i == 0)
            {
                m_SkillList[i].OnSkillClick();
            }
        }
    }

    /// <summary>
    /// Moves the select mask to the rows with this id, then sets the activate button according to
    /// one of three cases.
    /// </summary>
    private void OnSkillClick(int skillId)
    {
        for (int i = 0; i < m_SkillList.Count; ++i)
        {
            if (m_SkillList[i].m_nID == skillId)
            {
                m_SkillList[i].ShowSelectMask(true);
            }
            else
            {
                m_SkillList[i].ShowSelectMask(false);
            }
        }

        // The selected skill is the activated one, so the button is disabled and grey and shows
        // the already-activated label.
        if (m_curTalent.SkillID != 0 && m_curTalent.SkillID == skillId)
        {
            m_btnActivate.enabled = false;
            UIHelper.SetButtonColor(m_btnActivate, Color.black);
            m_lblBtnHasActive.SetActive(true);
            m_lblBtnActive.SetActive(false);
            m_objTip.SetActive(false);
            m_lblTalent.gameObject.SetActive(false);
        }
        else if (m_curTalent.SkillID != 0 && m_curTalent.SkillID != skillId)
        {
            // Another skill of this talent is already activated, so the button is disabled and
            // still shows the activate label.
            m_btnActivate.enabled = false;
            UIHelper.SetButtonColor(m_btnActivate, Color.black);
            m_lblBtnHasActive.SetActive(false);
            m_lblBtnActive.SetActive(true);
            m_objTip.SetActive(false);
            m_lblTalent.gameObject.SetActive(false);
        }
        else
        {
            // No skill is activated yet, so the talent manager decides whether activation is
            // possible. Only in that case is m_curSkillID set, so that a click sends the request.
            m_lblBtnHasActive.SetActive(false);
            m_lblBtnActive.SetActive(true);


            if (GamePlayer.Instance.GetTalentManager().CheckTalentSkillEnableActivate(m_curTalent, m_curTalentTree))
            {
                m_btnActivate.enabled = true;
                UIHelper.SetButtonColor(m_btnActivate, Color.white);
                m_curSkillID = skillId;
            }
            else
            {
                m_btnActivate.enabled = false;
                m_curSkillID = 0;
                UIHelper.SetButtonColor(m_btnActivate, Color.black);
            }

            // When every attribute is activated, the label shows SumTalentPoint minus TalentPoint;
            // for example, 10 and 4 show 6. Otherwise the tip is shown instead of the label.
            if (m_curTalent.IsAttrAllActivate())
            {
                m_objTip.SetActive(false);
                m_lblTalent.gameObject.SetActive(true);
                m_lblTalent.text = (m_curTalentTree.SumTalentPoint - m_curTalentTree.TalentPoint).ToString();
            }
            else
            {
                m_objTip.SetActive(true);
                m_lblTalent.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Sends the tree owner's uid, the talent id and the chosen skill. When m_curSkillID is 0 the
    /// click does nothing.
    /// </summary>
    private void OnBtnActivateClick()
    {
        if (m_curSkillID != 0)
        {
            GamePlayer.Instance.GetTalentManager().SendActivateTalent(m_curTalentTree.m_nOwnerUid, m_curTalent.Id, m_curSkillID);
        }
    }
}
