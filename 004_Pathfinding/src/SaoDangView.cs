/*
 * Shows the results of repeated sweeps of one level, one result at a time. The remaining count,
 * the level id and a finished count are kept in PlayerPrefsManager. A batch starts on a SaoDang
 * event or through OnAgain, and StartSaoDang sends each request. Each OnSweepResult event lowers
 * the remaining count, adds an animated row through AddResult, and lets CheckSaoDangNum schedule
 * the next request 1.5 seconds later while sweeps remain. When the remaining count reaches zero,
 * the buttons come back after the rows finish animating; in auto mode a fresh one-sweep batch
 * starts through OnAutoSaoDang instead.
 */
using netData;
using System.Collections.Generic;
using UnityEngine;

public class SaoDangView : IView
{
	private UIScrollView saoDangSV;
	private UIGrid saoDangGrid;
	private GameObject saoDangTemplate;

	private UIButton btnOK;
	private UIButton btnAuto;
	private UILabel lblAuto;
	private GameObject stateObj;
	private UILabel lblState;

	private GameObject heroTemplate;
	private UIGrid herosGrid;
	private UIPlayTween heroPT;

	/// <summary>
	/// One panel per team hero. Panels are reused on later shows, and extra ones are hidden rather
	/// than destroyed.
	/// </summary>
	private List<SaoDangHero> saoDangHeroList = new List<SaoDangHero>();

	private UISlider sdLv;
	private UILabel lblName;
	private UILabel lblLv;
	private UILabel lblExp;
	private UIPlayTween expPT;
	private UISprite spHead;
	private UILabel lblMyExp;
	/// <summary>
	/// Player level at the previous result, so the slider tween knows how many level-ups to pass
	/// through.
	/// </summary>
	private int lastLevel;

	/// <summary>
	/// Number of result rows added since the view was last hidden. SweepOpItem reads it for the row
	/// title, and OnHide resets it to 0.
	/// </summary>
	public int totalNum = 0;
	/// <summary>
	/// When true, running out of remaining sweeps schedules another batch instead of re-enabling
	/// the buttons.
	/// </summary>
	private bool m_IsAuto = false;
	private float waitTime = 0;

	public SaoDangView()
		: base()
	{
	}

	protected override void Init()
	{
		this.m_IsStack = false;
		this.m_Layer = UILayer.Layer2;

		this.InitNGUI();

		m_IsAudio = false;
	}

	private void InitNGUI()
	{
		this.saoDangSV = this.GetChild<UIScrollView>("back/UIPanel");
		this.saoDangGrid = this.GetChild<UIGrid>("back/UIPanel/UIGrid");
		this.saoDangTemplate = this.GetChild("back/UIPanel/template");
		this.btnOK = this.GetChild<UIButton>("back/btnOK");
		this.btnAuto = this.GetChild<UIButton>("back/btnAgain");
		this.lblAuto = UIHelper.GetChild<UILabel>(btnAuto.gameObject, "Label");
		this.stateObj = this.GetChild("back/lblState");
		this.lblState = this.GetChild<UILabel>("back/lblState/Label");
		this.lblName = this.GetChild<UILabel>("back/roleHead/lblName");
		this.lblLv = this.GetChild<UILabel>("back/roleHead/lblLv");
		this.sdLv = this.GetChild<UISlider>("back/roleHead/lvObj/Slider");
		this.spHead = this.GetChild<UISprite>("back/roleHead");

		EventDelegate.Add(this.btnOK.onClick, new EventDelegate.Callback(OnClickButton));
		EventDelegate.Add(this.btnAuto.onClick, new EventDelegate.Callback(OnClickButton));

		this.lblExp = this.GetChild<UILabel>("back/roleHead/lblExp");
		this.expPT = this.lblExp.GetComponent<UIPlayTween>();
		// With resetOnPlay set, each new result restarts the exp label tween from its start rather
		// than continuing it.
		this.expPT.resetOnPlay = true;

		this.herosGrid = this.GetChild<UIGrid>("back/herosGrid");
		this.heroPT = this.herosGrid.GetComponent<UIPlayTween>();
		this.heroPT.resetOnPlay = true;
		this.heroTemplate = this.GetChild("back/heroTemplate");

		this.lblMyExp = this.GetChild<UILabel>("back/roleHead/lblMyExp");

		// The name and head icon are set once at init, not on each show.
		this.lblName.text = GamePlayer.Instance.Name;
		this.spHead.spriteName = DataManager.Instance.PlayerDescContainer.GetData(GamePlayer.Instance.PlayerId).m_miniHead;
	}

