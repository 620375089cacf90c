/*
 * Screen for a player who has no force: a menu to create a force or browse forces to join, backed
 * by two sub-panels. Only one of the menu, Create and ForceList panels shows at a time. The
 * sub-panels hide themselves and call ShowMenu when they close. Joining takes two steps: the Join
 * button sends a list request, and the Force_ShowForceList event then carries the list that opens
 * the ForceList panel. Logic-event listeners are added in OnShow and removed in OnHide. Update
 * draws the join cooldown while the menu is visible.
 */
using System.Collections.Generic;
using UnityEngine;

public class ForceCreateView : IView
{
	private GameObject m_objMenu;
	private UIButton m_btnExit;
	private UIButton m_btnCreate;
	private UIButton m_btnJoin;
	private UILabel m_lblColdTime;

	private GameObject m_objCreate;
	private ForceCreateView_Create m_ForceCreate;
	private GameObject m_objJoin;
	private ForceCreateView_ForceList m_ForceJoin;
	private ForceManager m_ForceManager;
	
	public ForceCreateView()
	{
	}
	
	protected override void Init()
	{
		base.Init();

		m_ForceManager = GamePlayer.Instance.GetForceManager();
		WidgetInit();
        NeedUpdate = true;
	}
	
	protected override void OnShow()
    {
        // A player who is already in a force (nonzero CurForceUid) is sent away from this screen.
        if (m_ForceManager.CurForceUid != 0)
        {
            Hide();
        }

		base.OnShow();

		m_objMenu.SetActive (true);
		m_objCreate.SetActive (false);
		m_objJoin.SetActive (false);

        // These four registrations must match the removals in OnHide.
        AddLogicEventListener(LogicEventType.Force_ShowForceList);
        AddLogicEventListener(LogicEventType.Force_SendApplySucceed);
        AddLogicEventListener(LogicEventType.Force_CreateSucceed);
        AddLogicEventListener(LogicEventType.Force_Join);
	}
	
	protected override void OnHide()
	{
        RemoveLogicEventListener(LogicEventType.Force_ShowForceList);
        RemoveLogicEventListener(LogicEventType.Force_SendApplySucceed);
        RemoveLogicEventListener(LogicEventType.Force_CreateSucceed);
        RemoveLogicEventListener(LogicEventType.Force_Join);
        base.OnHide();
	}

    public override void Update()
    {
        // The cooldown label is kept up to date only while the menu is visible. A value of zero or
        // less hides it.
        if (m_objMenu.activeSelf)
        {
            long time = m_ForceManager.GetEnableJoinUnionColdTime();
            if (time > 0)
            {
                m_lblColdTime.gameObject.SetActive(true);
                m_lblColdTime.text = CommonHelper.GetTimeSpan(time);
            }
            else
            {
                m_lblColdTime.gameObject.SetActive(false);
            }
        }
    }

    public override void OnReceiveLogicEvent(EventPackage package)
    {
        if (package.EventType == LogicEventType.Force_ShowForceList)
        {
            // The list arrives as the first item of EventObject.
            List<Force> forceList = package.EventObject[0] as List<Force>;
            OnReceivShowJoinData(forceList);
        }
        else if (package.EventType == LogicEventType.Force_SendApplySucceed)
        {
            // Redraws each listed force, so a force the player has just applied to shows a
            // disabled apply button.
            m_ForceJoin.RefreshData();
        }
        else if (package.EventType == LogicEventType.Force_CreateSucceed)
        {
            // Creating a force closes the screen.
            Hide();
        }
        else if (package.EventType == LogicEventType.Force_Join)
        {

        }
    }

    private void WidgetInit()
    {
        m_objMenu = GetChild("Init");
        m_btnCreate = this.GetChild<UIButton>("Init/Btn_Create");
        EventDelegate.Add(m_btnCreate.onClick, OnBtnCreateClick);
        m_btnJoin = this.GetChild<UIButton>("Init/Btn_Join");
        EventDelegate.Add(m_btnJoin.onClick, OnBtnJoinClick);
        m_btnExit = this.GetChild<UIButton>("Init/Btn_Exit");
        EventDelegate.Add(m_btnExit.onClick, OnBtnExitClick);
        m_lblColdTime = this.GetChild<UILabel>("Init/Lbl_ColdTime");

        m_objCreate = GetChild("Create");
        m_ForceCreate = new ForceCreateView_Create(m_objCreate, this);
        m_objJoin = GetChild("ForceList");
        m_ForceJoin = new ForceCreateView_ForceList(m_objJoin, this);
    }

    public void ShowMenu()
    {
        m_objMenu.SetActive(true);
    }

    private void OnBtnCreateClick()
    {
        m_objMenu.SetActive(false);
        AudioManager.Instance.Play2DSound("Sound_130026");
        m_ForceCreate.ShowCreate();
    }

    private void OnBtnJoinClick()
    {
        // The list panel opens only when the server's answer comes back through
        // Force_ShowForceList.
        m_ForceManager.SendShowJoinForceList();
    }

    private void OnReceivShowJoinData(List<Force> _forceList)
    {
        
        m_objMenu.SetActive(false);
        AudioManager.Instance.Play2DSound("Sound_130026");
        m_ForceJoin.InitData(_forceList);
    }

    private void OnBtnExitClick()
    {
        Hide();
    }
}
