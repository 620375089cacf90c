/*
 * Holds the client-side state of one exploration area: its config row, its lock, free or
 * discovering state, the team sent into it, its events and the display log built from them. The
 * constructor picks the starting state from the area type and a level check, and RefreshState
 * later frees a locked normal area once that check passes. SetDisData loads a server snapshot,
 * rebuilds the log list from the events, marks the team's heroes busy and starts a one-second
 * timer keyed "DisCdCount" plus the area id, which posts a finish log once the end timestamp
 * passes. SetEvent merges single event updates after that, and ResetToFree clears everything and
 * releases the heroes.
 */
using netData;
using System;
using System.Collections.Generic;
using UnityEngine;

public class DiscoverAreaModel
{
	public int m_AreaId;

	/// <summary>
	/// Server timestamp at which the exploration ends, set in SetDisData as start time plus
	/// duration and compared against CommonHelper.ServerTimestamp.
	/// </summary>
	public int m_OverTimeStamp;

	public ExploreDesc m_AreaDesc;

	private EDiscoverAreaState m_EAreaState;

	private EDiscoverAreaType m_EAreaType;

	public List<DistSelectData> m_TerrainList = new List<DistSelectData>();

	public ExploreTeamData m_DisData = new ExploreTeamData();

	public List<ExploreEventData> m_EventDataList = new List<ExploreEventData>();

	/// <summary>
	/// Display entries, re-sorted newest first by SortLogList; Normal entries keep their event id
	/// in m_EventId so ResetEventLog can rewrite their text later.
	/// </summary>
	private List<DiscoveryLog> m_AreaLogsList = new List<DiscoveryLog>();

	/// <summary>
	/// SetDisData sets this from IsHaveUnFinishEvent and TriggerNewEvent sets it to true;
	/// SetDisData is the only place here that can set it back to false.
	/// </summary>
	public bool IsMsgTip;

	public DiscoverAreaModel(int id)
	{
		m_AreaId = id;
		m_AreaDesc = DataManager.Instance.ExploreDescContainer.GetAreaBaseData(m_AreaId);
		// With no config row the constructor returns early, leaving m_EAreaType and m_EAreaState
		// at their default enum values and m_AreaDesc null.
		if (m_AreaDesc == null)
		{
			Debuger.LogError("Discovery System Area id : " + m_AreaId + "  is not exist !!!");
			return;
		}
		m_EAreaType = (EDiscoverAreaType)m_AreaDesc.m_mapType;
		// Only a normal area can start Free, and only when GamePlayer.Instance.Lv has reached the
		// row's m_lv; every other area type starts Lock.
		if (this.m_EAreaType == EDiscoverAreaType.Normal)
		{
			if (GamePlayer.Instance.Lv < m_AreaDesc.m_lv)
			{
				m_EAreaState = EDiscoverAreaState.Lock;
			}
			else
			{
				m_EAreaState = EDiscoverAreaState.Free;
			}
		}
		else
		{
			m_EAreaState = EDiscoverAreaState.Lock;
		}
	}

	public EDiscoverAreaState EAreaState
	{
		get
		{
			return m_EAreaState;
		}
	}

	public EDiscoverAreaType EAreaType
	{
		get
		{
			return m_EAreaType;
		}
	}

	public List<DiscoveryLog> AreaLogsList
	{
		get
		{
			return m_AreaLogsList;
		}
	}

	public void RefreshState()
	{
		// Unlock path for normal areas only: with m_lv 20, GamePlayer.Instance.Lv moving from 19
		// to 20 makes the next call go from Lock to Free through ResetToFree. Other area types
		// stay Lock here.
		if (this.EAreaType == EDiscoverAreaType.Normal && this.EAreaState == EDiscoverAreaState.Lock && GamePlayer.Instance.Lv >= m_AreaDesc.m_lv)
		{
			ResetToFree();
		}
	}

	public void ResetToFree()
	{
		// Heroes are released only when leaving Discovering with a non-empty team; each heroId is
		// looked up to get the TempId that RemoveHeroBusy takes.
		if (m_EAreaState == EDiscoverAreaState.Discovering && m_DisData.team.pveTeam.Count > 0)
		{
			int i = 0;
			for (int count = m_DisData.team.pveTeam.Count; i < count; i++)
			{
				Hero hero = GamePlayer.Instance.GetHeroManager().GetHero(m_DisData.team.pveTeam[i].heroId);
				GamePlayer.Instance.GetRoyalWorldManager().RemoveHeroBusy(hero.TempId);
			}
		}
		m_TerrainList.Clear();
		m_AreaLogsList.Clear();
		m_EventDataList.Clear();
		m_EAreaState = EDiscoverAreaState.Free;
		// Stops the countdown timer started by CheckDiscoveryCanGetPrize, so a reset area posts no
		// finish log.
		TimerManager.Instance.Destroy("DisCdCount" + m_AreaId);
	}

