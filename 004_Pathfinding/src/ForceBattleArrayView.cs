/*
 * Shows a formation of 40 slots and a scrollable hero list for either the local force battle team
 * or another team, chosen by the flags that a ForceBattle_Array event delivers. InitTeam rebuilds
 * the HeroInfo list from the manager's other team or local team and sums the fight value;
 * UpdateHeroTeam then fills the pooled formation entries (TeamItem) and list entries (HeroItem).
 * Dragging a formation entry onto a slot or onto another entry swaps their positions locally and
 * reports the swap through ExchangeHeroPosInTeam. Closing sends a join request when the local team
 * is editable, and hides directly otherwise; a ForceBattle_HeroJoin event also hides the view.
 */
using UnityEngine;
using System.Collections.Generic;


public class ForceBattleArrayView : IView {

	/// <summary>
	/// Rebuilt on every InitTeam, with one entry per hero shown.
	/// </summary>
	private List<HeroInfo> HerosDic = new List<HeroInfo>();

	// 英雄List相关
	private GameObject m_objHeroItem;
	private UIGrid m_gridCurHero;
	private UIScrollView m_svCurHero;

	// 队伍格子相关
	private List<TeamItem> m_nTeamItemList = new List<TeamItem>();
	private List<HeroItem> m_nCurTeamList = new List<HeroItem>();                          
	private GameObject TeamHeroItem;
	/// <summary>
	/// Slot for position p is at index p-1; each slot object is found by its number name, which
	/// TeamItemDrop parses back into a position.
	/// </summary>
	private GameObject[] posList = new GameObject[40];
    private UILabel m_lblFightValue;

	/// <summary>
	/// True until InitTeam runs, and set again by HideView; OnShow rebuilds only when it is false,
	/// so after HideView the view waits for a new ForceBattle_Array event.
	/// </summary>
	private bool m_bInit = true;

	private UIButton m_btnSelect;
	private GameObject m_objHint;
                           
	private ForceBattleManager m_ForcebattleManager;
                           
	/// <summary>
	/// Both flags come only from elements 0 and 1 of the ForceBattle_Array event payload.
	/// </summary>
	private bool m_bOtherTeam;
	private bool m_bEnableOp;


	protected override void Init(){
		m_Layer = UILayer.Default;
		WidgetInit();
		m_ForcebattleManager = GamePlayer.Instance.GetForceManager().ForceBattleManager;

	}

	protected override void OnShow(){
		AddLogicEventListener(LogicEventType.ForceBattle_HeroJoin);
		AddLogicEventListener(LogicEventType.ForceBattle_Array);
		AddLogicEventListener(LogicEventType.ForceBattle_HeroList);
		if(!m_bInit)
		{
			InitTeam();
		}
	}

	protected override void OnHide(){
		RemoveLogicEventListener(LogicEventType.ForceBattle_HeroJoin);
		RemoveLogicEventListener(LogicEventType.ForceBattle_Array);
		RemoveLogicEventListener(LogicEventType.ForceBattle_HeroList);
	}

	public override void OnReceiveLogicEvent(EventPackage package)
	{
		if(package.EventType == LogicEventType.ForceBattle_HeroJoin)
		{
			Hide();
		}
		else if(package.EventType == LogicEventType.ForceBattle_Array)
		{
			m_bOtherTeam = (bool)package.EventObject[0];
			m_bEnableOp = (bool)package.EventObject[1];
			InitTeam();
		}
		else if(package.EventType == LogicEventType.ForceBattle_HeroList)
		{
			UpdateTip();
		}
	}
	
	#region Widgets

