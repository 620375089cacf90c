/*
 * Drives the salary panel of a force view. It shows the salary for the player's current office.
 * Unless the office value is 3 or below, it also shows the next office (office minus one), with
 * that office's salary and the contribution and ranking it requires. UpdateData reads everything
 * fresh from the force manager and the union office tables each call. The salary button only sends
 * a request; ShowGetSalarySecceed is a separate entry that pops the award list built from the
 * current office's salary.
 */
using netData;
using System.Collections.Generic;
using UnityEngine;

public class ForceView_Salary
{
    GameObject m_objWgt;
    ForceView m_parent;

    UILabel m_lblCurOffice;
    UILabel m_lblCurWelfareCoin;
    UILabel m_lblCurWelfareGold;

    GameObject m_objNextOffice;
    UILabel m_lblNextOffice;
    UILabel m_lblNextWelfareCoin;
    UILabel m_lblNextWelfareGold;

    GameObject m_objMaxOffice;
    GameObject m_objNextDesc;
    UILabel m_lblNextDesc_1;
    UILabel m_lblNextDesc_1_Progress;
    UILabel m_lblNextDesc_2;
    UILabel m_lblNextDesc_2_Progress;

    UIButton m_btnSalary;
    UIButton m_btnExit;

    ForceManager m_ForceManager;

    public ForceView_Salary(GameObject obj, ForceView parent)
    {
        m_objWgt = obj;
        m_parent = parent;
        m_ForceManager = GamePlayer.Instance.GetForceManager();

        InitUI();
    }

    void InitUI()
    {
        m_lblCurOffice = UIHelper.GetChild<UILabel>(m_objWgt, "CurOffice/Lbl_Office");
        m_lblCurWelfareCoin = UIHelper.GetChild<UILabel>(m_objWgt, "CurOffice/Lbl_Coin");
        m_lblCurWelfareGold = UIHelper.GetChild<UILabel>(m_objWgt, "CurOffice/Lbl_Gold");


        m_objNextOffice = UIHelper.GetChild(m_objWgt, "NextOffice");
        m_lblNextOffice = UIHelper.GetChild<UILabel>(m_objWgt, "NextOffice/Lbl_Office");
        m_lblNextWelfareCoin = UIHelper.GetChild<UILabel>(m_objWgt, "NextOffice/Lbl_Coin");
        m_lblNextWelfareGold = UIHelper.GetChild<UILabel>(m_objWgt, "NextOffice/Lbl_Gold");

        m_objMaxOffice = UIHelper.GetChild(m_objWgt, "MaxOfficeTip");
        m_objNextDesc = UIHelper.GetChild(m_objWgt, "Condition");
        m_lblNextDesc_1 = UIHelper.GetChild<UILabel>(m_objWgt, "Condition/Grid/1");
        m_lblNextDesc_1_Progress = UIHelper.GetChild<UILabel>(m_objWgt, "Condition/Grid/1/Lbl_Desc");
        m_lblNextDesc_2 = UIHelper.GetChild<UILabel>(m_objWgt, "Condition/Grid/2");
        m_lblNextDesc_2_Progress = UIHelper.GetChild<UILabel>(m_objWgt, "Condition/Grid/2/Lbl_Desc");

        m_btnSalary = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_GetSalary");
        EventDelegate.Add(m_btnSalary.onClick, OnBtnSalaryClick);

        m_btnExit = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_Exit");
        EventDelegate.Add(m_btnExit.onClick, OnBtnHideClick);
    }