	public void SetTerrainData(List<DistSelectData> data)
	{
		m_TerrainList = data;
	}

	/// <summary>
	/// Loads a server snapshot of an active exploration, and the order of steps matters. Events are
	/// sorted newest first so the logs built from them follow that order. Negative-id entries,
	/// which GetRandomEventLog renders through AddFixedAwardLog, are logged by SetEventLogList
	/// before FliterEvent drops them from the event list. The final SortEventList then groups the
	/// remaining events with unfinished ones first.
	/// </summary>
	public void SetDisData(ExploreTeamData disData)
	{
		m_DisData = disData;
		m_EAreaState = EDiscoverAreaState.Discovering;
		// The event list becomes the snapshot's own eventList object, so FliterEvent and the sorts
		// below also change disData.eventList.
		m_EventDataList = disData.eventList;
		SortEventListByTime();
		SetEventLogList();
		FliterEvent();
		SortLogList();
		// Example: a time of 1000 and an exploreTime of 3600 give an end stamp of 4600.
		m_OverTimeStamp = m_DisData.time + m_DisData.exploreTime;
		CheckDiscoveryCanGetPrize();
		// The row is reloaded through GetData using the snapshot's distId, not through
		// GetAreaBaseData using the area id as the constructor did.
		m_AreaDesc = DataManager.Instance.ExploreDescContainer.GetData(m_DisData.distId);
		TeamData team = m_DisData.team;
		// Heroes are marked busy by heroId; ResetToFree undoes this through each hero's TempId.
		for (int i = 0; i < team.pveTeam.Count; i++)
		{
			GamePlayer.Instance.GetRoyalWorldManager().SetHeroBusy(team.pveTeam[i].heroId);
		}
		SortEventList();
		IsMsgTip = IsHaveUnFinishEvent();
	}

	/// <summary>
	/// Runs every second on the timer. Once server time reaches m_OverTimeStamp, it posts one
	/// finish log and destroys its own timer, so each countdown adds the log once.
	/// </summary>
	private void CdCount()
	{
		if (m_OverTimeStamp <= CommonHelper.ServerTimestamp)
		{
			string replaceText = UIHelper.GetReplaceText("DiscoveryFinishContent", new object[1]
			{
				"Lv." + m_AreaDesc.m_lv + m_AreaDesc.m_mapName
			});
			RoyalWorldLogObj logObj = new RoyalWorldLogObj(ERoyalWorldLogType.DiscoveryingFinish, replaceText, m_DisData.time + m_DisData.exploreTime);
			GamePlayer.Instance.GetRoyalWorldManager().AddNormalLog(logObj);
			TimerManager.Instance.Destroy("DisCdCount" + m_AreaId);
		}
	}

	private void SortLogList()
	{
		m_AreaLogsList.Sort(SortLogListByTime);
	}

	private int SortLogListByTime(DiscoveryLog a, DiscoveryLog b)
	{
		// The negated comparison sorts in descending order: times 5, 9 and 7 become 9, 7 and 5,
		// newest first.
		return -a.m_Time.CompareTo(b.m_Time);
	}

	private void FliterEvent()
	{
		// Walks backwards so that RemoveAt does not shift entries that are still to be checked.
		for (int num = m_EventDataList.Count - 1; num >= 0; num--)
		{
			if (m_EventDataList[num].id < 0)
			{
				m_EventDataList.RemoveAt(num);
			}
		}
	}

	/// <summary>
	/// If the end stamp has already passed, the finish log is posted at once and the timer is
	/// destroyed. Otherwise a repeating one-second timer runs CdCount until the stamp passes.
	/// </summary>
	public void CheckDiscoveryCanGetPrize()
	{
		if (m_OverTimeStamp <= CommonHelper.ServerTimestamp)
		{
			string replaceText = UIHelper.GetReplaceText("DiscoveryFinishContent", new object[1]
			{
				"Lv." + m_AreaDesc.m_lv + m_AreaDesc.m_mapName
			});
			RoyalWorldLogObj logObj = new RoyalWorldLogObj(ERoyalWorldLogType.DiscoveryingFinish, replaceText, m_DisData.time + m_DisData.exploreTime);
			GamePlayer.Instance.GetRoyalWorldManager().AddNormalLog(logObj);
			TimerManager.Instance.Destroy("DisCdCount" + m_AreaId);
		}
		else
		{
			TimerManager.Instance.AddRealTimerRepeat("DisCdCount" + m_AreaId, 1f, CdCount);
		}
	}