	public override void OnReceiveLogicEvent(EventPackage package)
	{
		base.OnReceiveLogicEvent(package);
		if (package.EventType == LogicEventType.SaoDang)
		{
			// A positive remaining count means a batch was set up before this event arrived. OK is
			// hidden, and the auto button is also hidden when more than one sweep remains.
			if (PlayerPrefsManager.Instance.GetSaoDang() > 0)
			{
				StartSaoDang();
				this.btnOK.gameObject.SetActive(false);

				if (PlayerPrefsManager.Instance.GetSaoDang() > 1)
				{
					this.btnAuto.gameObject.SetActive(false);
				}
			}
		}
		else if (package.EventType == LogicEventType.OnSweepResult)
		{
			SweepResultData data = package.EventObject[0] as SweepResultData;
			// The count is lowered before CheckSaoDangNum runs, so the check sees what is left
			// after this result. For example, 3 left becomes 2, so another request is scheduled.
			int saoDangNum = PlayerPrefsManager.Instance.GetSaoDang();
			saoDangNum -= 1;
			PlayerPrefsManager.Instance.SetSaoDang(saoDangNum);
			AddResult(data);
			CheckSaoDangNum();

			LogicEventDispatcher.Instance.SendLogicEventForce<LevelInfoView>(LogicEventType.SaoDangResult);
		}
		else if (package.EventType == LogicEventType.FinishSaoDangTween)
		{
			// Every row's slide-in tween sends this event. The buttons reappear only after the
			// last sweep, and only when auto mode is off.
			if (PlayerPrefsManager.Instance.GetSaoDang() <= 0 && !m_IsAuto)
			{
                this.btnOK.gameObject.SetActive(true);
				this.btnAuto.gameObject.SetActive(true);
			}
		}
		else if (package.EventType == LogicEventType.Game_ReLogin)
		{
			Hide();
		}
	}

	protected override void OnShow()
	{
		m_IsAuto = false;
		AddLogicEventListener(LogicEventType.FinishSaoDangTween);
		AddLogicEventListener(LogicEventType.Game_ReLogin);

		RefreshData();

		// Hero panels follow the keys of PveTeamData: existing panels are refilled in order, new
		// ones are cloned from heroTemplate, and leftovers are hidden. For example, 3 panels and 2
		// heroes refill panels 0 and 1 and hide panel 2.
		List<long> tList = new List<long>(GamePlayer.Instance.GetHeroManager().PveTeamData.Keys);
		for (int i = 0; i < tList.Count; ++i)
		{
			Hero tHero = GamePlayer.Instance.GetHeroManager().GetHero(tList[i]);
			if (i < saoDangHeroList.Count)
			{
				saoDangHeroList[i].ResetHeroData(tHero);
				saoDangHeroList[i].SetActive(true);
			}
			else
			{
				GameObject obj = NGUITools.AddChild(this.herosGrid.gameObject, heroTemplate);
				obj.SetActive(true);
				SaoDangHero hero = new SaoDangHero(obj);
				hero.ResetHeroData(tHero);
				hero.SetActive(true);
				saoDangHeroList.Add(hero);
			}
		}
		for (int i = tList.Count; i < saoDangHeroList.Count; ++i)
		{
			saoDangHeroList[i].SetActive(false);
		}
		this.herosGrid.Reposition();


		this.lblState.text = string.Empty;
		this.lblAuto.text = UIHelper.GetReplaceText("AutoSaoDang");
	}

