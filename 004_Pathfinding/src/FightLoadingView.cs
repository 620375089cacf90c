/*
 * Runs the PvP loading screen. While assets download, the percentage label follows DownloadManager
 * progress and the two team panels stay hidden at their edge points. When the FinishPvpLoading
 * event arrives, both panels appear and one UIPlayTween slides them to their set points while the
 * versus mark fades and shrinks in. The first time that tween finishes, a UI effect plays, and a
 * 1.5 second real-time timer then hides the view. Head icons, names and fight values for both
 * sides are filled on show.
 */
using System.Collections.Generic;
using netData;
using UnityEngine;

public class FightLoadingView : IView
{
	private Transform left;

	private Transform right;

	private GameObject selfObj;

	private GameObject enemyObj;

	private GameObject vs;

	private UILabel processLabel;

	private UIPlayTween uipt;

	protected override void Init()
	{
		base.Init();
		m_Layer = UILayer.Mode;
		m_IsStack = false;
		InitNGUI();
		// Subscribed once in Init and removed in OnDestroy, so progress updates reach the label
		// even while the view is hidden.
		DownloadManager.Instance.UpdateProgressEvent += UpdateProgress;
		// Added in Init rather than OnShow, so the listener stays registered across show and hide.
		AddLogicEventListener(LogicEventType.FinishPvpLoading);
	}

	protected override void OnShow()
	{
		SetHeadIcons();
	}

	public override void OnReceiveLogicEvent(EventPackage package)
	{
		base.OnReceiveLogicEvent(package);
		if (package.EventType == LogicEventType.FinishPvpLoading)
		{
			selfObj.SetActive(true);
			enemyObj.SetActive(true);
			uipt.Play(true);
		}
	}

	private void InitNGUI()
	{
		selfObj = GetChild("self");
		enemyObj = GetChild("enemy");
		selfObj.SetActive(false);
		enemyObj.SetActive(false);
		left = GetChild("leftPoint").transform;
		right = GetChild("rightPoint").transform;
		// Panels start hidden at the left and right points that SetTween uses as the slide start.
		selfObj.transform.localPosition = left.localPosition;
		enemyObj.transform.localPosition = right.localPosition;
		vs = GetChild("vs");
		processLabel = GetChild<UILabel>("lblLoading/Label");
		processLabel.text = "0%";
		uipt = m_CachedTrans.GetComponent<UIPlayTween>();
		// With oneShot the effect is tied only to the first time the tween finishes; later plays
		// do not trigger it.
		EventDelegate.Add(uipt.onFinished, PlayEffect, oneShot: true);
		SetTween();
	}

	/// <summary>
	/// Each panel slides over 1.5 seconds from its edge point to its set point. The versus mark
	/// goes from transparent to opaque and from four times its size to normal.
	/// </summary>
	private void SetTween()
	{
		TweenPosition component = selfObj.GetComponent<TweenPosition>();
		component.from = left.localPosition;
		component.to = GetChild("selfPoint").transform.localPosition;
		component.duration = 1.5f;
		component = enemyObj.GetComponent<TweenPosition>();
		component.from = right.localPosition;
		component.to = GetChild("enemyPoint").transform.localPosition;
		component.duration = 1.5f;
		vs.GetComponent<TweenAlpha>().from = 0f;
		vs.GetComponent<TweenAlpha>().to = 1f;
		vs.GetComponent<TweenScale>().from = new Vector3(4f, 4f, 4f);
		vs.GetComponent<TweenScale>().to = new Vector3(1f, 1f, 1f);
	}

	private void PlayEffect()
	{
		EffectManager.Instance.PlayEffectAtTransform("effect_pvpLoading", vs.transform, "Prefabs/Effects/UIEffects");
		// The timer is named so OnDestroy can cancel it if the view is destroyed first.
		TimerManager.Instance.AddRealTimer("FinishPvpLoading", 1.5f, FinishPlayEffect);
	}

	private void FinishPlayEffect()
	{
		Hide();
	}

	private void UpdateProgress()
	{
		// DownloadProgress is shown as a fraction times 100, so 0.5 gives "50%".
		processLabel.text = DownloadManager.Instance.DownloadProgress * 100f + "%";
	}

