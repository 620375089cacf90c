/*
 * Fills a battle result panel with the survival time, the total kills summed over all units, a
 * rating icon chosen by star count, and one stat row per unit. The constructor caches the child
 * widgets and hides the root object. It also captures the battle result object once, so later
 * reads use that same instance. RefreshData fills the header and then calls SetMyTeamData, which
 * clones the hidden template row once per key of the kill dictionary.
 */
using netData;
using UnityEngine;

public class ResultRPGSecond
{
	private GameObject m_cacheObj;

	private UILabel lblTime;

	private UILabel lblTotalKill;

	private GameObject template;

	private UIGrid myGrid;

	private UISprite resultIcon;

	private UISprite resultBackIcon;

	private UIScrollView scrollView;

	private BattleResultData fightResult;

	public ResultRPGSecond(GameObject gameObj)
	{
		m_cacheObj = gameObj;
		m_cacheObj.SetActive(false);
		// This is captured at construction, so if FightData later holds a different result object,
		// RefreshData still reads this one.
		fightResult = FightData.Instance().m_BattleResultData;
		template = UIHelper.GetChild(m_cacheObj, "template");
		lblTime = UIHelper.GetChild<UILabel>(m_cacheObj, "topArea/right/lblTime");
		myGrid = UIHelper.GetChild<UIGrid>(m_cacheObj, "selfScroll/selfGrid");
		resultIcon = UIHelper.GetChild<UISprite>(m_cacheObj, "topArea/resultIcon/Sprite");
		resultBackIcon = UIHelper.GetChild<UISprite>(m_cacheObj, "topArea/resultIcon");
		lblTotalKill = UIHelper.GetChild<UILabel>(m_cacheObj, "topArea/Sprite/lblTotalKill");
		scrollView = UIHelper.GetChild<UIScrollView>(m_cacheObj, "selfScroll");
	}

	public void RefreshData()
	{
		lblTime.text = FightData.Instance().TimeSurvival.ToString();
		int num = 0;
		// The total is the sum of the dictionary's values. For example, values 3 and 5 give "8",
		// and an empty dictionary gives "0".
		foreach (int value in FightData.Instance().ArmyKillNum.Values)
		{
			num += value;
		}
		lblTotalKill.text = num.ToString();
		// Stars 3, 2 and 1 each get their own icon on a white back. Any other value, such as 0, a
		// negative number or more than 3, gets the failure icon on a black back.
		if (fightResult.star == 3)
		{
			resultIcon.spriteName = "icon_battle_result_wansheng";
			resultBackIcon.color = Color.white;
		}
		else if (fightResult.star == 2)
		{
			resultIcon.spriteName = "dasheng";
			resultBackIcon.color = Color.white;
		}
		else if (fightResult.star == 1)
		{
			resultIcon.spriteName = "xiansheng";
			resultBackIcon.color = Color.white;
		}
		else
		{
			resultIcon.spriteName = "icon_shibai";
			resultBackIcon.color = Color.black;
		}
		SetMyTeamData();
	}

	private void SetMyTeamData()
	{
		// Rows are only ever appended here and never cleared, so each call adds another row for
		// every unit.
		foreach (MiliBase key in FightData.Instance().ArmyKillNum.Keys)
		{
			GameObject gameObject = NGUITools.AddChild(myGrid.gameObject, template);
			UIHelper.GetChild<UILabel>(gameObject, "lblKill").text = key.m_nKillNum.ToString();
			UIHelper.GetChild<UILabel>(gameObject, "lblDead").text = key.m_nDeadNum.ToString();
			// If these fields hold fractions, the casts drop them toward zero, so 12.9 prints as
			// 12.
			UIHelper.GetChild<UILabel>(gameObject, "lblDamage").text = ((long)key.m_nTotalDamage).ToString();
			UIHelper.GetChild<UILabel>(gameObject, "lblHurt").text = ((int)key.m_nTotalSuffer).ToString();
			HeroDesc data = DataManager.Instance.HeroDesContainer.GetData(key.GetTempId());
			int num = 0;
			// Type 1 takes the hero path, where the quality comes from the hero's quality and
			// awaken level. Every other type is looked up as a monster, and its star count is used
			// as the quality. The num set here drives the name color further down.
			if (key.m_heroType == 1)
			{
				num = UIHelper.GetColorByAwoke(data.m_quality, key.m_nAwoke);
				UIHelper.SetHeroHeadSprite(UIHelper.GetChild<UISprite>(gameObject, "head"), data.m_resCode);
				UIHelper.GetChild<UILabel>(gameObject, "lblName").text = UIHelper.GetHeroPrefixName(key.GetName(), key.m_nStar);
				UIHelper.GetChild<UISprite>(gameObject, "headBack").spriteName = UIHelper.GetQualityIcon(num);
			}
			else
			{
				MonsterDesc data2 = DataManager.Instance.MonsterDescContainer.GetData(key.GetTempId());
				num = data2.m_star;
				UIHelper.SetHeroHeadSprite(UIHelper.GetChild<UISprite>(gameObject, "head"), data2.m_resCode);
				UIHelper.GetChild<UILabel>(gameObject, "lblName").text = data2.m_name;
				UIHelper.GetChild<UISprite>(gameObject, "headBack").spriteName = UIHelper.GetQualityIcon(data2.m_star);
			}
			UIHelper.GetChild<UILabel>(gameObject, "lblLv").text = "Lv." + key.m_nLevel;
			UIHelper.GetChild<UILabel>(gameObject, "lblName").color = UIHelper.GetQualityColor(num);
			gameObject.SetActive(true);
		}
		// Reposition lays out the new rows, and ResetPosition moves the scroll view back to its
		// start.
		myGrid.Reposition();
		scrollView.ResetPosition();
	}
}
