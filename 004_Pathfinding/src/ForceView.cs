/*
 * Runs the force (guild) screen: a menu of force stats and buttons, a clickable building backdrop,
 * and a set of sub-panels (donate, upgrade, altar, salary, member hall, member info, examine list,
 * emperor list, force hall, chat, boss), each wrapped in its own helper object built in
 * WidgetInit. Most actions go through ForceManager as requests, and the screen reacts when the
 * matching LogicEventType arrives in OnReceiveLogicEvent, usually by hiding the menu and filling a
 * panel. Listeners are added in OnShow and removed in OnHide, so events reach the panels only
 * while the view is shown. Closing a panel by escape or its close method brings the menu back
 * through ShowMenu, and red-dot tip objects are refreshed both per frame and on events.
 */
using UnityEngine;
using System.Collections.Generic;
using netData;

/// <summary>
/// A stacked view on the default UI layer with per-frame Update enabled in Init; all widget lookups
/// happen once in WidgetInit, so Init must run before any show, event or update touches the fields.
/// </summary>
public class ForceView : IView
{
    #region Widget
    /// <summary>
    /// Backdrop texture that doubles as a hit map: OnClickBuiding samples its pixel colour under
    /// the touch and JudgeClickColor routes that colour to a building action.
    /// </summary>
    UITexture m_texColorBg;
    GameObject m_objMenu;
    UILabel m_lblForceName;
    UILabel m_lblForceLevel;
    UILabel m_lblForceMemberNum;
    UILabel m_lblForceFightValue;
    UILabel m_lblForceCaptical;
    UILabel m_lblOffece;
    UILabel m_lblContribution;
    UILabel m_lblHighestContribution;
    UIButton m_btnUpgrade;
    UIButton m_btnDonate;
    UIButton m_btnSalary;
    UIButton m_btnBoss;
    UIButton m_btnForceBattle;

    /// <summary>
    /// Each sub-panel is kept as a GameObject whose active state decides visibility, paired with a
    /// helper built on that object; most helpers receive this view so they can call back into it
    /// (chat does not).
    /// </summary>
    GameObject m_objDonate;
    ForceView_Donate m_Donate;

    GameObject m_objUpgrade;
    ForceView_Upgrade m_Upgrade;

    GameObject m_objAltar;
    ForceView_Altar m_Altar;

    GameObject m_objSalary;
    ForceView_Salary m_Salary;

    GameObject m_objExamineMember;
    ForceView_ExamineMember m_ExamineMenber;

    GameObject m_objEmperorList;
    ForceView_EmperorList m_EmperorList;

    GameObject m_objMemberHall;
    ForceView_MemberHall m_MemberHall;

    GameObject m_objMemberInfo;
    ForceView_MemberInfo m_MemberInfo;

    GameObject m_objForceHall;
    ForceView_ForceHall m_ForceHall;

    GameObject m_objForceChat;
    ForceView_Chat m_Chat;

    GameObject m_objForceBoss;
    ForceView_Boss m_Boss;

    UIButton m_btnExit;

    /// <summary>
    /// Red-dot markers; upgrade, salary and member are set in CheckTipState on data events, while
    /// altar and boss are recomputed every frame in Update.
    /// </summary>
    GameObject m_objTip_Upgrade;
    GameObject m_objTip_Salary;
    GameObject m_objTip_Altar;
    GameObject m_objTip_Member;
    GameObject m_objTip_Boss;
    #endregion

    #region Data
    ForceManager m_ForceManager;
    /// <summary>
    /// True when the cached member list may be stale (after examine, demise or minister changes);
    /// ShowMemberHall then re-requests it instead of just reactivating the panel, and the member
    /// list reply clears it.
    /// </summary>
    bool m_bNeedReqMemberData;
    /// <summary>
    /// Read in OnHide: when true the view collapses all sub-panels back to the menu on hide, as on
    /// exit, quit, dissolve or opening the shop; the chat button sets it false so the open panel
    /// survives the trip to chat.
    /// </summary>
    public bool m_bNeedResetView;
    #endregion

    #region Logic method
    protected override void Init()
    {
        this.m_Layer = UILayer.Default;
        this.m_IsStack = true;
        // Cached once, so the view keeps using this manager instance for all later reads and
        // requests.
        m_ForceManager = GamePlayer.Instance.GetForceManager();
        // Needed for Update to be called; the altar and boss countdowns and their tips depend on
        // it.
        this.NeedUpdate = true;
        // Must come after m_ForceManager is set, because the sub-panel helpers are constructed
        // here with this view.
        WidgetInit();
    }

