/*
 * Drives a hero detail screen: a five-slot card carousel over either the player's owned heroes or
 * the open hero templates not yet owned, plus a portrait, stats, three skill slots and toggled
 * sub-panels for attributes, equipment, level-up, rank-up and innate skills. The HeroInfo_Req
 * logic event or OnShow first builds the hero list. InitActivatedHeroData or
 * InitNoActivatedHeroData then lays out the cards around the selection, and
 * UpdateActivatedHeroData or UpdateNoActivatedHeroData fills the panel. Dragging fires the wrap
 * container callback, which moves an unbounded list index and wraps it by modulo. Boolean show
 * flags record which sub-panel is open, and HideAllView and ResetView keep them in step with the
 * widgets.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 英雄界面
/// </summary>
public class HeroInfo : IView
{
    #region 组件
    /// <summary>
    /// The five carousel card textures. WidgetInit binds slots 0..4 to grid children named 3, 4, 0,
    /// 1, 2, and the list callbacks average those names as integers to find the center. Slot
    /// indices are always reduced with ((x % 5) + 5) % 5 so that negative positions still land in
    /// 0..4; for example -1 becomes 4.
    /// </summary>
    private UITexture[] m_bgHeroCard = new UITexture[5];   //英雄卡背景
    /// <summary>
    /// WidgetInit sets its itemSize to one screen width in UI units. Its onInitializeItem is
    /// switched between UpdateActivatedHeroList and UpdateNoActivatedHeroList, depending on which
    /// list is shown.
    /// </summary>
    private UIWrapContentExtend2 m_WrapContent_bgHeroCard; //英雄卡背景滚动容器

    private UISprite m_sprHeroHeadPortrait;  //英雄头像
    private UISprite[] m_sprHeroStar = new UISprite[5];   //达到的星级,最多5个
    private UISprite m_sprHeroProfession;    //英雄职业
    private UISprite m_sprHeroRank;    //英雄品质背景
    private UILabel m_lblHeroName;    //英雄名字(品质高低不同字体颜色不同)
    private UILabel m_lblHeroLevel;  //英雄等级
    private GameObject m_objStarGird;    //星级容器
    private GameObject m_objHeroNoActiveMask; //未激活蒙版标志
    private GameObject m_objEffectLevelUp;

    private UIButton m_btnTalent; //天赋按钮
    private UIButton m_btnInherit;  //传承按钮
    private UIButton m_btnAwaken; //觉醒按钮
    private GameObject m_objAwakenTip; //激活觉醒可进行的箭头提示

    //分享按钮
    private UIButton m_btnHeroShare;

    //退出按钮
    private UIButton m_btnExit;

    //箭头按钮
    private UIButton m_btnNextHero;
    private UIButton m_btnPreHero;
    //面板上左右战斗力标题
    private GameObject m_objTitlePhyAttack;
    private GameObject m_objTitleMagicAttack;

    //战斗力文字框
    private UILabel m_lblHeroAttack;
    private UILabel m_lblHeroPhyDef;
    private UILabel m_lblHeroMagicDef;
    private UILabel m_lblHeroMaxHp;
    private UILabel m_lblHeroCombatNum;

    //当前英雄技能信息
    private UIButton[] m_btnHeroSkill = new UIButton[3]; //英雄技能组
    private UISprite[] m_sprHeroSkill = new UISprite[3]; //英雄技能图标
    private UISprite[] m_sprHeroSkillMask = new UISprite[3];//英雄技能蒙版代表未激活
    private UILabel[] m_lblHeroSkill = new UILabel[3]; //英雄技能名字

    //英雄，装备，菜单容器
    private GameObject m_wgtForDrag; //拖动组件
    private GameObject m_wgtHeroAttribute; //英雄属性
    private GameObject m_objHeroInfo;  //英雄信息，位置下移          
    private GameObject m_wgtNoActivatedHeroSearch;//未激活英雄搜索
    private GameObject m_wgtHeroEquipmentList; //英雄装备列表
    private GameObject[] m_wgtEquipmentAttribute = new GameObject[2];
    private GameObject m_wgtHeroInfoMenu;  //英雄菜单
    private GameObject m_objHeroBgList; //英雄卡集

    private GameObject m_wgtHeroLevelUp; //英雄升级
    private GameObject m_wgtHeroRankUp; //英雄升阶
    private GameObject m_wgtHeroInnateSkill;  //英雄战技升级
    private GameObject m_objHeroList;
    private GameObject[] m_wgtEquipWearList = new GameObject[2];//英雄身上的装备

    private UIButton m_btnShowHeroAttribute; //显示属性按钮
    private UIButton m_btnHeroLevelUp; //升级按钮
    private UISprite m_sprHeroLevelUpStar;//升级星级
    private UIButton m_btnHeroRankUp; //进阶按钮
    private UISprite m_sprHeroRankUpStar;//进阶的星级
    private UIButton m_btnHeroInnateSkill;//进战按钮
    private UISprite m_sprHeroInnateSkillStar;//进战的星级
    private UIButton m_btnResetView;

    /// <summary>
    /// The arrow buttons and OnHide use this to snap the grid onto a chosen card slot. The
    /// resulting scroll then reaches the wrap container callback, which updates the selection.
    /// </summary>
    private UICenterOnChildExtend _centerOnChild;

    #endregion

    #region 变量
    //控件
    private HeroAttributeWidget m_wgtHeroAttributeInfo;  //英雄属性情况
    private EquipAttributeWidget[] m_wgtEquipmentAttributeInfo = new EquipAttributeWidget[2];
    private NoActivatedHeroSearch m_NoactivatedHeroSearch;//未激活英雄搜索
    private HeroLevelUp m_HeroLevelUpInfo;       //英雄升级
    private HeroRankUp m_HeroRankUpInfo;//英雄升级
    private HeroInnateSkill m_HeroInnateSkill;
    private HeroEquipWgt m_HeroEquipWgt; //英雄装备栏
    private EquipWearWidget[] m_EquipWearWidget = new EquipWearWidget[2];


    /// <summary>
    /// At most one of m_SpecHero and m_SpecHeroDesc is meant to be set: InitAllActivatedHeroData
    /// clears the description and InitAllNoActivatedHeroData clears the hero. The click handlers
    /// branch on which one is non-null to tell an owned hero from a template.
    /// </summary>
    private Hero m_SpecHero;//选中英雄
    private HeroDesc m_SpecHeroDesc;//未激活英雄
    private Equip m_SpecEquip;//选中装备

    //激活英雄列表

    private List<Hero> m_ActivatedHeroList = new List<Hero>();
    //未激活英雄列表
    private List<HeroDesc> m_NoActivatedHeroList = new List<HeroDesc>();
    #endregion

    #region 变量,状态的保存
    /// <summary>
    /// Each flag mirrors whether one sub-panel is open. The toggle handlers flip them and
    /// HideAllView or ResetView clear them, so any change to a flag must go together with the
    /// matching ShowView or HideView call.
    /// </summary>
    private bool _ifHeroAttributeShow;
    /// <summary>
    /// The two equipment attribute widgets are used alternately. Starting from both flags false,
    /// OnBtnShowEquipmentClick swaps between them so that at most one of this pair is true.
    /// </summary>
    private bool _ifEquipmentAttributeShow;
    private bool _ifEquipmentAttributeShow_2;
    private bool _ifHeroLevelUpInfoShow;
    private bool _ifHeroRankUpInfoShow;
    /// <summary>
    /// Same alternating pair for the two wear widgets, driven by OnBtnShowEquipmentClick with a
    /// null equipment and by ShowEquipWearWidget.
    /// </summary>
    private bool _ifEquipWearShow_1;
    private bool _ifEquipWearShow_2;
    private bool _ifInnateSkillShow;
    /// <summary>
    /// True after InitActivatedHeroData and false after InitNoActivatedHeroData. It decides whether
    /// the equipment strip is shown again after a panel closes, and which kind of data the
    /// attribute widget is given.
    /// </summary>
    private bool _ifActive; //当前显示激活的
    /// <summary>
    /// True when HeroInfo_Req arrives with its second payload item false, which means the hero list
    /// comes inside the request. In that state the menu, the skill level-up arrows and the inherit,
    /// talent and awaken buttons are hidden, and skill clicks only show tips.
    /// </summary>
    private bool _ifRequByOtherView; //是否由其他界面请求
    #endregion

    #region 变量,状态的判断
    //移动的位置
    private float m_posx;
    //拖动后结束后最近的英雄
    private int m_curIndex = 0;
    //之前中间显示的index
    private int m_cacheIndex = 0;
    //显示个数
    private int m_showCount = 0;
    //中心的英雄卡是第几个元素
    private int m_HeroIndex = 0;

    /// <summary>
    /// Logical position in m_ActivatedHeroList of the centered card, and it is not kept in range.
    /// Dragging adds the change of m_curIndex to it, and every read wraps it; for example -1 with 7
    /// heroes gives ((-1 % 7) + 7) % 7 = 6.
    /// </summary>
    private int m_ActiveListIndex = 0;

    /// <summary>
    /// The same unbounded position for m_NoActivatedHeroList. InitNoActivatedHeroData sets it from
    /// m_HeroIndex, and UpdateNoActivatedHeroList moves it.
    /// </summary>
    private int m_NoActiveListIndex = 0;

    #endregion

    #region 变量，战力变化

    /// <summary>
    /// CacheOriginFightValue sets this and ShowValueChange consumes it once on a later OnShow.
    /// HeroInfo_Req clears it, so a fresh open never replays an old change.
    /// </summary>
    private bool m_bNeedShowValueChange = false;

    /// <summary>
    /// These hold the fight values before and after a change. They are written either by
    /// CacheOriginFightValue and ShowValueChange or from the Hero_Attr_Change payload, and both
    /// paths hand them to ShowValueChangeView.
    /// </summary>
    private float m_CurFightValue;

    private float m_OriginFightValue;

    #endregion

    private static Dictionary<string, int> zx;

    /// <summary>
    /// Static, so every HeroInfo instance shares it. When it is true, OnShow rebuilds the current
    /// selection instead of reading the manager's saved list type and index. OnDestroy resets it to
    /// false.
    /// </summary>
    public static bool m_bInit = false;

    /// <summary>
    /// Runs once per view instance. NeedUpdate makes the base view call Update every frame.
    /// HeroInfo_Req is subscribed here, not in OnShow, because its handler is what activates the
    /// view's game object, so it has to be heard while the view is hidden.
    /// </summary>
    protected override void Init()
    {
        NeedUpdate = true;
        m_IsStack = true;
        m_objHeroInfo = GetChild("Pnl_SpecHeroInfo");

        // WidgetInit looks everything up under m_objHeroInfo, so the panel lookup just above has
        // to come first.
        WidgetInit();

        AddLogicEventListener(LogicEventType.HeroInfo_Req);
    }

    /// <summary>
    /// Dispatches on the event type. Many branches call UpdateActivatedHeroData(m_SpecHero), which
    /// reads the hero directly, so those events assume an owned hero is selected. HeroInfo_Req and
    /// Game_ReLogin are the branches that set up or restore the selection itself.
    /// </summary>
    public override void OnReceiveLogicEvent(EventPackage package)
    {
        if (package.EventType == LogicEventType.EquipList_Update)
        {
            // An event without a payload is ignored. Otherwise payload item 0 is the list of
            // changed equipment.
            if (package.EventObject.Length <= 0)
            {
                return;
            }

            // Only the selected hero's Uid is passed, so the equipment strip refreshes for that
            // hero alone.
            List<long> m_UidList = new List<long>();
            if (m_SpecHero != null)
            {
                m_UidList.Add(m_SpecHero.Uid);
            }
            if (m_HeroEquipWgt != null && m_SpecHero != null)
            {
                m_HeroEquipWgt.UpdateEquipList(m_UidList);
            }

            if (m_EquipWearWidget != null)
            {
                // The payload is read with as, so a first item of any other type gives null to the
                // wear widgets.
                List<Equip> changeEquipList = package.EventObject[0] as List<Equip>;

                if (m_EquipWearWidget[0] != null && m_EquipWearWidget[0]._isShow == true)
                {
                    m_EquipWearWidget[0].UpdateChangeData(changeEquipList);
                }
                if (m_EquipWearWidget[1] != null && m_EquipWearWidget[1]._isShow == true)
                {
                    m_EquipWearWidget[1].UpdateChangeData(changeEquipList);
                }
            }


            if (m_wgtEquipmentAttributeInfo != null)
            {
                if (m_wgtEquipmentAttributeInfo[0] != null && m_wgtEquipmentAttributeInfo[0]._isShow == true)
                {
                    m_wgtEquipmentAttributeInfo[0].EquipUpdate();
                }
                if (m_wgtEquipmentAttributeInfo[1] != null && m_wgtEquipmentAttributeInfo[1]._isShow == true)
                {
                    m_wgtEquipmentAttributeInfo[1].EquipUpdate();
                }
            }

            // The hero's stat labels are recomputed last, after the equipment widgets have taken
            // the new data.
            if (m_SpecHero != null)
            {
                UpdateHeroAttribute(m_SpecHero);
            }
        }
        else if (package.EventType == LogicEventType.HeroEquip_Update)
        {
            if (package.EventObject.Length <= 0)
            {
                return;
            }

            // Payload item 0 holds the ids passed to UpdateEquipList, and the optional item 1
            // holds the ids passed to ShowEquipWearEffect. UpdateHeroAttribute reads m_SpecHero
            // without a check, so this event needs an owned hero to be shown.
            AudioManager.Instance.Play2DSound("Sound_130012");

            UpdateHeroAttribute(m_SpecHero);
            if (m_HeroEquipWgt != null)
            {
                m_HeroEquipWgt.UpdateEquipList(package.EventObject[0] as List<long>);
                if (package.EventObject.Length > 1)
                {
                    m_HeroEquipWgt.ShowEquipWearEffect(package.EventObject[1] as List<long>);
                }
            }
            if (m_SpecHero != null)
            {
                //升阶按钮星级提示
                m_sprHeroRankUpStar.gameObject.SetActive(GamePlayer.Instance.GetHeroManager().CheckEnableRankUp(m_SpecHero));
            }

            if (m_wgtEquipmentAttributeInfo[0] != null && m_wgtEquipmentAttributeInfo[0]._isShow == true)
            {
                m_wgtEquipmentAttributeInfo[0].HideView();
            }
            if (m_wgtEquipmentAttributeInfo[1] != null && m_wgtEquipmentAttributeInfo[1]._isShow == true)
            {
                m_wgtEquipmentAttributeInfo[1].HideView();
            }
        }
        else if (package.EventType == LogicEventType.Hero_LevelUp)
        {
            // The hero data is rebuilt before the effect plays because UpdateActivatedHeroData
            // switches the level-up effect object off. Running ShowLevelUpEffect first would have
            // it hidden again at once.
            UpdateActivatedHeroData(m_SpecHero);
            //播放效果
            ShowLevelUpEffect();

            if (m_HeroLevelUpInfo != null && m_HeroLevelUpInfo._isShow == true)
            {
                m_HeroLevelUpInfo.UpdateHeroData(m_SpecHero);
            }
        }
        else if (package.EventType == LogicEventType.Hero_ExpUpdate)
        {
            // An experience change only refreshes the potion list of an open level-up widget and
            // the level-up red dot. The rest of the panel stays as it is.
            if (m_HeroLevelUpInfo != null && m_HeroLevelUpInfo._isShow == true)
            {
                m_HeroLevelUpInfo.ShowExpPotion(true);
            }

            ////经验上涨到一定数目也要显示红点
            m_sprHeroLevelUpStar.gameObject.SetActive(GamePlayer.Instance.GetHeroManager().CheckEnableLevelUp(m_SpecHero, false));
        }
        else if (package.EventType == LogicEventType.Hero_Innate_Update)
        {
            UpdateActivatedHeroData(m_SpecHero);

            if (m_HeroInnateSkill != null && m_HeroInnateSkill._isShow == true)
            {
                m_HeroInnateSkill.UpdateInnateSkill(package);
            }
        }
        else if (package.EventType == LogicEventType.Hero_Skill_Activate)
        {
            UpdateActivatedHeroData(m_SpecHero);
        }
        else if (package.EventType == LogicEventType.Hero_Skill_Update)
        {
            UpdateActivatedHeroData(m_SpecHero);
        }
        else if (package.EventType == LogicEventType.Hero_StarUp)
        {
            // After a star-up the attribute widget is refreshed with whichever data type is
            // current, an open rank-up widget gets the hero again, and RichPopManager shows the
            // rank change.
            UpdateActivatedHeroData(m_SpecHero);
            if (m_wgtHeroAttributeInfo != null)
            {
                if (_ifActive)
                {
                    m_wgtHeroAttributeInfo.UpdateActivatedHeroData(m_SpecHero);
                }
                else
                {
                    m_wgtHeroAttributeInfo.UpdateNoActivatedHeroData(m_SpecHeroDesc);
                }
            }
            if (m_HeroRankUpInfo != null && m_HeroRankUpInfo._isShow == true)
            {
                m_HeroRankUpInfo.UpdateHeroData(m_SpecHero);
            }

            RichPopManager.Instance.PopHeroRankUp(m_SpecHero);
        }
        else if (package.EventType == LogicEventType.ItemList_Update)
        {
            // Item counts feed both the search widget for the shown template and an open rank-up
            // widget.
            if (m_NoactivatedHeroSearch != null && m_SpecHeroDesc != null)
            {
                m_NoactivatedHeroSearch.DataUpdate(m_SpecHeroDesc);
            }

            if (m_HeroRankUpInfo != null && m_HeroRankUpInfo._isShow == true)
            {
                m_HeroRankUpInfo.OnReceiveItemListUpdate();
            }
        }
        else if (package.EventType == LogicEventType.HeroInfo_Req)
        {
            // Payload item 0 is true to show owned heroes. Item 1 is true when the heroes come
            // from this player's own data. Item 2 is a list whose first element is the hero to
            // show, or in the other case the full hero list. Item 3 is read only for another
            // view's owned heroes and is the Uid to center on.
            m_UIGameObj.SetActive(true);

            m_bNeedShowValueChange = false;

            bool bShowActive = (bool)package.EventObject[0];
            // The list type is stored on the manager so that a later OnShow without this event
            // knows which list to rebuild.
            GamePlayer.Instance.GetHeroManager().m_bCurShowActive = bShowActive;

            //请求界面是否由其他界面发起
            bool bRequByChessMap = (bool)package.EventObject[1];

            // The whole list is built before the Init...HeroData call because those methods look
            // up the selected hero's index in it.
            if (bRequByChessMap)
            {
                _ifRequByOtherView = false;
                m_wgtHeroInfoMenu.SetActive(true);
                if (bShowActive)
                {
                    InitAllActivatedHeroData();
                    List<Hero> specHeroList = package.EventObject[2] as List<Hero>;
                    InitActivatedHeroData(specHeroList[0]);
                }
                else
                {
                    InitAllNoActivatedHeroData();
                    List<HeroDesc> specHeroList = package.EventObject[2] as List<HeroDesc>;
                    InitNoActivatedHeroData(specHeroList[0]);
                }
            }
            else
            {
                _ifRequByOtherView = true;
                // In this branch the carousel shows the heroes from the payload instead of the
                // manager's. Item 3 must be a boxed long, and Find returns null when no hero has
                // that Uid.
                InitOtherHeroData(package.EventObject[2] as List<Hero>);

                if (bShowActive)
                {
                    List<Hero> specHeroList = package.EventObject[2] as List<Hero>;
                    long lShowUid = (long)package.EventObject[3];
                    Hero hero = specHeroList.Find(hero1 => hero1.Uid == lShowUid);
                    InitActivatedHeroData(hero);
                }
                else
                {
                    List<HeroDesc> specHeroList = package.EventObject[2] as List<HeroDesc>;
                    InitNoActivatedHeroData(specHeroList[0]);
                }
            }

            // The drag callback is bound after the cards are filled. It has to match the list
            // type, because each callback indexes only its own list.
            if (bShowActive)
            {
                m_WrapContent_bgHeroCard.onInitializeItem = UpdateActivatedHeroList;
            }
            else
            {
                m_WrapContent_bgHeroCard.onInitializeItem = UpdateNoActivatedHeroList;
            }
        }
        else if (package.EventType == LogicEventType.Hero_Attr_Change)
        {
            // Items 0 and 1 are float arrays of attribute values. Items 2 and 3 are the old and
            // new fight values, unboxed as int, so a boxed value of any other type throws. Item 4
            // is the hero, and items 5 and 6 are bools for the attribute text and the top popup.
            float[] iValue = package.EventObject[0] as float[];
            float[] iExValue = package.EventObject[1] as float[];

            m_OriginFightValue = (int)package.EventObject[2];
            m_CurFightValue = (int)package.EventObject[3];

            Hero hero = (Hero)package.EventObject[4];
            bool bNeedShowChangeVal = (bool)package.EventObject[5];  //是否需要显示战力变化文本
            bool bNeedTopPop = (bool)package.EventObject[6];  //是否需要显示顶部弹窗
            // This is a reference comparison, so changes to any hero other than the selected one
            // are ignored.
            if (hero == m_SpecHero)
            {
                //显示英雄属性跳动
                if (bNeedShowChangeVal)
                {
                    UIHelper.ShowHeroAttrChange(iValue, iExValue);
                }

                // 调整优先级，先显示战力变化界面
                GUIManager.Instance.HideView<ValueChangeView>();
                // The previous change view is closed first, and a new one opens only when the
                // fight value really moved. For example 1200 to 1250 opens it, while 1200 to 1200
                // does not.
                if ((m_CurFightValue - m_OriginFightValue) != 0)
                {
                    GUIManager.Instance.ShowValueChangeView(m_lblHeroCombatNum, m_OriginFightValue, m_CurFightValue, false);
                }

                //顶部弹窗提示(升阶的时候不显示，因为经常升级，不会随时提示）
                if (bNeedTopPop && (hero.Rank % 3) != 0)
                {
                    RichPopManager.Instance.PopHeroAttrChange(hero, iValue, iExValue);
                }
            }
        }
        else if (package.EventType == LogicEventType.Game_ReLogin)
        {
            // After a relogin the hero list is rebuilt and the selected hero is fetched again from
            // the manager by Uid, so the panel reads the manager's current object. RefreshView
            // then closes the open sub-panels.
            if (m_SpecHero != null)
            {
                InitAllActivatedHeroData();
                m_SpecHero = GamePlayer.Instance.GetHeroManager().GetHero(m_SpecHero.Uid);
                UpdateActivatedHeroData(m_SpecHero);
            }
            else if (m_SpecHeroDesc != null)
            {
                UpdateNoActivatedHeroData(m_SpecHeroDesc);
            }

            RefreshView();
        }
        else if (package.EventType == LogicEventType.Awaken_Update)
        {
            if (m_SpecHero != null)
            {
                UpdateActivatedHeroData(m_SpecHero);
            }
        }
    }

    /// <summary>
    /// Per-frame hook, active because NeedUpdate is set in Init. Only the level-up widget needs
    /// ticking, and only after its button has created it.
    /// </summary>
    public override void Update()
    {
        if (null != m_HeroLevelUpInfo)
        {
            m_HeroLevelUpInfo.UpdateWgt();
        }
    }

    /// <summary>
    /// Escape behaves like the exit button and tells the caller to hide this view.
    /// </summary>
    public override EscapeState OnEscape()
    {
        OnBtnExitClick();
        return EscapeState.Hide;
    }

    /// <summary>
    /// Runs each time the view opens. It applies the feature unlocks to the menu buttons and
    /// subscribes the data events that OnHide removes again. It then rebuilds the carousel either
    /// from the kept selection, when m_bInit is true, or from the manager's saved list type and
    /// index.
    /// </summary>
    protected override void OnShow()
    {
        //检测功能开服是否开启
        m_btnHeroLevelUp.gameObject.SetActive(GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.HeroLevelUp));
        m_btnHeroRankUp.gameObject.SetActive(GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.HeroStarUp));
        m_btnHeroInnateSkill.gameObject.SetActive(GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.InnateSkill));
        // Reposition lets the UIGrid close the gaps left by the buttons deactivated just above.
        m_btnHeroInnateSkill.gameObject.transform.parent.GetComponent<UIGrid>().Reposition();
        // The red-dot arrows start hidden. UpdateActivatedHeroData later sets them from the hero
        // manager checks, while the template path keeps the level-up and rank-up dots off.
        m_sprHeroLevelUpStar.gameObject.SetActive(false);
        m_sprHeroRankUpStar.gameObject.SetActive(false);
        m_sprHeroInnateSkillStar.gameObject.SetActive(false);
        m_objHeroInfo.SetActive(true);
        // This list must match the RemoveLogicEventListener calls in OnHide. An event added only
        // here would stay subscribed after the view hides.
        AddLogicEventListener(LogicEventType.HeroEquip_Update);
        AddLogicEventListener(LogicEventType.Hero_LevelUp);
        AddLogicEventListener(LogicEventType.Hero_ExpUpdate);
        AddLogicEventListener(LogicEventType.Hero_StarUp);
        AddLogicEventListener(LogicEventType.ItemList_Update);
        AddLogicEventListener(LogicEventType.EquipList_Update);
        AddLogicEventListener(LogicEventType.Hero_Attr_Change);
        AddLogicEventListener(LogicEventType.Hero_Skill_Activate);
        AddLogicEventListener(LogicEventType.Hero_Skill_Update);
        AddLogicEventListener(LogicEventType.Hero_Innate_Update);
        AddLogicEventListener(LogicEventType.Game_ReLogin);
        AddLogicEventListener(LogicEventType.Awaken_Update);

        // With m_bInit true, the previously selected hero or template is laid out again from
        // freshly built lists. For an owned hero, any fight value change cached by
        // CacheOriginFightValue is shown now.
        if (m_bInit)
        {
            if (m_SpecHero != null)
            {
                InitAllActivatedHeroData();
                InitActivatedHeroData(m_SpecHero);
                //显示战力变化，在这里显示战力变化最朴实可行，只需要栈顶界面执行这句，不用专门整一个发送逻辑事件的地方
                ShowValueChange();
            }
            else if (m_SpecHeroDesc != null)
            {
                InitAllNoActivatedHeroData();
                InitNoActivatedHeroData(m_SpecHeroDesc);
            }
        }
        else
        {
            if (GamePlayer.Instance.GetHeroManager().m_bCurShowActive)
            {
                InitAllActivatedHeroData();
                int iIndex = 0;
                // The saved index is used only if it is still inside the list. For example, a
                // saved 5 with 3 heroes falls back to 0.
                if (GamePlayer.Instance.GetHeroManager().SortHeroDic.Count > GamePlayer.Instance.GetHeroManager().m_nCurShowIndex)
                {
                    iIndex = GamePlayer.Instance.GetHeroManager().m_nCurShowIndex;
                }

                Hero hero = GamePlayer.Instance.GetHeroManager().GetHero(GamePlayer.Instance.GetHeroManager().SortHeroDic[iIndex]);
                InitActivatedHeroData(hero);
                m_WrapContent_bgHeroCard.onInitializeItem = UpdateActivatedHeroList;
            }
            else
            {
                InitAllNoActivatedHeroData();
                int iIndex = 0;
                // Same range check, but against the freshly built template list, which is read at
                // the chosen index without further checks.
                if (m_NoActivatedHeroList.Count > GamePlayer.Instance.GetHeroManager().m_nCurShowIndex)
                {
                    iIndex = GamePlayer.Instance.GetHeroManager().m_nCurShowIndex;
                }
                HeroDesc hero = m_NoActivatedHeroList[iIndex];
                InitNoActivatedHeroData(hero);
                m_WrapContent_bgHeroCard.onInitializeItem = UpdateNoActivatedHeroList;
            }
        }
    }

    /// <summary>
    /// Before teardown the grid is centered on slot ((m_curIndex - 2) mod 5), which is slot 3 when
    /// m_curIndex is 0. Then both lists are cleared, every sub-panel is reset, the arrows are
    /// restored and the data events are unsubscribed.
    /// </summary>
    protected override void OnHide()
    {
        _centerOnChild.CenterOn(m_bgHeroCard[((m_curIndex - 2) % 5 + 5) % 5].gameObject.transform);
        m_ActivatedHeroList.Clear();
        m_NoActivatedHeroList.Clear();
        ResetView();
        m_wgtNoActivatedHeroSearch.SetActive(false);
        m_btnNextHero.gameObject.SetActive(true);
        m_btnPreHero.gameObject.SetActive(true);

        RemoveLogicEventListener(LogicEventType.HeroEquip_Update);
        RemoveLogicEventListener(LogicEventType.Hero_LevelUp);
        RemoveLogicEventListener(LogicEventType.Hero_ExpUpdate);
        RemoveLogicEventListener(LogicEventType.Hero_StarUp);
        RemoveLogicEventListener(LogicEventType.ItemList_Update);
        RemoveLogicEventListener(LogicEventType.EquipList_Update);
        RemoveLogicEventListener(LogicEventType.Hero_Attr_Change);
        RemoveLogicEventListener(LogicEventType.Hero_Skill_Activate);
        RemoveLogicEventListener(LogicEventType.Hero_Skill_Update);
        RemoveLogicEventListener(LogicEventType.Hero_Innate_Update);
        RemoveLogicEventListener(LogicEventType.Game_ReLogin);
        RemoveLogicEventListener(LogicEventType.Awaken_Update);

        // Stops the fight value timer, the skill and value change views and any 2D sound, so
        // nothing started by this screen runs on after it hides.
        TimerManager.Instance.Destroy("FightValueChangeDisplay");
        GUIManager.Instance.HideView<SkillOperateView>();
        GUIManager.Instance.HideView<ValueChangeView>();
        AudioManager.Instance.Stop2DSound();

        // These widgets exist only after their button was first used, so each one's own hide hook
        // is called only when it has been created.
        if (m_HeroRankUpInfo != null)
            m_HeroRankUpInfo.OnHideOp();

        if (m_HeroInnateSkill != null)
            m_HeroInnateSkill.OnHideOp();

        if (m_HeroLevelUpInfo != null)
            m_HeroLevelUpInfo.OnHideOp();
    }

    /// <summary>
    /// Resetting the static m_bInit lets the next instance start from the manager's saved list type
    /// and index.
    /// </summary>
    protected override void OnDestroy()
    {
        TimerManager.Instance.Destroy("FightValueChangeDisplay");
        if (m_HeroLevelUpInfo != null)
        {
            m_HeroLevelUpInfo.OnDestroyed();
        }

        m_bInit = false;
    }

    #region 界面的显示
    // 控件绑定初始化
    public void WidgetInit()
    {
        // The array order does not follow the child names: slot 0 is child 3, slot 1 is child 4,
        // then come 0, 1 and 2. The drag callbacks sum the children's names, so renaming these
        // objects changes the computed center.
        m_bgHeroCard[0] = UIHelper.GetChild<UITexture>(m_objHeroInfo, "Wgt_SpecHeroInfo/Scroll View/Grid/3");
        m_bgHeroCard[1] = UIHelper.GetChild<UITexture>(m_objHeroInfo, "Wgt_SpecHeroInfo/Scroll View/Grid/4");
        m_bgHeroCard[2] = UIHelper.GetChild<UITexture>(m_objHeroInfo, "Wgt_SpecHeroInfo/Scroll View/Grid/0");
        m_bgHeroCard[3] = UIHelper.GetChild<UITexture>(m_objHeroInfo, "Wgt_SpecHeroInfo/Scroll View/Grid/1");
        m_bgHeroCard[4] = UIHelper.GetChild<UITexture>(m_objHeroInfo, "Wgt_SpecHeroInfo/Scroll View/Grid/2");

        m_WrapContent_bgHeroCard = UIHelper.GetChild<UIWrapContentExtend2>(m_objHeroInfo, "Wgt_SpecHeroInfo/Scroll View/Grid");

        // itemSize becomes the screen width in UIRoot units, scaled by activeHeight /
        // Screen.height. For example, 640 / 1080 on a 1920-wide screen gives ceil(1920 * 0.5926) =
        // 1138, so each card is one screen wide. Without a UIRoot the size from the prefab is
        // kept.
        UIRoot uiRoot = UnityEngine.Object.FindObjectOfType<UIRoot>();

        if (uiRoot != null)
        {
            float itemShowScale = (float)uiRoot.activeHeight / (float)Screen.height;

            int itemShowSize = Mathf.CeilToInt(Screen.width * itemShowScale);

            m_WrapContent_bgHeroCard.itemSize = itemShowSize;
        }

        m_sprHeroHeadPortrait = UIHelper.GetChild<UISprite>(m_objHeroInfo, "Wgt_SpecHeroInfo/Wgt_HeroPortrait/Bg_HeroImage");
        m_sprHeroProfession = UIHelper.GetChild<UISprite>(m_objHeroInfo, "Wgt_SpecHeroInfo/Wgt_HeroPortrait/Bg_HeroImage/Bg_HeroProfession");
        m_lblHeroName = UIHelper.GetChild<UILabel>(m_objHeroInfo, "Wgt_SpecHeroInfo/Wgt_HeroPortrait/Bg_HeroImage/Lbl_HeroName");
        m_lblHeroLevel = UIHelper.GetChild<UILabel>(m_objHeroInfo, "Wgt_SpecHeroInfo/Wgt_HeroPortrait/Bg_HeroImage/Lbl_HeroLevel");
        m_sprHeroRank = UIHelper.GetChild<UISprite>(m_objHeroInfo, "Wgt_SpecHeroInfo/Wgt_HeroPortrait/Bg_HeroImage/Bg_HeroRank");

        m_btnHeroShare = UIHelper.GetChild<UIButton>(m_objHeroInfo, "Wgt_SpecHeroInfo/Wgt_HeroPortrait/Btn_Share");
        EventDelegate.Add(m_btnHeroShare.onClick, OnShowShare);

        m_sprHeroStar[0] = UIHelper.GetChild<UISprite>(m_objHeroInfo, "Wgt_SpecHeroInfo/Wgt_HeroPortrait/Bg_HeroImage/Grid/Star_1");
        m_sprHeroStar[1] = UIHelper.GetChild<UISprite>(m_objHeroInfo, "Wgt_SpecHeroInfo/Wgt_HeroPortrait/Bg_HeroImage/Grid/Star_2");
        m_sprHeroStar[2] = UIHelper.GetChild<UISprite>(m_objHeroInfo, "Wgt_SpecHeroInfo/Wgt_HeroPortrait/Bg_HeroImage/Grid/Star_3");
        m_sprHeroStar[3] = UIHelper.GetChild<UISprite>(m_objHeroInfo, "Wgt_SpecHeroInfo/Wgt_HeroPortrait/Bg_HeroImage/Grid/Star_4");
        m_sprHeroStar[4] = UIHelper.GetChild<UISprite>(m_objHeroInfo, "Wgt_SpecHeroInfo/Wgt_HeroPortrait/Bg_HeroImage/Grid/Star_5");

        m_objStarGird = UIHelper.GetChild(m_objHeroInfo, "Wgt_SpecHeroInfo/Wgt_HeroPortrait/Bg_HeroImage/Grid");
        m_objHeroNoActiveMask = UIHelper.GetChild(m_objHeroInfo, "Wgt_SpecHeroInfo/Wgt_HeroPortrait/Bg_HeroImage/Lbl_NoActiveMask");
        m_objEffectLevelUp = UIHelper.GetChild(m_objHeroInfo, "Wgt_SpecHeroInfo/Wgt_HeroPortrait/Bg_HeroImage/effect_wujiangshengji");
        // Registers the level-up effect for replay, so ShowLevelUpEffect can restart it on every
        // level gain.
        NsEffectManager.SetReplayEffect(m_objEffectLevelUp);

        m_btnExit = UIHelper.GetChild<UIButton>(m_objHeroInfo, "Wgt_SpecHeroInfo/Btn_Exit");
        EventDelegate.Add(m_btnExit.onClick, OnBtnExitClick);

        m_btnNextHero = UIHelper.GetChild<UIButton>(m_objHeroInfo, "Wgt_SpecHeroInfo/Btn_NextHero");
        EventDelegate.Add(m_btnNextHero.onClick, ShowNextHero);
        m_btnPreHero = UIHelper.GetChild<UIButton>(m_objHeroInfo, "Wgt_SpecHeroInfo/Btn_PreHero");
        EventDelegate.Add(m_btnPreHero.onClick, ShowPreHero);
        //传承按钮
        m_btnInherit = UIHelper.GetChild<UIButton>(m_objHeroInfo, "Wgt_SpecHeroInfo/Wgt_HeroPortrait/Btn_Inherit");
        EventDelegate.Add(m_btnInherit.onClick, OnBtnInheritClick);
        //天赋按钮
        m_btnTalent = UIHelper.GetChild<UIButton>(m_objHeroInfo, "Wgt_SpecHeroInfo/Wgt_HeroPortrait/Btn_Talent");
        EventDelegate.Add(m_btnTalent.onClick, OnBtnTalentClick);
        //觉醒按钮
        m_btnAwaken = UIHelper.GetChild<UIButton>(m_objHeroInfo, "Wgt_SpecHeroInfo/Wgt_HeroPortrait/Btn_Awaken");
        EventDelegate.Add(m_btnAwaken.onClick, OnBtnAwakenClick);
        // Arrow child of the awaken button. UpdateActivatedHeroData shows it when the hero manager
        // reports that the hero can awaken.
        m_objAwakenTip = UIHelper.GetChild(m_btnAwaken.gameObject, "Arrow");

        m_objTitlePhyAttack = GetChild("Pnl_SpecHeroInfo/Wgt_SpecHeroInfo/Wgt_HeroInfo/Wgt_HeroInfoAttribute/Lbl_TitlePhyAttack");
        m_objTitleMagicAttack = GetChild("Pnl_SpecHeroInfo/Wgt_SpecHeroInfo/Wgt_HeroInfo/Wgt_HeroInfoAttribute/Lbl_TitleMagicAttack");
        //武将信息
        m_lblHeroAttack = UIHelper.GetChild<UILabel>(m_objHeroInfo, "Wgt_SpecHeroInfo/Wgt_HeroInfo/Wgt_HeroInfoAttribute/Lbl_HeroAttack");
        m_lblHeroPhyDef = UIHelper.GetChild<UILabel>(m_objHeroInfo, "Wgt_SpecHeroInfo/Wgt_HeroInfo/Wgt_HeroInfoAttribute/Lbl_HeroPhyDef");
        m_lblHeroMagicDef = UIHelper.GetChild<UILabel>(m_objHeroInfo, "Wgt_SpecHeroInfo/Wgt_HeroInfo/Wgt_HeroInfoAttribute/Lbl_HeroMagicDef");
        m_lblHeroMaxHp = UIHelper.GetChild<UILabel>(m_objHeroInfo, "Wgt_SpecHeroInfo/Wgt_HeroInfo/Wgt_HeroInfoAttribute/Lbl_HeroMaxHp");
        m_lblHeroCombatNum = UIHelper.GetChild<UILabel>(m_objHeroInfo, "Wgt_SpecHeroInfo/Wgt_HeroInfo/Wgt_HeroInfoAttribute/Lbl_HeroCombatNum");
        //武将技能按钮
        m_btnHeroSkill[0] = UIHelper.GetChild<UIButton>(m_objHeroInfo, "Wgt_SpecHeroInfo/Wgt_HeroInfo/Wgt_HeroInfoSkill/Grid/Btn_HeroSkillGroove_1");
        m_btnHeroSkill[1] = UIHelper.GetChild<UIButton>(m_objHeroInfo, "Wgt_SpecHeroInfo/Wgt_HeroInfo/Wgt_HeroInfoSkill/Grid/Btn_HeroSkillGroove_2");
        m_btnHeroSkill[2] = UIHelper.GetChild<UIButton>(m_objHeroInfo, "Wgt_SpecHeroInfo/Wgt_HeroInfo/Wgt_HeroInfoSkill/Grid/Btn_HeroSkillGroove_3");
        // All three skill buttons share one handler, which tells them apart by
        // UIButton.current.name. The child names Btn_HeroSkillGroove_1 to _3 must therefore stay
        // as they are.
        for (int i = 0; i < 3; i++)
        {
            EventDelegate.Add(m_btnHeroSkill[i].onClick, OnBtnHeroSkillClick);
        }
        // The icon sprites are looked up on the same objects as the buttons. After an icon is set,
        // their isValid decides whether the button keeps that sprite.
        m_sprHeroSkill[0] = UIHelper.GetChild<UISprite>(m_objHeroInfo, "Wgt_SpecHeroInfo/Wgt_HeroInfo/Wgt_HeroInfoSkill/Grid/Btn_HeroSkillGroove_1");
        m_sprHeroSkill[1] = UIHelper.GetChild<UISprite>(m_objHeroInfo, "Wgt_SpecHeroInfo/Wgt_HeroInfo/Wgt_HeroInfoSkill/Grid/Btn_HeroSkillGroove_2");
        m_sprHeroSkill[2] = UIHelper.GetChild<UISprite>(m_objHeroInfo, "Wgt_SpecHeroInfo/Wgt_HeroInfo/Wgt_HeroInfoSkill/Grid/Btn_HeroSkillGroove_3");
        m_sprHeroSkillMask[0] = UIHelper.GetChild<UISprite>(m_objHeroInfo, "Wgt_SpecHeroInfo/Wgt_HeroInfo/Wgt_HeroInfoSkill/Grid/Btn_HeroSkillGroove_1/Mask");
        m_sprHeroSkillMask[1] = UIHelper.GetChild<UISprite>(m_objHeroInfo, "Wgt_SpecHeroInfo/Wgt_HeroInfo/Wgt_HeroInfoSkill/Grid/Btn_HeroSkillGroove_2/Mask");
        m_sprHeroSkillMask[2] = UIHelper.GetChild<UISprite>(m_objHeroInfo, "Wgt_SpecHeroInfo/Wgt_HeroInfo/Wgt_HeroInfoSkill/Grid/Btn_HeroSkillGroove_3/Mask");
        m_lblHeroSkill[0] = UIHelper.GetChild<UILabel>(m_objHeroInfo, "Wgt_SpecHeroInfo/Wgt_HeroInfo/Wgt_HeroInfoSkill/Grid/Btn_HeroSkillGroove_1/Lbl_SkillName_1");
        m_lblHeroSkill[1] = UIHelper.GetChild<UILabel>(m_objHeroInfo, "Wgt_SpecHeroInfo/Wgt_HeroInfo/Wgt_HeroInfoSkill/Grid/Btn_HeroSkillGroove_2/Lbl_SkillName_2");
        m_lblHeroSkill[2] = UIHelper.GetChild<UILabel>(m_objHeroInfo, "Wgt_SpecHeroInfo/Wgt_HeroInfo/Wgt_HeroInfoSkill/Grid/Btn_HeroSkillGroove_3/Lbl_SkillName_3");

        m_wgtHeroInfoMenu = UIHelper.GetChild(m_objHeroInfo, "Wgt_SpecHeroInfo/Wgt_HeroInfo/Wgt_HeroInfoMenu");
        m_btnShowHeroAttribute = UIHelper.GetChild<UIButton>(m_objHeroInfo, "Wgt_SpecHeroInfo/Wgt_HeroInfo/Btn_ShowHeroAttribute");
        EventDelegate.Add(m_btnShowHeroAttribute.onClick, OnBtnShowAttributeClick);
        m_btnHeroLevelUp = UIHelper.GetChild<UIButton>(m_objHeroInfo, "Wgt_SpecHeroInfo/Wgt_HeroInfo/Wgt_HeroInfoMenu/Grid/Btn_HeroLevelUp");
        EventDelegate.Add(m_btnHeroLevelUp.onClick, OnBtnLevelUpClick);
        m_sprHeroLevelUpStar = UIHelper.GetChild<UISprite>(m_objHeroInfo, "Wgt_SpecHeroInfo/Wgt_HeroInfo/Wgt_HeroInfoMenu/Grid/Btn_HeroLevelUp/Arrow");
        m_btnHeroRankUp = UIHelper.GetChild<UIButton>(m_objHeroInfo, "Wgt_SpecHeroInfo/Wgt_HeroInfo/Wgt_HeroInfoMenu/Grid/Btn_HeroRankUp");
        EventDelegate.Add(m_btnHeroRankUp.onClick, OnBtnRankUpClick);
        m_btnHeroInnateSkill = UIHelper.GetChild<UIButton>(m_objHeroInfo, "Wgt_SpecHeroInfo/Wgt_HeroInfo/Wgt_HeroInfoMenu/Grid/Btn_InnateSkill");
        EventDelegate.Add(m_btnHeroInnateSkill.onClick, OnBtnInnateSkillClick);
        m_sprHeroInnateSkillStar = UIHelper.GetChild<UISprite>(m_objHeroInfo, "Wgt_SpecHeroInfo/Wgt_HeroInfo/Wgt_HeroInfoMenu/Grid/Btn_InnateSkill/Arrow");
        m_sprHeroRankUpStar = UIHelper.GetChild<UISprite>(m_objHeroInfo, "Wgt_SpecHeroInfo/Wgt_HeroInfo/Wgt_HeroInfoMenu/Grid/Btn_HeroRankUp/Arrow");

        m_wgtHeroAttribute = UIHelper.GetChild(m_objHeroInfo, "Wgt_SpecHeroInfo/Wgt_HeroAttribute");
        m_wgtEquipmentAttribute[0] = UIHelper.GetChild(m_objHeroInfo, "Wgt_SpecHeroInfo/Wgt_EquipmentAttribute");
        m_wgtEquipmentAttribute[1] = UIHelper.GetChild(m_objHeroInfo, "Wgt_SpecHeroInfo/Wgt_EquipmentAttribute_2");
        m_wgtNoActivatedHeroSearch = UIHelper.GetChild(m_objHeroInfo, "Wgt_SpecHeroInfo/Wgt_NoActivatedHeroSearch");
        m_wgtHeroEquipmentList = UIHelper.GetChild(m_objHeroInfo, "Wgt_SpecHeroInfo/Wgt_HeroEquipmentList");
        m_wgtHeroEquipmentList.SetActive(true);
        // The equipment strip is created only here, which is why RefreshView, HideAllView and
        // ResetView use m_HeroEquipWgt without a null check.
        if (m_HeroEquipWgt == null)
        {
            m_HeroEquipWgt = new HeroEquipWgt(m_wgtHeroEquipmentList, this);
        }
        m_wgtHeroLevelUp = UIHelper.GetChild(m_objHeroInfo, "Wgt_SpecHeroInfo/Wgt_HeroLevelUp");
        m_wgtHeroRankUp = UIHelper.GetChild(m_objHeroInfo, "Wgt_SpecHeroInfo/Wgt_HeroRankUp");
        m_wgtHeroInnateSkill = UIHelper.GetChild(m_objHeroInfo, "Wgt_SpecHeroInfo/Wgt_HeroInnateSkill");
        m_wgtEquipWearList[0] = UIHelper.GetChild(m_objHeroInfo, "Wgt_SpecHeroInfo/Wgt_EquipWear");
        m_wgtEquipWearList[1] = UIHelper.GetChild(m_objHeroInfo, "Wgt_SpecHeroInfo/Wgt_EquipWear_2");

        m_btnResetView = UIHelper.GetChild<UIButton>(m_objHeroInfo, "Wgt_SpecHeroInfo/Container");
        // The same Container object serves as the drag area and as a click target that closes all
        // sub-panels through RefreshView.
        EventDelegate.Add(m_btnResetView.onClick, RefreshView);

        m_objHeroBgList = UIHelper.GetChild(m_objHeroInfo, "Wgt_SpecHeroInfo/Scroll View/Grid");
        m_wgtForDrag = UIHelper.GetChild(m_objHeroInfo, "Wgt_SpecHeroInfo/Container");
        _centerOnChild = m_objHeroBgList.GetComponent<UICenterOnChildExtend>();

        // The share button is shown only when QTGameSdk reports that sharing should be shown.
        m_btnHeroShare.gameObject.SetActive(QTGameSdk.NeedShowShare());
    }

    // 设置英雄基础属性信息
    private void UpdateHeroAttribute(Hero specHero)
    {
        // 英雄等级
        m_lblHeroLevel.text = specHero.Level + DataManager.Instance.LanguageContainer.GetText("Rank");

        // 最适合战斗类型
        switch (specHero.BaseData.m_armyType)
        {
            // armyType 4 shows magic attack under the magic title. Every other army type shows
            // physical attack.
            case 4:
                m_objTitlePhyAttack.SetActive(false);
                m_objTitleMagicAttack.SetActive(true);
                m_lblHeroAttack.text = (Mathf.FloorToInt(specHero.HeroSumAttr[HeroAttrType.magicAttack]) + Mathf.FloorToInt(specHero.HeroSumAddAttr[HeroAttrType.magicAttack])).ToString();
                break;
            default:
                m_objTitlePhyAttack.SetActive(true);
                m_objTitleMagicAttack.SetActive(false);
                m_lblHeroAttack.text = (Mathf.FloorToInt(specHero.HeroSumAttr[HeroAttrType.phyAttack]) + Mathf.FloorToInt(specHero.HeroSumAddAttr[HeroAttrType.phyAttack])).ToString();
                break;
        }

        // The base and bonus values are floored separately before they are added. For example,
        // 10.7 and 5.6 give 10 + 5 = 15 rather than 16.
        m_lblHeroPhyDef.text = (Mathf.FloorToInt(specHero.HeroSumAttr[HeroAttrType.phyDef]) + Mathf.FloorToInt(specHero.HeroSumAddAttr[HeroAttrType.phyDef])).ToString();
        m_lblHeroMagicDef.text = (Mathf.FloorToInt(specHero.HeroSumAttr[HeroAttrType.magicDef]) + Mathf.FloorToInt(specHero.HeroSumAddAttr[HeroAttrType.magicDef])).ToString();
        m_lblHeroMaxHp.text = (Mathf.FloorToInt(specHero.HeroSumAttr[HeroAttrType.maxHp]) + Mathf.FloorToInt(specHero.HeroSumAddAttr[HeroAttrType.maxHp])).ToString();

        // 最左侧,战力.
        m_lblHeroCombatNum.text = specHero.FightValue.ToString();
    }


    /// <summary>
    /// Centers on slot (m_curIndex + 3) mod 5, which is slot 3 when m_curIndex is 0. The scroll
    /// this starts reaches the wrap callback, which moves the list index and refreshes the panel.
    /// </summary>
    private void ShowNextHero()
    {
        AudioManager.Instance.Play2DSound("Sound_130026");

        //根据当前位置设置下一个中心的英雄卡Index
        if (m_showCount > 5)
        {
            _centerOnChild.CenterOn(m_bgHeroCard[((m_curIndex + 3) % 5 + 5) % 5].gameObject.transform);
        }
        else
        {
            //小于5张英雄卡的处理方式
            _centerOnChild.CenterOn(m_bgHeroCard[((m_curIndex + 3) % 5 + 5) % 5].gameObject.transform);
        }
    }


    /// <summary>
    /// Centers on slot (m_curIndex + 1) mod 5, which is slot 1 when m_curIndex is 0. The selection
    /// change again comes from the wrap callback.
    /// </summary>
    private void ShowPreHero()
    {
        AudioManager.Instance.Play2DSound("Sound_130026");

        //根据当前位置设置下一个中心的英雄卡Index
        if (m_showCount > 5)
        {
            _centerOnChild.CenterOn(m_bgHeroCard[((m_curIndex + 1) % 5 + 5) % 5].gameObject.transform);
        }
        else
        {
            //小于5张英雄卡的处理方式
            _centerOnChild.CenterOn(m_bgHeroCard[((m_curIndex + 1) % 5 + 5) % 5].gameObject.transform);
        }
    }

    /// <summary>
    ///  从英雄管理器中读取并初始化激活列表的所有数据
    /// </summary>
    private void InitAllActivatedHeroData()
    {
        // Clearing the template selection first makes the owned-hero branches of the click
        // handlers the ones that run.
        m_SpecHeroDesc = null;
        HeroManager heroManager = GamePlayer.Instance.GetHeroManager();

        int iHeroNum = heroManager.SortHeroDic.Count;
        m_ActivatedHeroList.Clear();

        //合并英雄模板的数据
        for (int i = 0; i < iHeroNum; i++)
        {
            Hero hero = heroManager.GetHero(heroManager.SortHeroDic[i]);
            if (hero != null)
            {
                m_ActivatedHeroList.Add(hero);
            }
        }

        // With exactly one hero the arrows and dragging are turned off. With zero or several
        // heroes both are turned on.
        if (m_ActivatedHeroList.Count == 1)
        {
            HideArrow();
            m_wgtForDrag.GetComponent<UIDragScrollViewExtend>().enabled = false;
        }
        else
        {
            ShowArrow();
            m_wgtForDrag.GetComponent<UIDragScrollViewExtend>().enabled = true;
        }
    }

    /// <summary>
    /// 初始化所有未激活英雄
    /// </summary>
    private void InitAllNoActivatedHeroData()
    {
        m_SpecHero = null;
        m_NoActivatedHeroList.Clear();

        HeroManager heroManager = GamePlayer.Instance.GetHeroManager();

        // Only templates flagged m_isOpen whose m_tempId is not among the owned heroes' template
        // ids are kept, in the container's enumeration order.
        foreach (HeroDesc hero in DataManager.Instance.HeroDesContainer.HeroDecList.Values)
        {
            bool bActivate = false;
            if (hero != null)
            {
                if (!hero.m_isOpen)
                {
                    continue;
                }

                if (heroManager.HeroList_TempId.ContainsKey(hero.m_tempId))
                {
                    bActivate = true;
                }
                if (!bActivate)
                {
                    m_NoActivatedHeroList.Add(hero);
                }
            }
        }

        if (m_NoActivatedHeroList.Count == 1)
        {
            HideArrow();
            m_wgtForDrag.GetComponent<UIDragScrollViewExtend>().enabled = false;
        }
        else
        {
            ShowArrow();
            m_wgtForDrag.GetComponent<UIDragScrollViewExtend>().enabled = true;
        }
    }


    /// <summary>
    /// Replaces the owned list with the given heroes and drops nulls. Unlike
    /// InitAllActivatedHeroData, it leaves m_SpecHeroDesc untouched.
    /// </summary>
    private void InitOtherHeroData(List<Hero> heroList)
    {
        m_ActivatedHeroList.Clear();

        for (int k = 0; k < heroList.Count; k++)
        {
            if (heroList[k] != null)
            {
                m_ActivatedHeroList.Add(heroList[k]);
            }
        }

        if (m_ActivatedHeroList.Count == 1)
        {
            HideArrow();
            m_wgtForDrag.GetComponent<UIDragScrollViewExtend>().enabled = false;
        }
        else
        {
            ShowArrow();
            m_wgtForDrag.GetComponent<UIDragScrollViewExtend>().enabled = true;
        }
    }

    
    /// <summary>
    /// 更新激活英雄列表
    /// </summary>
    private void UpdateActivatedHeroList(GameObject obj, int index, int realIndex)
    {
        //计算中心对象，优化可以换成距离算法
        int iCurIndex = 0;

        // Any fight value popup is closed on every callback, even when the center has not moved.
        GUIManager.Instance.HideView<ValueChangeView>();

        for (int k = 0; k < m_bgHeroCard.Length; k++)
        {
            //用于计算中心位置
            iCurIndex += int.Parse(m_bgHeroCard[k].name);
        }
        // The center is the integer average of the five card names. For example, names 3, 4, 5, 6
        // and 7 sum to 25 and give 5. C# division truncates toward zero, so a sum of -12 gives -2.
        // Nothing happens unless the result differs from m_curIndex.
        iCurIndex = iCurIndex / m_bgHeroCard.Length;

        if (iCurIndex != m_curIndex)
        {
            m_curIndex = iCurIndex;
            // Moving left lowers the list index by the same step. The card at slot m_curIndex gets
            // hero index - 2 and the next slot gets index - 1, both wrapped. For example, 8 heroes
            // at index 0 moving left by 1 give index -1, which shows hero 7, and the two slots get
            // heroes 5 and 6.
            if (m_curIndex < m_cacheIndex)
            {
                //向全局变量累加滑动的英雄对象
                m_ActiveListIndex += (m_curIndex - m_cacheIndex);
                if (m_showCount > 5)
                {
                    int iListSize = m_ActivatedHeroList.Count;
                    #region  取模处理移动位置
                    var iTmp = ((m_ActiveListIndex + iListSize - 2) % iListSize + iListSize) % iListSize;
                    var iTmp1 = ((m_ActiveListIndex + iListSize - 1) % iListSize + iListSize) % iListSize;
                    m_bgHeroCard[((m_curIndex) % 5 + 5) % 5].mainTexture = ResourcesManager.Instance.LoadTexture(m_ActivatedHeroList[iTmp].BaseData.m_cardCode,"UI/HeroCard");
                    m_bgHeroCard[((m_curIndex + 1) % 5 + 5) % 5].mainTexture = ResourcesManager.Instance.LoadTexture(m_ActivatedHeroList[iTmp1].BaseData.m_cardCode,"UI/HeroCard");

                    #endregion
                    UpdateActivatedHeroData(m_ActivatedHeroList[((m_ActiveListIndex % iListSize) + iListSize) % iListSize]);
                }
                else //小于等于5张英雄卡的处理方式
                {
                    int iListSize = m_ActivatedHeroList.Count;
                    #region  取模处理移动位置
                    var iTmp = ((m_ActiveListIndex + iListSize - 2) % iListSize + iListSize) % iListSize;
                    var iTmp1 = ((m_ActiveListIndex + iListSize - 1) % iListSize + iListSize) % iListSize;
                    m_bgHeroCard[((m_curIndex) % 5 + 5) % 5].mainTexture = ResourcesManager.Instance.LoadTexture(m_ActivatedHeroList[iTmp].BaseData.m_cardCode,"UI/HeroCard");
                    m_bgHeroCard[((m_curIndex + 1) % 5 + 5) % 5].mainTexture = ResourcesManager.Instance.LoadTexture(m_ActivatedHeroList[iTmp1].BaseData.m_cardCode,"UI/HeroCard");


                    #endregion
                    // m_showCount holds the list size recorded by the last InitActivatedHeroData,
                    // so this wrap matches the branch above while the list has not changed since.
                    UpdateActivatedHeroData(m_ActivatedHeroList[((m_ActiveListIndex % m_showCount) + m_showCount) % m_showCount]);
                }
            }
            else if (m_curIndex > m_cacheIndex)
            {
                m_ActiveListIndex += (m_curIndex - m_cacheIndex);
                if (m_showCount > 5)
                {

                    int iListSize = m_ActivatedHeroList.Count;
                    #region  取模处理移动位置
                    var iTmp = ((m_ActiveListIndex + 5 - 3) % iListSize + iListSize) % iListSize;
                    var iTmp1 = ((m_ActiveListIndex + 5 - 4) % iListSize + iListSize) % iListSize;
                    m_bgHeroCard[((m_curIndex - 1) % 5 + 5) % 5].mainTexture = ResourcesManager.Instance.LoadTexture(m_ActivatedHeroList[iTmp].BaseData.m_cardCode,"UI/HeroCard");
                    m_bgHeroCard[((m_curIndex - 2) % 5 + 5) % 5].mainTexture = ResourcesManager.Instance.LoadTexture(m_ActivatedHeroList[iTmp1].BaseData.m_cardCode,"UI/HeroCard");


                    #endregion
                    UpdateActivatedHeroData(m_ActivatedHeroList[((m_ActiveListIndex % iListSize) + iListSize) % iListSize]);
                }
                else //小于5张英雄卡的处理方式
                {

                    int iListSize = m_ActivatedHeroList.Count;
                    #region  取模处理移动位置
                    var iTmp = ((m_ActiveListIndex + 5 - 3) % iListSize + iListSize) % iListSize;
                    var iTmp1 = ((m_ActiveListIndex + 5 - 4) % iListSize + iListSize) % iListSize;
                    m_bgHeroCard[((m_curIndex - 1) % 5 + 5) % 5].mainTexture = ResourcesManager.Instance.LoadTexture(m_ActivatedHeroList[iTmp].BaseData.m_cardCode,"UI/HeroCard");
                    m_bgHeroCard[((m_curIndex - 2) % 5 + 5) % 5].mainTexture = ResourcesManager.Instance.LoadTexture(m_ActivatedHeroList[iTmp1].BaseData.m_cardCode,"UI/HeroCard");

                    #endregion
                    UpdateActivatedHeroData(m_ActivatedHeroList[((m_ActiveListIndex % m_showCount) + m_showCount) % m_showCount]);

                }
            }
            //如果有移动,cache重置,关闭显示的界面
            if (m_curIndex != m_cacheIndex)
            {
                m_cacheIndex = m_curIndex;
                RefreshView();
            }
        }
    }

    /// <summary>
    /// Same center tracking as UpdateActivatedHeroList, over m_NoActivatedHeroList and
    /// m_NoActiveListIndex. With five or fewer templates only the panel data changes, and the card
    /// textures stay as InitNoActivatedHeroData filled them.
    /// </summary>
    private void UpdateNoActivatedHeroList(GameObject obj, int index, int realIndex)
    {
        //计算中心对象，优化可以换成距离算法
        int iCurIndex = 0;
        GUIManager.Instance.HideView<ValueChangeView>();

        for (int k = 0; k < m_bgHeroCard.Length; k++)
        {
            //用于计算中心位置
            iCurIndex += Int32.Parse(m_bgHeroCard[k].name);
        }
        iCurIndex = iCurIndex / m_bgHeroCard.Length;

        if (iCurIndex != m_curIndex)
        {
            m_curIndex = iCurIndex;
            if (m_curIndex < m_cacheIndex)
            {
                //向全局变量累加滑动的英雄对象
                m_NoActiveListIndex += (m_curIndex - m_cacheIndex);
                if (m_showCount > 5)
                {
                    int iListSize = m_NoActivatedHeroList.Count;
                    #region  取模处理移动位置
                    var iTmp = ((m_NoActiveListIndex + iListSize - 2) % iListSize + iListSize) % iListSize;
                    var iTmp1 = ((m_NoActiveListIndex + iListSize - 1) % iListSize + iListSize) % iListSize;
                    m_bgHeroCard[((m_curIndex) % 5 + 5) % 5].mainTexture = ResourcesManager.Instance.LoadTexture(m_NoActivatedHeroList[iTmp].m_cardCode,"UI/HeroCard");
                    m_bgHeroCard[((m_curIndex + 1) % 5 + 5) % 5].mainTexture = ResourcesManager.Instance.LoadTexture(m_NoActivatedHeroList[iTmp1].m_cardCode,"UI/HeroCard");

                    #endregion

                    UpdateNoActivatedHeroData(m_NoActivatedHeroList[((m_NoActiveListIndex % iListSize) + iListSize) % iListSize]);
                }
                else //小于5张英雄卡的处理方式
                {
                    UpdateNoActivatedHeroData(m_NoActivatedHeroList[((m_NoActiveListIndex % m_showCount) + m_showCount) % m_showCount]);
                }
            }
            else if (m_curIndex > m_cacheIndex)
            {
                m_NoActiveListIndex += (m_curIndex - m_cacheIndex);
                if (m_showCount > 5)
                {

                    int iListSize = m_NoActivatedHeroList.Count;
                    #region  取模处理移动位置
                    var iTmp = ((m_NoActiveListIndex + 5 - 3) % iListSize + iListSize) % iListSize;
                    var iTmp1 = ((m_NoActiveListIndex + 5 - 4) % iListSize + iListSize) % iListSize;
                    m_bgHeroCard[((m_curIndex - 1) % 5 + 5) % 5].mainTexture = ResourcesManager.Instance.LoadTexture(m_NoActivatedHeroList[iTmp].m_cardCode,"UI/HeroCard");
                    m_bgHeroCard[((m_curIndex - 2) % 5 + 5) % 5].mainTexture = ResourcesManager.Instance.LoadTexture(m_NoActivatedHeroList[iTmp1].m_cardCode,"UI/HeroCard");


                    #endregion
                    UpdateNoActivatedHeroData(m_NoActivatedHeroList[((m_NoActiveListIndex % iListSize) + iListSize) % iListSize]);

                }
                else //小于5张英雄卡的处理方式
                {
                    UpdateNoActivatedHeroData(m_NoActivatedHeroList[((m_NoActiveListIndex % m_showCount) + m_showCount) % m_showCount]);

                }
            }
            //如果有移动,cache重置,关闭显示的界面
            if (m_curIndex != m_cacheIndex)
            {
                m_cacheIndex = m_curIndex;
                RefreshView();
            }
        }
    }

    /// <summary>
    /// Selects an owned hero and lays out the carousel around it. m_ActivatedHeroList must already
    /// hold the hero: its position becomes m_HeroIndex, and if no Uid matches, the previous
    /// m_HeroIndex is kept. Card i gets list entry m_HeroIndex + i - 2, wrapped, so the middle card
    /// holds the selection; 7 heroes at index 0 give 5, 6, 0, 1, 2. The panel is then filled and
    /// the other-view limits applied.
    /// </summary>
    public void InitActivatedHeroData(Hero specHero)
    {
        // 获取选中英雄
        m_SpecHero = specHero;
        _ifActive = true;
        m_wgtHeroInfoMenu.SetActive(true);

        m_wgtHeroEquipmentList.SetActive(true);
        // The strip is refreshed before the hero is set. UpdateWgt at the end passes it the new
        // hero.
        if (m_HeroEquipWgt != null)
        {
            m_HeroEquipWgt.RefreshView();
        }

        m_wgtNoActivatedHeroSearch.SetActive(false);
        m_lblHeroCombatNum.gameObject.SetActive(true);


        //整理中间英雄container，刷新英雄信息
        for (int i = 0; i < m_ActivatedHeroList.Count; i++)
        {
            if (specHero.Uid == m_ActivatedHeroList[i].Uid)
            {
                m_HeroIndex = i;
                GamePlayer.Instance.GetHeroManager().m_nCurShowIndex = m_HeroIndex;
            }
        }
        int iListSize = m_ActivatedHeroList.Count;
        // m_showCount records the list size, and the drag callbacks compare it with 5 to pick
        // their branch.
        m_showCount = iListSize;
        //设置头像背景
        if (iListSize > 5)
        {
            for (int i = 0; i < 5; i++)
            {
                // With more than five heroes every card shows a different neighbour of the
                // selection. The double modulo keeps offsets that go below zero in range.
                Hero hero = m_ActivatedHeroList[((i + iListSize + m_HeroIndex - 2) % iListSize + iListSize) % iListSize];
                m_bgHeroCard[i].gameObject.SetActive(true);
                m_bgHeroCard[((m_curIndex + i) % 5 + 5) % 5].mainTexture = ResourcesManager.Instance.LoadTexture(hero.BaseData.m_cardCode,"UI/HeroCard");
            }
        }
        else//小于等于5个英雄，直接显示
        {
            // With up to five heroes, the first loop places each hero once and the second loop
            // repeats entries to fill the remaining slots. For example, 3 heroes at index 1 give
            // (i + 2) % 3 = 2, 0, 1, 2, 0. A single hero fills all five slots, and an empty list
            // throws on the modulo by zero.
            for (int i = 0; i < iListSize; i++)
            {
                Hero hero = m_ActivatedHeroList[(i + iListSize + m_HeroIndex - 2) % iListSize];
                m_bgHeroCard[i].gameObject.SetActive(true);
                m_bgHeroCard[((m_curIndex + i) % 5 + 5) % 5].mainTexture = ResourcesManager.Instance.LoadTexture(hero.BaseData.m_cardCode,"UI/HeroCard");
            }
            for (int i = iListSize; i < 5; i++)
            {
                Hero hero = m_ActivatedHeroList[(i + iListSize + m_HeroIndex - 2) % iListSize];
                m_bgHeroCard[i].gameObject.SetActive(true);
                m_bgHeroCard[((m_curIndex + i) % 5 + 5) % 5].mainTexture = ResourcesManager.Instance.LoadTexture(hero.BaseData.m_cardCode,"UI/HeroCard");
            }
        }
        // The logical index restarts at the selection, and the drag callbacks count from here.
        m_ActiveListIndex = m_HeroIndex;

        UpdateActivatedHeroData(specHero);
        EnableEquipmentButton();

        // For another player's heroes the menu is hidden here, overriding the earlier
        // SetActive(true).
        if (_ifRequByOtherView)
        {
            m_wgtHeroInfoMenu.SetActive(false);
        }

        if (m_HeroEquipWgt != null)
        {
            m_HeroEquipWgt.UpdateWgt(specHero, _ifRequByOtherView);
        }
    }

    /// <summary>
    /// Activates the effect registered in WidgetInit and replays it. UpdateActivatedHeroData turns
    /// it off, so this has to run after that update.
    /// </summary>
    private void ShowLevelUpEffect()
    {
        m_objEffectLevelUp.SetActive(true);

        NsEffectManager.RunReplayEffect(m_objEffectLevelUp, true);
    }

    /// <summary>
    /// Refreshes every visible part of the panel from an owned hero without moving the carousel.
    /// That covers the portrait, the name coloured by quality, stars, profession, stats, the three
    /// skill slots, equipment, the attribute widget, the special buttons and the red-dot arrows. It
    /// is the common refresh path after data events and carousel moves.
    /// </summary>
    public void UpdateActivatedHeroData(Hero specHero)
    {
        // 获取选中英雄
        m_SpecHero = specHero;
        HeroDesc heroDesc = specHero.BaseData;

        UIHelper.SetHeroHeadSprite(m_sprHeroHeadPortrait,heroDesc.m_resCode);
        m_objEffectLevelUp.SetActive(false);

        m_lblHeroName.text = UIHelper.GetHeroPrefixName(specHero.BaseData.m_name, specHero.Rank);
        m_lblHeroLevel.text = specHero.Level + DataManager.Instance.LanguageContainer.GetText("Rank");
        m_sprHeroRank.spriteName = UIHelper.GetQualityIcon(m_SpecHero.Color);
        m_lblHeroName.color = UIHelper.GetQualityColor(specHero.Color);

        m_objStarGird.SetActive(true);

        // GetStarNameList is read at indices 0 to 4, so it must return at least five names.
        List<string> starNamelist = UIHelper.GetStarNameList(specHero.Star);
        for (int i = 0; i < 5; i++)
        {
            m_sprHeroStar[i].spriteName = starNamelist[i];
        }

        m_objHeroNoActiveMask.SetActive(false);
        m_sprHeroProfession.spriteName = UIHelper.GetUIMiliIcon(heroDesc.m_armyType,ESide.SIDE_Self);
        UpdateHeroAttribute(m_SpecHero);

        // The level and activation labels of all slots are cleared first, so a slot filled for the
        // previous hero does not keep them.
        for (int i = 0; i < 3; i++)
        {
            UILabel lblLevel = UIHelper.GetChild<UILabel>(m_btnHeroSkill[i].gameObject, "Lbl_SkillLevel");
            lblLevel.gameObject.SetActive(false);
            UILabel lblMask = UIHelper.GetChild<UILabel>(m_btnHeroSkill[i].gameObject, "Lbl_ActivateMask");
            lblMask.gameObject.SetActive(false);
        }

        // Maps the level-1 description of each base skill by m_nIsBig (1, 2 or 3), and slot i
        // shows type i + 1. Other types are dropped, and a later skill of the same type replaces
        // an earlier one.
        Dictionary<int, SkillDesc> skillDescList = new Dictionary<int, SkillDesc>();
        foreach (var skill in m_SpecHero.BaseData.m_skill)
        {
            SkillDesc skillDesc = DataManager.Instance.SkillDescContainer.GetData(skill.Key, 1);
            int type = skillDesc.m_nIsBig;
            if (type == 1 || type == 2 || type == 3)
            {
                skillDescList[type] = skillDesc;
            }
        }
        for (int i = 0; i < 3; i++)
        {
            // A slot is hidden when no skill of its type exists. Otherwise the level comes from
            // SkillData and defaults to 1 for an unlearned skill. The slot is filled only if that
            // (id, level) pair is in SkillDescDic.
            if (m_btnHeroSkill[i] != null && skillDescList.ContainsKey(i + 1) && skillDescList[i + 1] != null)
            {
                UILabel lblLevel = UIHelper.GetChild<UILabel>(m_btnHeroSkill[i].gameObject, "Lbl_SkillLevel");
                UILabel lblMask = UIHelper.GetChild<UILabel>(m_btnHeroSkill[i].gameObject, "Lbl_ActivateMask");

                m_btnHeroSkill[i].gameObject.SetActive(true);
                m_lblHeroSkill[i].gameObject.SetActive(true);
                GameObject objArrow = UIHelper.GetChild(m_btnHeroSkill[i].gameObject,"Arrow");
                // The upgrade arrow starts hidden and is turned on below only for a learned skill
                // that can level up.
                objArrow.SetActive(false);
                int skillId = skillDescList[i + 1].m_nId;
                int skillLevel = 1;
                if (m_SpecHero.SkillData.ContainsKey(skillId))
                {
                    skillLevel = m_SpecHero.SkillData[skillId].Level;
                }
                var skill = new KeyValuePair<int, int>(skillId,skillLevel);
                if (DataManager.Instance.SkillDescContainer.SkillDescDic.ContainsKey(skill))
                {
                    if (skillDescList[i + 1] == null)
                    {
                        continue;
                    }
                    UIHelper.SetSkillIcon(m_btnHeroSkill[i].GetComponent<UISprite>(), skillDescList[i + 1].m_strIcon);
                    m_btnHeroSkill[i].normalSprite = skillDescList[i + 1].m_strIcon; //技能响应区域也是个sprite
                    if (!m_sprHeroSkill[i].isValid) 
                    {
                        m_btnHeroSkill[i].normalSprite = "none"; //解决没有技能缺没有删掉技能响应区域的问题
                    }
                    m_lblHeroSkill[i].text = skillDescList[i + 1].m_strName;
                    // A learned skill shows its level and no mask. Its arrow appears only for this
                    // player's hero, when the manager says the skill can level up and the skill-up
                    // feature is open.
                    if (m_SpecHero.SkillData.ContainsKey(skill.Key))
                    {
                        m_sprHeroSkillMask[i].gameObject.SetActive(false);
                        lblLevel.gameObject.SetActive(true);
                        lblLevel.text = skillLevel.ToString();
                        UILabel lblSkill = UIHelper.GetChild<UILabel>(lblLevel.gameObject, "Lbl_Skill");
                        // Re-anchors the child label after the level text has changed.
                        lblSkill.UpdateAnchors();

                        lblMask.gameObject.SetActive(false);
                        if (!_ifRequByOtherView && GamePlayer.Instance.GetHeroManager().CheckSkillEnableLevelUp(m_SpecHero.SkillData[skill.Key],m_SpecHero) && GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.HeroSkillUp))
                        {
                            objArrow.SetActive(true);
                        }
                    }
                    else
                    {
                        m_sprHeroSkillMask[i].gameObject.SetActive(true);

                        // An unlearned skill keeps the mask. The activation label needs the hero's
                        // star to reach a slot threshold of 0, 2 or 4 and the HeroSkill feature to
                        // be open. For example, a 3-star hero gets the label on slots 1 and 2
                        // only.
                        int skillActiveLevel = 0;
                        if (i + 1 == 2)//中级开启等级是2星
                        {
                            skillActiveLevel = 2;
                        }
                        else if (i + 1 == 3)//大招开启等级是4星
                        {
                            skillActiveLevel = 4;
                        }

                        lblLevel.gameObject.SetActive(false);
                        lblMask.gameObject.SetActive(false);
                        if (!_ifRequByOtherView)
                        {
                            if (m_SpecHero.Star >= skillActiveLevel && GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.HeroSkill))
                            {
                                lblMask.gameObject.SetActive(true);
                            }
                            else
                            {
                                lblMask.gameObject.SetActive(false);
                            }
                        }
                    }

                }
            }
            else
            {
                m_btnHeroSkill[i].gameObject.SetActive(false);
                m_lblHeroSkill[i].gameObject.SetActive(false);
            }
        }
        if (m_HeroEquipWgt != null)
        {
            m_HeroEquipWgt.UpdateWgt(specHero, _ifRequByOtherView);
        }
        if (m_wgtHeroAttributeInfo != null)
        {
            m_wgtHeroAttributeInfo.UpdateActivatedHeroData(specHero);
        }

        // The special buttons are coloured white when usable and black otherwise, but they stay
        // clickable. Their click handlers run their own checks and show popups.
        if (!_ifRequByOtherView)
        {
            //如果符合传承条件，则开启传承按钮
            m_btnInherit.gameObject.SetActive(true);
            if ((m_SpecHero.Rank > 0) && (VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.Open_HeroInherit)))
            {
                UIHelper.SetButtonColor(m_btnInherit,Color.white);
            }
            else
            {
                UIHelper.SetButtonColor(m_btnInherit,Color.black);
            }

            m_btnInherit.gameObject.SetActive(GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.Inherit));

            //天赋按钮
            if ((m_SpecHero.Star > 5) && (VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.Open_HeroTalent)))
            {
                UIHelper.SetButtonColor(m_btnTalent,Color.white);
            }
            else
            {
                UIHelper.SetButtonColor(m_btnTalent,Color.black);
            }

            m_btnAwaken.gameObject.SetActive(true);
            // Awaken turns white when the rank reaches the requirement for the hero's colour, the
            // colour is below 4, the awaken count is under the configured maximum and the feature
            // flag is on. The arrow tip asks the hero manager instead.
            int needRank = DataManager.Instance.HeroAwokeDescContainer.GetNeedRank(m_SpecHero.Color);
            if ((m_SpecHero.Rank >= needRank) && (m_SpecHero.Color < 4) && (m_SpecHero.Awoke < VersionDifferenceConstantManager.Instance.GetHeroAwokeMaxTime()) && (VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.Open_HeroAwakening)))
            {
                UIHelper.SetButtonColor(m_btnAwaken,Color.white);
            }
            else
            {
                UIHelper.SetButtonColor(m_btnAwaken,Color.black);
            }

            m_objAwakenTip.SetActive(VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.Open_HeroAwakening) && GamePlayer.Instance.GetHeroManager().CheckHeroEnableAwoke(m_SpecHero.Uid));
        }
        else//显示其他玩家英雄时隐藏传承，天赋
        {
            // Another player's hero never shows the inherit, talent or awaken buttons.
            m_btnInherit.gameObject.SetActive(false);
            m_btnTalent.gameObject.SetActive(false);
            m_btnAwaken.gameObject.SetActive(false);
        }

        //升级按钮红点提示
        m_sprHeroLevelUpStar.gameObject.SetActive(GamePlayer.Instance.GetHeroManager().CheckEnableLevelUp(specHero, false));
        //升阶按钮红点提示
        m_sprHeroRankUpStar.gameObject.SetActive(GamePlayer.Instance.GetHeroManager().CheckEnableRankUp(specHero));
        //战技按钮红点提示
        m_sprHeroInnateSkillStar.gameObject.SetActive(GamePlayer.Instance.GetHeroManager().CheckInnateSkillEnableOperate(specHero));
    }

    // 初始化未激活英雄
    public void InitNoActivatedHeroData(HeroDesc specHeroDesc)
    {
        // Template counterpart of InitActivatedHeroData. It hides the equipment strip and the
        // menu, refreshes the search widget, finds the template by m_tempId and lays out the five
        // cards with the same wrapped indexing.
        m_SpecHeroDesc = specHeroDesc;
        _ifActive = false;
        m_wgtHeroEquipmentList.SetActive(false);
        m_wgtHeroInfoMenu.SetActive(false);
        m_lblHeroCombatNum.gameObject.SetActive(true);

        // The search widget is created on first use and then kept. UpdateNoActivatedHeroData calls
        // it without a check, so that method needs this one to have run first.
        if (m_NoactivatedHeroSearch == null)
        {
            m_NoactivatedHeroSearch = new NoActivatedHeroSearch(m_wgtNoActivatedHeroSearch.transform);
        }
        m_NoactivatedHeroSearch.DataUpdate(specHeroDesc);

        //整理中间列表
        for (int i = 0; i < m_NoActivatedHeroList.Count; i++)
        {
            // Templates are matched by template id. The last match wins, and if nothing matches
            // the previous m_HeroIndex is kept.
            if (specHeroDesc.m_tempId == m_NoActivatedHeroList[i].m_tempId)
            {
                m_HeroIndex = i;
                GamePlayer.Instance.GetHeroManager().m_nCurShowIndex = m_HeroIndex;
            }
        }
        int iListSize = m_NoActivatedHeroList.Count;
        m_showCount = iListSize;
        //设置头像背景
        if (iListSize > 5)
        {
            for (int i = 0; i < 5; i++)
            {
                HeroDesc heroDesc = m_NoActivatedHeroList[((i + iListSize + m_HeroIndex - 2) % iListSize + iListSize) % iListSize];
                m_bgHeroCard[i].gameObject.SetActive(true);
                m_bgHeroCard[((m_curIndex + i) % 5 + 5) % 5].mainTexture = ResourcesManager.Instance.LoadTexture(heroDesc.m_cardCode,"UI/HeroCard");
            }
        }
        else//小于等于5个英雄，直接显示
        {
            for (int i = 0; i < iListSize; i++)
            {
                HeroDesc heroDesc = m_NoActivatedHeroList[(i + iListSize + m_HeroIndex - 2) % iListSize];
                m_bgHeroCard[i].gameObject.SetActive(true);
                m_bgHeroCard[((m_curIndex + i) % 5 + 5) % 5].mainTexture = ResourcesManager.Instance.LoadTexture(heroDesc.m_cardCode,"UI/HeroCard");

            }
            for (int i = iListSize; i < 5; i++)
            {
                HeroDesc heroDesc = m_NoActivatedHeroList[(i + iListSize + m_HeroIndex - 2) % iListSize];
                m_bgHeroCard[i].gameObject.SetActive(true);
                m_bgHeroCard[((m_curIndex + i) % 5 + 5) % 5].mainTexture = ResourcesManager.Instance.LoadTexture(heroDesc.m_cardCode,"UI/HeroCard");

            }
        }
        //设置中间位置数据
        m_NoActiveListIndex = m_HeroIndex;
        // The logical index is set from the found position before the panel is filled, so the next
        // drag counts from the selection.
        UpdateNoActivatedHeroData(specHeroDesc);
    }

    //模板英雄
    public void UpdateNoActivatedHeroData(HeroDesc specHeroDesc)
    {
        // Shows a template as an unowned hero: level 1, rank 0 for the name prefix, quality from
        // the template, empty stars with their grid hidden, the not-active mask, and the
        // template's stats and skills. The owned-only buttons and red dots are hidden.
        m_SpecHeroDesc = specHeroDesc;
        UIHelper.SetHeroHeadSprite(m_sprHeroHeadPortrait, specHeroDesc.m_resCode);
        m_objEffectLevelUp.SetActive(false);
        
        m_lblHeroName.text = UIHelper.GetHeroPrefixName(specHeroDesc.m_name, 0);
        m_lblHeroLevel.text = 1 + DataManager.Instance.LanguageContainer.GetText("Rank");
        m_sprHeroRank.spriteName = UIHelper.GetQualityIcon(specHeroDesc.m_quality);
        m_lblHeroName.color = UIHelper.GetQualityColor(specHeroDesc.m_quality);
        m_objStarGird.SetActive(false);

        for (int i = 0; i < 5; i++)
        {
            m_sprHeroStar[i].spriteName = "iconStar_empty";
        }

        m_objHeroNoActiveMask.SetActive(true);
        m_sprHeroProfession.spriteName = UIHelper.GetUIMiliIcon(specHeroDesc.m_armyType,ESide.SIDE_Self);

        //武将信息
        switch (specHeroDesc.m_armyType)
        {
            case 4:
                m_objTitlePhyAttack.SetActive(false);
                m_objTitleMagicAttack.SetActive(true);
                m_lblHeroAttack.text = specHeroDesc.m_magicAttack.ToString();
                break;
            default:
                m_objTitlePhyAttack.SetActive(true);
                m_objTitleMagicAttack.SetActive(false);
                m_lblHeroAttack.text = specHeroDesc.m_phyAttack.ToString();
                break;
        }
        m_lblHeroPhyDef.text = specHeroDesc.m_phyDef.ToString();
        m_lblHeroMagicDef.text = specHeroDesc.m_magicDef.ToString();
        m_lblHeroMaxHp.text = specHeroDesc.m_hp.ToString();

        // 最左侧,战力.
        int iHeroCombat = Mathf.CeilToInt(specHeroDesc.m_phyAttack * CommonDefine.FightValuePara.m_PhyAttack
                                          + specHeroDesc.m_magicAttack * CommonDefine.FightValuePara.m_MagicAttack
                                          + specHeroDesc.m_phyDef * CommonDefine.FightValuePara.m_PhyDef
                                          + specHeroDesc.m_magicDef * CommonDefine.FightValuePara.m_MagicDef
                                          + specHeroDesc.m_hp * CommonDefine.FightValuePara.m_MaxHp);
        m_lblHeroCombatNum.text = iHeroCombat.ToString();

        // Level labels, activation labels and arrows of all three slots are cleared, since a
        // template has no learned or upgradable skills.
        for (int i = 0; i < 3; i++)
        {
            UILabel lblLevel = UIHelper.GetChild<UILabel>(m_btnHeroSkill[i].gameObject, "Lbl_SkillLevel");
            lblLevel.gameObject.SetActive(false);
            UILabel lblMask = UIHelper.GetChild<UILabel>(m_btnHeroSkill[i].gameObject, "Lbl_ActivateMask");
            lblMask.gameObject.SetActive(false);
            GameObject objArrow = UIHelper.GetChild(m_btnHeroSkill[i].gameObject, "Arrow");
            objArrow.SetActive(false);
        }

        int iSkillNum = 0;
        // Each template skill is looked up at the level stored in the template, and goes to slot
        // m_nIsBig - 1. Skills whose types fall outside 1 to 3 are skipped.
        foreach (var skill in specHeroDesc.m_skill)
        {
            SkillDesc skillDesc = DataManager.Instance.SkillDescContainer.GetData(skill.Key, skill.Value);

            iSkillNum = skillDesc.m_nIsBig - 1;
            if (iSkillNum < 0 || iSkillNum > 2)
            {
                continue;
            }

            m_btnHeroSkill[iSkillNum].gameObject.SetActive(true);
            m_lblHeroSkill[iSkillNum].gameObject.SetActive(true);

            UIHelper.SetSkillIcon(m_btnHeroSkill[iSkillNum].GetComponent<UISprite>(), skillDesc.m_strIcon);
            m_btnHeroSkill[iSkillNum].normalSprite = skillDesc.m_strIcon; //技能响应区域也是个sprite
            if (!m_sprHeroSkill[iSkillNum].isValid)
            {
                m_btnHeroSkill[iSkillNum].normalSprite = "none"; //解决没有技能缺没有删掉技能响应区域的问题
            }
            // The lock mask is always hidden for template skills.
            m_sprHeroSkillMask[iSkillNum].gameObject.SetActive(false);
            m_lblHeroSkill[iSkillNum].text = skillDesc.m_strName;
        }

        m_NoactivatedHeroSearch.DataUpdate(specHeroDesc);
        if (m_wgtHeroAttributeInfo != null)
        {
            m_wgtHeroAttributeInfo.UpdateNoActivatedHeroData(specHeroDesc);
        }

        //升级按钮红点提示,未激活的都是0星0阶,所以不需要红点提示
        m_sprHeroLevelUpStar.gameObject.SetActive(false);
        //升阶按钮红点提示
        m_sprHeroRankUpStar.gameObject.SetActive(false);
        m_btnAwaken.gameObject.SetActive(false);
        m_btnTalent.gameObject.SetActive(false);
        m_btnInherit.gameObject.SetActive(false);
    }
    #endregion

    #region 界面组件的事件

    // 退出到主场景
    private void OnBtnExitClick()
    {
        // Sets the manager's m_bNeedUpdateTeam before hiding. Hiding then runs OnHide, which
        // clears the lists and the listeners.
        GamePlayer.Instance.GetHeroManager().m_bNeedUpdateTeam = true;

        GUIManager.Instance.HideView<HeroInfo>();
    }

    /// <summary>
    /// 技能按钮事件，可能是技能升级界面，也可能是没开启界面
    /// </summary>
    private void OnBtnHeroSkillClick()
    {
        // The clicked slot is found from UIButton.current.name. An unknown name leaves effect
        // null, so nothing is opened further down.
        int index = -1;
        GameObject effect = null;
        switch (UIButton.current.name)
        {
            case "Btn_HeroSkillGroove_1":
                effect = m_btnHeroSkill[0].gameObject;
                index = 0;
                break;
            case "Btn_HeroSkillGroove_2":
                effect = m_btnHeroSkill[1].gameObject;

                index = 1;
                break;
            case "Btn_HeroSkillGroove_3":
                effect = m_btnHeroSkill[2].gameObject;
                index = 2;
                break;
            default:
                break;
        }

        int skillId = 0;
        HeroDesc heroDesc = null;
        // The description comes from the owned hero if one is selected, otherwise from the
        // template. The first skill whose m_nIsBig equals the slot number gives skillId, and 0
        // means no skill, which ends the click.
        if (m_SpecHero != null)
        {
            heroDesc = m_SpecHero.BaseData;
        }
        else if (m_SpecHeroDesc != null)
        {
            heroDesc = m_SpecHeroDesc;
        }
        foreach (var skill in heroDesc.m_skill)
        {
            var skillDesc = DataManager.Instance.SkillDescContainer.GetData(skill.Key, skill.Value);
            if (skillDesc.m_nIsBig == index + 1)
            {
                skillId = skillDesc.m_nId;
                break;
            }
        }
        if (skillId == 0)
        {
            return;
        }

        // The level stays 1 unless an owned hero has learned the skill. The (id, level) pair must
        // be in SkillDescDic before anything opens.
        int skillLevel = 1;
        if (m_SpecHero != null && m_SpecHeroDesc == null && m_SpecHero.SkillData.ContainsKey(skillId))
        {
            skillLevel = m_SpecHero.SkillData[skillId].Level;
        }

        var tempSkill = new KeyValuePair<int, int>(skillId, skillLevel);
        if (DataManager.Instance.SkillDescContainer.SkillDescDic.ContainsKey(tempSkill))
        {
            var skillDesc = DataManager.Instance.SkillDescContainer.GetData(skillId, skillLevel);
            if (effect != null)
            {
                // For this player's owned hero, a learned skill opens SkillOperateView with
                // LEVEL_UP and an unlearned one with ACTIVATE. For this player's template, a tip
                // opens at level 10. For another player's hero, the tip uses the learned skill's
                // own id and level, or level 10 when it is unlearned.
                if (!_ifRequByOtherView)
                {
                    if (m_SpecHero != null && m_SpecHeroDesc == null)
                    {
                        if (m_SpecHero.SkillData.ContainsKey(skillDesc.m_nId)) //技能已激活
                        {
                            LogicEventDispatcher.Instance.SendLogicEventForce<SkillOperateView>(LogicEventType.SkillOperateView_Req, (int)SkillOperateView.Operation.LEVEL_UP, m_SpecHero.Uid, skillId);
                        }
                        else
                        {
                            LogicEventDispatcher.Instance.SendLogicEventForce<SkillOperateView>(LogicEventType.SkillOperateView_Req, (int)SkillOperateView.Operation.ACTIVATE, m_SpecHero.Uid, skillId);
                        }
                    }
                    else if (m_SpecHero == null && m_SpecHeroDesc != null)
                    {
                        UIHelper.ShowSkillTip(skillDesc.m_nId, 10);
                    }
                }
                else
                {
                    if (m_SpecHero != null && m_SpecHero.SkillData.ContainsKey(skillDesc.m_nId))
                    {
                        var skill1 = m_SpecHero.SkillData[skillDesc.m_nId];
                        UIHelper.ShowSkillTip(skill1.TempId, skill1.Level);
                    }
                    else
                    {
                        UIHelper.ShowSkillTip(skillDesc.m_nId, 10);
                    }
                }
            }
        }
    }
    

    /// <summary>
    /// 点击装备按钮主要为了关掉其他的挑界面
    /// </summary>
    public void OnBtnShowEquipmentClick(Equip specEquip,int index)
    {
        // Gets the clicked slot index and its equipment, or null for an empty slot. Clicking the
        // same slot again closes its widgets and resets m_CurBtnClickIndex to -1. Clicking another
        // slot opens the detail in whichever of the two widgets is not showing and hides the
        // other.
        m_SpecEquip = specEquip;
        if (m_SpecEquip != null)
        {
            // Both detail widgets are created together on first use, with the hero selected at
            // that moment.
            if (m_wgtEquipmentAttributeInfo[0] == null && m_wgtEquipmentAttributeInfo[1] == null)
            {
                m_wgtEquipmentAttributeInfo[0] = new EquipAttributeWidget(m_wgtEquipmentAttribute[0].transform, m_SpecHero, this, index);
                m_wgtEquipmentAttributeInfo[1] = new EquipAttributeWidget(m_wgtEquipmentAttribute[1].transform, m_SpecHero, this, index);
            }

            // Closes every other panel first but leaves the equipment widgets and their flags for
            // the toggle logic below.
            HideAllView("Equip");

            if (m_HeroEquipWgt.m_CurBtnClickIndex == index)
            {
                if (_ifEquipmentAttributeShow)
                {
                    m_wgtEquipmentAttributeInfo[0].HideView();
                    _ifEquipmentAttributeShow = false;
                }

                if (_ifEquipmentAttributeShow_2)
                {
                    m_wgtEquipmentAttributeInfo[1].HideView();
                    _ifEquipmentAttributeShow_2 = false;
                }

                m_HeroEquipWgt.m_CurBtnClickIndex = -1;
                ShowArrow();
            }
            else
            {
                if (_ifEquipmentAttributeShow && !_ifEquipmentAttributeShow_2)
                {
                    m_wgtEquipmentAttributeInfo[0].HideView();
                    m_wgtEquipmentAttributeInfo[1].ShowView(m_SpecEquip, index);
                    _ifEquipmentAttributeShow = false;
                    _ifEquipmentAttributeShow_2 = true;
                }
                else if (!_ifEquipmentAttributeShow && _ifEquipmentAttributeShow_2)
                {
                    m_wgtEquipmentAttributeInfo[0].ShowView(m_SpecEquip, index);
                    m_wgtEquipmentAttributeInfo[1].HideView();
                    _ifEquipmentAttributeShow = true;
                    _ifEquipmentAttributeShow_2 = false;
                }
                else if (!_ifEquipmentAttributeShow && !_ifEquipmentAttributeShow_2)
                {
                    m_wgtEquipmentAttributeInfo[0].ShowView(m_SpecEquip, index);
                    _ifEquipmentAttributeShow = true;
                }

                HideArrow();
                m_HeroEquipWgt.m_CurBtnClickIndex = index;
            }
        }
        else
        {
            // An empty slot uses the wear widget pair instead. A repeated click toggles: open
            // widgets are closed, and if none was open, widget 0 opens.
            if (m_EquipWearWidget[0] == null || m_EquipWearWidget[1] == null)
            {
                m_EquipWearWidget[0] = new EquipWearWidget(m_wgtEquipWearList[0].transform, m_SpecHero, this);
                m_EquipWearWidget[1] = new EquipWearWidget(m_wgtEquipWearList[1].transform, m_SpecHero, this);

            }
            HideAllView("EquipWear");

            if (m_HeroEquipWgt.m_CurBtnClickIndex == index)
            {
                if (_ifEquipWearShow_1 || _ifEquipWearShow_2)
                {
                    m_EquipWearWidget[0].HideView();
                    _ifEquipWearShow_1 = false;
                    m_EquipWearWidget[1].HideView();
                    _ifEquipWearShow_2 = false;
                }
                else if (!_ifEquipWearShow_1 && !_ifEquipWearShow_2)
                {
                    m_EquipWearWidget[0].ShowView(index, m_SpecHero);
                    _ifEquipWearShow_1 = true;
                }

                m_HeroEquipWgt.m_CurBtnClickIndex = -1;
                ShowArrow();

            }
            else
            {
                if (_ifEquipWearShow_1 && !_ifEquipWearShow_2)
                {
                    m_EquipWearWidget[0].HideView();
                    m_EquipWearWidget[1].ShowView(index, m_SpecHero);
                    _ifEquipWearShow_1 = false;
                    _ifEquipWearShow_2 = true;
                }
                else if (!_ifEquipWearShow_1 && _ifEquipWearShow_2)
                {
                    m_EquipWearWidget[0].ShowView(index, m_SpecHero);
                    m_EquipWearWidget[1].HideView();
                    _ifEquipWearShow_1 = true;
                    _ifEquipWearShow_2 = false;
                }
                else if (!_ifEquipWearShow_1 && !_ifEquipWearShow_2)
                {
                    m_EquipWearWidget[0].ShowView(index, m_SpecHero);
                    _ifEquipWearShow_1 = true;
                }

                HideArrow();
                m_HeroEquipWgt.m_CurBtnClickIndex = index;
            }
        }
    }

    /// <summary>
    /// Re-enables equipment interaction on the strip and on any detail widgets already created.
    /// InitActivatedHeroData calls it after each owned hero is laid out.
    /// </summary>
    private void EnableEquipmentButton()
    {
        if (m_HeroEquipWgt != null)
        {
            m_HeroEquipWgt.EnableEquipmentButton();
        }

        for (int i = 0; i < 2; i++)
        {
            if (m_wgtEquipmentAttributeInfo[i] != null)
            {
                m_wgtEquipmentAttributeInfo[i].EnableOperate();
            }
        }

    }

    /// <summary>
    /// Opens the wear list for the given slot without the toggle-off of OnBtnShowEquipmentClick,
    /// swapping between the two wear widgets the same way and marking the slot as clicked.
    /// </summary>
    public void ShowEquipWearWidget(int index)
    {
        if (m_EquipWearWidget[0] == null || m_EquipWearWidget[1] == null)
        {
            m_EquipWearWidget[0] = new EquipWearWidget(m_wgtEquipWearList[0].transform, m_SpecHero, this);
            m_EquipWearWidget[1] = new EquipWearWidget(m_wgtEquipWearList[1].transform, m_SpecHero, this);
        }

        HideAllView("EquipWear");

        if (_ifEquipWearShow_1 && !_ifEquipWearShow_2)
        {
            m_EquipWearWidget[0].HideView();
            m_EquipWearWidget[1].ShowView(index, m_SpecHero);
            _ifEquipWearShow_1 = false;
            _ifEquipWearShow_2 = true;
        }
        else if (!_ifEquipWearShow_1 && _ifEquipWearShow_2)
        {
            m_EquipWearWidget[0].ShowView(index, m_SpecHero);
            m_EquipWearWidget[1].HideView();
            _ifEquipWearShow_1 = true;
            _ifEquipWearShow_2 = false;
        }
        else if (!_ifEquipWearShow_1 && !_ifEquipWearShow_2)
        {
            m_EquipWearWidget[0].ShowView(index, m_SpecHero);
            _ifEquipWearShow_1 = true;
        }

        HideArrow();
        m_HeroEquipWgt.m_CurBtnClickIndex = index;
    }

    /// <summary>
    /// 显示属性面板
    /// </summary>
    private void OnBtnShowAttributeClick()
    {
        // Toggles the attribute widget. Opening loads owned or template data according to
        // _ifActive and hides the arrows and the equipment strip; closing restores them.
        m_wgtHeroAttribute.gameObject.SetActive(true);

        if (m_wgtHeroAttributeInfo == null)
        {
            m_wgtHeroAttributeInfo = new HeroAttributeWidget(m_wgtHeroAttribute.transform);
        }

        // HideAllView gets this panel's own tag, so every other panel closes while this one keeps
        // its flag for the toggle check below. HideAllView also shows the arrows and the strip
        // again, which the opening branch then hides.
        HideAllView("Hero");

        if (_ifHeroAttributeShow)
        {
            m_wgtHeroAttributeInfo.HideView();
            _ifHeroAttributeShow = false;
            ShowArrow();
            if (_ifActive && m_HeroEquipWgt != null)
            {
                m_HeroEquipWgt.ShowView();
            }
        }
        else
        {
            m_wgtHeroAttributeInfo.ShowView();
            if (_ifActive)
            {
                m_wgtHeroAttributeInfo.UpdateActivatedHeroData(m_SpecHero);
            }
            else
            {
                m_wgtHeroAttributeInfo.UpdateNoActivatedHeroData(m_SpecHeroDesc);
            }

            _ifHeroAttributeShow = true;
            HideArrow();
            if (_ifActive && m_HeroEquipWgt != null)
            {
                m_HeroEquipWgt.HideView();
            }

        }
        AudioManager.Instance.Play2DSound("Sound_130026");
    }

    /// <summary>
    /// 显示英雄升级界面
    /// </summary>
    private void OnBtnLevelUpClick()
    {
        //没满等级才可以升级
        if (DataManager.Instance.HeroUpDescContainer.GetHeroUpData(m_SpecHero.Level)!=null)
        {
            // Reaching here means the level table has an entry for the current level. The widget
            // is created once with the hero of that moment and later gets the current hero through
            // ShowView.
            m_wgtHeroLevelUp.SetActive(true);

            if (m_HeroLevelUpInfo == null)
            {
                m_HeroLevelUpInfo = new HeroLevelUp(m_wgtHeroLevelUp.transform, m_SpecHero);
            }

            HideAllView("LevelUp");

            if (_ifHeroLevelUpInfoShow)
            {
                m_HeroLevelUpInfo.HideView();
                _ifHeroLevelUpInfoShow = false;
                ShowArrow();
                if (_ifActive && m_HeroEquipWgt != null)
                {
                    m_HeroEquipWgt.ShowView();
                }
            }
            else
            {
                if (_ifActive && m_HeroEquipWgt != null)
                {
                    m_HeroEquipWgt.HideView();
                }
                
                m_HeroLevelUpInfo.ShowView(m_SpecHero);
                _ifHeroLevelUpInfoShow = true;
                HideArrow();
            }

            // The guide event is sent on every open or close of the level-up panel.
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent,"OnClickHeroLevelUp");
            AudioManager.Instance.Play2DSound("Sound_130026");
        }
        else
        {
            GUIManager.Instance.ShowPopView("ReachMaxLevel");
        }
    }

    private void OnBtnRankUpClick()
    {
        if (m_SpecHero.Rank <= 27)  //九星右右阶 9*3 = 27
        {
            // Creation and toggling work as for level-up. Closing also hides the rank-up widget's
            // own hero search when it exists, and the guide event is sent only on opening.
            m_wgtHeroRankUp.SetActive(true);

            if (m_HeroRankUpInfo == null)
            {
                m_HeroRankUpInfo = new HeroRankUp(m_wgtHeroRankUp.transform,m_SpecHero);
            }

            HideAllView("RankUp");

            if (_ifHeroRankUpInfoShow)
            {
                m_HeroRankUpInfo.HideView();

                if (m_HeroRankUpInfo.m_ActivatedHeroSearch != null)
                {
                   m_HeroRankUpInfo.m_ActivatedHeroSearch.HideView();
                }

                _ifHeroRankUpInfoShow = false;
                ShowArrow();
                if (_ifActive && m_HeroEquipWgt != null)
                {
                    m_HeroEquipWgt.ShowView();
                }
            }
            else
            {
                m_HeroRankUpInfo.ShowView(m_SpecHero);
                _ifHeroRankUpInfoShow = true;
                HideArrow();
                if (_ifActive && m_HeroEquipWgt != null)
                {
                    m_HeroEquipWgt.HideView();
                }

                LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent,"ClickQualityUpBtn");
            }
            AudioManager.Instance.Play2DSound("Sound_130026");
        }
        else
        {
            GUIManager.Instance.ShowPopView("ReachStarMaxNum");
        }
    }

    /// <summary>
    /// 战技操作界面
    /// </summary>
    private void OnBtnInnateSkillClick()
    {
        // Unlike level-up and rank-up there is no gate here, and the guide event is sent before
        // the toggle on every click.
        if (m_HeroInnateSkill == null)
        {
            m_HeroInnateSkill = new HeroInnateSkill(m_wgtHeroInnateSkill);
        }

        HideAllView("InnateSkill");

        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent,"ClickFightSkill");

        if (_ifInnateSkillShow)
        {
            m_HeroInnateSkill.HideView();
            _ifInnateSkillShow = false;
            ShowArrow();
            if (_ifActive && m_HeroEquipWgt != null)
            {
                m_HeroEquipWgt.ShowView();
            }
        }
        else
        {
            m_HeroInnateSkill.ShowView(m_SpecHero);
            _ifInnateSkillShow = true;
            HideArrow();
            if (_ifActive && m_HeroEquipWgt != null)
            {
                m_HeroEquipWgt.HideView();
            }

        }

        AudioManager.Instance.Play2DSound("Sound_130026");
    }

    /// <summary>
    /// Only ShowArrow brings the arrows back, after checking the list sizes.
    /// </summary>
    public void HideArrow()
    {
        m_btnNextHero.gameObject.SetActive(false);
        m_btnPreHero.gameObject.SetActive(false);
    }

    /// <summary>
    /// The arrows return only when one of the lists has more than one entry, so a single hero keeps
    /// them hidden after panels close.
    /// </summary>
    public void ShowArrow()
    {
        if (m_ActivatedHeroList.Count > 1 || m_NoActivatedHeroList.Count > 1)
        {
            m_btnNextHero.gameObject.SetActive(true);
            m_btnPreHero.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Closes every sub-panel, because no panel uses the tag "All", and clears the strip's clicked
    /// slot. It runs on a container click and after each carousel move.
    /// </summary>
    private void RefreshView()
    {
        HideAllView("All");
        m_HeroEquipWgt.m_CurBtnClickIndex = -1;
    }

    /// <summary>
    /// Closes each open panel whose tag differs from target and clears its flag. Closing the
    /// level-up, attribute, rank-up or innate panel also clears m_CurBtnClickIndex. Whatever the
    /// target, the strip is then shown for owned heroes and the arrows are checked again.
    /// </summary>
    private void HideAllView(string target)
    {
        if (_ifHeroLevelUpInfoShow && target != "LevelUp")
        {
            m_HeroLevelUpInfo.HideView();
            _ifHeroLevelUpInfoShow = false;
            m_HeroEquipWgt.m_CurBtnClickIndex = -1;
        }

        if (_ifEquipmentAttributeShow && target != "Equip")
        {
            m_wgtEquipmentAttributeInfo[0].HideView();
            _ifEquipmentAttributeShow = false;
        }

        if (_ifEquipmentAttributeShow_2 && target != "Equip")
        {
            m_wgtEquipmentAttributeInfo[1].HideView();
            _ifEquipmentAttributeShow_2 = false;
        }

        if (_ifHeroAttributeShow && target != "Hero")
        {
            m_wgtHeroAttributeInfo.HideView();
            _ifHeroAttributeShow = false;
            m_HeroEquipWgt.m_CurBtnClickIndex = -1;
        }

        if (_ifHeroRankUpInfoShow && target != "RankUp")
        {
            m_HeroRankUpInfo.HideView();
            if (m_HeroRankUpInfo.m_ActivatedHeroSearch != null)
            {
                m_HeroRankUpInfo.m_ActivatedHeroSearch.HideView();
            }
            _ifHeroRankUpInfoShow = false;
            m_HeroEquipWgt.m_CurBtnClickIndex = -1;
        }

        if (_ifEquipWearShow_1 && target != "EquipWear")
        {
            m_EquipWearWidget[0].HideView();
            _ifEquipWearShow_1 = false;
        }

        if (_ifEquipWearShow_2 && target != "EquipWear")
        {
            m_EquipWearWidget[1].HideView();
            _ifEquipWearShow_2 = false;
        }

        if (_ifInnateSkillShow && target != "InnateSkill")
        {
            m_HeroInnateSkill.HideView();
            _ifInnateSkillShow = false;
            m_HeroEquipWgt.m_CurBtnClickIndex = -1;
        }

        if (_ifActive && m_HeroEquipWgt != null)
        {
            m_HeroEquipWgt.ShowView();
        }

        ShowArrow();
    }

    /// <summary>
    /// Called from OnHide. Each widget already created is refreshed and its flag cleared, the value
    /// change view is closed and the strip is refreshed for owned heroes, so the next show starts
    /// from refreshed widgets.
    /// </summary>
    private void ResetView()
    {
        if (m_wgtHeroAttributeInfo != null)
        {
            m_wgtHeroAttributeInfo.RefreshView();
            _ifHeroAttributeShow = false;
        }

        if (m_wgtEquipmentAttributeInfo != null)
        {
            if (m_wgtEquipmentAttributeInfo[0] != null)
            {
                m_wgtEquipmentAttributeInfo[0].RefreshView();
            }

            if (m_wgtEquipmentAttributeInfo[1] != null)
            {
                m_wgtEquipmentAttributeInfo[1].RefreshView();
            }
            _ifEquipmentAttributeShow = false;
        }

        if (m_HeroLevelUpInfo != null)
        {
            m_HeroLevelUpInfo.RefreshView();
            _ifHeroLevelUpInfoShow = false;
        }

        if (m_HeroRankUpInfo != null)
        {
            m_HeroRankUpInfo.RefreshView();
            if (m_HeroRankUpInfo.m_ActivatedHeroSearch != null)
            {
                m_HeroRankUpInfo.m_ActivatedHeroSearch.RefreshView();
            }
            _ifHeroRankUpInfoShow = false;
        }

        if (m_EquipWearWidget != null)
        {
            if (m_EquipWearWidget[0] != null)
            {
                m_EquipWearWidget[0].RefreshView();
                _ifEquipWearShow_1 = false;
            }
            if (m_EquipWearWidget[1] != null)
            {
                m_EquipWearWidget[1].RefreshView();
                _ifEquipWearShow_2 = false;
            }
        }

        if (m_HeroInnateSkill != null)
        {
            m_HeroInnateSkill.RefreshView();
            _ifInnateSkillShow = false;
        }
        GUIManager.Instance.HideView<ValueChangeView>();

        if (_ifActive && m_HeroEquipWgt != null)
        {
            m_HeroEquipWgt.RefreshView();
        }

        ShowArrow();
        m_HeroEquipWgt.m_CurBtnClickIndex = -1;
    }
    #endregion

    #region 战力显示变化
    /// <summary>
    /// 需要显示战力变化，和设置变化前的战力
    /// </summary>
    public void CacheOriginFightValue()
    {
        // Call this before leaving for a screen that changes the selected hero. m_SpecHero must be
        // set, and its current fight value is kept for ShowValueChange.
        m_bNeedShowValueChange = true;
        m_OriginFightValue = m_SpecHero.FightValue;
    }

    /// <summary>
    /// 下次显示界面的时候显示
    /// </summary>
    private void ShowValueChange()
    {
        // Runs only from the m_bInit branch of OnShow. It shows the change from the cached value
        // to the current one once, for example 900 cached and 980 now, then clears the flag.
        if (m_bNeedShowValueChange)
        {
            m_bNeedShowValueChange = false;
            //设置战力变化
            m_CurFightValue = m_SpecHero.FightValue;
            GUIManager.Instance.ShowValueChangeView(m_lblHeroCombatNum, m_OriginFightValue, m_CurFightValue, false);
        }
    }
    #endregion
    /// <summary>
    /// Checks run in this order: the version flag, then that this player's owned hero is shown, the
    /// Inherit feature unlock, a rank above 0 and no awakening. Each failed check shows its own
    /// popup, except that other views and templates do nothing.
    /// </summary>
    private void OnBtnInheritClick()
    {
        if (!VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.Open_HeroInherit))
        {
            GUIManager.Instance.ShowPopView("FunctionNotOpenYet");
            return;
        }
        if (m_SpecHero != null && m_SpecHeroDesc == null && !_ifRequByOtherView)
        {
            if (GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.Inherit))
            {
                if (m_SpecHero.Rank>0)
                {
                    if (m_SpecHero.Awoke <= 0)
                        LogicEventDispatcher.Instance.SendLogicEventForce<HeroInheritView>(LogicEventType.HeroInheritView_Show, m_SpecHero);
                    else   //觉醒过就无法继承
                        GUIManager.Instance.ShowPopView("AwakeHeroCannotInherit");
                }
                else
                {
                    GUIManager.Instance.ShowPopView("HeroRankNotEnough");
                }
            }
            else
            {
                GUIManager.Instance.ShowPopView("OpenOnSpecLevel", 20);
            }
        }
        
    }

    /// <summary>
    /// Only the version flag is checked here. The talent view opens for this player's owned hero,
    /// and nothing happens in any other case.
    /// </summary>
    private void OnBtnTalentClick()
    {
        if (!VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.Open_HeroTalent))
        {
            GUIManager.Instance.ShowPopView("OpenNextVersion");
            return;
        }
        if (m_SpecHero != null && m_SpecHeroDesc == null && !_ifRequByOtherView)
        {
            GamePlayer.Instance.GetHeroManager().ShowTalentView(m_SpecHero);
        }
    }

    //英雄觉醒按钮
    private void OnBtnAwakenClick()
    {
        // Checks the version flag, then the colour, the awaken count and the rank in that order,
        // and shows a popup for the first check that fails.
        if (!VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.Open_HeroAwakening))
        {
            GUIManager.Instance.ShowPopView("OpenNextVersion");
            return;
        }
        if (m_SpecHero.Color == 4)
        {
            GUIManager.Instance.ShowPopView("AwakeNeedLowerThenOrange");
            return;
        }
        if (m_SpecHero.Awoke >= VersionDifferenceConstantManager.Instance.GetHeroAwokeMaxTime())
        {
            GUIManager.Instance.ShowPopView("AwakeOnlyOneTime");
            return;
        }
        int needRank = DataManager.Instance.HeroAwokeDescContainer.GetNeedRank(m_SpecHero.Color);
        if (m_SpecHero.Rank >= needRank)
        {
            GamePlayer.Instance.GetHeroManager().ShowAwakenView(m_SpecHero);
        }
        else
        {
            // The rank popup splits the needed rank into stars through GetStarByRank and a
            // remainder of needRank % 3, shown as "+n". For example, a needed rank of 8 gives
            // "+2", while 9 gives no suffix.
            int needStar = UIHelper.GetStarByRank(needRank);
            int needJie = needRank % 3;
            string addJieString = string.Empty;
            if (needJie != 0)
            {
                addJieString = string.Format("+{0}",needJie);
            }
            GUIManager.Instance.ShowPopView("AwakeNeedRank",needStar,addJieString);
        }
    }

    private void OnShowShare()
    {
        // Sharing works only for a selected hero that is in the owned list, so templates and an
        // empty selection share nothing.
        if (m_ActivatedHeroList.Contains(m_SpecHero))
        {
            ShareManager.Instance.ShareHeroGet(m_SpecHero.TempId, ShareType.ShareHero);
        }
    }
}