	private void RefreshData()
	{
		// Ticks every second to animate the dots in lblState; OnHide removes this timer.
		TimerManager.Instance.AddTimerRepeat("SaoDangWaiting", 1f, Waiting);
		// The slider shows level progress as a fraction. For example, 300 of 1200 exp gives 0.25.
		this.sdLv.value = (float)GamePlayer.Instance.Exp / (float)GamePlayer.Instance.MaxExp;
		lastLevel = GamePlayer.Instance.Lv;
		this.lblExp.text = string.Empty;
	}

	protected override void OnHide()
	{
		base.OnHide();
		// The timers this view creates are stopped here so none fire while it is hidden. The
		// result rows are destroyed so the next show starts with an empty list.
		TimerManager.Instance.ClearTimerWithPrefix("SaoDangWaiting");
		TimerManager.Instance.Destroy("SaoDangWaiting");
		TimerManager.Instance.Destroy("SaoDang");
		TimerManager.Instance.Destroy("AutoSaoDang");
		this.totalNum = 0;
		foreach (Transform tr in this.saoDangGrid.GetChildList())
		{
			GameObject.Destroy(tr.gameObject);
		}
		RemoveLogicEventListener(LogicEventType.FinishSaoDangTween);
		RemoveLogicEventListener(LogicEventType.Game_ReLogin);
	}

	private void Waiting()
	{
		// Cycles the text from empty to ".", "..", "..." and back to empty on each tick; any other
		// text is left as it is.
		if (this.lblState.text == string.Empty)
		{
			this.lblState.text = ".";
		}
		else if (this.lblState.text == ".")
		{
			this.lblState.text = "..";
		}
		else if (this.lblState.text == "..")
		{
			this.lblState.text = "...";
		}
		else if (this.lblState.text == "...")
		{
			this.lblState.text = string.Empty;
		}
	}

	private void CheckSaoDangNum()
	{
		int saoDangNum = PlayerPrefsManager.Instance.GetSaoDang();
		// While sweeps remain, the next request runs after 1.5 seconds and the buttons give way to
		// the waiting label. Otherwise the label hides, and in auto mode any pending AutoSaoDang
		// timer is removed before a new one is added under the same name.
		if (saoDangNum > 0)
		{
			Debug.Log("num : " + saoDangNum);
			TimerManager.Instance.AddTimer("SaoDang", 1.5f, StartSaoDang);
			this.btnOK.gameObject.SetActive(false);
			this.btnAuto.gameObject.SetActive(false);
			this.stateObj.SetActive(true);

		}
		else
		{
			this.stateObj.SetActive(false);
			if (m_IsAuto)
			{
				TimerManager.Instance.Destroy("AutoSaoDang");
				TimerManager.Instance.AddRealTimer("AutoSaoDang", 1.5f, OnAutoSaoDang);
			}
		}
	}

	private void StartSaoDang()
	{
		int levelId = PlayerPrefsManager.Instance.GetSaoDangID();
		// A level can be swept only at 3 stars. Otherwise all three stored sweep values are reset
		// to 0 and no request is sent, which ends the batch.
		if (GamePlayer.Instance.GetPveLevelManager().GetStarNum(levelId) != 3)
		{
			PlayerPrefsManager.Instance.SetSaoDang(0);
			PlayerPrefsManager.Instance.SetSaoDangID(0);
			PlayerPrefsManager.Instance.SetSaoDangTime(0);
		}
		else
		{
			NetLogicManager.Instance.GetNetLogic<FightNetLogic>().ReqSaoDang(levelId);
		}

	}