    protected override void OnShow()
    {
        base.OnShow();
        // Each type added here is handled by a branch in OnReceiveLogicEvent and removed again in
        // OnHide; a type added without its removal would keep reaching a hidden view.
        AddLogicEventListener(LogicEventType.Force_DataUpdate);
        AddLogicEventListener(LogicEventType.Force_Upgrade);
        AddLogicEventListener(LogicEventType.Force_GetSalary);
        AddLogicEventListener(LogicEventType.Force_Donate);
        AddLogicEventListener(LogicEventType.Force_ShowEmperorList);
        AddLogicEventListener(LogicEventType.Force_AnnoucementChange);
        AddLogicEventListener(LogicEventType.Force_EnterForceHall);
        AddLogicEventListener(LogicEventType.Force_ImpeachSucceed);
        AddLogicEventListener(LogicEventType.Force_MemberList);
        AddLogicEventListener(LogicEventType.Force_ExamineList);
        AddLogicEventListener(LogicEventType.Force_ExamineMember);
        AddLogicEventListener(LogicEventType.Force_MemberKick);
        AddLogicEventListener(LogicEventType.Force_Demise);
        AddLogicEventListener(LogicEventType.Force_Minister);
        AddLogicEventListener(LogicEventType.Force_Altar);
        AddLogicEventListener(LogicEventType.Force_Quit);
        AddLogicEventListener(LogicEventType.Force_Dissolve);
        AddLogicEventListener(LogicEventType.Force_MemberInfo);
        AddLogicEventListener(LogicEventType.Standard_PrizeBack);
        AddLogicEventListener(LogicEventType.ForceChatMsg_Update);
        AddLogicEventListener(LogicEventType.Force_ExamineNotify);
        AddLogicEventListener(LogicEventType.Force_BossSummon);
        AddLogicEventListener(LogicEventType.Force_BossInspire);
        AddLogicEventListener(LogicEventType.Force_BossData);
        AddLogicEventListener(LogicEventType.Force_Faith);
        AddLogicEventListener(LogicEventType.Force_BossDead);

        
        // When the manager says force data must be fetched, the labels are not filled here; they
        // wait for a Force_DataUpdate event, whose branch calls UpdateData. Otherwise cached data
        // is shown at once.
        if (m_ForceManager.m_bNeedReqUnionData)
        {
            m_ForceManager.EnterForceView();
        }
        else
        {
            UpdateData();
        }
    }

    protected override void OnHide()
    {
        base.OnHide();
        // Any pending dissolve confirmation in the member hall is closed on every hide, even when
        // the other panels are kept open.
        m_MemberHall.HideConfrimDissolve();
        if (m_bNeedResetView)
        {
            HideAllChildWgt();
        }
        RemoveLogicEventListener(LogicEventType.Force_DataUpdate);
        RemoveLogicEventListener(LogicEventType.Force_Upgrade);
        RemoveLogicEventListener(LogicEventType.Force_GetSalary);
        RemoveLogicEventListener(LogicEventType.Force_Donate);
        RemoveLogicEventListener(LogicEventType.Force_ShowEmperorList);
        RemoveLogicEventListener(LogicEventType.Force_AnnoucementChange);
        RemoveLogicEventListener(LogicEventType.Force_EnterForceHall);
        RemoveLogicEventListener(LogicEventType.Force_ImpeachSucceed);
        RemoveLogicEventListener(LogicEventType.Force_MemberList);
        RemoveLogicEventListener(LogicEventType.Force_MemberKick);
        RemoveLogicEventListener(LogicEventType.Force_Demise);
        RemoveLogicEventListener(LogicEventType.Force_Minister);
        RemoveLogicEventListener(LogicEventType.Force_ExamineList);
        RemoveLogicEventListener(LogicEventType.Force_ExamineMember);
        RemoveLogicEventListener(LogicEventType.Force_Altar);
        RemoveLogicEventListener(LogicEventType.Force_Quit);
        RemoveLogicEventListener(LogicEventType.Force_Dissolve);
        RemoveLogicEventListener(LogicEventType.Force_MemberInfo);
        RemoveLogicEventListener(LogicEventType.Standard_PrizeBack);
        RemoveLogicEventListener(LogicEventType.ForceChatMsg_Update);
        RemoveLogicEventListener(LogicEventType.Force_ExamineNotify);
        RemoveLogicEventListener(LogicEventType.Force_BossSummon);
        RemoveLogicEventListener(LogicEventType.Force_BossInspire);
        RemoveLogicEventListener(LogicEventType.Force_BossData);
        RemoveLogicEventListener(LogicEventType.Force_Faith);
        RemoveLogicEventListener(LogicEventType.Force_BossDead);
        // Stops the boss panel's named timer so it does not keep ticking while the view is hidden;
        // OnDestroy also clears the altar award timer.
        TimerManager.Instance.Destroy("ForceView_Boss");
    }

