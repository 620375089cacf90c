/*
 * Shows a 15-slot formation grid and a list of the current team, lets the player drag heroes
 * between slots, and saves the resulting positions. OnShow calls InitTeam, which rebuilds HerosDic
 * either from the locally cached team or, once joined, from the team data held by the manager.
 * UpdateHeroTeam then binds each HeroInfo to a pooled TeamItem placed on its slot and a pooled
 * HeroItem in the grid. Those items hold the same HeroInfo objects as HerosDic, so position
 * changes made by TeamItemDrop show up in HerosDic. HideView reads HerosDic back into parallel uid
 * and position lists and hands them to the manager.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using netData;

public class ChibiZhiZhanArrayPanel : IView {

    //队伍英雄的模板
    GameObject m_objHeroItem;
    UIGrid m_gridCurHero;
    GameObject TeamHeroItem;
    /// <summary>
    /// Holds slot objects "Formation/1" to "Formation/15" at indexes 0 to 14, so a 1-based pos maps
    /// to posList[pos - 1].
    /// </summary>
    GameObject[] posList = new GameObject[15];

    // total atk value or sth.
    UILabel m_lblFightValue;

    //选择按钮
    UIButton m_btnSelect;

    //选择按钮感叹号
    GameObject m_objHint;

    ChiBiManager m_ChiBiManager;
    HeroManager m_HeroManager;

    // my team or other's team.
    class HeroInfo
    {
        /// <summary>
        /// A 1-based formation slot number that must be in 1..15, because TeamItem.Init and
        /// TeamItemDrop index posList with pos - 1.
        /// </summary>
        public int pos;
        public long heroUId;
        public int heroTempId;
        public int heroType;
        public int heroLevel;
        public int heroRank;
        public ESide eSide;
        public bool bShowHp;
        public int m_nCurHp;
        public int m_nMaxHp;
        /// <summary>
        /// HP display starts off; only ShowHp turns it on, so the HP bar and dead state only appear
        /// for heroes built from joined team data.
        /// </summary>
        public HeroInfo(int pos, int heroTempId, int heroType, int heroLevel, int heroRank, ESide eSide, long uid)
        {
            this.pos = pos;
            this.heroTempId = heroTempId;
            this.heroType = heroType;
            this.heroLevel = heroLevel;
            this.heroRank = heroRank;
            this.eSide = eSide;
            heroUId = uid;
            bShowHp = false;
        }
        public void ShowHp(int hp,int maxHp)
        {
            bShowHp = true;
            m_nCurHp = hp;
            m_nMaxHp = maxHp;
        }
    }

    /// <summary>
    /// Keyed by hero uid and cleared on each InitTeam; the values are shared by reference with the
    /// item views, so swaps reach HideView without a separate sync step.
    /// </summary>
    Dictionary<long, HeroInfo> HerosDic = new Dictionary<long, HeroInfo>();

    // my team.
    List<TeamItem> m_nTeamItemList = new List<TeamItem>();
    // my current team.
    List<HeroItem> m_nCurTeamList = new List<HeroItem>();

    #region IView Functions

    /// <summary>
    /// Widgets are looked up once here, and the manager references fetched here are reused on every
    /// show.
    /// </summary>
    protected override void Init()
    {
        m_Layer = UILayer.Default;

        m_IsStack = true;
        WidgetInit();

        m_ChiBiManager = GamePlayer.Instance.GetChiBiManager();
        m_HeroManager = GamePlayer.Instance.GetHeroManager();
    }

    protected override void OnShow()
    {
        // When the activity is closed the panel hides at once without registering listeners, and
        // OnHide still removes them.
        if (!GamePlayer.Instance.GetActFunctionManager().IsOpen(ActFunctionManager.FUNCTIONTYPE.CHIBIZHIZHAN))
        {
            this.Hide();
        }
        else
        {
            // InitTeam must run first, because UpdateHeroTeam only renders whatever HerosDic
            // holds.
            InitTeam();
            UpdateHeroTeam();
            AddLogicEventListener(LogicEventType.ChiBi_TeamUpdate);
            AddLogicEventListener(LogicEventType.ChiBi_Relogin);
            AddLogicEventListener(LogicEventType.ChiBiZhiZhan_Close);
        }
    }

    protected override void OnHide()
    {
        RemoveLogicEventListener(LogicEventType.ChiBi_TeamUpdate);
        RemoveLogicEventListener(LogicEventType.ChiBi_Relogin);
        RemoveLogicEventListener(LogicEventType.ChiBiZhiZhan_Close);
    }

    public override void OnReceiveLogicEvent(EventPackage package)
    {
        if (package.EventType == LogicEventType.ChiBi_TeamUpdate)
        {
            // The panel closes on a team update; in joined mode this is what closes it after
            // HideView sends the new layout.
            this.Hide();
        }
        else if (package.EventType == LogicEventType.ChiBi_Relogin)
        {
            // A relogin only closes the panel if the activity is no longer open; otherwise the
            // current layout stays as it is.
            if (!GamePlayer.Instance.GetActFunctionManager().IsOpen(ActFunctionManager.FUNCTIONTYPE.CHIBIZHIZHAN))
            {
                this.Hide();
            }
        }
        else if (package.EventType == LogicEventType.ChiBiZhiZhan_Close)
        {
            this.Hide();
        }
    }

    #endregion

    #region 初始化相关

    void WidgetInit()
    {
        UIButton btnCloseEx = this.GetChild<UIButton>("btnCloseEx");
        EventDelegate.Add(btnCloseEx.onClick, HideView);

        // hero widget.
        TeamHeroItem = GetChild("HeroContainer/HeroItem");
        // Runs i from 1 to 15 to fill posList[0..14]; each slot also gets the drop handler, so a
        // hero can be dropped onto an empty slot.
        for (int i = 1; i < 16; i++)
        {
            // 设置大地图基础显示属性
            posList[i - 1] = GetChild("Formation/" + i.ToString());
            UIEventListener.Get(posList[i - 1]).onDrop = TeamItemDrop;
        }

        m_lblFightValue = this.GetChild<UILabel>("Lbl_FightValue");

        m_btnSelect = this.GetChild<UIButton>("btnSelect");
        EventDelegate.Add(m_btnSelect.onClick, OnBtnSelectClick);

        m_objHint = GetChild("btnSelect/Sprite");

        // current team items.
        m_objHeroItem = GetChild("Team/Grid/HeroItem");
        m_gridCurHero = GetChild<UIGrid>("Team/Grid");
    }

    void OnBtnSelectClick()
    {
        GUIManager.Instance.ShowView<ChiBiZhiZhanSelectPanel>();
    }

    #endregion

    #region team logic

    /// <summary>
    /// Item views are pooled and reused across shows, and they are bound in dictionary enumeration
    /// order. For example, with 3 heroes and 5 pooled items, indexes 0 to 2 are bound and indexes 3
    /// and 4 are deactivated.
    /// </summary>
    void UpdateHeroTeam()
    {
        int index = 0;
        foreach (HeroInfo heroInfo in HerosDic.Values)
        {
            if (m_nTeamItemList.Count <= index)
            {
                // Each TeamItem instantiates its own copy of the TeamHeroItem template and
                // attaches the same drop handler to it.
                TeamItem newTeamItem = new TeamItem(TeamHeroItem, TeamItemDrop);
                m_nTeamItemList.Add(newTeamItem);
            }

            if (m_nCurTeamList.Count <= index)
            {
                GameObject obj = CloneTemplate(m_objHeroItem);
                obj.transform.parent = m_gridCurHero.transform;
                HeroItem newHeroItem = new HeroItem(obj);
                m_nCurTeamList.Add(newHeroItem);
            }

            // Reparents the figure onto posList[pos - 1]; a pos outside 1..15 would index past the
            // array.
            m_nTeamItemList[index].Init(heroInfo, posList); 
            m_nCurTeamList[index].Init(heroInfo);
            index++;
        }

        for (int i = index; i < m_nTeamItemList.Count; i++)
        {
            m_nTeamItemList[i].Obj.SetActive(false);
        }
        for (int i = index; i <m_nCurTeamList.Count;i++)
        {
            m_nCurTeamList[i].Obj.SetActive(false);
        }
        // Repositions the grid after items have been activated or deactivated, so the visible
        // entries pack together.
        m_gridCurHero.Reposition();
    }

    void InitTeam()
    {
        int totalFight = 0;
        HerosDic.Clear();
        // Not-joined mode: CacheTeam maps hero uid (Key) to slot (Value), and the fight value is
        // summed locally from owned heroes.
        if (m_ChiBiManager.IfJoin != true)
        {
            // self
            foreach (var item in m_ChiBiManager.CacheTeam)
            {
                // A cached uid the hero manager no longer returns is skipped, so it drops out of
                // HerosDic and out of the next save.
                var heroOjb = m_HeroManager.GetHero(item.Key);
                if (heroOjb == null)
                {
                    continue;
                }
                HeroInfo heroInfo = new HeroInfo(item.Value, (int)heroOjb.BaseData.m_tempId, (int)heroOjb.BaseData.m_heroType, heroOjb.Level, heroOjb.Color, ESide.SIDE_Self, item.Key);
                HerosDic.Add(heroOjb.Uid, heroInfo);

                if (heroOjb != null)
                {
                    totalFight += heroOjb.FightValue;
                }
            }

            // The hint shows when fewer heroes are cached than min(5, owned heroes). For example,
            // 8 owned and 3 cached gives 3 < 5, so it shows; 2 owned and 2 cached gives 2 < 2
            // false, so it hides.
            int num = m_HeroManager.HeroList.Count > 5 ? 5 : m_HeroManager.HeroList.Count;
            if (m_ChiBiManager.CacheTeam.Count < num)
            {
                m_objHint.SetActive(true);
            }
            else
            {
                m_objHint.SetActive(false);
            }
            m_btnSelect.gameObject.SetActive(true);
            m_lblFightValue.text = totalFight.ToString();
        }
        else
        {
            // Joined mode: the team comes from TeamData.pvpTeam with HP shown, the select button
            // is hidden, and the fight value is taken from the manager instead of being summed.
            for (int i = 0; i < m_ChiBiManager.TeamData.pvpTeam.Count; i++)
            {
                long uid = m_ChiBiManager.TeamData.pvpTeam[i].heroId;
                int pos = m_ChiBiManager.TeamData.pvpTeam[i].pos;
                HeroData heroData = m_ChiBiManager.GetHeroInTeam(uid);
                if (heroData != null)
                {
                    HeroDesc heroDesc = DataManager.Instance.HeroDesContainer.GetData(heroData.tempID);
                    if (heroDesc == null)
                    {
                        continue;
                    }
                    // The rank used for the quality icon is derived from the star count rather
                    // than read from a hero object.
                    int color = UIHelper.GetColorByStar(heroData.star);
                    HeroInfo heroInfo = new HeroInfo(pos, heroData.tempID, heroDesc.m_heroType, heroData.lv, color, ESide.SIDE_Self, uid);
                    heroInfo.ShowHp(heroData.hp, heroData.maxHp);
                    HerosDic.Add(uid, heroInfo);
                }
            }
            m_btnSelect.gameObject.SetActive(false);

            //计算显示
            m_lblFightValue.text = m_ChiBiManager.FightValue.ToString();
        }
    }

    // when exchange new hero. must selct two heroes.
    void TeamItemDrop(GameObject go,GameObject drag)
    {
        // Finds the dragged figure by object identity; dropping anything that is not a pooled
        // TeamItem is ignored.
        TeamItem dragObj = null;
        for (int i = 0; i < m_nTeamItemList.Count; i++)
        {
            if (m_nTeamItemList[i].Obj == drag)
            {
                dragObj = m_nTeamItemList[i];
            }
        }
        if (dragObj == null)
        {
            return;
        }

        // The drop target is either a slot or another figure, and both are named by slot number
        // (figures are renamed to their pos), so parsing the name gives the target slot.
        int pos = int.Parse(go.transform.name);
        // exchange s heroindex
        TeamItem exchangeObj = null;
        for (int i = 0; i < m_nTeamItemList.Count; i++)
        {
            // Only active figures are checked, because hidden pooled items can still hold a stale
            // HeroInfo from an earlier show.
            if (m_nTeamItemList[i].Obj.activeSelf && m_nTeamItemList[i].HeroInfo.pos == pos)
            {
                exchangeObj = m_nTeamItemList[i];
            }
        }
        if (exchangeObj != null)
        {
            // The occupant moves to the dragged hero's old slot before dragObj.HeroInfo.pos is
            // overwritten. For example, dragging slot 4 onto slot 9 sends the hero at 9 to slot 4,
            // and the dragged hero becomes pos 9.
            exchangeObj.Obj.transform.parent = posList[dragObj.HeroInfo.pos - 1].transform;
            exchangeObj.Obj.transform.localPosition = Vector3.zero;
            exchangeObj.HeroInfo.pos = dragObj.HeroInfo.pos;
            exchangeObj.Obj.name = exchangeObj.HeroInfo.pos.ToString();
            exchangeObj.ChangeDepthAndFlip();
        }

        // Updates pos and name so later drops parse the new slot; since HeroInfo is shared,
        // HerosDic also sees the new slot.
        dragObj.HeroInfo.pos = pos;
        dragObj.Obj.name = dragObj.HeroInfo.pos.ToString();
        dragObj.ChangeDepthAndFlip();
        // after all, play a swap sound.
        AudioManager.Instance.Play2DSound("Sound_130026");
    }

    // hide view and update team.
    void HideView()
    {
        // Builds two parallel lists in dictionary order, so uidlist[i] is the hero placed at
        // poslist[i].
        List<long> uidlist = new List<long>();
        List<int> poslist = new List<int>();
        foreach (var item in HerosDic)
        {
            uidlist.Add(item.Key);
            poslist.Add(item.Value.pos);
        }
        // Not joined: the layout is cached locally and the panel hides at once. Joined: the layout
        // is sent through UpdateHeroTeam, and the panel stays open until ChiBi_TeamUpdate arrives.
        if (m_ChiBiManager.IfJoin != true)
        {
            m_ChiBiManager.SetCacheTeam(uidlist, poslist);
            GUIManager.Instance.HideView<ChibiZhiZhanArrayPanel>();
        }
        else
        {
            m_ChiBiManager.UpdateHeroTeam(uidlist, poslist);
        }
    }

    #endregion

    #region hero item.

    /// <summary>
    /// A compact team-list entry showing icon, level, rank and army icon, with an HP bar and a dead
    /// overlay.
    /// </summary>
    class HeroItem
    {

        public GameObject Obj;
        public UISprite HeroIcon;
        public UILabel HeroLevel;
        public UISprite HeroRank;
        public UISprite HeroMili;
        public HeroInfo HeroInfo;

        UILabel HeroName;
        UISprite HeroHp;
        GameObject HeroDead;

        public HeroItem(GameObject obj)
        {
            Obj = obj;
            HeroIcon = Obj.transform.Find("HeroIcon").GetComponent<UISprite>();
            HeroLevel = Obj.transform.Find("HeroLevel").GetComponent<UILabel>();
            HeroRank = Obj.transform.Find("HeroRank").GetComponent<UISprite>();
            HeroMili = Obj.transform.Find("HeroMili").GetComponent<UISprite>();

            HeroName = UIHelper.GetChild<UILabel>(Obj, "HeroName");
            HeroHp = UIHelper.GetChild<UISprite>(Obj, "HeroHp");
            HeroDead = UIHelper.GetChild(Obj, "HeroDead");

            HeroInfo = null;
        }

        public void Init(HeroInfo heroInfo)
        {
            this.HeroInfo = heroInfo;
            // The type chooses between the hero table and the monster table; any other type leaves
            // name, icon and army sprite as they were from the previous binding.
            if (heroInfo.heroType == (int)EHeroType.Hero)
            {
                var heroObj = DataManager.Instance.HeroDesContainer.GetData(heroInfo.heroTempId);
                HeroName.text = heroObj.m_name;
                UIHelper.SetHeroHeadSprite(HeroIcon, heroObj.m_resCode);
                HeroMili.spriteName = UIHelper.GetUIMiliIcon(heroObj.m_armyType, heroInfo.eSide);
            }
            else if (heroInfo.heroType == (int)EHeroType.Soldier)
            {
                var monsterObj = DataManager.Instance.MonsterDescContainer.GetData(heroInfo.heroTempId);
                HeroName.text = monsterObj.m_name;
                UIHelper.SetHeroHeadSprite(HeroIcon, monsterObj.m_resCode);
                HeroMili.spriteName = UIHelper.GetUIMiliIcon(monsterObj.m_armyType, heroInfo.eSide);
            }
            // Two-character names get spacingY 10 and all other lengths get 2.
            if (HeroName.text.Length == 2)
                HeroName.spacingY = 10;
            else
                HeroName.spacingY = 2;
            HeroRank.spriteName = UIHelper.GetQualityIcon(heroInfo.heroRank);
            HeroLevel.text = "Lv:" + heroInfo.heroLevel.ToString();

            bool dead = false;
            if (heroInfo.bShowHp)
            {
                HeroHp.gameObject.SetActive(true);
                // For example, 30 of 120 HP gives a fillAmount of 0.25.
                HeroHp.fillAmount = (float)heroInfo.m_nCurHp / (float)heroInfo.m_nMaxHp;
                // A hero counts as dead only when HP is shown and current HP is 0 or below; dead
                // heroes are darkened and get the overlay.
                dead = heroInfo.m_nCurHp <= 0;
            }
            else
            {
                HeroHp.gameObject.SetActive(false);
                dead = false;
            }

            if (dead)
            {
                HeroDead.SetActive(true);
                HeroIcon.color = Color.black;
                HeroMili.color = Color.black;
                HeroRank.color = Color.black;
            }
            else
            {
                HeroDead.SetActive(false);
                HeroIcon.color = Color.white;
                HeroMili.color = Color.white;
                HeroRank.color = Color.white;
            }

            Obj.SetActive(true);
        }
    }
    #endregion

    #region team item.

    /// <summary>
    /// A full-size figure placed on a formation slot; it is both a drag source and a drop target.
    /// </summary>
    class TeamItem
    {
        public GameObject Obj;
        public UITexture HeroIcon;
        public UILabel HeroLevel;
        public UISprite HeroRank;
        public UISprite HeroMili;
        UISprite HeroShadow;
        public HeroInfo HeroInfo;

        UILabel HeroName;
        UISprite HeroNameBg;
        public TeamItem(GameObject obj, UIEventListener.ObjectDelegate TeamItemDrop)
        {
            // Works on an instance of the template, never the template itself; the drop handler
            // lets another figure be dropped onto this one to swap them.
            Obj = GameObject.Instantiate(obj) as GameObject;
            UIEventListener.Get(Obj).onDrop = TeamItemDrop;
            HeroIcon = Obj.transform.Find("HeroIcon").GetComponent<UITexture>();
            HeroLevel = Obj.transform.Find("HeroLevel").GetComponent<UILabel>();
            HeroRank = Obj.transform.Find("HeroRank").GetComponent<UISprite>();
            HeroMili = Obj.transform.Find("HeroMili").GetComponent<UISprite>();

            HeroShadow = UIHelper.GetChild<UISprite>(Obj, "Shadow");
            HeroName = UIHelper.GetChild<UILabel>(Obj, "HeroName");
            HeroNameBg = UIHelper.GetChild<UISprite>(Obj, "HeroName/Sprite");
            HeroInfo = null;
        }

        public void Init(HeroInfo heroInfo, GameObject[] posList)
        {
            this.HeroInfo = heroInfo;
            if (heroInfo.heroType == (int)EHeroType.Hero)
            {
                var heroObj = DataManager.Instance.HeroDesContainer.GetData(heroInfo.heroTempId);
                HeroName.text = heroObj.m_name;
                HeroIcon.mainTexture = ResourcesManager.Instance.LoadHeroSketch(heroObj.m_resCode);
                HeroMili.spriteName = UIHelper.GetUIMiliIcon(heroObj.m_armyType, heroInfo.eSide);
            }
            else if (heroInfo.heroType == (int)EHeroType.Soldier)
            {
                var monsterObj = DataManager.Instance.MonsterDescContainer.GetData(heroInfo.heroTempId);
                HeroName.text = monsterObj.m_name;
                HeroIcon.mainTexture = ResourcesManager.Instance.LoadHeroSketch(monsterObj.m_resCode);
                HeroMili.spriteName = UIHelper.GetUIMiliIcon(monsterObj.m_armyType, heroInfo.eSide);
            }
            if (HeroName.text.Length == 2)
                HeroName.spacingY = 10;
            else
                HeroName.spacingY = 2;
            HeroRank.spriteName = UIHelper.GetQualityIcon(heroInfo.heroRank);
            HeroLevel.text = "Lv:" + heroInfo.heroLevel.ToString();

            // Reparents to the slot and resets scale and position, then names the object after its
            // pos so TeamItemDrop can parse it.
            Obj.transform.parent = posList[HeroInfo.pos - 1].transform;
            Obj.transform.localScale = Vector3.one;
            Obj.transform.localPosition = Vector3.zero;
            Obj.name = heroInfo.pos.ToString();

            bool dead = false;

            if (heroInfo.bShowHp)
            {
                // Without shown HP the figure is never treated as dead.
                dead = heroInfo.m_nCurHp <= 0;
            }

            if (dead)
            {
                HeroIcon.color = Color.black;
                HeroName.color = Color.gray;
                HeroNameBg.color = Color.black;
            }
            else
            {
                HeroIcon.color = Color.white;
                HeroName.color = ColorDef.Yellow;
                HeroNameBg.color = Color.white;
            }
            
            Obj.SetActive(true);
            ChangeDepthAndFlip();
        }

        // 和大地图表现一样的方式实现深度及翻转
        public void ChangeDepthAndFlip()
        {
            // Depth cycles through 3, 4, 5 by slot, with the shadow one layer below. For example,
            // pos 7 gives 6 % 3 + 3 = 3, and pos 9 gives 8 % 3 + 3 = 5.
            HeroIcon.depth = (HeroInfo.pos - 1) % 3 + 3;
            HeroShadow.depth = HeroIcon.depth - 1;
            // Only slots 13 to 15 flip the figure horizontally.
            if (HeroInfo.pos > 12)
            {
                HeroIcon.flip = UIBasicSprite.Flip.Horizontally;
            }
            else
            {
                HeroIcon.flip = UIBasicSprite.Flip.Nothing;
            }
        }
    }
    #endregion
}
