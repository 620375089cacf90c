/*
 * Drives the brave-trial screen: a scrollable row of hero cards, three difficulty modes, a reward
 * icon list, and fight and sweep buttons. OnShow hides the panels and requests trial data from the
 * server. The BraveTrialData event then calls RefreshUIData, which builds or refreshes one
 * BraveHero per entry of the manager's heroDetailList, selects the first card and recomputes the
 * remaining attempts. Selecting a card unlocks modes by braveLevel and loads the hero art.
 * RefreshTrailDetailData then looks up the trial row for the hero and fightLevel + 1 to fill in
 * the energy cost, the rewards and the mode highlight. Each BraveHero wraps one cloned card and
 * forwards its clicks back to the view.
 */
using UnityEngine;
using System.Collections.Generic;

public class BraveTrialView: IView {
	private UIGrid heroGrid;
	private UIGrid prizeGrid;
	private UIScrollView scrollView;
	private UICenterOnChild centerOn;
	private GameObject heroTemplate;
	private GameObject prizeTemplate;

	private UIButton btnNormal;
	private UIButton btnElite;
	private UIButton btnNightmare;
	private UIButton btnClose;
	private UIButton btnFight;
	private UIButton btnSaoDang;
	private UIButton btnLeft;
	private UIButton btnRight;
	private UITexture m_texHero;
	private Material m_matHero;
	
