/*
 * Runs the three-slot PVE team screen: it binds widgets by fixed paths once, then fills each slot
 * from the hero manager's team map (hero Uid to 1-based position). Slot state lives in two places:
 * the m_isActive flags, and the name of each slot's first child, which holds a hero Uid or the
 * text "null". Drag callbacks, replace buttons and hero tiles all read those names back, and
 * closing the screen sends the occupied slots to the server. Fight value changes are found by
 * parsing the label's previous number, and a beauty card replaces the player placeholder when one
 * is set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class HeroTeamView : IView
{
    /// <summary>
    /// Number of star sprites per tile; UpdateHeroStar reads this many entries from the star name
    /// list, so that list must have at least five.
    /// </summary>
    private const int m_MaxStarCount = 5;

    private HeroManager m_HeroManager;

    /// <summary>
    /// Uids taken from the PveTeamData keys by InitTeamData; its Count decides which guide events
    /// fire, and it counts keys even when GetHero returns null for one.
    /// </summary>
    private List<long> m_heroList = new List<long>();
    /// <summary>
    /// Reused single-hero list that is sent with the HeroInfo request.
    /// </summary>
    private List<Hero> m_ShowHeroList = new List<Hero>();
    private UIButton m_btnExit;
    private UIButton[] m_btnExchangeHero = new UIButton[3];
    private UILabel[] m_lblExchangeText = new UILabel[3];
	private UILabel m_lblFightValue;
    private UILabel m_lblPlayerName;
    private UISprite m_sprCharacter;

    private GameObject[] m_objHeroList = new GameObject[3];

    private UIButton[] m_btnSpecHero = new UIButton[3];
    private GameObject[] m_lblAddHero = new GameObject[3];

    private UIGrid m_gridHero;

    private GameObject[] m_objWidget = new GameObject[3];
    private UIButton m_btnJianYing;
    
    private UISprite[] m_objStar = new UISprite[5];
       
    /// <summary>
    /// True where a slot holds a hero; index 0..2 matches position 1..3 and the containers named
    /// "1".."3". UpdateTeam, ShowHeroInfo and SendShowHeroDicView rely on it meaning the slot's
    /// tile name parses as a Uid.
    /// </summary>
    private bool[] m_isActive = new bool[3];

    //add beauty
    private UISprite m_sprBeautyName;
    private UILabel m_lblBeautyAttr;
    private UITexture m_bgBeauty;
    private UIButton m_btnShowBeautyView;
    private GameObject m_objBeauty;

    private float m_nOriginFightValue = 0;
    private float m_nCurFightValue = 0;

    /// <summary>
    /// Set by the first full build; until then InitData always runs InitTeamData instead of the
    /// lighter UpdateCurHero refresh.
    /// </summary>
    private bool m_bIfInit = false;

	/// <summary>
	/// WidgetInit must run first because it assigns m_lblFightValue; the label then gets the
	/// current fight value, so the first ChangeFightValue has a number to parse.
	/// </summary>
	protected override void Init ()
    {
        NeedUpdate = false;

        WidgetInit();

        m_HeroManager = GamePlayer.Instance.GetHeroManager();

		m_lblFightValue.text = GamePlayer.Instance.FightPveValue.ToString();

    }

    /// <summary>
    /// Escape takes the same path as the close button, so the team is sent before the view hides.
    /// </summary>
    public override EscapeState OnEscape()
    {
        OnBtnExitClick();
        return EscapeState.Hide;
    }

    protected override void OnShow()
    {
        // Listeners added here are removed in OnHide, so they exist only while the view is shown.
        AddLogicEventListener(LogicEventType.HeroTeamView_Req);
        AddLogicEventListener(LogicEventType.Game_ReLogin);
        
        InitData();

    }

    protected override void OnHide()
    {
        // Clears the team dirty flag, then removes the fight-value timer and popup started by
        // ChangeFightValue.
        GamePlayer.Instance.GetHeroManager().ClearTeamHeroDirty();
        RemoveLogicEventListener(LogicEventType.HeroTeamView_Req);
        RemoveLogicEventListener(LogicEventType.Game_ReLogin);
        TimerManager.Instance.Destroy("FightValueChangeDisplay");
        GUIManager.Instance.HideView<ValueChangeView>();
    }

    protected override void OnDestroy()
    {
        TimerManager.Instance.Destroy("FightValueChangeDisplay");
    }

    /// <summary>
    /// Only a relogin reloads data here; the other event registered in OnShow has no branch in this
    /// method.
    /// </summary>
    public override void OnReceiveLogicEvent(EventPackage package)
    {
        if (package.EventType == LogicEventType.Game_ReLogin)
        {
            InitData();
        }
    }

    private void WidgetInit()
    {
        // Every lookup uses a fixed hierarchy path, so these strings must match the prefab.
        m_btnExit = GetChild<UIButton>("Pnl_HeroTeam/btnCloseEx");
        EventDelegate.Add(m_btnExit.onClick, OnBtnExitClick);

        m_btnExchangeHero[0] = GetChild<UIButton>("Pnl_HeroTeam/Scroll View/Btn_ChangeHero_1");
        m_btnExchangeHero[1] = GetChild<UIButton>("Pnl_HeroTeam/Scroll View/Btn_ChangeHero_2");
        m_btnExchangeHero[2] = GetChild<UIButton>("Pnl_HeroTeam/Scroll View/Btn_ChangeHero_3");
        for (int count = 0; count < 3; ++count)
        {
            EventDelegate.Add(m_btnExchangeHero[count].onClick, OnBtnChangeTeamClick);
        }

        m_lblExchangeText[0] = GetChild<UILabel>("Pnl_HeroTeam/Scroll View/Btn_ChangeHero_1/Label");
        m_lblExchangeText[1] = GetChild<UILabel>("Pnl_HeroTeam/Scroll View/Btn_ChangeHero_2/Label");
        m_lblExchangeText[2] = GetChild<UILabel>("Pnl_HeroTeam/Scroll View/Btn_ChangeHero_3/Label");

        m_lblPlayerName = GetChild<UILabel>("Pnl_HeroTeam/Lbl_PlayerName");
        m_lblPlayerName.text = UIHelper.GetReplaceText("UnknowBeauty");
        m_lblFightValue = GetChild<UILabel>("Pnl_HeroTeam/Lbl_FightValue");
        m_sprCharacter = GetChild<UISprite>("Pnl_HeroTeam/Spr_Character");

        m_gridHero = GetChild<UIGrid>("Pnl_HeroTeam/Scroll View/UIGrid");
        m_gridHero.sorting = UIGrid.Sorting.Vertical;

        // Each tile is fetched both as a GameObject and as a button; m_objWidget below holds their
        // parents, the slot containers named "1", "2" and "3", whose names are parsed back into
        // positions.
        m_objHeroList[0] = GetChild("Pnl_HeroTeam/Scroll View/UIGrid/1/SpecHeroItem_1");
        m_objHeroList[1] = GetChild("Pnl_HeroTeam/Scroll View/UIGrid/2/SpecHeroItem_2");
        m_objHeroList[2] = GetChild("Pnl_HeroTeam/Scroll View/UIGrid/3/SpecHeroItem_3");

        m_btnSpecHero[0] = GetChild<UIButton>("Pnl_HeroTeam/Scroll View/UIGrid/1/SpecHeroItem_1");
        m_btnSpecHero[1] = GetChild<UIButton>("Pnl_HeroTeam/Scroll View/UIGrid/2/SpecHeroItem_2");
        m_btnSpecHero[2] = GetChild<UIButton>("Pnl_HeroTeam/Scroll View/UIGrid/3/SpecHeroItem_3");

        m_objWidget[0] = GetChild("Pnl_HeroTeam/Scroll View/UIGrid/1");
        m_objWidget[1] = GetChild("Pnl_HeroTeam/Scroll View/UIGrid/2");
        m_objWidget[2] = GetChild("Pnl_HeroTeam/Scroll View/UIGrid/3");

        for (int count = 0; count < 3; ++count)
        {
            // Drag start hides the dragged slot's replace button (HideBtn); drag end rebuilds
            // every slot's state from the tile names (ShowHeroPos).
            m_objHeroList[count].GetComponent<UIDragDropItemExtend>().SetOnStarted(HideBtn);
            m_objHeroList[count].GetComponent<UIDragDropItemExtend>().SetOnFinished(ShowHeroPos);

            EventDelegate.Add(m_btnSpecHero[count].onClick, ShowHeroInfo);
            m_lblAddHero[count] = UIHelper.GetChild(m_btnSpecHero[count].gameObject, "Lbl_AddHero");          
        }

        m_sprBeautyName = GetChild<UISprite>("Pnl_HeroTeam/Beauty/Spr_BeautyName");
        m_lblBeautyAttr = GetChild<UILabel>("Pnl_HeroTeam/Beauty/Lbl_Attr");
        m_objBeauty = GetChild("Pnl_HeroTeam/Beauty");

        m_bgBeauty = GetChild<UITexture>("Pnl_HeroTeam/Beauty/BeautyCard");
        // The card's masked material is created once here with a fixed mask texture;
        // UpdateBeautyInfo swaps only the main and alpha textures for each beauty.
        m_bgBeauty.material = new Material(Shader.Find("Quaberex/UI/MaskedShader"));
        m_bgBeauty.material.SetTexture("_MaskTex", ResourcesManager.Instance.LoadBeautyCard("mask"));

        m_btnShowBeautyView = GetChild<UIButton>("Pnl_HeroTeam/Beauty/BeautyCard");
        EventDelegate.Add(m_btnShowBeautyView.onClick, OnBtnShowBeautyViewClick);

        m_btnJianYing = GetChild<UIButton>("Pnl_HeroTeam/Spr_Character");
        EventDelegate.Add(m_btnJianYing.onClick, OnBtnJianYingClick);
    }

    private void InitData()
    {
        UpdateBeautyInfo();

        // The light refresh is used only once the slots have been built and the team is flagged as
        // changed; otherwise the full rebuild runs. Either way the manager's flag is cleared
        // afterwards.
        if (GamePlayer.Instance.GetHeroManager().m_bNeedUpdateTeam && m_bIfInit)
        {
            UpdateCurHero();
        }
        else
        {
            InitTeamData();
        }
        GamePlayer.Instance.GetHeroManager().m_bNeedUpdateTeam = false;
    }

    private void OnBtnJianYingClick()
    {
        // Opens the beauty screen only when that function is unlocked; otherwise it shows the
        // unlock popup.
        if (GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.Beauty))
        {
            GUIManager.Instance.ShowView<BeautyView>();
        }
        else
        {
            GUIManager.Instance.ShowPopView("BeautyUnlockByStar");
        }
    }
    private void OnBtnShowBeautyViewClick()
    {
        GUIManager.Instance.ShowView<BeautyView>();
    }

    private void UpdateBeautyInfo()
    {
        // With no beauty, the player name and character sprite act as a placeholder; with one, the
        // beauty panel replaces them.
        if (GamePlayer.Instance.GetBeauty() == null)
        {
            m_lblPlayerName.gameObject.SetActive(true);
            m_sprCharacter.gameObject.SetActive(true);
            m_objBeauty.gameObject.SetActive(false);
        }
        else
        {
            m_lblPlayerName.gameObject.SetActive(false);
            m_sprCharacter.gameObject.SetActive(false);
            m_objBeauty.gameObject.SetActive(true);

            Beauty curBeauty = GamePlayer.Instance.GetBeauty();
            
            // The sprite name comes from TempId, e.g. TempId 7 gives "icon_zhenxing_7".
            m_sprBeautyName.spriteName = string.Format("icon_zhenxing_{0}", curBeauty.TempId);
            m_lblBeautyAttr.text = curBeauty.HaloDesc.m_desc;
            m_bgBeauty.mainTexture = ResourcesManager.Instance.LoadBeautyCard(curBeauty.BaseData.m_halfCardAtlas);
            m_bgBeauty.material.SetTexture("_AlphaTex", ResourcesManager.Instance.LoadBeautyCard(curBeauty.BaseData.m_halfCardAtlas + "_alpha"));
        } 
    }

    /// <summary>
    /// Collects the Uid and 1-based position of each active slot from the tile names, e.g. active
    /// slots 0 and 2 give positions [1, 3]; nothing is sent when no slot is active.
    /// </summary>
    private void UpdateTeam()
    {
        List<long> NewHeroList = new List<long>();
        List<int> NewPosList = new List<int>();        

        for (int i = 0; i < 3; ++i)
        {
            if (m_isActive[i])
            {
                NewHeroList.Add(Int64.Parse(m_objWidget[i].transform.GetChild(0).name));
                NewPosList.Add(i+1);
            }
        }
        if (NewHeroList.Count != 0)
        {
            NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendPveTeamData(NewHeroList, NewPosList);
        }
    }

    private void ShowHeroInfo()
    {
        // The clicked tile's parent is its slot container, whose name is the 1-based position.
        int widgetIndex = Int32.Parse(UIButton.current.transform.parent.name);
        if (m_isActive[widgetIndex - 1])
        {
            // In an active slot the tile's name is the hero Uid written by UpdateHeroItem.
            long heroUid = Int64.Parse(UIButton.current.name);
            Hero hero = m_HeroManager.GetHero(heroUid);
            if (hero != null)
            {
                m_ShowHeroList.Clear();
                m_ShowHeroList.Add(hero);
                bool bShowModifyBtn = true;
                bool bShowCloseBtn = true;
                // The static flag on HeroInfo is set before the forced request, which asks for
                // both the modify and close buttons.
                HeroInfo.m_bInit = true;
                LogicEventDispatcher.Instance.SendLogicEventForce<HeroInfo>(LogicEventType.HeroInfo_Req, bShowModifyBtn, bShowCloseBtn, m_ShowHeroList);
            }
        }
        else
        {
            // An empty slot opens the hero list instead, passing every occupied position with its
            // Uid plus the clicked position as the target.
            Dictionary<int, long> heroData = new Dictionary<int, long>();
            for (int count = 0; count < 3; ++count)
            {
                if (m_isActive[count])
                {
                    heroData[count + 1] = Int64.Parse(m_objWidget[count].transform.GetChild(0).name);
                }
            }
            LogicEventDispatcher.Instance.SendLogicEventForce<HeroDicView>(LogicEventType.HeroDicView_Req, heroData, widgetIndex);
        }
    }

    /// <summary>
    /// Full rebuild: clears all active flags, fills the slots named by the map's values, then
    /// resets and possibly locks the rest.
    /// </summary>
    private void InitTeamData()
    {
        if (!m_bIfInit)
        {
            m_bIfInit = true;
        }

        m_heroList.Clear();
        m_heroList = new List<long>(m_HeroManager.PveTeamData.Keys);

        m_gridHero.Reposition();

        for (int i = 0; i < 3; ++i)
        {
            m_isActive[i] = false;
        }
                
        int activeCount = 0;
        int tempIndex = 0;
        int tempFightValue = 0;
        foreach (var kv in m_HeroManager.PveTeamData)
        {
            Hero specHero = m_HeroManager.GetHero(kv.Key);
            if (specHero != null)
            {
                // kv.Value is the 1-based position, so position 1 maps to widget index 0.
                GameObject objItem = m_objWidget[kv.Value - 1].transform.GetChild(0).gameObject;
                UpdateHeroItem(objItem, specHero);

                SetDragEnable(m_objWidget[kv.Value - 1], true);
                
                m_isActive[kv.Value - 1] = true;

                // Tracks the slot of the weakest hero for the guide, with 0 meaning no hero seen
                // yet. Example: positions 1 and 2 with fight values 800 and 500 leave tempIndex 1.
                if (tempFightValue == 0)
                {
                    tempFightValue = specHero.FightValue;
                    tempIndex = kv.Value - 1;
                }
                else if (specHero.FightValue < tempFightValue)
                {
                    tempFightValue = specHero.FightValue;
                    tempIndex = kv.Value - 1;
                }

                m_lblExchangeText[kv.Value - 1].text = DataManager.Instance.LanguageContainer.GetText("Replace");
                m_btnExchangeHero[kv.Value - 1].gameObject.SetActive(true);
                activeCount++;
            }
        }

        for (int i = 0; i < 3; ++i)
        {
            if (!m_isActive[i])
            {
                GameObject objItem = m_objWidget[i].transform.GetChild(0).gameObject;
                HideHeroItem(objItem);

                // The container's name gives the position, and subtracting 1 gives the index
                // SetHeroLevelLimit checks for unlocking, e.g. "3" gives 2.
                SetHeroLevelLimit(m_objWidget[i], (Int32.Parse(m_objWidget[i].name)) - 1);
                SetDragEnable(m_objWidget[i], false);
                
                m_lblExchangeText[i].text = DataManager.Instance.LanguageContainer.GetText("PutIntoBattle");
                m_btnExchangeHero[i].gameObject.SetActive(false);
            }
        }

        ChangeFightValue();

        //新手引导所需参数
        for (int count = 0; count < 3; ++count)
        {
            // For an empty slot the guide is told about a free tile, and with exactly one team
            // hero it is also pointed at that tile. For a filled slot it learns of an occupied
            // tile and, with more than one hero, is pointed at the weakest hero's replace button;
            // that event is sent once per filled slot.
            if (!m_isActive[count])
            {
                GameObject DragItem = m_objWidget[count].transform.GetChild(0).gameObject;
                LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "GetFreeSpace", DragItem);
                if (m_heroList.Count == 1)
                {
                    LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "ChangeHero", DragItem);
                }
            }
            else
            {
                GameObject DragItem = m_objWidget[count].transform.GetChild(0).gameObject;
                LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "GetNotFreeSpace", DragItem);
                if(m_heroList.Count > 1)
                {
                    LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "ChangeHero", m_btnExchangeHero[tempIndex].gameObject);
                }
            }
        }
    }

    /// <summary>
    /// The previous value is parsed from the label text, so the label must always hold a plain
    /// integer. Example: label "1200" and FightPveValue 1350 set the label to 1350 and show a
    /// change popup from 1200 to 1350; equal values show nothing.
    /// </summary>
    private void ChangeFightValue()
    {
        m_nOriginFightValue = Int32.Parse(m_lblFightValue.text);
        m_nCurFightValue = GamePlayer.Instance.FightPveValue;
        m_lblFightValue.text = GamePlayer.Instance.FightPveValue.ToString();

        if (m_nCurFightValue - m_nOriginFightValue != 0)
        {
            GUIManager.Instance.ShowValueChangeView(m_lblFightValue, m_nOriginFightValue, m_nCurFightValue);
        }
    }

    /// <summary>
    /// Writes the hero Uid into the tile's name, which the rest of the view reads back as slot
    /// state, then fills the visuals from the hero's color, base data, rank, level and star.
    /// </summary>
    private void UpdateHeroItem(GameObject obj, Hero specHero)
    {
        obj.name = specHero.Uid.ToString();

        obj.SetActive(true);
        UIButton widgetBtn = obj.GetComponent<UIButton>();
        widgetBtn.enabled = true;
        GameObject itemInfo = UIHelper.GetChild(obj, "SpecInfo");
        itemInfo.SetActive(true);

        UISprite widgetSpr = obj.GetComponent<UISprite>();
        widgetSpr.spriteName = UIHelper.GetHeroBgIcon(specHero.Color);
        // Keeping normalSprite equal to the background lets the button show the hero's color frame
        // in its normal state.
        widgetBtn.normalSprite = widgetSpr.spriteName;
        UISprite widgetHeroBg = UIHelper.GetChild<UISprite>(obj, "SpecInfo/Bg");
        widgetHeroBg.spriteName = UIHelper.GetHeroColumnIcon(specHero.Color);

        UISprite widgetHeroPortrait = UIHelper.GetChild<UISprite>(obj, "SpecInfo/Spr_HeroPortrait");
        UIHelper.SetSprite(widgetHeroPortrait, specHero.BaseData.m_halfCardAtlas, specHero.BaseData.m_resCode);

        UILabel widgetHeroName = UIHelper.GetChild<UILabel>(obj, "SpecInfo/Lbl_HeroName");
        widgetHeroName.text = UIHelper.GetHeroPrefixName(specHero.BaseData.m_name, specHero.Rank);
        widgetHeroName.color = UIHelper.GetQualityColor(specHero.Color);
        UILabel widgetHeroLevel = UIHelper.GetChild<UILabel>(obj, "SpecInfo/Lbl_HeroLevel");
        widgetHeroLevel.text = specHero.Level.ToString() + DataManager.Instance.LanguageContainer.GetText("Rank");

        UpdateHeroStar(obj, specHero.Star);
        UpdateHeroArrow(obj, specHero);

        GameObject widgetHeroLevelLim = UIHelper.GetChild(obj, "Lbl_AddHero");
        // The add/unlock hint is hidden on filled tiles; HideHeroItem shows it again.
        widgetHeroLevelLim.SetActive(false);

        UISprite widgetArmy = UIHelper.GetChild<UISprite>(obj, "SpecInfo/Spr_Mili");
        widgetArmy.spriteName = UIHelper.GetMiliIcon(specHero.BaseData.m_armyType, ESide.SIDE_Self);
    }

    /// <summary>
    /// index is the 0-based slot: slot 0 needs CurrentPveID of at least 1, slot 1 at least 3, slot
    /// 2 at least 14. Example: CurrentPveID 10 locks slot 2, shows the name of level 13, and
    /// disables both the drop target and the tile collider.
    /// </summary>
    private void SetHeroLevelLimit(GameObject obj, Int32 index)
    {
		int openIndex = 0;

        if (index == 1)
        {
            openIndex = 2;
        }
        else if (index == 2)
        {
            openIndex = 13;
        }

        UIDragDropContainer widgetCtn = obj.GetComponent<UIDragDropContainer>();

        GameObject item = obj.transform.GetChild(0).gameObject;
        BoxCollider itemBox = item.GetComponent<BoxCollider>();

        UILabel levelLimit = UIHelper.GetChild<UILabel>(item, "Lbl_AddHero");
        if (GamePlayer.Instance.GetPveLevelManager().CurrentPveID < openIndex + 1)
        {
            string levelName = DataManager.Instance.LevelDescContainer.GetLevelName(openIndex);
            levelLimit.text = UIHelper.GetReplaceText("TeamUnlockedOnLevel", levelName);
            widgetCtn.enabled = false;
            itemBox.enabled = false;
        }
        else
        {
            levelLimit.text = DataManager.Instance.LanguageContainer.GetText("TeamClickToPutHero");
            widgetCtn.enabled = true;
            itemBox.enabled = true;
        }
    }

    /// <summary>
    /// Toggles dragging on the tile and the collider on the slot container; SetHeroLevelLimit
    /// separately toggles the tile's collider and the container's drop target.
    /// </summary>
    private void SetDragEnable(GameObject obj, bool bEnable)
    {
        GameObject item = obj.transform.GetChild(0).gameObject;
        UIDragDropItemExtend widgetDrag = item.GetComponent<UIDragDropItemExtend>();
        widgetDrag.enabled = bEnable;

        BoxCollider itemBox = obj.GetComponent<BoxCollider>();
        itemBox.enabled = bEnable;
    }

    /// <summary>
    /// Marks the tile empty with the name "null", the marker that UpdateCurHero and ShowHeroPos
    /// test, and restores the color-0 background and the add hint.
    /// </summary>
    private void HideHeroItem(GameObject obj)
    {
        obj.name = "null";
        UIButton widgetBtn = obj.GetComponent<UIButton>();
        GameObject itemInfo = UIHelper.GetChild(obj, "SpecInfo");
        itemInfo.SetActive(false);
        UISprite widgetSpr = obj.GetComponent<UISprite>();
        widgetSpr.spriteName = UIHelper.GetHeroBgIcon(0);
        widgetBtn.normalSprite = widgetSpr.spriteName;
        GameObject widgetHeroLevelLim = UIHelper.GetChild(obj, "Lbl_AddHero");
        widgetHeroLevelLim.SetActive(true);
    }
     
    /// <summary>
    /// The shared star array is refilled from each tile before use, so it only refers to the tile
    /// drawn last.
    /// </summary>
    private void UpdateHeroStar(GameObject obj, Int32 star)
    {
        m_objStar[0] = UIHelper.GetChild<UISprite>(obj, "SpecInfo/Grid/Star_1");
        m_objStar[1] = UIHelper.GetChild<UISprite>(obj, "SpecInfo/Grid/Star_2");
        m_objStar[2] = UIHelper.GetChild<UISprite>(obj, "SpecInfo/Grid/Star_3");
        m_objStar[3] = UIHelper.GetChild<UISprite>(obj, "SpecInfo/Grid/Star_4");
        m_objStar[4] = UIHelper.GetChild<UISprite>(obj, "SpecInfo/Grid/Star_5");

        List<string> starName = UIHelper.GetStarNameList(star);
        for (int count = 0; count < m_MaxStarCount; ++count)
        {
            m_objStar[count].spriteName = starName[count];
        }
    }

    private void UpdateHeroArrow(GameObject obj, Hero hero)
    {
        UISprite widgetArrow = UIHelper.GetChild<UISprite>(obj, "SpecInfo/Spr_Arrow");
        // The arrow shows when any of the six checks passes; evaluation stops at the first true
        // one.
        if (m_HeroManager.CheckEnableLevelUp(hero) ||
            m_HeroManager.CheckEnableRankUp(hero) ||
            m_HeroManager.CheckEquipEnableIntensify(hero) ||
            m_HeroManager.CheckEquipEnableChange(hero) ||
            m_HeroManager.CheckInnateSkillEnableOperate(hero) ||
            m_HeroManager.CheckHeroExistEnableOpSkill(hero))
        {
            widgetArrow.gameObject.SetActive(true);
        }
        else
        {
            widgetArrow.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Light refresh: redraws only tiles that already hold a Uid, leaving m_isActive and empty
    /// slots as they are, then updates the fight value.
    /// </summary>
    private void UpdateCurHero()
    {
        for (int count = 0; count < 3; ++count)
        {
            GameObject item = m_objWidget[count].transform.GetChild(0).gameObject;

            if (item.name != "null")
            {
                long heroId = Int64.Parse(item.name);
                Hero hero = m_HeroManager.GetHero(heroId);
                if (hero != null)
                {
                    UpdateHeroItem(item, hero);
                    SetDragEnable(m_objWidget[count], true);
                }
            }
        }

        ChangeFightValue();
    }

    private void HideBtn()
    {
        // Parent name "2" gives index 1, so only that slot's replace button hides during the drag.
        int currentIndex = Int32.Parse(UIDragDropItemExtend.current.transform.parent.name) - 1;
        m_btnExchangeHero[currentIndex].gameObject.SetActive(false);
    }

    /// <summary>
    /// After a drop, tiles may have moved between slots, so flags, button texts and drag state are
    /// recomputed from the names. A named tile whose hero is not found keeps its previous flag.
    /// </summary>
    private void ShowHeroPos()
    {
        for (int count = 0; count < 3; ++count)
        {
            GameObject item = m_objWidget[count].transform.GetChild(0).gameObject;
            if (item.name != "null")
            {
                long heroId = Int64.Parse(item.name);
                if (m_HeroManager.GetHero(heroId) != null)
                {
                    m_isActive[count] = true;
                    m_lblExchangeText[count].text = DataManager.Instance.LanguageContainer.GetText("Replace");
                    m_btnExchangeHero[count].gameObject.SetActive(true);
                    SetDragEnable(m_objWidget[count], true);
                }
            }
            else
            {
                m_isActive[count] = false;
                SetHeroLevelLimit(m_objWidget[count], (Int32.Parse(m_objWidget[count].name)) - 1);
                m_lblExchangeText[count].text = DataManager.Instance.LanguageContainer.GetText("PutIntoBattle");
                m_btnExchangeHero[count].gameObject.SetActive(false);
                SetDragEnable(m_objWidget[count], false);
            }
        }

        AudioManager.Instance.Play2DSound("Sound_130026");
    }

    private void OnBtnChangeTeamClick()
    {
        // Below CurrentPveID 5 the replace buttons only show a popup naming level 4.
        if (GamePlayer.Instance.GetPveLevelManager().CurrentPveID < 5)
        {
            string levelName = DataManager.Instance.LevelDescContainer.GetLevelName(4);
            GUIManager.Instance.ShowPopView("TeamUnlockedOnLevel", levelName);
        }
        else
        {
            SendShowHeroDicView();
        }
    }

    private void SendShowHeroDicView()
    {
        // Maps the clicked button to slot 0..2; if that slot is active, its current hero Uid is
        // passed along with the 1-based target position.
        int indexSelect = -1;
        switch (UIButton.current.name)
        {
            case "Btn_ChangeHero_1":
                indexSelect = 0;
                break;
            case "Btn_ChangeHero_2":
                indexSelect = 1;
                break;
            case "Btn_ChangeHero_3":
                indexSelect = 2;
                break;
            default:
                break;
        }

        Dictionary<int, long> heroData = new Dictionary<int, long>();
        for (int count = 0; count < 3; ++count)
        {
            if (m_isActive[count])
            {
                heroData[count + 1] = Int64.Parse(m_objWidget[count].transform.GetChild(0).name);
            }
        }

        GameObject item = m_objWidget[indexSelect].transform.GetChild(0).gameObject;
        if (m_isActive[indexSelect])
        {
            long heroId = Int64.Parse(item.name);

            LogicEventDispatcher.Instance.SendLogicEventForce<HeroDicView>(LogicEventType.HeroDicView_Req, heroData, indexSelect + 1, heroId);
        }
        else
        {
            LogicEventDispatcher.Instance.SendLogicEventForce<HeroDicView>(LogicEventType.HeroDicView_Req, heroData, indexSelect + 1);
        }
    }

    private void OnBtnExitClick()
    {
        // The team is sent from the current slot flags before the view hides.
        UpdateTeam();
        GUIManager.Instance.HideView<HeroTeamView>();
    }
}
