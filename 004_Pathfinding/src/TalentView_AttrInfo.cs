/*
 * Shows one attribute of a talent inside the detail panel and lets the player activate or upgrade
 * it. UpdateData looks the attribute up in the talent's AttrDic and shows exactly one of two
 * nested widgets: NoActiveWgt while its level is zero or below, and ActiveWgt otherwise. Both
 * widgets keep what they need from the last UpdateData and send activate or upgrade requests
 * through the talent manager on click. Neither widget refreshes itself after sending.
 */
using System.Collections.Generic;
using UnityEngine;

public class TalentView_AttrInfo
{
    private GameObject m_objWgt;
    private UILabel m_lblName;
    private UILabel m_lblDesc;

    private GameObject m_objActive;
    private ActiveWgt m_activeWgt;
    private GameObject m_objNoActive;
    private NoActiveWgt m_noActiveWgt;

    private int m_nAttrId;
    private Talent m_curTalent;
    private TalentTree m_curTree;

    public TalentView_AttrInfo(GameObject obj, TalentView_Detail parent)
    {
        m_objWgt = obj;
        InitUi();
    }

    private void InitUi()
    {
        m_lblName = UIHelper.GetChild<UILabel>(m_objWgt, "Lbl_Name");
        m_lblDesc = UIHelper.GetChild<UILabel>(m_objWgt, "Lbl_Desc");

        m_objActive = UIHelper.GetChild(m_objWgt, "Active");
        m_activeWgt = new ActiveWgt(m_objActive, this);
        m_objNoActive = UIHelper.GetChild(m_objWgt, "NoActive");
        m_noActiveWgt = new NoActiveWgt(m_objNoActive, this);
    }

    /// <summary>
    /// attrId must be a key in talent.AttrDic. The name label combines the Addition text with the
    /// attribute type's equipment name, and the description always gets the TalentAttrDesc text.
    /// </summary>
    public void UpdateData(int attrId, Talent talent, TalentTree tree)
    {
        m_objWgt.SetActive(true);
        Talent.TalentAttr attr = talent.AttrDic[attrId];

        //属性
        string attrType = UIHelper.GetEquipAttrNameByType(attr.m_Type);
        m_lblName.text = UIHelper.GetReplaceText("Addition", attrType);
        m_lblDesc.text = UIHelper.GetReplaceText("TalentAttrDesc");

        // Level zero or below counts as not yet activated. Each branch hides the other widget, so
        // only one of them shows.
        if (attr.m_nLv <= 0)
        {
            m_activeWgt.HideWgt();
            m_noActiveWgt.UpdateData(attr, talent, tree);
        }
        else
        {
            m_activeWgt.UpdateData(attr, talent, tree);
            m_noActiveWgt.HideWgt();
        }
    }

    public void HideWgt()
    {
        m_objWgt.SetActive(false);
    }


    /// <summary>
    /// 天赋属性，升级项
    /// </summary>
    class ActiveWgt
    {
        private GameObject m_objWgt;

        private UILabel m_lblLevel;

        private UILabel m_lblCurAttr;

        /// <summary>
        /// 不满级时，右边的升级框
        /// </summary>
        private GameObject m_objLevelUp;
        private UILabel m_lblNextAttr;
        private ItemIcon m_itemMat;
        private UILabel m_lblMatNum;
        private ItemIcon m_itemCoin;
        private UIButton m_btnUpgrade;

        /// <summary>
        /// 满级后的满级框
        /// </summary>
        private GameObject m_objLevelMax;

        Talent.TalentAttr m_curAttr;
        Talent m_curTalent;
        TalentTree m_curTree;

