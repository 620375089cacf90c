/*
 * Runs the player info view. Init puts it on the Mode layer, marks it stacked and turns off
 * updates before building the widgets. A PlayerInfoView_Req event that carries a CharInfoData
 * stores it and fills the three team cards and the detail panel, and OnShow redraws from the
 * stored data. Clicking a card sends a HeroInfo request with the whole team and that hero's Uid.
 * Exit and escape clear the stored data and hide the view, and hiding closes the avatar render.
 */
using netData;
using System.Collections.Generic;
using UnityEngine;

public partial class PlayerInfoView : IView
{
    /// <summary>
    /// Last data received, kept so OnShow can redraw it. It is cleared on exit.
    /// </summary>
    CharInfoData m_curData;
    private List<SpecTeamHeroObj> m_teamList = new List<SpecTeamHeroObj>();
    /// <summary>
    /// Rebuilt on each update in card order, so the card under parent n maps to m_heroList[n - 1].
    /// </summary>
    private List<Hero> m_heroList = new List<Hero>();
    /// <summary>
    /// Three card buttons. This count matches the loop in WidgetInit and sets the number of team
    /// cards.
    /// </summary>
    private UIButton[] m_btnHeroInfo = new UIButton[3];
    protected override void Init()
    {
        m_Layer = UILayer.Mode;
        NeedUpdate = false;
        m_IsStack = true;
        WidgetInit();
    }

    /// <summary>
    /// Other event types and packages without an object are ignored. Only element 0 of the payload
    /// is used.
    /// </summary>
    public override void OnReceiveLogicEvent(EventPackage package)
    {
        if (package.EventType == LogicEventType.PlayerInfoView_Req)
        {
            if (package.EventObject != null)
            {
                m_curData = package.EventObject[0] as CharInfoData;
                UpdatePlayerInfo(m_curData);
            }
        }
    }

    /// <summary>
    /// Escape goes through the same exit path, then reports Hide.
    /// </summary>
    public override EscapeState OnEscape()
    {
        OnBtnExitClick();
        return EscapeState.Hide;
    }

    protected override void OnShow()
    {
        if (m_curData != null)
        {
            UpdatePlayerInfo(m_curData);
        }
    }

    protected override void OnHide()
    {
        AvatarCreator.CloseTargetRender();
    }

    private void WidgetInit()
    {
        m_objPlayerInfoDeatail = GetChild("Pnl_HeroTeam/Wgt_Char");
        for (int i = 0; i < 3; i++)
        {
            // Each card's parent is named 1, 2 or 3, and ShowHeroInfo parses that name back into a
            // list index.
            m_btnHeroInfo[i] = this.GetChild<UIButton>("Pnl_HeroTeam/Scroll View/UIGrid/" + (i+1) + "/SpecHeroItem");
            SpecTeamHeroObj heroObj = new SpecTeamHeroObj(m_btnHeroInfo[i].gameObject);
            m_teamList.Add(heroObj);
            EventDelegate.Add(m_btnHeroInfo[i].onClick, ShowHeroInfo);
        }
        m_playerDetailInfo = new PlayerDetailInfoObj(m_objPlayerInfoDeatail);
        m_btnExit = this.GetChild<UIButton>("Pnl_HeroTeam/btnCloseEx");
        EventDelegate.Add(m_btnExit.onClick, OnBtnExitClick);
    }

    private void ShowHeroInfo()
    {
        // Example: a click on the card whose parent is named 2 gives index 1, so m_heroList[1] is
        // used.
        int index = int.Parse(UIButton.current.transform.parent.name) - 1;
        Hero curHero = m_heroList[index];
        // m_bInit is set before the request is sent. The request carries the whole hero list and
        // the chosen hero's Uid.
        HeroInfo.m_bInit = true;
        LogicEventDispatcher.Instance.SendLogicEventForce<HeroInfo>(
            LogicEventType.HeroInfo_Req, true, false, m_heroList, curHero.Uid);
    }

    /// <summary>
    /// Each hero is built from its server entry and given that entry's fight value. Example: with
    /// two heroes, cards 0 and 1 are filled and card 2 is hidden. The detail panel is refreshed
    /// last.
    /// </summary>
    private void UpdatePlayerInfo(CharInfoData data)
    {
        m_heroList.Clear();
        for (int i = 0; i < data.heros.Count; i++)
        {
            Hero hero = new Hero(data.heros[i], true);
            hero.SetFightValue(data.heros[i].fightValue);
            m_heroList.Add(hero);
            m_teamList[i].UpdateData(hero);
        }
        for (int i = data.heros.Count; i < m_teamList.Count; i++)
        {
            m_teamList[i].HideObj();
        }
        m_playerDetailInfo.RefreshUIData(data);
    }

    /// <summary>
    /// Clearing m_curData first means the next OnShow skips the redraw until a new request event
    /// arrives.
    /// </summary>
    private void OnBtnExitClick()
    {
        m_curData = null;
        GUIManager.Instance.HideView<PlayerInfoView>();
    }
}