	/// <summary>
	/// These are the "Select" highlight children of the normal, elite and nightmare buttons, in
	/// that order, so their indexes match fightLevel 0, 1 and 2 in RefreshTrailDetailData.
	/// </summary>
	private GameObject[] objSelectMasks = new GameObject[3];
	/// <summary>
	/// Holds one card per hero, in the same order as heroDetailList; cards are reused on refresh
	/// and never destroyed here.
	/// </summary>
	private	 List<BraveHero> dataList = new List<BraveHero>();
	/// <summary>
	/// Pool of reward icons; it grows on demand, and surplus icons are hidden rather than removed.
	/// </summary>
	private	 List<ItemIcon> prizeList = new List<ItemIcon>();
	private BraveTrialManager m_Manager;
	/// <summary>
	/// Null until the first OnClickBraveHero; RefreshEnergy checks for that.
	/// </summary>
	private BraveHero m_BraveHero=null;
	private Transform chooseEffect;
	private UIButton m_BtnHelp;
	/// <summary>
	/// Index in dataList of the card the paging arrows center on; the value 2 is the middle of a
	/// page of five cards.
	/// </summary>
	private int currentMidIndex;
	private UILabel lblTime;
	private UIPanel m_ScrollPanel;
	private GameObject m_TopObj;
	private GameObject m_RightObj;
	private UILabel m_LblTilicost;
	//剩余闯关次数
	private int timeLeft;
	//跳转武将ID
	public static int CenterId = 0;
	//进入降临第二个武将ID
	public int secondHeroId = 0;
	/// <summary>
	/// Caches every widget by child path and wires one shared OnButtonClick for the mode, close,
	/// fight and sweep buttons, which tells them apart through UIButton.current. The portrait gets
	/// its own new Material, so setting _MaskTex on it affects only this texture. Listeners for
	/// hero activation and trial data are added here once, while the energy listener is added and
	/// removed with show and hide.
	/// </summary>
	protected override void Init() {
		base.Init ();
		NeedUpdate = true;
		btnNormal = GetChild<UIButton>("rightObj/btnNormal");
		btnElite = GetChild<UIButton>("rightObj/btnElite");
		btnNightmare = GetChild<UIButton>("rightObj/btnNightmare");

		objSelectMasks[0] = UIHelper.GetChild(btnNormal.gameObject,"Select");
		objSelectMasks[1] = UIHelper.GetChild(btnElite.gameObject,"Select");
		objSelectMasks[2] = UIHelper.GetChild(btnNightmare.gameObject,"Select");

		btnClose = GetChild<UIButton> ("btnClose");
		heroGrid = GetChild<UIGrid> ("topObj/UIPanel/heroGrid");
		prizeGrid = GetChild<UIGrid> ("rightObj/prizeGrid");
		heroTemplate = GetChild ("topObj/UIPanel/heroTemplate");
		prizeTemplate = GetChild ("rightObj/prizeTemplate");
		btnFight = GetChild<UIButton>("rightObj/btnFight");
		btnSaoDang = GetChild<UIButton>("rightObj/btnSaoDang");
		m_LblTilicost=GetChild<UILabel>("rightObj/lblTilicost");
		scrollView = GetChild<UIScrollView> ("topObj/UIPanel");
		chooseEffect = GetChild ("topObj/UIPanel/chooseEffect").transform;
		m_BtnHelp = GetChild<UIButton>("btnHelp");
		EventDelegate.Add(m_BtnHelp.onClick,OnClickHelpBtn);

		// After every grid layout, OnReposition runs and sends the guide event for the second
		// hero.
		heroGrid.repositionNow = true;
		heroGrid.onReposition = OnReposition;
		EventDelegate.Add(btnNormal.onClick, OnButtonClick);
		EventDelegate.Add(btnElite.onClick, OnButtonClick);
		EventDelegate.Add(btnNightmare.onClick, OnButtonClick);
		EventDelegate.Add(btnClose.onClick, OnButtonClick);
		EventDelegate.Add(btnFight.onClick, OnButtonClick);
		EventDelegate.Add(btnSaoDang.onClick, OnButtonClick);

		btnLeft = GetChild<UIButton> ("topObj/left");
		btnRight = GetChild<UIButton> ("topObj/right");
		EventDelegate.Add (btnLeft.onClick, OnClickPage);
		EventDelegate.Add (btnRight.onClick, OnClickPage);
		centerOn = heroGrid.GetComponent<UICenterOnChild> ();
		// A manual drag turns off center-on-child, so the grid does not snap to a card while the
		// player drags.
		scrollView.onDragStarted = OnStartDrag;
		m_ScrollPanel = scrollView.GetComponent<UIPanel> ();
		lblTime= GetChild<UILabel>("Label/lblTimeLeft");
		m_texHero= GetChild<UITexture>("heroTexture");
		m_matHero = new Material(Shader.Find("Quaberex/UI/Alpha Cull"));
		m_texHero.material=m_matHero;
		m_Manager=GamePlayer.Instance.GetBraveTrialManager();
		m_TopObj = GetChild("topObj");
		m_RightObj = GetChild("rightObj");
        AddLogicEventListener(LogicEventType.ActiveNewHeroToHeroTrial);
        AddLogicEventListener(LogicEventType.BraveTrialData);
	}
	/// <summary>
	/// Toggles the portrait, the remaining-attempts label's parent, and the top and right panels
	/// together; they stay hidden while the view waits for server data.
	/// </summary>
	private void SetActive(bool show)
	{
		m_texHero.gameObject.SetActive(show);
		lblTime.transform.parent.gameObject.SetActive(show);
		m_TopObj.SetActive(show);
		m_RightObj.SetActive(show);
	}
	public override EscapeState OnEscape ()
	{		
		Hide();
		return EscapeState.Hide;
	}
	/// <summary>
	/// Hides the selection effect whenever its position falls outside the clipped scroll panel, so
	/// it never shows past the panel edges after scrolling.
	/// </summary>
	public override void Update ()
	{
		base.Update ();
		chooseEffect.gameObject.SetActive (m_ScrollPanel.IsVisible (chooseEffect.position));
	}

	private void OnStartDrag(){
		centerOn.enabled = false;
	}

    /// <summary>
    /// GamePlayer_EneryChange only arrives between OnShow and OnHide, because that listener is
    /// added and removed there.
    /// </summary>
    public override void OnReceiveLogicEvent(EventPackage package)
    {
        base.OnReceiveLogicEvent(package);
        if (package.EventType == LogicEventType.ActiveNewHeroToHeroTrial)
        {
            ActiveNewHero();
        }
        else if(package.EventType == LogicEventType.BraveTrialData)
        {
            RefreshUIData();
        }
        else if (package.EventType == LogicEventType.GamePlayer_EneryChange)
        {
            RefreshEnergy();
        }
    }