	private void AddResult(SweepResultData data)
	{
		// totalNum counts rows for this showing, while the stored SaoDangTime counter is raised
		// alongside it.
		this.totalNum++;
		int saoDangTime = PlayerPrefsManager.Instance.GetSaoDangTime();
		saoDangTime += 1;
		PlayerPrefsManager.Instance.SetSaoDangTime(saoDangTime);

		GameObject obj = NGUITools.AddChild(this.saoDangGrid.gameObject, this.saoDangTemplate);
		obj.SetActive(true);
		SweepOpItem item = new SweepOpItem(obj, data, this);
		this.saoDangGrid.Reposition();


		// The new row slides in from 230 units right of its grid position and fades in over 0.7
		// seconds. When the slide ends, FinishSaoDangTween is sent.
		TweenPosition tp = obj.AddComponent<TweenPosition>();
		tp.from = obj.transform.localPosition + new Vector3(230f, 0f, 0f);
		tp.to = obj.transform.localPosition;
		tp.duration = 0.7f;

		EventDelegate.Add(tp.onFinished, new EventDelegate.Callback(OnFinishTween));

		TweenAlpha ta = obj.AddComponent<TweenAlpha>();
		ta.duration = 0.7f;
		ta.from = 0f;
		ta.to = 1f;

		// With more than two rows, the scroll view jumps to the bottom to show the newest row;
		// otherwise it resets its position.
		if (this.saoDangGrid.GetChildList().Count > 2)
		{
			this.saoDangSV.SetDragAmount(0f, 1f, false);
		}
		else
		{
			this.saoDangSV.ResetPosition();
		}

		// An Exp award is added to the sweep's base exp. For example, exp 50 plus an Exp award of
		// 20 shows Exp+70 and refreshes every hero panel with 70.
		int totalExp = data.exp;
		if (data.award.type == (int)EAwardType.Exp)
		{
			totalExp += data.award.num;
		}

		AudioManager.Instance.Play2DSound("Sound_130020");

		this.lblLv.text = string.Format("Lv.{0}", GamePlayer.Instance.Lv);
		this.lblExp.text = string.Format("Exp+{0}", totalExp);
		// The slider tweens to the new fraction and is given the number of levels gained since the
		// previous result. lastLevel is updated afterwards so the next result counts from here.
		TweenSliderExtend.Begin(this.sdLv.gameObject, 0.5f, (float)GamePlayer.Instance.Exp / (float)GamePlayer.Instance.MaxExp, GamePlayer.Instance.Lv - lastLevel);
		lastLevel = GamePlayer.Instance.Lv;
		this.expPT.Play(true);

		for (int i = 0; i < saoDangHeroList.Count; ++i)
		{
			saoDangHeroList[i].Refresh(totalExp);
		}
		this.heroPT.Play(true);
		this.lblMyExp.text = string.Format("{0}/{1}", GamePlayer.Instance.Exp, GamePlayer.Instance.MaxExp);
	}

