/*
 * Shows a hero roster screen opened by a HeroDicView_Req event carrying a team slot map, a slot
 * key and optionally the uid of a hero to replace. InitAcitivatedHero lays heroes out in three
 * passes (in the team, new, the rest), and each hero gets two paired items: one in the All grid
 * and one in its army-type grid. Items persist between openings and are reused through per-grid
 * cursors that InitShow resets. Clicking an item selects the hero and marks both paired items. The
 * select button edits the slot map and sends it to the server, and the HeroPveTeam_Update event
 * then closes the view.
 */
using System.Collections.Generic;
using UnityEngine;

public class HeroDicView : IView
{
    /// <summary>
    /// Tab buttons in the order All, Qi, Gong, Qiang, CeShi; m_sprGroup is in the same order, and
    /// index i in one array matches index i in the other.
    /// </summary>
    private UIButton[] m_btnGroup = new UIButton[5];
    private UISprite[] m_sprGroup = new UISprite[5];

    /// <summary>
    /// One roster cell built from a cloned template. It caches its child widgets, shows one hero's
    /// data, and forwards clicks to the owning view.
    /// </summary>
    public class SpecHeroItem
    {
        public GameObject m_objWgt;
        private HeroDicView m_View;
        private UIButton m_btnItem;
        private UISprite m_sprHead;
        private UILabel m_lblName;
        private UILabel m_lblSoul;
        private UILabel m_lblLevel;
        private UISprite m_sprRank;
        private UISprite m_sprMili;
        private GameObject m_objInBattle;
        private GameObject m_objSelect;
        private GameObject m_objNewTip;
        public Hero m_curHero; 

        public SpecHeroItem(GameObject obj, HeroDicView view)
        {
            m_objWgt = obj;
            m_View = view;
            WidgetInit();
        }

        /// <summary>
        /// Looks up child widgets by fixed child names, so the template must contain all of them.
        /// It also binds the cell's own button click.
        /// </summary>
        private void WidgetInit()
        {
            m_btnItem = m_objWgt.GetComponent<UIButton>();
            EventDelegate.Add(m_btnItem.onClick, OnBtnItemClick);
            m_lblName = UIHelper.GetChild<UILabel>(m_objWgt, "HeroName");
            m_lblSoul = UIHelper.GetChild<UILabel>(m_objWgt, "HeroSoul");
            m_lblLevel = UIHelper.GetChild<UILabel>(m_objWgt, "HeroLevel");
            m_sprHead = UIHelper.GetChild<UISprite>(m_objWgt, "HeroIcon");
            m_sprRank = UIHelper.GetChild<UISprite>(m_objWgt, "HeroRank");
            m_objInBattle = UIHelper.GetChild(m_objWgt, "BattleMask");
            m_objNewTip = UIHelper.GetChild(m_objWgt, "NewMask");
            m_objSelect = UIHelper.GetChild(m_objWgt, "Spr_SelectMask");
            m_sprMili = UIHelper.GetChild<UISprite>(m_objWgt, "HeroMili");
        }

        /// <summary>
        /// m_curHero is set only by UpdateActiveData, so the cell must be filled before it is
        /// clicked.
        /// </summary>
        void OnBtnItemClick()
        {
            m_View.OnBtnActivatedHeroClick(this, m_curHero.Uid);
        }