	private void WidgetInit(){
		UIButton button = GetChild<UIButton>("btnCloseEx");
		EventDelegate.Add(button.onClick, HideView);

		TeamHeroItem = GetChild("HeroContainer/HeroItem");
		// Slots 1 to 40 inclusive; every slot is also a drop target.
		for (int i=1; i<=40 ;i++)
		{
			posList[i-1] = GetChild("Formation/"+i.ToString());
			UIEventListener.Get(posList[i-1]).onDrop = TeamItemDrop;
		}
		m_lblFightValue = GetChild<UILabel>("Lbl_FightValue");
		m_btnSelect = GetChild<UIButton>("btnSelect");
		EventDelegate.Add(m_btnSelect.onClick, OnBtnSelectClick);
		
		m_objHint = GetChild ("btnSelect/Sprite");
		m_objHeroItem = GetChild("Team/Scroll View/Grid/HeroItem");
		m_gridCurHero = GetChild<UIGrid>("Team/Scroll View/Grid");
		m_svCurHero = GetChild<UIScrollView>("Team/Scroll View");
	}

	private void OnBtnSelectClick(){
		GUIManager.Instance.ShowView<ForceBattleSelectHeroView> ();
	}

	#endregion 	

	#region UpdateData

	/// <summary>
	/// Both pools grow to HerosDic.Count, the first Count entries are re-initialised, and the rest
	/// are hidden. Example: 3 heroes after an earlier 5 refreshes 3 entries and hides 2.
	/// </summary>
	private void UpdateHeroTeam(){
		int i = 0;
		for(i=0; i<HerosDic.Count; i++){
			if(m_nTeamItemList.Count <= i){
				TeamItem data = new TeamItem(TeamHeroItem,TeamItemDrop);
				m_nTeamItemList.Add(data);
			}
			if(m_nCurTeamList.Count <= i){
				GameObject hero = CloneTemplate(m_objHeroItem);
				hero.transform.parent = m_gridCurHero.transform;
				HeroItem data = new HeroItem(hero);
				m_nCurTeamList.Add(data);
			}

			m_nTeamItemList[i].Init(HerosDic[i],posList);
			m_nCurTeamList[i].Init(HerosDic[i]);
		}

		for(int j=i; j<m_nTeamItemList.Count; j++){
			m_nTeamItemList[j].Obj.SetActive(false);
		}
		for(int j=i; j<m_nCurTeamList.Count; j++){
			m_nCurTeamList[j].Obj.SetActive(false);
		}
		m_gridCurHero.Reposition();
		m_svCurHero.ResetPosition();
	}

	private void InitTeam(){

		m_bInit = false;

		int fightValue = 0;
		HerosDic.Clear();
		if(m_bOtherTeam)
		{
			// For the other team the rank is quality plus awoke, and every hero is marked
			// SIDE_Self; the select button is hidden.
			for(int i=0, count = m_ForcebattleManager.OtherTeam.heros.Count; i<count ; i++)
			{
				netData.UnionRvRHeroInfo oherHero = m_ForcebattleManager.OtherTeam.heros[i];
				HeroDesc data = DataManager.Instance.HeroDesContainer.GetData(oherHero.heroInfo.tempId);
				int rank = data.m_quality + oherHero.heroInfo.awoke;
				HeroInfo heroInfo = new HeroInfo(oherHero.pos,oherHero.heroInfo.tempId,data.m_heroType,oherHero.heroInfo.lv,rank,ESide.SIDE_Self);
				HerosDic.Add(heroInfo);
				fightValue += oherHero.heroInfo.fightValue;
			}
			m_btnSelect.gameObject.SetActive(false);
			m_lblFightValue.text = fightValue.ToString();
		}
		else
		{
			for(int i=0, count = m_ForcebattleManager.LocalHeroTeam.Count; i<count ; i++)
			{
				ForceBattleManager.HeroTeam heroData = m_ForcebattleManager.LocalHeroTeam[i];

				HeroDesc data = DataManager.Instance.HeroDesContainer.GetData(heroData.m_heroId);
				// Heroes with no HeroDesc are skipped, so they are neither shown nor counted in
				// the fight value.
				if (data == null) {
					continue;
				}

				int color = UIHelper.GetColorByAwoke(data.m_quality,heroData.m_data.awoke);

				HeroInfo heroInfo = new HeroInfo(heroData.m_pos,data.m_tempId,data.m_heroType,heroData.m_data.lv,color,ESide.SIDE_Self);
				HerosDic.Add(heroInfo);
				fightValue += heroData.m_data.fightValue;
			}

			if (m_bEnableOp) {
				m_btnSelect.gameObject.SetActive (true);
			}
			else
			{
				m_btnSelect.gameObject.SetActive (false);
			}

			m_objHint.SetActive (false);
			m_lblFightValue.text = fightValue.ToString();
		}
		// Only an editable local team asks the manager for the full hero list.
		if(m_bEnableOp && !m_bOtherTeam)
		{
			m_ForcebattleManager.SendGetAllHero();
		}
		UpdateHeroTeam();
	}

