/*
 * Holds the client-side state of the ChiBi event: the join flag, hero list, team, fight value,
 * inspire buff, matching cooldown, enemy, pending result and streak tip. It routes player actions
 * to FightNetLogic requests. Server replies arrive through the On... methods, which overwrite the
 * cached fields and then send a LogicEvent so views can re-read the public properties. Matching
 * runs StartReqvMatch → ReqvMatch, then ends in one of three ways: OnStartPrepareForFight arms the
 * "StartChiBiFight" real timer that later calls StartFight, while OnReceiveSearchNull or
 * OnReceiveChiBiSearchVictionary simply close the matching state. OnChiBiFinish clears the session
 * and parks the result until a view calls ShowChiBiResult and then ShowResultFinish.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>   
/// 
/// 逻辑部分都会在回调里写对界面处理
/// 
/// </summary>
public class ChiBiManager
{
	private bool m_bIfJoin;
	private bool m_bNeedShowResult;
        
	private	List<netData.HeroData> m_heroList = new List<global::netData.HeroData>();
	private netData.TeamData m_TeamData;
	private	Dictionary<long, int>	m_nCacheTeam = new Dictionary<long, int>();	// 保存玩家队伍信息Id , 站位编号
	private	int	m_nFightValue;
	private int	m_nRemainFreeTime;
	private	int	m_nInsprieBuff;
	/// <summary>
	/// A timestamp, not a duration: the Time.realtimeSinceStartup value taken when a match was
	/// found.
	/// </summary>
	private	float m_nPrepareTime;
	private	netData.CharInfoData	m_kFightEnemy;
	private netData.ChibiNetData m_ChiBiData,m_ChiBiResult;
	/// <summary>
	/// Realtime moment after which matching may start again; set by OnEnterAlignMentResp and by
	/// StartReqvMatch.
	/// </summary>
	private float m_nStartMatchingTime;
	private bool m_bIsMatching;
	/// <summary>
	/// Search attempt count reported by the server through OnReceiveSearchNull; ReqvMatch
	/// multiplies it by the request interval.
	/// </summary>
	private int m_nReqvMatchTime;
	private bool m_bFightPanelShowEffect;
	private ChiBiStreakData m_nCacheStreakData;

	public bool IsAuto = false;

	#region 属性

	public bool IfJoin
	{
		get{return m_bIfJoin;}
	}

	public bool NeedShowResult
	{
		get{return m_bNeedShowResult;}
	}

	public List<netData.HeroData> HeroList
	{
		get{return m_heroList;}
	}

	public netData.TeamData TeamData
	{
		get{return m_TeamData;}
	}
         
	public Dictionary<long, int> CacheTeam
	{
		get{
			return m_nCacheTeam;
		}
	}
	
	public int FightValue
	{
		get{return m_nFightValue;}
	}
	
	public int RemainFreeTime
	{
		get{return m_nRemainFreeTime;}
	}
	
	public int InspireBuff
	{
		get{return m_nInsprieBuff;}
	}
	
	public float	PrepareTime
	{
		get { return m_nPrepareTime; }
	}
	
	public netData.CharInfoData FightEnemy
	{
		get{return m_kFightEnemy;}
	}
	
	public netData.ChibiNetData ChiBiData
	{
		get{return m_ChiBiData;}
	}
    
	public netData.ChibiNetData ChiBiResult
	{
		get{return m_ChiBiResult;}
	}

	public bool FightPanelShowEffect
	{
		get{return m_bFightPanelShowEffect;}
	}

	#endregion

	#region 游戏流程

	/// <summary>
	/// 登陆处理(个人信息在FightInfo断线重连里更新了)
	/// </summary>
	/// <param name="bIfJoin"></param>
	public void	Init( bool bIfJoin )
	{
		// Only the join flag, result flag and buff are reset here; the hero list and team are left
		// as they are.
		m_bIfJoin	= bIfJoin;
		m_bNeedShowResult		= false;
		
		m_nInsprieBuff = 0;
		
		LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.ChiBi_Relogin);
		//"重连必须处理,重连的情况从网络模块代码里可以看到!!可能进入各种状态!!"
	}

	/// <summary>
	/// 玩家入口,请求界面
	/// </summary>
	public void	EnterChiBi()
	{
		// A player who has not joined gets the pop panel. The team cache is filled from the PvP
		// team only while it is empty, so JoinChiBi has a lineup to send.
		if (m_bIfJoin == false)
		{
			// 不参加是缓存队信息
			if (m_nCacheTeam.Count == 0)
			{
				m_nCacheTeam.Clear ();
				foreach (var iter in GamePlayer.Instance.GetHeroManager().PvpTeamData) {
					m_nCacheTeam[iter.Key]	=	iter.Value;
				}
			}

			GUIManager.Instance.ShowView<ChiBiZhiZhanPopPanel>();
		}
		else
		{
			global::ActFunctionManager.FunctionDetails functionDetails = GamePlayer.Instance.GetActFunctionManager().GetFunctionDeatils(ActFunctionManager.FUNCTIONTYPE.CHIBIZHIZHAN);
			if(functionDetails != null)
			{
				if(functionDetails.isOpen)
				{
					// locTime is seconds since the details were cached, and coldTime is compared
					// in milliseconds. For example, coldTime 5000 with 2 s elapsed gives 3000 > 0,
					// so the pop panel is shown instead of the main panel.
					float locTime = Time.realtimeSinceStartup - functionDetails.locTime;
					float timer = functionDetails.coldTime - locTime*1000;							//需求文档需要活动时间至零才开始
					
					if(timer <= 0)				//活动时间已到 玩家再次点击
					{
						GUIManager.Instance.ShowView<ChiBiZhiZhanPanel>();
					}
					else
					{
						GUIManager.Instance.ShowView<ChiBiZhiZhanPopPanel>();
					}
				}
			}
		}
	}
	
	/// <summary>网络</summary>
	public void ReqChiBiInfo()
	{
		NetLogicManager.Instance.GetNetLogic<FightNetLogic>().ReqChiBiInfo ();
	}

	/// <summary>网络</summary>
	public void OnReceiveChiBiInfo(netData.ChibiNetData data)
	{
		// The existing list is refilled rather than replaced, so anyone holding the HeroList
		// reference sees the new heroes.
		m_heroList.Clear();
		m_heroList.AddRange(data.heroList);
		m_TeamData = data.team;
		m_nFightValue = data.fightValue;
		m_nInsprieBuff = data.buffId;
		
		LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.ChiBi_TeamUpdate);
	}

	/// <summary>网络</summary>
	public void OnChiBiFinish(netData.ChibiNetData data)
	{
		// Clearing the join state and team cache makes the next EnterChiBi rebuild the cache from
		// the PvP team. Destroying the timer stops a pending StartFight from firing after the
		// event has ended.
		m_bIfJoin = false;
		m_heroList.Clear();
		m_TeamData = null;
		m_nCacheTeam.Clear();
		
		m_bNeedShowResult = true;
    	m_ChiBiResult = data;

		m_nCacheStreakData = null;
		
		m_nInsprieBuff = 0;

		TimerManager.Instance.Destroy("StartChiBiFight");
	}

	/// <summary>界面调用次方法 拿到Result 显示出来 设置标志位</summary>
	public void ShowChiBiResult()
	{
		// The result panel appears only while a result is pending; otherwise EndPopShow lets the
		// popup sequence continue.
		if (m_bNeedShowResult && m_ChiBiResult != null)
		{
			GUIManager.Instance.ShowView<ChiBiZhiZhanResultPanel>();
		}
		else
		{
			RichPopManager.Instance.EndPopShow();
		}
	}
	
	/// <summary>
	/// Views call this after showing the result; without it ShowChiBiResult would show the same
	/// result again.
	/// </summary>
	public void ShowResultFinish()
	{
		m_ChiBiResult = null;
		m_bNeedShowResult = false;
	}
	
	/// <summary>
	/// 进入匹配界面
	/// </summary>
	public void	EnterAlignMent()
	{
		NetLogicManager.Instance.GetNetLogic<FightNetLogic>().ReqEnterChiBi ();
	}
	
	public void OnEnterAlignMentResp(netData.ChibiNetData data)
	{
		m_ChiBiData = data;
		m_heroList.Clear();
		m_heroList.AddRange(data.heroList);
		m_TeamData = data.team;
		
		int searchCD = data.attackTime;
		// A negative attackTime is clamped to 0 and so falls into the "start now" branch.
		if (searchCD < 0)
		{
			searchCD = 0;
		}
		
		if (searchCD > 0)
		{
			// 防止时间不一致
			// 取服务器时间和本地时间加总，用来计算本地
			m_nStartMatchingTime = Time.realtimeSinceStartup + searchCD;
		}
		else
		{
			// 初始化为本地时间
			m_nStartMatchingTime = Time.realtimeSinceStartup;
		}

		m_nRemainFreeTime = data.refBuffFree;
		m_nInsprieBuff = data.buffId;
		
		SetFightValue(data.fightValue);
		
		LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.ChiBi_AlignmentUpdate);
	}

	/// <summary>网络</summary>
	public void	InsprirSucceed(int buffId)
	{
		m_nInsprieBuff = buffId;
		// The counter rises by one on each success until it reaches m_FreeInspireTime. From then
		// on ReqvInsprire charges gold.
		if(m_nRemainFreeTime <CommonDefine.ChiBiDefine.m_FreeInspireTime)
		{
			m_nRemainFreeTime ++;
		}
		
		LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.ChiBi_Inspire);
	}
	
	public void ReqvInsprire()
	{
		// Below the limit the request goes out at once. Otherwise the player either confirms a
		// gold popup, whose callback is SendReqInspire, or is offered the recharge dialog.
		if (m_nRemainFreeTime < CommonDefine.ChiBiDefine.m_FreeInspireTime)
		{
			SendReqInspire(null);
		}
		else
		{
			int needGold = VersionDifferenceConstantManager.Instance.GetChiBiInspireCost();
			if (GamePlayer.Instance.Gold >= needGold)
			{
				GUIManager.Instance.ShowPopView(POP_TYPE.ChiBiInspire, UIHelper.GetReplaceText("ConfirmInspireChiBi", new object[]{needGold}), SendReqInspire);
			}
			else
			{
				GUIManager.Instance.ShowDialogView("NoGoldRecharge", ConfirmGoToRecharge, null, null, null, "GoAtOnce", "Back");
			}
		}
	}

	private void ConfirmGoToRecharge(params object[] args)
	{
		GUIManager.Instance.ShowView<RechargeView>();
	}
	
	private void SendReqInspire(params object[] args)
	{
		NetLogicManager.Instance.GetNetLogic<FightNetLogic>().ReqChiBiInspire();
	}
	
	public void OnStartPrepareForFight(netData.CharInfoData data)
	{
		// Both search timers are stopped so no further search follows a found match. The real
		// timer then calls StartFight after m_PrepareTime.
		TimerManager.Instance.Destroy("ChiBiReqvMatch");
		TimerManager.Instance.Destroy("ResetMatchingState");

		m_kFightEnemy = data;
		m_bIsMatching = false;
		
		m_nPrepareTime = Time.realtimeSinceStartup;
		
		TimerManager.Instance.AddRealTimer("StartChiBiFight", CommonDefine.ChiBiDefine.m_PrepareTime, StartFight);

		// This flag stays true so the fight panel plays its entrance effect until
		// UnablePlayFightPanelAnimation clears it.
		m_bFightPanelShowEffect = true;
		LogicEventDispatcher.Instance.SendLogicEventForce<ChiBiZhiZhanFightPanel>(LogicEventType.ChiBi_MatchingSucceed);
	}
	
	public void UnablePlayFightPanelAnimation()
	{
		m_bFightPanelShowEffect = false;
	}
	
	/// <summary>网络 快打死了!! 求积分?! </summary>
	public void OnReceiveChiBiSearchVictionary(netData.AwardListData data)
	{
		Debug.Log("OnReceiveChiBiSearchVictionary");

		m_bIsMatching = false;
		PrizePopView.showText = UIHelper.GetReplaceText("ChiBiSearchVictory");

		TimerManager.Instance.Destroy("ChiBiReqvMatch");
		TimerManager.Instance.Destroy("ResetMatchingState");
		
		m_nReqvMatchTime = 0;
		
		LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.ChiBi_ScoreChange);

		// The prize popup is skipped when the manager held by GamePlayer is in auto mode; the
		// score event is still sent.
		if (!GamePlayer.Instance.GetChiBiManager().IsAuto) {
			RichPopManager.Instance.PopPrizeByAwardData(data.list);
		}
	}
	
	/// <summary>网络 胜利失败有服务器处理 打死或被打死 客户端只判断流程</summary>
	public void StartFight()
	{
		// The timer is destroyed first, so if StartFight is called directly before the timer
		// fires, the timer cannot send a second start request.
		TimerManager.Instance.Destroy("StartChiBiFight");
		NetLogicManager.Instance.GetNetLogic<FightNetLogic>().ReqStartChiBiFight();
	}
	
	/// <summary>网络</summary>
	public void OnStartFight()
	{
		GUIManager.Instance.HideView<ChibiZhiZhanArrayPanel>();
		GUIManager.Instance.HideView<ChiBiZhiZhanFightPanel>();
		
		m_kFightEnemy = null;
	}
	
	/// <summary>
	/// 匹配状态处理,透出CD时间, 
	/// 防止玩家点击过快
	/// </summary>
	/// <returns></returns>
	public	float	GetEnableStartMatchingTime()
	{
		return	m_nStartMatchingTime;
	}
	
	/// <summary> 是否正在匹配</summary>
	public	bool	GetIsMatching()
	{
		return m_bIsMatching;
	}
	
	public void StartReqvMatch()
	{
		m_nReqvMatchTime = 0;
		m_bIsMatching = true;
		// For example, calling at realtime 200 with m_FightCD 10 blocks a new match start until
		// 210.
		m_nStartMatchingTime = Time.realtimeSinceStartup + CommonDefine.ChiBiDefine.m_FightCD;

		ReqvMatch();
	}

	private void ResetMatchingState()
	{
		m_bIsMatching = false;
	}

	public void OnReceiveSearchNull(int times)
	{
		m_nReqvMatchTime = times;
		
		TimerManager.Instance.Destroy("ResetMatchingState");
		TimerManager.Instance.Destroy("ChiBiReqvMatch");
		m_bIsMatching = false;
	}
	
	private void ReqvMatch()
	{
		// For example, 3 attempts × interval 5 = 15 is compared against m_MatchingTime. Once that
		// limit is reached no request is sent and matching stops.
		int searchTime = m_nReqvMatchTime * CommonDefine.ChiBiDefine.m_MatchReqInterval;
		if(searchTime < CommonDefine.ChiBiDefine.m_MatchingTime)
		{Debug.Log("ReqvMath");
			NetLogicManager.Instance.GetNetLogic<FightNetLogic>().ReqSearchChiBiEnemy();
		}
		else
		{
			TimerManager.Instance.Destroy("ResetMatchingState");
			TimerManager.Instance.Destroy("ChiBiReqvMatch");
			m_bIsMatching = false;
		}
	}

	/// <summary>网络</summary>
	public void JoinChiBi()
	{
		// Nothing is sent once joined. The cached team's keys and values become two parallel hero
		// and position lists built in the same enumeration order.
		if(m_bIfJoin == false)
		{
        	List<long> heroList = new List<long>();
        	List<int> posList = new List<int>();
      
			foreach (KeyValuePair<long, int>  iter in m_nCacheTeam)
			{
				heroList.Add(iter.Key);
				posList.Add(iter.Value);
			}

			NetLogicManager.Instance.GetNetLogic<FightNetLogic>().ReqJoinChibi(heroList, posList);
		}
	}
	
	/// <summary>网络</summary>
	public void OnJoinResp(netData.ChibiNetData data)
	{
		m_bIfJoin = true;
		
		m_heroList.Clear();
		m_heroList.AddRange(data.heroList);
		m_TeamData = data.team;
		
		SetFightValue(data.fightValue);
		GUIManager.Instance.ShowFloatView("JoinSucceed");

		global::ActFunctionManager.FunctionDetails functionDetails = GamePlayer.Instance.GetActFunctionManager().GetFunctionDeatils(ActFunctionManager.FUNCTIONTYPE.CHIBIZHIZHAN);
		if(functionDetails != null)
		{
			if(functionDetails.isOpen)
			{
				// A begin time at or below 0 means the event has started, so the pop panel is
				// swapped for the main panel. A positive value only signals ChiBi_JoinSucceed.
				float begintimer = GamePlayer.Instance.GetActFunctionManager().GetFunctionBeginTime(ActFunctionManager.FUNCTIONTYPE.CHIBIZHIZHAN);													
				if(begintimer <= 0)				//活动时间已到 玩家再次点击
				{		
					GUIManager.Instance.HideView<ChiBiZhiZhanPopPanel>();
					GUIManager.Instance.ShowView<ChiBiZhiZhanPanel>();
				}
				else if(begintimer > 0)
				{
					LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.ChiBi_JoinSucceed);	
				}
			}
		}
	}
	
	/// <summary>
	/// 缓存认为信息(防止进游戏时候获取不到)
	/// </summary>
	/// <param name="herolist"></param>
	/// <param name="posList"></param>
	public void SetCacheTeam( List<long> herolist ,List<int> posList )
	{
		// The two lists are parallel, so posList must be at least as long as herolist. A repeated
		// hero id keeps the last position given.
		m_nCacheTeam.Clear ();
		for(int i = 0; i < herolist.Count;i++)
		{
			m_nCacheTeam[herolist[i]] = posList[i];
		}
	}
	
	/// <summary>网络</summary>
	public void UpdateHeroTeam( List<long> herolist,List<int> posList)
	{
		NetLogicManager.Instance.GetNetLogic<FightNetLogic>().ReqUpdateChiBiTeam(herolist, posList);
	}
	
	/// <summary>网络</summary>
	public void OnReqvTeamUpdate(netData.TeamData data)
	{
		m_TeamData = data;
		LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.ChiBi_TeamUpdate);
	}
	
	private void SetFightValue(int fightValue)
	{
		m_nFightValue = fightValue;
	}
	
	public void OnReceiveStreak(string showText)
	{
		// Streak broadcasts are ignored unless the player has joined and alignment data has
		// arrived.
		if( (m_bIfJoin == false) || (m_ChiBiData == null))
		{
			return;
		}

		// Fields 0, 2 and 3 of showText are read as the text key, player name and streak count;
		// field 1 is not used.
		string keyString = XmlHelper.GetStrValue(showText,0);
		string playerName =	XmlHelper.GetStrValue(showText,2);
		int	streakNum = XmlHelper.GetIntValue(showText,3);
		string strText	=	UIHelper.GetReplaceText(keyString,playerName,streakNum);
        
        // Only the latest streak is kept, and each broadcast overwrites the previous one.
        m_nCacheStreakData = new ChiBiStreakData();
        m_nCacheStreakData.playerName = playerName;
        m_nCacheStreakData.streakNum = streakNum;
        m_nCacheStreakData.strText = strText;

		// During GameFight the tip is only cached; ShowStreakInfo displays it later.
		if(!GameMain.Instance.IsGameState<GameFight>())
		{
			LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.ChiBi_Tip);
		}
	}
	
	public void ShowStreakInfo()
	{
        if (m_nCacheStreakData != null)
        {
            // The cache is cleared after sending, so each streak is shown at most once.
            LogicEventDispatcher.Instance.SendLogicEventForce<ChiBiTipView>(LogicEventType.ChiBi_TipShow, m_nCacheStreakData.strText);
            m_nCacheStreakData = null;
        }
	}
	
	public netData.HeroData GetHeroInTeam(long uid)
	{
		if(m_heroList == null)
		{
			return null;
		}
		
		// Linear search by hero id; returns null when no hero matches.
		for(int i = 0;i<m_heroList.Count;i++)
		{
			if(m_heroList[i].id == uid)
			{
				return m_heroList[i];
			}
		}
		return null;
	}

	#endregion
}

/// <summary>
/// Holds one cached streak broadcast until ShowStreakInfo sends its strText to ChiBiTipView.
/// </summary>
public class ChiBiStreakData
{
    public string playerName;
    public int streakNum;
    public string strText;
}