	private void OnFinishTween()
	{
		LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.FinishSaoDangTween);
	}
	private void OnClickButton()
	{
		// OK clears the remaining and finished counts, then hides the view. The auto button
		// toggles auto mode.
		if (UIButton.current == this.btnOK)
		{
			PlayerPrefsManager.Instance.SetSaoDang(0);
			PlayerPrefsManager.Instance.SetSaoDangTime(0);
			this.saoDangGrid.Reposition();
			GUIManager.Instance.HideView<SaoDangView>();
		}
		else if (UIButton.current == this.btnAuto)
		{
			SetAuto(!m_IsAuto);
		}
	}
	private void OnAutoSaoDang()
	{
		// Auto batches always hold one sweep: SaoDangTime is set to 1 and read back as the count
		// passed to OnAgain.
		PlayerPrefsManager.Instance.SetSaoDangTime(1);
		OnAgain(PlayerPrefsManager.Instance.GetSaoDangTime());
	}

	private void SetAuto(bool data)
	{
		if (data)
		{
			// m_IsAuto is set before the batch is started. If OnAgain fails, it calls
			// SetAuto(false), which turns auto mode off again.
			this.m_IsAuto = true;
			OnAutoSaoDang();
			if (this.m_IsAuto)
			{
				this.lblAuto.text = UIHelper.GetReplaceText("CancelAutoSaoDang");
				this.stateObj.SetActive(false);
			}
		}
		else
		{
			this.m_IsAuto = false;
			this.lblAuto.text = UIHelper.GetReplaceText("AutoSaoDang");
			TimerManager.Instance.Destroy("AutoSaoDang");
            this.btnOK.gameObject.SetActive(true);
		}
	}

	private void OnAgain(int num)
	{
		LevelDesc levelDesc = DataManager.Instance.LevelDescContainer.GetData(PlayerPrefsManager.Instance.GetSaoDangID());
		// The energy needed is the count times the level's per-sweep cost. For example, 1 sweep at
		// 6 needs 6.
		int tiliCost = num * levelDesc.m_tili;
		if (GamePlayer.Instance.GetPveLevelManager().GetStarNum(levelDesc.m_id) != 3)
		{
			GUIManager.Instance.ShowPopView("SaoDangStars");
			return;
		}
		if (GamePlayer.Instance.Energy < tiliCost)
		{
			GUIManager.Instance.ShowView<TiliBuyView>();
			SetAuto(false);
			return;
		}

		// Level ids above 1000000 also check a fight limit when that limit is nonzero. For
		// example, limit 3, already fought 3 and num 1 gives 4, which is over 3, so a popup shows
		// and auto mode turns off.
		if (levelDesc.m_id > 1000000)
		{
			if ((levelDesc.m_numLimit != 0) && (GamePlayer.Instance.GetPveLevelManager().GetEliteLevelFightNum(levelDesc.m_id) + num) > levelDesc.m_numLimit)
			{
				GUIManager.Instance.ShowPopView("ArenaTimeUpLimit");
				SetAuto(false);
				return;
			}
		}


		// The new count and level id are stored and the finished counter is reset before
		// StartSaoDang sends the first request. Later requests come from CheckSaoDangNum.
		PlayerPrefsManager.Instance.SetSaoDang(num);
		PlayerPrefsManager.Instance.SetSaoDangID(levelDesc.m_id);
		PlayerPrefsManager.Instance.SetSaoDangTime(0);
		StartSaoDang();
		this.btnOK.gameObject.SetActive(false);
		if (num == 10)
		{
			this.saoDangSV.SetDragAmount(0f, 0f, false);
		}
	}


	private void BuyTili(object[] args)
	{
		NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqBuyTili();
	}

	/// <summary>
	/// Builds one result row, titled with the view's current totalNum and filled with prize icons.
	/// </summary>
	public class SweepOpItem
	{
		public GameObject _cacheObj;
		public SweepResultData _cacheData;

		private UIGrid prizeGrid;
		private GameObject prizeTemplate;

		public SweepOpItem(GameObject go, SweepResultData data, SaoDangView view)
		{
			this._cacheObj = go;
			this._cacheData = data;

			this.prizeGrid = UIHelper.GetChild<UIGrid>(go, "Grid");
			this.prizeTemplate = UIHelper.GetChild(this._cacheObj, "prizeTemplate");
			UILabel tl = UIHelper.GetChild<UILabel>(this._cacheObj, "lblTitle");
			tl.text = UIHelper.GetReplaceText("SaoDangTitle", view.totalNum);
			this.InitData();
		}

		private void InitData()
		{
			// A Gold or Exp award is folded into the money or exp amount, giving two icons; any
			// other award gets its own icon between them, giving three. For example, money 100
			// with a Gold award of 50 shows one gold icon of 150.
			AwardData award = _cacheData.award;
			if (award.type == (int)EAwardType.Gold)
			{
				InitItem((int)EAwardType.Gold, 0, _cacheData.money + award.num);
				InitItem((int)EAwardType.Exp, 0, _cacheData.exp);
			}
			else if (award.type == (int)EAwardType.Exp)
			{
				InitItem((int)EAwardType.Gold, 0, _cacheData.money);
				InitItem((int)EAwardType.Exp, 0, _cacheData.exp + award.num);
			}
			else
			{
				InitItem((int)EAwardType.Gold, 0, _cacheData.money);
				InitItem(award.type, award.tempID, award.num);
				InitItem((int)EAwardType.Exp, 0, _cacheData.exp);
			}
			this.prizeGrid.Reposition();
		}

		private void InitItem(int type, int tempID, int num)
		{
			// Each icon is cloned from the row's prizeTemplate; InitData repositions the grid once
			// all icons are added.
			GameObject obj = NGUITools.AddChild(this.prizeGrid.gameObject, this.prizeTemplate);
			ItemIcon icon = new ItemIcon(obj);
			icon.RefreshIcon(type, tempID, num);
			icon.Show();
		}
	}
}
