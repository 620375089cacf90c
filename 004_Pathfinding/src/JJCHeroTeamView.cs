/*
 * Lets the player arrange a hero team on a fifteen-slot formation for Pvp or KuaFu, or view an
 * opponent's formation without editing it. Formation events fill HerosDic, keyed by hero uid, and
 * UpdateHeroTeam draws it through pooled TeamItem widgets on the slots and HeroItem icons in a
 * strip, summing a fight value. The selection panel adds or removes heroes in HerosDic, capped at
 * five, and dragging swaps slots by editing the shared HeroInfoData objects in place. HideView
 * sends the edited uids and positions to the server for the player's own team, or hides the view
 * for an opponent's.
 */
using System.Collections.Generic;
using netData;
using UnityEngine;

public class JJCHeroTeamView : IView
{
	/// <summary>
	/// Set by the formation event that filled the view; HideView uses it to pick the server call,
	/// and UpdateHeroTeam uses it to replace the fight value in KuaFu.
	/// </summary>
	public EAdjustType m_AdjustType;
	/// <summary>
	/// True while the player's own team is shown; false for an opponent's, which turns off
	/// dropping, the team send in HideView and the HeroManager fight-value lookup.
	/// </summary>
	public bool IsSelf = true;

	#region 英雄阵容标签  ---是指在战斗中英雄的位置等数据  这些数据
	/// <summary>
	/// The team being shown, keyed by hero uid. Its HeroInfoData objects are the same instances
	/// held by TeamItem and HeroItem, so a position changed by dragging is exactly what HideView
	/// sends. The selection panel won't remove the last entry or add a sixth.
	/// </summary>
	private Dictionary<long, HeroInfoData> HerosDic = new Dictionary<long, HeroInfoData>();
	#endregion

	#region 上阵英雄列表UI
	private GameObject JJCHeroTeam;
	private GameObject JJCHeroSelect;
	/// <summary>
	/// Reused by index in UpdateHeroTeam; entries beyond the current team size are hidden, not
	/// removed.
	/// </summary>
	private List<TeamItem> m_nTeamItemList = new List<TeamItem>();    //上阵英雄列表  List < 上阵英雄数据 >
	/// <summary>
	/// Head icons in m_gridCurHero, kept index-aligned with m_nTeamItemList: item n of both lists
	/// shows the same hero.
	/// </summary>
	private List<HeroItem> m_nCurTeamList = new List<HeroItem>();
	private GameObject m_objHeroItem;
	private UIGrid m_gridCurHero;
	#endregion

    #region 英雄在阵容中的位置排序Obj集合
	/// <summary>
	/// Slot objects named "1" to "15"; slot n sits at index n-1. TeamItemDrop turns a drop target's
	/// name back into a position, so these names must stay numeric.
	/// </summary>
	private GameObject[] posList = new GameObject[15]; //预定义好阵容中的英雄Obj位置
    //上阵的英雄 预定义15组数据  GameObject集合
    #endregion

	#region 上阵英雄UI

	private GameObject TeamHeroItem;
	/// <summary>
	/// Shown by UpdateHeroTeam when the team has room for more heroes and the player owns more
	/// heroes than are placed.
	/// </summary>
	private GameObject hint;

	#endregion

	#region 英雄选择UI
	private UIScrollView ScrollView;
	private UIGrid GridHerosAll;
	private UIGrid GridHerosQi;
	private UIGrid GridHerosGong;
	private UIGrid GridHerosQiang;
	private UIGrid GridHerosCeshi;
	private UIToggle TogAll;
	private UIToggle TogQi;
	private UIToggle TogQiang;
	private UIToggle TogCeshi;
	private UIToggle TogGong;
	/// <summary>
	/// Each owned hero gets one SelectItem here, in the All grid, and a second in the dictionary
	/// for its army type, so in-team masks must be kept in step across both.
	/// </summary>
	private Dictionary<long, SelectItem> AllHeroDic = new Dictionary<long, SelectItem>();
	private Dictionary<long, SelectItem> QiHeroDic = new Dictionary<long, SelectItem>();
	private Dictionary<long, SelectItem> GongHeroDic = new Dictionary<long, SelectItem>();
	private Dictionary<long, SelectItem> QiangHeroDic = new Dictionary<long, SelectItem>();
	private Dictionary<long, SelectItem> CeshiHeroDic = new Dictionary<long, SelectItem>();

	private GameObject SelectHeroItem;

	/// <summary>
	/// The toggle last switched on; SelectItemSelect uses its name to know which dictionary the
	/// clicked button belongs to, and does nothing while it is null.
	/// </summary>
	private UIToggle CurrentToggle;
	#endregion
	#region 对手队列Base  SelectItem --- other
	/// <summary>
	/// Opponent heroes built from the event data; OnClickHeroInfo looks clicked uids up here.
	/// </summary>
	private List<Hero> othersTempList = new List<Hero>();
	/// <summary>
	/// Maps each opponent HeroInfoData to its Hero for the fight-value sum. HeroInfoData has no
	/// Equals override, so lookups match only the same object instance that was added.
	/// </summary>
	private Dictionary<JJCHeroTeamView.HeroInfoData,Hero> otherTeam = new Dictionary<JJCHeroTeamView.HeroInfoData,Hero>();
	#endregion

	/// <summary>
	/// Opens the selection panel; the formation events show it for Pvp and hide it for KuaFu and
	/// opponent views.
	/// </summary>
	private UIButton m_BtnSelect;
	private UILabel m_lblFightValue;
	protected override void Init()
	{
		InitUI();
	}

