/*
 * Form for founding a force with a name and a short name, paid for at either the normal cost or
 * the gold cost. ShowCreate clears the inputs and reads both costs from
 * VersionDifferenceConstantManager. Each create button runs the same checks in order: join
 * cooldown, name filter, short-name filter, then balance. It stops at the first failure and shows
 * a popup. If all checks pass, a confirmation popup opens, and its callback sends the create
 * request through ForceManager. Closing the form returns to the parent menu.
 */
using UnityEngine;

public class ForceCreateView_Create
{
    private GameObject m_objWgt;
    ForceCreateView m_parent;

    UIInput m_inputName;
    UIInput m_inputSimpleName;
    UIButton m_btnCreateCoin;
    UILabel m_lblCoin;
    UISprite m_sprCoin;
    UIButton m_btnCreateGold;
    UILabel m_lblGold;
    UISprite m_sprGold;
    UIButton m_btnExit;

    /// <summary>
    /// Costs read in ShowCreate for display only; the click handlers read the cost again instead of
    /// using these fields.
    /// </summary>
    int m_nReqvCoin;
    int m_nReqvGold;

    public ForceCreateView_Create(GameObject obj, ForceCreateView parent)
    {
        m_objWgt = obj;
        m_parent = parent;
        InitUI();
    }

	private void InitUI(){
		m_inputName = UIHelper.GetChild<UIInput> (m_objWgt, "Input_Name");
		m_inputSimpleName = UIHelper.GetChild<UIInput> (m_objWgt, "Input_SimpleName");

		m_lblCoin = UIHelper.GetChild<UILabel> (m_objWgt, "Lbl_Coin");
		m_sprCoin = UIHelper.GetChild<UISprite> (m_lblCoin.gameObject, "Sprite");
		m_btnCreateCoin = UIHelper.GetChild<UIButton> (m_objWgt, "Btn_NormalBuild");
		EventDelegate.Add (m_btnCreateCoin.onClick, OnBtnNormalCreateClick);

		m_lblGold = UIHelper.GetChild<UILabel> (m_objWgt, "Lbl_Gold");
		m_sprGold = UIHelper.GetChild<UISprite> (m_lblGold.gameObject, "Sprite");
		m_btnCreateGold = UIHelper.GetChild<UIButton> (m_objWgt, "Btn_GoldBuild");
		EventDelegate.Add (m_btnCreateGold.onClick, OnBtnGoldCreateClick);

		m_btnExit = UIHelper.GetChild<UIButton> (m_objWgt, "Btn_Exit");
		EventDelegate.Add (m_btnExit.onClick, HideWgt);
	}

    public void ShowCreate()
    {
        m_objWgt.SetActive(true);
        
        // The inputs are cleared on every show, so names from a previous attempt do not carry
        // over.
        m_inputName.value = string.Empty;
        m_inputSimpleName.value = string.Empty;

        int cost = VersionDifferenceConstantManager.Instance.GetUnionFoundNormalCost();
        m_sprCoin.spriteName = "icon_yuanbao";
        m_nReqvCoin = cost;
        m_lblCoin.text = CommonHelper.GetChineseNum(m_nReqvCoin.ToString());

        int costGold = VersionDifferenceConstantManager.Instance.GetUnionFoundGoldCost();
        m_sprGold.spriteName = "icon_yuanbao";
        m_nReqvGold = costGold;
        m_lblGold.text = CommonHelper.GetChineseNum(m_nReqvGold.ToString());
    }

	private void HideWgt(){
        m_objWgt.SetActive(false);
        m_parent.ShowMenu();
	}

	private void OnBtnNormalCreateClick()
	{
        if (GamePlayer.Instance.GetForceManager().GetEnableJoinUnionColdTime() > 0)
        {
            GUIManager.Instance.ShowPopView("ForceCreateTimeCold");
            return;
        }

        // Spaces are removed before filtering. Because IsMatch takes the string by ref, whatever
        // it leaves in name is the value sent later.
        string name = m_inputName.value.Replace(" ",string.Empty);
        if (DataManager.Instance.FilterWordContainer.IsMatch(ref name))
        {
            GUIManager.Instance.ShowPopView("RoleNameInvalid");
            return;
        }

        string simpleName = m_inputSimpleName.value.Replace(" ", string.Empty);
        if (DataManager.Instance.FilterWordContainer.IsMatch(ref simpleName))
        {
            GUIManager.Instance.ShowPopView("FroceNameIllegal");
            return;
        }

        int cost = VersionDifferenceConstantManager.Instance.GetUnionFoundNormalCost();
        // The balance must exceed the cost. With Gold 500 and a cost of 500, the NoGold popup
        // shows.
        if (GamePlayer.Instance.Gold > cost)
        {
            // Packed as name, then short name; ConfrimCreateCreateForceByCoin unpacks them by the
            // same positions.
            object[] args = { name, simpleName };
            GUIManager.Instance.ShowPopView("ForceConfrimCreate", ConfrimCreateCreateForceByCoin, args, cost);
        }
        else
        {
		    GUIManager.Instance.ShowPopView ("NoGold");
        }
	}

    /// <summary>
    /// Confirmation callback: unpacks the two names and sends the normal-cost create request.
    /// </summary>
    private void ConfrimCreateCreateForceByCoin(params object[] args)
    {
        string name = (string)args[0];
        string simpleName = (string)args[1];
        GamePlayer.Instance.GetForceManager().SendCreateForceByCoin(name, simpleName);
    }

	/// <summary>
	/// Runs the same checks as OnBtnNormalCreateClick, but uses the gold cost and a different
	/// confirmation popup. It passes an extra argument of 2 and sets ConfirmCreateForceByGold as
	/// the callback.
	/// </summary>
	private void OnBtnGoldCreateClick()
	{
        if (GamePlayer.Instance.GetForceManager().GetEnableJoinUnionColdTime() > 0)
        {
            GUIManager.Instance.ShowPopView("ForceCreateTimeCold");
            return;
        }

        string name = m_inputName.value.Replace(" ", string.Empty);
        if (DataManager.Instance.FilterWordContainer.IsMatch(ref name))
        {
            GUIManager.Instance.ShowPopView("RoleNameInvalid");
            return;
        }

        string simpleName = m_inputSimpleName.value.Replace(" ", string.Empty);
        if (DataManager.Instance.FilterWordContainer.IsMatch(ref simpleName))
        {
            GUIManager.Instance.ShowPopView("FroceNameIllegal");
            return;
        }

        int cost = VersionDifferenceConstantManager.Instance.GetUnionFoundGoldCost();
        if (GamePlayer.Instance.Gold > cost)
        {
            object[] args = { name, simpleName };
            GUIManager.Instance.ShowPopView("ForceConfirmCreateHigher", ConfirmCreateForceByGold, args, cost, 2);
        }
        else
		{
			GUIManager.Instance.ShowPopView ("NoGold");
		}
    }

    /// <summary>
    /// Confirmation callback for the gold-cost path. The args order matches the array built in
    /// OnBtnGoldCreateClick.
    /// </summary>
    private void ConfirmCreateForceByGold(params object[] args)
    {
        string name = (string)args[0];
        string simpleName = (string)args[1];
        GamePlayer.Instance.GetForceManager().SendCreateForceByGold(name, simpleName);
    }
}
