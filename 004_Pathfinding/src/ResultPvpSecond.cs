/*
 * Fills the detail page of a battle result. The constructor captures widget references and the
 * battle result held by FightData. The owner then calls RefreshData, which writes the rank change
 * and current rank, sums kills for each side, builds the unit rows and sets the outcome icon. Both
 * row builders clone one shared template. Each side gets one row for every unit key in its
 * FightData kill dictionary, my side from ArmyKillNum and the enemy from MonsterKillNum.
 */
using UnityEngine;
using netData;

public class ResultPvpSecond {

	private GameObject m_cacheObj;
	
	private GameObject template;
	
	private UILabel lblMyKill;
	private UILabel lblEnemyKill;
	private UILabel lblCurrentRank;
	private UILabel lblRankChange;
	
	private UIButton btnClose;
	
	private UIGrid myGrid;
	private UIGrid enemyGrid;

	private UISprite sprChange;
	
	private UISprite m_StateIcon;
	private UISprite m_StateIconBack;
	
	private BattleResultData fightResult;
	
	public ResultPvpSecond(GameObject gameObj)
	{
		m_cacheObj = gameObj;
		
		template = UIHelper.GetChild(m_cacheObj, "template");

		lblCurrentRank = UIHelper.GetChild<UILabel>(m_cacheObj, "topArea/right/lblRank");
		lblRankChange = UIHelper.GetChild<UILabel>(m_cacheObj, "topArea/right/lblRankChange");
		lblMyKill = UIHelper.GetChild<UILabel>(m_cacheObj, "topArea/lblMySide");
		lblEnemyKill = UIHelper.GetChild<UILabel>(m_cacheObj, "topArea/lblEnemySide");
		
		myGrid = UIHelper.GetChild<UIGrid>(m_cacheObj, "SelfScroll/selfGrid");
		enemyGrid = UIHelper.GetChild<UIGrid>(m_cacheObj, "EnemyScroll/enemyGrid");

		sprChange = UIHelper.GetChild<UISprite>(m_cacheObj, "topArea/right/changeSpr");
		
		m_StateIcon = UIHelper.GetChild<UISprite>(m_cacheObj, "topArea/result/Sprite");
		m_StateIconBack = UIHelper.GetChild<UISprite>(m_cacheObj, "topArea/result");
		
		// The result is read once here, so RefreshData shows whatever result FightData held when
		// this page was built.
		fightResult = FightData.Instance().m_BattleResultData;
	}
	
	public void RefreshData()
	{
		lblRankChange.text = fightResult.pvpRankChange.ToString();
		// The current rank label stays hidden unless the battle is PVP or ADVENTURE.
		lblCurrentRank.gameObject.SetActive(false);
		if(fightResult.battleType == (ushort)BATTLETYPE.BATTLE_PVP)
		{
			// This changes the stored rank itself, not just the label. Rank 50 with a change of 8
			// becomes 42, and 42 is shown.
			GamePlayer.Instance.GetPvpManager().selfPvpData.rank -= fightResult.pvpRankChange;
			lblCurrentRank.text = GamePlayer.Instance.GetPvpManager().selfPvpData.rank.ToString();
			lblCurrentRank.gameObject.SetActive(true);
		}
		else if(fightResult.battleType == (ushort)BATTLETYPE.BATTLE_ADVENTURE)
		{
			GamePlayer.Instance.GetKuaFuManager().KuaFuFightList.rank -= fightResult.pvpRankChange;
			lblCurrentRank.text = GamePlayer.Instance.GetKuaFuManager().KuaFuFightList.rank.ToString();
			lblCurrentRank.gameObject.SetActive(true);
		}

		// A change of zero or less hides both the number written above and its sprite.
		if(fightResult.pvpRankChange <= 0)
		{
			lblRankChange.gameObject.SetActive(false);
			sprChange.gameObject.SetActive(false);
		}

		int killTotal = 0;
		// Kill totals add the dictionary values for each unit, so values 3, 0 and 5 give 8. An
		// empty dictionary shows 0.
		foreach(int num in FightData.Instance().ArmyKillNum.Values)
		{
			killTotal += num;
		}
		
		lblMyKill.text = killTotal.ToString();
		
		killTotal = 0;
		foreach(int num in FightData.Instance().MonsterKillNum.Values)
		{
			killTotal += num;
		}
		lblEnemyKill.text = killTotal.ToString();
		
		//我方具体信息
		SetMyDetailData();


		//敌方具体信息
		SetEnemyDetailData();

		// Unlike the first page, the backing here is fully opaque. Any star value other than 1, 2
		// or 3, including 0 and negatives, shows the defeat icon on a black backing.
		m_StateIconBack.color = Color.white;
		m_StateIconBack.alpha = 1;
		
		if(fightResult.star == 3)
		{
			m_StateIcon.spriteName = "icon_battle_result_wansheng";
		}
		else if(fightResult.star == 2)
		{
			m_StateIcon.spriteName = "dasheng";
		}
		else if(fightResult.star == 1)
		{
			m_StateIcon.spriteName = "xiansheng";
		}
		else
		{
			m_StateIcon.spriteName = "icon_shibai";
			m_StateIconBack.color = Color.black;
			m_StateIconBack.alpha = 1;
		}
	}
	
