/*
 * Shows a ranked list of cross-server opponents with the player's own summary and a list of fight
 * records. Showing the view hides the main panel, subscribes to the fight-list event and asks the
 * server for the list. When that event arrives, the panel appears and one cached data object feeds
 * the self summary, 15 pooled opponent rows, the record rows and the rank and prize labels.
 * Repositioning the opponent grid then scrolls it so the player's own row is in view. Each row
 * wrapper keeps its own labels and refreshes from one server record, hiding itself when given
 * null.
 */
using System.Collections.Generic;
using netData;
using System;
using UnityEngine;

public class PvpKuaFuFightView : IView
{
	/// <summary>
	/// Pool of opponent rows, filled once in Init and reused on every refresh; players past the
	/// 15th are never shown.
	/// </summary>
	List<PvpEnemyObj> enemyList = new List<PvpEnemyObj>(15);
	private GameObject m_ShowPanel;
	private KuaFuFightSelf m_SelfObj;
	private VieData m_KuaFuData;
	private UIButton m_BtnFormation; // 挑战布阵
	private UIGrid enemyGrid;
	private UIScrollView enemySV;
	private UIButton m_BtnClose; // 关闭
	private GameObject objFormation;
	private UIButton m_BtnScoreRank; // 积分排行
	private GameObject logTemplate;
	private UIGrid logGrid;
	private UIScrollView logScrollView;
	private GameObject fightRecordObj;
	private UIButton m_BtnRecord; // 战报
	private UIButton btnCloseRecord;
	private UILabel m_LblTimePrize;
	private List<PvpLogObj> m_LogList = new List<PvpLogObj>();
	private UIButton m_BtnHelp;
	private UIButton m_BtnAward;
	private UILabel m_LblCurrentRank;
	/// <summary>
	/// Row index of the player's own entry in the last list, or 0 if the player was not found;
	/// RefreshEnemyPos reads it to scroll.
	/// </summary>
	private int selfIndex = 0;

	protected override void Init()
	{
		m_ShowPanel = GetChild("ShowPanel");

		m_BtnFormation = GetChild<UIButton>("ShowPanel/self/btnFormation");
		EventDelegate.Add(m_BtnFormation.onClick, OnOpenFormation);
		objFormation = GetChild("ShowPanel/self/btnFormation/Sprite");

		m_SelfObj = new KuaFuFightSelf(GetChild("ShowPanel/self"));

		GameObject template = GetChild("ShowPanel/EnemyPanel/UIGrid/enemyTemplate");
		enemyGrid = GetChild<UIGrid>("ShowPanel/EnemyPanel/UIGrid");
		enemySV = GetChild<UIScrollView>("ShowPanel/EnemyPanel");
		enemyGrid.onReposition = OnFinishRefreshEnemyGrid;

    m_BtnClose = GetChild<UIButton>("btnClose");
    EventDelegate.Add(m_BtnClose.onClick, OnClickBtnClose);

    m_BtnScoreRank = GetChild<UIButton>("ShowPanel/btnScoreRank");
    EventDelegate.Add(m_BtnScoreRank.onClick, OnClickOpenScoreRank);

		logTemplate = GetChild("ShowPanel/fightRecordPanel/Panel/UIGrid/fightRecordTemplate");
		logGrid = GetChild<UIGrid>("ShowPanel/fightRecordPanel/Panel/UIGrid");
		fightRecordObj = GetChild("ShowPanel/fightRecordPanel");
		logScrollView = GetChild<UIScrollView>("ShowPanel/fightRecordPanel/Panel");

		m_BtnRecord = GetChild<UIButton>("ShowPanel/btnRecord");
		EventDelegate.Add(m_BtnRecord.onClick, OnOpenRecord);

		btnCloseRecord = GetChild<UIButton>("ShowPanel/fightRecordPanel/btnCloseRecord");
		EventDelegate.Add(btnCloseRecord.onClick, OnCloseRecord);

		// From here on, each Reposition of the opponent grid calls RefreshEnemyPos, so the scroll
		// follows every list refresh.
		enemyGrid.onReposition = RefreshEnemyPos;

		m_LblTimePrize = GetChild<UILabel>("ShowPanel/lblTimePrize");

		m_BtnHelp = GetChild<UIButton>("ShowPanel/btnHelp");
		EventDelegate.Add(m_BtnHelp.onClick, OnClickHelpPanel);

		m_BtnAward = GetChild<UIButton>("ShowPanel/btnAward");
		EventDelegate.Add(m_BtnAward.onClick, OnClickBtnAward);

		m_LblCurrentRank = GetChild<UILabel>("ShowPanel/lblWeekRank");

		// Every row is cloned from the same template now, so later refreshes only rebind data and
		// toggle visibility.
		for (int i = 0; i < 15; ++i)
		{
			enemyList.Add(new PvpEnemyObj(CloneTemplate(template)));
		}
	}