	/// <summary>
	/// The hint shows while the team is smaller than the lower of the max hero count and the number
	/// of selectable heroes. Example: max 5 and 3 selectable gives limit 3, so a team of 2 shows
	/// the hint and a team of 3 hides it.
	/// </summary>
	public void UpdateTip(){
		int curHeroCount = m_ForcebattleManager.LocalHeroTeam.Count;
		int allHeroCount = m_ForcebattleManager.CacheEnableSelectedHeroList.Count;
		int limit = CommonDefine.UnionWarDefine.m_MaxHeroCount;
		limit = limit > allHeroCount ? allHeroCount: limit;
		
		if (curHeroCount < limit){
			m_objHint.SetActive(true);
		}
		else{
			m_objHint.SetActive(false);
		}
	}
	#endregion

	#region Function API
	/// <summary>
	/// Only drags that start on a formation entry are handled; any other dragged object returns at
	/// the null check.
	/// </summary>
	private void TeamItemDrop(GameObject go, GameObject drag)
	{
		TeamItem dragTeamItem = null;
		for(int i = 0; i < m_nTeamItemList.Count; i++)
		{
			if(m_nTeamItemList[i].Obj == drag)
			{
				dragTeamItem = m_nTeamItemList[i];
			}
		}
		if(dragTeamItem == null) return;

		int oldPos = dragTeamItem.HeroInfo.pos;
		// Slots and formation entries are both named by their position, so dropping onto an
		// occupied entry yields that entry's position.
		int newPos = int.Parse(go.transform.name);

		TeamItem targetTeamItem = null;
		for(int i = 0; i < m_nTeamItemList.Count; i++)
		{
			if(m_nTeamItemList[i].Obj.activeSelf && m_nTeamItemList[i].HeroInfo.pos == newPos)
			{
				targetTeamItem = m_nTeamItemList[i];
			}
		}

		// An active entry already at the target position moves into the dragged entry's old slot,
		// making the drop a swap.
		if(targetTeamItem != null)
		{
			targetTeamItem.Obj.transform.parent = posList[(dragTeamItem.HeroInfo.pos - 1)].transform;
            targetTeamItem.Obj.transform.localPosition = Vector3.zero;
			targetTeamItem.HeroInfo.pos = dragTeamItem.HeroInfo.pos;
			targetTeamItem.Obj.transform.name = targetTeamItem.HeroInfo.pos.ToString();
			targetTeamItem.ChangeDepthAndFlip();
		}

		dragTeamItem.HeroInfo.pos = newPos;
		dragTeamItem.Obj.transform.name = dragTeamItem.HeroInfo.pos.ToString();
		dragTeamItem.ChangeDepthAndFlip();

		// The swap is reported to the manager with the old and the new position.
		m_ForcebattleManager.ExchangeHeroPosInTeam(oldPos,newPos);
		AudioManager.Instance.Play2DSound("Sound_130026");
	}

	private void HideView(){
		// Reset so a later OnShow does not rebuild from stale data; an editable local team sends a
		// join request and stays open, while any other team hides at once.
		m_bInit = true;
		if(!m_bOtherTeam && m_bEnableOp)
		{
            m_ForcebattleManager.SendJoinHero();
		}
		else
		{
			Hide();
		}
	}


	#endregion


	private class HeroItem{
		public GameObject Obj;
		public UISprite HeroIcon;
		public UILabel HeroLevel;
		public UISprite HeroRank;
		public UISprite HeroMili;
        public HeroInfo HeroInfo;
		private UILabel HeroName;
		private UISprite HeroHp;
		private GameObject HeroDead;

