/*
 * Keeps the client's view of the force battle: whether the player has joined, their own team,
 * another player's team, the editable list of all teams, and the hero line-up. Send methods build
 * requests for FightNetLogic, and the matching OnReceive methods store the reply and raise a
 * LogicEventDispatcher event so views can refresh. The nested CacheTeam holds local team edits
 * keyed by team number. OnReceiveGetAllTeam fills it, and the join and adjust requests read it
 * back. The HeroTeam list is rebuilt from the player's own team reply and edited locally before
 * SendJoinHero sends it.
 */
using System.Collections.Generic;
using netData;

public class ForceBattleManager{

	private bool m_bIfJoin = false;  //是否已加入强军战
	private UnionRvRCharTeamData m_curTeam = null; //个人当前队伍信息
	private UnionRvRCharTeamData m_otherTeam = null; //其他玩家队伍信息
	private UnionRvRCharTeamsData m_allTeam = null;  //可被编辑所有队伍
	private CacheTeam m_cacheTeam;

	public ForceBattleManager(){
		m_cacheTeam = new CacheTeam();
	}

	#region PropertyMethod
	public bool IfJoin{
		get{ return m_bIfJoin; }
	}

	public UnionRvRCharTeamData CurTeam{
		get{ return m_curTeam; }
	}

	public UnionRvRCharTeamData OtherTeam{
		get{ return m_otherTeam; }
	}

	public UnionRvRCharTeamsData AllTeam{
		get{ return m_allTeam; }
	}
	#endregion
	#region OperatorMethod

	public void SetJoin(bool bIfJoin)
	{
		m_bIfJoin = bIfJoin;
	}

	#endregion
	#region NetMethod

	/// <summary>
	/// 军团战开始时加入军团战
	/// </summary>
	/// <param name="type">Type.</param>
	public void SendJoinBattle(int type)
	{
		// The chosen strategy is stored in the cache before the request is built, so later reads
		// of curSrategy see it even before the server replies.
		m_cacheTeam.curSrategy = type;
		UnionRvRJoinData data = new UnionRvRJoinData();
		data.type = m_cacheTeam.curSrategy;
		foreach(KeyValuePair<int, List<int>> kv in m_cacheTeam.teamList){
			// Only teams with at least one member are sent.
			if(kv.Value.Count > 0){
				UnionRvRJoinTeamData teamData = new UnionRvRJoinTeamData();
				// Every sent team must have a captain entry, or the indexer throws. A captain of 0
				// means none was set, so the first member leads: members [7, 9] with captain 0
				// send headerCid 7.
				int captain = m_cacheTeam.captain[kv.Key];
				if(captain != 0){
					teamData.headerCid = m_cacheTeam.captain[kv.Key];
				}else{
					teamData.headerCid = kv.Value[0];
				}
				teamData.charList.AddRange(kv.Value);
				data.team.Add(teamData);
			}
		}
		NetLogicManager.Instance.GetNetLogic<FightNetLogic>().SendForceBattleJoin(data);
	}