    /// <summary>
    /// Dispatches each subscribed event to the panel it concerns; several branches assume
    /// EventObject[0] holds a specific type, with the as casts yielding null and the direct
    /// AwardListData cast throwing if it does not.
    /// </summary>
    public override void OnReceiveLogicEvent(EventPackage package)
    {
        if (package.EventType == LogicEventType.Force_DataUpdate)
        {
            UpdateData();
        }
        else if (package.EventType == LogicEventType.Force_Upgrade)
        {
            m_Upgrade.UpdateData();
            CheckTipState();
        }
        else if (package.EventType == LogicEventType.Force_GetSalary)
        {
            m_Salary.ShowGetSalarySecceed();
            m_Salary.UpdateData();
            CheckTipState();
        }
        else if (package.EventType == LogicEventType.Force_Donate)
        {
            m_Donate.UpdateData();
        }
        else if (package.EventType == LogicEventType.Force_ShowEmperorList)
        {
            OnReceiveShowEmperorList();
        }
        else if (package.EventType == LogicEventType.Force_AnnoucementChange)
        {
            m_EmperorList.HideWgt();
        }
        else if (package.EventType == LogicEventType.Force_EnterForceHall)
        {
            // The hall reply carries the force list; the menu is hidden before the hall panel is
            // filled so only one layer is visible.
            List<Force> list = package.EventObject[0] as List<Force>;
            m_objMenu.SetActive(false);
            m_ForceHall.InitData(list);
        }
        else if (package.EventType == LogicEventType.Force_ImpeachSucceed)
        {
            // A successful impeachment re-requests the member list, so the hall reopens with the
            // new office holders once Force_MemberList arrives.
            OnBtnMemberHallClick();
        }
        else if (package.EventType == LogicEventType.Force_MemberList)
        {
            OnReceiveEnterMemberHall();
        }
        else if (package.EventType == LogicEventType.Force_ExamineList)
        {
            OnReceiveExamineList();
        }
        else if (package.EventType == LogicEventType.Force_ExamineMember)
        {
            OnReceiveExamineMember();
        }
        else if (package.EventType == LogicEventType.Force_MemberKick)
        {
            OnReceiveUnionKick();
        }
        else if (package.EventType == LogicEventType.Force_Demise)
        {
            // Demise and minister changes both mark the member list stale and ask the member info
            // panel to refresh its own data.
            OnReceiveMemberDataUpdate();
        }
        else if(package.EventType == LogicEventType.Force_Minister)
        {
            OnReceiveMemberDataUpdate();
        }
        else if (package.EventType == LogicEventType.Force_Altar)
        {
            m_Altar.UpdateData();
        }
        else if (package.EventType == LogicEventType.Force_Quit)
        {
            // Quitting or dissolving leaves the player with no force to show, so the panels are
            // reset on hide and the view closes.
            m_bNeedResetView = true;
            Hide();
        }
        else if (package.EventType == LogicEventType.Force_Dissolve)
        {
            m_bNeedResetView = true;
            Hide();
        }
        else if (package.EventType == LogicEventType.Force_MemberInfo)
        {
            UnionMemberInfoData data = package.EventObject[0] as UnionMemberInfoData;
            OnReceiveMemerData(data);
        }
        else if (package.EventType == LogicEventType.Standard_PrizeBack)
        {
            AwardListData recordData = (AwardListData)package.EventObject[0];
            m_Altar.OnReceiveAwardShow(recordData);
        }
        else if (package.EventType == LogicEventType.ForceChatMsg_Update)
        {
            Debug.Log("ForceChatMsg_Update");
            m_Chat.AddChatMsg(package.EventObject[0] as ChatData);
        }
        else if (package.EventType == LogicEventType.Force_ExamineNotify)
        {
            CheckTipState();
            // The member hall's own tip is refreshed only while that panel is open; the menu tip
            // is always rechecked.
            if (m_objMemberHall.activeSelf)
            {
                m_MemberHall.UpdateTip();
            }
        }
        else if (package.EventType == LogicEventType.Force_BossSummon)
        {
            m_Boss.UpdateData();
        }
        else if (package.EventType == LogicEventType.Force_BossInspire)
        {
            m_Boss.UpdateData();
        }
        else if (package.EventType == LogicEventType.Force_BossData)
        {
            m_Boss.UpdateBossData();
        }
        else if (package.EventType == LogicEventType.Force_Faith)
        {
            m_Altar.UpdateFaith();
        }
        else if (package.EventType == LogicEventType.Force_BossDead)
        {
            // A boss death refreshes the boss panel only if it is currently open; summon and
            // inspire refresh it unconditionally.
            if (m_objForceBoss.activeSelf)
            {
                m_Boss.UpdateData();
            }
        }
    }