        /// <summary>
        /// Fills the cell from the hero and renames its GameObject. The name takes a state prefix
        /// plus the display index: "a" for heroes in the PVE team, "c" otherwise, and "b" for new
        /// heroes, which overrides "a" or "c".
        /// </summary>
        public void UpdateActiveData(Hero hero, int index)
        {
            m_curHero = hero;
            // Either branch below always replaces this uid name with the prefixed index.
            m_objWgt.name = hero.Uid.ToString();
            m_objWgt.SetActive(true);

            m_lblName.text = UIHelper.GetHeroPrefixName(hero.BaseData.m_name, hero.Rank);
            m_lblName.color = UIHelper.GetQualityColor(hero.Color);
            m_lblSoul.gameObject.SetActive(false);
            m_lblLevel.gameObject.SetActive(true);
            m_lblLevel.text = "Lv:"+hero.Level;
            UIHelper.SetHeroHeadSprite(m_sprHead, hero.BaseData.m_resCode);
            m_sprRank.spriteName = UIHelper.GetQualityIcon(hero.Color);

            // Pads to five digits. For example, index 7 gives "00007", so an in-team hero's cell
            // is named "a00007".
            string number = index.ToString("00000");
            if (GamePlayer.Instance.GetHeroManager().PveTeamData.ContainsKey(hero.Uid))
            {
                m_objWgt.name = string.Format("a{0}", number);
                m_objInBattle.SetActive(true);
            }
            else
            {                
                m_objWgt.name = string.Format("c{0}", number);
                m_objInBattle.SetActive(false);
            }

            // This check runs after the team check, so a new hero that is also in the team ends up
            // with the "b" prefix.
            if (GamePlayer.Instance.GetHeroManager().m_nNewHeroList.Contains(hero.Uid))
            {
                m_objWgt.name = string.Format("b{0}", number);
                m_objNewTip.SetActive(true);
            }
            else
                m_objNewTip.SetActive(false);

            // While guide 10080 is running, the guide's third hero gets the bare number with no
            // prefix.
            if (GamePlayer.Instance.GetGuideManager().GetCurrentRunGuideId() == 10080 && hero.TempId == VersionDifferenceConstantManager.Instance.GetGuideThirdHero())
            {
                m_objWgt.name = number;
            }
            
            // Each refill clears the selection mask. The view re-marks the selection afterwards
            // through ShowSpecMask.
            m_objSelect.SetActive(false);
            m_sprMili.spriteName = UIHelper.GetUIMiliIcon(hero.BaseData.m_armyType, ESide.SIDE_Self);
        }

        public void ShowSelectMask(bool showActive)
        {
            m_objSelect.SetActive(showActive);
        }
    }

    /// <summary>
    /// Cells under the All grid, in the order they were created. The four lists below hold the
    /// second cell of each hero, split by army type.
    /// </summary>
    private List<SpecHeroItem> m_Obj_AllList = new List<SpecHeroItem>();
    private List<SpecHeroItem> m_Obj_KnightList = new List<SpecHeroItem>();
    private List<SpecHeroItem> m_Obj_BowList = new List<SpecHeroItem>();
    private List<SpecHeroItem> m_Obj_SpearList = new List<SpecHeroItem>();
    private List<SpecHeroItem> m_Obj_CounsellorList = new List<SpecHeroItem>();
    /// <summary>
    /// Pairs each All-grid cell (key) with the same hero's army-type cell (value). Selection masks
    /// use it to light both cells of a hero together.
    /// </summary>
    private Dictionary<SpecHeroItem, SpecHeroItem> m_dic_objList = new Dictionary<SpecHeroItem, SpecHeroItem>();    // "Add All Hero"<--->"Add Porfession Hero"
    /// <summary>
    /// Uids that already have cells. It stops later openings from cloning the same hero again.
    /// </summary>
    private List<long> m_HeroList = new List<long>();   // Add Hero List

    private UIScrollView m_scrollView;
    private UIButton m_btnExit;
    private UIButton m_btnSelectHero;
    private UILabel m_lblBtnSelectHeroTxt;
    private GameObject m_objCurHero;
    private UIGrid m_gridHerosAll;
    private UIGrid m_gridHerosKnight;
    private UIGrid m_gridHerosBow;
    private UIGrid m_gridHerosSpear;
    private UIGrid m_gridHerosCounsellor;
    private UILabel m_lblHeroName;
    private UITexture m_texHero;
    private Material m_matHero;
    private UITexture m_texHeroBg;

    private Hero m_CurHero = null;
    private GameObject m_CurObj = null;

    private HeroManager m_HeroManager;

    /// <summary>
    /// Cursors for the next cell to refill in each list during one layout pass. InitShow sets them
    /// back to 0.
    /// </summary>
    private int m_AllIndex = 0;
    private int m_KnightIndex = 0;
    private int m_BowIndex = 0;
    private int m_SpearIndex = 0;
    private int m_CounsellorIndex = 0;

