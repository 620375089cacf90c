/*
 * Runs the battle HUD. Init looks up the NGUI widgets and shows or hides buttons for the current
 * battle type. It also subscribes to logic events, and OnReceiveLogicEvent then handles each one
 * in a chain of branches on its type. Army_Create builds an overlay object (ArmyInfo, GateInfo or
 * TowerInfo) for each battle object and keys it by that object in one of six dictionaries. Later
 * HP, camera, selection, kill and despawn events look the overlay up in those dictionaries to
 * update or remove it. The nested helper classes each own their widgets and read FightData
 * directly. Time.timeScale is shared state: dialogs and the auto tip set it to 0, and closing them
 * sets it back to 2 or 1 from FightData.gameSpeedUp.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// A view driven by the base class through Init, OnShow, OnDestroy and OnReceiveLogicEvent. Every
/// event listed at the end of Init is handled by a branch of OnReceiveLogicEvent.
/// </summary>
public class FightView:IView
{
    #region 战斗界面声明
    /// <summary>
    /// Created in Init only if still null, filled from the level table by UpdateInfo, and later
    /// recoloured by FightData_StarCheck events.
    /// </summary>
    private StarConditionInfo m_StarConditionInfo;      //关卡条件信息
    /// <summary>
    /// Timer label helper. FightData_TimeMode events set its mode and limit, and FightUI_TIME
    /// events pass it the elapsed battle time.
    /// </summary>
    private ScheduleData m_ScheduleData;                //回合信息

    /// <summary>
    /// Root of the in-battle HUD. It is hidden in Init, shown on UI_Fight_Normal and hidden again
    /// while a big-skill camera (UI_Skill_Cast_Start) plays.
    /// </summary>
    private GameObject m_objMyHero_Pnl;                                     //英雄玩法的主界面

    /// <summary>
    /// Trial panel, activated only when the battle type is BT_TRIAL.
    /// </summary>
    private GameObject m_objTrial;                                          //试炼界面 

    #endregion

    #region 战斗UI声明
    /// <summary>
    /// Public so that the nested ArmyInfo.Despawn can return its pooled HP bar and arrow. OnDestroy
    /// sets it to null.
    /// </summary>
    public PathologicalGames.SpawnPool m_ArmyUISpawnPool;                   //界面血条pool
    /// <summary>
    /// The same object as the pool. It is refreshed after every Army_Create so that newly spawned
    /// widgets are redrawn.
    /// </summary>
    private UIPanel m_ArmyUISpawnPanel;                                     //血条的panel

    /// <summary>
    /// Self-side armies mapped to their overlays. Entries are added on Army_Create and removed on
    /// Milis_Despawn. Dictionary.Add throws if the same army is created twice.
    /// </summary>
    public Dictionary<Army, ArmyInfo> soldierGroup = new Dictionary<Army, ArmyInfo>();
    /// <summary>
    /// Armies of every side other than SIDE_Self, because Army_Create sends all non-self sides to
    /// this dictionary.
    /// </summary>
    public Dictionary<Army, ArmyInfo> enemyGroup = new Dictionary<Army, ArmyInfo>();
    /// <summary>
    /// Self-side gates. Entries are removed on Milis_Despawn and moved on every Camera_Move.
    /// </summary>
    public Dictionary<BGate, GateInfo> allyGate = new Dictionary<BGate, GateInfo>();
    /// <summary>
    /// Gates of every non-self side.
    /// </summary>
    public Dictionary<BGate, GateInfo> enemyGate = new Dictionary<BGate, GateInfo>();
    /// <summary>
    /// Self-side towers, handled like allyGate.
    /// </summary>
    public Dictionary<BTower, TowerInfo> allyTower = new Dictionary<BTower, TowerInfo>();
    /// <summary>
    /// Towers of every non-self side.
    /// </summary>
    public Dictionary<BTower, TowerInfo> enemyTower = new Dictionary<BTower, TowerInfo>();
    #endregion

    #region 英雄玩法界面声明
    /// <summary>
    /// Bottom-right command area. Army_Skill_Show events toggle it, and it stays hidden for
    /// BT_FIRST_BATTLE.
    /// </summary>
    private GameObject m_objRightBottom;                                    //英雄玩法右下角指令位置
    /// <summary>
    /// Command panel handed only to self-side ArmyInfo objects. They show it when selected and hide
    /// it when unselected.
    /// </summary>
    private GameObject m_objCurrentHeroCommand;                             //当前英雄的指令
    /// <summary>
    /// Skill button template. ArmyInfo clones it once for each self hero that has a big active
    /// skill.
    /// </summary>
    private GameObject m_objHeroSkill;                                      //主动技能
    /// <summary>
    /// Self portrait template. InitHeadPortarit clones it beside itself in the same grid.
    /// </summary>
    private GameObject m_sprSelfPortarit;                                   //左上角当前英雄的头像
    /// <summary>
    /// Enemy portrait template. It is cloned only in PM_MOBA play mode.
    /// </summary>
    private GameObject m_sprEnemyPortarit;                                  //左上角敌军的头像

    /// <summary>
    /// Intrusion panel showing the caster's card and flag while a big skill is cast.
    /// </summary>
    private LuanRuInfo m_LuanRuInfo;                                        //乱入消息框
    #endregion

    /// <summary>
    /// Auto toggle button. It is hidden when the control type is not CT_Player and in the first
    /// battle.
    /// </summary>
    private GameObject m_objBtnAuto;                                        //自动按钮
    /// <summary>
    /// Holds the child named NotAuto. SetAutoButton activates it when auto is on.
    /// </summary>
    private UISprite m_sprAuto;                                             //自动打开的样子
    /// <summary>
    /// Holds the child named Auto. SetAutoButton activates it when auto is off.
    /// </summary>
    private UISprite m_sprNotAuto;                                          //自动没有打开的样子
    /// <summary>
    /// Notice played by AutoOrNot when a guided battle runs and auto fight is still locked.
    /// </summary>
    private GameObject m_objAutoNotOpen;                                    //自动功能没有开启的显示
    /// <summary>
    /// Fade on the locked notice. It is reset before every replay so repeated taps restart it.
    /// </summary>
    private TweenAlpha m_taAutoNotOpen;                                     //自动做没有开启显示的动画
    private UILabel m_lblAutoOpenTip;                                       //自动没有开启的提示文本

    /// <summary>
    /// Star condition panel. StarConditionInfo takes it as its root.
    /// </summary>
    private GameObject m_objStarCondition;                                  //五角星背景
    /// <summary>
    /// Star condition button. It is shown only in BT_PVE battles, and its click only sets a guide
    /// flag.
    /// </summary>
    private GameObject m_btnStarCondition;                                  //五角星的按钮
    /// <summary>
    /// Timer area. ScheduleData takes it as its root.
    /// </summary>
    private GameObject m_objTime;                                           //回合信息
    /// <summary>
    /// Start flash, activated by UI_Fight_Start.
    /// </summary>
    private GameObject m_objStart;                                          //开始准备的时候的闪烁
    /// <summary>
    /// Overlay shown while auto fight is on, set in OnShow and whenever AutoOrNot toggles.
    /// </summary>
    private GameObject m_objAutoFightMask;                                  //自动战斗的时候的Mask
    /// <summary>
    /// PVP boundary mask, played once by ShowPvpMask.
    /// </summary>
    private GameObject m_objPvpMask;                                        //pvp的多边形mask
    /// <summary>
    /// Label that briefly shows the skill range limit text.
    /// </summary>
    private UILabel m_lblUnableCastSkillMask;                               //当前战斗不能释放技能
    /// <summary>
    /// Surrender button. It is shown by default and hidden for several battle types and during
    /// battle guides.
    /// </summary>
    private UIButton m_btnSurrender;										//撤退按钮
    /// <summary>
    /// Exit button. It is shown for trial, arena copy and, once the boss closes, world boss
    /// battles.
    /// </summary>
    private UIButton m_btnExit;											    //退出按钮
    /// <summary>
    /// Grid of the bottom-left buttons. Init repositions it after toggling them so hidden buttons
    /// leave no gap.
    /// </summary>
    private UIGrid m_girdLeftButton;                                        //左下角的按钮们
    
    /// <summary>
    /// Double-speed button. SetAutoButton shows it only while auto is on.
    /// </summary>
    private GameObject m_speedUpObj;                                        //加速的界面
    /// <summary>
    /// Sprite whose name switches between the 1x and 2x icons.
    /// </summary>
    private UISprite m_speedUpSprite;                                       //加速按钮的图片

    /// <summary>
    /// Current trial score. UpdateTrailScore writes it.
    /// </summary>
    private UILabel m_lblCurTrailScore;                                     //试炼当前积分
    //现存buff控件
    private List<UIEventListener> m_buffEventList;                          //buff按钮
    /// <summary>
    /// Score-cost labels for the next buff level, one per slot.
    /// </summary>
    private List<UILabel> m_buffJifengList;                                 //buff积分
    /// <summary>
    /// Current level labels, one per slot.
    /// </summary>
    private List<UILabel> m_buffLvList;                                     //buff等级
    /// <summary>
    /// Effect description labels, one per slot.
    /// </summary>
    private List<UILabel> m_buffEffectList;                                 //buff效果
    /// <summary>
    /// Arrows marking a slot as affordable. UpdateTrailScore toggles them.
    /// </summary>
    private List<GameObject> m_objTrialArrowList;                           //buff箭头

    /// <summary>
    /// Shows current wave out of total waves.
    /// </summary>
    private UILabel m_lblCurEnemyWave;                                      //当前敌人波数
    /// <summary>
    /// Shows heroes still alive in a trial.
    /// </summary>
    private UILabel m_lblCurArmyAliveNum;                                   //当前存活英雄数量
    /// <summary>
    /// Shows heroes dead in a trial, including deaths cached by the trial manager.
    /// </summary>
    private UILabel m_lblCurArmyDeadNum;                                    //当前死亡英雄数量

    /// <summary>
    /// Root of the coin multi-kill copy UI. It is activated only for BT_FUBEN_HANSHIBAOKU.
    /// </summary>
    private GameObject m_objFuben_1;                                        //铜钱暴击副本
    /// <summary>
    /// Multi-kill counter panel. It stays hidden until the kill count is nonzero and hides again
    /// when its slider runs out.
    /// </summary>
    private GameObject m_objMultiKill;                                      //多杀面板
    /// <summary>
    /// Current multi-kill count.
    /// </summary>
    private UILabel m_lblCurMultiKillNum;                                   //当前多杀数量
    /// <summary>
    /// Best multi-kill count so far.
    /// </summary>
    private UILabel m_lblMaxMultiKillNum;                                   //最大多杀数量
    /// <summary>
    /// Kills needed for the next buff level.
    /// </summary>
    private UILabel m_lblNextLevelMultiKillNum;                             //下一级所需数量
    /// <summary>
    /// Current buff description, or a no-buff text at level 0.
    /// </summary>
    private UILabel m_lblCurMultiKillBuff;                                  //当前磅礴属性
    /// <summary>
    /// Next buff description. It is blank at the maximum level 10.
    /// </summary>
    private UILabel m_lblNextMultiKillBuff;                                 //下一个磅礴属性
    /// <summary>
    /// Animation replayed on every update with a nonzero kill count.
    /// </summary>
    private Animation m_aniMultiKillNum;                                    //多杀数字的动画
    /// <summary>
    /// Countdown slider. It is set to 1 on each update and drained by UpdateMultiKillNumCD.
    /// </summary>
    private UISlider m_sldMultiKillNum;                                     //多杀剩余时间
    /// <summary>
    /// Coin total label. UpdateTongQianNum eases it toward the real total.
    /// </summary>
    private UILabel m_caibaolueduoshuNum;                                   //副本内得铜钱

    /// <summary>
    /// Inactive particle template. It is cloned and flown to the coin label on every
    /// Fuben1_Info_Kill.
    /// </summary>
    private GameObject m_objLizi;                                           //铜钱粒子特效
    
    /// <summary>
    /// Shared skill detail popup. Every ArmyInfo gets the same object and fills it on long press.
    /// </summary>
    private GameObject m_skillDetals;                                       //主动技能的描述
    
    /// <summary>
    /// Red screen overlay. Camera_Move shows it while the current army's HP fraction is above 0 and
    /// below 0.15.
    /// </summary>
    private UITexture m_ScreenEffect;                                       //屏幕红色特效
    private bool isCheckedGuide;

    /// <summary>
    /// Fade on the unable-to-cast label, reset before every replay.
    /// </summary>
    private TweenAlpha m_TweenAlpha_Unable;

    /// <summary>
    /// Set once the PVP mask has been scheduled, so later UI_Fight_Normal events do not schedule it
    /// again.
    /// </summary>
    private bool isPvpMaskShow = false;

    #region 自动隐藏战斗提示
    /// <summary>
    /// Tip panel opened when auto is tapped before the function is unlocked. Showing it pauses
    /// time.
    /// </summary>
    private GameObject m_objAutoTip;                                     //自动页面中开启战斗提示
    /// <summary>
    /// Closes the tip and restores the time scale.
    /// </summary>
    private UIButton m_btnHideAutoTip;
    /// <summary>
    /// Tip text, filled from the FightAutoTip replace text.
    /// </summary>
    private UILabel m_lblAutoTip;
    #endregion

    #region 刷怪提示
    /// <summary>
    /// Root of the wave warning. ShowNextWave activates it and HideNextWave deactivates it.
    /// </summary>
    private GameObject m_objNewCurve;                                    //刷怪曲线特效
    /// <summary>
    /// Normal-wave text group.
    /// </summary>
    private GameObject m_objNormalWave;                                  //刷新怪物预警文字
    /// <summary>
    /// Text effect. It is registered for replay so ShowNextWave can restart it.
    /// </summary>
    private GameObject m_objNewCurveEffect;                              //刷新怪物文字特效效果
    /// <summary>
    /// Normal variant of the text effect.
    /// </summary>
    private GameObject m_objNewWave_normal;                              //刷新普通怪物文字特效效果
    /// <summary>
    /// Boss variant of the text effect. ShowNextWave deactivates it in both branches.
    /// </summary>
    private GameObject m_objNewWave_boss;                                //刷新精英怪物文字特效效果
    /// <summary>
    /// Boss-wave effect, also registered for replay.
    /// </summary>
    private GameObject m_objBossWave;                                    //boss波次提示
    /// <summary>
    /// Full-screen blocker. A tap on it ends the battle camera intro path.
    /// </summary>
    private GameObject m_objBlock;                                       //进入战斗点击屏蔽
    #endregion

	/// <summary>
	/// Finds every widget, wires the click handlers and applies per-battle-type visibility. The
	/// battle-type branches run after the defaults and override them. The listener registrations
	/// come last, so no logic event reaches OnReceiveLogicEvent before the widgets exist.
	/// </summary>
	protected override void Init()
    {
        NeedUpdate = true;
        m_IsStack = false;
        m_IsAudio = false;
        // The HUD starts hidden and appears when the first UI_Fight_Normal arrives.
        m_objMyHero_Pnl = GetChild("MyHero_Pnl");
        m_objMyHero_Pnl.SetActive(false);

        m_objRightBottom = GetChild("MyHero_Pnl/RightButtom");
        // The pool and the panel are fetched from the same object path.
        m_ArmyUISpawnPool = GetChild<PathologicalGames.SpawnPool>("MyHero_Pnl/Army_RealTimeHP/ArmyUIPool");
        m_ArmyUISpawnPanel = GetChild<UIPanel>("MyHero_Pnl/Army_RealTimeHP/ArmyUIPool");
        m_objCurrentHeroCommand = GetChild("MyHero_Pnl/RightButtom/Command");
        m_objHeroSkill = GetChild("MyHero_Pnl/RightButtom/Skills/Skill");
        m_sprSelfPortarit = GetChild("MyHero_Pnl/Wgt_HeadPortrait/Wgt_Self/Grid/Spr_Hero");
        m_sprEnemyPortarit = GetChild("MyHero_Pnl/Wgt_HeadPortrait/Wgt_Enemy/Grid/Spr_Hero");
        m_skillDetals = GetChild("MyHero_Pnl/SkillDetails");

        // The intrusion panel is wrapped once here and reused for every big-skill cast.
        GameObject objLuanrun = GetChild("Luanru");
        m_LuanRuInfo = new LuanRuInfo(objLuanrun);

        m_speedUpObj = GetChild("MyHero_Pnl/LeftButtom/2Speed");
        m_speedUpSprite = GetChild<UISprite>("MyHero_Pnl/LeftButtom/2Speed");
        m_girdLeftButton = GetChild<UIGrid>("MyHero_Pnl/LeftButtom/Grid");
        m_objBtnAuto = GetChild("MyHero_Pnl/LeftButtom/Grid/BtnAuto");
        m_sprAuto = GetChild<UISprite>("MyHero_Pnl/LeftButtom/Grid/BtnAuto/NotAuto");
        m_sprNotAuto = GetChild<UISprite>("MyHero_Pnl/LeftButtom/Grid/BtnAuto/Auto");
        m_objAutoNotOpen = GetChild("MyHero_Pnl/LeftButtom/Grid/BtnAuto/NotOpen");
        m_taAutoNotOpen = m_objAutoNotOpen.GetComponent<TweenAlpha>();
        m_lblAutoOpenTip = GetChild<UILabel>("MyHero_Pnl/LeftButtom/Grid/BtnAuto/NotOpen/Label");
        // The tip text comes from the replace-text table, keyed by FightAutoBtnTip.
        m_lblAutoOpenTip.text = UIHelper.GetReplaceText("FightAutoBtnTip");

        m_btnStarCondition = GetChild("MyHero_Pnl/LeftButtom/Grid/StarCondition");
        GameObject starConditionAnimation = UIHelper.GetChild(m_btnStarCondition, "BtnStarCondition");
        // The clickable star child only records the guide flag. The panel's visibility is not
        // changed here.
        UIEventListener.Get(starConditionAnimation).onClick = OnTogStarConditionChange;
        m_objStarCondition = GetChild("MyHero_Pnl/LeftButtom/StarCondition");
        m_btnSurrender = GetChild<UIButton>("MyHero_Pnl/LeftButtom/Grid/BtnSurrender");
        // NGUI buttons use EventDelegate lists, while plain objects use UIEventListener callbacks.
        EventDelegate.Add(m_btnSurrender.onClick,OnBtnSurrenderClick);
        m_btnExit = GetChild<UIButton>("MyHero_Pnl/LeftButtom/Grid/BtnExit");
        EventDelegate.Add(m_btnExit.onClick,OnBtnExitClick);
        m_objTime = GetChild("MyHero_Pnl/UpMiddle");
        m_objStart = GetChild("Start");
        m_objAutoFightMask = GetChild("MyHero_Pnl/Spr_AutoFightMask");
        m_objPvpMask = GetChild("MyHero_Pnl/Spr_PvpMask");
        m_lblUnableCastSkillMask = GetChild<UILabel>("MyHero_Pnl/Lbl_UnableToCastSkill");
        // Cached so ShowUnableCastSkill can restart the fade without looking it up again.
        m_TweenAlpha_Unable = m_lblUnableCastSkillMask.GetComponent<TweenAlpha>();

        UIButton tempButton = m_objBtnAuto.GetComponent<UIButton>() as UIButton;
        EventDelegate.Add(tempButton.onClick, AutoOrNot);
        // The icon starts in auto mode if the player enabled auto earlier or the battle is fully
        // auto-controlled. This also decides whether the speed button is visible.
        SetAutoButton(FightData.Instance().bIsAuto || FightData.Instance().eControlType == EControlType.CT_Auto);  
        // Speed toggle handler. It acts only when the time scale is 1 or 2.
        UIEventListener.Get(m_speedUpObj).onClick = OnSpeedUp;

        m_objTrial = GetChild("MyHero_Pnl/Trail");
        m_lblCurEnemyWave = UIHelper.GetChild<UILabel>(m_objTrial, "Bg_Trial/Lbl_CurEnemyWave");
        m_lblCurArmyDeadNum = UIHelper.GetChild<UILabel>(m_objTrial, "Bg_Trial/Lbl_CurArmyDeadNum");
        m_lblCurArmyAliveNum = UIHelper.GetChild<UILabel>(m_objTrial, "Bg_Trial/Lbl_CurArmyAliveNum");
        // The trial labels are looked up for every battle type, but only the trial branch
        // activates their panel.
        m_lblCurTrailScore = UIHelper.GetChild<UILabel>(m_objTrial, "Bg_Trial/Lbl_Integral");

        // The lists are created empty for every battle type. Only the trial branch fills them, so
        // in other battles indexing into them would fail.
        m_buffEventList = new List<UIEventListener>();
        m_buffJifengList = new List<UILabel>();
        m_buffLvList = new List<UILabel>();
        m_buffEffectList = new List<UILabel>();
        m_objTrialArrowList = new List<GameObject>();

        #region 铜钱暴击副本
        m_objFuben_1 = GetChild("MyHero_Pnl/FuBen_1");
        m_objMultiKill = GetChild("MyHero_Pnl/FuBen_1/Bg_FuBen_1");
        // The multi-kill widgets live under the copy root, with kill numbers under Bg_FuBen_1 and
        // buff text under Bg_KillInfo.
        m_lblCurMultiKillNum = UIHelper.GetChild<UILabel>(m_objFuben_1, "Bg_FuBen_1/Container/Lbl_CurKillNum");
        m_aniMultiKillNum = UIHelper.GetChild(m_objFuben_1, "Bg_FuBen_1").GetComponent<Animation>();
        m_sldMultiKillNum = UIHelper.GetChild(m_objFuben_1, "Bg_FuBen_1").GetComponent<UISlider>();

        m_lblMaxMultiKillNum = UIHelper.GetChild<UILabel>(m_objFuben_1, "Bg_KillInfo/Lbl_MaxKillNum");
        m_lblCurMultiKillBuff = UIHelper.GetChild<UILabel>(m_objFuben_1, "Bg_KillInfo/Lbl_CurBuff");
        m_lblNextLevelMultiKillNum = UIHelper.GetChild<UILabel>(m_objFuben_1, "Bg_KillInfo/Lbl_NexLevelKillNum");
        m_lblNextMultiKillBuff = UIHelper.GetChild<UILabel>(m_objFuben_1, "Bg_KillInfo/Lbl_NextBuff");

        m_caibaolueduoshuNum = UIHelper.GetChild<UILabel>(m_objFuben_1, "UpMiddle/TongQianShu");

        m_objLizi = UIHelper.GetChild(m_objFuben_1, "LiZi/Lizi");
        #endregion

        // Defaults: no trial panel, no exit button, surrender shown, copy UI hidden. The branches
        // below change these per battle type.
        m_objTrial.SetActive(false);
        m_btnExit.gameObject.SetActive(false);
        m_btnSurrender.gameObject.SetActive(true);
        m_objFuben_1.gameObject.SetActive(false);

        #region 刷怪倒计时
        m_objNewCurve = GetChild("NewWave");
        m_objNormalWave = GetChild("NewWave/NewWave");
        m_objNewCurveEffect = GetChild("NewWave/NewWave/effect_wenzitishi");
        // Registering the effect for replay is what lets RunReplayEffect restart it on each new
        // wave.
        NsEffectManager.SetReplayEffect(m_objNewCurveEffect);
        m_objNewWave_normal = GetChild("NewWave/NewWave/effect_wenzitishi/GameObject/aaplane_wenzi_normal");
        m_objNewWave_boss = GetChild("NewWave/NewWave/effect_wenzitishi/GameObject/aaplane_wenzi_boss");
        m_objBossWave = GetChild("NewWave/effect_dijianglaixi");
        NsEffectManager.SetReplayEffect(m_objBossWave);
        #endregion

        m_objAutoTip = GetChild("AutoFightTip");
        m_btnHideAutoTip = GetChild<UIButton>("AutoFightTip/Btn_Hide");
        EventDelegate.Add(m_btnHideAutoTip.onClick, HideAutoTip);
        m_lblAutoTip = GetChild<UILabel>("AutoFightTip/lblTip");
        m_lblAutoTip.text = UIHelper.GetReplaceText("FightAutoTip");

        m_objBlock = GetChild("Block");
        // The += keeps any listener already attached to the blocker.
        UIEventListener.Get(m_objBlock).onClick += OnBattleCameraStartEnd;

        // Chapters above 1 get the tap-to-skip blocker. In chapter 1 it is hidden, so the intro
        // camera cannot be skipped this way.
        if (GamePlayer.Instance.GetPveLevelManager().GetChapter() > 1)
        {
            m_objBlock.SetActive(true);
        }
        else
        {
            m_objBlock.SetActive(false);
        }

        // Trial battles show the exit button and build the four buff slots from the trial mode's
        // stored levels.
        if (FightData.Instance().eBattleType == EBattleType.BT_TRIAL)        //如果是试炼
        {
            m_btnExit.gameObject.SetActive(true);
            //初始化四个试炼buff
            for (int i = 0; i < 4; i++)
            {
                // The child names btnBuff1 to btnBuff4 are what TrialBuff compares to decide which
                // slot was tapped.
                UIEventListener eventTemp = UIHelper.GetChild<UIEventListener>(m_objTrial, "ShowGrid/btnBuff" + (i + 1));
                eventTemp.onClick = TrialBuff;
                m_buffEventList.Add(eventTemp);

                UILabel lblTempJifeng = UIHelper.GetChild<UILabel>(m_objTrial, "ShowGrid/btnBuff" + (i + 1) + "/jifeng");
                UILabel lblTempLv = UIHelper.GetChild<UILabel>(m_objTrial, "ShowGrid/btnBuff" + (i + 1) + "/Lv");
                UILabel lblTempEffect = UIHelper.GetChild<UILabel>(m_objTrial, "ShowGrid/btnBuff" + (i + 1) + "/Effect");
                GameObject objTrialArrow = UIHelper.GetChild(m_objTrial, "ShowGrid/btnBuff" + (i + 1) + "/Arrow");
                // The slot's current level, read from trial mode and cast to int for the table
                // key.
                int nLevel = (int)FightData.Instance().kTrialMode.m_kBuffLv[i];
                lblTempLv.text = nLevel.ToString();
                // If the table has a row for (slot, level), the current effect and the next cost
                // are shown. Otherwise the level-1 row supplies a name and cost. For example, a
                // slot at level 0 with no (slot, 0) row shows the level-1 buff name and its cost.
                if (DataManager.Instance.TrialBuffDescContainer.TrialBuffDic.ContainsKey(new KeyValuePair<int, int>(i+1,nLevel)))
                {
                    TrialBuffDesc buffDesc = DataManager.Instance.TrialBuffDescContainer.GetTrialBuffDesc(i + 1, nLevel);
                    BuffDesc fuzhutuDesc = DataManager.Instance.BuffDescContainer.GetData(buffDesc.m_attr);
                    lblTempEffect.text = fuzhutuDesc.m_strDesc;
                    // Below level 10 the next level's cost is shown. At level 10 the cost label is
                    // blank, matching the cap that UpdateTrailScore uses for the arrows.
                    if (buffDesc.m_lv < 10)
                    {
                        TrialBuffDesc buffDescNext = DataManager.Instance.TrialBuffDescContainer.GetTrialBuffDesc(i + 1, nLevel + 1);
                        lblTempJifeng.text = buffDescNext.m_expend.ToString();
                    }
                    else
                    {
                        lblTempJifeng.text = string.Empty;
                    }
                }
                else
                {
                    TrialBuffDesc buffDesc = DataManager.Instance.TrialBuffDescContainer.GetTrialBuffDesc(i + 1, 1);
                    BuffDesc fuzhutuDesc = DataManager.Instance.BuffDescContainer.GetData(buffDesc.m_attr);
                    lblTempJifeng.text = buffDesc.m_expend.ToString();
                    lblTempEffect.text = fuzhutuDesc.m_strName;
                }
                
                // All four lists are appended in the same loop order, so index i in each refers to
                // the same slot.
                m_buffLvList.Add(lblTempLv);
                m_buffJifengList.Add(lblTempJifeng);
                m_buffEffectList.Add(lblTempEffect);
                m_objTrialArrowList.Add(objTrialArrow);
            }
            m_objTrial.SetActive(true);

            // Wave and alive/dead counts, then the score and arrows, are drawn once here. Later
            // events refresh them.
            UpdateTrailFightInfo();                        //更新试炼战斗信息
            UpdateTrailScore();                            //更新试炼积分
        }
        else if (FightData.Instance().eBattleType == EBattleType.BT_FUBEN_HANSHIBAOKU)       //如果是寒食暴击副本
        {
            // In the coin copy the multi-kill panel starts hidden, and UpdateInfo_FuBtn1 draws the
            // labels and starts the coin counter timer.
            m_objFuben_1.SetActive(true);
            m_objMultiKill.SetActive(false);
            m_btnExit.gameObject.SetActive(false);
            m_btnSurrender.gameObject.SetActive(true);

            UpdateInfo_FuBtn1();
        }
        else if (FightData.Instance().eBattleType == EBattleType.BT_FUBEN_2)  //如果是竞技场副本
        {
            // The arena copy offers exit instead of surrender.
            m_btnExit.gameObject.SetActive(true);
            m_btnSurrender.gameObject.SetActive(false);
        }
        else if (FightData.Instance().eBattleType == EBattleType.BT_FIRST_BATTLE)
        {
            // The first battle also hides auto and the right-bottom skill area.
            m_btnSurrender.gameObject.SetActive(false);
            m_objBtnAuto.SetActive(false);
            m_objRightBottom.gameObject.SetActive(false);
        }
        else if(FightData.Instance().eBattleType == EBattleType.BT_WORLD_BOSS
            || FightData.Instance().eBattleType == EBattleType.BT_FORCE_FB_BOSS
            || FightData.Instance().eBattleType == EBattleType.BT_FORCE_FB_NORMAL
            || FightData.Instance().eBattleType == EBattleType.BT_FORCEBOSS)
        {
            // Boss and force battles cannot be surrendered.
            m_btnSurrender.gameObject.SetActive(false);
        }

        // The auto toggle exists only when the player controls the battle. This check runs after
        // the branches and overrides any earlier show.
        if (FightData.Instance().eControlType != EControlType.CT_Player)
        {  
            m_objBtnAuto.SetActive(false);                     //打开对应的button
        }

        //如果五角星为空的话就创建,以免重复创建
        if(m_StarConditionInfo == null)
        {
            m_StarConditionInfo = new StarConditionInfo(m_objStarCondition);
        }
        // It reads the level's three star requirement texts from the level table for
        // FightData.m_levelId.
        m_StarConditionInfo.UpdateInfo();

        if(m_ScheduleData == null)
        {
            // ScheduleData only finds widgets here. Its mode and limit arrive later through
            // FightData_TimeMode.
            m_ScheduleData = new ScheduleData(m_objTime);
        }

        if (FightData.Instance().eBattleType == EBattleType.BT_PVE)
        {
            m_btnStarCondition.SetActive(true);
        }
        else
        {
            m_btnStarCondition.SetActive(false);
        }

        // Repositioning after every SetActive above closes the gaps that hidden buttons leave.
        m_girdLeftButton.Reposition();

        // A locked auto function is tinted black and its label disabled. The button still
        // responds, and AutoOrNot then shows the locked notice or tip.
        if (GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.AutoFight))
        {
            m_sprAuto.color = Color.white;
            m_sprNotAuto.color = Color.white;
            UIHelper.GetChild<UILabel>(m_sprNotAuto.gameObject, "Label").SetState(true);
        }
        else
        {
            m_sprAuto.color = Color.black;
            m_sprNotAuto.color = Color.black;
            UIHelper.GetChild<UILabel>(m_sprNotAuto.gameObject, "Label").SetState(false);
        }

        m_ScreenEffect = GetChild<UITexture>("ScreenEffect");

        // Each registered type has a matching branch in OnReceiveLogicEvent. A type missing here
        // never reaches that branch.
        AddLogicEventListener(LogicEventType.UI_Fight_Start);                            //开始战斗
        AddLogicEventListener(LogicEventType.Army_Create);                               //部队创建
        AddLogicEventListener(LogicEventType.Army_Data_Update_Hp);                       //部队血量更新
        AddLogicEventListener(LogicEventType.Milis_Despawn);                             //回收战斗UI
        AddLogicEventListener(LogicEventType.Skill_Cast_Small);                          //小技能释放
                
        AddLogicEventListener(LogicEventType.UI_Skill_Cast_Start);                       //技能释放前镜头
        AddLogicEventListener(LogicEventType.UI_Fight_Normal);                           //技能释放后镜头恢复，进入正常状态
        AddLogicEventListener(LogicEventType.Camera_Move);                               //镜头移动，从而更新SpecInfo
        AddLogicEventListener(LogicEventType.Current_Army_Select_Change);                //当前士兵选择发生改变
        AddLogicEventListener(LogicEventType.FightData_StarCheck);                       //五角星计数
        
        AddLogicEventListener(LogicEventType.FightData_TimeMode);                        //回合数信息
        AddLogicEventListener(LogicEventType.FightData_KillEnemy);                       //开始结算的时候显示残血
        
        AddLogicEventListener(LogicEventType.Army_Resurrect_Time);                       //复活倒计时计算
        AddLogicEventListener(LogicEventType.Army_Skill_State);                          //当前英雄大活技能状态
        AddLogicEventListener(LogicEventType.Army_Skill_Show);                           //当前英雄大活技能是否显示
        AddLogicEventListener(LogicEventType.UI_Skill_Cast_Unable);                      //不能释放当前技能
        AddLogicEventListener(LogicEventType.Army_Trail_Wave_Change);                    //试炼波数改变
        AddLogicEventListener(LogicEventType.Army_Trail_Score_Change);                   //试炼分数改变
        
        AddLogicEventListener(LogicEventType.Fuben1_Info_Update);                        //多重暴击界面信息刷新
        AddLogicEventListener(LogicEventType.Fuben1_Info_Kill);                          //多重暴击界面杀敌  
        
        AddLogicEventListener(LogicEventType.UI_New_Wave);                               //战斗中，等待怪物刷新
        AddLogicEventListener(LogicEventType.FightUI_TIME);                              //战斗时间
        AddLogicEventListener(LogicEventType.World_Boss_Close);                          //BOSS战结束
    }

    /// <summary>
    /// Stops every named timer this view starts so no callback touches destroyed widgets. It also
    /// resets the time scale, since a dialog may have left it at 0 or 2.
    /// </summary>
    protected override void OnDestroy()
    {
        TimerManager.Instance.Destroy("ShowPvpMask");
        TimerManager.Instance.Destroy("MultiKillNumDisappear");
        TimerManager.Instance.Destroy("TongQianNumUpdate");
        TimerManager.Instance.Destroy("HideNextWave");

        Time.timeScale = 1;
        m_ArmyUISpawnPool = null;
    }

    /// <summary>
    /// Reapplies the auto mask each time the view is shown. Surrender is hidden while a battle
    /// guide runs.
    /// </summary>
    protected override void OnShow()
    {
        m_objAutoFightMask.SetActive(FightData.Instance().bIsAuto||FightData.Instance().eControlType == EControlType.CT_Auto);

        if (FightData.Instance().IsBattleGuiding)
        {
            m_btnSurrender.gameObject.SetActive(false);
        }

        // The auto tip starts closed on every show, whatever its state when the view was last
        // hidden.
        m_objAutoTip.SetActive(false);
    }

    /// <summary>
    /// Toggles double speed. A paused game (scale 0) ignores the tap, so the button cannot unpause
    /// a dialog. For example, at scale 1 the flag becomes true, the icon switches to the 2x sprite
    /// and the scale becomes 2.
    /// </summary>
    private void OnSpeedUp(GameObject og)
    {
        if (Time.timeScale == 1 || Time.timeScale == 2)
        {
            FightData.Instance().gameSpeedUp = !FightData.Instance().gameSpeedUp;
            m_speedUpSprite.spriteName = FightData.Instance().gameSpeedUp ? "btn_battle_jiasu_2" : "btn_battle_jiasu_1";
            Time.timeScale = FightData.Instance().gameSpeedUp ? 2 : 1;   
        }    
    }


    #region 五角星的打开和关闭
    /// <summary>
    /// Only tells the second battle guide that the star button was clicked, setting its flag once.
    /// </summary>
    private void OnTogStarConditionChange(GameObject obj)
    {
        if (FightData.Instance().kSecondBattleGuide != null && !FightData.Instance().kSecondBattleGuide.m_bIfClickStarCondition)
        {
            FightData.Instance().kSecondBattleGuide.m_bIfClickStarCondition = true;
        }
    }
    #endregion

    #region 试炼的界面触发事件

    /// <summary>
    /// Buys the next level of one trial buff. The tapped button's name picks slot 1 to 4. If the
    /// next level exists in the table and the score covers its cost, the cost is deducted, the
    /// level is raised, the buff is applied through AddBuff and the labels are redrawn. For
    /// example, with score 50, slot level 2 and a level-3 cost of 30, the score becomes 20 and the
    /// level 3. The score label and arrows are refreshed at the end.
    /// </summary>
    private void TrialBuff(GameObject go)
    {
        if (go.name == "btnBuff1")
        {
            // Returns when no table row exists for the next level, which leaves score and level
            // unchanged.
            if(!DataManager.Instance.TrialBuffDescContainer.TrialBuffDic.ContainsKey(new KeyValuePair<int, int>(1, (int)FightData.Instance().kTrialMode.m_kBuffLv[0] + 1)))
            {
                return;
            }
            TrialBuffDesc buffDesc = DataManager.Instance.TrialBuffDescContainer.GetTrialBuffDesc(1, (int)FightData.Instance().kTrialMode.m_kBuffLv[0] + 1);
            // The cost of the level being bought.
            int nJifen = buffDesc.m_expend;
            if (FightData.Instance().kTrialMode == null)
            {
                return;
            }
            // Too little score returns silently, with no message.
            if (FightData.Instance().kTrialMode.m_nScore < nJifen)
            {
                return;
            }
            if (buffDesc != null)
            {
                // The score is deducted and the level raised before AddBuff, so the buff is
                // applied at the new level.
                FightData.Instance().kTrialMode.m_nScore -= nJifen;
                FightData.Instance().kTrialMode.m_kBuffLv[0] = FightData.Instance().kTrialMode.m_kBuffLv[0] + 1;
                m_buffLvList[0].text = FightData.Instance().kTrialMode.m_kBuffLv[0].ToString();
                FightData.Instance().kTrialMode.AddBuff(1, (int)FightData.Instance().kTrialMode.m_kBuffLv[0]);
                
                // Redraws the slot from the new level's row. The next cost is shown while the
                // bought row's level is below 10, and blank at the cap.
                if (DataManager.Instance.TrialBuffDescContainer.TrialBuffDic.ContainsKey(new KeyValuePair<int, int>(1, (int)FightData.Instance().kTrialMode.m_kBuffLv[0])))
                {
                    TrialBuffDesc buffDescCurrent = DataManager.Instance.TrialBuffDescContainer.GetTrialBuffDesc(1, (int)FightData.Instance().kTrialMode.m_kBuffLv[0]);
                    BuffDesc fuzhutuDesc = DataManager.Instance.BuffDescContainer.GetData(buffDescCurrent.m_attr);
                    m_buffEffectList[0].text = fuzhutuDesc.m_strDesc;
                    // The cap test uses the bought row's m_lv, which equals the new level.
                    if (buffDesc.m_lv < 10)
                    {
                        TrialBuffDesc buffDescNext = DataManager.Instance.TrialBuffDescContainer.GetTrialBuffDesc(1, (int)FightData.Instance().kTrialMode.m_kBuffLv[0] + 1);
                        m_buffJifengList[0].text = buffDescNext.m_expend.ToString();
                    }
                    else
                    {
                        m_buffJifengList[0].text = string.Empty;
                    }
                }
                else
                {
                    // With no row for the new level, the slot falls back to showing the level-1
                    // name and cost.
                    TrialBuffDesc buffDescNext = DataManager.Instance.TrialBuffDescContainer.GetTrialBuffDesc(1, 1);
                    BuffDesc fuzhutuDesc = DataManager.Instance.BuffDescContainer.GetData(buffDescNext.m_attr);
                    m_buffEffectList[0].text = fuzhutuDesc.m_strName;
                    m_buffJifengList[0].text = buffDescNext.m_expend.ToString();
                }
                
            }
            
        }
        else if (go.name == "btnBuff2")
        {
            // Slot 2 uses index 1 of the level array and buff id 2 for the rest of the branch.
            if (!DataManager.Instance.TrialBuffDescContainer.TrialBuffDic.ContainsKey(new KeyValuePair<int, int>(1, (int)FightData.Instance().kTrialMode.m_kBuffLv[1] + 1)))
            {
                return;
            }

            TrialBuffDesc buffDesc = DataManager.Instance.TrialBuffDescContainer.GetTrialBuffDesc(2, (int)FightData.Instance().kTrialMode.m_kBuffLv[1] + 1);
            int nJifen = buffDesc.m_expend;

            if (FightData.Instance().kTrialMode == null)
            {
                return;
            }
            if (FightData.Instance().kTrialMode.m_nScore < nJifen)
            {
                return;
            }

            if (buffDesc != null)
            {
                // Same order as slot 1: deduct, raise the level, set the label, apply the buff.
                FightData.Instance().kTrialMode.m_nScore -= nJifen;
                FightData.Instance().kTrialMode.m_kBuffLv[1] = FightData.Instance().kTrialMode.m_kBuffLv[1] + 1;
                m_buffLvList[1].text = FightData.Instance().kTrialMode.m_kBuffLv[1].ToString();
                FightData.Instance().kTrialMode.AddBuff(2, (int)FightData.Instance().kTrialMode.m_kBuffLv[1]);
                if (DataManager.Instance.TrialBuffDescContainer.TrialBuffDic.ContainsKey(new KeyValuePair<int, int>(2, (int)FightData.Instance().kTrialMode.m_kBuffLv[1])))
                {
                    TrialBuffDesc buffDescCurrent = DataManager.Instance.TrialBuffDescContainer.GetTrialBuffDesc(2, (int)FightData.Instance().kTrialMode.m_kBuffLv[1]);
                    BuffDesc fuzhutuDesc = DataManager.Instance.BuffDescContainer.GetData(buffDescCurrent.m_attr);
                    m_buffEffectList[1].text = fuzhutuDesc.m_strDesc;
                    if (buffDesc.m_lv < 10)
                    {
                        TrialBuffDesc buffDescNext = DataManager.Instance.TrialBuffDescContainer.GetTrialBuffDesc(2, (int)FightData.Instance().kTrialMode.m_kBuffLv[1] + 1);
                        m_buffJifengList[1].text = buffDescNext.m_expend.ToString();
                    }
                    else
                    {
                        m_buffJifengList[1].text = string.Empty;
                    }
                }
                else
                {
                    TrialBuffDesc buffDescNext = DataManager.Instance.TrialBuffDescContainer.GetTrialBuffDesc(2, 1);
                    BuffDesc fuzhutuDesc = DataManager.Instance.BuffDescContainer.GetData(buffDescNext.m_attr);
                    m_buffEffectList[1].text = fuzhutuDesc.m_strName;
                    m_buffJifengList[1].text = buffDescNext.m_expend.ToString();
                }
            }
        }
        else if (go.name == "btnBuff3")
        {
            // Slot 3 uses index 2 of the level array and buff id 3.
            if (!DataManager.Instance.TrialBuffDescContainer.TrialBuffDic.ContainsKey(new KeyValuePair<int, int>(1, (int)FightData.Instance().kTrialMode.m_kBuffLv[2] + 1)))
            {
                return;
            }
            TrialBuffDesc buffDesc = DataManager.Instance.TrialBuffDescContainer.GetTrialBuffDesc(3, (int)FightData.Instance().kTrialMode.m_kBuffLv[2] + 1);
            int nJifen = buffDesc.m_expend;

            if (FightData.Instance().kTrialMode == null)
            {
                return;
            }
            if (FightData.Instance().kTrialMode.m_nScore < nJifen)
            {
                return;
            }
            if (buffDesc != null)
            {
                // Deduct, raise the level, set the label, apply the buff, as for the other slots.
                FightData.Instance().kTrialMode.m_nScore -= nJifen;
                FightData.Instance().kTrialMode.m_kBuffLv[2] = FightData.Instance().kTrialMode.m_kBuffLv[2] + 1;
                m_buffLvList[2].text = FightData.Instance().kTrialMode.m_kBuffLv[2].ToString();

                FightData.Instance().kTrialMode.AddBuff(3, (int)FightData.Instance().kTrialMode.m_kBuffLv[2]);
                if (DataManager.Instance.TrialBuffDescContainer.TrialBuffDic.ContainsKey(new KeyValuePair<int, int>(3, (int)FightData.Instance().kTrialMode.m_kBuffLv[2])))
                {
                    TrialBuffDesc buffDescCurrent = DataManager.Instance.TrialBuffDescContainer.GetTrialBuffDesc(3, (int)FightData.Instance().kTrialMode.m_kBuffLv[2]);
                    BuffDesc fuzhutuDesc = DataManager.Instance.BuffDescContainer.GetData(buffDescCurrent.m_attr);
                    m_buffEffectList[2].text = fuzhutuDesc.m_strDesc;
                    if (buffDesc.m_lv < 10)
                    {
                        TrialBuffDesc buffDescNext = DataManager.Instance.TrialBuffDescContainer.GetTrialBuffDesc(3, (int)FightData.Instance().kTrialMode.m_kBuffLv[2] + 1);
                        m_buffJifengList[2].text = buffDescNext.m_expend.ToString();
                    }
                    else
                    {
                        m_buffJifengList[2].text = string.Empty;
                    }
                }
                else
                {
                    TrialBuffDesc buffDescNext = DataManager.Instance.TrialBuffDescContainer.GetTrialBuffDesc(3, 1);
                    BuffDesc fuzhutuDesc = DataManager.Instance.BuffDescContainer.GetData(buffDescNext.m_attr);
                    m_buffEffectList[2].text = fuzhutuDesc.m_strName;
                    m_buffJifengList[2].text = buffDescNext.m_expend.ToString();
                }
            }
        }
        else if (go.name == "btnBuff4")
        {
            // Slot 4 uses index 3 of the level array and buff id 4.
            if (!DataManager.Instance.TrialBuffDescContainer.TrialBuffDic.ContainsKey(new KeyValuePair<int, int>(1, (int)FightData.Instance().kTrialMode.m_kBuffLv[3] + 1)))
            {
                return;
            }
            TrialBuffDesc buffDesc = DataManager.Instance.TrialBuffDescContainer.GetTrialBuffDesc(4, (int)FightData.Instance().kTrialMode.m_kBuffLv[3] + 1);
            int nJifen = buffDesc.m_expend;

            if (FightData.Instance().kTrialMode == null)
            {
                return;
            }
            if (FightData.Instance().kTrialMode.m_nScore < nJifen)
            {
                return;
            }

            if (buffDesc != null)
            {
                FightData.Instance().kTrialMode.m_nScore -= nJifen;
                FightData.Instance().kTrialMode.m_kBuffLv[3] = FightData.Instance().kTrialMode.m_kBuffLv[3] + 1;
                m_buffLvList[3].text = FightData.Instance().kTrialMode.m_kBuffLv[3].ToString();
                // Writes the bought level's cost to the label. The branches below then replace it
                // with the next cost, a blank or the level-1 cost.
                m_buffJifengList[3].text = buffDesc.m_expend.ToString();
                FightData.Instance().kTrialMode.AddBuff(4, (int)FightData.Instance().kTrialMode.m_kBuffLv[3]);
                if (DataManager.Instance.TrialBuffDescContainer.TrialBuffDic.ContainsKey(new KeyValuePair<int, int>(4, (int)FightData.Instance().kTrialMode.m_kBuffLv[3])))
                {
                    TrialBuffDesc buffDescCurrent = DataManager.Instance.TrialBuffDescContainer.GetTrialBuffDesc(4, (int)FightData.Instance().kTrialMode.m_kBuffLv[3]);
                    BuffDesc fuzhutuDesc = DataManager.Instance.BuffDescContainer.GetData(buffDescCurrent.m_attr);
                    m_buffEffectList[3].text = fuzhutuDesc.m_strDesc;
                    if (buffDesc.m_lv < 10)
                    {
                        TrialBuffDesc buffDescNext = DataManager.Instance.TrialBuffDescContainer.GetTrialBuffDesc(4, (int)FightData.Instance().kTrialMode.m_kBuffLv[3] + 1);
                        m_buffJifengList[3].text = buffDescNext.m_expend.ToString();
                    }
                    else
                    {
                        m_buffJifengList[3].text = string.Empty;
                    }
                }
                else
                {
                    TrialBuffDesc buffDescNext = DataManager.Instance.TrialBuffDescContainer.GetTrialBuffDesc(4, 1);
                    BuffDesc fuzhutuDesc = DataManager.Instance.BuffDescContainer.GetData(buffDescNext.m_attr);
                    m_buffEffectList[3].text = fuzhutuDesc.m_strName;
                    m_buffJifengList[3].text = buffDescNext.m_expend.ToString();
                }
            }
        }
        // Runs for every tap, including the early returns that skip it, so the arrows follow the
        // score.
        UpdateTrailScore();
    }
    #endregion

    #region 战斗界面的动画展示（入场、五角星）
    /// <summary>
    /// Plays the PVP boundary intro. Both boundaries slide, and when the first finishes the mask's
    /// alpha tween starts.
    /// </summary>
    private void ShowPvpMask()
    {
        isPvpMaskShow = true;
        m_objPvpMask.gameObject.SetActive(true);
        GameObject boundary1 = UIHelper.GetChild(m_objPvpMask, "Boundary_1");
        GameObject boundary2 = UIHelper.GetChild(m_objPvpMask, "Boundary_2");
        TweenPosition tp1 = boundary1.GetComponent<TweenPosition>();
        TweenPosition tp2 = boundary2.GetComponent<TweenPosition>();
        TweenAlpha ta = m_objPvpMask.GetComponent<TweenAlpha>() as TweenAlpha;
        // SetOnFinished chains the fade after the slide, so the two run in order rather than
        // together.
        tp1.SetOnFinished(ta.PlayForward);
        tp1.PlayForward();
        tp2.PlayForward();
    }


    #endregion

    #region 战斗界面的按钮触发
    //退兵按钮
    private void OnBtnSurrenderClick()
    {
        // Asks before surrendering and pauses the game while the dialog is open. Both answers
        // restore the speed.
        GUIManager.Instance.ShowConfirmView("ConfirmIfSurrender", ConfirmSurrender, null, CancelSurrender);
        Time.timeScale = 0;
    }


    private void ConfirmSurrender(params object[] args)
    {
        // Restores 2x or 1x from the saved flag, since the pause overwrote the scale.
        Time.timeScale = FightData.Instance().gameSpeedUp ? 2 : 1;
        // Only the shared result fields are set. The surrender outcome is read from FightData
        // elsewhere.
        FightData.Instance().eBattleResult = EBattleResult.BR_Lose;
        FightData.Instance().nResultStars = -1;
    }

    private void CancelSurrender(params object[] args)
    {  
        // Cancel only resumes time and leaves the result unchanged.
        Time.timeScale = FightData.Instance().gameSpeedUp ? 2 : 1;
    }

    //退出按钮
    private void OnBtnExitClick()
    {
        // Trial battles use a temporary-leave text, and other battles a plain exit confirmation.
        // Both share the same confirm and cancel handlers.
        if (FightData.Instance().eBattleType == EBattleType.BT_TRIAL)        //如果是试炼
        {
            GUIManager.Instance.ShowConfirmView("TemporarilyLeave", ConfirmExit, null, CancelExit);
        }
        else
        {
            GUIManager.Instance.ShowConfirmView("ConfrimIfExitFight", ConfirmExit, null, CancelExit);
        }
        // Pauses while the exit dialog is open.
        Time.timeScale = 0;
    }

    /// <summary>
    /// Ends the intro camera path early and removes the blocker, so a second tap cannot reach it.
    /// </summary>
    private void OnBattleCameraStartEnd(GameObject go)
    {
        FightData.Instance().kBattleCamera.StartPathEnd();
        m_objBlock.SetActive(false);
    }

    private void ConfirmExit(params object[] args)
    {
        // If the running guide has this id, it is force-finished locally, without a server
        // request, before the scene is left.
        if (GamePlayer.Instance.GetGuideManager().GetCurrentRunGuideId() == 10050)
        {
            GamePlayer.Instance.GetGuideManager().ForceFinishCurGuideWithoutReqServer();
        }

        // Time is restored before the scene exit so the next scene does not start paused.
        Time.timeScale = FightData.Instance().gameSpeedUp ? 2 : 1;
        // Stops the trial wave timer by name so it does not run after the fight scene is left.
        TimerManager.Instance.Destroy("TrialWaveView");
        GamePlayer.Instance.GetSceneManager().ExitFightScene();
    }

    private void CancelExit(params object[] args)
    {
        Time.timeScale = FightData.Instance().gameSpeedUp ? 2 : 1;
    }
    #endregion

    #region 自动按钮的控制
    /// <summary>
    /// Handles an auto tap in three cases. A guided battle with auto locked plays the locked
    /// notice. Any other locked case opens the pausing tip. When unlocked, auto is toggled, the
    /// icon and mask are updated and a guide event is sent.
    /// </summary>
    private void AutoOrNot()
    {
        if (FightData.Instance().IsBattleGuiding && !GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.AutoFight))
        {
            m_objAutoNotOpen.SetActive(true);
            m_taAutoNotOpen.ResetToBeginning();
            m_taAutoNotOpen.PlayForward();
        }
        else if (!GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.AutoFight))
        {             
            ShowAutoTip();
        }
        else
        {
            // The flag lives in FightData, so OnShow and later Init calls see the same state.
            FightData.Instance().bIsAuto = !FightData.Instance().bIsAuto;
            SetAutoButton(FightData.Instance().bIsAuto);
            if(FightData.Instance().bIsAuto)
            {
                m_objAutoFightMask.SetActive(true);
            }
            else
            {
                m_objAutoFightMask.SetActive(false);
            }
            // Lets a guide waiting for the auto click move on. It is sent only when auto actually
            // toggled.
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "ClickAutoFightBtn");
        }
    }

    /// <summary>
    /// Shows the icon matching the auto state. The speed button exists only with auto on and stays
    /// hidden for the listed boss, first-battle and CHIBI types. Turning auto off drops double
    /// speed.
    /// </summary>
    private void SetAutoButton(bool auto)
    {
        m_sprAuto.gameObject.SetActive(auto);
        m_sprNotAuto.gameObject.SetActive(!auto);
        if (auto)
        {
            m_speedUpObj.SetActive(true);
            if (FightData.Instance().eBattleType == EBattleType.BT_FIRST_BATTLE 
                || FightData.Instance().eBattleType == EBattleType.BT_WORLD_BOSS
                || FightData.Instance().eBattleType == EBattleType.BT_CHIBI
                || FightData.Instance().eBattleType == EBattleType.BT_FORCE_FB_BOSS
                || FightData.Instance().eBattleType == EBattleType.BT_FORCE_FB_NORMAL
                || FightData.Instance().eBattleType == EBattleType.BT_FORCEBOSS)
            {
                m_speedUpObj.SetActive(false);
            }
        }
        else
        {
            m_speedUpObj.SetActive(false);
            // Requires the scale to be exactly 2, so a game paused at 0 is not unpaused here. The
            // saved flag stays true in that case.
            if (FightData.Instance().gameSpeedUp && Time.timeScale == 2)
            {
                FightData.Instance().gameSpeedUp = false;
                m_speedUpSprite.spriteName = "btn_battle_jiasu_1";
                Time.timeScale = 1;
            }
        }
    }

    /// <summary>
    /// The tip pauses time. Inside a guided battle it is never shown, so a guide cannot be left
    /// frozen.
    /// </summary>
    private void ShowAutoTip()
    {
        if (!FightData.Instance().IsBattleGuiding)
        {
            m_objAutoTip.SetActive(true);
            Time.timeScale = 0;
        }
    }

    /// <summary>
    /// Closing the tip restores the speed from the saved flag, but only outside guided battles,
    /// mirroring ShowAutoTip.
    /// </summary>
    private void HideAutoTip()
    {
        if (!FightData.Instance().IsBattleGuiding)
        {
            m_objAutoTip.SetActive(false);
            Time.timeScale = FightData.Instance().gameSpeedUp ? 2 : 1;
        }

    }

    #endregion

    #region 提示战斗中英雄不能释放技能
    /// <summary>
    /// Shows the range-limit text. Rewinding the animation and resetting the fade let repeated
    /// failures replay from the start.
    /// </summary>
    private void ShowUnableCastSkill()
    {
        m_lblUnableCastSkillMask.text = DataManager.Instance.LanguageContainer.GetText("SkillCastRangeLimit");
        m_lblUnableCastSkillMask.gameObject.SetActive(true);
        m_lblUnableCastSkillMask.GetComponent<Animation>().Rewind();
        m_lblUnableCastSkillMask.GetComponent<Animation>().Play();
        m_TweenAlpha_Unable.ResetToBeginning();
        m_TweenAlpha_Unable.PlayForward();
    }
    #endregion

    #region 副本界面控制

    /// <summary>
    /// 试炼界面更新
    /// </summary>
    private void UpdateTrailFightInfo()
    {
        // The total wave count is the remaining waves plus the waves already counted. For example,
        // 3 waves counted and 7 remaining shows 3 of 10.
        int maxWave = FightData.Instance().kTrialMode.m_nRemainWave + (int)FightData.Instance().kTrialMode.m_nEnemyWaveCount;
        m_lblCurEnemyWave.text = UIHelper.GetReplaceText("TrailCurEnemyWave", FightData.Instance().kTrialMode.m_nEnemyWaveCount, maxWave);
        // Counts entries with a positive death value whose key is an army-type unit. Entries for
        // other unit types are skipped.
        int nDeadNum = 0;
        if (FightData.Instance().ArmyDeadNum != null)
        {
            foreach (var item in FightData.Instance().ArmyDeadNum)
            {
                if (item.Value > 0 && item.Key.IsArmyType())
                {
                    nDeadNum++;
                }
            }
        }

        // Alive is the first self wave's team size minus deaths in this fight, and is computed
        // before cached deaths are added. For example, with a team of 5, 2 dead now and 3 cached,
        // alive is 3 and dead is 5.
        int nAliveNum = FightData.Instance().kSelfWave[0].team.Count - nDeadNum;
        nDeadNum += GamePlayer.Instance.GetTrialManager().cacheDeadNum;
        if(FightData.Instance().kTrialMode != null)
        {
            // The counts are stored back into trial mode when it exists.
            FightData.Instance().kTrialMode.m_nDeadNum = nDeadNum;
            FightData.Instance().kTrialMode.m_nAliveNum = nAliveNum;
        }

        m_lblCurArmyDeadNum.text = UIHelper.GetReplaceText("TrailArmyDeadNum",nDeadNum);
        m_lblCurArmyAliveNum.text = UIHelper.GetReplaceText("TrailArmyAliveNum",nAliveNum);
    }

    /// <summary>
    /// Shows the score and, for each slot, an arrow when the next level is affordable. Slots at
    /// level 10 or higher never get an arrow. The cost array is read at i+1, so slot 1 uses
    /// m_kBuffCost[1].
    /// </summary>
    private void UpdateTrailScore()
    {
        if(FightData.Instance().kTrialMode != null)
        {
            m_lblCurTrailScore.text = FightData.Instance().kTrialMode.m_nScore.ToString();

            for (int i = 0; i < 4; i++)
            {
                if ((int)FightData.Instance().kTrialMode.m_kBuffLv[i] >= 10)
                {
                    m_objTrialArrowList[i].SetActive(false);
                    continue;
                }
                if ((int)FightData.Instance().kTrialMode.m_nScore >= FightData.Instance().kTrialMode.m_kBuffCost[i + 1])
                {
                    m_objTrialArrowList[i].SetActive(true);
                }
                else
                {
                    m_objTrialArrowList[i].SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Redraws the coin copy UI. A nonzero kill count reopens the multi-kill panel, refills its
    /// slider and starts the 0.1 s drain timer. The buff labels come from the current buff level,
    /// and a repeating timer keeps easing the coin label.
    /// </summary>
    private void UpdateInfo_FuBtn1()           //铜钱暴击的信息显示
    {
        if(FightData.Instance().kTongQianMode.m_nCurMultiKillNum!=0)
        {
            m_objMultiKill.SetActive(true);
            m_aniMultiKillNum.Play();
            // The drain takes 0.01 per 0.1 s tick, so a full slider empties in about 100 ticks,
            // roughly 10 seconds after the last update.
            m_sldMultiKillNum.value = 1;
            TimerManager.Instance.AddTimerRepeat("MultiKillNumDisappear", 0.1f, UpdateMultiKillNumCD);
        }
        m_lblCurMultiKillNum.text = FightData.Instance().kTongQianMode.m_nCurMultiKillNum.ToString();
       
        m_lblMaxMultiKillNum.text = UIHelper.GetReplaceText("MaxMultiKillNum", FightData.Instance().kTongQianMode.m_nMaxMultiKillNum);

        // Level 0 means no buff yet and shows the no-buff text. Higher levels show their buff's
        // description.
        if(FightData.Instance().kTongQianMode.m_kCurBuffLevel>0)
        {
            BuffDesc curDesc = DataManager.Instance.BuffDescContainer.GetData(FightData.Instance().kTongQianMode.m_kCurBuffId);
            m_lblCurMultiKillBuff.text = curDesc.m_strDesc;
        }
        else
        {
            m_lblCurMultiKillBuff.text = DataManager.Instance.LanguageContainer.GetText("NoBuffNow");
        }

        // Level 10 is the top: the threshold label shows the max-level text and the next buff is
        // blank.
        if(FightData.Instance().kTongQianMode.m_kCurBuffLevel>=10)
        {
            m_lblNextLevelMultiKillNum.text = DataManager.Instance.LanguageContainer.GetText("MaxLevelBuff");
            m_lblNextMultiKillBuff.text = string.Empty;
        }
        else
        {
            // The buff id array is zero-based, so level n uses index n-1. For example, at level 2
            // the next level is 3, its id is m_kBuffId[2] and the label shows 3 times the
            // configured kill interval.
            int nextLevel = FightData.Instance().kTongQianMode.m_kCurBuffLevel + 1;
            int nextBuffId = FightData.Instance().kTongQianMode.m_kBuffId[nextLevel - 1];
            BuffDesc nextDesc = DataManager.Instance.BuffDescContainer.GetData(nextBuffId);
            m_lblNextLevelMultiKillNum.text = UIHelper.GetReplaceText("NextLevelMultiKillNum", nextLevel * CommonDefine.FightDefine.m_Fuben_Tongqian_Kill_Num_Interval);
            m_lblNextMultiKillBuff.text = nextDesc.m_strDesc;
        }

        // The interval comes from this frame's deltaTime, so the label eases about once per frame.
        TimerManager.Instance.AddTimerRepeat("TongQianNumUpdate", Time.deltaTime, UpdateTongQianNum);
    }

    //更新多杀计数
    private void UpdateMultiKillNumCD()
    {
        // Each tick removes 0.01 from the slider. Once it reaches 0, the panel hides and its timer
        // is destroyed.
        if (m_sldMultiKillNum.value > 0)
        {
            m_sldMultiKillNum.value -= 0.01f;
        }
        else
        {
            HideMultiKillNum();
        }
    }

    /// <summary>
    /// The coin total currently drawn. It lags the real total and catches up through
    /// UpdateTongQianNum.
    /// </summary>
    private int m_nCurHanShiCoin = 0;

    //更新获得总共寒食币
    private void UpdateTongQianNum()
    {
        // Mathf.Lerp clamps t to [0,1], so the label reaches the real total 0.5 s after the last
        // kill. For example, drawn 100, target 300 and 0.25 s elapsed give t = 0.5 and 200. The
        // int cast truncates each step.
        m_nCurHanShiCoin = (int)Mathf.Lerp(m_nCurHanShiCoin,FightData.Instance().kTongQianMode.m_nTongQianNum,(Time.time - FightData.Instance().kTongQianMode.m_nCurKillTime) / 0.5f);
        // The eased value is formatted by CommonHelper.GetChineseNum before display.
        m_caibaolueduoshuNum.text = CommonHelper.GetChineseNum(m_nCurHanShiCoin);
    }

    /// <summary>
    /// Hides the panel and stops its drain timer. The next nonzero update starts both again.
    /// </summary>
    private void HideMultiKillNum()
    {
        m_objMultiKill.SetActive(false);
        TimerManager.Instance.Destroy("MultiKillNumDisappear");
    }

    /// <summary>
    /// Shows the wave warning. A normal wave replays the text effect with its normal variant. A
    /// boss wave replays the boss effect and hides both text variants and the normal group.
    /// </summary>
    private void ShowNextWave(bool isBoss)
    {
        m_objNewCurve.SetActive(true);
        if(!isBoss)
        {
            NsEffectManager.RunReplayEffect(m_objNewCurveEffect, true);
            m_objNewWave_normal.SetActive(true);
            m_objNewWave_boss.SetActive(false);
            m_objNormalWave.SetActive(true);
            m_objBossWave.SetActive(false);
        }
        else
        {
            NsEffectManager.RunReplayEffect(m_objBossWave,true);
            m_objBossWave.SetActive(true);
            m_objNormalWave.SetActive(false);
            m_objNewWave_normal.SetActive(false);
            m_objNewWave_boss.SetActive(false);
        }
    }

    /// <summary>
    /// Called by a one-shot timer after 2.5 s for normal waves or 3 s for boss waves.
    /// </summary>
    private void HideNextWave()
    {
        m_objNewCurve.SetActive(false);
        m_objNormalWave.SetActive(false);
        m_objBossWave.SetActive(false);
    }
    #endregion

    /// <summary>
    /// Handles every subscribed event in one if/else chain on EventType. Each branch reads
    /// EventObject in its own layout, for example [MiliBase] for creation or [Army, bool] for skill
    /// state. Casts and indexes assume the sender used that layout.
    /// </summary>
    public override void OnReceiveLogicEvent(EventPackage package)
    {
        #region 战斗界面显示
        LogicEventType eType = package.EventType;
        if(eType == LogicEventType.UI_Fight_Start)                      
        {
            // The start flash appears and the intro blocker goes away, because the fight has
            // begun.
            m_objStart.SetActive(true);
            m_objBlock.SetActive(false);
        }
        else if(eType == LogicEventType.FightUI_TIME)
        {
            // The payload is elapsed battle seconds as a float. ScheduleData decides how to render
            // it.
            float ct = (float)package.EventObject[0];  
            m_ScheduleData.Update(ct);
        }
        else if(eType == LogicEventType.Army_Create)
        {
            // The new unit's side decides which dictionary receives its overlay.
            MiliBase kNewArmy = package.EventObject[0] as MiliBase;
            ESide ms = kNewArmy.GetSide();

            // Army-type units get an ArmyInfo with a pooled HP bar and arrow. Only self units
            // receive the command panel. Every self army gets a portrait, and enemy armies only in
            // MOBA mode.
            if(kNewArmy.IsArmyType())
            {
                Army army = kNewArmy as Army;
                if(ms == ESide.SIDE_Self)
                {
                    ArmyInfo info = new ArmyInfo(army, ms, this,                                                    //血条信息
                        m_ArmyUISpawnPool.Spawn("SpecArmy_RealTimeHp").gameObject,
                        m_objCurrentHeroCommand,                                                                    //当前指挥信息
                        m_ArmyUISpawnPool.Spawn("Arrow").gameObject,                                                //箭头信息
                        m_skillDetals,                                                                              //大技能的技能说名
                        m_objHeroSkill);                                                                            //大技能信息


                    info.InitHeadPortarit(m_sprSelfPortarit);
                    // Keyed by the army object. Later events find the overlay by the same
                    // reference.
                    soldierGroup.Add(army, info);
                }
                else
                {
                    ArmyInfo info = new ArmyInfo(army, ms, this,                                                //血条信息
                        m_ArmyUISpawnPool.Spawn("SpecArmy_RealTimeHp").gameObject,
                        null,                                                                                   //当前指挥信息
                        m_ArmyUISpawnPool.Spawn("Arrow").gameObject,                                            //箭头信息
                        m_skillDetals,                                                                          //大技能的技能说名
                        m_objHeroSkill);                                                                        //大技能信息

                    if (FightData.Instance().ePlayMode == EPlayMode.PM_MOBA)
                    {
                        info.InitHeadPortarit(m_sprEnemyPortarit);
                    }

                    // Any non-self side, including allies and neutrals, is stored here.
                    enemyGroup.Add(army, info);
                }
            }
            else if(kNewArmy.GetEMili() == EMili.MT_Gate)
            {
                BGate kBGate = kNewArmy as BGate;
                if(ms == ESide.SIDE_Self)
                {
                    // Gate overlays get a pooled building HP bar and arrow. The GateInfo
                    // constructor clones both before use.
                    GateInfo info = new GateInfo(kBGate, ms, m_UIGameObj, 
                        m_ArmyUISpawnPool.Spawn("SpecBuilding_RealTimeHp").gameObject,
                        m_ArmyUISpawnPool.Spawn("Arrow").gameObject);
                    allyGate.Add(kBGate, info);
                }
                else
                {
                    GateInfo info = new GateInfo(kBGate, ms, m_UIGameObj,
                        m_ArmyUISpawnPool.Spawn("SpecBuilding_RealTimeHp").gameObject,
                        m_ArmyUISpawnPool.Spawn("Arrow").gameObject);
                    enemyGate.Add(kBGate, info);
                }
            }
            else if(kNewArmy.GetEMili() == EMili.MT_Tower)
            {
                BTower kBTower = kNewArmy as BTower;
                if(ms == ESide.SIDE_Self)
                {
                    // Tower overlays are built like gate overlays, with a TowerInfo in place of
                    // the GateInfo.
                    TowerInfo info = new TowerInfo(kBTower, ms, m_UIGameObj,
                        m_ArmyUISpawnPool.Spawn("SpecBuilding_RealTimeHp").gameObject,
                        m_ArmyUISpawnPool.Spawn("Arrow").gameObject);
                    allyTower.Add(kBTower, info);
                }
                else
                {
                    TowerInfo info = new TowerInfo(kBTower, ms, m_UIGameObj,
                        m_ArmyUISpawnPool.Spawn("SpecBuilding_RealTimeHp").gameObject,
                        m_ArmyUISpawnPool.Spawn("Arrow").gameObject);
                    enemyTower.Add(kBTower, info);
                }
            }
            // Refreshing the panel makes it redraw the newly spawned widgets.
            m_ArmyUISpawnPanel.Refresh();
        }
        else if(eType == LogicEventType.Army_Resurrect_Time)
        {
            Army army = package.EventObject[0] as Army;
            // Self armies that are not summons are looked up in soldierGroup. Every other case,
            // including self summons, is looked up in enemyGroup and ignored if absent.
            if (army.GetSide() == ESide.SIDE_Self && !army.m_bIsSummon)
            {
                if (soldierGroup.ContainsKey(army))
                {
                    soldierGroup[army].UpdateResurrectTime();
                }
            }
            else
            {
                if (enemyGroup.ContainsKey(army))
                {
                    enemyGroup[army].UpdateResurrectTime();
                }
            }
        }
        else if(eType == LogicEventType.Army_Skill_State)
        {
            Army army = package.EventObject[0] as Army;
            // Payload [Army, bool]. The bool marks whether the big skill can be used now.
            bool ifEnable = (bool)package.EventObject[1];
            
            if(soldierGroup.ContainsKey(army))
            {
                soldierGroup[army].UpdateArmySkillState(ifEnable);
            }
        }
        else if(eType == LogicEventType.Army_Skill_Show)
        {
            // Payload [bool]. It shows or hides the whole bottom-right skill area.
            bool ifShow = (bool)package.EventObject[0];
            m_objRightBottom.SetActive(ifShow);
        }
        else if(eType == LogicEventType.Army_Data_Update_Hp)
        {
            MiliBase kMiliBase = package.EventObject[0] as MiliBase;
            if(kMiliBase.IsArmyType())
            {
                
                Army army = package.EventObject[0] as Army;
                // HP is passed as a fraction of initial HP. For example, 300 of 1200 gives 0.25.
                float hp = army.GetMiliData().fHP / army.GetHpInit();
                float amount = 0;
                // The change amount is optional. A negative value is damage and triggers the hit
                // animation, while a missing value counts as 0 and plays nothing.
                if (package.EventObject.Length == 2)
                {
                    amount = (float)package.EventObject[1];
                }

                // Self armies update through soldierGroup and all others through enemyGroup. A
                // missing key is skipped.
                if (army.GetSide() == ESide.SIDE_Self)
                {
                    if (soldierGroup.ContainsKey(army))
                    {
                        soldierGroup[army].SetArmyHpUI(hp);             //更新对应士兵下的血量计数

                        //受击动效
                        if (amount < 0)
                        {
                            soldierGroup[army].ShowBeAttackedState();
                        }
                    }
                }
                else if(enemyGroup.ContainsKey(army))
                {
                    enemyGroup[army].SetArmyHpUI(hp);                  //更新对应敌兵下的血量计数
                    if (amount < 0)
                    {
                        enemyGroup[army].ShowBeAttackedState();
                    }
                }
            }
            else if(kMiliBase.GetEMili() ==  EMili.MT_Gate)
            {
                BGate gate = package.EventObject[0] as BGate;
                // Gates report the same HP fraction. SetGateHpUI hides the bar once the gate is
                // dead.
                float hp = gate.GetMiliData().fHP / gate.GetHpInit();

                if(gate.GetSide() == ESide.SIDE_Self)
                {
                    if(allyGate.ContainsKey(gate))
                    {
                        allyGate[gate].SetGateHpUI(hp);
                    }
                }
                else
                {
                    if(enemyGate.ContainsKey(gate))
                    {
                        enemyGate[gate].SetGateHpUI(hp);
                    }
                }
            }
            else if(kMiliBase.GetEMili() == EMili.MT_Tower)
            {
                BTower tower = package.EventObject[0] as BTower;
                // Towers follow the gate rules, using SetTowerHpUI.
                float hp = tower.GetMiliData().fHP / tower.GetHpInit();

                if(tower.GetSide() == ESide.SIDE_Self)
                {
                    if(allyTower.ContainsKey(tower))
                    {
                        allyTower[tower].SetTowerHpUI(hp);
                    }
                }
                else
                {
                    if(enemyTower.ContainsKey(tower))
                    {
                        enemyTower[tower].SetTowerHpUI(hp);
                    }
                }
            }
        }
        else if(eType == LogicEventType.Milis_Despawn)
        {
            MiliBase kMiliBase = package.EventObject[0] as MiliBase;
            if (kMiliBase.IsArmyType())
            {
                Army army = package.EventObject[0] as Army;
                if (army.GetSide() == ESide.SIDE_Self)
                {
                    // Armies return their HP bar and arrow to the pool before their entry is
                    // removed.
                    if (soldierGroup.ContainsKey(army))
                    {
                        soldierGroup[army].Despawn();
                        soldierGroup.Remove(army);
                    }
                }
                else
                {
                    if (enemyGroup.ContainsKey(army))
                    {
                        enemyGroup[army].Despawn();
                        enemyGroup.Remove(army);
                    }
                }
            }
            else if(kMiliBase.GetEMili() == EMili.MT_Gate)
            {
                BGate kGate = package.EventObject[0] as BGate;
                if(kGate.GetSide() == ESide.SIDE_Self)
                {
                    // Gate and tower entries are removed from their dictionaries. No Despawn call
                    // is made for them here.
                    if(allyGate.ContainsKey(kGate))
                    {
                        allyGate.Remove(kGate);
                    }
                }
                else
                {
                    if(enemyGate.ContainsKey(kGate))
                    {
                        enemyGate.Remove(kGate);
                    }
                }
            }
            else if(kMiliBase.GetEMili() == EMili.MT_Tower)
            {
                BTower kTower = package.EventObject[0] as BTower;
                if(kTower.GetSide() == ESide.SIDE_Self)
                {
                    if(allyTower.ContainsKey(kTower))
                    {
                        allyTower.Remove(kTower);
                    }
                }
                else
                {
                    if(enemyTower.ContainsKey(kTower))
                    {
                        enemyTower.Remove(kTower);
                    }
                }
            }
        }
        else if(eType == LogicEventType.UI_Skill_Cast_Start)
        {
            // The HUD hides while a big-skill camera plays. UI_Fight_Normal shows it again.
            m_objMyHero_Pnl.SetActive(false);
            Army caster = package.EventObject[0] as Army;
            SkillDesc kSkillDesc = package.EventObject[1] as SkillDesc;
            // Payload [Army caster, SkillDesc]. The intrusion panel loads the caster's card and
            // flag before it is shown.
            m_LuanRuInfo.SetSkillInfo(caster, kSkillDesc);
            m_LuanRuInfo.Show();

            // The skill sound plays at the caster's transform, and the caster's floating text is
            // hidden until UI_Fight_Normal calls ShowView.
            AudioManager.Instance.Play3DSound(kSkillDesc.m_strAudio, caster.GetTrans());
            SpringTextManager.Instance.HideView(caster);
        }
        else if(eType == LogicEventType.Skill_Cast_Small)
        {
            Army kArmy = package.EventObject[0] as Army;
            // Self casters are looked up safely. Enemy casters are indexed directly, so they must
            // already be registered through Army_Create.
            if(kArmy.GetSide() == ESide.SIDE_Self)
            {
                if(soldierGroup.ContainsKey(kArmy))
                {
                    soldierGroup[kArmy].ShowSmallSkill();
                }
            }
            else
            {
                enemyGroup[kArmy].ShowSmallSkill();
            }
        }
        else if(eType == LogicEventType.UI_Fight_Normal)
        {
            SpringTextManager.Instance.ShowView();
            m_objMyHero_Pnl.SetActive(true);
            // Announces the auto button to the guide system each time the HUD returns.
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "AutoFightBtn", m_objBtnAuto);

            // In PVP, a true first payload schedules the boundary mask 0.5 s later, and only once
            // per view.
            if(package.EventObject != null && FightData.Instance().eBattleType == EBattleType.BT_PVP
                && !isPvpMaskShow &&  (bool)package.EventObject[0])
            {
                isPvpMaskShow = true;
                TimerManager.Instance.AddTimer("ShowPvpMask", 0.5f, ShowPvpMask);
            }
        }
        else if(eType == LogicEventType.UI_Skill_Cast_Unable)
        {
            // The range-limit hint appears only for manual play.
            if(!FightData.Instance().bIsAuto)
            {
                ShowUnableCastSkill();
            }
        }
        else if(eType == LogicEventType.Camera_Move)
        {
            
            // Each camera move repositions and rescales every overlay, so HP bars and edge arrows
            // follow their units on screen.
            foreach (var item in soldierGroup.Values)
            {
                item.Update();
            }

            foreach(var item in enemyGroup.Values)
            {
                item.Update();
            }

            foreach(var item in allyGate.Values)
            {
                item.Update();
            }

            foreach(var item in enemyGate.Values)
            {
                item.Update();
            }

            foreach(var item in allyTower.Values)
            {
                item.Update();
            }

            foreach(var item in enemyTower.Values)
            {
                item.Update();
            }

            Army current = FightData.Instance().kCurrentArmy;
            if(current != null)
            {
                float hp = current.GetMiliData().fHP / current.GetHpInit();
                // The red overlay shows at low but nonzero HP. For example, 0.1 shows it, while 0
                // (dead) and 0.2 hide it.
                if(hp < 0.15f && hp > 0f)
                {
                    m_ScreenEffect.gameObject.SetActive(true);
                }
                else
                {
                    m_ScreenEffect.gameObject.SetActive(false);
                }
            }
        }
        else if(eType == LogicEventType.Current_Army_Select_Change)
        {
            // Payload [previous, current]. Either may be null. Only self overlays get selection
            // visuals.
            Army previous = package.EventObject[0] as Army;
            Army current = package.EventObject[1] as Army;

            if(previous != null)
            {
                
                if(soldierGroup.ContainsKey(previous))
                {
                    soldierGroup[previous].UnselectArmy();
                }
            }

            if(current != null)
            {
                
                if(soldierGroup.ContainsKey(current))
                {
                    soldierGroup[current].SelectArmy();
                }
            }
        }
        else if(eType == LogicEventType.FightData_StarCheck)
        {
            // Payload [bool[]], one entry per star condition, true when met.
            bool[] starBoolList = package.EventObject[0] as bool[];
            m_StarConditionInfo.UpdateStarState(starBoolList);
        }
        else if(eType == LogicEventType.FightData_TimeMode)
        {
            // The mode arrives boxed as an int and is cast to ETimeMode. The second value is the
            // time limit in seconds.
            ETimeMode timeMode = (ETimeMode)(int)package.EventObject[0];
            int time = (int)package.EventObject[1];
            m_ScheduleData.Init(timeMode,time);
        }
        else if(eType == LogicEventType.FightData_KillEnemy)
        {
            MiliBase trueDeadArmy = (MiliBase)package.EventObject[0];
            MiliBase killer = (MiliBase)package.EventObject[1];
            // Kill marks are skipped when the victim is a tower, the killer is a tower or gate, or
            // either side is a summon.
            if(trueDeadArmy.GetEMili() != EMili.MT_Tower && killer.GetEMili() != EMili.MT_Tower
                && killer.GetEMili() != EMili.MT_Gate && !trueDeadArmy.m_bIsSummon && !killer.m_bIsSummon)
            {
                if (trueDeadArmy.GetSide() == ESide.SIDE_Self)
                {

                    if (soldierGroup.ContainsKey(trueDeadArmy as Army))
                    {
                        soldierGroup[trueDeadArmy as Army].ShowKillMask();
                    }
                }
                else
                {
                    if (enemyGroup.ContainsKey(trueDeadArmy as Army))
                    {
                        enemyGroup[trueDeadArmy as Army].ShowKillMask();
                    }
                }
            }
        }
        else if(eType == LogicEventType.Army_Trail_Wave_Change)
        {
            UpdateTrailFightInfo();                        //更新试炼战斗信息
        }
        else if(eType == LogicEventType.Army_Trail_Score_Change)
        {
            UpdateTrailScore();                             //更新试炼积分
        }
        else if(eType == LogicEventType.Fuben1_Info_Update)
        {
            UpdateInfo_FuBtn1();                            //更新铜钱暴击副本界面信息
        }
        else if(eType == LogicEventType.Fuben1_Info_Kill)
        {
            Vector3 hitPoint = (Vector3)package.EventObject[0];
            // Converts the world hit point to screen space, then to the UI camera's world space
            // with z cleared, so the particle starts over the kill.
            Vector3 pos = Camera.main.WorldToScreenPoint(hitPoint);
            pos.z = 0;
            Vector3 posNew = UICamera.currentCamera.ScreenToWorldPoint(pos);

            // Each kill gets its own clone of the template, parented beside it and shown. iTween
            // then flies the clone to the coin label at speed 0.5.
            GameObject objLizi = GameObject.Instantiate(m_objLizi) as GameObject;
            objLizi.transform.parent = m_objLizi.transform.parent;
            objLizi.transform.localScale = Vector3.one;
            objLizi.transform.position = posNew;
            objLizi.SetActive(true);
            iTween.MoveTo(objLizi, iTween.Hash("position",m_caibaolueduoshuNum.transform.position,"speed",0.5f,"looktarget",m_caibaolueduoshuNum.transform.position));
        }
        else if(eType == LogicEventType.UI_New_Wave)
        {
            int currentWave = (int)package.EventObject[0];
            int levelId = FightData.Instance().m_levelId;
            // Waves without data for this level show no warning.
            if (DataManager.Instance.LevelSceneDescContainer.GetWaveDataByLevelId(levelId, currentWave) == null)
            {
                return;
            }
            // A wave description of "1" marks a normal wave and "2" a boss wave. Any other value
            // shows nothing.
            if(DataManager.Instance.LevelSceneDescContainer.GetWaveDataByLevelId(levelId,currentWave).m_waveDesc == "1")
            {
                ShowNextWave(false);
                TimerManager.Instance.AddTimer("HideNextWave", 2.5f, HideNextWave);
            }
            else if(DataManager.Instance.LevelSceneDescContainer.GetWaveDataByLevelId(levelId, currentWave).m_waveDesc == "2")
            {
                ShowNextWave(true);
                TimerManager.Instance.AddTimer("HideNextWave", 3f, HideNextWave);
            }
        }
        else if (eType == LogicEventType.World_Boss_Close)
        {
            // When the world boss closes, the exit button appears, because surrender was hidden
            // for this type.
            if (FightData.Instance().eBattleType == EBattleType.BT_WORLD_BOSS)
            {
                m_btnExit.gameObject.SetActive(true);
            }
        }
        #endregion
    }

    #region 战斗头像UI下的所有信息

    /// <summary>
    /// HUD overlay for one army. It owns the army's HP bar and off-screen arrow, and for self
    /// non-summons also the command panel and a cloned big-skill button. An optional portrait comes
    /// from InitHeadPortarit. FightView feeds it HP, skill-state, selection and camera events. Its
    /// portrait fields stay null when no portrait was made, and the methods check for that.
    /// </summary>
    public class ArmyInfo
    {
        /// <summary>
        /// Needed so Despawn can reach the shared pool and OnSkillDetails can look up soldierGroup.
        /// </summary>
        private FightView m_kFightView;       //引用整个FightView类，以便于直接回收

        //血条的基础信息
        private GameObject m_ArmySpecHp;                                  //带有满血血量信息的obj       
        private GameObject m_ArmyCommand;                                 //当前英雄的指挥obj
        private GameObject m_ArmyArrow;                                   //当前英雄的箭头圈圈

        private Army m_Army;                                              //相对应的army数据
        private ESide m_ESide;                                            //army是哪一边的

        private UISprite m_spriteSpecHP;                                  // 记录血条oright的信息   
        private GameObject m_skillTarget;                                 //指定技能指向的目标处
        private UILabel m_lblArmyName;                                    //部队头领的名字
        private UISprite m_sprHeroBranch;                                 //部队头领所在的兵种

        private GameObject m_smallSkillTitleObj;                          //小技技能信息

        private GameObject m_kSkillDetails;                               //主动技能的描述kuang
        private UILabel m_kSkillDetailsLabel;
        private UILabel m_kSkillNameLabel;
        
        private GameObject m_objSkill;                                    //主动技能依赖的一个obj
        private TweenPosition m_SkillTween;                               //大技能滑出动画

        private UIButton m_btnSkill;                                      //大技能主动技能的释放
        private UISprite m_btnSkillSprite;                                //技能icon                   
        private UISprite m_btnSkillSpriteMask;                            //技能icon的时间显示
        private GameObject m_btnSkillEffect;                              //大技能释放的时候的效果
        private GameObject m_objSkillMask;                                //技能不能释放的时候显示
        private UILabel m_labelSkillTimes;                                //技能cd的剩余时间
        private UILabel m_labelSkillOwnerName;                            //可用主动技能头像下的武将名
        private LongPress m_longPress;                                    //长按的响应

        private UIButton m_btnRetreat;                                    //撤退按钮
        private UIButton m_btnFocusAttack;                                //全军集火按钮

        private GameObject m_objHeroProtrait;                             //画面右边的头像依赖suo
        private UISprite m_sprHeroProtrait;                               //画面右边当前英雄的头像
        private UISprite m_sprHeroProtraitHp;                             //画面右边头像血量的显示
        private GameObject m_objHeroProtraSelect;                         //当前选中英雄的显示
        private GameObject m_objEnemyPortraitSelect;                      //敌方英雄的头像选中
        private TweenPosition m_tpHeroPortrait;                           //当前英雄头像滑动显示
        private UILabel m_lblHeroInfo;                                    //英雄复活或者离开战场的显示
        private UILabel m_lblHeroTimeCount;                               //英雄离开战场的时间显示
        private GameObject m_sprHeroPortraitArrow;                        //当前英雄头像击杀的显示
        private TweenAlpha m_TweenAlpha;                                  //击杀独特动画
        private UIButton m_btnFlyToSpecHero;                              //移动到当前英雄的按钮 

        private Animation m_aniSprBranchScale;                            //受击之后的兵种动画
        private GameObject m_objHeroSkillAvailableMask;                   //大技能可用的遮罩

        /// <summary>
        /// The HP bar and arrow are pooled objects from FightView. The skill details panel and
        /// skill button template are shared. The command panel is kept only for self non-summons.
        /// </summary>
        public ArmyInfo(Army kInfo, ESide eMySide, FightView parentView,GameObject hp, GameObject command, GameObject arrow
            , GameObject skillDetails,GameObject skillItem)
        {
            this.m_Army = kInfo;
            m_ESide = eMySide;
            m_kFightView = parentView;
            this.m_kSkillDetails = skillDetails;
            this.m_kSkillDetailsLabel = UIHelper.GetChild<UILabel>(skillDetails, "SkillDetailsLabel");
            this.m_kSkillNameLabel = UIHelper.GetChild<UILabel>(skillDetails, "SkillName");

            #region 血条UI
            this.m_ArmySpecHp = hp;                                      //初始化UI
            m_ArmySpecHp.SetActive(true);
            // The name includes side and unit id, so each pooled bar is unique in the hierarchy.
            m_ArmySpecHp.name = "ArmySpecHP" + eMySide + "_" + kInfo.GetUid().ToString();
            m_ArmySpecHp.transform.parent = hp.transform.parent;
            m_ArmySpecHp.transform.localScale = new Vector3(1, 1, 1);
            
            m_ArmyArrow = arrow;
            m_ArmyArrow.SetActive(true);
            m_ArmyArrow.name = "ArmyArrow" + eMySide + "_" + kInfo.GetUid().ToString();
            // The arrow is parented to the HP bar, so hiding the bar in Update also hides the
            // arrow.
            m_ArmyArrow.transform.parent = m_ArmySpecHp.transform;
            m_ArmyArrow.transform.localScale = new Vector3(1, 1, 1);
            // The arrow colour follows the side: ally green, self red, neutral or NPC yellow,
            // enemy ColorDef.Blue.
            if (eMySide == ESide.SIDE_Ally)
            {
                m_ArmyArrow.GetComponent<UISprite>().color = Color.green;
            }
            else if (eMySide == ESide.SIDE_Self)
            {
                m_ArmyArrow.GetComponent<UISprite>().color = Color.red;
            }
            else if (eMySide == ESide.SIDE_Neutral || eMySide == ESide.SIDE_NPC)
            {
                m_ArmyArrow.GetComponent<UISprite>().color = Color.yellow;
            }
            else if (eMySide == ESide.SIDE_Enemy)
            {
                m_ArmyArrow.GetComponent<UISprite>().color = ColorDef.Blue;
            }
            
            // Places the bar once now, so it does not appear at the pool's position before the
            // first camera move.
            SetArmyHpPos(kInfo);
            m_spriteSpecHP = UIHelper.GetChild<UISprite>(m_ArmySpecHp, "Army_SpecHp/ArmySpecHp");
            m_spriteSpecHP.spriteName = UIHelper.GetHpColor(m_Army.GetSide());
            // The initial fill is current HP over initial HP.
            m_spriteSpecHP.fillAmount = m_Army.GetMiliData().fHP / m_Army.GetHpInit();

            m_lblArmyName = UIHelper.GetChild<UILabel>(m_ArmySpecHp, "ArmyLeaderName");
            m_lblArmyName.text = this.m_Army.GetName();
            m_lblArmyName.MarkAsChanged();

            m_sprHeroBranch = UIHelper.GetChild<UISprite>(m_ArmySpecHp, "ArmBranch_spr");
            m_aniSprBranchScale = m_sprHeroBranch.GetComponent<Animation>();
            m_sprHeroBranch.spriteName = UIHelper.GetMiliIcon((int)m_Army.GetEMili(), m_ESide);

            m_skillTarget = UIHelper.GetChild(m_ArmySpecHp, "SkillTarget");

            m_smallSkillTitleObj = UIHelper.GetChild(m_ArmySpecHp, "Skill");

            UISprite sprWeapon = UIHelper.GetChild<UISprite>(m_ArmySpecHp, "Skill/HeroIcon");

            // heroType 1 reads the hero table and anything else the monster table, both keyed by
            // the army's template id.
            if (m_Army.m_heroType == 1)
            {
                HeroDesc kHeroDesc = DataManager.Instance.HeroDesContainer.GetData(m_Army.GetTempId());
                UIHelper.SetHeroHeadSprite(sprWeapon, kHeroDesc.m_resCode);
            }
            else
            {
                MonsterDesc kMonsterDesc = DataManager.Instance.MonsterDescContainer.GetData(m_Army.GetTempId());
                UIHelper.SetHeroHeadSprite(sprWeapon, kMonsterDesc.m_resCode);
            }
            #endregion

            // Only self non-summons get the command buttons and a big-skill button.
            if (eMySide == ESide.SIDE_Self && !kInfo.m_bIsSummon)
            {
                this.m_ArmyCommand = command;                                   //增加对应的command
                
                Army.ActiveSkill kActiveSkill = m_Army.GetBigActiveSkill();     //获得大活技能信息
                if(kActiveSkill != null)                                        //如果大技能不为空
                {
                    // The template is cloned into its own parent at the same local position.
                    // Repositioning the rich grid then lays the clones out side by side.
                    m_objSkill = GameObject.Instantiate(skillItem) as GameObject;    
                    m_objSkill.transform.parent = skillItem.transform.parent;
                    m_objSkill.transform.localPosition = skillItem.transform.localPosition;
                    m_objSkill.transform.localScale = Vector3.one;
                    m_objSkill.SetActive(true);

                    m_objSkill.name = m_Army.GetTempId().ToString();

                    skillItem.transform.parent.GetComponent<UIRichGrid>().Reposition();

                    m_SkillTween = m_objSkill.transform.Find("Skill").GetComponent<TweenPosition>();   //初始化idle动画

                    m_btnSkill = UIHelper.GetChild<UIButton>(m_objSkill, "Skill");
                    UIEventListener listener = UIEventListener.Get(m_btnSkill.gameObject);
                    
                    m_labelSkillOwnerName = m_objSkill.transform.Find("Skill/Label").GetComponent<UILabel>();      //设置主动技能的拥有者
                    m_labelSkillOwnerName.text = m_Army.GetName();

                    // Both a click and a long press are wired. OnCastSkill ignores the click that
                    // follows a long press.
                    listener.onClick += OnCastSkill;

                    m_longPress = m_objSkill.transform.Find("Skill").GetComponent<LongPress>();           //主动技能的长按
                    m_longPress.longPress += OnSkillDetails;

                    m_btnSkillEffect = UIHelper.GetChild(m_objSkill, "Skill/SkillIcon/Skill_Anim");
                                       
                    // The icon is read from the level-1 row of the skill.
                    SkillDesc kSkillDesc = DataManager.Instance.SkillDescContainer.GetData(kActiveSkill.skillId, 1);
                    m_btnSkillSprite = UIHelper.GetChild<UISprite>(m_objSkill, "Skill/SkillIcon");
                    UIHelper.SetSkillIcon(m_btnSkillSprite, kSkillDesc.m_strIcon);

                    m_btnSkillSpriteMask = UIHelper.GetChild<UISprite>(m_objSkill, "Skill/SkillIcon/SkillMask");

                    m_objSkillMask = UIHelper.GetChild(m_objSkill, "Skill/Mask");
                    // Mask and cooldown text start hidden. UpdateArmySkillState shows them as the
                    // skill state changes.
                    m_objSkillMask.SetActive(false);

                    m_labelSkillTimes = UIHelper.GetChild<UILabel>(m_objSkill, "Skill/Times");
                    m_labelSkillTimes.gameObject.SetActive(false);

                   
                }

                m_btnRetreat = UIHelper.GetChild<UIButton>(m_ArmyCommand, "Grid/BtnRetreat");
                EventDelegate.Add(m_btnRetreat.onClick,OnRetreat);

                // Retreat is switched on only in MOBA mode. The auto and first-battle checks below
                // run later and hide it again.
                if (FightData.Instance().ePlayMode == EPlayMode.PM_MOBA)
                {
                    m_btnRetreat.gameObject.SetActive(true);
                }

                m_btnFocusAttack = UIHelper.GetChild<UIButton>(m_ArmyCommand, "Grid/BtnFocusAttack");
                EventDelegate.Add(m_btnFocusAttack.onClick,OnFocusAttack);

                if (FightData.Instance().eControlType == EControlType.CT_Auto)
                {
                    m_btnRetreat.gameObject.SetActive(false);
                    m_btnFocusAttack.gameObject.SetActive(false);
                }

                if (FightData.Instance().eBattleType == EBattleType.BT_FIRST_BATTLE)
                {
                    m_btnRetreat.gameObject.SetActive(false);
                    m_btnFocusAttack.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Hands both pooled widgets back. The arrow is a child of the bar, so the bar goes first
        /// and the arrow is then despawned on its own.
        /// </summary>
        public void Despawn()
        {
            m_kFightView.m_ArmyUISpawnPool.Despawn(m_ArmySpecHp.transform);
            m_kFightView.m_ArmyUISpawnPool.Despawn(m_ArmyArrow.transform);
        }

        #region 右边的队伍头像信息

        /// <summary>
        /// Builds a portrait in the template's grid for non-summons outside the first battle. The
        /// clone starts far off screen until the grid repositions it. Self portraits select the
        /// army on click, and enemy portraits order an attack on it.
        /// </summary>
        public void InitHeadPortarit(GameObject obj)
        {
            if (!m_Army.m_bIsSummon && FightData.Instance().eBattleType != EBattleType.BT_FIRST_BATTLE)
            {
                //初始化头像信息
                GameObject objSelf = GameObject.Instantiate(obj) as GameObject;//当前英雄
                objSelf.name = m_Army.GetTempId().ToString();
                objSelf.transform.parent = obj.transform.parent;
                objSelf.transform.position = new Vector3(-10000, -10000, 0);
                objSelf.transform.localScale = Vector3.one;
                objSelf.gameObject.SetActive(true);

                this.m_objHeroProtrait = objSelf;

                m_sprHeroProtrait = UIHelper.GetChild<UISprite>(objSelf, "Spr_Hero");
                m_sprHeroProtraitHp = UIHelper.GetChild<UISprite>(objSelf, "Spr_Hero/Spr_Blood");
                m_sprHeroProtraitHp.fillAmount = m_Army.GetMiliData().fHP / m_Army.GetHpInit();

                if (m_Army.m_heroType == 1)
                {
                    HeroDesc kHeroDesc = DataManager.Instance.HeroDesContainer.GetData(m_Army.GetTempId());
                    UIHelper.SetHeroHeadSprite(m_sprHeroProtrait, kHeroDesc.m_resCode);                         //对应的英雄图像，此代码为英雄卡的名字   
                }
                else
                {
                    MonsterDesc kMonsterDesc = DataManager.Instance.MonsterDescContainer.GetData(m_Army.GetTempId());
                    UIHelper.SetHeroHeadSprite(m_sprHeroProtrait, kMonsterDesc.m_resCode);                      //对应的英雄图像，此代码为英雄卡的名字
                }

                m_sprHeroProtraitHp.spriteName = UIHelper.GetHpColor(m_Army.GetSide());

                // An unknown sprite falls back to the sprite named none.
                if (!m_sprHeroProtrait.isValid)
                {
                    m_sprHeroProtrait.spriteName = "none";
                }
                // Only self portraits have the select frame and skill-ready glow. Enemy portraits
                // have their own select frame, played by AttackEnemy.
                if (m_Army.GetSide() == ESide.SIDE_Self)
                {
                    m_objHeroProtraSelect = UIHelper.GetChild(objSelf, "Spr_Hero/Spr_Select");
                    m_objHeroSkillAvailableMask = UIHelper.GetChild(objSelf, "Spr_Hero/Skill_Anim");
                }
                else if (m_Army.GetSide() == ESide.SIDE_Enemy)
                {
                    m_objEnemyPortraitSelect = UIHelper.GetChild(objSelf, "Spr_Hero/Spr_Select");
                }

                m_lblHeroInfo = UIHelper.GetChild<UILabel>(m_sprHeroProtrait.gameObject, "Label");
                m_lblHeroInfo.text = string.Empty;

                m_sprHeroPortraitArrow = UIHelper.GetChild(objSelf, "Spr_Hero/Spr_Arrow");
                m_TweenAlpha = m_sprHeroPortraitArrow.GetComponent<TweenAlpha>();
                // When the kill mark fade finishes, HideKillMask hides the mark and resets the
                // fade.
                m_TweenAlpha.SetOnFinished(HideKillMask);
                m_sprHeroPortraitArrow.gameObject.SetActive(false);
                m_lblHeroTimeCount = UIHelper.GetChild<UILabel>(objSelf, "Spr_Hero/TimeCount");

                if (m_Army.GetSide() == ESide.SIDE_Self)
                {
                    m_btnFlyToSpecHero = m_sprHeroProtrait.GetComponent<UIButton>() as UIButton;
                    // Requests a grid reposition so the new self portrait takes its slot.
                    objSelf.transform.parent.GetComponent<UIGrid>().repositionNow = true;
                    EventDelegate.Add(m_btnFlyToSpecHero.onClick ,FlyToCurHero);

                    m_tpHeroPortrait = UIHelper.GetChild(objSelf, "Spr_Hero").GetComponent<TweenPosition>();
                }
                else
                {
                    m_btnFlyToSpecHero = m_sprHeroProtrait.GetComponent<UIButton>() as UIButton;
                    EventDelegate.Add(m_btnFlyToSpecHero.onClick , AttackEnemy);                           //敌人响应事件
                }

                // The button's normal sprite is set to the portrait, so hover and press states
                // keep the hero image.
                m_btnFlyToSpecHero.normalSprite = m_sprHeroProtrait.spriteName;                             //图片
            }
        }
        #endregion

        /// <summary>
        /// 每帧调用更新坐标
        /// </summary>
        public void Update()
        {
            // Dead or vanished armies hide their bar and return early. Living ones reactivate it,
            // follow the unit and scale with zoom.
            if (m_Army.IsDead() || m_Army.m_bIsDisappear)
            {
                if (m_ArmySpecHp.activeInHierarchy)
                {
                    m_ArmySpecHp.SetActive(false);
                }
                return;
            }
            else
            {
                if (!m_ArmySpecHp.activeInHierarchy)
                {
                    m_ArmySpecHp.SetActive(true);
                }
                SetArmyHpPos(m_Army);
                
                // The scale grows by 0.01 per zoom unit from a base of 0.9. For example,
                // IdealZoomAmount 10 gives 1.0.
                float amount = 0.9f + 0.01f * FightData.Instance().kBattleCamera.IdealZoomAmount;
                m_ArmySpecHp.transform.localScale = new Vector3(amount, amount, amount);
                
            }
        }

        #region 死亡击杀动画显示、头像跳转
        /// <summary>
        /// Plays the kill mark on the portrait and clears the timer and status text. Armies without
        /// a portrait return early.
        /// </summary>
        public void ShowKillMask()                                  //显示玩家的击杀图标
        {
            if (m_TweenAlpha == null)
            {
                return;
            }
            m_TweenAlpha.ResetToBeginning();
            m_lblHeroTimeCount.gameObject.SetActive(false);
            m_TweenAlpha.PlayForward();
            m_sprHeroPortraitArrow.gameObject.SetActive(true);
            m_lblHeroInfo.text = string.Empty;
        }

        private void HideKillMask()                                 //隐藏任何玩家的击杀图标
        {
            m_sprHeroPortraitArrow.SetActive(false);
            m_TweenAlpha.ResetToBeginning();
        }
        #endregion

        #region 命令
        /// <summary>
        /// Selects this self army from its portrait. Nothing happens during a guide or while the
        /// army cannot be attacked. Guide flags are updated before FightData.kCurrentArmy is
        /// assigned.
        /// </summary>
        private void FlyToCurHero()                                                //跳转到指定英雄的点击头像事件，fight为true的时候点击事件直接返回，只有点击的时候能做，非点击时机和战斗中所有点击时机不生效
        {
            if (FightData.Instance().bisGuiding)
                return;

            if (!m_Army.CanBeAttack)                              // 城墙是否可达
                return;

            JudgeGuideHeadClickStast();                                            //判断新手界面状态

            FightData.Instance().kCurrentArmy = m_Army;                            //跳转为指定的army是关键
           
        }

        /// <summary>
        /// Records portrait clicks for the running guide. Only one of the first and fourth guides
        /// is checked, the first taking precedence. A matching first-guide click returns before the
        /// third block, which otherwise runs whatever the first two did.
        /// </summary>
        private void JudgeGuideHeadClickStast()
        {
            if(FightData.Instance().kFirstBattleGuide!= null)
            {
                if(FightData.Instance().kFirstBattleGuide.m_armyZhouyu == m_Army && !FightData.Instance().kFirstBattleGuide.m_bSelectZhouyu)
                {
                    FightData.Instance().kFirstBattleGuide.m_bSelectZhouyu = true;
                    return;
                }
            }
            else if(FightData.Instance().kFourthBattleGuide != null)
            {
                if(!FightData.Instance().kFourthBattleGuide.m_bIfSelectTank && m_Army == FightData.Instance().kFourthBattleGuide.m_selfTankArmy)
                {
                    FightData.Instance().kFourthBattleGuide.m_bIfSelectTank = true;
                    return;
                }
                else if(!FightData.Instance().kFourthBattleGuide.m_bIfSelectOther && m_Army == FightData.Instance().kFourthBattleGuide.m_selfOtherArmy)
                {
                    FightData.Instance().kFourthBattleGuide.m_bIfSelectOther = true;
                }
            }

            if(FightData.Instance().kLvBuBattleGuide !=null )
            {
                if (!FightData.Instance().kLvBuBattleGuide.m_bSelctZhangFei && m_Army == FightData.Instance().kLvBuBattleGuide.m_armyZhangFei)
                {
                    FightData.Instance().kLvBuBattleGuide.m_bSelctZhangFei = true;
                }
                else if (!FightData.Instance().kLvBuBattleGuide.m_bSelectLiuBei && m_Army == FightData.Instance().kLvBuBattleGuide.m_armyLiuBei)
                {
                    FightData.Instance().kLvBuBattleGuide.m_bSelectLiuBei = true;
                }
                else if (!FightData.Instance().kLvBuBattleGuide.m_bSelectGuanYu && m_Army == FightData.Instance().kLvBuBattleGuide.m_armyGuanyu)
                {
                    FightData.Instance().kLvBuBattleGuide.m_bSelectGuanYu = true;
                }
            }
        }

        /// <summary>
        /// Orders the current army to attack this enemy, unless there is no current army, auto is
        /// on or the enemy is dead or untargetable. The attack order and the recorded order target
        /// must agree.
        /// </summary>
        private void AttackEnemy()
        {
            if (FightData.Instance().kCurrentArmy != null)
            {
                if (FightData.Instance().bIsAuto || !m_Army.CanBeAttack || m_Army.IsDead())
                {
                    return;
                }
                FightData.Instance().kCurrentArmy.AttackOrder(m_Army);
                // The target's transform is stored under the current army in the player order map.
                FightData.Instance().kPlayerOrder.armysOrders[FightData.Instance().kCurrentArmy] = m_Army.GetTrans();
                
                //增加敌人的选中box
                m_objEnemyPortraitSelect.SetActive(true);
                TweenAlpha ta = m_objEnemyPortraitSelect.GetComponent<TweenAlpha>();
                ta.ResetToBeginning();
                ta.PlayForward();
            }
        }
        #endregion

        #region 血量改变和死亡的公共操作

        /// <summary>
        /// 设置血条
        /// </summary>
        /// <param name="SpecHp"></param>
        public void SetArmyHpUI(float SpecHp)
        {
            //设置Spechp条

            m_spriteSpecHP.fillAmount = SpecHp;
            //增加头像上的残血显示
            if (m_sprHeroProtraitHp != null)
            {
                // Once the portrait fill is 0 and the army is dead, the fill stays 0. Any nonzero
                // fill, or a living army, takes the new value.
                if (m_sprHeroProtraitHp.fillAmount > 0f || !m_Army.IsDead())
                {
                    m_sprHeroProtraitHp.fillAmount = SpecHp;
                }
            }
            
            // Only non-summons with a portrait redraw status text.
            if (!m_Army.m_bIsSummon && m_sprHeroProtrait != null)
            {
                UpdateHeadPortriat();
            }
        }

        /// <summary>
        /// 显示小技能的说明
        /// </summary>
        public void ShowSmallSkill()
        {
            m_smallSkillTitleObj.SetActive(true);
        }

        public void ShowBeAttackedState()
        {
            // A running hit animation is not restarted, so rapid hits do not stutter.
            if (!m_aniSprBranchScale.isPlaying)
            {
                m_aniSprBranchScale.Play();
            }
        }

        public void UpdateResurrectTime()
        {
            // A negative resurrect time leaves the label unchanged. Armies without a portrait
            // return before touching it.
            if (m_Army.m_fCurrentResurrectTime >= 0)
            {
                if (m_lblHeroTimeCount == null)
                {
                    return;
                }
                m_lblHeroTimeCount.gameObject.SetActive(true);
                m_lblHeroTimeCount.text = ((int)m_Army.m_fCurrentResurrectTime).ToString();
            }
        }

        /// <summary>
        /// Redraws the portrait status. A dead army is darkened and shows either resurrect or dead
        /// text. A living army is brightened and, while it cannot be attacked, shows an in-city
        /// countdown.
        /// </summary>
        private void UpdateHeadPortriat()
        {
            HideKillMask();
            
            if (m_Army.IsDead())
            {
                
                UIHelper.SetButtonColor(m_btnFlyToSpecHero, Color.black);
                if (m_Army.CanResurrect())
                {
                    m_lblHeroInfo.text = DataManager.Instance.LanguageContainer.GetText("Resurrect");

                }
                else if (!m_Army.CanResurrect())
                {
                    m_lblHeroTimeCount.gameObject.SetActive(false);
                    m_lblHeroInfo.text = DataManager.Instance.LanguageContainer.GetText("HasDead");

                    //如果存活的英雄不少于3个的话，移除对应的头像
                    int ndeadAmount = 0;
                    List<Army> armys = FightData.Instance().kFightMain.GetSelfArmysWithoutSummon();       //获得没有召唤物的英雄数组
                    for (int i = 0; i < armys.Count; i++)
                    {
                        if (armys[i].IsDead())
                        {
                            ndeadAmount++;
                        }
                    }
                    // Outside the listed battle types, a permanently dead hero's portrait is
                    // hidden while at least 3 heroes survive. For example, with a team of 5 and 2
                    // dead, 3 survive and the portrait is hidden.
                    if (FightData.Instance().kSelfWave[0].team.Count - ndeadAmount >= 3                   //判断是否有3个英雄存活
                        && FightData.Instance().eBattleType != EBattleType.BT_PVP
                        && FightData.Instance().eBattleType != EBattleType.BT_CHIBI
                        && FightData.Instance().eBattleType != EBattleType.BT_RAIDERS
                        && FightData.Instance().eBattleType != EBattleType.BT_DISCOVERY
                        && FightData.Instance().eBattleType != EBattleType.BT_KUAFU)
                    {
                        m_objHeroProtrait.SetActive(false);
                        m_objHeroProtrait.transform.parent.GetComponent<UIGrid>().repositionNow = true;
                    }
                }
            }
            else
            {
                UIHelper.SetButtonColor(m_btnFlyToSpecHero, Color.white);
                if (!m_Army.CanBeAttack)
                {
                    m_lblHeroInfo.text = DataManager.Instance.LanguageContainer.GetText("InCity");
                    m_lblHeroTimeCount.gameObject.SetActive(true);
                    // The in-city countdown comes from HP. For example, 40% HP gives 10 - 4 = 6.
                    m_lblHeroTimeCount.text = ((int)(10f - 10f * (this.m_Army.GetMiliData().fHP / this.m_Army.GetHpInit()))).ToString();
                }
                else
                {
                    m_lblHeroInfo.text = string.Empty;
                    m_lblHeroTimeCount.gameObject.SetActive(false);
                }
            }
        }

        //更新头像上的技能CD
        public void UpdateArmySkillState(bool ifEnable)
        {
            //大技能状态更新
            Army.ActiveSkill bigActiveSkill = m_Army.GetBigActiveSkill();
            // Armies without a big skill have no mask, label or icon widgets, so they are skipped.
            if (bigActiveSkill != null)
            {
                this.m_objSkillMask.SetActive(!ifEnable);

                if (bigActiveSkill.skillCurrentTime > 0)
                {
                    m_labelSkillTimes.gameObject.SetActive(true);
                    // Shows the remaining time to one decimal, for example 3.5 s.
                    m_labelSkillTimes.text = string.Format("{0:0.0}", bigActiveSkill.skillCurrentTime) + "s";
                }
                else
                {

                    m_labelSkillTimes.gameObject.SetActive(false);
                }

                // The icon mask fills in proportion to the remaining cooldown. For example, 3.5 of
                // 10 gives 0.35.
                m_btnSkillSpriteMask.fillAmount = bigActiveSkill.skillCurrentTime / (float)(bigActiveSkill.skillCD);
                // The ready glow on both the button and the portrait appears only when the
                // cooldown is finished and the army is alive.
                if (bigActiveSkill.IsColdDownFinish() && !m_Army.IsDead())
                {
                    m_btnSkillEffect.SetActive(true);
                    ShowSkillAvailMask(true);
                }
                else
                {
                    m_btnSkillEffect.SetActive(false);
                    ShowSkillAvailMask(false);
                }
            }
        }

        private void ShowSkillAvailMask(bool ifShow)
        {
            // Only self portraits have the glow object, so other portraits skip this.
            if (m_objHeroSkillAvailableMask != null)
            {
                m_objHeroSkillAvailableMask.SetActive(ifShow);
            }
        } 
        #endregion

        #region 当前army的选择及切换
        /// <summary>
        /// 当该士兵是选择的时候
        /// </summary>
        public void SelectArmy()
        {
            // Each part is null-checked, because summons and enemies lack some of them. The owner
            // name turns green when selected.
            if (m_ArmyCommand != null)
            {
                m_ArmyCommand.SetActive(true);
            }
            if (m_objHeroProtraSelect != null)
            {
                m_objHeroProtraSelect.SetActive(true);
            }
            if (m_tpHeroPortrait != null)
            {
                m_tpHeroPortrait.PlayForward();
            }
            if (m_objSkill != null)
            {
                m_SkillTween.PlayForward();

                m_labelSkillOwnerName.color = new Color(0, 1, 0, 1);
            }
            
        }

        /// <summary>
        /// 当该士兵是没有被选择的时候
        /// </summary>
        public void UnselectArmy()
        {
            // Reverses SelectArmy. The owner name returns to its yellow tone.
            if (m_ArmyCommand != null)
            {
                m_ArmyCommand.SetActive(false);
            }
            if (m_objHeroProtraSelect != null)
            {
                m_objHeroProtraSelect.SetActive(false);
            }
            if (m_tpHeroPortrait != null)
            {
                m_tpHeroPortrait.PlayReverse();
            }
            if (m_objSkill != null)
            {
                m_SkillTween.PlayReverse();

                m_labelSkillOwnerName.color = new Color(1, 0.875f, 0, 1);
            }
            
        }

        #endregion

        /// <summary>
        /// 更新对应Army的血条位置
        /// 首先提供左外框，右外框，上外框，下外框的靠左/靠右 上/下  给镜头部分
        /// 然后将上述的外框与跟随对象和Army对象连线求出跟外框的交点 (将上面的xy制作成表)
        /// 具体位置在跟随对象的上 20pix 然后偏上直线跟外框的交点
        /// </summary>
        private void SetArmyHpPos(Army kInfo)
        {
            
            // The anchor is 3 units up and 0.5 forward from the model, scaled by its y scale. A
            // point behind the camera has negative z, so x and y are negated to keep the arrow
            // direction usable.
            Vector3 sPos = Camera.main.WorldToScreenPoint(kInfo.GetCurrentModelObj().transform.position + new Vector3(0, 3 , 0.5f) * kInfo.GetCurrentModelObj().transform.localScale.y);
            if (sPos.z < 0)
            {
                sPos = new Vector3(-sPos.x, -sPos.y, sPos.z);
            }
            // The bar sits 20 pixels above the projected point. ScreenToWorldPoint uses z 0 on the
            // UI camera.
            var pos = UICamera.currentCamera.ScreenToWorldPoint(new Vector3(sPos.x, sPos.y + 20, 0)); //根据公式获得的实际屏幕座标
             m_ArmySpecHp.transform.position = pos;
            
            // Visible means inside the screen plus a 15-pixel margin. The vertical margin is
            // 15*h/w with integer division, which is 8 on a 1280x720 screen.
            if (sPos.x > -15 && sPos.x < Screen.width + 15 && sPos.y > -15 * Screen.height / Screen.width && sPos.y < Screen.height + 15 * Screen.height / Screen.width)
            {
                 m_ArmyArrow.SetActive(false);
            }
            else
            {
                m_ArmyArrow.SetActive(true);
                 // Off screen, the arrow is placed where the ray from the centre meets a rectangle
                 // inset by the margin. The axis the point is further out on, relative to screen
                 // size, picks which edge the ray hits.
                 float x = sPos.x - Screen.width / 2f;
                 float y = sPos.y - Screen.height / 2f;
                float Cx = Screen.width / 2f - 15;
                float Cy = Screen.height / 2f - 15 * Screen.height / Screen.width;
                if (Mathf.Abs(x) / Screen.width >= Mathf.Abs(y) / Screen.height)
                {
                    // Right or left edge: the ray is scaled so |x| equals Cx. For example, at
                    // 1280x720 a point at (2000,360) gives x=1360, y=0 and Cx=625, so the arrow
                    // sits at (1265,360).
                    float x1 = Cx / Mathf.Abs(x) * x + Screen.width / 2f;
                    float y1 = Cx / Mathf.Abs(x) * y + Screen.height / 2f;
                     m_ArmyArrow.transform.position = UICamera.currentCamera.ScreenToWorldPoint(new Vector3(x1, y1, 0));
                     // The arrow's up vector points toward the HP bar, so it faces the off-screen
                     // unit.
                     m_ArmyArrow.transform.up = m_ArmySpecHp.transform.position -  m_ArmyArrow.transform.position;
                }
                else
                {
                     // Top or bottom edge: the ray is scaled so |y| equals Cy, which is 352 on a
                     // 1280x720 screen.
                     float x1 = Cy / Mathf.Abs(y) * x + Screen.width / 2f;
                    float y1 = Cy / Mathf.Abs(y) * y + Screen.height / 2f;
                     m_ArmyArrow.transform.position = UICamera.currentCamera.ScreenToWorldPoint(new Vector3(x1, y1, 0));
                     m_ArmyArrow.transform.up = m_ArmySpecHp.transform.position - m_ArmyArrow.transform.position;
                }
                
            }
        }

        #region 释放主动技能

        //长按主动技能显示细节
        private void OnSkillDetails(bool state)
        {
            // Long-press handler. Press shows the shared details panel and a targeting hint, and
            // release hides both. A release target of 0 shows the army's own skill-target marker,
            // and values 1 to 6 show its range circle.
            Army.ActiveSkill kActiveSkill = m_Army.GetBigActiveSkill();
            if (state)
            {
                this.m_kSkillDetailsLabel.text = kActiveSkill.GetSkillDesc().m_strDesc;
                this.m_kSkillNameLabel.text = kActiveSkill.GetSkillDesc().m_strName;
                this.m_kSkillDetails.SetActive(true);

                SkillDesc kSkillDesc = kActiveSkill.GetSkillDesc();
                if (kSkillDesc.m_eSkillReleaseTarget == 0)
                {
                    if (m_kFightView.soldierGroup.ContainsKey(m_Army))
                    {
                        this.m_kFightView.soldierGroup[m_Army].m_skillTarget.SetActive(true);
                    }
                }
                else if(kSkillDesc.m_eSkillReleaseTarget == 2 || kSkillDesc.m_eSkillReleaseTarget == 5
                        || kSkillDesc.m_eSkillReleaseTarget == 6 || kSkillDesc.m_eSkillReleaseTarget == 4
                        || kSkillDesc.m_eSkillReleaseTarget == 3 || kSkillDesc.m_eSkillReleaseTarget == 1)
                {
                    m_Army.m_kSkillRange.SetActive(true);
                    // The circle is scaled to twice the effect range, so it spans the full
                    // diameter.
                    m_Army.m_kSkillRange.transform.localScale = Vector3.one * kSkillDesc.m_fEffectRange * 2;
                }
            }
            else
            {
                this.m_kSkillDetails.SetActive(false);

                SkillDesc kSkillDesc = kActiveSkill.GetSkillDesc();
                if (kSkillDesc.m_eSkillReleaseTarget == 0)
                {
                    if (m_kFightView.soldierGroup.ContainsKey(m_Army))
                    {
                        this.m_kFightView.soldierGroup[m_Army].m_skillTarget.SetActive(false);
                    }
                }
                else if(kSkillDesc.m_eSkillReleaseTarget == 2 || kSkillDesc.m_eSkillReleaseTarget == 5
                        || kSkillDesc.m_eSkillReleaseTarget == 6 || kSkillDesc.m_eSkillReleaseTarget == 4
                        || kSkillDesc.m_eSkillReleaseTarget == 3 || kSkillDesc.m_eSkillReleaseTarget == 1)
                {
                    m_Army.m_kSkillRange.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Casts the big skill on click. It returns if a long press just fired, auto is on, a guide
        /// runs, the army is dead, untargetable or already casting, or any crowd-control or
        /// special-animation flag is set. The cooldown is checked last.
        /// </summary>
        private void OnCastSkill(GameObject obj)
        {
            if (m_longPress._lastSendState)
            {
                return;
            }
            if (FightData.Instance().eControlType == EControlType.CT_Auto || FightData.Instance().bIsAuto)
                return;

            if (m_Army.IsDead())                    //如果英雄当前已经死亡，不能释放技能
            {
                return;
            }

            if (!m_Army.CanBeAttack)
            {
                return;
            }

            if (m_Army.IsBigSkillCast())                //如果英雄正在释放大技能
            {
                return;
            }

            if (m_Army.m_bIsSilented)
            {
                return;
            }

            if (m_Army.m_bIsBeDrag)
            {
                return;
            }
            if (m_Army.m_bIsChaos)
            {
                return;
            }

            if (m_Army.m_bIsBeatBack)
            {
                return;
            }

            if (m_Army.m_bIsVertigo)
            {
                return;
            }

            if (m_Army.m_bIsBlinking)
            {
                return;
            }

            if (m_Army.m_bIsConcussion)
            {
                return;
            }

            if (m_Army.m_bIsBeRise)
            {
                return;
            }

            if (m_Army.m_bPlaySpecialAnim)
            {
                return;
            }

            if (FightData.Instance().bisGuiding)
            {
                return;
            }

            Army.ActiveSkill kActiveSkill = m_Army.GetBigActiveSkill();
            // A tap during cooldown does nothing, with no message.
            if (kActiveSkill.IsColdDownFinish())         //如果冷却已经结束
            {
                m_Army.ActiveSkillCast(kActiveSkill);
            }
        }
        #endregion


        #region 撤退与集火
        /// <summary>
        /// Orders the currently selected army to retreat, not the army this overlay belongs to. The
        /// order arrow is hidden afterwards.
        /// </summary>
        private void OnRetreat()
        {
            if (FightData.Instance().kCurrentArmy == null)
            {
                return;
            }
            FightData.Instance().kCurrentArmy.RetreatOrder();

            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Army_OrderArrow_Hide,FightData.Instance().kCurrentArmy);
        }

        /// <summary>
        /// 全军集火，所有的命令全部转移到当前英雄行为
        /// </summary>
        private void OnFocusAttack()
        {
            UnityEngine.Debug.Log("OnFocusAttack");
            if (FightData.Instance().bisGuiding)
                return;

            if (FightData.Instance().kCurrentArmy == null)
            {
                return;
            }
            
            Army kCurrentArmy = FightData.Instance().kCurrentArmy;
            #region 音效
            AudioManager.Instance.PlayBlockSound("Sound_110022", FightData.Instance().kCurrentArmy.GetTrans());
            #endregion
            if (kCurrentArmy.m_eArmyOrder == Army.eArmyOrder.AttackOrder || kCurrentArmy.IsTargetCanAttack())
            {
                List<Army> lstArmysBySide = FightData.Instance().kFightMain.GetArmysBySide(ESide.SIDE_Self);
                for (int i = 0; i < lstArmysBySide.Count; i++)
                {
                    if (lstArmysBySide[i] != kCurrentArmy && lstArmysBySide[i].m_eArmyOrder != Army.eArmyOrder.ReteatOrder)
                    {

                        lstArmysBySide[i].AttackOrder(kCurrentArmy.GetTargetMili());
                        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Army_OrderArrow_Hide, lstArmysBySide[i]);
                    }
                }
            }
            else if (kCurrentArmy.m_eArmyOrder == Army.eArmyOrder.MoveOrder)
            {
                List<Army> lstArmysBySide = FightData.Instance().kFightMain.GetArmysBySide(ESide.SIDE_Self);
                for (int i = 0; i < lstArmysBySide.Count; i++)
                {
                    if (lstArmysBySide[i] != kCurrentArmy && lstArmysBySide[i].m_eArmyOrder != Army.eArmyOrder.ReteatOrder)
                    {
                        // Each follower gets an integer offset from -10 to 9 on x and z, since
                        // Random.Range excludes the int maximum. This keeps followers from
                        // stacking on one point.
                        lstArmysBySide[i].MoveOrder(kCurrentArmy.movePos + new Vector3(UnityEngine.Random.Range(-10, 10), 0, UnityEngine.Random.Range(-10, 10)));
                        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Army_OrderArrow_Hide, lstArmysBySide[i]);
                    }
                }
            }
            else if (kCurrentArmy.m_eArmyOrder == Army.eArmyOrder.WaitOrder)
            {
                List<Army> lstArmysBySide = FightData.Instance().kFightMain.GetArmysBySide(ESide.SIDE_Self);
                for (int i = 0; i < lstArmysBySide.Count; i++)
                {
                    if (lstArmysBySide[i] != kCurrentArmy && lstArmysBySide[i].m_eArmyOrder != Army.eArmyOrder.ReteatOrder)
                    {
                        lstArmysBySide[i].MoveOrder(kCurrentArmy.GetPos() + new Vector3(UnityEngine.Random.Range(-10, 10), 0, UnityEngine.Random.Range(-10, 10)));
                        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Army_OrderArrow_Hide, lstArmysBySide[i]);
                    }
                }
            }

            JudgeFireFocusGuideState();
        }

        /// <summary>
        /// Advances guide focus counters in order. The third guide goes 0 to 1 after the move
        /// click, then 1 to 2 after the hero click. The first guide is checked only when the third
        /// is absent.
        /// </summary>
        private void JudgeFireFocusGuideState()
        {
            if(FightData.Instance().kThirdBattleGuide != null)
            {
                if(FightData.Instance().kThirdBattleGuide.m_bIfClickMove && FightData.Instance().kThirdBattleGuide.m_nFightFocusTime == 0)
                {
                    FightData.Instance().kThirdBattleGuide.m_nFightFocusTime = 1;
                }
                if(FightData.Instance().kThirdBattleGuide.m_bIfClickHero_1 && FightData.Instance().kThirdBattleGuide.m_nFightFocusTime == 1)
                {
                    FightData.Instance().kThirdBattleGuide.m_nFightFocusTime = 2;
                }
            }
            else if(FightData.Instance().kFirstBattleGuide != null)
            {
                if(FightData.Instance().kFirstBattleGuide.m_bClickDoctor && !FightData.Instance().kFirstBattleGuide.m_bFocusDoctor)
                {
                    FightData.Instance().kFirstBattleGuide.m_bFocusDoctor = true;
                }
            }
        }
        #endregion
    }
    #endregion

    #region 塔信息

    /// <summary>
    /// Overlay for one tower: a cloned HP bar and edge arrow, moved and scaled on each Camera_Move.
    /// </summary>
    public class TowerInfo
    {
        private GameObject m_TowerSpecHp;                               //带有满血血量信息的obj
        
        private BTower m_Tower;

        private UISprite m_spriteSpecHP;                                // 记录血条oright的信息  
        private UISprite m_sprBranch;                                   //兵种
        private UILabel m_lblName;                                      //城墙名字
        private GameObject m_objArrow;                                  //方向箭头

        public TowerInfo(BTower kInfo, ESide eMySide, GameObject parentView, GameObject hp, GameObject arrow)
        {
            this.m_Tower = kInfo;
            // The constructor clones the pooled bar and arrow and shows the clones.
            m_TowerSpecHp = GameObject.Instantiate(hp) as GameObject;//初始化UI
            m_TowerSpecHp.SetActive(true);
            m_TowerSpecHp.name = "TowerSpecHP" + eMySide + "_" + kInfo.GetUid().ToString();
            m_TowerSpecHp.transform.parent = hp.transform.parent;                                             //将特殊的血条设置为主界面的子节点

            m_objArrow = GameObject.Instantiate(arrow) as GameObject;
            m_objArrow.SetActive(true);
            m_objArrow.name = "ArmyArrow" + eMySide + "_" + kInfo.GetUid().ToString();
            m_objArrow.transform.parent = m_TowerSpecHp.transform;

            if (eMySide == ESide.SIDE_Ally)
            {
                m_objArrow.GetComponent<UISprite>().color = Color.green;
            }
            else if (eMySide == ESide.SIDE_Self)
            {
                m_objArrow.GetComponent<UISprite>().color = Color.red;
            }
            else if (eMySide == ESide.SIDE_Neutral || eMySide == ESide.SIDE_NPC)
            {
                m_objArrow.GetComponent<UISprite>().color = Color.yellow;
            }
            else if (eMySide == ESide.SIDE_Enemy)
            {
                m_objArrow.GetComponent<UISprite>().color = ColorDef.Blue;
            }

            m_objArrow.transform.localScale = new Vector3(1, 1, 1);

            // Positioned before the scale is set. Update rescales it by zoom afterwards.
            SetTowerHpPos(kInfo);
            m_TowerSpecHp.transform.localScale = new Vector3(1, 1, 1);
            m_spriteSpecHP = UIHelper.GetChild<UISprite>(m_TowerSpecHp, "BuildingSpecHp");

            m_sprBranch = UIHelper.GetChild<UISprite>(m_TowerSpecHp, "BuildingBranch_spr");
            // The icon uses the tower unit type and the given side.
            m_sprBranch.spriteName = UIHelper.GetMiliIcon((int)MDefine.MiliType.Tower, eMySide);

            m_lblName = UIHelper.GetChild<UILabel>(m_TowerSpecHp, "BuildingName");
            m_lblName.text = DataManager.Instance.LanguageContainer.GetText("Tower");
        }

        public void Update()
        {
            SetTowerHpPos(m_Tower);
            // The same zoom scaling as ArmyInfo: 0.9 plus 0.01 per zoom unit.
            float amount = 0.9f + 0.01f * FightData.Instance().kBattleCamera.IdealZoomAmount;
            m_TowerSpecHp.transform.localScale = new Vector3(amount, amount, amount);
        }

        /// <summary>
        /// 设置血条
        /// </summary>
        /// <param name="SpecHp"></param>
        public void SetTowerHpUI(float SpecHp)
        {
            //设置Spechp条

            m_spriteSpecHP.fillAmount = SpecHp;
            // A dead tower hides its whole bar. A living one activates the fill sprite.
            if (m_Tower.IsDead())                                           //如果已经死亡
            {
                m_TowerSpecHp.gameObject.SetActive(false);
            }
            else
            {
                m_spriteSpecHP.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// 更新对应Tower的血条位置
        /// 首先提供左外框，右外框，上外框，下外框的靠左/靠右 上/下  给镜头部分
        /// 然后将上述的外框与跟随对象和Tower对象连线求出跟外框的交点
        /// </summary>
        private void SetTowerHpPos(BTower kInfo)
        {
            // Anchored at the model position plus the tower's own UI offset.
            Vector3 sPos = Camera.main.WorldToScreenPoint(kInfo.GetCurrentModelObj().transform.position + kInfo.m_fUIOffset);
            if (sPos.z < 0)
            {
                sPos = new Vector3(-sPos.x, -sPos.y, sPos.z);
            }
            // z is cleared after the behind-camera flip so the UI conversion lands on the UI
            // plane.
            sPos.z = 0;

            Vector3 pos = UICamera.currentCamera.ScreenToWorldPoint(sPos); //根据公式获得的实际屏幕座标
            m_TowerSpecHp.transform.position = pos;
            // Unlike armies, buildings use the bare screen edges with no margin to decide whether
            // to show the arrow.
            if (sPos.x > 0 && sPos.x < Screen.width && sPos.y > 0 && sPos.y < Screen.height)           //定义玩家可见区域
            {
                m_objArrow.SetActive(false);
            }
            else
            {
                m_objArrow.SetActive(true);

                float x = sPos.x - Screen.width / 2f;
                float y = sPos.y - Screen.height / 2f;

                // The edge math matches ArmyInfo: a ray from the screen centre clipped to a
                // rectangle inset by 15 pixels horizontally and 15*h/w vertically.
                float Cx = Screen.width / 2f - 15;               //-15像素为了隐藏掉圆圈
                float Cy = Screen.height / 2f - 15 * Screen.height / Screen.width;

                if (Mathf.Abs(x) / Screen.width >= Mathf.Abs(y) / Screen.height)                          //射线与左右边相交
                {
                    float x1 = Cx / Mathf.Abs(x) * x + Screen.width / 2f;
                    float y1 = Cx / Mathf.Abs(x) * y + Screen.height / 2f;
                    m_objArrow.transform.position = UICamera.currentCamera.ScreenToWorldPoint(new Vector3(x1, y1, 0));
                    m_objArrow.transform.up = m_TowerSpecHp.transform.position - m_objArrow.transform.position;
                }
                else                                                                                      //射线与上下边相交
                {
                    float x1 = Cy / Mathf.Abs(y) * x + Screen.width / 2f;
                    float y1 = Cy / Mathf.Abs(y) * y + Screen.height / 2f;
                    m_objArrow.transform.position = UICamera.currentCamera.ScreenToWorldPoint(new Vector3(x1, y1, 0));
                    m_objArrow.transform.up = m_TowerSpecHp.transform.position - m_objArrow.transform.position;
                }

            }
        }
    }
    #endregion

    #region 城门信息

    /// <summary>
    /// Overlay for one gate, built like TowerInfo with gate icon and label.
    /// </summary>
    public class GateInfo
    {
        private GameObject m_GateSpecHp;                                //带有满血血量信息的obj
        
        private BGate m_Gate;

        private UISprite m_spriteSpecHP;                                // 记录血条oright的信息
        private UISprite m_sprBranch;                                   //兵种
        private UILabel m_lblName;                                      //城门名字
        private GameObject m_objArrow;                                  //游戏边界中出现的箭头
        

        public GateInfo(BGate kInfo, ESide eMySide, GameObject parentView, GameObject hp, GameObject arrow)
        {
            this.m_Gate = kInfo;
            // Clones the pooled bar. The clone gets an ArmySpecHP-prefixed name with side and id.
            m_GateSpecHp = GameObject.Instantiate(hp) as GameObject;//初始化UI
            m_GateSpecHp.SetActive(true);
            m_GateSpecHp.name = "ArmySpecHP" + eMySide + "_" + kInfo.GetUid().ToString();
            m_GateSpecHp.transform.parent = hp.transform.parent;
            m_GateSpecHp.transform.localScale = new Vector3(1, 1, 1);

            m_objArrow = GameObject.Instantiate(arrow) as GameObject;
            m_objArrow.SetActive(true);
            // The arrow is parented to the bar so they move together.
            m_objArrow.name = "GateArrow" + eMySide + "_" + kInfo.GetUid().ToString();
            m_objArrow.transform.parent = m_GateSpecHp.transform;

            if (eMySide == ESide.SIDE_Ally)
            {
                m_objArrow.GetComponent<UISprite>().color = Color.green;
            }
            else if (eMySide == ESide.SIDE_Self)
            {
                m_objArrow.GetComponent<UISprite>().color = Color.red;
            }
            else if (eMySide == ESide.SIDE_Neutral || eMySide == ESide.SIDE_NPC)
            {
                m_objArrow.GetComponent<UISprite>().color = Color.yellow;
            }
            else if (eMySide == ESide.SIDE_Enemy)
            {
                m_objArrow.GetComponent<UISprite>().color = ColorDef.Blue;
            }


            m_objArrow.transform.localScale = new Vector3(1, 1, 1);

            SetGateHpPos(kInfo);
            m_spriteSpecHP = UIHelper.GetChild<UISprite>(m_GateSpecHp, "BuildingSpecHp");

            m_sprBranch = UIHelper.GetChild<UISprite>(m_GateSpecHp, "BuildingBranch_spr");
            // The icon uses the gate unit type and the given side.
            m_sprBranch.spriteName = UIHelper.GetMiliIcon((int)MDefine.MiliType.Gate, eMySide);

            m_lblName = UIHelper.GetChild<UILabel>(m_GateSpecHp, "BuildingName");
            m_lblName.text = DataManager.Instance.LanguageContainer.GetText("Gate");
        }

        /// <summary>
        /// 每帧调用更新坐标
        /// </summary>
        public void Update()
        {
            SetGateHpPos(m_Gate);

            // Rescaled by zoom like the army and tower bars.
            float amount = 0.9f + 0.01f * FightData.Instance().kBattleCamera.IdealZoomAmount;
            m_GateSpecHp.transform.localScale = new Vector3(amount, amount, amount);
        }

        /// <summary>
        /// 设置血条
        /// </summary>
        /// <param name="SpecHp"></param>
        public void SetGateHpUI(float SpecHp)
        {
            //设置Spechp条

            m_spriteSpecHP.fillAmount = SpecHp;
            // A dead gate hides its bar root. A living one activates the fill sprite.
            if (m_Gate.IsDead())                                           //如果已经死亡
            {
                m_GateSpecHp.gameObject.SetActive(false);
            }
            else
            {
                m_spriteSpecHP.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// 更新对应Gate的血条位置
        /// 首先提供左外框，右外框，上外框，下外框的靠左/靠右 上/下  给镜头部分
        /// 然后将上述的外框与跟随对象和Gate对象连线求出跟外框的交点
        /// </summary>
        private void SetGateHpPos(BGate kInfo)
        {
            
            // Anchored at the model plus the gate's UI offset, with the same flip and z clearing
            // as TowerInfo.
            Vector3 sPos = Camera.main.WorldToScreenPoint(kInfo.GetCurrentModelObj().transform.position + kInfo.m_fUIOffset);
            if (sPos.z < 0)
            {
                sPos = new Vector3(-sPos.x, -sPos.y, sPos.z);
            }
            sPos.z = 0;

            Vector3 pos = UICamera.currentCamera.ScreenToWorldPoint(sPos); //根据公式获得的实际屏幕座标
            m_GateSpecHp.transform.position = pos;
            if (sPos.x > 0 && sPos.x < Screen.width && sPos.y > 0 && sPos.y < Screen.height)        //定义玩家可见区域
            {
                m_objArrow.SetActive(false);
            }
            else
            {
                m_objArrow.SetActive(true);

                float x = sPos.x - Screen.width / 2f;
                float y = sPos.y - Screen.height / 2f;

                float Cx = Screen.width / 2f - 15;               //-15像素为了隐藏掉圆圈
                float Cy = Screen.height / 2f - 15 * Screen.height / Screen.width;

                // The edge choice and clipping are the same as in TowerInfo.
                if (Mathf.Abs(x) / Screen.width >= Mathf.Abs(y) / Screen.height)                          //射线与左右边相交
                {
                    float x1 = Cx / Mathf.Abs(x) * x + Screen.width / 2f;
                    float y1 = Cx / Mathf.Abs(x) * y + Screen.height / 2f;
                    m_objArrow.transform.position = UICamera.currentCamera.ScreenToWorldPoint(new Vector3(x1, y1, 0));
                    m_objArrow.transform.up = m_GateSpecHp.transform.position - m_objArrow.transform.position;
                }
                else                                                                                      //射线与上下边相交
                {
                    float x1 = Cy / Mathf.Abs(y) * x + Screen.width / 2f;
                    float y1 = Cy / Mathf.Abs(y) * y + Screen.height / 2f;
                    m_objArrow.transform.position = UICamera.currentCamera.ScreenToWorldPoint(new Vector3(x1, y1, 0));
                    m_objArrow.transform.up = m_GateSpecHp.transform.position - m_objArrow.transform.position;
                }

            }
        }
    }
    #endregion

    #region 战斗五角星

    /// <summary>
    /// 五角星的星星数量管理
    /// </summary>
    public class StarConditionInfo
    {
        /// <summary>
        /// Root of the three-star panel. The arrays below hold one sprite and label per star.
        /// </summary>
        private GameObject m_objStarCondition;           //五角星的obj
        private UISprite[] m_sprStar = new UISprite[3];
        private UILabel[] m_lblStar = new UILabel[3];


        public StarConditionInfo(GameObject obj)
        {
            this.m_objStarCondition = obj;
            WidgetInit();
        }

        /// <summary>
        /// 初始化五角星的信息
        /// </summary>
        private void WidgetInit()
        {
            m_sprStar[0] = UIHelper.GetChild<UISprite>(m_objStarCondition, "Spr_Star1");
            m_sprStar[1] = UIHelper.GetChild<UISprite>(m_objStarCondition, "Spr_Star2");
            m_sprStar[2] = UIHelper.GetChild<UISprite>(m_objStarCondition, "Spr_Star3");

            m_lblStar[0] = UIHelper.GetChild<UILabel>(m_objStarCondition, "Spr_Star1/Label");
            m_lblStar[1] = UIHelper.GetChild<UILabel>(m_objStarCondition, "Spr_Star2/Label");
            m_lblStar[2] = UIHelper.GetChild<UILabel>(m_objStarCondition, "Spr_Star3/Label");
        }

        /// <summary>
        /// Reads the three star requirement texts for the current level id. Empty texts hide that
        /// star and clear its label. Only star 1 has the pass-condition text appended.
        /// </summary>
        public void UpdateInfo()
        {
            //获取当前设定星级条件
            int levelId = FightData.Instance().m_levelId;
            LevelDesc levelDesc = DataManager.Instance.LevelDescContainer.GetData(levelId);

            //star condition1
            if (levelDesc.m_starReq1Desc != string.Empty)
            {
                m_sprStar[0].gameObject.SetActive(true);
                // Star 1 joins its requirement with the LevelPassCondition text.
                m_lblStar[0].text = string.Format("{0}{1}", levelDesc.m_starReq1Desc, 
                    DataManager.Instance.LanguageContainer.GetText("LevelPassCondition"));
            }
            else
            {
                m_sprStar[0].gameObject.SetActive(false);
                m_lblStar[0].text = string.Empty;
            }


            if (levelDesc.m_starReq2Desc != string.Empty)
            {
                m_sprStar[1].gameObject.SetActive(true);
                m_lblStar[1].text = levelDesc.m_starReq2Desc;
            }
            else
            {
                m_sprStar[1].gameObject.SetActive(false);
                m_lblStar[1].text = string.Empty;
            }

            if (levelDesc.m_starReq3Desc != string.Empty)
            {
                m_sprStar[2].gameObject.SetActive(true);
                m_lblStar[2].text = levelDesc.m_starReq3Desc;
            }
            else
            {
                m_sprStar[2].gameObject.SetActive(false);
                m_lblStar[2].text = string.Empty;
            }

        }

        /// <summary>
        /// 刷新星级数量
        /// </summary>
        public void UpdateStarState(bool[] boolList)
        {
            // Colours one star per entry: empty and grey when unmet, full and white when met. More
            // than three entries would go past the three-element arrays.
            int boolListLength = boolList.Length;
            for (int i = 0; i < boolListLength; i++)
            {
                if (boolList[i] == false)
                {
                    m_sprStar[i].spriteName = "iconStar_empty";
                    m_lblStar[i].color = ColorDef.Grey;
                }
                else
                {
                    m_sprStar[i].spriteName = "iconStar_full";
                    m_lblStar[i].color = ColorDef.White;
                }
            }
        }
    }
    #endregion

    #region 战斗回合数
    /// <summary>
    /// 战斗当前回合数时间
    /// </summary>
    public class ScheduleData
    {
        /// <summary>
        /// The timer label, its pulse tween and two titles for counting up or down.
        /// </summary>
        private GameObject m_objSchedule;
        private UILabel m_lblTime;
        private GameObject m_mode1Title;
        private GameObject m_mode2Title;
        private TweenScale m_tweenScale;

        private ETimeMode m_ETimeMode;
        /// <summary>
        /// Time limit in seconds for countdown mode, set by Init.
        /// </summary>
        private float ftime;
        public ScheduleData(GameObject obj)
        {
            this.m_objSchedule = obj;
            WidgetInit();
        }

        private void WidgetInit()
        {
            m_lblTime = UIHelper.GetChild<UILabel>(m_objSchedule, "LabelTimer");
            m_tweenScale = UIHelper.GetChild<TweenScale>(m_objSchedule, "LabelTimer");
            m_mode1Title = UIHelper.GetChild(m_objSchedule, "UpTime");
            m_mode2Title = UIHelper.GetChild(m_objSchedule, "InverseTime");
        }

        /// <summary>
        /// 设置计时器的模式和信息
        /// </summary>
        /// <param name="timeMode"></param>
        public void Init(ETimeMode timeMode, int time)
        {
            // A countdown shows the inverse title and a count-up shows the up title. Any other
            // mode leaves both as they were.
            m_ETimeMode = timeMode;
            ftime = time;
            if (m_ETimeMode == ETimeMode.TM_CountDown)
            {
                m_mode1Title.SetActive(false);
                m_mode2Title.SetActive(true);
            }
            else if (m_ETimeMode == ETimeMode.TM_CountUp)
            {
                m_mode1Title.SetActive(true);
                m_mode2Title.SetActive(false);
            }
        }

        public void Update(float currentTime)
        {
            // The label updates only while the battle result is still BR_In. After that it
            // freezes.
            if (FightData.Instance().eBattleResult == EBattleResult.BR_In)
            {
                if (m_ETimeMode == ETimeMode.TM_CountDown)
                {
                    // With under 10 s left the label switches to the second format and pulses. For
                    // example, a 90 s limit at 85 s elapsed shows 5 s with the pulse on.
                    float tempTime = ftime - currentTime;
                    if (tempTime < 10) //如果剩余战斗时间小于十秒
                    {
                        if (tempTime >= 0)
                        {
                            m_lblTime.text = CommonHelper.GetFightTime2(tempTime);
                            m_tweenScale.enabled = true;
                        }
                        else
                        {
                            // Once time is past the limit the pulse stops and the label keeps its
                            // last text.
                            m_tweenScale.enabled = false;
                        }
                    }
                    else
                    {
                        m_tweenScale.enabled = false;
                        if (tempTime >= 0)
                        {
                            m_lblTime.text = CommonHelper.GetFightTime(tempTime);
                        }
                    }
                }
                else if (m_ETimeMode == ETimeMode.TM_CountUp)
                {
                    // Count-up never pulses. It shows elapsed time with the normal format.
                    m_tweenScale.enabled = false;
                    if (currentTime >= 0)
                    {
                        m_lblTime.text = CommonHelper.GetFightTime(currentTime);
                    }
                }
            }
        }
    }
    #endregion

    #region 乱入消息框
    /// <summary>
    /// Skill intrusion panel. It shows the caster's card with an alpha mask material and sets the
    /// flag texture on the name material.
    /// </summary>
    public class LuanRuInfo
    {
        private GameObject m_GroupObj;
        private UITexture m_TexHero;

        private Material m_QiZiNameMat;

        public LuanRuInfo(GameObject group)
        {
            m_GroupObj = group;
            m_TexHero = UIHelper.GetChild<UITexture>(group, "RenWu");
            // A new material is made from the named shader so the card's mask texture can be set
            // per cast.
            m_TexHero.material = new Material(Shader.Find("Quaberex/UI/Alpha Cull"));

            // Renderer.material gives this renderer its own material instance, so SetTexture
            // affects only this panel.
            m_QiZiNameMat = UIHelper.GetChild(group, "Luanru/hadr_01").renderer.material;
        }

        public void SetSkillInfo(Army army, SkillDesc skillDesc)
        {
            string cardName = string.Empty;
            string flag = string.Empty;
            // heroType 1 reads hero codes and 2 reads monster codes. Other types leave both
            // strings empty, and the previous textures stay.
            if (army.m_heroType == 1)
            {
                cardName = DataManager.Instance.HeroDesContainer.GetCardCode(army.GetTempId());
                flag = DataManager.Instance.HeroDesContainer.GetFlag(army.GetTempId());
            }
            else if (army.m_heroType == 2)
            {
                cardName = DataManager.Instance.MonsterDescContainer.GetResCode(army.GetTempId());
                flag = DataManager.Instance.MonsterDescContainer.GetFlag(army.GetTempId());
            }

            if (!string.IsNullOrEmpty(cardName))
            {
                m_TexHero.mainTexture = ResourcesManager.Instance.LoadHeroCard(cardName);
                // The mask texture is loaded from the card name with an _alpha suffix.
                m_TexHero.material.SetTexture("_MaskTex", ResourcesManager.Instance.LoadHeroCard(cardName + "_alpha"));
            }

            if (!string.IsNullOrEmpty(flag))
            {
                // Flags load from the Texture/Flag folder. A null result leaves the old flag in
                // place.
                Texture2D ddd = ResourcesManager.Instance.LoadTexture(flag, "Texture/Flag");
                if (ddd != null)
                {
                    m_QiZiNameMat.SetTexture("_NameTex", ddd);
                }
            }
        }

        public void Show()
        {
            // Only activates the panel. Nothing here hides it again.
            m_GroupObj.SetActive(true);
        }
    }
    #endregion
    
}
