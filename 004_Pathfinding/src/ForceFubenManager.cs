/*
 * Tracks the force dungeon for the client. It holds the chapter list kept in chapter order, the
 * highest chapter the force level allows, the current team and the player's role in it, and the
 * spoils list. Request methods call PlayerNetLogic or FightNetLogic, and the matching callbacks
 * store replies and raise LogicEventDispatcher events. m_ReqSign links a create or join request to
 * the first team reply, which then opens the dungeon view. m_UIJumpChapter comes from the first
 * team reply or a confirmed chapter change, and fight and reset requests send it.
 */
using System.Collections.Generic;
using netData;
using UnityEngine;

public class ForceFubenManager {
	//tip奖励
	public const string m_Log4 = "ForceFuben1";
	public const string m_Log5 = "ForceFuben2";
	
	List<UnionChapterData> m_ChapterList = new List<netData.UnionChapterData>();
	public int m_CurrentMaxChapter;
	public int m_UIJumpChapter;
	public int m_MinChapter;
	/// <summary>
	/// Set by the create and join requests so that the next first team reply opens the dungeon
	/// view; it is cleared once the view opens.
	/// </summary>
	bool m_ReqSign = false;
	public int m_FightLeftNum;
	netData.UnionPveData m_TeamData;
	ForceFubenTeamIdentity m_Iden;
	
	public float m_startTime;
	private UnionItemsData m_UnionItemsData;

	public ForceFubenManager () {

	}
	
	#region PropertyMethod
	
	public List<UnionChapterData> LevelData{
		get {return m_ChapterList;}
	}
	
	public netData.UnionPveData TeamData{
		get{return m_TeamData;}
	}

	public ForceFubenTeamIdentity m_TeamIdentity {
		get {return m_Iden;}
		set {m_Iden = value;}
	}
	
	public netData.UnionItemsData UnionItemsData {
		get {return m_UnionItemsData;}
	}

	#endregion
	#region OperatorMethod
	public void Init(List<netData.UnionChapterData> data,int leftTime)
	{
		// A null list becomes empty, so later loops never see null.
		m_ChapterList = data;
		if (m_ChapterList == null) {
			m_ChapterList = new List<UnionChapterData>();
		}
		m_FightLeftNum = leftTime;
		ResetFubenData ();
	}
	
	void ResetFubenData()
	{
		if (m_ChapterList.Count <= 0) {
			Debuger.Log ("ForceFuben has no data!");
		}
		for (int i = 0;i < m_ChapterList.Count;i++) {
			// Raises m_CurrentMaxChapter to the highest chapter whose level limit the force level
			// meets; this method only ever increases it. Example: chapters 1, 2 and 3 with limits
			// 1, 5 and 10 at force level 6 give 2 when starting from 0.
			if (m_ChapterList[i].chapter > m_CurrentMaxChapter 
				&& DataManager.Instance.UnionFBChapterDescContainer.GetFBChapterLimint(m_ChapterList[i].chapter) <= GamePlayer.Instance.GetForceManager().CurForce.Lv)
			{
				m_CurrentMaxChapter = m_ChapterList[i].chapter;
			}
		}
		// Sorting here keeps the list in ascending chapter order after every load or insert.
		m_ChapterList.Sort(CompareSortChapter);
	}
	
	public int CompareSortChapter(UnionChapterData a,UnionChapterData b)
	{
		return a.chapter.CompareTo(b.chapter);
	}
	