    /// <summary>
    /// Key of the team slot being edited, taken from the request; the team slot map (m_curTeamList)
    /// and the replaced uid come from the same request. It stays -1 until the first request
    /// arrives.
    /// </summary>
    private int m_changeIndex = -1;
    private bool m_ifChangeTeam = false;
    private long changeHeroUid = 0;

    /// <summary>
    /// The same dictionary object that the request carried, cast without copying. Edits in
    /// OnBtnSelectHeroClick are therefore made on the sender's instance.
    /// </summary>
    Dictionary<int, long> m_curTeamList = new Dictionary<int, long>();  	

    protected override void Init()
    {
        NeedUpdate = false;
        m_IsStack = true;
        WidgetInit();
    }

	/// <summary>
	/// Escape closes the view the same way the close button does.
	/// </summary>
	public override EscapeState OnEscape()
	{
		OnBtnExitClick();
		return EscapeState.Hide;
	}

    /// <summary>
    /// The team-update listener lives only while the view is shown. OnHide removes it and stops any
    /// hero voice still playing.
    /// </summary>
    protected override void OnShow()
    {
        AddLogicEventListener(LogicEventType.HeroPveTeam_Update);
    }

    protected override void OnHide()
    {
        RemoveLogicEventListener(LogicEventType.HeroPveTeam_Update);
        AudioManager.Instance.Stop2DSound();
    }

    /// <summary>
    /// A team update means the server accepted a change, so the view closes. A request carries two
    /// objects to fill a slot, or three to replace the hero whose uid is the third object.
    /// </summary>
    public override void OnReceiveLogicEvent(EventPackage package)
    {
        if (package.EventType == LogicEventType.HeroPveTeam_Update)
        {
            OnBtnExitClick();
        }

        if (package.EventType == LogicEventType.HeroDicView_Req)
        {
            m_UIGameObj.SetActive(true);
            m_curTeamList = (Dictionary<int, long>)package.EventObject[0];
            m_changeIndex = (int)package.EventObject[1];

            // With two objects changeHeroUid becomes -1, which OnChangeHeroInfo compares against
            // in-team heroes. A length other than 2 or 3 leaves both fields from the previous
            // request.
            if (package.EventObject.Length == 2)
            {
                m_ifChangeTeam = false;
                changeHeroUid = -1;
            }
            else if (package.EventObject.Length == 3)
            {
                m_ifChangeTeam = true;
                changeHeroUid = (long)package.EventObject[2];
            }

            InitShow();
        }
    }

    /// <summary>
    /// Binds all buttons once and hides every tab highlight sprite. All five tab buttons share
    /// OnTog, which tells them apart by the clicked button's name.
    /// </summary>
    private void WidgetInit()
    {
        m_scrollView = GetChild<UIScrollView>("HeroPanel");
        m_btnExit = GetChild<UIButton>("BtnClose");
        EventDelegate.Add(m_btnExit.onClick, OnBtnExitClick);
        m_btnSelectHero = GetChild<UIButton>("Wgt_HeroInfo/Btn_SelectHero");
        m_lblBtnSelectHeroTxt = GetChild<UILabel>("Wgt_HeroInfo/Btn_SelectHero/Label");
        EventDelegate.Add(m_btnSelectHero.onClick, OnBtnSelectHeroClick);

        m_texHero = GetChild<UITexture>("Wgt_HeroInfo/Tex_Hero");
        // Both card textures are given this one Material instance. Setting _MaskTex on either
        // texture's material therefore changes it for both.
        m_matHero = new Material(Shader.Find("Quaberex/UI/Alpha Cull"));
        m_texHeroBg = GetChild<UITexture>("Wgt_HeroInfo/Tex_HeroBg");

        m_texHero.material = m_matHero;
        m_texHeroBg.material = m_matHero;

        m_objCurHero = GetChild("HeroPanel/Hero");
        m_gridHerosAll = GetChild<UIGrid>("HeroPanel/HerosAll");
        m_gridHerosKnight = GetChild<UIGrid>("HeroPanel/HerosQi");
        m_gridHerosBow = GetChild<UIGrid>("HeroPanel/HerosGong");
        m_gridHerosSpear = GetChild<UIGrid>("HeroPanel/HerosQiang");
        m_gridHerosCounsellor = GetChild<UIGrid>("HeroPanel/HerosCeshi");

        m_btnGroup[0] = GetChild<UIButton>("HeroClassify/TogAll");
        m_btnGroup[1] = GetChild<UIButton>("HeroClassify/TogQi");
        m_btnGroup[2] = GetChild<UIButton>("HeroClassify/TogGong");
        m_btnGroup[3] = GetChild<UIButton>("HeroClassify/TogQiang");
        m_btnGroup[4] = GetChild<UIButton>("HeroClassify/TogCeShi");

        m_sprGroup[0] = GetChild<UISprite>("HeroClassify/TogAll/EMiliType");
        m_sprGroup[1] = GetChild<UISprite>("HeroClassify/TogQi/EMiliType");
        m_sprGroup[2] = GetChild<UISprite>("HeroClassify/TogGong/EMiliType");
        m_sprGroup[3] = GetChild<UISprite>("HeroClassify/TogQiang/EMiliType");
        m_sprGroup[4] = GetChild<UISprite>("HeroClassify/TogCeShi/EMiliType");

        for (int i = 0; i < 5; i++)
        {
            m_sprGroup[i].gameObject.SetActive(false);
            EventDelegate.Add(m_btnGroup[i].onClick, OnTog);
        }

        m_lblHeroName = GetChild<UILabel>("Wgt_HeroInfo/LabelHeroName");
        m_HeroManager = GamePlayer.Instance.GetHeroManager();
    }

