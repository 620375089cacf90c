/*
 * Drives the force upgrade panel. It shows the force level with the build and capital needed for
 * the next level. It offers either an upgrade button or a donate button, depending on the viewer's
 * office permission. UpdateData caches the two requirements in fields, and OnBtnLevelUpClick
 * compares the force manager's totals against those cached values, so it relies on UpdateData
 * having run for the current level. Donate and exit both hide this panel and hand control back to
 * the parent ForceView.
 */
using UnityEngine;

public class ForceView_Upgrade
{
    GameObject m_objWgt;
    ForceView m_parent;


    UIScrollView m_svAttribution;
    UIGrid m_gridAttribution;
    UILabel m_lblCurLv;
    UILabel m_lblBuildValue;
    UILabel m_lblCapitalValue;
    GameObject m_objDesc;
    UILabel m_lblDesc;
    UIButton m_btnUpgrade;
    UIButton m_btnDonate;
    UIButton m_btnHide;

    /// <summary>
    /// Requirements for leveling up from the level seen by the last UpdateData. They stay 0 until
    /// that first call and are not refreshed at max level.
    /// </summary>
    int m_nReqvBuildValue = 0;
    int m_nReqvCapitalValue = 0;

    ForceManager m_ForceManager;

    public ForceView_Upgrade(GameObject obj, ForceView parent)
    {
        m_objWgt = obj;
        m_parent = parent;

        m_ForceManager = GamePlayer.Instance.GetForceManager();

        InitUI();
    }

    void InitUI()
    {
        m_svAttribution = UIHelper.GetChild<UIScrollView>(m_objWgt, "Scroll View");
        m_gridAttribution = UIHelper.GetChild<UIGrid>(m_objWgt, "Scroll View/Grid");

        m_lblCurLv = UIHelper.GetChild<UILabel>(m_objWgt, "Scroll View/Grid/Lv/Label");
        m_lblBuildValue = UIHelper.GetChild<UILabel>(m_objWgt, "Scroll View/Grid/Contruct/Label");
        m_lblCapitalValue = UIHelper.GetChild<UILabel>(m_objWgt, "Scroll View/Grid/Money/Label");
        m_objDesc = UIHelper.GetChild(m_objWgt, "Scroll View/Grid/Desc");
        m_lblDesc = UIHelper.GetChild<UILabel>(m_objWgt, "Scroll View/Grid/Desc/Label");

        m_btnUpgrade = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_Upgrade");
        EventDelegate.Add(m_btnUpgrade.onClick, OnBtnLevelUpClick);

        m_btnDonate = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_Donate");
        EventDelegate.Add(m_btnDonate.onClick, OnBtnDonateClick);

        m_btnHide = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_Exit");
        EventDelegate.Add(m_btnHide.onClick, OnBtnHideClick);
    }

    public void UpdateData()
    {
        m_objWgt.SetActive(true);

        int curLv = m_ForceManager.CurForce.Lv;
        // Below the level limit, costs are looked up by the current level. For example, 900 build
        // against 1000 needed shows 900/1000 in red.
        if (curLv < VersionDifferenceConstantManager.Instance.GetForceLvLimit())
        {
            m_lblCurLv.text = string.Format("Lv.{0}", curLv);

            m_nReqvBuildValue = DataManager.Instance.UnionBaseDescContainer.GetLevelUpCostBuild(curLv);
            m_lblBuildValue.text = string.Format("{0}/{1}", m_ForceManager.CurForceTotalBuild, m_nReqvBuildValue);
            if (m_ForceManager.CurForceTotalBuild < m_nReqvBuildValue)
            {
                m_lblBuildValue.color = Color.red;
            }
            else
            {
                m_lblBuildValue.color = Color.green;
            }

            m_nReqvCapitalValue = DataManager.Instance.UnionBaseDescContainer.GetLevelUpCostCapital(curLv);
            m_lblCapitalValue.text = string.Format("{0}/{1}", m_ForceManager.CurForceTotalCapital, m_nReqvCapitalValue);
            if (m_ForceManager.CurForceTotalCapital < m_nReqvCapitalValue)
            {
                m_lblCapitalValue.color = Color.red;
            }
            else
            {
                m_lblCapitalValue.color = Color.green;
            }

            m_objDesc.SetActive(true);
            m_lblDesc.text = DataManager.Instance.UnionBaseDescContainer.GetDesc(curLv);
        }
        else
        {
            // At or above the limit there is no next cost: totals show as value/- in green, and
            // the description row is hidden.
            m_lblCurLv.text = string.Format("Lv.{0}", curLv);

            m_lblBuildValue.text = string.Format("{0}/-", m_ForceManager.CurForceTotalBuild);
            m_lblBuildValue.color = Color.green;
            m_lblCapitalValue.text = string.Format("{0}/-", m_ForceManager.CurForceTotalCapital);
            m_lblCapitalValue.color = Color.green;

            m_objDesc.SetActive(false);
        }

        // The description row may have just been shown or hidden, so the scroll view and grid are
        // reset after it changes.
        m_svAttribution.ResetPosition();
        m_gridAttribution.Reposition();

        // Offices allowed to upgrade the force see only the upgrade button; every other office
        // sees only the donate button.
        if (DataManager.Instance.UnionOfficeDescContainer.GetEnableUpgradeForce(m_ForceManager.CurForceOffice))
        {
            m_btnUpgrade.gameObject.SetActive(true);
            m_btnDonate.gameObject.SetActive(false);
        }
        else
        {
            m_btnUpgrade.gameObject.SetActive(false);
            m_btnDonate.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Checks run in order: level limit, then build, then capital. Only the first failing check
    /// shows its popup, and the request is sent only when all pass.
    /// </summary>
    void OnBtnLevelUpClick()
    {
        int curLv = m_ForceManager.CurForce.Lv;
        if (curLv < VersionDifferenceConstantManager.Instance.GetForceLvLimit())
        {
            if (m_ForceManager.CurForceTotalBuild >= m_nReqvBuildValue)
            {
                if (m_ForceManager.CurForceTotalCapital >= m_nReqvCapitalValue)
                {
                    AudioManager.Instance.Play2DSound("Sound_130026");
                    m_ForceManager.SendForceLevelUp();
                }
                else
                {
                    GUIManager.Instance.ShowPopView("ForceCapitalNotEnough");
                }
            }
            else
            {
                GUIManager.Instance.ShowPopView("ForceBuildValueNotEnough");
            }
        }
        else
        {
            GUIManager.Instance.ShowPopView("ForceLevelReachMax");
        }
    }

    /// <summary>
    /// Hides this panel before the parent opens the donate flow.
    /// </summary>
    void OnBtnDonateClick()
    {
        m_objWgt.SetActive(false);
        m_parent.OnBtnDonateClick();
    }

    void OnBtnHideClick()
    {
        AudioManager.Instance.Play2DSound("Sound_130026");
        m_objWgt.SetActive(false);
        m_parent.ShowMenu();
    }
}