	/// <summary>
	/// Listeners are added on each show and removed in OnHide. Clearing HerosDic here makes each
	/// show start with an empty team until a formation event fills it; the handlers use
	/// Dictionary.Add, which throws on a uid already present.
	/// </summary>
	protected override void OnShow()
	{
		AddLogicEventListener(LogicEventType.HeroPvpTeam_Update);
		AddLogicEventListener(LogicEventType.HeroKuaFuTeam_Update);
		AddLogicEventListener(LogicEventType.FormationAdjust_Pvp);
		AddLogicEventListener(LogicEventType.FormationAdjust_KuaFu);
		AddLogicEventListener(LogicEventType.FormationOthers_Pvp);
        HerosDic.Clear();
        otherTeam.Clear();
	}

	public override EscapeState OnEscape()
	{
		// While the selection panel is open, escape only returns to the team panel; otherwise the
		// team is submitted or the view hidden through HideView.
		if (JJCHeroSelect.activeInHierarchy) {  //选择英雄窗口
			CloseHeroSelect();
			return EscapeState.Wait;
		} else {  //阵容窗口
			HideView();
			return EscapeState.Hide;
		}
	}

	protected override void OnHide()
	{
		// Stops any hero sound still playing from the selection panel and drops every listener
		// registered in OnShow.
		AudioManager.Instance.Stop2DSound();
		LogicEventDispatcher.Instance.RemoveListener(this);
	}

	public override void OnReceiveLogicEvent(EventPackage package)
	{
		// A team update event is what hides the view here; for the player's own team HideView only
		// sends the data and doesn't hide anything itself.
		if (package.EventType == LogicEventType.HeroPvpTeam_Update || package.EventType == LogicEventType.HeroKuaFuTeam_Update) { //更新状态
			Hide();
		} else if (package.EventType == LogicEventType.FormationAdjust_Pvp) {  //阵容调整
            IsSelf = true;
            m_BtnSelect.gameObject.SetActive(true);
            m_AdjustType = EAdjustType.Pvp;
            if (IsSelf == true)
            {
                // PvpTeamData maps hero uid to slot position; the full Hero is looked up for each
                // uid and wrapped in a HeroInfoData.
                HeroManager curHeroManager = GamePlayer.Instance.GetHeroManager();
                foreach (var item in curHeroManager.PvpTeamData)
                {
                    Hero hero = curHeroManager.GetHero(item.Key);
                    HeroInfoData heroData = new HeroInfoData(item.Value, hero.BaseData.m_tempId, hero.BaseData.m_heroType, hero.Level, hero.Color, ESide.SIDE_Self,item.Key,hero.Color);
                    HerosDic.Add(hero.Uid, heroData);
                }
            }
            UpdateHeroTeam();
		}
		else if (package.EventType == LogicEventType.FormationAdjust_KuaFu) {  //阵容调整
            IsSelf = true;
            // The selection button is hidden in KuaFu, so only slot dragging can change this team.
            m_BtnSelect.gameObject.SetActive(false);
            m_AdjustType = EAdjustType.KuaFu;
            if (IsSelf == true)
            {
                HeroManager curHeroManager = GamePlayer.Instance.GetHeroManager();
                foreach (var item in curHeroManager.KuaFuTeamData)
                {
                    Hero hero = curHeroManager.GetHero(item.Key);
                    HeroInfoData heroData = new HeroInfoData(item.Value, hero.BaseData.m_tempId, hero.BaseData.m_heroType, hero.Level, hero.Color, ESide.SIDE_Self, item.Key, hero.Color);
                    HerosDic.Add(hero.Uid, heroData);
                }
            }
            UpdateHeroTeam();
        } else if (package.EventType == LogicEventType.FormationOthers_Pvp)
        {  //展示对手阵容
			// Each HeroData becomes a fresh Hero, kept in othersTempList for the info popup and in
			// otherTeam for the fight value; the slot comes from the event's position field.
			otherTeam.Clear();
			othersTempList.Clear();
            m_BtnSelect.gameObject.SetActive(false);
            m_AdjustType = EAdjustType.ShowOther;
            IsSelf = false;
            var list = package.EventObject[0] as List<HeroData>;
            for (int i = 0; i < list.Count;i++)
            {
				Hero hero = new Hero(list[i]);
				othersTempList.Add(hero);
				HeroInfoData heroData = new HeroInfoData(list[i].position, hero.BaseData.m_tempId, hero.BaseData.m_heroType, hero.Level, hero.Color, ESide.SIDE_Self,hero.Uid,hero.Color);
				HerosDic.Add(hero.Uid, heroData);
				otherTeam.Add (heroData,hero);
			}
			UpdateHeroTeam();
        }
    }

    /// <summary>
    /// Only othersTempList is searched, which only the opponent event fills, so a uid not found
    /// there returns without opening anything.
    /// </summary>
    public void OnClickHeroInfo(long uid)
    {
        Hero hero = null;
        for (int i = 0; i < othersTempList.Count; i++)
        {
            if (othersTempList[i].Uid == uid)
            {
                hero = othersTempList[i];
                break;
            }
        }
        if (hero == null)
            return;
        HeroInfo.m_bInit = true;
        LogicEventDispatcher.Instance.SendLogicEventForce<HeroInfo>(LogicEventType.HeroInfo_Req, true, false, othersTempList,hero.Uid);
    }