    /// <summary>
    /// Rebuilds the roster for a new request and then shows the All tab. The cursors must be zeroed
    /// before InitAcitivatedHero so that existing cells are refilled from the start of each list.
    /// </summary>
    private void InitShow()
    {		
		m_AllIndex = 0;
        m_KnightIndex = 0;
        m_SpearIndex = 0;
        m_BowIndex = 0;
        m_CounsellorIndex = 0;

        InitAcitivatedHero();
        HideAllGrid();

        for (int i = 0; i < 5; i++)
        {
            m_sprGroup[i].gameObject.SetActive(false);
        }
        m_sprGroup[0].gameObject.SetActive(true);
        m_gridHerosAll.gameObject.SetActive(true);

        m_gridHerosAll.Reposition();
    }

    /// <summary>
    /// Layout order: heroes in the PVE team, then new heroes not in the team, then all the rest.
    /// The passes' conditions do not overlap, so each uid is laid out once. A missing cell is
    /// cloned first, and then UpdateSpecHero refills the next cell at the cursors.
    /// </summary>
    private void InitAcitivatedHero()
    {
        // guideIndex and selectH are read after UpdateSpecHero has advanced m_AllIndex, so they
        // hold 1-based positions. The sends below subtract 1. selectH defaults to 1, which is the
        // first cell.
        int guideIndex = -1;
        int selectH = 1;

        int secondHeroId = GamePlayer.Instance.GetHeroManager().GetSecondHeroId();

        // 显示已上阵英雄
        for (int i = 0; i < m_HeroManager.SortHeroDic.Count; i++)
        {
            if (m_HeroManager.PveTeamData.ContainsKey(m_HeroManager.SortHeroDic[i]))
            {
                Hero hero = m_HeroManager.GetHero(m_HeroManager.SortHeroDic[i]);
                if (!m_HeroList.Contains(m_HeroManager.SortHeroDic[i]))
                    CreatActivatedItem(hero, i);

                UpdateSpecHero(hero);

                if (hero.TempId == VersionDifferenceConstantManager.Instance.GetGuideThirdHero())
                {
                    guideIndex = m_AllIndex;
                }
                if (hero.TempId == secondHeroId)
                {
                    // Example: if the second hero is laid out third, m_AllIndex is 3 after
                    // UpdateSpecHero, so selectH is 3 and cell [2] is sent to the guide.
                    selectH = m_AllIndex;
                }
            }
        }

        // 显示新英雄
        for (int i = 0; i < m_HeroManager.m_nNewHeroList.Count; i++)
        {
            if (!m_HeroManager.PveTeamData.ContainsKey(m_HeroManager.m_nNewHeroList[i]))
            {
                Hero hero = m_HeroManager.GetHero(m_HeroManager.m_nNewHeroList[i]);
                if (!m_HeroList.Contains(m_HeroManager.m_nNewHeroList[i]))
                    CreatActivatedItem(hero, i);

                UpdateSpecHero(hero);

                if (hero.TempId == VersionDifferenceConstantManager.Instance.GetGuideThirdHero())
                {
                    guideIndex = m_AllIndex;
                }

                if (hero.TempId == secondHeroId)
                {
                    selectH = m_AllIndex;
                }
            }
        }

        // 显示其他英雄
        for (int i = 0; i < m_HeroManager.SortHeroDic.Count; i++)
        {
            if (!m_HeroManager.PveTeamData.ContainsKey(m_HeroManager.SortHeroDic[i]) && 
                !m_HeroManager.m_nNewHeroList.Contains(m_HeroManager.SortHeroDic[i]))
            {
                Hero hero = m_HeroManager.GetHero(m_HeroManager.SortHeroDic[i]);
                if (!m_HeroList.Contains(m_HeroManager.SortHeroDic[i]))
                    CreatActivatedItem(hero, i);

                UpdateSpecHero(hero);

                if (hero.TempId == VersionDifferenceConstantManager.Instance.GetGuideThirdHero())
                {
                    guideIndex = m_AllIndex;
                }
                if (hero.TempId == secondHeroId)
                {
                    selectH = m_AllIndex;
                }
            }
        }

        // In replace mode the selection starts on the hero being replaced. Otherwise it starts on
        // entry 0 of SortHeroDic.
        if (m_ifChangeTeam)
        {
            m_CurHero = m_HeroManager.GetHero(changeHeroUid);
        }
        else
        {
            m_CurHero = m_HeroManager.GetHero(m_HeroManager.SortHeroDic[0]);
        }

        OnChangeHeroInfo(m_CurHero.BaseData);

        // Marks the All cell holding the selected hero and its paired army-type cell.
        for (int i = 0; i < m_Obj_AllList.Count; i++)
        {
            if (m_Obj_AllList[i].m_curHero == m_CurHero)
            {
                HideAllHeroMask();
                ShowSpecMask(m_Obj_AllList[i]);
            }
        }

        // This guide event is sent only when the roster has at least two cells.
        if (m_Obj_AllList.Count > 1)
        {
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "OnStartRaffleLineUp", m_Obj_AllList[selectH - 1].m_objWgt);
        }