	protected override void OnShow()
	{
    base.OnShow();
    // The panel stays hidden until the requested list arrives, so stale data from an earlier visit
    // is not shown.
    m_ShowPanel.SetActive(false);

    AddLogicEventListener(LogicEventType.KuaFuFightList);
    GamePlayer.Instance.GetKuaFuManager().RequestFightList();

    // The formation marker shows only when the team has fewer than five heroes and the player owns
    // more heroes than are in it. For example, 3 in the team and 10 owned shows it; 3 in the team
    // and 3 owned hides it.
    if (GamePlayer.Instance.GetHeroManager().KuaFuTeamData.Count < 5 
      && GamePlayer.Instance.GetHeroManager().KuaFuTeamData.Count < GamePlayer.Instance.GetHeroManager().HeroList.Count)
      objFormation.SetActive(true);
    else
      objFormation.SetActive(false);
	}

  protected override void OnHide()
  {
		// Dropping this view's listeners means a fight list that arrives while hidden does not
		// refresh the view.
		LogicEventDispatcher.Instance.RemoveListener(this);
    base.OnHide();
  }

  protected override void OnDestroy()
  {
    base.OnDestroy();
  }

  public override void OnReceiveLogicEvent(EventPackage package)
  {
    base.OnReceiveLogicEvent(package);
    if (package.EventType == LogicEventType.KuaFuFightList)
    {
      m_ShowPanel.SetActive(true);

      // This must be cached first, because every refresh call below reads m_KuaFuData.
      m_KuaFuData = GamePlayer.Instance.GetKuaFuManager().KuaFuFightList;

      m_SelfObj.Refresh(m_KuaFuData);
      InitEnemyListData();
      RefreshFightRecord();
      SetMainData();
    }
  }

  private void OnClickHelpPanel()
  {
    LogicEventDispatcher.Instance.SendLogicEventForce<RuleView>(LogicEventType.CommonRuleShow, UIHelper.GetReplaceText("PvpKuafuHelp"));
  }

	// 点击关闭按钮
	private void OnClickBtnClose()
	{
		Hide();
	}

	// 点击领取奖励按钮
	private void OnClickBtnAward()
	{
		GUIManager.Instance.ShowView<PvpKuaFuAwardView>();
	}

	// 点击打开积分榜按钮
	private void OnClickOpenScoreRank()
	{
		GamePlayer.Instance.GetKuaFuManager().SpecialType = EKuaFuRankType.Week;
		GUIManager.Instance.ShowView<PvpKuaFuRankView>();
	}
  
    //关闭战报面板事件
    private void OnCloseRecord()
	{
		fightRecordObj.SetActive(false);
		AudioManager.Instance.Play2DSound("Sound_130002");
	}