	/// <summary>
	/// Sets secondHeroId from the first selected hero; other ids leave it unchanged. It then adds
	/// or refreshes a card for each trial hero and lays out the grid.
	/// </summary>
	void InitHeroList(){
		//进入降临第二个武将ID
		if (GamePlayer.Instance.m_nFirstSelectHeroId == 10005)	//若进入降临为毕夫,则第二个英雄ID为尸魔
		{
			secondHeroId = 20010;
		}
		else if (GamePlayer.Instance.m_nFirstSelectHeroId == 20006)	//若进入降临为牵机,则第二个英雄ID蝶舞
		{
			secondHeroId = 10007;
		}
		else if (GamePlayer.Instance.m_nFirstSelectHeroId == 30002)	//若进入降临为审判者,则第二个英雄ID解脱者
		{
			secondHeroId = 10009;
		}
		List<BraveTrialHero> _list=	GamePlayer.Instance.GetBraveTrialManager().heroDetailList;
		for (int i=0,imax=_list.Count;i<imax;i++) {
				AddHero(_list[i]);
		}
		heroGrid.Reposition();
	}
	/// <summary>
	/// Cards are matched to data by reference: a data object not seen before always clones a new
	/// card from the template, otherwise the existing card takes the data and redraws.
	/// </summary>
	void AddHero(BraveTrialHero heroData) {
			BraveHero braveHero =isInDataList(heroData);
			//不在列表里面，加入
			if(braveHero == null){
				GameObject go = NGUITools.AddChild(heroGrid.gameObject,heroTemplate);
				go.SetActive(true);
				BraveHero _hero = new BraveHero (go, this);
				_hero.heroTrialData = heroData;
        _hero.Refresh();
				dataList.Add (_hero);
			}else{
				braveHero.heroTrialData = heroData;
				braveHero.Refresh();
			}

	}

	//在列表里面，返回该英雄
	BraveHero isInDataList(BraveTrialHero data){
		for (int i = 0; i < dataList.Count; ++i) {
			if(dataList[i].heroTrialData == data){
					return dataList[i];
			}
		}
		return null;
	}

    /// <summary>
    /// Runs on each BraveTrialData event: it shows the panels, syncs the cards, selects the first
    /// one, and resets scrolling and paging.
    /// </summary>
    void RefreshUIData()
    {
        SetActive(true);
        InitHeroList();
        List<BraveTrialHero> _list = GamePlayer.Instance.GetBraveTrialManager().heroDetailList;
        for (int i = 0; i < dataList.Count; ++i)
        {
            dataList[i].heroTrialData = _list[i];
            // Names each card by its zero-padded index; for example, index 7 becomes "007".
            dataList[i]._cacheObj.name = string.Format("{0:D3}", i);
            dataList[i].Refresh();
        }
        heroGrid.Reposition();
        if (dataList.Count > 0)
        {
            OnClickBraveHero(dataList[0]);
        }
        scrollView.ResetPosition();
        currentMidIndex = 0;
        // The paging center starts at index 2 once there are five or more cards, but the arrows
        // only appear when there are more than five.
        if (dataList.Count >= 5)
        {
            currentMidIndex = 2;
        }
        btnLeft.gameObject.SetActive(dataList.Count > 5);
        btnRight.gameObject.SetActive(dataList.Count > 5);

        // Remaining attempts are the VIP maximum minus the attempts already used; for example, a
        // maximum of 5 and a count of 3 leave 2. Fight and sweep are refused when this is not
        // above 0.
        int maxTimes = DataManager.Instance.VipDescContainer.GetMaxBraveTrialTime(GamePlayer.Instance.Vip);
        timeLeft= maxTimes - GamePlayer.Instance.GetBraveTrialManager().baseData.count;
        lblTime.text = timeLeft.ToString();
    }

	/// <summary>
	/// The panels stay hidden until the requested trial data arrives and RefreshUIData shows them.
	/// </summary>
	protected override void OnShow ()
	{
		base.OnShow ();
		SetActive(false);
		NetLogicManager.Instance.GetNetLogic<FightNetLogic>().ReqGetBraveTrialData();
		AddLogicEventListener(LogicEventType.GamePlayer_EneryChange);
	}

	//激活一个已经锁定的英雄
	void ActiveNewHero(){
		List<BraveTrialHero> _list=	GamePlayer.Instance.GetBraveTrialManager().heroDetailList;
		for (int i = 0;i < _list.Count;i++) {
			//英雄列表现有英雄，更新
			if(i < dataList.Count){
				dataList[i].heroTrialData = _list[i];
				dataList[i].Refresh();
			}else{
				//开起来新英雄
				AddHero(_list[i]);
			}
		}
		heroGrid.Reposition();
		scrollView.ResetPosition();
	}
	
