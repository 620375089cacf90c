/*
 * Shows the result panel for this battle mode. The constructor finds the portrait texture, the
 * close button and six counter labels, then calls RefreshData. RefreshData loads the current
 * player's portrait, shows the panel and hands off to SetTweenLabel. SetTweenLabel sets each
 * label's tween to count from zero up to a figure from the fight data's TongQianMode record.
 */
using UnityEngine;
using netData;

public class ResultMoneyFB:ResultBaseObj {
	
	private GameObject m_cacheObj;

	private GameObject m_roleObj;
	private UITexture roleTexture;

	private UIButton btnClose;

	private UILabel lblHighKill;
	private UILabel lblSolider;
	private UILabel lblSoliderMoney;
	private UILabel lblBoss;
	private UILabel lblBossMoney;
	private UILabel lblTotal;


	private BattleResultData fightResult;
	
	public ResultMoneyFB(GameObject uiObj)
	{
		m_cacheObj = UIHelper.GetChild(uiObj, "winObj/moneyFB");

		m_roleObj = UIHelper.GetChild(m_cacheObj, "roleObj");
		roleTexture = m_roleObj.GetComponent<UITexture>();

		// The close button is looked up from the root uiObj, not from this panel, so it sits
		// outside winObj/moneyFB.
		btnClose = UIHelper.GetChild<UIButton>(uiObj, "btnClose");

		lblHighKill = UIHelper.GetChild<UILabel>(m_cacheObj, "evaluate/lblHighKill");
		lblSolider = UIHelper.GetChild<UILabel>(m_cacheObj, "evaluate/lblSolider");
		lblSoliderMoney = UIHelper.GetChild<UILabel>(m_cacheObj, "evaluate/lblSoliderMoney");
		lblBoss = UIHelper.GetChild<UILabel>(m_cacheObj, "evaluate/lblBoss");
		lblBossMoney = UIHelper.GetChild<UILabel>(m_cacheObj, "evaluate/lblBossMoney");
		lblTotal = UIHelper.GetChild<UILabel>(m_cacheObj, "evaluate/lblTotal");

		// RefreshData runs last, after every field it and SetTweenLabel read has been looked up.
		RefreshData();
	}

	private void RefreshData()
	{
		PlayerDesc desc = DataManager.Instance.PlayerDescContainer.GetData(GamePlayer.Instance.PlayerId);

		roleTexture.mainTexture = ResourcesManager.Instance.LoadTexture(desc.m_face, "UI/PlayerCard");

		m_cacheObj.SetActive(true);

		SetTweenLabel();
	}

	private void SetTweenLabel()
	{
		TongQianMode model = FightData.Instance().kTongQianMode;
		
		TweenLabel label = lblHighKill.GetComponent<TweenLabel>();
		// Each label only gets its from/to range here, and its TweenLabel does the counting. The
		// casts narrow each mode field to int.
		label.from = 0;
		label.to = (int)model.m_nMaxMultiKillNum;
		
		label = lblSolider.GetComponent<TweenLabel>();
		label.from = 0;
		label.to = (int)model.m_nKillNormalMonsterNum;

		label = lblBoss.GetComponent<TweenLabel>();
		label.from = 0;
		label.to = (int)model.m_nKillBossNum;

		label = lblTotal.GetComponent<TweenLabel>();
		label.from = 0;
		label.to = (int)model.m_nTongQianNum;

		label = lblSoliderMoney.GetComponent<TweenLabel>();
		label.from = 0;
		label.to = (int)model.m_NormalCoin;

		label = lblBossMoney.GetComponent<TweenLabel>();
		label.from = 0;
		label.to = (int)model.m_BossCoin;

		// The close button appears only after all six ranges are set.
		btnClose.gameObject.SetActive(true);
    }
	
	public override void Destroy()
	{
		base.Destroy();
	}
}
