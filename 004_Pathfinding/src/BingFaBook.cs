/*
 * Shows one book slot: the item icon with its owned count, the experience the book grants, and a
 * count label that is hidden when none are owned. Clicking the icon uses one book on the army type
 * last passed to SetBook. Before that it checks stock, the reading state, and whether the
 * attributes are already at maximum level. SetBook must run before any click so the template id
 * and count are set.
 */
using UnityEngine;

public class BingFaBook
{
	public BingFaBook(GameObject go)
	{
		m_ItemIcon = new ItemIcon(go, new UIEventListener.VoidDelegate(OnUseBook));
		m_LblExpGet = UIHelper.GetChild<UILabel>(go, "lblExp");
		m_LblNum = UIHelper.GetChild<UILabel>(go, "lblNum");
	}

	public void SetBook(int tempId, EBingFaArmyType currentType)
	{
		m_CurrentArmyType = currentType;
		m_Num = GamePlayer.Instance.GetItemManager().GetItemCount(tempId);
		m_ItemIcon.RefreshIcon(2, tempId, m_Num);
		m_TempId = tempId;
		m_LblExpGet.text = string.Format("Exp+{0}", DataManager.Instance.StrategicBasicContainer.GetExpByBookId(m_TempId));
		m_LblExpGet.color = UIHelper.GetQualityColor(UIHelper.GetQuality(2, tempId));
		// m_Num is read only in SetBook, so the stock check in OnUseBook sees the count from the
		// last SetBook call.
		if (m_Num == 0)
		{
			m_LblNum.gameObject.SetActive(false);
		}
		else
		{
			m_LblNum.gameObject.SetActive(true);
			m_LblNum.text = m_Num.ToString();
		}
	}

	private void OnUseBook(GameObject go)
	{
		if (m_Num == 0)
		{
			GUIManager.Instance.ShowPopView("BingFaBookNotEngough", new object[0]);
		}
		else if (!GamePlayer.Instance.GetBingFaManager().IsCanRead)
		{
			Debug.Log("GamePlayer.Instance.GetBingFaManager().IsCanRead : " + GamePlayer.Instance.GetBingFaManager().IsCanRead);
			GUIManager.Instance.ShowPopView("BingFaRecovery", new object[0]);
		}
		else if (GamePlayer.Instance.GetBingFaManager().IsCanRead)
		{
			BingFaArmyModel bingFaData = GamePlayer.Instance.GetBingFaManager().GetBingFaData(m_CurrentArmyType);
			int num = 0;
			// Counts attributes at their table maximum level. With four at maximum, the
			// BingFaMaxLv popup is shown instead of sending a use request.
			for (int i = 0; i < bingFaData.m_StrategicsAttrList.Count; i++)
			{
				if (bingFaData.m_StrategicsAttrList[i].m_DescData.m_lvl == DataManager.Instance.StrategicsContainer.GetMaxLv(bingFaData.m_StrategicsAttrList[i].m_DescData.m_id))
				{
					num++;
				}
			}
			if (num == 4)
			{
				GUIManager.Instance.ShowPopView("BingFaMaxLv", new object[0]);
			}
			else
			{
				GamePlayer.Instance.GetBingFaManager().UseBookItem(m_TempId, 1, m_CurrentArmyType);
			}
		}
	}

	private ItemIcon m_ItemIcon;

	private int m_TempId;

	private int m_Num;

	private EBingFaArmyType m_CurrentArmyType;

	private UILabel m_LblExpGet;

	private UILabel m_LblNum;
}