  private void SetMainData()
  {
    // Both labels come from the player's rank; the prize text is looked up from a table keyed by
    // that rank.
    m_LblTimePrize.text = UIHelper.GetReplaceText("KuaFuTimePrize", 
                          DataManager.Instance.CenterVieReputationDescContainer.GetTimePrizeByRank(m_KuaFuData.rank));
    m_LblCurrentRank.text = UIHelper.GetReplaceText("WeekRank", m_KuaFuData.rank);
  }

  private void InitEnemyListData()
  {
    int playerNum = m_KuaFuData.playerList.Count;
    // Reset before the scan so a list without the player scrolls to the top rather than to an old
    // index.
    this.selfIndex = 0;
    for (int i = 0; i < enemyList.Count; i++)
    {
        if (i < playerNum)
        {
            enemyList[i].RefreshData(m_KuaFuData.playerList[i]);
            if (m_KuaFuData.playerList[i].cid == GamePlayer.Instance.Cid)
            {
                this.selfIndex = i;
            }
        }
        else
            enemyList[i].RefreshData(null);
    }
    enemyGrid.Reposition();
  }

  private void RefreshEnemyPos()
  {
    int num = enemyGrid.GetChildList().Count;
    // Rows 0 to 4 fit without scrolling. Past that, the vertical drag is (selfIndex - 5) / (num -
    // 4). With 15 children and selfIndex 9, that gives 4 / 11 ≈ 0.36.
    if (selfIndex > 4)
        enemySV.SetDragAmount(0, (selfIndex - 4 - 1f) * (1f / (num - 4)), false);
    else
        enemySV.SetDragAmount(0, 0, false);
  }

	private void OnFinishRefreshEnemyGrid()
	{
		enemySV.ResetPosition();
	}
    
	private void OnOpenFormation()
  {
    LogicEventDispatcher.Instance.SendLogicEventForce<JJCHeroTeamView>(LogicEventType.FormationAdjust_KuaFu);
  }

	//打开战报事件
	private void OnOpenRecord()
	{
		// The sound plays and the grid is laid out again each time the panel opens, so the first
		// row is at the top.
		fightRecordObj.SetActive(true);
		AudioManager.Instance.Play2DSound("Sound_130027");
		RefreshRecordPanel();
	}

  private void RefreshRecordPanel()
  {
	logGrid.Reposition();
    logScrollView.ResetPosition();
  }

  private void RefreshFightRecord()
  {
    // Records are read from the end of logList, so the last entry in the data fills the first row.
    int recordNum = m_KuaFuData.logList.Count;
    for (int i = 0; i < recordNum; ++i)
    {
        VieLogData logData = m_KuaFuData.logList[recordNum - i - 1];
        if (i < m_LogList.Count)
        {
            m_LogList[i].RefreshData(logData);
            m_LogList[i].Show();
        }
        else
        {
            // The row pool only grows. New rows are cloned only when there are more records than
            // any earlier refresh needed.
            GameObject go = CloneTemplate(logTemplate);
            PvpLogObj logObj = new PvpLogObj(go);
            logObj.RefreshData(logData);
            logObj.Show();
            m_LogList.Add(logObj);
        }
    }

    // Rows left over from a longer earlier list are hidden instead of destroyed.
    for (int i = recordNum; i < m_LogList.Count; ++i)
    {
        m_LogList[i].Hide();
    }


		// The record panel is turned on only long enough to lay out the grid and reset its scroll
		// view. It is then turned off again so it stays closed until the record button is pressed.
		// Per the child paths, the grid's parent is the same Panel object as logScrollView.
		fightRecordObj.SetActive(true);
		logGrid.Reposition();
		logGrid.transform.parent.GetComponent<UIScrollView>().ResetPosition();
		fightRecordObj.SetActive(false);
  }

  public override EscapeState OnEscape()
  {
    // Escape first closes an open record panel and keeps the view; only a second escape hides the
    // whole view.
    if (fightRecordObj.activeInHierarchy)
    {
        OnCloseRecord();
        return EscapeState.Wait;
    }
    else
    {
        Hide();
        return EscapeState.Hide;
    }
  }