	public void SortEventList()
	{
		m_EventDataList.Sort(SortEvent);
	}

	public void SortEventListByTime()
	{
		m_EventDataList.Sort(SortEventTime);
	}

	private int SortEventTime(ExploreEventData a, ExploreEventData b)
	{
		return -a.atTime.CompareTo(b.atTime);
	}

	private int SortEvent(ExploreEventData a, ExploreEventData b)
	{
		// false sorts before true, so unfinished events come first.
		return a.isFinish.CompareTo(b.isFinish);
	}

	private void SetEventLogList()
	{
		// Clears first so that loading a second snapshot does not duplicate entries.
		m_AreaLogsList.Clear();
		int i = 0;
		for (int count = m_EventDataList.Count; i < count; i++)
		{
			AddLog(m_EventDataList[i]);
		}
	}

	/// <summary>
	/// Builds the timestamped text for one event. Negative ids go to AddFixedAwardLog; non-negative
	/// ids use the RandomeventDesc row's m_logo as a format string chosen by event type. The result
	/// is an empty string when the row is missing, m_logo is empty, the type is none of the three
	/// handled, or a pve-level task has no LevelDesc row.
	/// </summary>
	public string GetRandomEventLog(ExploreEventData eventObj)
	{
		string empty = string.Empty;
		if (eventObj.id >= 0)
		{
			RandomeventDesc data = DataManager.Instance.RandomeventDescContainer.GetData(eventObj.id);
			if (data != null && data.m_logo != string.Empty)
			{
				EDiscoveryEventType eDiscoveryEventType = (EDiscoveryEventType)data.m_eventType;
				if (eDiscoveryEventType == EDiscoveryEventType.GiftBox)
				{
					empty = UIHelper.GetReplaceText("DiscoveryEventTimeTitle", new object[2]
					{
						CommonHelper.GetTimeWithOutSecond(eventObj.atTime),
						data.m_logo
					});
				}
				else if (eDiscoveryEventType == EDiscoveryEventType.Task)
				{
					ActivenessType contentType = (ActivenessType)data.m_contentType;
					// Pve-level tasks pass three format arguments: level name, needTimes and a
					// progress text. For example, data 2 with needTimes 3 gives "(2/3)" wrapped in
					// the else-branch tag, since 2 < 3.
					if (contentType == ActivenessType.AssignPveLevel)
					{
						LevelDesc data2 = DataManager.Instance.LevelDescContainer.GetData(eventObj.levelId);
						if (data2 != null)
						{
							string msg;
							if (eventObj.data >= eventObj.needTimes)
							{
								msg = string.Format(data.m_logo, new object[3]
								{
									data2.m_name,
									eventObj.needTimes,
									"[00ff00](" + eventObj.data + "/" + eventObj.needTimes + ")[-]"
								});
							}
							else
							{
								msg = string.Format(data.m_logo, new object[3]
								{
									data2.m_name,
									eventObj.needTimes,
									"[ff0000](" + eventObj.data + "/" + eventObj.needTimes + ")[-]"
								});
							}
							empty = UIHelper.GetReplaceText("DiscoveryEventTimeTitle", new object[2]
							{
								CommonHelper.GetTimeWithOutSecond(eventObj.atTime),
								msg
							});
						}
					}
					else
					{
						// Other task kinds compare eventObj.data with the row's m_finishTimes
						// instead of the event's needTimes, and pass the progress text as the only
						// format argument.
						string msg2;
						if (eventObj.data >= data.m_finishTimes)
						{
							msg2 = string.Format(data.m_logo, new object[1]
							{
								"[00ff00](" + eventObj.data + "/" + data.m_finishTimes + ")[-]"
							});
						}
						else
						{
							msg2 = string.Format(data.m_logo, new object[1]
							{
								"[ff0000](" + eventObj.data + "/" + data.m_finishTimes + ")[-]"
							});
						}
						empty = UIHelper.GetReplaceText("DiscoveryEventTimeTitle", new object[2]
						{
							CommonHelper.GetTimeWithOutSecond(eventObj.atTime),
							msg2
						});
					}
				}
				else if (eDiscoveryEventType == EDiscoveryEventType.Fight)
				{
					// For fight events, eventObj.data is treated as a monster id and turned into a
					// name for the format string.
					string monsterName = DataManager.Instance.MonsterDescContainer.GetMonsterName(eventObj.data);
					empty = UIHelper.GetReplaceText("DiscoveryEventTimeTitle", new object[2]
					{
						CommonHelper.GetTimeWithOutSecond(eventObj.atTime),
						string.Format(data.m_logo, new object[1]
						{
							monsterName
						})
					});
				}
			}
		}
		else
		{
			empty = AddFixedAwardLog(eventObj);
		}
		return empty;
	}