        public ActiveWgt(GameObject obj, TalentView_AttrInfo parent)
        {
            m_objWgt = obj;

            m_lblLevel = UIHelper.GetChild<UILabel>(m_objWgt, "Lbl_Lv");
            m_lblCurAttr = UIHelper.GetChild<UILabel>(m_objWgt, "Lbl_CurAttr");

            m_objLevelUp = UIHelper.GetChild(m_objWgt, "Next");
            m_lblNextAttr = UIHelper.GetChild<UILabel>(m_objWgt, "Next/Lbl_NextAttr");
            GameObject itemObj = UIHelper.GetChild(m_objWgt, "Next/Coin");
            m_itemCoin = new ItemIcon(itemObj);
            GameObject itemMat = UIHelper.GetChild(m_objWgt, "Next/Item");
            m_itemMat = new ItemIcon(itemMat);
            m_lblMatNum = UIHelper.GetChild<UILabel>(itemMat,"lblNum");
            m_btnUpgrade = UIHelper.GetChild<UIButton>(m_objWgt, "Next/Btn_Upgrade");
            EventDelegate.Add(m_btnUpgrade.onClick, OnBtnUpgradeClick);

            m_objLevelMax = UIHelper.GetChild(m_objWgt, "Max");
        }

        /// <summary>
        /// Stores attr, talent and tree for the upgrade click, then shows the current level and its
        /// value from GetAttrByLv.
        /// </summary>
        public void UpdateData(Talent.TalentAttr attr, Talent talent, TalentTree tree)
        {
            m_curAttr = attr;
            m_curTree = tree;
            m_curTalent = talent;

            m_objWgt.SetActive(true);
            m_lblLevel.text = string.Format("Lv.{0}", attr.m_nLv);
            float curValue = GamePlayer.Instance.GetTalentManager().GetAttrByLv(attr.m_nOriginValue, attr.m_nLv);
            m_lblCurAttr.text = UIHelper.GetAttrByAttrType(attr.m_Type, curValue);

            // Below the cap from GetTalentMaxLevel, the Next box shows the next level's value and
            // costs. At or above the cap, only the Max box shows.
            if (attr.m_nLv < VersionDifferenceConstantManager.Instance.GetTalentMaxLevel())
            {
                //未满级
                m_objLevelUp.SetActive(true);
                m_objLevelMax.SetActive(false);

                // The coin cost comes from the AttrUpDesc row keyed by the current level. The
                // material comes from the army type and the current level.
                AttrUpDesc upDesc = DataManager.Instance.AttrUpDescContainer.GetData(attr.m_nLv);
                float nextValue = GamePlayer.Instance.GetTalentManager().GetAttrByLv(attr.m_nOriginValue, attr.m_nLv + 1);
                m_lblNextAttr.text = UIHelper.GetAttrByAttrType(attr.m_Type, nextValue);

                KeyValuePair<int, int> m_curMat = DataManager.Instance.AttrUpDescContainer.GetNeedMaterial(talent.BaseData.m_armyType, attr.m_nLv);
                
                m_itemMat.RefreshIcon(2, m_curMat.Key, m_curMat.Value);

                // The pair's Key is the material item id, which haveNum holds and GetItemCount
                // takes; its Value is the count needed. Owning 3 of 5 shows 3/5 in red, and owning
                // 5 or more turns the count green.
                int haveNum = m_curMat.Key;
                int needNum = m_curMat.Value;

                int matNum = GamePlayer.Instance.GetItemManager().GetItemCount(haveNum);
                m_lblMatNum.text = string.Format("{0}/{1}", matNum, needNum);

                if (matNum >= needNum)
                {
                    m_lblMatNum.color = Color.green;
                }
                else
                {
                    m_lblMatNum.color = Color.red;
                }

                m_lblMatNum.gameObject.SetActive(true);

                m_itemCoin.RefreshIcon(3, 0, upDesc.m_needCoin);

                // The button's enabled flag and tint follow CheckAttrEnableUpgrade, a check
                // separate from the material count's colour.
                if (GamePlayer.Instance.GetTalentManager().CheckAttrEnableUpgrade(talent.BaseData.m_armyType, attr))
                {
                    m_btnUpgrade.enabled = true;
                    UIHelper.SetButtonColor(m_btnUpgrade, Color.white);
                }
                else
                {
                    m_btnUpgrade.enabled = false;
                    UIHelper.SetButtonColor(m_btnUpgrade, Color.black);
                }
            }
            else
            {
                //已满级
                m_objLevelUp.SetActive(false);
                m_objLevelMax.SetActive(true);
            }
        }

        public void HideWgt()
        {
            m_objWgt.SetActive(false);
        }