	public void OnReceiveJoin()
	{
		// The joined flag is set only here, on the server's reply, and not when the request is
		// sent.
		m_bIfJoin = true;
		GUIManager.Instance.ShowFloatView("ForceBattleJoinSucceed");
		LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.ForceBattle_JoinSucced);
	}

	/// <summary>
	/// 军团战开始时编辑
	/// </summary>
	/// <param name="type">Type.</param>
	public void SendAdjustTeam(int type)
	{
		// Builds the same request as SendJoinBattle from the cached teams but sends it as a team
		// enrolment.
		m_cacheTeam.curSrategy = type;
		UnionRvRJoinData data = new UnionRvRJoinData();
		data.type = m_cacheTeam.curSrategy;
		foreach(KeyValuePair<int, List<int>> kv in m_cacheTeam.teamList){
			if(kv.Value.Count > 0){
				UnionRvRJoinTeamData teamData = new UnionRvRJoinTeamData();
				int captain = m_cacheTeam.captain[kv.Key];
				if(captain != 0){
					teamData.headerCid = m_cacheTeam.captain[kv.Key];
				}else{
					teamData.headerCid = kv.Value[0];
				}
				teamData.charList.AddRange(kv.Value);
				data.team.Add(teamData);
			}
		}
		NetLogicManager.Instance.GetNetLogic<FightNetLogic>().SendForceBattleEnrollTeam(data);
	}


	public void OnReceiveEnrollTeam(UnionRvRJoinData data)
	{
		GUIManager.Instance.ShowFloatView("ForceBattleAdjustSucceed");
		// Raises the same event as a successful join, so listeners refresh the same way for both.
		LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.ForceBattle_JoinSucced);
	}
	
	/// <summary>
	/// 获取自己的编队信息
	/// </summary>
	public void SendGetPlayerTeam()
	{
		// -1 in place of a cid asks for the player's own team. The reply comes back through
		// OnReceiveGetTeam and is routed by its isSelf flag.
		NetLogicManager.Instance.GetNetLogic<FightNetLogic>().SendForceBattleGetTeam(-1);
	}

	/// <summary>
	/// 获取其他玩家的队伍信息
	/// </summary>
	/// <param name="cid">玩家cid.</param>
	public void SendOtherPlayerTeam(int cid)
	{
		NetLogicManager.Instance.GetNetLogic<FightNetLogic>().SendForceBattleGetTeam(cid);
	}


	public void OnReceiveGetTeam(UnionRvRCharTeamData data)
	{
		if(data.isSelf){ //自己
			OnReceiveSelfTeam(data);
		}else{ //其他玩家
			OnReceiveOtherPlayerTeam(data);
		}
	}

	private void OnReceiveSelfTeam(UnionRvRCharTeamData data)
	{
		// A reply without a character list clears the current team and skips rebuilding the hero
		// line-up, so LocalHeroTeam keeps its previous entries. The event fires either way.
		if(data.charList == null){
			m_curTeam = null;
		}else{
			m_curTeam = data;
			UpdateSelfHeroTeam();
		}
		LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.ForceBattle_SelfTeam);
	}

	private void OnReceiveOtherPlayerTeam(UnionRvRCharTeamData data)
	{
		m_otherTeam = data;
		LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.ForceBattle_OtherTeam);
	}
	
	/// <summary>
	/// Sends the get all teams.
	/// </summary>
	public void SendGetAllTeams()
	{
		NetLogicManager.Instance.GetNetLogic<FightNetLogic>().SendForceBattleGetAllTeam();
	}
	
	public void OnReceiveGetAllTeam(UnionRvRCharTeamsData data)
	{
		m_allTeam = data;
		// The cache is rebuilt from this reply, which drops any unsent local edits.
		m_cacheTeam.UpdateTeam(data);
		LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.ForceBattle_AllTeam);
	}
	#endregion

	#region HeroArray
	public CacheTeam LocalTeam{
		get{ return m_cacheTeam; }
	}
	/// <summary>
	/// Local, editable copy of the team layout. teamList maps a team number to member cids, and
	/// captain maps the same number to the captain cid, where 0 means no captain.
	/// </summary>
	public class CacheTeam{
		// 队伍Id  角色Id
		public Dictionary<int, List<int>> teamList; 
		// key:队伍Id  队长ID
		public Dictionary<int, int> captain;
		//存储从服务器拿来的策略类型
		public int curSrategy;
		public CacheTeam()
		{
			curSrategy = 0;
			teamList = new Dictionary<int, List<int>>();
			captain = new Dictionary<int, int>();
		}
		/// <summary>
		/// Rebuilds both maps from the server list, numbering teams from 1 in list order: three
		/// server teams become keys 1, 2 and 3. Every key gets both a captain and a member list,
		/// which the join requests rely on.
		/// </summary>
		public void UpdateTeam(netData.UnionRvRCharTeamsData team){
			curSrategy = team.type;
			captain.Clear();
			teamList.Clear();
			int len = team.team.Count;
			for(int i = 0; i < len; i++){
				captain[i + 1] = team.team[i].headerCid;
				List<int> lstCid = new List<int>();
				for(int j = 0; j < team.team[i].charList.Count; j++){
					lstCid.Add(team.team[i].charList[j].cid);
				}
				teamList[i + 1] = lstCid;
			}
		}

		/// <summary>
		/// Overwrites one team's members and captain. An existing list is cleared and refilled
		/// rather than replaced, so any reference already held to it sees the new members.
		/// </summary>
		public void UpdateSpecTeam(int teamIndex, int captainID, List<int> memberList)
		{
			if(!teamList.ContainsKey(teamIndex)){
				teamList[teamIndex] = new List<int>();
			}else{
				teamList[teamIndex].Clear();
			}
			teamList[teamIndex].AddRange(memberList);
			captain[teamIndex] = captainID;
		}
		/// <summary>
		/// 交换阵列
		/// </summary>
		/// 
		/// pos 0:位置处在队长位置处 1~3号位
		public void ExchangeMember(int team1,int cid1, int pos1, int team2, int cid2, int pos2){
			// 在队伍一，查看角色一是否在队伍一，在队伍删除角色。如果角色是队长则置为0
			if(teamList.ContainsKey(team1) && teamList[team1].Contains(cid1)){
				teamList[team1].Remove(cid1);
			}
			// Slot 0 is the captain slot, so the captain entry follows whoever fills it. Example:
			// team1=1, cid1=10, pos1=0, team2=2, cid2=20, pos2=2 removes 10 from team 1 and makes
			// 20 its member and captain. It then removes 20 from team 2 and adds 10 there without
			// changing that team's captain.
			if(pos1 == 0){
				captain[team1] = 0;
			}
			//  角色2存在，添加角色2，如果角色1是队长则设置为角色队长
			if(cid2 != 0){
				// A cid2 of 0 stands for an empty slot, so team1 just loses cid1. When cid2 is
				// set, team1 must already exist or this line throws.
				teamList[team1].Add(cid2);
				if(pos1 == 0){
					captain[team1] = cid2;
				}
			}
			// 如果队伍2的队伍不存在添加，如果角色已经存在，先删除角色
			if(!teamList.ContainsKey(team2)){
				// A missing target team is created with no captain, which keeps every teamList key
				// paired with a captain entry.
				teamList[team2] = new List<int>();
				captain[team2] = 0;
			}
			if (teamList[team2].Contains(cid2)) {
				teamList[team2].Remove(cid2);
				if(pos2 == 0){
					captain[team2] = 0;
				}
			}
			// 添加角色1，如果角色是队长，则设置为角色1
			if (!teamList[team2].Contains(cid1)) {
				// A member moved into team2's captain slot becomes its captain, as with a move
				// into team1.
				teamList[team2].Add(cid1);
				if(pos2 == 0){
					captain[team2] = cid1;
				}
			}
		}
		public int GetCaptain(int team){
			if(captain.ContainsKey(team)){
				return captain[team];
			}
			// Returns 0 for an unknown team, the same value used for "no captain".
			return 0;
		}
	}
	/// <summary>
	/// 打开HeroArrayView
	/// </summary>
	public void ShowHeroArrayView(bool bOther, bool bOp){
		// bOther and bOp are passed on unchanged to the array view.
		LogicEventDispatcher.Instance.SendLogicEventForce<ForceBattleArrayView>(LogicEventType.ForceBattle_Array, bOther, bOp);
	}

	/// <summary>
	/// 发送获取所有可选武将信息，
	/// </summary>
	public void SendGetAllHero()
	{
		NetLogicManager.Instance.GetNetLogic<FightNetLogic>().SendForceBattleGetAllHero();
	}

	public void OnReceiveGetAllHero(IntListData data)
	{
		// A fresh hero list empties the per-hero player details fetched before, along with
		// replacing the selectable list.
		ClearHeroSelectedList();
		m_nCacheEnableSelectedHeroList.Clear();
		m_nCacheEnableSelectedHeroList.AddRange(data.list);
		LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.ForceBattle_HeroList);
	}

	/// <summary>
	/// 发送武将选择，包含所有的玩家武将数据
	/// </summary>
	/// <param name="id">Identifier.</param>
	public void SendGetSpecHero(int id)
	{
		NetLogicManager.Instance.GetNetLogic<FightNetLogic>().SendForceBattleGetSpecHero(id);
	}

	public void OnReceiveGetSpecHero(UnionRvRHerosInfo data)
	{
		if(data.heros.Count > 0){
			// Details are cached under the first entry's hero template id. An empty reply leaves
			// the cache as it is but still raises the event.
			int id = data.heros[0].heroInfo.tempId;
			m_HeroSelectedList[id] = data;
		}
		LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.ForceBattle_HeroSelectedPlayerList);
	}

	Dictionary<int, UnionRvRHerosInfo> m_HeroSelectedList = new Dictionary<int, UnionRvRHerosInfo>();

	public Dictionary<int, UnionRvRHerosInfo> HeroSelectedList{
		get{ return m_HeroSelectedList; }
	}

	/// <summary>
	/// 发送武将选择
	/// </summary>
	public void SendJoinHero()
	{

		UnionRvRJoinHerosData data = new UnionRvRJoinHerosData();
		data.cid = GamePlayer.Instance.Cid;
		for(int i = 0; i < m_HeroTeam.Count; i ++){
			UnionRvRJoinHeroData tmp = new UnionRvRJoinHeroData();
			// Each line-up entry is sent with its owner cid, its slot and its hero instance id
			// (m_heroUid), not the template id.
			tmp.cid = m_HeroTeam[i].m_cid;
			tmp.pos = m_HeroTeam[i].m_pos;
			tmp.heroId = m_HeroTeam[i].m_heroUid;
			data.heros.Add(tmp);
		}
		NetLogicManager.Instance.GetNetLogic<FightNetLogic>().SendForceBattleSetJoinHero(data);
	}

	public void OnReceiveSetJoinHero(UnionRvRJoinHerosData data)
	{
		LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.ForceBattle_HeroJoin);
	}

	List<int> m_nCacheEnableSelectedHeroList = new List<int>();

	public List<int> CacheEnableSelectedHeroList{
		get{ return m_nCacheEnableSelectedHeroList; }
	}
	void ClearHeroSelectedList(){
		m_HeroSelectedList.Clear();
	}
	#endregion
	#region HeroSelect

	List<HeroTeam> m_HeroTeam = new List<HeroTeam>();

	public List<HeroTeam> LocalHeroTeam{
		get{ return m_HeroTeam; }
	}

	private void UpdateSelfHeroTeam()
	{
		// Rebuilds the line-up from the server's own-team reply, discarding local edits.
		m_HeroTeam.Clear();
		int len = m_curTeam.heros.Count;
		for(int i = 0; i < len; i++){
			HeroTeam team = new HeroTeam();
			team.UpdateData(m_curTeam.heros[i].pos,
			                m_curTeam.heros[i].heroInfo.tempId, 
			                m_curTeam.heros[i].heroInfo.id,
			                m_curTeam.heros[i].cid,
			                m_curTeam.heros[i].heroInfo);
			m_HeroTeam.Add(team);
		}
	}

	public void AddHeroToHeroTeam(UnionRvRHeroInfo data)
	{
		List<int> tmp = new List<int>();
		// A hero already in the line-up is removed and re-added with a new slot; its old slot is
		// not collected as taken.
		for(int i = 0; i < m_HeroTeam.Count; i++){
			// RemoveHeroFromHeroTeam removes the first match, which is this entry, so i is stepped
			// back to examine the entry that moved into index i.
			if(m_HeroTeam[i].m_heroId == data.heroInfo.tempId){
				RemoveHeroFromHeroTeam(data.heroInfo.tempId);
				i--;
				continue;
			}
			tmp.Add (m_HeroTeam[i].m_pos);
		}
		int pos = 0;
		// Picks the lowest free slot from 1 to 40: with slots 1, 2 and 4 taken, the hero gets slot
		// 3. If all 40 are taken, pos stays 0.
		for(int i = 1; i <= 40; i++){
			if(!tmp.Contains(i)){
				pos = i;
				break;
			}
		}
		HeroTeam team = new HeroTeam();
		team.UpdateData(pos, data.heroInfo.tempId, data.heroInfo.id, data.cid, data.heroInfo);
		m_HeroTeam.Add(team);
	}

	public void RemoveHeroFromHeroTeam(int teampId)
	{
		for(int i = 0; i < m_HeroTeam.Count; i++){
			// Only the first entry with this template id is removed.
			if(m_HeroTeam[i].m_heroId == teampId){
				m_HeroTeam.RemoveAt(i);
				break;
			}
		}
	}

	public bool CheckHeroIsSelectInTeamByPlayerCid(int cid, int heroTempId)
	{
		for(int i = 0; i < m_HeroTeam.Count; i++){
			if(m_HeroTeam[i].m_cid == cid && m_HeroTeam[i].m_heroId == heroTempId){
				return true;
			}
		}
		return false;
	}

	public HeroTeam GetHeroInTeamByHeroTempId(int tempId)
	{
		for(int i = 0; i < m_HeroTeam.Count; i++){
			if(m_HeroTeam[i].m_heroId == tempId){
				return m_HeroTeam[i];
			}
		}
		return null;
	}
	/// <summary>
	/// 交换阵列
	/// </summary>
	public void ExchangeHeroPosInTeam(int pos1, int pos2)
	{
		// If only one of the two slots is occupied, that hero simply moves to the other slot. If
		// several heroes share a slot, the last one found is the one moved.
		HeroTeam hero1 = null, hero2 = null;
		for(int i = 0; i < m_HeroTeam.Count; i++){
			if(m_HeroTeam[i].m_pos == pos1){
				hero1 = m_HeroTeam[i];
			}
			if(m_HeroTeam[i].m_pos == pos2){
				hero2 = m_HeroTeam[i];
			}
		}
		if(hero1 != null){
			hero1.m_pos = pos2;
		}
		if(hero2 != null){
			hero2.m_pos = pos1;
		}
	}

	public class HeroTeam{
		public int m_pos;
		public int m_heroId; //武将模板Id
		public long m_heroUid; ///武将Id
		public int m_cid;   //玩家Id
		public HeroSimpleData m_data;
		public HeroTeam(){
		}
		public void UpdateData(int pos, int tempId, long uid, int cid, HeroSimpleData data){
			m_pos = pos;
			m_heroId = tempId;
			m_heroUid = uid;
			m_cid = cid;
			m_data = data;
		}
	}
	#endregion

	#region ForceRank
	List<Force> m_Rank = new List<Force>();

	//请求排行版
	public void SendReqBattleRank(){
		UnionListData data = new UnionListData();
		OnReceiveBattleRank(data);
	}

	public void OnReceiveBattleRank(UnionListData data){
		// The rank list is rebuilt from scratch on each reply, one Force per entry in reply order.
		m_Rank.Clear();
		for(int i = 0; i < data.list.Count; i++){
			Force mFbData = new Force(data.list[i]);
			m_Rank.Add(mFbData);
		}
		LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.ForceBattle_Rank);
	}
	
	public List<Force> Rank {
		get { return m_Rank; }
	}
	#endregion

	#region Utilities
	/// <summary>
	/// Returns the first player whose cid equals leaderId, or null if none matches.
	/// </summary>
	public UnionRvRTeamCharData GetLeaderInTeam(int leaderId, List<UnionRvRTeamCharData> playerList)
	{
		UnionRvRTeamCharData leader = null;
		foreach(UnionRvRTeamCharData data in playerList){
			if(data.cid == leaderId){
				leader = data;
				break;
			}
		}

		return leader;
	}

	/// <summary>
	/// 自己是否在本队
	/// </summary>
	/// <returns><c>true</c>, if in team was checked, <c>false</c> otherwise.</returns>
	/// <param name="playerList">Player list.</param>
	public bool CheckSelfInTeam(List<UnionRvRTeamCharData> playerList)
	{
		for(int i = 0; i < playerList.Count; i++){
			if(playerList[i].cid == GamePlayer.Instance.Cid){
				return true;
			}
		}
		return false;
	}

	public int GetHeroTeam(int cid)
	{
		// Returns the first team number whose member list holds cid, or 0 when none does. Teams
		// loaded by UpdateTeam start at 1, so 0 never clashes with them.
		foreach (KeyValuePair<int, List<int>> kvp in m_cacheTeam.teamList) {
			if (kvp.Value.Contains(cid)) {
				return kvp.Key;
			}
		}
		return 0;
	}
	#endregion
}