  internal class KuaFuFightSelf
  {
    public GameObject m_GameObject;
    private VieData mainData;

    private UILabel lblRank;

    public UILabel lblTimeLeft;
	
	public UILabel lblFightValue;  // 争霸战力

	public UILabel lblScore; // 积分

    private GameObject winningObj;  // 当前连胜
    private UILabel lblWinTime;

    public KuaFuFightSelf(GameObject go)
    {
        m_GameObject = go;
		lblFightValue = UIHelper.GetChild<UILabel>(go, "lblFightValue");
		lblRank = UIHelper.GetChild<UILabel>(go, "lblRank");
        lblTimeLeft = UIHelper.GetChild<UILabel>(go, "lblTimeLeft");
        lblScore = UIHelper.GetChild<UILabel>(go, "lblScore");
    }

    public void Refresh(VieData data)
    {
        mainData = data;
        // Passes the team from the server data to the hero manager on each refresh, before the
        // labels are filled.
        GamePlayer.Instance.GetHeroManager().UpdateKuaFuTeamData(mainData.kuafuTeam);

        lblRank.text = data.rank.ToString();
        // Appends the remaining challenge count to the localized prefix by plain string
        // concatenation.
        lblTimeLeft.text = UIHelper.GetReplaceText("FubenTimeLeft") + data.vieCount;
        lblScore.text = UIHelper.GetReplaceText("KuaFuScore",data.score);
        // Fight value comes from the player's own entry in playerList; if the player is not
        // listed, the label keeps its previous text.
        for (int i = 0; i < mainData.playerList.Count; i++)
        {
            if (mainData.playerList[i].cid == GamePlayer.Instance.Cid)
            {
                lblFightValue.text = mainData.playerList[i].fightValue.ToString();
            }
        }
    }
    
	}

  internal class PvpEnemyObj
  {
    public GameObject m_GameObject;
    private UILabel lblName;
    private UILabel lblFightValue;
    private UILabel lblRank;
    public UIButton btnFight;
    private List<PvpHeroObj> heroList = new List<PvpHeroObj>(5);

    private GameObject heroObj;
    private UIGrid heroGrid;
    private UISprite m_SpVip;
    private GameObject back1;
    private GameObject back2;
    private GameObject back3;

    public VieData.ViePlayerData m_Data;

    public PvpEnemyObj(GameObject go)
    {
      m_GameObject = go;
      lblName = UIHelper.GetChild<UILabel>(m_GameObject, "lblName");
      lblRank = UIHelper.GetChild<UILabel>(m_GameObject, "lblRank");
      btnFight = UIHelper.GetChild<UIButton>(m_GameObject, "btnFight");
      // Three parents up from a row is ShowPanel, so all rows share the one heroTemplate placed
      // beside the enemy panel.
      heroObj = UIHelper.GetChild(m_GameObject.transform.parent.parent.parent.gameObject, "heroTemplate");
      heroGrid = UIHelper.GetChild<UIGrid>(m_GameObject, "heroGrid");
      lblFightValue = UIHelper.GetChild<UILabel>(m_GameObject, "lblFightNum");
      back1 = UIHelper.GetChild(m_GameObject, "1back");
      back2 = UIHelper.GetChild(m_GameObject, "2back");
      back3 = UIHelper.GetChild(m_GameObject, "3back");
      EventDelegate.Add(btnFight.onClick, StartFight);
	  	m_SpVip=UIHelper.GetChild<UISprite>(m_GameObject,"vip");

      // Five hero slots per row; extra heroes in the data are ignored, and missing ones are hidden
      // in RefreshData.
      for (int i = 0; i < 5; ++i)
      {
        heroList.Add(new PvpHeroObj(NGUITools.AddChild(heroGrid.gameObject, heroObj)));
      }
    }