    /// <summary>
    /// Runs every frame: countdowns tick only in an open altar or boss panel, while the altar and
    /// boss tips are set from the manager on every frame whether or not those panels are open.
    /// </summary>
    public override void Update()
    {
        if (m_objAltar.activeSelf)
        {
            m_Altar.UpdateTime();
        }
        m_objTip_Altar.SetActive(m_ForceManager.CheckEnableAltar());

        if(m_objForceBoss.activeSelf)
        {
            m_Boss.UpdateTime();
        }
        m_objTip_Boss.SetActive(m_ForceManager.CheckBossEnableOp());
    }

    protected override void OnDestroy()
    {
        TimerManager.Instance.Destroy("ShowAltarAward");
        TimerManager.Instance.Destroy("ForceView_Boss");
    }
    #endregion

    #region Widget method
    /// <summary>
    /// Child paths are relative to this view's root; a renamed or moved prefab node breaks the
    /// matching lookup here.
    /// </summary>
    void WidgetInit()
    {
        #region Get
        m_texColorBg = this.GetChild<UITexture>("BgColor");
        // Clicks on the backdrop go to the colour hit test rather than to separate button
        // colliders.
        UIEventListener.Get(m_texColorBg.gameObject).onClick = OnClickBuiding;

        m_objMenu = GetChild("Info");
        m_lblForceName = this.GetChild<UILabel>("Info/Info/GridPublic/Name/Label");
        m_lblForceLevel = this.GetChild<UILabel>("Info/Info/GridPublic/Lv/Label");
        m_lblForceMemberNum = this.GetChild<UILabel>("Info/Info/GridPublic/Member/Label");
        m_lblForceFightValue = this.GetChild<UILabel>("Info/Info/GridPublic/FightValue/Label");
        m_lblForceCaptical = this.GetChild<UILabel>("Info/Info/GridPublic/Captical/Label");
        m_lblOffece = this.GetChild<UILabel>("Info/Info/GridSelf/Office/Label");
        m_lblContribution = this.GetChild<UILabel>("Info/Info/GridSelf/Contribution/Label");
        m_lblHighestContribution = this.GetChild<UILabel>("Info/Info/GridSelf/HighestConribution/Label");
        m_btnUpgrade = this.GetChild<UIButton>("Info/Opearte/Grid/Upgrade");
        EventDelegate.Add(m_btnUpgrade.onClick, OnBtnUpgradeClick);
        m_btnDonate = this.GetChild<UIButton>("Info/Opearte/Grid/Donate");
        EventDelegate.Add(m_btnDonate.onClick, OnBtnDonateClick);
        m_btnSalary = this.GetChild<UIButton>("Info/Opearte/Grid/Salary");
        EventDelegate.Add(m_btnSalary.onClick, OnBtnSalaryClick);
        m_btnBoss = this.GetChild<UIButton>("Info/RightOp/Grid/Boss");
        EventDelegate.Add(m_btnBoss.onClick, OnBtnBossClick);
        m_btnForceBattle = this.GetChild<UIButton>("Info/RightOp/Grid/Forcebattle");
        EventDelegate.Add(m_btnForceBattle.onClick, OnBtnForceBattleClick);

        m_objDonate = GetChild("Donate");
        m_Donate = new ForceView_Donate(m_objDonate,this);

        m_objUpgrade = GetChild("Upgrade");
        m_Upgrade = new ForceView_Upgrade(m_objUpgrade,this);

        m_objAltar = GetChild("Altar");
        m_Altar = new ForceView_Altar(m_objAltar,this);

        m_objSalary = GetChild("Salary");
        m_Salary = new ForceView_Salary(m_objSalary,this);

        m_objExamineMember = GetChild("ExamineMember");
        m_ExamineMenber = new ForceView_ExamineMember(m_objExamineMember,this);

        m_objEmperorList = GetChild("EmperorList");
        m_EmperorList = new ForceView_EmperorList(m_objEmperorList,this);

        m_objMemberHall = GetChild("MemberHall");
        m_MemberHall = new ForceView_MemberHall(m_objMemberHall,this);

        m_objMemberInfo = GetChild("MemberInfo");
        m_MemberInfo = new ForceView_MemberInfo(m_objMemberInfo,this);

        m_objForceHall = GetChild("ForceHall");
        m_ForceHall = new ForceView_ForceHall(m_objForceHall,this);

        m_objForceChat = this.GetChild("Info/Chat");
        UIEventListener.Get(m_objForceChat).onClick = OnBtnChatClick;
        // The chat helper is built without a view reference, and a click anywhere on the chat
        // strip opens the full chat view.
        m_Chat = new ForceView_Chat(m_objForceChat);

        m_objForceBoss = this.GetChild("Boss");
        m_Boss = new ForceView_Boss(m_objForceBoss,this);

        m_btnExit = this.GetChild<UIButton>("Info/Btn_Exit");
        EventDelegate.Add(m_btnExit.onClick, OnBtnExitClick);

        m_objTip_Salary = this.GetChild("Info/Opearte/Grid/Salary/Tip");
        m_objTip_Upgrade = this.GetChild("Info/Opearte/Grid/Upgrade/Tip");
        m_objTip_Altar = this.GetChild("Tip/Tip_Altar");
        m_objTip_Member = this.GetChild("Tip/Tip_Member");
        m_objTip_Boss = this.GetChild("Info/RightOp/Grid/Boss/Tip");
        #endregion

       
    }