	/// <summary>
	/// Adds a Normal entry stamped with atTime. When the event is special and already finished, it
	/// also adds a Special entry stamped with finishTime, unless ProcessSpecialEventLog returns
	/// null.
	/// </summary>
	private void AddLog(ExploreEventData eventObj)
	{
		string randomEventLog = GetRandomEventLog(eventObj);
		DiscoveryLog item = new DiscoveryLog(eventObj.id, eventObj.atTime, randomEventLog, DiscoveryLog.EDiscoveryLogType.Normal);
		m_AreaLogsList.Add(item);
		if (eventObj.isSpecial && eventObj.isFinish)
		{
			item = ProcessSpecialEventLog(eventObj);
			if (item != null)
			{
				m_AreaLogsList.Add(item);
			}
		}
	}

	/// <summary>
	/// Returns null for special types not handled below, or when the hero in spEventData no longer
	/// exists, so skill and new-hero entries need that hero at build time. DoubleAward needs no
	/// hero and uses the configured text as it is.
	/// </summary>
	private DiscoveryLog ProcessSpecialEventLog(ExploreEventData eventObj)
	{
		EDiscoverySpecialEventType type = (EDiscoverySpecialEventType)DataManager.Instance.RandomeventSpecialDescContainer.GetType(eventObj.id);
		string logDesc = DataManager.Instance.RandomeventSpecialDescContainer.GetLogDesc(eventObj.id);
		if (type == EDiscoverySpecialEventType.SkillUp || type == EDiscoverySpecialEventType.SkillActive)
		{
			if (GamePlayer.Instance.GetHeroManager().IsExistHero(eventObj.spEventData.heroId))
			{
				string name = GamePlayer.Instance.GetHeroManager().GetHero(eventObj.spEventData.heroId).BaseData.m_name;
				string skillName = DataManager.Instance.SkillDescContainer.GetSkillName(eventObj.spEventData.skillId);
				string msg = string.Format(logDesc, name, skillName);
				return new DiscoveryLog(eventObj.id, eventObj.finishTime, UIHelper.GetReplaceText("DiscoveryEventTimeTitle", new object[2]
				{
					CommonHelper.GetTimeWithOutSecond(eventObj.finishTime),
					msg
				}), DiscoveryLog.EDiscoveryLogType.Special);
			}
		}
		else if (type == EDiscoverySpecialEventType.NewHero)
		{
			if (GamePlayer.Instance.GetHeroManager().IsExistHero(eventObj.spEventData.heroId))
			{
				string name2 = GamePlayer.Instance.GetHeroManager().GetHero(eventObj.spEventData.heroId).BaseData.m_name;
				string msg2 = string.Format(logDesc, name2);
				return new DiscoveryLog(eventObj.id, eventObj.finishTime, UIHelper.GetReplaceText("DiscoveryEventTimeTitle", new object[2]
				{
					CommonHelper.GetTimeWithOutSecond(eventObj.finishTime),
					msg2
				}), DiscoveryLog.EDiscoveryLogType.Special);
			}
		}
		else if (type == EDiscoverySpecialEventType.DoubleAward)
		{
			return new DiscoveryLog(eventObj.id, eventObj.finishTime, UIHelper.GetReplaceText("DiscoveryEventTimeTitle", new object[2]
			{
				CommonHelper.GetTimeWithOutSecond(eventObj.finishTime),
				logDesc
			}), DiscoveryLog.EDiscoveryLogType.Special);
		}
		return null;
	}