	void SetMyDetailData()
	{
		foreach(MiliBase mili in FightData.Instance().ArmyKillNum.Keys)
		{
			GameObject obj = NGUITools.AddChild(myGrid.gameObject, template);
			
			// Each row forwards its drag to the scroll view on the grid's parent, so dragging a
			// row scrolls the list.
			obj.GetComponent<UIDragScrollView>().scrollView = myGrid.transform.parent.GetComponent<UIScrollView>();
			
			UIHelper.GetChild<UILabel>(obj, "lblKill").text = mili.m_nKillNum.ToString();
			UIHelper.GetChild<UILabel>(obj, "lblDead").text = mili.m_nDeadNum.ToString();
			// Damage is shown as its absolute value, so a negative total appears positive.
			// Suffered damage is cast to int before display.
			UIHelper.GetChild<UILabel>(obj, "lblDamage").text = Mathf.Abs(mili.m_nTotalDamage).ToString();
			
			UIHelper.GetChild<UILabel>(obj, "lblHurt").text = ((int)mili.m_nTotalSuffer).ToString();
			
			UILabel nameLabel = UIHelper.GetChild<UILabel>(obj, "lblName");

			// Heroes take their color from quality adjusted by awakening. Every other unit takes
			// its monster name and takes its color from the star table entry for m_nStar, which is
			// looked up separately for the frame and the name.
			if(mili.m_heroType == (int)HERO_TYPE.HERO_ARMY_OLD_HERO)
			{
				HeroDesc heroDesc = DataManager.Instance.HeroDesContainer.GetData(mili.GetTempId());
				UIHelper.SetHeroHeadSprite(UIHelper.GetChild<UISprite>(obj, "head"), heroDesc.m_resCode);
				nameLabel.text = UIHelper.GetHeroPrefixName(mili.GetName(), mili.m_nStar);
				int color = UIHelper.GetColorByAwoke(heroDesc.m_quality, mili.m_nAwoke);
				UIHelper.GetChild<UISprite>(obj, "headBack").spriteName = UIHelper.GetQualityIcon(color);
				nameLabel.color = UIHelper.GetQualityColor(color);
			}
			else
			{
				MonsterDesc desc = DataManager.Instance.MonsterDescContainer.GetData(mili.GetTempId());
				UIHelper.SetHeroHeadSprite(UIHelper.GetChild<UISprite>(obj, "head"), desc.m_resCode);
				nameLabel.text = desc.m_name;
				
				UIHelper.GetChild<UISprite>(obj, "headBack").spriteName = UIHelper.GetQualityIcon(DataManager.Instance.HeroStarDescContainer.GetHeroStarData(mili.m_nStar).m_color);
				nameLabel.color = UIHelper.GetQualityColor(DataManager.Instance.HeroStarDescContainer.GetHeroStarData(mili.m_nStar).m_color);
			}

			UIHelper.GetChild<UILabel>(obj, "lblLv").text = "Lv." + mili.m_nLevel.ToString();


			obj.SetActive(true);
		}
		
		// The grid is laid out once, after all rows are added.
		myGrid.Reposition();
	}
	
	void SetEnemyDetailData()
	{
		foreach(MiliBase mili in FightData.Instance().MonsterKillNum.Keys)
		{
			GameObject obj = NGUITools.AddChild(enemyGrid.gameObject, template);
			
			obj.GetComponent<UIDragScrollView>().scrollView = enemyGrid.transform.parent.GetComponent<UIScrollView>();

			UILabel nameLabel = UIHelper.GetChild<UILabel>(obj, "lblName");
			
			// Enemy rows use the same hero and monster split as my side.
			if(mili.m_heroType == (int)HERO_TYPE.HERO_ARMY_OLD_HERO)
			{
				HeroDesc heroDesc = DataManager.Instance.HeroDesContainer.GetData(mili.GetTempId());
				UIHelper.SetHeroHeadSprite(UIHelper.GetChild<UISprite>(obj, "head"), heroDesc.m_resCode);
				nameLabel.text = UIHelper.GetHeroPrefixName(mili.GetName(), mili.m_nStar);
				int color = UIHelper.GetColorByAwoke(heroDesc.m_quality, mili.m_nAwoke);
				UIHelper.GetChild<UISprite>(obj, "headBack").spriteName = UIHelper.GetQualityIcon(color);
				nameLabel.color = UIHelper.GetQualityColor(color);
			}
			else
			{
				MonsterDesc desc = DataManager.Instance.MonsterDescContainer.GetData(mili.GetTempId());
				UIHelper.SetHeroHeadSprite(UIHelper.GetChild<UISprite>(obj, "head"), desc.m_resCode);
				nameLabel.text = desc.m_name;
				
				UIHelper.GetChild<UISprite>(obj, "headBack").spriteName = UIHelper.GetQualityIcon(DataManager.Instance.HeroStarDescContainer.GetHeroStarData(mili.m_nStar).m_color);
				nameLabel.color = UIHelper.GetQualityColor(DataManager.Instance.HeroStarDescContainer.GetHeroStarData(mili.m_nStar).m_color);
			}
			
			// Enemy rows get a blue tint on backSpr, while my side's rows keep the template's
			// color.
			UIHelper.GetChild<UISprite>(obj, "backSpr").color = new Color(0f, 0.137f, 1f);
			
			UIHelper.GetChild<UILabel>(obj, "lblKill").text = mili.m_nKillNum.ToString();
			UIHelper.GetChild<UILabel>(obj, "lblDead").text = mili.m_nDeadNum.ToString();
			UIHelper.GetChild<UILabel>(obj, "lblDamage").text = Mathf.Abs(mili.m_nTotalDamage).ToString();
			UIHelper.GetChild<UILabel>(obj, "lblHurt").text = ((int)mili.m_nTotalSuffer).ToString();
			UIHelper.GetChild<UILabel>(obj, "lblLv").text = "Lv." + mili.m_nLevel.ToString();

			obj.SetActive(true);
		}
		
		// As on my side, the layout runs once after every enemy row exists.
		enemyGrid.Reposition();
	}
}