	public void RefreshChapterData(UnionChapterData data)
	{
		for (int i = 0;i < m_ChapterList.Count;i++) {
			if (m_ChapterList[i].chapter == data.chapter) {
				// A known chapter is replaced in place. Its chapter number is unchanged, so no
				// re-sort is needed.
				m_ChapterList[i] = data;
				LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.ForceFuben_FubenDataUpdate,data.chapter);
				return;
			}
		}
		// A new chapter is appended, then the list is re-sorted and checked against the max
		// chapter.
		m_ChapterList.Add (data);
		ResetFubenData ();
		LogicEventDispatcher.Instance.SendLogicEvent (LogicEventType.ForceFuben_FubenDataUpdate, data.chapter);
	}
	
	public UnionChapterData GetDataByLevel(int levelId)
	{
		for (int i = 0;i < m_ChapterList.Count;i++) {
			if(m_ChapterList[i].pveId == levelId){
				return m_ChapterList [i];
			}
		}
		return null;
	}

	public UnionChapterData GetDataByChapter(int chapterId)
	{
		for (int i = 0;i < m_ChapterList.Count;i++) {
			if(m_ChapterList[i].chapter == chapterId){
				return m_ChapterList [i];
			}
		}
		return null;
	}
	
	public List<ForceFubenLog> GetFubenLogListByChapterId(int chapterId)
	{
		// An unknown chapter yields an empty list rather than null.
		if(GetDataByChapter(chapterId) == null){
			return new List<ForceFubenLog>() ;	
		}
		List<string> log = GetDataByChapter(chapterId).log;
		List<ForceFubenLog> list = new List<ForceFubenLog>();
		
		// Each raw log string is kept as content with its time field parsed out, and the list is
		// then sorted oldest first.
		for(int i =0;i < log.Count;i++){
			ForceFubenLog data = new ForceFubenLog();
			data.m_Content = log[i];
			data.m_Time = XmlHelper.GetIntValue(data.m_Content,(int)ForceFubenLogKey.Time);
			list.Add (data);
		}
		
		list.Sort (SortLogList);
		
		return list;
	}
	
	private int SortLogList(ForceFubenLog a,ForceFubenLog b)
	{
		return a.m_Time.CompareTo(b.m_Time);
	}

	
	#endregion
	
	#region NetMethod
	
	///收到队伍消息
	public void SetTeamData(netData.UnionPveData data)
	{
		// Records when the latest team data arrived, on every call.
		m_startTime = Time.realtimeSinceStartup;
		// 如果住要第一个，交换位置。
		for(int i = 0; i < data.team.Count; i++){
			// The leader's entry is moved to index 0 before the data is stored; the received
			// object itself is changed.
			if(data.team[i].@char.cid == data.teamCid){
				// 交换出
				FubenTeamChar team = data.team[i];
				data.team.Remove(team);
				// 放到第一个位置
				data.team.Insert(0, team);
				break;
			}
		}
		if (m_TeamData == null) {
			m_TeamData = data;
			// Only the first team reply sets the jump chapter and may open the view. Later replies
			// replace the data and raise an update event instead.
			m_UIJumpChapter = data.chapter;
			if(data.teamCid != GamePlayer.Instance.Cid)
			{
				m_TeamIdentity = ForceFubenTeamIdentity.Member;
			}
			else
			{
				m_TeamIdentity = ForceFubenTeamIdentity.Leader;
			}

			if(m_ReqSign){
				LogicEventDispatcher.Instance.SendLogicEventForce<ForceFubenView>(LogicEventType.ForceFuben_OpenUI);
				m_ReqSign = false;
			}
		} else {
			m_TeamData = data;
			// The role is recomputed on every reply, so a leader change moves the player between
			// Leader and Member.
			if (m_TeamData.teamCid == GamePlayer.Instance.Cid) {
				m_TeamIdentity = ForceFubenTeamIdentity.Leader;
			} else {
				m_TeamIdentity = ForceFubenTeamIdentity.Member;
			}
			LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.ForceFuben_UpdateTeam);
		}
	}
	
	///收到组员血量
	public void UpdateTeamData(TeamCharInfoData data)
	{
		// Hp updates that arrive before any team data are dropped.
		if (m_TeamData == null) {
			return;	
		}
		for (int i = 0; i < m_TeamData.team.Count; i++) {
			if(m_TeamData.team[i].@char.cid != data.cid){
				continue;
			}
			for(int j = 0; j < m_TeamData.team[i].@char.heros.Count; j++){
				for(int k = 0; k < data.heros.Count; k++){
					// Copies hp to each hero of the matching member whose id appears in the
					// update. Heroes missing from the update keep their hp.
					if(m_TeamData.team[i].@char.heros[j].id != data.heros[k].id){
						continue;
					}
					m_TeamData.team[i].@char.heros[j].hp = data.heros[k].hp;
					break;
				}	
			}
		}
		
	}
	
	///请求创建副本队伍！
	public void RequestCreateTeam()
	{
		// Only a player with no team role can ask to create one.
		if (m_TeamIdentity != ForceFubenTeamIdentity.None) {
			return;	
		}
		m_ReqSign = true;
		NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().ReqEnterForceFubenPve(); // 发送协议请求进入副本
	}
	
	///请求离开副本队伍
	public void RequestExitForceFuben()
	{
		NetLogicManager.Instance.GetNetLogic<PlayerNetLogic> ().ReqLeaveForceFuben (); 
	}

	///请求退出副本
	public void RequestExitFubenScene()
	{
		NetLogicManager.Instance.GetNetLogic<PlayerNetLogic> ().ReqForcefubenExit (); 
	}
	
	///收到离开副本队伍确认
	public void ReceiveExitTeamBack(int data)
	{
		GUIManager.Instance.HideView<ForceFubenView> ();
		m_TeamData = null;
		m_TeamIdentity = ForceFubenTeamIdentity.None;
		// A reply of 1 shows the kicked popup after the team is cleared. Any other value only
		// clears the team.
		if (data == 1) {
			GUIManager.Instance.ShowPopView("ForceFubenBeKicked");
		}
	}
	
	///请求副本邀请
	public void FubenInviteRequest()
	{
		NetLogicManager.Instance.GetNetLogic<PlayerNetLogic> ().ReqInviteForceFuben (); 
	}

	///收到邀请回复确认
	public void ReceiveFubenInviteRequest()
	{

	}

	///请求加入
	public void FubenJoinRequest(int cid)
	{
		m_ReqSign = true;
		NetLogicManager.Instance.GetNetLogic<PlayerNetLogic> ().ReqJoinForceFubenTeam (cid); 
	}
	
	///队长选择章节
	public void LeaderSetUnion(int chapterId)
	{
		// Members cannot choose a chapter, and the server confirms a leader's choice through
		// CbLeaderSetUnion.
		if (m_TeamIdentity == ForceFubenTeamIdentity.Member) {
			return;	
		}
		NetLogicManager.Instance.GetNetLogic<PlayerNetLogic> ().ReqSetForceFubenChapter (chapterId);
	}
	
	public void CbLeaderSetUnion(int chapterId){
		// The confirmed chapter becomes the one sent by later fight, reset and start-fight
		// requests.
		m_UIJumpChapter = chapterId;
		LogicEventDispatcher.Instance.SendLogicEvent (LogicEventType.ForceFuben_ChangeChapter);
	}
	
	///发送战斗请求
	public void ReqFightForceFuben()
	{
		NetLogicManager.Instance.GetNetLogic<PlayerNetLogic> ().ReqStartFightForceFuben (m_UIJumpChapter);
	}
	
	
	public void ReqResetFuben(){
		NetLogicManager.Instance.GetNetLogic<PlayerNetLogic> ().ReqResetForceFuben (m_UIJumpChapter);
	}
	
	public void ReqKickMember(int cid){
		NetLogicManager.Instance.GetNetLogic<PlayerNetLogic> ().ReqKickForceFubenMember (cid);
	}
	
	public void SetLeftFightNum(int num)
	{
		m_FightLeftNum = num;
	}
	
	public void SendStartFight(int monsterId){
		NetLogicManager.Instance.GetNetLogic<FightNetLogic>().SendUnionFBFight(m_UIJumpChapter, monsterId);		
	}
	
	public void SetSpoil(UnionItemsData data){
		m_UnionItemsData = data;
		LogicEventDispatcher.Instance.SendLogicEvent (LogicEventType.ForceFuben_Spolis);
	}
	
	public void ReqSpoilData(){
		NetLogicManager.Instance.GetNetLogic<PlayerNetLogic> ().ReqForceFubenSpoils ();		
	}
	
	public void ReqGetSpoil(int type, int tempId)
	{
		NetLogicManager.Instance.GetNetLogic<PlayerNetLogic> ().ReqGetForceFubenSpoil (type, tempId);
	}
	
	public void UpdateSpoilItem(UnionItemData data)
	{
		bool hasMatch = false;
		// Replaces every entry with the same type and item id, or appends the item when none
		// matches. SetSpoil must have run first so that the list exists.
		for(int i = 0; i < m_UnionItemsData.list.Count; i++){
			if(m_UnionItemsData.list[i].type == data.type && m_UnionItemsData.list[i].itemId == data.itemId){
				hasMatch = true;
				m_UnionItemsData.list[i] = data;
			}
		}
		if(!hasMatch){
			m_UnionItemsData.list.Add(data);
		}
		LogicEventDispatcher.Instance.SendLogicEvent (LogicEventType.ForceFuben_UpdateSpolis);
	}
	
	public void ReqAssignItem(int cid, int type, int tempId){
		NetLogicManager.Instance.GetNetLogic<PlayerNetLogic> ().ReqAssignForceFubenSpoil (cid, type, tempId);
	}
	
	public void SuccessAssign(){
		LogicEventDispatcher.Instance.SendLogicEvent (LogicEventType.ForceFuben_SuccessAssign);
	}
	#endregion

	#region 战斗日志
	public string GetLogStr(string content)
	{
		string getStr = XmlHelper.GetStrValue(content,(int)ForceFubenLogKey.KeyStr);
		// A key of "forcefuben1" selects the star-rating format; any other key uses the item-list
		// format.
		if (getStr == "forcefuben1") {
			return GetFubenLog4(content);
		} else {
			return GetFubenLog5(content);
		}
	}

	public string GetFubenLog4(string source)
	{
		string keyStr = XmlHelper.GetStrValue(source,(int)ForceFubenLogKey.KeyStr);
		int time = XmlHelper.GetIntValue(source,(int)ForceFubenLogKey.Time);
		string LeaderName = XmlHelper.GetStrValue(source,(int)ForceFubenLogKey.LeaderName);
		string ChapterName = XmlHelper.GetStrValue(source,(int)ForceFubenLogKey.CaptainChapter);
		int Star = XmlHelper.GetIntValue(source,(int)ForceFubenLogKey.Star);
		string Member = XmlHelper.GetStrValue(source,(int)ForceFubenLogKey.MemberStr);
		// Returns an empty string when time is 0 or the leader, chapter or member field is empty.
		// Otherwise it fills the template named by keyStr with the formatted time, leader,
		// chapter, star count and member text.
		if (time == 0 || LeaderName == string.Empty || ChapterName == string.Empty || Member == string.Empty) return string.Empty;
		return UIHelper.GetReplaceText (keyStr, CommonHelper.GetTime(time), LeaderName, ChapterName, Star, Member);
	}
	
	public string GetFubenLog5(string source)
	{
		string keyStr = XmlHelper.GetStrValue(source,(int)ForceFubenLogKey.KeyStr);
		int time = XmlHelper.GetIntValue(source,(int)ForceFubenLogKey.Time);
		string LeaderName = XmlHelper.GetStrValue(source,(int)ForceFubenLogKey.LeaderName);
		string ChapterName = XmlHelper.GetStrValue(source,(int)ForceFubenLogKey.CaptainChapter);
		string itemListString = XmlHelper.GetStrValue(source,(int)ForceFubenLogKey.ItemList);
		// Same checks as GetFubenLog4, with the item list in place of members. The list is split
		// into an array and passed to UIHelper with '+' as the separator.
		if (time == 0 || LeaderName == string.Empty || ChapterName == string.Empty || itemListString == string.Empty) return string.Empty;
		string[] array = XmlHelper.Str2StrArray (itemListString);
		string itemList = UIHelper.GetNameAndNumListByStr (array, '+');
		return UIHelper.GetReplaceText (keyStr, CommonHelper.GetTime(time), LeaderName, ChapterName,itemList );
	}
	#endregion
}