        if (guideIndex > -1)
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "ChangeLuXun", m_Obj_AllList[guideIndex - 1].m_objWgt);

        // The new list is cleared only after the cells got their "b" names, so heroes show as new
        // for a single opening.
        m_HeroManager.ClearNewList();
    }

    /// <summary>
    /// Refills the next All cell and the next cell of the hero's army-type list, then pairs them.
    /// For example, with both cursors at 0, a Cavalry hero fills All[0] and Knight[0], maps All[0]
    /// to Knight[0], and leaves m_KnightIndex and m_AllIndex at 1. Nothing happens once the All
    /// cells run out.
    /// </summary>
    private void UpdateSpecHero(Hero hero)
    {
        if (m_Obj_AllList.Count > m_AllIndex)
        {
            m_Obj_AllList[m_AllIndex].UpdateActiveData(hero, m_AllIndex);  // All
            if (hero.BaseData.m_armyType == (int)EMiliType.Infantry)  // Spear
            {
                m_Obj_SpearList[m_SpearIndex].UpdateActiveData(hero, m_SpearIndex);
                m_dic_objList[m_Obj_AllList[m_AllIndex]] = m_Obj_SpearList[m_SpearIndex];
                m_SpearIndex++;
            }
            else if (hero.BaseData.m_armyType == (int)EMiliType.Cavalry)  // Knight
            {
                m_Obj_KnightList[m_KnightIndex].UpdateActiveData(hero, m_KnightIndex);
                m_dic_objList[m_Obj_AllList[m_AllIndex]] = m_Obj_KnightList[m_KnightIndex];
                m_KnightIndex++;
            }
            else if (hero.BaseData.m_armyType == (int)EMiliType.Shooter)  // Bow
            {
                m_Obj_BowList[m_BowIndex].UpdateActiveData(hero, m_BowIndex);
                m_dic_objList[m_Obj_AllList[m_AllIndex]] = m_Obj_BowList[m_BowIndex];
                m_BowIndex++;
            }
            else if (hero.BaseData.m_armyType == (int)EMiliType.Caster)
            {
                m_Obj_CounsellorList[m_CounsellorIndex].UpdateActiveData(hero, m_CounsellorIndex);
                m_dic_objList[m_Obj_AllList[m_AllIndex]] = m_Obj_CounsellorList[m_CounsellorIndex];
                m_CounsellorIndex++;
            }
            m_AllIndex++;
        }       
    }

    /// <summary>
    /// Clones the template twice: once under the All grid and once under the grid for the hero's
    /// army type. It records the uid and pairs the two cells in m_dic_objList.
    /// </summary>
    private void CreatActivatedItem(Hero hero, int index)
    {
        GameObject objClone;
        objClone = CloneTemplate(m_objCurHero);
        objClone.transform.parent = m_gridHerosAll.transform;
        objClone.name = hero.Uid.ToString();
        objClone.SetActive(true);

        SpecHeroItem item = new SpecHeroItem(objClone, this);
        item.UpdateActiveData(hero, index);
        m_Obj_AllList.Add(item);
        m_HeroList.Add(hero.Uid);

        Transform trans = null;
        GameObject objClone2 = CloneTemplate(m_objCurHero);
        SpecHeroItem item2 = new SpecHeroItem(objClone2, this);
        item2.UpdateActiveData(hero, index);

        if (hero.BaseData.m_armyType == (int)EMiliType.Infantry)  // Spear
        {
            trans = m_gridHerosSpear.transform;
            m_Obj_SpearList.Add(item2);
        }
        else if (hero.BaseData.m_armyType == (int)EMiliType.Cavalry)  // Knight
        {
            trans = m_gridHerosKnight.transform;
            m_Obj_KnightList.Add(item2);
        }
        else if (hero.BaseData.m_armyType == (int)EMiliType.Shooter)  // Bow
        {
            trans = m_gridHerosBow.transform;
            m_Obj_BowList.Add(item2);
        }
        else if (hero.BaseData.m_armyType == (int)EMiliType.Caster)
        {
            trans = m_gridHerosCounsellor.transform;
            m_Obj_CounsellorList.Add(item2);
        }
        // For the four listed army types, trans is that type's grid, so the second clone moves
        // under it.
        objClone2.transform.parent = trans;
        m_dic_objList[item] = item2;
    }

    /// <summary>
    /// Selection: moves the mask to the clicked cell and its pair, shows the hero's card and button
    /// state, and restarts the voice so that only this hero's sound plays.
    /// </summary>
    private void OnBtnActivatedHeroClick(SpecHeroItem item, long uid)
    {
        HideAllHeroMask();
        ShowSpecMask(item);
        m_CurHero = GamePlayer.Instance.GetHeroManager().GetHero(uid);
        OnChangeHeroInfo(m_CurHero.BaseData);

        AudioManager.Instance.Stop2DSound();
        AudioManager.Instance.Play2DSound(m_CurHero.BaseData.m_upSound);

        //Guide
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "OnChooseRaffleHero", m_btnSelectHero.gameObject);
    }

    /// <summary>
    /// Sends a HeroInfo request for the selected hero alone, with the skill and attribute flags
    /// both true, after setting HeroInfo.m_bInit.
    /// </summary>
    private void OnBtnShowHeroInfo()
    {
        List<Hero> heroList = new List<Hero>();
        heroList.Add(m_CurHero);

        bool bSkill = true;
        bool bAttr = true;
        HeroInfo.m_bInit = true;
        LogicEventDispatcher.Instance.SendLogicEventForce<HeroInfo>(LogicEventType.HeroInfo_Req, bSkill, bAttr, heroList);
    }

    /// <summary>
    /// Shows the name and card art, then sets the select button. Label height is read after setting
    /// the text: a name taller than 80 gets line spacing 0, and otherwise it gets 10.
    /// </summary>
    private void OnChangeHeroInfo(HeroDesc heroDesc)
    {
        m_lblHeroName.text = heroDesc.m_name;
        if (m_lblHeroName.height > 80)
        {
            m_lblHeroName.spacingY = 0;
        }
        else
        {
            m_lblHeroName.spacingY = 10;
        }
        m_texHero.mainTexture = (Texture)ResourcesManager.Instance.LoadHeroCard(heroDesc.m_cardCode);
        // The mask is the card resource with "_alpha" appended to its code. Because the material
        // is shared, this call and the one for the background set the same mask.
        m_texHero.material.SetTexture("_MaskTex", (Texture)ResourcesManager.Instance.LoadHeroCard(heroDesc.m_cardCode + "_alpha"));

        m_texHeroBg.mainTexture = (Texture)ResourcesManager.Instance.LoadHeroCard(heroDesc.m_cardCode);
        m_texHeroBg.material.SetTexture("_MaskTex", (Texture)ResourcesManager.Instance.LoadHeroCard(heroDesc.m_cardCode + "_alpha"));

        //如果当前英雄已上阵 显示 离开队伍按钮，否则显示进入队伍按钮
        if (m_CurHero != null && m_HeroManager.PveTeamData.ContainsKey(m_CurHero.Uid))
        {
            if (m_CurHero.Uid != changeHeroUid)
            {
                m_btnSelectHero.gameObject.SetActive(false);
            }
            else
            {
                m_lblBtnSelectHeroTxt.text = DataManager.Instance.LanguageContainer.GetText("LeaveTeam");

                if (GamePlayer.Instance.GetPveLevelManager().CurrentPveID > 4)
                {
                    m_btnSelectHero.gameObject.SetActive(true);
                }
                else
                {
                    m_btnSelectHero.gameObject.SetActive(false);
                }
            }
        }
        else
        {
            m_lblBtnSelectHeroTxt.text = DataManager.Instance.LanguageContainer.GetText("EnterTeam");

            m_btnSelectHero.gameObject.SetActive(true);
        }
    }

    void OnBtnExitClick()
    {
        GUIManager.Instance.HideView<HeroDicView>();
    }

    /// <summary>
    /// Builds the new team from m_curTeamList and sends it. The view stays open until the
    /// HeroPveTeam_Update event closes it.
    /// </summary>
    void OnBtnSelectHeroClick()
    {
        if (m_CurHero == null)
        {
            Quaberex.Tools.Debuger.Log("Please click the activated hero to put into battle!!!");
            return;
        }
        List<long> uidList = new List<long>();
        List<int> posList = new List<int>();

        // 等级不足
        if (GamePlayer.Instance.GetHeroManager().PveTeamData.Count == 2 && 
            GamePlayer.Instance.GetPveLevelManager().CurrentPveID <= 4)
        {
            string leverMsg = DataManager.Instance.LevelDescContainer.GetLevelName(4);
            GUIManager.Instance.ShowPopView("TeamUnlockedOnLevel", new object[] { leverMsg });
            return;
        }        

        if (m_ifChangeTeam)
        {        
            // Picking a different hero puts it into the edited slot. Picking the replaced hero
            // again removes that slot, unless it is the last member of the team.
            if (m_CurHero.Uid != changeHeroUid)
            {
                m_curTeamList[m_changeIndex] = m_CurHero.Uid;
            }
            else
            {
                if (m_curTeamList.Count > 1)
                {
                    m_curTeamList.Remove(m_changeIndex);
                }
                else
                {
                    GUIManager.Instance.ShowPopView("ReqvLeastOneHeroInTeam");
                    return;
                }                
            }
        }
        else
        {
            // With no replaced hero, the chosen uid fills the requested slot, overwriting any hero
            // already in it.
            m_curTeamList[m_changeIndex] = m_CurHero.Uid;
        }

        // Flattens the map into parallel lists in dictionary enumeration order, so posList[i] is
        // the slot of uidList[i].
        foreach (var item in m_curTeamList)
        {
            posList.Add(item.Key);
            uidList.Add(item.Value);
        }

        GamePlayer.Instance.GetHeroManager().m_bPveChangeHero = true;
        NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendPveTeamData(uidList, posList);
    }

    /// <summary>
    /// Resets the scroll, hides the other tab highlights and every grid, then shows the grid and
    /// highlight that match the clicked button's name. Reposition is called after activation
    /// because the grid was hidden.
    /// </summary>
    private void OnTog()
    {
        m_scrollView.ResetPosition();
        ResetTog();
        HideAllGrid();
        AudioManager.Instance.Play2DSound("Sound_130026");

        switch (UIButton.current.name)
        {
            case "TogAll":
                {
                    m_sprGroup[0].gameObject.SetActive(true);
                    m_gridHerosAll.gameObject.SetActive(true);
                    m_gridHerosAll.Reposition();
                }
                break;
            case "TogQi":
                {
                    m_sprGroup[1].gameObject.SetActive(true);
                    m_gridHerosKnight.gameObject.SetActive(true);
                    m_gridHerosKnight.Reposition();
                }
                break;
            case "TogGong":
                {
                    m_sprGroup[2].gameObject.SetActive(true);
                    m_gridHerosBow.gameObject.SetActive(true);
                    m_gridHerosBow.Reposition();
                }
                break;
            case "TogQiang":
                {
                    m_sprGroup[3].gameObject.SetActive(true);
                    m_gridHerosSpear.gameObject.SetActive(true);
                    m_gridHerosSpear.Reposition();
                }
                break;
            case "TogCeShi":
                {
                    m_sprGroup[4].gameObject.SetActive(true);
                    m_gridHerosCounsellor.gameObject.SetActive(true);
                    m_gridHerosCounsellor.Reposition();
                }
                break;
        }
    }

    /// <summary>
    /// Hides every tab highlight except the clicked one. A name that matches no case leaves index
    /// at -1, which hides all five.
    /// </summary>
    private void ResetTog()
    {
        int index = -1;
        switch (UIButton.current.name)
        {
            case "TogAll":
                {
                    index = 0;
                }
                break;
            case "TogQi":
                {
                    index = 1;
                }
                break;
            case "TogGong":
                {
                    index = 2;
                }
                break;
            case "TogQiang":
                {
                    index = 3;
                }
                break;
            case "TogCeShi":
                {
                    index = 4;
                }
                break;
        }
        for (int i = 0; i < 5; i++)
        {
            if (i != index)
            {
                m_sprGroup[i].gameObject.SetActive(false);
            }
        }
    }

    private void HideAllGrid()
    {
        m_gridHerosAll.gameObject.SetActive(false);
        m_gridHerosKnight.gameObject.SetActive(false);
        m_gridHerosBow.gameObject.SetActive(false);
        m_gridHerosSpear.gameObject.SetActive(false);
        m_gridHerosCounsellor.gameObject.SetActive(false);
    }

    /// <summary>
    /// Clears the mask on every paired cell. Only cells that appear in m_dic_objList are affected.
    /// </summary>
    private void HideAllHeroMask()
    {
        foreach (KeyValuePair<SpecHeroItem, SpecHeroItem> kv in m_dic_objList)
        {
            kv.Key.ShowSelectMask(false);
            kv.Value.ShowSelectMask(false);
        }
    }

    /// <summary>
    /// The clicked cell may be an All cell (a key) or an army-type cell (a value). Its partner is
    /// then found by a direct lookup or by scanning all pairs. A cell found in neither gets no
    /// mask.
    /// </summary>
    private void ShowSpecMask(SpecHeroItem item)
    {
        if (m_dic_objList.ContainsKey(item))
        {
            item.ShowSelectMask(true);
            m_dic_objList[item].ShowSelectMask(true);
        }
        else if (m_dic_objList.ContainsValue(item))
        {
            item.ShowSelectMask(true);
            foreach (KeyValuePair<SpecHeroItem, SpecHeroItem> kv in m_dic_objList)
            {
                if (kv.Value == item)
                {
                    kv.Key.ShowSelectMask(true);
                }
            }
        }
    }
}