	/// <summary>
	/// Stops any hero voice and clears the static CenterId, so the next opening starts without a
	/// pending jump target.
	/// </summary>
	protected override void OnHide ()
	{
		centerOn.enabled = false;
		AudioManager.Instance.Stop2DSound();
		base.OnHide ();
		CenterId = 0;
		RemoveLogicEventListener(LogicEventType.GamePlayer_EneryChange);
	}
	protected override void OnDestroy ()
	{
		base.OnDestroy ();
		CenterId = 0;
	}
	/// <summary>
	/// Elite needs braveLevel 1 or more, nightmare needs 2 or more, and sweep appears only above 2.
	/// For example, braveLevel 1 enables normal and elite, disables nightmare and hides sweep. The
	/// collider and the visual state are switched together, so a greyed button also takes no
	/// clicks. fightLevel is not reset here, so the hero's stored mode stays selected.
	/// </summary>
	public void OnClickBraveHero(BraveHero data)
	{
		m_BraveHero=data;
		if(m_BraveHero.heroTrialData.braveLevel >= 1) {
			btnElite.collider.enabled = true;
			btnElite.SetState (UIButtonColor.State.Normal, true);
		}else {
			btnElite.collider.enabled = false;
			btnElite.SetState (UIButtonColor.State.Disabled, true);
		}
		
		if(m_BraveHero.heroTrialData.braveLevel >= 2) {
			btnNightmare.collider.enabled = true;
			btnNightmare.SetState (UIButtonColor.State.Normal, true);
		}else {
			btnNightmare.collider.enabled = false;
			btnNightmare.SetState (UIButtonColor.State.Disabled, true);
		}

		btnSaoDang.gameObject.SetActive(data.heroTrialData.braveLevel > 2);

		HeroDesc heroDesc= DataManager.Instance.HeroDesContainer.GetData(data.heroTrialData.heroData.TempId);
		// The card art and its "_alpha" companion are both loaded by the hero's card code; the
		// companion feeds the material's mask texture.
		m_texHero.mainTexture= ResourcesManager.Instance.LoadHeroCard(heroDesc.m_cardCode);		
		m_texHero.material.SetTexture("_MaskTex",ResourcesManager.Instance.LoadHeroCard(heroDesc.m_cardCode+"_alpha"));

		RefreshTrailDetailData ();
		LogicEventDispatcher.Instance.SendLogicEvent (LogicEventType.GuideEvent,"ClickBraveHero",btnFight);

		// Moves the selection effect onto the chosen card; Update hides it if that spot is
		// clipped.
		chooseEffect.position = data._cacheObj.transform.position;
	}
	