    /// <summary>
    /// Turns drop detection on or off for all fifteen slots at once by enabling or disabling their
    /// colliders.
    /// </summary>
    private void SetDragEnable(bool canDrag)
    {
        for(int i = 0; i<posList.Length; i++)
        {
            posList[i].collider.enabled = canDrag;
        }
    }
	protected override void OnDestroy()
	{
		LogicEventDispatcher.Instance.RemoveListener(this);
		base.OnDestroy();
	}

	#region 初始化UI和显示队列

	#region UI初始化
	/// <summary>
	/// 初始化界面UI
	/// </summary>
	private void InitUI()
	{
		JJCHeroTeam = GetChild("JJCHeroTeam");
		JJCHeroSelect = GetChild("JJCHeroSelect");

		UIButton btnClose = GetChild<UIButton>("JJCHeroTeam/btnCloseEx");
		EventDelegate.Add(btnClose.onClick, HideView);

		m_BtnSelect = GetChild<UIButton>("JJCHeroTeam/btnSelect");
		hint = GetChild("JJCHeroTeam/btnSelect/Sprite");

        // IsSelf defaults to true, so this only hides the button if IsSelf was already false when
        // Init ran; the formation events set the button again anyway.
        if (!IsSelf)
        {
            m_BtnSelect.gameObject.SetActive(false);
        }
		EventDelegate.Add(m_BtnSelect.onClick, OpenHeroSelect);

		TeamHeroItem = GetChild("JJCHeroTeam/HeroContainer/HeroItem");

		// Runs 1 to 15 so slot n is fetched by its name "n" and stored at index n-1; every slot
		// accepts drops through TeamItemDrop.
		for (int i = 1; i < 16; ++i) {
			posList[i-1] = GetChild("JJCHeroTeam/Formation/" + i);
			UIEventListener.Get(posList[i-1]).onDrop = TeamItemDrop;
		}

		m_objHeroItem = GetChild("JJCHeroTeam/Team/Grid/HeroItem");
		m_gridCurHero = GetChild<UIGrid>("JJCHeroTeam/Team/Grid");

		UIButton btnSure = GetChild<UIButton>("JJCHeroSelect/btnSure");
		EventDelegate.Add(btnSure.onClick, CloseHeroSelect);
		//英雄选择列表
		ScrollView = GetChild<UIScrollView>("JJCHeroSelect/HeroPanel");
		GridHerosAll = GetChild<UIGrid>("JJCHeroSelect/HeroPanel/HerosAll");
		// Alphabetic sorting orders items by object name, which SelectItem.Init sets so team
		// members come first.
		GridHerosAll.sorting = UIGrid.Sorting.Alphabetic;
		GridHerosQi = GetChild<UIGrid>("JJCHeroSelect/HeroPanel/HerosQi");
		GridHerosQi.sorting = UIGrid.Sorting.Alphabetic;
		GridHerosGong = GetChild<UIGrid>("JJCHeroSelect/HeroPanel/HerosGong");
		GridHerosGong.sorting = UIGrid.Sorting.Alphabetic;
		GridHerosQiang = GetChild<UIGrid>("JJCHeroSelect/HeroPanel/HerosQiang");
		GridHerosQiang.sorting = UIGrid.Sorting.Alphabetic;
		GridHerosCeshi = GetChild<UIGrid>("JJCHeroSelect/HeroPanel/HerosCeshi");
		GridHerosCeshi.sorting = UIGrid.Sorting.Alphabetic;

		//切换兵种List标签
		TogAll = GetChild<UIToggle>("JJCHeroSelect/HeroClassify/TogAll");
		// All five toggles share OnTog, which tells them apart by object name; the names checked
		// in OnTog and SelectItemSelect must match these objects, including "TogCeShi".
		EventDelegate.Add(TogAll.onChange, OnTog);
		TogQi = GetChild<UIToggle>("JJCHeroSelect/HeroClassify/TogQi");
		EventDelegate.Add(TogQi.onChange, OnTog);
		TogGong = GetChild<UIToggle>("JJCHeroSelect/HeroClassify/TogGong");
		EventDelegate.Add(TogGong.onChange, OnTog);
		TogQiang = GetChild<UIToggle>("JJCHeroSelect/HeroClassify/TogQiang");
		EventDelegate.Add(TogQiang.onChange, OnTog);
		TogCeshi = GetChild<UIToggle>("JJCHeroSelect/HeroClassify/TogCeShi");
		EventDelegate.Add(TogCeshi.onChange, OnTog);

		SelectHeroItem = GetChild("JJCHeroSelect/HeroPanel/Hero");
		m_lblFightValue = GetChild<UILabel>("JJCHeroTeam/Lbl_FightValue");
	}
	#endregion