		public HeroItem(GameObject obj){
			this.Obj = obj;
			this.HeroIcon = UIHelper.GetChild<UISprite>(Obj,"HeroIcon");
			this.HeroLevel = UIHelper.GetChild<UILabel>(Obj,"HeroLevel");
			this.HeroRank = UIHelper.GetChild<UISprite>(Obj,"HeroRank");
			this.HeroMili = UIHelper.GetChild<UISprite>(Obj,"HeroMili");
			this.HeroName = UIHelper.GetChild<UILabel>(Obj,"HeroName");
			this.HeroHp = UIHelper.GetChild<UISprite>(Obj,"HeroHp");
			this.HeroDead = UIHelper.GetChild(Obj,"HeroDead");
			this.HeroInfo = null;
		}

		public void Init(HeroInfo heroInfo){
			this.HeroInfo = heroInfo;
			// Type 1 reads hero data and type 2 reads monster data; any other type leaves the
			// name, icon and mili icon from the entry's previous use.
			if(heroInfo.heroType == 1){
				HeroDesc heroData = DataManager.Instance.HeroDesContainer.GetData(heroInfo.heroTempId);
	            this.HeroName.text = heroData.m_name;
	            UIHelper.SetHeroHeadSprite(this.HeroIcon, heroData.m_resCode);
				this.HeroMili.spriteName = UIHelper.GetUIMiliIcon(heroData.m_armyType,heroInfo.eSide);
			}else if(heroInfo.heroType == 2){
				MonsterDesc monsterData = DataManager.Instance.MonsterDescContainer.GetData(heroInfo.heroTempId);
				this.HeroName.text = monsterData.m_name;
				UIHelper.SetHeroHeadSprite(this.HeroIcon, monsterData.m_resCode);
				this.HeroMili.spriteName = UIHelper.GetUIMiliIcon(monsterData.m_armyType,heroInfo.eSide);
			}
            // Two-character names get spacingY 10 and all other names get 2; the same rule is used
            // in TeamItem.
            if (this.HeroName.text.Length == 2)
            {
                this.HeroName.spacingY = 10;
            }
            else
            {
                this.HeroName.spacingY = 2;
            }
			this.HeroRank.spriteName = UIHelper.GetQualityIcon(heroInfo.heroRank);
            this.HeroLevel.text = "Lv:"+heroInfo.heroLevel;
			bool bDead = false;
			// The HP bar shows only after ShowHp; the fill is current over max, so 30 of 120 gives
			// 0.25, and current HP at or below 0 darkens the entry as dead.
			if(heroInfo.bShowHp)
			{
				this.HeroHp.gameObject.SetActive(true);
				this.HeroHp.fillAmount = (float)heroInfo.m_nCurHp/(float)heroInfo.m_nMaxHp;
				bDead = heroInfo.m_nCurHp <=0;
			}
			else
			{
				this.HeroHp.gameObject.SetActive(false);
				bDead = false;
			}
			if(bDead)
			{
				this.HeroDead.SetActive(true);
				this.HeroIcon.color = Color.black;
				this.HeroMili.color = Color.black;
				this.HeroRank.color = Color.black;
			}
			else
			{
				this.HeroDead.SetActive(false);
				this.HeroIcon.color = Color.white;
				this.HeroMili.color = Color.white;
				this.HeroRank.color = Color.white;
			}
			Obj.SetActive(true);
		}

	}

	//队伍格子
	private class TeamItem{
		public GameObject Obj;
		public UITexture HeroIcon;
		public UILabel HeroLevel;
		public UISprite HeroRank;
		public UISprite HeroMili;
		public HeroInfo HeroInfo;
		private UILabel HeroName;
		private UISprite HeroShadow;
		private UISprite HeroNameBg;
		