    public void RefreshData(VieData.ViePlayerData data)
    {
      // Stored even when null, so StartFight always uses the record shown last.
      m_Data = data;
      if (data == null)
      {
        m_GameObject.SetActive(false);
        return;
      }
      var recordHeroList = data.heros;
      lblName.text = data.name;
      lblRank.text = data.ranking.ToString();
      // Exactly one of the three badges is on for ranks 1 to 3, and all three are off for any
      // other rank.
      back1.SetActive(data.ranking == 1);
      back2.SetActive(data.ranking == 2);
      back3.SetActive(data.ranking == 3);
      m_SpVip.spriteName = "V" + data.vip;
      // For the player's own row, the server value is replaced with the local team fight value.
      // This writes into the shared data object, not just the label.
      if (data.name == GamePlayer.Instance.Name)
        data.fightValue = GamePlayer.Instance.GetHeroManager().TeamKuaFuFightValue;
      lblFightValue.text = data.fightValue.ToString();
      // The fight button shows only when the server marks this opponent as challengeable.
      btnFight.gameObject.SetActive(data.canVie);
      for (int i = 0; i < heroList.Count; ++i)
      {
        if (i < recordHeroList.Count)
        {
          heroList[i].Refresh(recordHeroList[i]);
        }
        else
          heroList[i].Refresh(null);
      }
      heroGrid.Reposition();
      m_GameObject.SetActive(true);
    }

    private void StartFight()
    {
      // With no challenges left, a popup is shown and no request is sent.
      if (GamePlayer.Instance.GetKuaFuManager().KuaFuFightList.vieCount == 0)
      {
        GUIManager.Instance.ShowPopView("ArenaNoTime");
        return;
      }
      // The request sends the opponent's id together with the rank shown for them.
      GamePlayer.Instance.GetKuaFuManager().ReqFightPlayer(m_Data.cid,m_Data.ranking);
    }
  }

  internal class PvpHeroObj
  {
    public GameObject m_GameObject;
    private UISprite spBack;
    private UISprite spHead;
    private UISprite spArmy;
    private VieData.VieHeroData data;
    public PvpHeroObj(GameObject go)
    {
      m_GameObject = go;
      spBack = m_GameObject.GetComponent<UISprite>();
      spHead = UIHelper.GetChild<UISprite>(m_GameObject, "head");
      spArmy = UIHelper.GetChild<UISprite>(m_GameObject, "army");
    }
 
    public void Refresh(VieData.VieHeroData heroData)
    {
      data = heroData;
      if (data == null)
      {
        m_GameObject.SetActive(false);
        return;
      }
      m_GameObject.SetActive(true);

      // Ids with a hero description use the hero tables, and quality depends on the awakening
      // level. Any other id is looked up as a monster, and quality comes from its star count.
      if (DataManager.Instance.HeroDesContainer.GetData(data.heroId) != null)
      {
        HeroDesc desc = DataManager.Instance.HeroDesContainer.GetData(data.heroId);
        UIHelper.SetHeroHeadSprite(spHead, desc.m_resCode);
        spArmy.spriteName = UIHelper.GetUIMiliIcon(desc.m_armyType, ESide.SIDE_Enemy);
        int quality = UIHelper.GetColorByAwoke(desc.m_quality, heroData.awoke);
        spBack.spriteName = UIHelper.GetQualityIcon(quality);
      }
      else
      {
        MonsterDesc desc = DataManager.Instance.MonsterDescContainer.GetData(data.heroId);
        UIHelper.SetHeroHeadSprite(spHead, desc.m_resCode);
        spArmy.spriteName = UIHelper.GetUIMiliIcon(desc.m_armyType, ESide.SIDE_Enemy);
        int quality = UIHelper.GetColorByStar(desc.m_star);
        spBack.spriteName = UIHelper.GetQualityIcon(quality);
      }
      
    }
  }
}