	/// <summary>
	/// 显示阵容中的英雄队列
	/// </summary>
	private void UpdateHeroTeam()
	{
        //  == 0; 上阵队列为空
		int curNum = 0;
        // Walks HerosDic, growing both pools on demand and binding item n of each pool to the n-th
        // hero; curNum ends as the team size. Example: a 3-hero team after a 5-hero one reuses
        // items 0 to 2 and hides 3 and 4 below. The own branch sums FightValue via HeroManager,
        // the opponent branch via otherTeam.
        if (IsSelf)
        {
            int value = 0;
            HeroManager curHeroManager = GamePlayer.Instance.GetHeroManager();
            foreach (var item in HerosDic.Values)
            {
                if (m_nTeamItemList.Count <= curNum)
                {
                    // TeamItem makes its own copy of the template and gives it the drop handler,
                    // so a hero can also be dropped onto another placed hero.
                    TeamItem curTeamItem = new TeamItem(TeamHeroItem, TeamItemDrop);
                    m_nTeamItemList.Add(curTeamItem);
                }
                if (m_nCurTeamList.Count <= curNum)
                {
                    GameObject go = CloneTemplate(m_objHeroItem);
                    go.transform.parent = m_gridCurHero.transform;
                    HeroItem curHeroItem = new HeroItem(go, this);
                    m_nCurTeamList.Add(curHeroItem);
                }
                m_nTeamItemList[curNum].Init(item, posList, IsSelf);
                m_nCurTeamList[curNum].Init(item);
                ++curNum;
                // Heroes HeroManager can't find add nothing to the fight value.
                Hero curHero = curHeroManager.GetHero(item.heroUId);
                if (curHero != null)
                {
                    value += curHero.FightValue;
                }
            }

            // In KuaFu the summed value is replaced by the fightValue recorded for this player's
            // cid in the KuaFu fight list; if no entry matches, the sum stays.
            if (m_AdjustType == EAdjustType.KuaFu)
            {
                VieData myVieData = GamePlayer.Instance.GetKuaFuManager().KuaFuFightList;
                for (int i = 0; i < myVieData.playerList.Count; ++i)
                {
                    if (myVieData.playerList[i].cid == GamePlayer.Instance.Cid)
                    {
                        value = myVieData.playerList[i].fightValue;
                    }
                }
            }

            m_lblFightValue.text = value.ToString();
        }
        else
        {
            int value = 0;
            foreach(var item in HerosDic.Values)
            {
                if (m_nTeamItemList.Count <= curNum)
                {
                    TeamItem curTeamItem = new TeamItem(TeamHeroItem, TeamItemDrop);
                    m_nTeamItemList.Add(curTeamItem);
                }
                if (m_nCurTeamList.Count <= curNum)
                {
                    GameObject go = CloneTemplate(m_objHeroItem);
                    go.transform.parent = m_gridCurHero.transform;
                    HeroItem curHeroItem = new HeroItem(go, this);
                    m_nCurTeamList.Add(curHeroItem);
                }
                m_nTeamItemList[curNum].Init(item, posList, IsSelf);
                m_nCurTeamList[curNum].Init(item);
                ++curNum;
                // Indexed by the same HeroInfoData instance the opponent event added.
                Hero curHero = otherTeam[item];
                if (curHero != null)
                {
                    value += curHero.FightValue;
                }
            }
            m_lblFightValue.text = value.ToString();
        }
		// Pooled items past the team size are hidden rather than destroyed so later redraws can
		// reuse them.
		for (int i = curNum; i < m_nTeamItemList.Count; ++i) {
			m_nTeamItemList [i].Obj.SetActive (false);
		}
		for (int i = curNum; i < m_nCurTeamList.Count; ++i) {
			m_nCurTeamList[i].Obj.SetActive (false);
		}
		// Re-lays out the strip after items were shown or hidden.
		m_gridCurHero.Reposition();

		// Example: 3 placed and 10 owned shows the hint; 5 placed, or 2 placed of 2 owned, hides
		// it. The owned count comes from the player's own HeroManager even when an opponent's team
		// is shown.
		if (curNum < 5 && curNum < GamePlayer.Instance.GetHeroManager().HeroList.Count) {
			hint.SetActive(true);
		} else {
			hint.SetActive(false);
		}
	}

	/// <summary>
	/// Widget for one hero on the formation grid, parented under the slot matching HeroInfo.pos.
	/// </summary>
	private class TeamItem
	{
		public GameObject Obj;

		public UITexture HeroIcon;
		public UILabel HeroLevel;
		public UISprite HeroRank;
		public UISprite HeroMili;
		UISprite HeroShadow;

		public HeroInfoData HeroInfo;
        UILabel HeroName;

        public TeamItem(GameObject obj, UIEventListener.ObjectDelegate TeamItemDrop)
        {
            Obj = GameObject.Instantiate(obj) as GameObject;
            UIEventListener.Get(Obj).onDrop = TeamItemDrop;
            HeroIcon = Obj.transform.Find("HeroIcon").GetComponent<UITexture>();
            HeroLevel = Obj.transform.Find("HeroLevel").GetComponent<UILabel>();
            HeroRank = Obj.transform.Find("HeroRank").GetComponent<UISprite>();
            HeroMili = Obj.transform.Find("HeroMili").GetComponent<UISprite>();
            HeroShadow = UIHelper.GetChild<UISprite>(Obj, "Shadow");
            HeroName = UIHelper.GetChild<UILabel>(Obj, "HeroName");
            HeroInfo = null;
		}