        /// <summary>
        /// Sends the owner uid, talent id and attribute id from the last UpdateData. The widget
        /// shows nothing new until it is updated again.
        /// </summary>
        private void OnBtnUpgradeClick()
        {
            GamePlayer.Instance.GetTalentManager().SendAttrUpgrade(m_curTree.m_nOwnerUid, m_curTalent.Id, m_curAttr.m_nID);
        }
    }

    /// <summary>
    /// 未开启
    /// </summary>
    class NoActiveWgt
    {
        /// <summary>
        /// 未开启
        /// </summary>
        private GameObject m_objWgt;

        private UILabel m_lblAttr;

        private UIButton m_btnActive;

        private GameObject m_lblTip;

        private UILabel m_lblTalentPoint;
        private UILabel m_lblTalentPointTitle;

        private int m_nCurAttrId;
        private int m_nCurTalentId;
        private long m_nCurHeroUid;

        public NoActiveWgt(GameObject obj, TalentView_AttrInfo parent)
        {
            m_objWgt = obj;

            m_lblAttr = UIHelper.GetChild<UILabel>(m_objWgt, "Lbl_Attr");
            m_lblTip = UIHelper.GetChild(m_objWgt, "Lbl_Tip");
            m_lblTalentPoint = UIHelper.GetChild<UILabel>(m_objWgt, "Lbl_Talent");
            m_lblTalentPointTitle = UIHelper.GetChild<UILabel>(m_objWgt, "Lbl_Talent/Label");
            m_btnActive = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_Activate");
            EventDelegate.Add(m_btnActive.onClick, OnBtnActiveClick);
        }

        public void UpdateData(Talent.TalentAttr attr, Talent talent, TalentTree tree)
        {
            // Keeps only the three ids the activate click needs, not the objects themselves.
            m_nCurAttrId = attr.m_nID;
            m_nCurTalentId = talent.Id;
            m_nCurHeroUid = tree.m_nOwnerUid;
            m_objWgt.SetActive(true);

            //未激活状态，显示最高级的效果
            float curvalue = GamePlayer.Instance.GetTalentManager().GetAttrByLv(attr.m_nOriginValue, VersionDifferenceConstantManager.Instance.GetTalentMaxLevel());
            m_lblAttr.text = UIHelper.GetAttrByAttrType(attr.m_Type, curvalue);

        

            // When the parent-talent check passes, the remaining-point count shows; otherwise the
            // tip shows in its place.
            if (GamePlayer.Instance.GetTalentManager().CheckParentTalentIsActive(attr, talent, tree))
            {
                m_lblTalentPoint.gameObject.SetActive(true);
                m_lblTip.SetActive(false);
            }
            else
            {
                m_lblTalentPoint.gameObject.SetActive(false);
                m_lblTip.SetActive(true);
            }

            // The count is filled and coloured even while hidden. More than zero points left turns
            // the number and its title green, and zero or fewer turns them red.
            m_lblTalentPoint.text = (tree.SumTalentPoint - tree.TalentPoint).ToString();
            if (tree.SumTalentPoint - tree.TalentPoint > 0)
            {
                m_lblTalentPoint.color = Color.green;
                m_lblTalentPointTitle.color = Color.green;
            }
            else
            {
                m_lblTalentPoint.color = Color.red;
                m_lblTalentPointTitle.color = Color.red;
            }

            // Activation follows CheckTalentAttrEnableActiavte alone; when it fails, the button is
            // disabled and darkened.
            if (GamePlayer.Instance.GetTalentManager().CheckTalentAttrEnableActiavte(attr, talent, tree))
            {
                m_btnActive.enabled = true;
                UIHelper.SetButtonColor(m_btnActive, Color.white);
            }
            else
            {
                m_btnActive.enabled = false;
                UIHelper.SetButtonColor(m_btnActive, Color.black);
            }
        }

        public void HideWgt()
        {
            m_objWgt.SetActive(false);
        }

        /// <summary>
        /// Uses the stored ids, so the request targets the attribute from the latest UpdateData.
        /// </summary>
        private void OnBtnActiveClick()
        {
            GamePlayer.Instance.GetTalentManager().SendAttrActivate(m_nCurHeroUid, m_nCurTalentId, m_nCurAttrId);
        }
    }
}