    /// <summary>
    /// Refills every menu label from ForceManager and then button colours and tips; for example a
    /// force with 12 members at a level whose table maximum is 30 shows "12/30".
    /// </summary>
    void UpdateData()
    {
        m_lblForceName.text = m_ForceManager.CurForce.Name;
        m_lblForceLevel.text = string.Format("Lv.{0}", m_ForceManager.CurForce.Lv);
        // The member cap comes from the level table, not from the force record itself.
        int max = DataManager.Instance.UnionBaseDescContainer.GetMaxMemberNum(m_ForceManager.CurForce.Lv);
        m_lblForceMemberNum.text = string.Format("{0}/{1}", m_ForceManager.CurForce.MemberNum, max);
        m_lblForceFightValue.text = m_ForceManager.CurForce.FightValue.ToString();
        m_lblForceCaptical.text = m_ForceManager.CurForceTotalCapital.ToString();
        m_lblOffece.text = DataManager.Instance.UnionOfficeDescContainer.GetOfficeName(m_ForceManager.CurForceOffice);
        m_lblContribution.text = m_ForceManager.CurForceContribution.ToString();
        m_lblHighestContribution.text = m_ForceManager.HighestForceContribution.ToString();
        m_Chat.UpdateData();
        UpdateBtnState();
        CheckTipState();
    }

    /// <summary>
    /// Both branches show the menu; the first also triggers a fresh EnterForceView when the manager
    /// flags force data as stale, so the menu may appear before its labels update.
    /// </summary>
    public void ShowMenu()
    {
        if(m_ForceManager.m_bNeedReqUnionData)
        {
            m_ForceManager.EnterForceView();
            m_objMenu.SetActive(true);
        }
        else
        {
            m_objMenu.SetActive(true);
        }
    }

    public void HideMenu()
    {
        m_objMenu.SetActive(false);
    }
    #endregion

    #region Operate method

    /// <summary>
    /// Converts the touch to texture coordinates: x is divided by screen width, and y is shifted by
    /// half the width–height difference and also divided by width. For a 1920x1080 screen the shift
    /// is (1920-1080)*0.5=420, so a tap at (960,540) gives posX=0.5, posY=(540+420)/1920=0.5,
    /// sampling the middle pixel of the texture.
    /// </summary>
    void OnClickBuiding(GameObject obj)
    {
        Vector3 mousePos = UICamera.currentTouch.pos;
        float posX = mousePos.x / Screen.width;
        float posY = (mousePos.y + (Mathf.Abs(Screen.width - Screen.height) * 0.5f)) / Screen.width;
        // GetPixel needs the texture to be a readable Texture2D; the as cast gives null for any
        // other texture type.
        Color color = (m_texColorBg.mainTexture as Texture2D).GetPixel((int)(m_texColorBg.mainTexture.width * posX), (int)(m_texColorBg.mainTexture.height * posY));
        JudgeClickColor(color);
    }