    public void UpdateData()
    {
        m_objWgt.SetActive(true);
        int office = m_ForceManager.CurForceOffice;

        m_lblCurOffice.text = DataManager.Instance.UnionOfficeDescContainer.GetOfficeName(office);
        m_lblCurWelfareCoin.text = m_ForceManager.GetOfficeSalaryCoinByOffice(office).ToString();

        // A zero gold salary hides the gold label instead of showing 0. The coin label is always
        // shown.
        if (m_ForceManager.GetOfficeSalaryGoldByOffice(office) != 0)
        {
            m_lblCurWelfareGold.gameObject.SetActive(true);
            m_lblCurWelfareGold.text = m_ForceManager.GetOfficeSalaryGoldByOffice(office).ToString();
        }
        else
        {
            m_lblCurWelfareGold.gameObject.SetActive(false);
        }

        // Office values 3 and below are treated as having no next office, so only the max-office
        // tip is shown.
        if (m_ForceManager.CurForceOffice <= 3)
        {
            m_objMaxOffice.SetActive(true);
            m_objNextOffice.SetActive(false);
            m_objNextDesc.SetActive(false);
        }
        else
        {
            m_objMaxOffice.SetActive(false);
            m_objNextOffice.SetActive(true);
            m_objNextDesc.SetActive(true);

            // The next office is one number lower: a player in office 5 sees office 4's name,
            // salary and requirements.
            m_lblNextOffice.text = DataManager.Instance.UnionOfficeDescContainer.GetOfficeName(office -1);
            m_lblNextWelfareCoin.text = m_ForceManager.GetOfficeSalaryCoinByOffice(office -1).ToString();

            if (m_ForceManager.GetOfficeSalaryGoldByOffice(office - 1) != 0)
            {
                m_lblNextWelfareGold.gameObject.SetActive(true);
                m_lblNextWelfareGold.text = m_ForceManager.GetOfficeSalaryGoldByOffice(office - 1).ToString();
            }
            else
            {
                m_lblNextWelfareGold.gameObject.SetActive(false);
            }

            int reqvValue = DataManager.Instance.UnionOfficeDescContainer.GetOfficeReqContribution(office - 1);
            int reqvValue2 = DataManager.Instance.UnionOfficeDescContainer.GetOfficeReqRanking(office - 1);


            m_lblNextDesc_1.text = UIHelper.GetReplaceText("ForceOfficeReqContribution", reqvValue);
            // Progress shows highest contribution over the requirement, such as (800/1000), which
            // stays red until the contribution reaches 1000.
            m_lblNextDesc_1_Progress.text = string.Format("({0}/{1})", m_ForceManager.HighestForceContribution, reqvValue);
            if (m_ForceManager.HighestForceContribution >= reqvValue)
            {
                m_lblNextDesc_1.color = Color.green;
                m_lblNextDesc_1_Progress.color = Color.green;
            }
            else
            {
                m_lblNextDesc_1.color = Color.red;
                m_lblNextDesc_1_Progress.color = Color.red;
            }

            // A ranking requirement of zero or below hides the second condition row. Its text and
            // colour are still set below.
            if (reqvValue2 > 0)
            {
                m_lblNextDesc_2.gameObject.SetActive(true);
                m_lblNextDesc_2_Progress.gameObject.SetActive(true);
            }
            else
            {
                m_lblNextDesc_2.gameObject.SetActive(false);
                m_lblNextDesc_2_Progress.gameObject.SetActive(false);
            }

            m_lblNextDesc_2.text = UIHelper.GetReplaceText("ForceOfficeReqRanking", reqvValue2);
            // A ranking of zero or below is shown as a dash: ranking 0 with requirement 50 gives
            // (-/50).
            if (m_ForceManager.CurForceRanking > 0)
                m_lblNextDesc_2_Progress.text = string.Format("({0}/{1})", m_ForceManager.CurForceRanking, reqvValue2);
            else
                m_lblNextDesc_2_Progress.text = string.Format("(-/{0})", reqvValue2);
            // A smaller ranking is better, so the condition is met when ranking <= requirement; an
            // unranked value of zero or below does not meet it.
            if (m_ForceManager.CurForceRanking > 0 && m_ForceManager.CurForceRanking <= reqvValue2)
            {
                m_lblNextDesc_2.color = Color.green;
                m_lblNextDesc_2_Progress.color = Color.green;
            }
            else
            {
                m_lblNextDesc_2.color = Color.red;
                m_lblNextDesc_2_Progress.color = Color.red;
            }
        }

        // The button is tinted white while IfGetSalary is false and black once it is true.
        // Clicking still sends the request in either state.
        if (!m_ForceManager.IfGetSalary)
        {
            UIHelper.SetButtonColor(m_btnSalary, Color.white);
        }
        else
        {
            UIHelper.SetButtonColor(m_btnSalary, Color.black);
        }
    }

    /// <summary>
    /// Builds the popup award list from the current office's salary, gold first and then coin. Each
    /// is added only when positive, with tempID 0; if both are zero, an empty list is passed on.
    /// </summary>
    public void ShowGetSalarySecceed()
    {
        int curOffice = m_ForceManager.CurForceOffice;

        List<AwardData> salaryAwards = new List<AwardData>();
        int gold = m_ForceManager.GetOfficeSalaryGoldByOffice(curOffice);
        if (gold > 0)
        {
            AwardData goldAward = new AwardData();
            goldAward.tempID = 0;
            goldAward.type = (byte)UnfiniteAwardType.Gold;
            goldAward.num = gold;
            salaryAwards.Add(goldAward);
        }

        int coin = m_ForceManager.GetOfficeSalaryCoinByOffice(curOffice);
        if (coin > 0)
        {
            AwardData coinAward = new AwardData();
            coinAward.tempID = 0;
            coinAward.type = (byte)UnfiniteAwardType.Coin;
            coinAward.num = coin;
            salaryAwards.Add(coinAward);
        }
        RichPopManager.Instance.PopPrizeByAwardData(salaryAwards);
    }

    /// <summary>
    /// Sends the request without checking IfGetSalary and shows nothing itself; any award popup
    /// comes from ShowGetSalarySecceed.
    /// </summary>
    void OnBtnSalaryClick()
    {
        m_ForceManager.SendGetSalary();
    }

    /// <summary>
    /// Hides this panel before the parent shows the force menu again.
    /// </summary>
    void OnBtnHideClick()
    {
        AudioManager.Instance.Play2DSound("Sound_130026");
        m_objWgt.SetActive(false);
        m_parent.ShowMenu();
    }
}