		/// <summary>
		/// heroType 1 reads the hero table and 2 the monster table; any other type leaves name,
		/// icon and army icon as they were. pos must be in 1 to 15 because it indexes
		/// posList[pos-1].
		/// </summary>
		public void Init(HeroInfoData heroInfo, GameObject[] posList, bool isSelf)
        {
			HeroInfo = heroInfo;
			if (heroInfo.heroType == 1)
            {
                HeroDesc hero = DataManager.Instance.HeroDesContainer.GetData(heroInfo.heroTempId);
                HeroName.text = hero.m_name;
				HeroIcon.mainTexture = ResourcesManager.Instance.LoadHeroSketch(hero.m_resCode);
				HeroMili.spriteName = UIHelper.GetUIMiliIcon(hero.m_armyType, heroInfo.eSide);
            } 
            else if (heroInfo.heroType == 2)
            {
                MonsterDesc hero = DataManager.Instance.MonsterDescContainer.GetData(heroInfo.heroTempId);
                HeroName.text = hero.m_name;
				HeroIcon.mainTexture = ResourcesManager.Instance.LoadHeroSketch(hero.m_resCode);
				HeroMili.spriteName = UIHelper.GetUIMiliIcon(hero.m_armyType, heroInfo.eSide);
            }
            // A two-character name gets line spacing 10, any other length 2.
            if (HeroName.text.Length == 2)
            {
                HeroName.spacingY = 10;
            }
            else
            {
                HeroName.spacingY = 2;
            }
			HeroRank.spriteName = UIHelper.GetQualityIcon(heroInfo.heroRank);
			HeroLevel.text = "Lv:" + heroInfo.heroLevel.ToString();
			Obj.transform.parent = posList[(HeroInfo.pos)-1].transform;
			Obj.transform.localScale = Vector3.one;
			Obj.transform.localPosition = Vector3.zero;
            // Naming the object by its position lets TeamItemDrop parse a drop onto this item the
            // same way as a drop onto an empty slot.
            Obj.name = heroInfo.pos.ToString();
			Obj.SetActive(true);
            // Without an enabled collider the item gets no drag or drop events, so an opponent's
            // heroes stay fixed.
            Obj.collider.enabled = isSelf;

            ChangeDepthAndFlip();
		}

		/// <summary>
		/// Depth cycles with the position inside each group of three: pos 1 gives 3, pos 2 gives 4,
		/// pos 3 gives 5, pos 4 gives 3 again, with the shadow one below. Positions 13 to 15 are
		/// drawn mirrored horizontally.
		/// </summary>
		public void ChangeDepthAndFlip()
		{
			HeroIcon.depth = ((HeroInfo.pos - 1) % 3) + 3;
			HeroShadow.depth = HeroIcon.depth - 1;
			if (HeroInfo.pos > 12) {
				HeroIcon.flip = UIBasicSprite.Flip.Horizontally;
			} else {
				HeroIcon.flip = UIBasicSprite.Flip.Nothing;
			}
		}
	}

	/// <summary>
	/// Head icon in the team strip; clicking it forwards the hero uid to OnClickHeroInfo.
	/// </summary>
	private class HeroItem
	{
		public GameObject Obj;

		public UISprite HeroIcon;
		public UILabel HeroLevel;
		public UISprite HeroRank;
		public UISprite HeroMili;

		public HeroInfoData HeroInfo;
        UILabel HeroName;

        private UISprite m_sprEffect;

		JJCHeroTeamView m_View;

        public HeroItem(GameObject obj, JJCHeroTeamView view)
        {
            Obj = obj;
            HeroIcon = Obj.transform.Find("HeroIcon").GetComponent<UISprite>();
            HeroLevel = Obj.transform.Find("HeroLevel").GetComponent<UILabel>();
            HeroRank = Obj.transform.Find("HeroRank").GetComponent<UISprite>();
            HeroMili = Obj.transform.Find("HeroMili").GetComponent<UISprite>();
            m_sprEffect = UIHelper.GetChild<UISprite>(Obj, "sprEffect");
            HeroName = UIHelper.GetChild<UILabel>(Obj, "HeroName");
            HeroInfo = null;
            m_View = view;
            UIEventListener.Get(HeroIcon.gameObject).onClick = OnClickHead;
        }

        /// <summary>
        /// Same table choice by heroType as TeamItem.Init, but draws a head sprite and sets the
        /// quality effect from heroRank.
        /// </summary>
        public void Init(HeroInfoData heroInfo)
		{
			HeroInfo = heroInfo;
			if (heroInfo.heroType == 1) {
                HeroDesc hero = DataManager.Instance.HeroDesContainer.GetData(heroInfo.heroTempId);
                HeroName.text = hero.m_name;
                UIHelper.SetHeroHeadSprite(HeroIcon, hero.m_resCode);
				HeroMili.spriteName = UIHelper.GetUIMiliIcon(hero.m_armyType, heroInfo.eSide);
			} else if (heroInfo.heroType == 2) {
                MonsterDesc hero = DataManager.Instance.MonsterDescContainer.GetData(heroInfo.heroTempId);
                HeroName.text = hero.m_name;
                UIHelper.SetHeroHeadSprite(HeroIcon, hero.m_resCode);
				HeroMili.spriteName =  UIHelper.GetUIMiliIcon(hero.m_armyType, heroInfo.eSide);
			}

            if (HeroName.text.Length == 2)
            {
                HeroName.spacingY = 10;
            }
            else
            {
                HeroName.spacingY = 2;
            }
			HeroRank.spriteName = UIHelper.GetQualityIcon(heroInfo.heroRank);
			HeroLevel.text = "Lv:" + heroInfo.heroLevel.ToString();
			Obj.SetActive(true);
            SetColor(heroInfo.heroRank);
        }

        public void SetColor(int color)
        {
            UIHelper.SetItemEffect(m_sprEffect, color);
        }

        private void OnClickHead(GameObject go)
        {
            m_View.OnClickHeroInfo(HeroInfo.heroUId);
        }
    }

	/// <summary>
	/// One entry in a selection list; BattleMask marks a hero already in the team.
	/// </summary>
	private class SelectItem
	{
		public Hero Hero;
        GameObject m_objWgt;

		public UIButton ItemButton;
		public UISprite HeroIcon;
		public UILabel HeroName;
		public UILabel HeroLevel;
		public UISprite HeroRank;
		public GameObject BattleMask;
		public UISprite HeroMili;
        public string UpSound;