    /// <summary>
    /// Channels are scaled to 0–255 and truncated to whole numbers, then compared to exact triples;
    /// for example a pixel of (0,255,198) opens the member hall. Any colour that matches no triple
    /// does nothing.
    /// </summary>
    void JudgeClickColor(Color _color)
    {
        float r = (int)(_color.r * 255);
        float g = (int)(_color.g * 255);
        float b = (int)(_color.b * 255);
        if (r == 0f && g == 255f && b == 198f)
        {
            OnBtnMemberHallClick();
        }
        else if (r == 78f && g == 0 && b == 255f)
        {
            OnBtnEmperorListClick();
        }
        else if (r == 255f && g == 0 && b == 222f)
        {
            OnBtnFouceHallClick();
        }
        else if (r == 0f && g == 246 && b == 255f)
        {
            OnBtnAltarClick();
        }
        else if (r == 30f && g == 255f && b == 0f)
        {
            OnBtnFouceShopClick();
        }
        else if (r == 192f && g == 255f && b == 0f)
        {
            OnBtnFubenClick();
        }
    }

    /// <summary>
    /// Upgrade, altar and salary buttons share one shape: hide the menu, play the click sound, and
    /// let the panel helper refresh itself; showing the panel is left to the helper, whereas donate
    /// activates its object here.
    /// </summary>
    void OnBtnUpgradeClick()
    {
        HideMenu();
        AudioManager.Instance.Play2DSound("Sound_130026");
        m_Upgrade.UpdateData();
    }

    public void OnBtnDonateClick()
    {
        HideMenu();
        AudioManager.Instance.Play2DSound("Sound_130026");
        m_Donate.UpdateData();
        m_objDonate.SetActive(true);
    }

    void OnBtnAltarClick()
    {
        HideMenu();
        AudioManager.Instance.Play2DSound("Sound_130026");
        m_Altar.UpdateData();
    }

    void OnBtnSalaryClick()
    {
        HideMenu();
        AudioManager.Instance.Play2DSound("Sound_130026");
        m_Salary.UpdateData();
    }

    /// <summary>
    /// Two gates before the boss panel: the feature switch, then the force level from the base
    /// table; failing the second shows a popup with the level required.
    /// </summary>
    void OnBtnBossClick()
    {
        if (!VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.Open_UnionBoss))
        {
            GUIManager.Instance.ShowPopView("FunctionNotOpenYet");
            return;
        }

        if(!DataManager.Instance.UnionBaseDescContainer.GetEnablePlayBoss(m_ForceManager.CurForce.Lv))
        {
            int lv = DataManager.Instance.UnionBaseDescContainer.m_BossLv;
            GUIManager.Instance.ShowPopView("ForceBossPop", lv);
            return;
        }