	/// <summary>
	/// Joins each reward as name*count in its quality colour code, separated by commas: entries A*2
	/// and B*5 give "A*2,B*5" with no trailing comma. An empty list leaves the item text empty
	/// inside the template.
	/// </summary>
	private string AddFixedAwardLog(ExploreEventData eventObj)
	{
		string empty = string.Empty;
		string empty2 = string.Empty;
		for (int i = 0; i < eventObj.list.Count; i++)
		{
			int type = eventObj.list[i].type;
			int tempID = eventObj.list[i].tempID;
			int num = eventObj.list[i].num;
			string text = UIHelper.GetQualityColorCode(UIHelper.GetNameByTypeAndID(type, tempID) + "*" + num, (EHeroQuality)UIHelper.GetQuality(type, tempID));
			if (i != eventObj.list.Count - 1)
			{
				text += ",";
			}
			empty2 += text;
		}
		return UIHelper.GetReplaceText("DiscoveryEventTimeTitle", new object[2]
		{
			CommonHelper.GetTimeWithOutSecond(eventObj.atTime),
			UIHelper.GetReplaceText("DisocveryGetItems", new object[1]
			{
				empty2
			})
		});
	}

	/// <summary>
	/// Linear search by id that returns the first match, or null when no event has that id.
	/// </summary>
	public ExploreEventData GetEvent(int eventId)
	{
		ExploreEventData exploreEventData = null;
		int i = 0;
		for (int count = m_EventDataList.Count; i < count; i++)
		{
			if (m_EventDataList[i].id == eventId)
			{
				return m_EventDataList[i];
			}
		}
		return exploreEventData;
	}

	/// <summary>
	/// Merges one event update. A known id is replaced in place and its Normal entries are
	/// re-rendered; a Special entry is added only when a special event's finish flag changes. An
	/// unknown non-negative id is appended and announced, and an unknown negative id only produces
	/// a FixDrop entry. The log list is re-sorted in every case.
	/// </summary>
	public void SetEvent(ExploreEventData eventObj)
	{
		bool flag = false;
		int i = 0;
		for (int count = m_EventDataList.Count; i < count; i++)
		{
			if (m_EventDataList[i].id == eventObj.id)
			{
				// The check compares against the stored entry before it is overwritten; replacing
				// the entry first would make the flags always equal and suppress the Special
				// entry.
				if (m_EventDataList[i].isFinish != eventObj.isFinish && eventObj.isSpecial)
				{
					DiscoveryLog discoveryLog = ProcessSpecialEventLog(eventObj);
					if (discoveryLog != null)
					{
						m_AreaLogsList.Add(discoveryLog);
					}
				}
				m_EventDataList[i] = eventObj;
				ResetEventLog(eventObj);
				flag = true;
				break;
			}
		}
		if (!flag)
		{
			if (eventObj.id >= 0)
			{
				m_EventDataList.Add(eventObj);
				TriggerNewEvent(eventObj);
			}
			else
			{
				DiscoveryLog discoveryLog2 = new DiscoveryLog(eventObj.id, eventObj.atTime, AddFixedAwardLog(eventObj), DiscoveryLog.EDiscoveryLogType.FixDrop);
				if (discoveryLog2 != null)
				{
					m_AreaLogsList.Add(discoveryLog2);
				}
			}
		}
		SortLogList();
	}

	/// <summary>
	/// Rewrites the text of every Normal entry with this event id, for example after task progress
	/// changes; Special and FixDrop entries keep their text.
	/// </summary>
	private void ResetEventLog(ExploreEventData eventObj)
	{
		for (int i = 0; i < m_AreaLogsList.Count; i++)
		{
			if (eventObj.id == m_AreaLogsList[i].m_EventId && m_AreaLogsList[i].m_Type == DiscoveryLog.EDiscoveryLogType.Normal)
			{
				m_AreaLogsList[i].m_Content = GetRandomEventLog(eventObj);
			}
		}
	}

	private void TriggerNewEvent(ExploreEventData eventObj)
	{
		// The dispatched area id comes from mapping the event's distId, not from m_AreaId.
		int areaIdByTerrainId = DataManager.Instance.ExploreDescContainer.GetAreaIdByTerrainId(eventObj.distId);
		LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Discovery_NewEvent, areaIdByTerrainId);
		AddLog(eventObj);
		RoyalWorldLogObj logObj = new RoyalWorldLogObj(ERoyalWorldLogType.SpecialDiscoveryNewEvent, UIHelper.GetReplaceText("DiscoveryGetNewEvent"));
		GamePlayer.Instance.GetRoyalWorldManager().AddSpecialLog(logObj);
		IsMsgTip = true;
	}

	/// <summary>
	/// Returns true as soon as one event has isFinish false; an empty list gives false.
	/// </summary>
	public bool IsHaveUnFinishEvent()
	{
		int i = 0;
		for (int count = m_EventDataList.Count; i < count; i++)
		{
			if (!m_EventDataList[i].isFinish)
			{
				return true;
			}
		}
		return false;
	}
}