	/// <summary>
	/// Every branch except close dereferences m_BraveHero, which RefreshUIData sets whenever at
	/// least one card exists. The mode buttons write fightLevel straight into the selected hero's
	/// trial data.
	/// </summary>
	private void OnButtonClick(){
		//点击关闭按钮
		if(UIButton.current == btnClose) {
			Hide();
		}
		//点击普通模式
		else if (UIButton.current == btnNormal) {
			m_BraveHero.heroTrialData.fightLevel = 0;
			RefreshTrailDetailData ();
			AudioManager.Instance.Play2DSound("Sound_130026");
		} 
		//点击精英模式
		else if (UIButton.current == btnElite) {
			m_BraveHero.heroTrialData.fightLevel = 1;
			RefreshTrailDetailData ();
			AudioManager.Instance.Play2DSound("Sound_130026");
		} 
		//点击噩梦模式
		else if (UIButton.current == btnNightmare) {
			m_BraveHero.heroTrialData.fightLevel = 2;
			RefreshTrailDetailData ();
			AudioManager.Instance.Play2DSound("Sound_130026");
		}
		//点开始战斗按钮
		else if (UIButton.current == btnFight) {

			LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "ClickBraveTrialFight");
			// Trial rows are keyed by hero template id and a difficulty counted from 1, hence
			// fightLevel + 1, so normal 0 reads row 1. A fight starts only when the hero is in the
			// PVE lineup and attempts remain. If no attempts remain, the no-time popup is shown
			// whether or not the hero is in the lineup; otherwise the lineup popup is shown.
			HeroTrialDesc _data= DataManager.Instance.HeroTrialDescContainer.GetData(m_BraveHero.heroTrialData.heroData.TempId,m_BraveHero.heroTrialData.fightLevel+1);
			if(_data!=null){			
				Dictionary<long,int> _dic= GamePlayer.Instance.GetHeroManager ().PveTeamData;
				
				if(_dic.ContainsKey(m_BraveHero.heroTrialData.heroData.Uid)&&timeLeft>0)
				{
					AudioManager.Instance.Play2DSound("Sound_130027");
					m_Manager.ReqStartBraveTrial(_data.m_id);
					GamePlayer.Instance.GetBraveTrialManager().lastFightHero = _data.m_heroId;
				}
				else
				{
                   
					if(timeLeft>0)
					GUIManager.Instance.ShowPopView("NotInLineUp");
					else
						GUIManager.Instance.ShowPopView("ArenaNoTime");
				}
			}
		}else if(UIButton.current == btnSaoDang){
			// Sweep applies the same lineup and attempt checks plus an energy check. After sending
			// the request it lowers timeLeft and updates the label locally, without waiting for a
			// data event.
			HeroTrialDesc _data= DataManager.Instance.HeroTrialDescContainer.GetData(m_BraveHero.heroTrialData.heroData.TempId,m_BraveHero.heroTrialData.fightLevel+1);
			if(_data!=null){			
				Dictionary<long,int> _dic= GamePlayer.Instance.GetHeroManager ().PveTeamData;
				
				if(_dic.ContainsKey(m_BraveHero.heroTrialData.heroData.Uid)&&timeLeft>0)
				{
					
					if(GamePlayer.Instance.Energy >= _data.m_needTili){
						m_Manager.ReqKillBraveTrial(_data.m_id);
						timeLeft--;
						lblTime.text = timeLeft.ToString();
					}else{
						GUIManager.Instance.ShowPopView("TiliNotEnough");
					}
				}
				else
				{
					
					if(timeLeft>0)
						GUIManager.Instance.ShowPopView("NotInLineUp");
					else
						GUIManager.Instance.ShowPopView("ArenaNoTime");
				}
				
			}	
		}
	}
	/// <summary>
	/// Reruns the cost text and color on energy changes: red when current energy is below the cost,
	/// for example 8 against 10, and green otherwise.
	/// </summary>
	private void RefreshEnergy(){
		if(m_BraveHero == null) return;
		HeroTrialDesc _data= DataManager.Instance.HeroTrialDescContainer.GetData(m_BraveHero.heroTrialData.heroData.TempId,m_BraveHero.heroTrialData.fightLevel+1);
		m_LblTilicost.text = UIHelper.GetReplaceText("TiliCost",new object[]{GamePlayer.Instance.Energy,_data.m_needTili});
		if(GamePlayer.Instance.Energy < _data.m_needTili){
			m_LblTilicost.color = Color.red;
		}else{
			m_LblTilicost.color = Color.green;
		}
	}
	/// <summary>
	/// Each m_getItem entry is read through XmlHelper as fields 0, 1 and 2, meaning type, item code
	/// and count.
	/// </summary>
	private void RefreshTrailDetailData(){
		HeroTrialDesc _data= DataManager.Instance.HeroTrialDescContainer.GetData(m_BraveHero.heroTrialData.heroData.TempId,m_BraveHero.heroTrialData.fightLevel+1);
		m_LblTilicost.text = UIHelper.GetReplaceText("TiliCost",new object[]{GamePlayer.Instance.Energy,_data.m_needTili});
		if(GamePlayer.Instance.Energy < _data.m_needTili){
			m_LblTilicost.color = Color.red;
		}else{
			m_LblTilicost.color = Color.green;
		}

		string [] itemlist= _data.m_getItem;
		int _count = itemlist.Length;
		for (int i = 0;i < _count;i++) {
			int _type = XmlHelper.GetIntValue(itemlist [i],0);
			int _codeId = XmlHelper.GetIntValue (itemlist [i],1);
			int _num = XmlHelper.GetIntValue (itemlist [i],2);

			//unit 列表有数据，刷新
			if(i < prizeList.Count){

				prizeList[i].RefreshIcon(_codeId,_type,_num);
				prizeList[i].Show();
			}else{
				//列表没有数据，新建
				ItemIcon _unit = new ItemIcon(NGUITools.AddChild(prizeGrid.gameObject,prizeTemplate));
				_unit.RefreshIcon(_codeId,_type,_num);
				_unit.Show();
				prizeList.Add(_unit);
			}
		}
		for(int i = _count;i < prizeList.Count;i++){
			prizeList[i].Hide();
		}
		prizeGrid.Reposition();
		GamePlayer.Instance.GetBraveTrialManager().heroID = m_BraveHero.heroTrialData.heroData.TempId;
		// Only the mask whose index equals fightLevel is shown.
		for (int i = 0;i < 3;i++) {
			objSelectMasks[i].SetActive(i ==m_BraveHero.heroTrialData.fightLevel);
		}
	}

	/// <summary>
	/// Right moves the center on by five while more than two cards lie past the next page,
	/// otherwise it clamps to Count - 3; left mirrors this with a floor of 2. For example, with 12
	/// cards and center 2: 12 - 2 - 5 = 5 &gt; 2 gives 7, then 12 - 7 - 5 = 0 clamps to 9.
	/// </summary>
	private void OnClickPage(){
		if (UIButton.current == btnRight) {

			if (dataList.Count - currentMidIndex - 5 > 2) {
				currentMidIndex += 5;
			} else {
				currentMidIndex = dataList.Count - 3;
			}
			centerOn.CenterOn (dataList [currentMidIndex]._cacheObj.transform);
		} else {
			if (currentMidIndex - 5 > 2) {
				currentMidIndex -= 5;
			} else {
				currentMidIndex = 2;
			}
			centerOn.CenterOn (dataList [currentMidIndex]._cacheObj.transform);
		}
	}

	/// <summary>
	/// Sends the guide event for each card whose template id equals secondHeroId.
	/// </summary>
	void OnReposition ()
	{
		//降临第二个礼包前引导
		for (int i = 0;i<dataList.Count;i++) {
			if(dataList[i].heroTrialData.heroData.BaseData.m_tempId==secondHeroId)
			{
				LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "BraveHero", dataList[i]._cacheObj);
			}
		
		}
	}
	//进行战斗回来后，定位到当前的武将上面去
	void CheckJumpHeroId ()
	{
		if(CenterId!=0){
			for (int i = 0;i < dataList.Count;++i) {
					
				if(CenterId == dataList[i].heroTrialData.heroData.BaseData.m_tempId) {
					OnClickBraveHero(dataList[i]);
					centerOn.CenterOn(dataList[i]._cacheObj.transform);
					break;
				}
			}
			if(dataList.Count >= 5){
				if (dataList.Count - currentMidIndex - 5 > 2) {
					currentMidIndex += 5;
				} else {
					currentMidIndex = dataList.Count - 3;
				}
			}
		}
	}

	/// <summary>
	/// Sends the help text, looked up by the BraveTrialHelp key, to the rule view.
	/// </summary>
	void OnClickHelpBtn()
	{
		LogicEventDispatcher.Instance.SendLogicEventForce<RuleView>(LogicEventType.CommonRuleShow,UIHelper.GetReplaceText("BraveTrialHelp"));
	}
}