        HideMenu();
        AudioManager.Instance.Play2DSound("Sound_130026");
        m_Boss.UpdateData();
    }

    /// <summary>
    /// Only sends the request; the hall is shown when Force_MemberList arrives and
    /// OnReceiveEnterMemberHall runs, which also marks member data as fresh.
    /// </summary>
    public void OnBtnMemberHallClick()
    {
        AudioManager.Instance.Play2DSound("Sound_130026");
        m_ForceManager.SendReqUnionMember();
    }

    void OnReceiveEnterMemberHall()
    {
        m_bNeedReqMemberData = false;
        HideMenu();
        m_MemberHall.UpdateData();
    }

    /// <summary>
    /// Reuses the existing hall contents when the list is fresh, otherwise goes through the request
    /// path above.
    /// </summary>
    public void ShowMemberHall()
    {
        if (m_bNeedReqMemberData)
        {
            OnBtnMemberHallClick();
        }
        else
        {
            m_objMemberHall.SetActive(true);
        }
    }

    void OnBtnEmperorListClick()
    {
        AudioManager.Instance.Play2DSound("Sound_130026");
        m_ForceManager.SendShowEmperorList();
    }

    void OnReceiveShowEmperorList()
    {
        HideMenu();
        m_EmperorList.UpdateData();
    }

    /// <summary>
    /// Request first; the examine panel opens in OnReceiveExamineList, which also hides the member
    /// hall behind it.
    /// </summary>
    public void OnBtnExamineMemberClick()
    {
        m_ForceManager.SendReqExamineList();
    }

    void OnReceiveExamineList()
    {
        HideMenu();
        m_objMemberHall.SetActive(false);
        m_ExamineMenber.InitData();
    }

    /// <summary>
    /// Handling an applicant changes the member list, so the next ShowMemberHall refetches it.
    /// </summary>
    void OnReceiveExamineMember()
    {
        m_bNeedReqMemberData = true;
        m_ExamineMenber.UpdateData();
    }

    public void OnBtnMemberInfoClick(int cid)
    {
        AudioManager.Instance.Play2DSound("Sound_130026");
        m_ForceManager.SendReqMemberInfo(cid);
    }

    void OnBtnFouceHallClick()
    {
        AudioManager.Instance.Play2DSound("Sound_130026");
        m_ForceManager.SendEnterForceHall();
    }

    /// <summary>
    /// Opening the exchange view counts as leaving, so the panels reset when this view is hidden.
    /// </summary>
    void OnBtnFouceShopClick()
    {
        m_bNeedResetView = true;
        GUIManager.Instance.ShowView<ForceExchangeView>();
    }

    /// <summary>
    /// Same request as OnBtnMemberInfoClick but without the click sound, for callers that fetch
    /// member data silently.
    /// </summary>
    public void SendReqMemberData(int cid)
    {
        m_ForceManager.SendReqMemberInfo(cid);
    }

    /// <summary>
    /// The member info panel replaces the member hall; the menu is hidden too so only the info
    /// panel shows.
    /// </summary>
    void OnReceiveMemerData(UnionMemberInfoData data)
    {
        HideMenu();
        m_objMemberHall.SetActive(false);
        m_MemberInfo.UpdateData(data);
    }

    void OnReceiveMemberDataUpdate()
    {
        m_bNeedReqMemberData = true;
        m_MemberInfo.ReqRefreshData();
    }

    /// <summary>
    /// After a kick the info panel for the kicked member is closed and the list is requested again
    /// so the hall reopens without them.
    /// </summary>
    void OnReceiveUnionKick()
    {
        m_objMemberInfo.SetActive(false);
        OnBtnMemberHallClick();
    }

    void OnBtnChatClick(GameObject obj)
    {
        m_bNeedResetView = false;
        LogicEventDispatcher.Instance.SendLogicEventForce<ChatView>(LogicEventType.ChatView_Force);
    }

    void OnBtnExitClick()
    {
        m_bNeedResetView = true;
        Hide();
    }

    /// <summary>
    /// Returns the view to its menu-only state; the force hall, chat and boss objects are not
    /// touched here.
    /// </summary>
    void HideAllChildWgt()
    {
        m_objMenu.SetActive(true);
        m_objDonate.SetActive(false);
        m_objUpgrade.SetActive(false);
        m_objAltar.SetActive(false);
        m_objSalary.SetActive(false);
        m_objExamineMember.SetActive(false);
        m_objEmperorList.SetActive(false);
        m_objMemberHall.SetActive(false);
        m_objMemberInfo.SetActive(false);
        m_objMemberHall.SetActive(false);
    }

    /// <summary>
    /// Greys the boss and battle buttons black when their feature switch is off; they still receive
    /// clicks, where the same switch is checked again.
    /// </summary>
    void UpdateBtnState()
    {
        bool bOpenBoss = VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.Open_UnionBoss);
        if (bOpenBoss)
        {
            UIHelper.SetButtonColor(m_btnBoss, Color.white);
        }
        else
        {
            UIHelper.SetButtonColor(m_btnBoss, Color.black);
        }

        bool bOpenForceBattle = VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.Open_UnionBattle);
        if (bOpenForceBattle)
        {
            UIHelper.SetButtonColor(m_btnForceBattle, Color.white);
        }
        else
        {
            UIHelper.SetButtonColor(m_btnForceBattle, Color.black);
        }
    }

    /// <summary>
    /// Tips driven by force data rather than time: upgrade available, salary not yet taken, and
    /// applicants waiting to be examined.
    /// </summary>
    void CheckTipState()
    {
        m_objTip_Upgrade.SetActive(m_ForceManager.CheckForceEnableUpgrade());
        m_objTip_Salary.SetActive(!m_ForceManager.IfGetSalary);
        m_objTip_Member.SetActive(m_ForceManager.CheckSEnableExamineMember());
    }

    /// <summary>
    /// Same two gates as the boss button, then asks the dungeon manager to create a team; the menu
    /// is left visible here.
    /// </summary>
    void OnBtnFubenClick()
    {
        bool bOpen = VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.Open_UnionFB);
        if (!bOpen)
        {
            GUIManager.Instance.ShowPopView("FunctionNotOpenYet");
            return;
        }

        if (!DataManager.Instance.UnionBaseDescContainer.GetEnablePlayFuben(m_ForceManager.CurForce.Lv))
        {
            int lv = DataManager.Instance.UnionBaseDescContainer.m_FubenLv;
            GUIManager.Instance.ShowPopView("ForceFubenPop",lv);
            return;
        }

        GamePlayer.Instance.GetForceManager().ForceFubenManager.RequestCreateTeam();
    }

    void OnBtnForceBattleClick()
    {
        bool bOpen = VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.Open_UnionBattle);
        if (!bOpen)
        {
            GUIManager.Instance.ShowPopView("FunctionNotOpenYet");
            return;
        }
        GUIManager.Instance.ShowView<ForceBattleView>();
    }

    /// <summary>
    /// Escape closes one layer per press in a fixed priority: member hall popups first, then the
    /// open sub-panels, and hides the whole view only when none is open. Wait tells the caller the
    /// view stays, Hide that it closed.
    /// </summary>
    public override EscapeState OnEscape()
    {
        // These popups sit inside the member hall, so they are tested before the hall itself;
        // otherwise escape would close the hall and leave them behind.
        if(m_MemberHall.m_objChapterInfo.activeInHierarchy)
        {
            m_MemberHall.OnCloseChapterInfo();
            return EscapeState.Wait;
        }
        if(m_MemberHall.m_objConfirmPop.activeInHierarchy)
        {
            m_MemberHall.OnCloseConfirmPop();
            return EscapeState.Wait;
        }
        if(m_objSalary.activeInHierarchy)
        {
            OnCloseSalary();
            return EscapeState.Wait;
        }
        if(m_objExamineMember.activeInHierarchy)
        {
            OnCloseExamineMember();
            return EscapeState.Wait;
        }
        if(m_objDonate.activeInHierarchy)
        {
            OnCloseDonate();
            return EscapeState.Wait;
        }
        if(m_objUpgrade.activeInHierarchy)
        {
            OnCloseUpgrade();
            return EscapeState.Wait;
        }
        if(m_objAltar.activeInHierarchy)
        {
            OnCloseAltar();
            return EscapeState.Wait;
        }
        if(m_objForceBoss.activeInHierarchy)
        {
            OnCloseForceboss();
            return EscapeState.Wait;
        }
        if(m_objMemberHall.activeInHierarchy)
        {
            OnCloseMemberHall();
            return EscapeState.Wait;
        }
        if(m_objEmperorList.activeInHierarchy)
        {
            OnCloseEmperorList();
            return EscapeState.Wait;
        }
        if(m_objForceHall.activeInHierarchy)
        {
            OnCLoseForceHall();
            return EscapeState.Wait;
        }
        if(m_objMemberInfo.activeInHierarchy)
        {
            OnCloseMemberInfo();
            return EscapeState.Wait;
        }

        Hide();
        return EscapeState.Hide;
    }

    /// <summary>
    /// Each close method hides its panel and calls ShowMenu, which may also re-request force data
    /// if the manager flags it as stale.
    /// </summary>
    void OnCloseSalary()
    {
        m_objSalary.SetActive(false);
        ShowMenu();
    }

    void OnCloseExamineMember()
    {
        m_objExamineMember.SetActive(false);
        ShowMenu();
    }

    void OnCloseDonate()
    {
        m_objDonate.SetActive(false);
        ShowMenu();
    }
    void OnCloseUpgrade()
    {
        m_objUpgrade.SetActive(false);
        ShowMenu();
    }
    void OnCloseAltar()
    {
        m_objAltar.SetActive(false);
        ShowMenu();
    }
    void OnCloseForceboss()
    {
        m_objForceBoss.SetActive(false);
        ShowMenu();
    }
    void OnCloseMemberHall()
    {
        m_objMemberHall.SetActive(false);
        ShowMenu();
    }
    void OnCloseEmperorList()
    {
        m_objEmperorList.SetActive(false);
        ShowMenu();
    }
    void OnCLoseForceHall()
    {
        m_objForceHall.SetActive(false);
        ShowMenu();
    }
    void OnCloseMemberInfo()
    {
        m_objMemberInfo.SetActive(false);
        ShowMenu();
    }

    #endregion
}