		/// <summary>
		/// Each item instantiates its own copy of the template and registers the drop handler, so
		/// every formation entry is also a drop target.
		/// </summary>
		public TeamItem(GameObject obj,UIEventListener.ObjectDelegate TeamItemDrop){
			this.Obj = (GameObject)UnityEngine.Object.Instantiate(obj);
			UIEventListener.Get(this.Obj).onDrop = TeamItemDrop;
			this.HeroIcon = this.Obj.transform.Find("HeroIcon").GetComponent<UITexture>();
			this.HeroLevel = this.Obj.transform.Find("HeroLevel").GetComponent<UILabel>();
			this.HeroRank = this.Obj.transform.Find("HeroRank").GetComponent<UISprite>();
			this.HeroMili = this.Obj.transform.Find("HeroMili").GetComponent<UISprite>();

			this.HeroShadow = UIHelper.GetChild<UISprite>(Obj,"Shadow");
			this.HeroName = UIHelper.GetChild<UILabel>(Obj,"HeroName");
			this.HeroNameBg = UIHelper.GetChild<UISprite>(Obj,"HeroName/Sprite");
			HeroInfo = null;
		}
		
		public void Init(HeroInfo heroInfo,GameObject[] posList){
			this.HeroInfo = heroInfo;
			HeroDesc heroData = DataManager.Instance.HeroDesContainer.GetData(heroInfo.heroTempId);
			this.HeroName.text = heroData.m_name;

			this.HeroIcon.mainTexture = ResourcesManager.Instance.LoadHeroSketch(heroData.m_resCode);
			this.HeroMili.spriteName = UIHelper.GetUIMiliIcon(heroData.m_armyType,heroInfo.eSide);
			if(this.HeroName.text.Length == 2)
			{
				this.HeroName.spacingY = 10;
			}
			else
			{
				this.HeroName.spacingY = 2;
			}
			this.HeroRank.spriteName = UIHelper.GetQualityIcon(heroInfo.heroRank);
			this.HeroLevel.text = "Lv:"+heroInfo.heroLevel;
			
			// The entry is parented under slot pos-1, so pos must be in 1 to 40.
			Obj.transform.parent = posList[HeroInfo.pos-1].transform;
			Obj.transform.localScale = UnityEngine.Vector3.one;
			Obj.transform.localPosition = UnityEngine.Vector3.zero;
			this.Obj.transform.name = heroInfo.pos.ToString();
			bool bDead = false;
			if(heroInfo.bShowHp)
			{
				bDead = heroInfo.m_nCurHp <=0;
			}
			if(bDead)
			{
				this.HeroIcon.color = Color.black;
				this.HeroName.color = Color.gray;
				this.HeroNameBg.color = Color.black;
			}
			else
			{
				this.HeroIcon.color = Color.white;
				this.HeroName.color = ColorDef.Yellow;
				this.HeroNameBg.color = Color.white;
			}
			Obj.SetActive(true);
			ChangeDepthAndFlip();
		}

		public void ChangeDepthAndFlip()
		{
			// Depth cycles 1 to 5 with position: pos 1 gives 1, 5 gives 5, 6 gives 1 and 12 gives
			// 2; the shadow sits one depth below the icon.
			this.HeroIcon.depth = (this.HeroInfo.pos-1)%5 +1;
			this.HeroShadow.depth = this.HeroIcon.depth -1;
			this.HeroIcon.flip = UIBasicSprite.Flip.Nothing;
		}

	}


	/// <summary>
	/// Plain per-hero data; bShowHp stays false until ShowHp supplies the HP values.
	/// </summary>
	private class HeroInfo{
		public int pos;
		public int heroTempId;
		public int heroType;
		public int heroLevel;
		public int heroRank;
		public ESide eSide;

		public bool bShowHp;
		public int m_nCurHp;
		public int m_nMaxHp;

		public HeroInfo(int pos,int heroTempId,int heroType,int heroLevel,int heroRank,ESide eSide){
			this.pos = pos;
			this.heroTempId = heroTempId;
			this.heroType = heroType;
			this.heroLevel = heroLevel;
			this.heroRank = heroRank;
			this.eSide = eSide;
			this.bShowHp = false;
		}

		public void ShowHp(int hp,int maxHp)
		{
			this.bShowHp = true;
			this.m_nCurHp = hp;
			this.m_nMaxHp = maxHp;
		}
	}
}