        public SelectItem(GameObject obj, EventDelegate.Callback OnClick)
        {
            m_objWgt = obj;
            ItemButton = obj.GetComponent<UIButton>();
            EventDelegate.Add(ItemButton.onClick, OnClick);
			HeroIcon = obj.transform.Find("HeroIcon").GetComponent<UISprite>();
			HeroName = obj.transform.Find("HeroName").GetComponent<UILabel>();
			HeroLevel = obj.transform.Find("HeroLevel").GetComponent<UILabel>();
			HeroRank = obj.transform.Find("HeroRank").GetComponent<UISprite>();
			BattleMask = obj.transform.Find("BattleMask").gameObject;
			HeroMili = obj.transform.Find("HeroMili").GetComponent<UISprite>();
        }

        /// <summary>
        /// Renames the object so the Alphabetic grid sort shows team members first: a hero at index
        /// 7 of SortHeroDic becomes "a00007" in the team and "b00007" out of it, and the zero
        /// padding keeps indexes in numeric order.
        /// </summary>
        public void Init(Hero hero, bool bInTeam)
        {
			Hero = hero;
            UpSound = hero.BaseData.m_upSound;
			ItemButton.gameObject.SetActive(true);
			HeroName.text = UIHelper.GetHeroPrefixName(hero.BaseData.m_name, hero.Rank);
			HeroName.color = UIHelper.GetQualityColor(hero.Color);
			HeroLevel.text = "Lv:" + hero.Level;
			UIHelper.SetHeroHeadSprite(HeroIcon, hero.BaseData.m_resCode);
			HeroRank.spriteName = UIHelper.GetQualityIcon(hero.Color);
			if (bInTeam) {
				BattleMask.SetActive(true);
				int num = GamePlayer.Instance.GetHeroManager ().SortHeroDic.IndexOf (hero.Uid);
                m_objWgt.name = string.Format("a{0}", num.ToString("00000"));
			} 
			else {
				BattleMask.SetActive(false);
				int num = GamePlayer.Instance.GetHeroManager ().SortHeroDic.IndexOf (hero.Uid);
				m_objWgt.name = string.Format("b{0}", num.ToString("00000"));
			}
			HeroMili.spriteName = UIHelper.GetUIMiliIcon (hero.BaseData.m_armyType,  ESide.SIDE_Self);
        }
    }
    #endregion
    #region 英雄选择

    /// <summary>
    /// 打开英雄选择界面
    /// </summary>
    private void OpenHeroSelect()
    {
        // Shows the selection panel in place of the team panel. Heroes are visited in SortHeroDic
        // order; on first sight each gets two SelectItems, one in the All grid and one in the grid
        // for its army type (2, 1, 3 or 4).
        JJCHeroSelect.SetActive(true);
        AudioManager.Instance.Play2DSound("Sound_130001");
        JJCHeroTeam.SetActive(false);
        HeroManager heroM = GamePlayer.Instance.GetHeroManager();
        for (int j = 0; j < heroM.SortHeroDic.Count; ++j)
        {
            Hero hero = heroM.GetHero(heroM.SortHeroDic[j]);
            bool bInTeam = HerosDic.ContainsKey(hero.Uid);

            if (!AllHeroDic.ContainsKey(hero.Uid))
            {
                GameObject go = Instantiate(SelectHeroItem) as GameObject;
                go.SetActive(true);
                go.transform.parent = GridHerosAll.transform;
                go.transform.localScale = Vector3.one;
                SelectItem si = new SelectItem(go, SelectItemSelect);
                si.Init(hero, bInTeam);
                AllHeroDic.Add(hero.Uid, si);

                GameObject go1 = Instantiate(SelectHeroItem) as GameObject;
                go1.SetActive(true);
                SelectItem si1 = new SelectItem(go1, SelectItemSelect);
                si1.Init(hero, bInTeam);

                // 英雄兵种确定
                if (hero.BaseData.m_armyType == 2)
                {
                    go1.transform.parent = GridHerosQi.transform;
                    go1.transform.localScale = Vector3.one;
                    QiHeroDic.Add(hero.Uid, si1);
                }
                else if (hero.BaseData.m_armyType == 1)
                {
                    go1.transform.parent = GridHerosQiang.transform;
                    go1.transform.localScale = Vector3.one;
                    QiangHeroDic.Add(hero.Uid, si1);
                }
                else if (hero.BaseData.m_armyType == 3)
                {
                    go1.transform.parent = GridHerosGong.transform;
                    go1.transform.localScale = Vector3.one;
                    GongHeroDic.Add(hero.Uid, si1);
                }
                else if (hero.BaseData.m_armyType == 4)
                {
                    go1.transform.parent = GridHerosCeshi.transform;
                    go1.transform.localScale = Vector3.one;
                    CeshiHeroDic.Add(hero.Uid, si1);
                }
            }
            else
            {
                // Later opens reuse the widgets and refresh level, quality and the in-team mask
                // from the current HerosDic.
                AllHeroDic[hero.Uid].Init(hero, bInTeam);
                if (hero.BaseData.m_armyType == 2)
                {
                    QiHeroDic[hero.Uid].Init(hero, bInTeam);
                }
                else if (hero.BaseData.m_armyType == 1)
                {
                    QiangHeroDic[hero.Uid].Init(hero, bInTeam);
                }
                else if (hero.BaseData.m_armyType == 3)
                {
                    GongHeroDic[hero.Uid].Init(hero, bInTeam);
                }
                else if (hero.BaseData.m_armyType == 4)
                {
                    CeshiHeroDic[hero.Uid].Init(hero, bInTeam);
                }
            }
        }
        ScrollView.ResetPosition();
        // Relies on OnTog running for TogAll to show the All grid and set CurrentToggle, which
        // SelectItemSelect needs.
        TogAll.value = true;
		GridHerosAll.Reposition();
    }

