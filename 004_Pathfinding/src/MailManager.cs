/*
 * Caches the player's mails by id and keeps that cache in step with server pushes. The first
 * ReqMailsListData asks the server for the list, SetMailsListData fills the cache and sets isReq,
 * and later open requests reuse the cache by raising Mails_OpenUI directly. RefreshMailsList
 * applies deletes, then updates, then additions, raising an event for each kind that occurred.
 * GetMailsListData returns a display order, and CheckEmainBtnState derives the player's HaveMail
 * flag from the cache.
 */
using System.Collections.Generic;
using netData;
using UnityEngine;

public class MailManager {
	public bool isReq = false; //邮件数据是否已经请求过一次
	public long _detailMailID = 0;  //邮件详情id
	public Dictionary<long,MailBasicData> MailsDic = new Dictionary<long,MailBasicData>();
	public Color colorReaded = new Color(251/255f,196/255f,0,1);
	public bool isShowSign = false;
	public MailManager()
	{
		this.isShowSign = false;
	}
	//请求邮件消息列表
	public void ReqMailsListData() {
		if(!this.isReq ) {  //邮件已经请求过的不需要在请求了
			NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqCommonInt("enterMail", 1);
		} else {
			LogicEventDispatcher.Instance.SendLogicEventForce<MailView>(LogicEventType.Mails_OpenUI);
		}
	}

	//请求邮件详情
	public void ReqMailDetailInfo(long mailID){
		NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().ReqMailDetailInfo(mailID);
	}

	//设置邮件数据
	public void SetMailsListData(MailsData data) {
		this.isReq = true;
		int count = data.addList.Count;
		// Replaces the cache; Dictionary.Add throws if the server list repeats an id.
		this.MailsDic.Clear();
		for( int i=0;i<count; i++) {
			this.MailsDic.Add( data.addList[i].id,data.addList[i]);
		}
		LogicEventDispatcher.Instance.SendLogicEventForce<MailView>(LogicEventType.Mails_InitMailsList);
	}


	public List<MailBasicData> GetMailsListData() {
		
		List<MailBasicData> list = new List<MailBasicData>();
		foreach (MailBasicData cardinfo in this.MailsDic.Values)
		{
			list.Add(cardinfo);
		}
		// Orders by time first, then a bubble pass moves lower mailRead values ahead; it swaps
		// only on strictly greater, so mails with equal mailRead stay newest-first. Example: times
		// 9, 7, 5 with mailRead 1, 0, 0 end as 7, 5, 9.
		list.Sort(SortByTime);
		int len = list.Count;
		for(int j = 0; j < len-1; j ++ )
		{
			MailBasicData temp;
			for ( int i = 0; i < len-1-j; i ++)
			{
				if (list[i].mailRead > list[i+1].mailRead)
				{
					temp = list[i];
					list[i] = list[i+1];
					list[i+1] = temp;
				}
			}
		}
		return list;
	}


	/// <summary>
	/// Descending by mailTime: the later mail compares as smaller and so sorts first.
	/// </summary>
	int  SortByTime( MailBasicData a, MailBasicData b)
	{
		if ( a.mailTime > b.mailTime)
			return -1; 
		else if ( a.mailTime < b.mailTime)
			return 1; 
		else
			return 0; 
	}

	//请求拉取的信息列表
	public void RefreshMailsList(MailsData newList) {
		//有删除邮件
		if( newList.delList.Count != 0 ) {
			// Removing an id that is not cached does nothing.
			for( int i= 0;i<newList.delList.Count; i++ ) {
				this.MailsDic.Remove(newList.delList[i]);
			}
			LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Mails_DeleteMail);
		}
		//更新已经存在的邮件数据
		if( newList.updateList.Count != 0 ) {
			//如果是解析邮件内容就打开详情
			if(newList.updateList.Count == 1 && newList.updateList[0].mailRead == 1 && MailsDic[ newList.updateList[0].id].mailRead == 0 ) {
				if(newList.updateList[0].mailAttach == 2 && MailsDic[newList.updateList[0].id].mailAttach == 1) {  //如果现在关注没有附件 而且已经领取了页面没有其他操作 刷新主界面提示
					this.MailsDic[newList.updateList[0].id].mailRead = newList.updateList[0].mailRead;
					this.MailsDic[newList.updateList[0].id].mailAttach = newList.updateList[0].mailAttach;
					LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Mails_GetItems);
				} else {
					// When attachments did not go from 1 to 2, only mailRead is copied and the
					// detail view is raised with the mail id.
					this.MailsDic[newList.updateList[0].id].mailRead = newList.updateList[0].mailRead;
					LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Mails_DetailInfo,newList.updateList[0].id);
				}
			} else {
				// Each update id must already be in MailsDic, as the indexer throws
				// KeyNotFoundException otherwise; only mailAttach and mailRead are copied.
				for( int i= 0;i<newList.updateList.Count; i++ ) {
					this.MailsDic[ newList.updateList[i].id].mailAttach = newList.updateList[i].mailAttach;
					this.MailsDic[ newList.updateList[i].id].mailRead = newList.updateList[i].mailRead;
				}
				LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Mails_GetItems);
			}
		}
		//增加新的邮件
		if( newList.addList.Count != 0 ) {
			for( int i= 0;i<newList.addList.Count; i++ ) {
				// Indexer assignment, so an added id that is already cached replaces the old entry
				// instead of throwing.
				this.MailsDic[ newList.addList[i].id] = newList.addList[i];
			}
			if (GamePlayer.Instance != null)
			{
			    GamePlayer.Instance.HaveMail = true;
			}
           
            
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Mails_PushMails);
			LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.MainUITipsUpdate);
		}
	}

	//请求删除邮件
	public void ReqDeleteMail(List<long> list) {
		NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().ReqDeleteMail(list);
	}

	//请求获取邮件附件
	public void ReqGetMailItem(List<long> getList) {
		NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().ReqGetMailItem(getList);
	}


	/// <summary>
	/// 检查邮件按钮状态是否有未读邮件
	/// </summary>
	public void CheckEmainBtnState(){
		bool result = false;
		foreach(MailBasicData info in this.MailsDic.Values){
			// One mail with mailRead 0 or mailAttach 1 is enough, so the loop stops at the first
			// match.
			if( info.mailRead == 0 || info.mailAttach == 1){
		  		result = true;
				break;
		 	}
		}
		GamePlayer.Instance.HaveMail = result;
	}

   /// <summary>
    /// 获取Mail数据
    /// </summary>
    /// <param name="mailId"></param>
    /// <returns></returns>
    public MailBasicData GetMailData(long mailId)
    {
        MailBasicData data = null;
        // Returns null for an unknown id, without logging.
        MailsDic.TryGetValue(mailId, out data);
        return data;
    }
}