	protected override void OnDestroy()
	{
		DownloadManager.Instance.UpdateProgressEvent -= UpdateProgress;
		TimerManager.Instance.Destroy("FinishPvpLoading");
	}

	private void SetHeadIcons()
	{
		// Only the first wave of each side supplies the displayed heroes.
		List<BattleHeroData> team = FightData.Instance().kSelfWave[0].team;
		List<BattleHeroData> team2 = FightData.Instance().kOtherWave[0].team;
		// There are five fixed slots, hero1 to hero5. For example, a team of 3 fills slots 1 to 3
		// and hides 4 and 5, separately for each side.
		for (int i = 0; i < 5; i++)
		{
			if (i < team.Count)
			{
				SetHeroData(selfObj, team[i], i);
			}
			else
			{
				selfObj.transform.Find("content/hero" + (i + 1)).gameObject.SetActive(false);
			}
			if (i < team2.Count)
			{
				SetHeroData(enemyObj, team2[i], i);
			}
			else
			{
				enemyObj.transform.Find("content/hero" + (i + 1)).gameObject.SetActive(false);
			}
		}
		selfObj.transform.Find("content/lblName").GetComponent<UILabel>().text = GamePlayer.Instance.Name;
		selfObj.transform.Find("content/lblFightNum/lblFight").GetComponent<UILabel>().text = GamePlayer.Instance.FightPvpValue.ToString();
		VieData.ViePlayerData fightPlayerData = GamePlayer.Instance.GetPvpManager().GetFightPlayerData();
		enemyObj.transform.Find("content/lblName").GetComponent<UILabel>().text = fightPlayerData.name;
		enemyObj.transform.Find("content/lblFightNum/lblFight").GetComponent<UILabel>().text = fightPlayerData.fightValue.ToString();
	}

	private void SetHeroData(GameObject go, BattleHeroData heroData, int index)
	{
		// The star rank is converted before the lookups; its sprite names fill the star grid
		// below.
		int starByRank = UIHelper.GetStarByRank(heroData.star);
		UILabel child = UIHelper.GetChild<UILabel>(go, "content/hero" + (index + 1) + "/Label");
		// Heroes (type 1) take name and color from the hero table with an awakening-adjusted
		// quality. Other types use the monster table and a color derived from the monster's own
		// star value.
		if (heroData.heroType == 1)
		{
			HeroDesc data = DataManager.Instance.HeroDesContainer.GetData(heroData.tempID);
			UIHelper.SetHeroHeadSprite(go.transform.Find("content/hero" + (index + 1) + "/icon").GetComponent<UISprite>(), data.m_resCode);
			child.text = UIHelper.GetHeroPrefixName(data.m_name, heroData.star);
			int colorByAwoke = UIHelper.GetColorByAwoke(data.m_quality, heroData.awoke);
			child.color = UIHelper.GetQualityColor(colorByAwoke);
			go.transform.Find("content/hero" + (index + 1)).GetComponent<UISprite>().spriteName = UIHelper.GetQualityIcon(colorByAwoke);
		}
		else
		{
			MonsterDesc data2 = DataManager.Instance.MonsterDescContainer.GetData(heroData.tempID);
			UIHelper.SetHeroHeadSprite(go.transform.Find("content/hero" + (index + 1) + "/icon").GetComponent<UISprite>(), data2.m_resCode);
			child.text = data2.m_name;
			child.color = UIHelper.GetQualityColor(UIHelper.GetColorByStar(data2.m_star));
			go.transform.Find("content/hero" + (index + 1)).GetComponent<UISprite>().spriteName = UIHelper.GetQualityIcon(UIHelper.GetColorByStar(data2.m_star));
		}
		go.transform.Find("content/hero" + (index + 1) + "/Grid").gameObject.SetActive(true);
		UIGrid component = go.transform.Find("content/hero" + (index + 1) + "/Grid").GetComponent<UIGrid>();
		List<string> starNameList = UIHelper.GetStarNameList(starByRank);
		// All five star sprites are switched on and named from the list, so starNameList must hold
		// at least five entries.
		for (int i = 0; i < 5; i++)
		{
			UISprite component2 = component.transform.Find((i + 1).ToString()).gameObject.GetComponent<UISprite>();
			component2.gameObject.SetActive(true);
			component2.spriteName = starNameList[i];
		}
		component.Reposition();
	}
}