    /// <summary>
    /// 关闭英雄选择 回到上阵界面
    /// </summary>
    private void CloseHeroSelect()
    {
        // Going back redraws the team, which is how additions and removals made in the selection
        // panel reach the formation grid.
        JJCHeroSelect.SetActive(false);

        AudioManager.Instance.Play2DSound("Sound_130002");

		JJCHeroTeam.SetActive(true);
		UpdateHeroTeam();
    }

    /// <summary>
    /// 逻辑：点击英雄选择界面中的item   出现蒙版 保证不能重复点击  关联脚本SelectItem 
    /// </summary>
    private void SelectItemSelect()
    {
        // The clicked button is matched within the dictionary of the visible list, since the same
        // hero has a separate button in the All list and in its army list.
        if (CurrentToggle == null)
            return;
        SelectItem curSelectItem = null;
        switch (CurrentToggle.name)
        {
            case "TogAll":
                foreach (var item in AllHeroDic.Values)
                {
                    if (item.ItemButton == UIButton.current)
                    {
                        curSelectItem = item;
                    }
                }
                break;
            case "TogQi":
                foreach (var item in QiHeroDic.Values)
                {
                    if (item.ItemButton == UIButton.current)
                    {
                        curSelectItem = item;
                    }
                }
                break;
            case "TogGong":
                foreach (var item in GongHeroDic.Values)
                {
                    if (item.ItemButton == UIButton.current)
                    {
                        curSelectItem = item;
                    }
                }
                break;
            case "TogQiang":
                foreach (var item in QiangHeroDic.Values)
                {
                    if (item.ItemButton == UIButton.current)
                    {
                        curSelectItem = item;
                    }
                }
                break;
            case "TogCeShi":
                foreach (var item in CeshiHeroDic.Values)
                {
                    if (item.ItemButton == UIButton.current)
                    {
                        curSelectItem = item;
                    }
                }
                break;
        }
        if (curSelectItem != null)
        {
            // Removal refuses to leave the team empty and shows a popup instead.
            if (HerosDic.ContainsKey(curSelectItem.Hero.Uid)) {    //如果 在上阵队列中 则移除
                if (HerosDic.Count == 1) {
					GUIManager.Instance.ShowPopView("LessOneHeroOnTeam");
                    return;
                }
                AudioManager.Instance.Play2DSound("Sound_130026");
                // Masks are cleared in every list holding the hero so both of its entries agree.
                AllHeroDic[curSelectItem.Hero.Uid].BattleMask.SetActive(false);
                if (QiangHeroDic.ContainsKey(curSelectItem.Hero.Uid))
                {
                    QiangHeroDic[curSelectItem.Hero.Uid].BattleMask.SetActive(false);
                }
                if (QiHeroDic.ContainsKey(curSelectItem.Hero.Uid))
                {
                    QiHeroDic[curSelectItem.Hero.Uid].BattleMask.SetActive(false);
                }
                if (GongHeroDic.ContainsKey(curSelectItem.Hero.Uid))
                {
                    GongHeroDic[curSelectItem.Hero.Uid].BattleMask.SetActive(false);
                }
                if (CeshiHeroDic.ContainsKey(curSelectItem.Hero.Uid))
                {
                    CeshiHeroDic[curSelectItem.Hero.Uid].BattleMask.SetActive(false);
                }
                HerosDic.Remove(curSelectItem.Hero.Uid);
            } 
			else if(HerosDic.Count<5) //数组位置大于0  小于5
            {
                // When the team already has five heroes nothing happens. Otherwise the previous
                // sound is stopped before this hero's UpSound plays.
                AudioManager.Instance.Stop2DSound();
                AudioManager.Instance.Play2DSound(curSelectItem.UpSound);
                AllHeroDic[curSelectItem.Hero.Uid].BattleMask.SetActive(true);
                if (QiangHeroDic.ContainsKey(curSelectItem.Hero.Uid))
                {
                    QiangHeroDic[curSelectItem.Hero.Uid].BattleMask.SetActive(true);
                }
                if (QiHeroDic.ContainsKey(curSelectItem.Hero.Uid))
                {
                    QiHeroDic[curSelectItem.Hero.Uid].BattleMask.SetActive(true);
                }
                if (GongHeroDic.ContainsKey(curSelectItem.Hero.Uid))
                {
                    GongHeroDic[curSelectItem.Hero.Uid].BattleMask.SetActive(true);
                }
                if (CeshiHeroDic.ContainsKey(curSelectItem.Hero.Uid))
                {
                    CeshiHeroDic[curSelectItem.Hero.Uid].BattleMask.SetActive(true);
                }

                //初始化
                int pos = 1;
                // Takes the lowest free slot from 1 to 15. Example: slots 1, 2 and 4 in use gives
                // 3. At most four heroes are placed at this point, so a free slot is always found.
                for (int i = 1; i < 16; i++)
                {
                    bool bGood = true;
                    foreach (var item in HerosDic.Values)
                    {
                        if (i == item.pos)
                        {
                            bGood = false;
                        }
                    }
                    if (bGood)
                    {
                        pos = i;
                        break;
                    }
                }
                // Color is passed both as rank and as color; the new hero's widget only appears
                // once CloseHeroSelect redraws the team.
                HeroInfoData heroData = new HeroInfoData(pos, curSelectItem.Hero.TempId, curSelectItem.Hero.BaseData.m_heroType, curSelectItem.Hero.Level, curSelectItem.Hero.Color, ESide.SIDE_Self,curSelectItem.Hero.Uid,curSelectItem.Hero.Color);
                HerosDic.Add(curSelectItem.Hero.Uid, heroData);
            }
        }
    }

