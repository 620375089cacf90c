/*
 * Drives the donation panel. It donates to the force either with one unit of a fixed item or with
 * gold. UpdateData caches the item count and the gold cost and writes them to the labels, and the
 * click handlers decide using those cached values. The exit button hides the panel and shows the
 * parent menu.
 */
using UnityEngine;

public class ForceView_Donate
{
    private GameObject m_objWgt;
    private ForceView m_parent;

    private UILabel m_lblItemNum;
    private UILabel m_lblGold;
    private UILabel m_lblGoldCost;
    private UILabel m_lblDesc;

    private UIButton m_btnDonateByItem;
    private UIButton m_btnDonateByGold;

    private UIButton m_btnHide;

    private int m_nItemId;
    private int m_nItemNum;
    private int m_nReqvGold;

    public ForceView_Donate(GameObject obj, ForceView parent)
    {
        m_objWgt = obj;
        m_parent = parent;

        // The donation item id is fixed when the panel is constructed.
        m_nItemId = CommonDefine.ForceDefine.m_DonateItem;

        InitUI();
    }

    private void InitUI()
    {
        m_lblItemNum = UIHelper.GetChild<UILabel>(m_objWgt, "Lbl_Item");
        m_lblGold = UIHelper.GetChild<UILabel>(m_objWgt, "Lbl_Gold");
        m_lblGoldCost = UIHelper.GetChild<UILabel>(m_objWgt, "Lbl_GoldCost");
        m_lblDesc = UIHelper.GetChild<UILabel>(m_objWgt, "Desc/Lbl_Desc");

        m_btnDonateByItem = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_NormalDonate");
        EventDelegate.Add(m_btnDonateByItem.onClick, OnBtnDonateByItemClick);

        m_btnDonateByGold = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_GoldDonate");
        EventDelegate.Add(m_btnDonateByGold.onClick, OnBtnDonateByGoldClick);

        m_btnHide = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_Exit");
        EventDelegate.Add(m_btnHide.onClick, OnBtnHideClick);
    }

    public void UpdateData()
    {
        m_nReqvGold = VersionDifferenceConstantManager.Instance.GetUnionDonateCost();
        m_lblGoldCost.text = m_nReqvGold.ToString();

        m_lblDesc.text = UIHelper.GetReplaceText("ForceDonateDesc");

        m_nItemNum = GamePlayer.Instance.GetItemManager().GetItemCount(m_nItemId);
        m_lblItemNum.text = m_nItemNum.ToString();

        m_lblGold.text = GamePlayer.Instance.Gold.ToString();
    }

    private void OnBtnDonateByItemClick()
    {
        // Uses the item count cached by the last UpdateData, and each donation sends exactly one
        // item.
        if (m_nItemNum > 0)
        {
            AudioManager.Instance.Play2DSound("Sound_130026");
            GamePlayer.Instance.GetForceManager().SendDonateByItem(1);
        }
        else
        {    
            GUIManager.Instance.ShowPopView("MaterialNotEnough");
        }
    }

    private void OnBtnDonateByGoldClick()
    {
        // Compares the player's current gold with the cost cached by UpdateData. If the
        // cost-confirmation option is on, a popup asks first. Otherwise EnsureGoldCost runs at
        // once with null arguments.
        if (GamePlayer.Instance.Gold >= m_nReqvGold)
        {
			if (VersionDifferenceConstantManager.Instance.GetIsOpen (VersionDiffenceType.TipShowCostGold))
			{
            	GUIManager.Instance.ShowPopView(POP_TYPE.ConsumeGold , "BuySomething", EnsureGoldCost, null, m_nReqvGold);
			}
			else
			{
				EnsureGoldCost(null);
			}
        }
        else
        {
            UIHelper.ShowNoEnoughGold();
        }
    }

    private void EnsureGoldCost(params object[] args)
    {
        AudioManager.Instance.Play2DSound("Sound_130026");
		// Sends the cached gold cost with the donation request.
		GamePlayer.Instance.GetForceManager().SendDonateByGold(m_nReqvGold);
    }

    private void OnBtnHideClick()
    {
		AudioManager.Instance.Play2DSound("Sound_130026");
        m_objWgt.SetActive(false);
        m_parent.ShowMenu();
    }
}