/// <summary>
/// Wraps one cloned hero card: its sprite and name label, the trial data it shows, and a click
/// handler that plays the hero's voice and reports the selection to the owning view.
/// </summary>
public class BraveHero{
	public	GameObject _cacheObj;
	private UISprite spHero;

	public BraveTrialHero heroTrialData;
	BraveTrialView viewObj;
	private UILabel m_LblName;
	/// <summary>
	/// Assigning onClick replaces any handler already on this object, so each card has exactly this
	/// one.
	/// </summary>
	public BraveHero(GameObject go,BraveTrialView view) {
		_cacheObj = go;
		viewObj = view;
		UIEventListener.Get(go).onClick = OnClickBtn;	
		spHero = go.GetComponent<UISprite> ();
		m_LblName = UIHelper.GetChild<UILabel> (go,"lblName");
	}
	private void OnClickBtn(GameObject go)
	{
		// Stops the previous voice first so clicking several cards does not overlap sounds.
		AudioManager.Instance.Stop2DSound();
		AudioManager.Instance.Play2DSound(heroTrialData.heroData.BaseData.m_upSound);
		viewObj.OnClickBraveHero(this);
	}
	/// <summary>
	/// heroTrialData must be set before this call; AddHero assigns it first.
	/// </summary>
	public void Refresh(){
		UIHelper.SetHeroCycleIcon (spHero,heroTrialData.heroData.BaseData.m_resCode);
		m_LblName.text = UIHelper.GetReplaceText ("BraveTrialName",heroTrialData.heroData.BaseData.m_name);
	}
}