    /// <summary>
    /// 选中不同的兵种
    /// </summary>
    private void OnTog()
    {
        // Switching toggles also fires onChange for the one turned off; only the one turned on is
        // handled.
        if (UIToggle.current.value == false)
        {
            return;
        }

        CurrentToggle = UIToggle.current;

		AudioManager.Instance.Play2DSound("Sound_130026");

        // Hides all five grids, then shows and lays out the one named by the toggle.
        ScrollView.ResetPosition();
        GridHerosAll.gameObject.SetActive(false);
        GridHerosQi.gameObject.SetActive(false);
        GridHerosGong.gameObject.SetActive(false);
        GridHerosQiang.gameObject.SetActive(false);
        GridHerosCeshi.gameObject.SetActive(false);
        switch (UIToggle.current.name)
        {
            case "TogAll":
                GridHerosAll.gameObject.SetActive(true);
                GridHerosAll.Reposition();
                break;
            case "TogQi":
                GridHerosQi.gameObject.SetActive(true);
                GridHerosQi.Reposition();
                break;
            case "TogGong":
                GridHerosGong.gameObject.SetActive(true);
                GridHerosGong.Reposition();
                break;
            case "TogQiang":
                GridHerosQiang.gameObject.SetActive(true);
                GridHerosQiang.Reposition();
                break;
            case "TogCeShi":
                GridHerosCeshi.gameObject.SetActive(true);
                GridHerosCeshi.Reposition();
                break;
        }
    }
    #endregion

    #region UI交互
    /// <summary>
    /// go is the drop target (a slot or a placed hero, both named by position) and drag is the
    /// dragged object; only drags of a placed TeamItem in the player's own view go on.
    /// </summary>
    private void TeamItemDrop(GameObject go, GameObject drag)
    {
        if (!IsSelf)
        {
            return;
        }
		TeamItem downHero = null;
        for (int i = 0; i < m_nTeamItemList.Count; ++i)
        {
            if (m_nTeamItemList[i].Obj == drag)
            {
				downHero = m_nTeamItemList[i];
            }
        }

		if (downHero == null) {
			return;
		}

        // Example: dragging the hero at 4 onto slot 7 parses 7; a hero already at 7 moves to slot
        // 4, then the dragged hero takes 7, a plain swap.
        int pos = int.Parse(go.transform.name);
        TeamItem upHero = null;
        for (int i = 0; i < m_nTeamItemList.Count; ++i)
        {
            if (m_nTeamItemList[i].HeroInfo.pos == pos)
            {
                upHero = m_nTeamItemList[i];
            }
        }
        if (upHero != null)
        {
            upHero.Obj.transform.parent = posList[downHero.HeroInfo.pos - 1].transform;
            upHero.Obj.transform.localPosition = Vector3.zero;
            // HeroInfo is the same object as the HerosDic entry, so these position changes are
            // what HideView later sends.
            upHero.HeroInfo.pos = downHero.HeroInfo.pos;
            upHero.Obj.name = upHero.HeroInfo.pos.ToString();
            upHero.ChangeDepthAndFlip();
        }
        downHero.HeroInfo.pos = pos;
        downHero.Obj.name = downHero.HeroInfo.pos.ToString();
        downHero.ChangeDepthAndFlip();
        AudioManager.Instance.Play2DSound("Sound_130026");
    }
    #endregion

    #region 隐藏UI
    /// <summary>
    /// For the player's own team, sends every uid with its current position as two lists in
    /// matching order, choosing the Pvp or KuaFu call by m_AdjustType. For an opponent's team it
    /// only hides.
    /// </summary>
    private void HideView()
    {
        if (IsSelf)
        {
            List<long> uids = new List<long>();
            List<int> positions = new List<int>();
            foreach (var item in HerosDic)
            {
                uids.Add(item.Key);
                positions.Add(item.Value.pos);
            }
            if (m_AdjustType == EAdjustType.Pvp)
            {
                NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendPvpTeamData(uids, positions);
            }
            else if (m_AdjustType == EAdjustType.KuaFu)
            {
                NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendKuaFuTeamData(uids, positions);
            }
        }
        else
        {
            Hide();
        }
    }
    #endregion

    /// <summary>
    /// One placed hero. pos is the formation slot from 1 to 15 and heroType picks the hero or
    /// monster table. Instances are shared by reference between HerosDic, the widgets and
    /// otherTeam.
    /// </summary>
    class HeroInfoData
	{
		public int pos;
		public long heroUId;
		public int heroTempId;
		public int heroType;
		public int heroLevel;
		public int heroRank;
        public ESide eSide;
		public int Color;

		public HeroInfoData(int pos, int heroTempId, int heroType, int heroLevel, int heroRank, ESide eSide,long uid,int color)
		{
			this.pos = pos;
			this.heroTempId = heroTempId;
			this.heroType = heroType;
			this.heroLevel = heroLevel;
			this.heroRank = heroRank;
            this.eSide = eSide;
			this.heroUId = uid;
			Color = color;
		}
	}
}
