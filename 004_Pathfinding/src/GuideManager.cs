/*
 * Tracks tutorial guides in two pools: descriptions that have not triggered yet, and Guide objects
 * that have triggered but are not finished. On each guide event, descriptions whose trigger
 * conditions match move into the triggered pool and are reported to the server. The event then
 * goes to the running guide, or starts the first triggered guide whose start condition matches and
 * which is not skipped. Finishing a guide removes it by id, reports it to the server and
 * analytics, and stops listening for guide events once both pools are empty. currentRunGuide and
 * m_IsRunningGuide are set together when a guide starts and cleared together by the finish paths.
 */
using System;
using System.Collections.Generic;
using netData;
using UnityEngine;

public class GuideManager
{
	/// <summary>
	/// Built by Init from the server's guide id list; SetTriggeredGuide removes entries as they
	/// trigger, and an id can map to several descriptions.
	/// </summary>
	private List<GuideDesc> m_UnTriggerGuideList;

	/// <summary>
	/// Kept in ascending id order when filled by Init, which makes CheckAndRunGuide's first-match
	/// scan favour lower ids; finishing removes every entry sharing the finished id.
	/// </summary>
	private List<Guide> m_TriggerGuideList = new List<Guide>();

	private bool m_IsRunningGuide;

	public Guide currentRunGuide;

	/// <summary>
	/// Set by RestTriggerCurGuide and cleared whenever CheckAndRunGuide starts a guide.
	/// </summary>
	public bool m_IsPveDefault;

	/// <summary>
	/// Stays true unless the constructor finds both server lists empty.
	/// </summary>
	public bool m_IsOver = true;

	public bool IsRunningGuide
	{
		get { return m_IsRunningGuide; }
	}

	public GuideManager(GuideData initData)
	{
		Init(initData);
		// Listeners are only registered when some guide is open or pending; Init has already
		// called Sort and Count on both lists, so neither may be null here.
		if ((initData.guideList != null && initData.guideList.Count > 0) ||
		    (initData.openList != null && initData.openList.Count > 0))
		{
			LogicEventDispatcher.Instance.AddListener(LogicEventType.GuideEvent, OnGuideEvent);
			LogicEventDispatcher.Instance.AddListener(LogicEventType.GamePlayer_ExpChange, OnGuideEvent);
		}
		else
		{
			m_IsOver = false;
		}
	}

	/// <summary>
	/// Ids in openList become live Guide objects straight away, while ids in guideList only become
	/// descriptions waiting for their trigger condition; ids with no description data are ignored.
	/// </summary>
	private void Init(GuideData initData)
	{
		List<int> openList = initData.openList;
		List<int> guideList = initData.guideList;
		openList.Sort(SortById);
		for (int i = 0; i < openList.Count; i++)
		{
			List<GuideDesc> guideInfoList = DataManager.Instance.GuideDescContainer.GetData(openList[i]);
			if (guideInfoList != null)
			{
				for (int j = 0; j < guideInfoList.Count; j++)
					OnAddTriggerGuide(guideInfoList[j]);
			}
		}
		m_UnTriggerGuideList = new List<GuideDesc>();
		for (int k = 0; k < guideList.Count; k++)
		{
			List<GuideDesc> guideInfoList = DataManager.Instance.GuideDescContainer.GetData(guideList[k]);
			if (guideInfoList != null)
			{
				for (int l = 0; l < guideInfoList.Count; l++)
					m_UnTriggerGuideList.Add(guideInfoList[l]);
			}
		}
	}

	/// <summary>
	/// Only the triggered pool is searched, so an untriggered or finished guide returns false.
	/// </summary>
	public bool IsTriggerGuide(int id)
	{
		for (int i = 0; i < m_TriggerGuideList.Count; i++)
		{
			if (m_TriggerGuideList[i].m_BaseData.m_id == id)
				return true;
		}
		return false;
	}

	/// <summary>
	/// For GuideEvent, EventObject[0] is the event name and the optional EventObject[1] is its
	/// argument.
	/// </summary>
	private void OnGuideEvent(EventPackage package)
	{
		if (package.EventType == LogicEventType.GuideEvent)
		{
			string eventType = package.EventObject[0].ToString();
			// If a rich pop is operating or no guide runs, "ContinueGuide" is not consumed here
			// and falls through as an ordinary event name.
			if (eventType == "ContinueGuide" && m_IsRunningGuide && !RichPopManager.Instance.IsOperating)
			{
				currentRunGuide.ContinueStep();
				return;
			}
			object args = null;
			if (package.EventObject != null && package.EventObject.Length > 1)
				args = package.EventObject[1];
			// Triggering runs before the run check, so a guide triggered by this event can also
			// start on the same event.
			if (m_UnTriggerGuideList.Count > 0)
				CheckGuideTrigger(eventType, args);
			CheckAndRunGuide(eventType, args);
		}
		else if (package.EventType == LogicEventType.GamePlayer_ExpChange)
		{
			// At level 20 or above, guide 10160, if still untriggered, is triggered and at once
			// finished without ever running.
			if (GamePlayer.Instance.Lv >= 20)
			{
				GuideDesc guide = GetUntriggerGuide(10160);
				if (guide != null)
				{
					List<int> usetemp = new List<int>();
					usetemp.Add(10160);
					SetTriggeredGuide(usetemp);

					Guide triggerGuide = GetTriggeredGuide(10160);
					// This calls ReqFinishGuide directly, so unlike SetFinishGuide it never
					// unregisters the guide event listener.
					ReqFinishGuide(triggerGuide);
				}
			}
		}
	}

	/// <summary>
	/// Only the Zhanji type can pass; any other nonzero value returns false, so such a guide never
	/// triggers.
	/// </summary>
	private bool CheckFirstSatifityGuideTrigger(int value)
	{
		FirstSatifatyGuide type = (FirstSatifatyGuide)value;
		if (type == FirstSatifatyGuide.Zhanji)
		{
			return GamePlayer.Instance.GetHeroManager().CheckExistHeroStudyInnateSkill();
		}

		return false;
	}

	private bool CheckFirstSatifityGuideRun(int value)
	{
		return true;
	}

	/// <summary>
	/// Satisfy type 0 tests only the first trigger condition; any other type needs one matching
	/// condition plus CheckFirstSatifityGuideTrigger. Ids are collected once each, then sorted
	/// before being triggered.
	/// </summary>
	private void CheckGuideTrigger(string eventType, object args)
	{
		List<int> newTrigList = new List<int>();
		for (int i = 0; i < m_UnTriggerGuideList.Count; i++)
		{
			string[] guideTri = m_UnTriggerGuideList[i].m_triggerCondition;

			// guideTri must hold at least one entry, because type 0 reads index 0.
			if (m_UnTriggerGuideList[i].m_satifityType == 0)
			{
				if (CheckEventArgs(eventType, args, guideTri[0]))
				{
					if(!newTrigList.Contains(m_UnTriggerGuideList[i].m_id))
						newTrigList.Add(m_UnTriggerGuideList[i].m_id);
				}
			}
			else
			{
				bool checkTrigger = false;

				for (int j = 0; j < guideTri.Length; j++)
				{
					if (CheckEventArgs(eventType, args, guideTri[j]))
					{ 
						checkTrigger = true;
						break;
					}
				}

				if (checkTrigger && 
				    !newTrigList.Contains(m_UnTriggerGuideList[i].m_id) && 
				    CheckFirstSatifityGuideTrigger(m_UnTriggerGuideList[i].m_satifityType))
				{
					newTrigList.Add(m_UnTriggerGuideList[i].m_id);
				}
			}
		}

		if (newTrigList.Count > 0)
		{
			newTrigList.Sort(SortById);
			SetTriggeredGuide(newTrigList);
		}
	}

	private int SortById(int a, int b)
	{
		return a.CompareTo(b);
	}

	/// <summary>
	/// Field 0 of config is the event name to match and field 1 an optional argument filter. With
	/// field 0 equal to eventType and field 1 "3", args 3 matches, args null fails, and an empty
	/// field 1 accepts any args. A field 0 of "0" matches every event. "OnViewShow" ignores
	/// eventType and instead checks whether the view named in field 1 is enabled.
	/// </summary>
	public bool CheckEventArgs(string eventType, object args, string config)
	{
		string condition = XmlHelper.GetStrValue(config, 0);
		if (condition == "0")
		{
			return true;
		}
		else if (eventType == condition)
		{
			string limitEvent = XmlHelper.GetStrValue(config, 1);
			if (string.IsNullOrEmpty(limitEvent))
				return true;
			if(args == null)
				return false;

			return limitEvent == args.ToString();
		}
		else if (condition == "OnViewShow")
		{
			string viewName = XmlHelper.GetStrValue(config, 1);
			if (GUIManager.Instance.IsViewEnabled(viewName))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// The server is told before local state changes. A description is added as a Guide even when
	/// it was not in the untriggered pool.
	/// </summary>
	private void SetTriggeredGuide(List<int> idList)
	{
		// 设置trigger引导，将引导从未触发的引导中移除，再从描述中添加
		NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().TriggerGuideList(idList);
		List<GuideDesc> guideDescList = DataManager.Instance.GuideDescContainer.GetData(idList);
		if (guideDescList != null)
		{
			for (int j = 0; j < guideDescList.Count; j++)
			{
				if (m_UnTriggerGuideList.Contains(guideDescList[j]))
					m_UnTriggerGuideList.Remove(guideDescList[j]);
			}
		}
		
		// 设置引导
		if (guideDescList != null)
		{
			for (int i = 0; i < guideDescList.Count; i++)
				OnAddTriggerGuide(guideDescList[i]);
		}
	}

	private void OnAddTriggerGuide(GuideDesc guideDesc)
	{
		Guide guide = new Guide(guideDesc);
		m_TriggerGuideList.Add(guide);
	}

	/// <summary>
	/// This drops the current guide locally without telling the server, then re-adds fresh Guide
	/// objects from its description. It listens for guide events again, as dropping the last guide
	/// stops that, and re-sends the event so the guide can restart from its start condition.
	/// </summary>
	public void RestTriggerCurGuide(string eventType, object args)
	{

		// Without a running guide there is nothing to restart and the event is not re-sent.
		if (currentRunGuide == null)
			return;
		int currentId = currentRunGuide.m_BaseData.m_id;
		ForceFinishCurGuideWithoutReqServer();
		
		m_IsPveDefault = true;

		List<GuideDesc> guideDescList = DataManager.Instance.GuideDescContainer.GetData(currentId);
		if (guideDescList != null && guideDescList.Count > 0)
		{
			for (int i = 0; i < guideDescList.Count; i++)
			{
				OnAddTriggerGuide(guideDescList[i]);
			}
		}
		// This must run before the event is re-sent so that OnGuideEvent can receive it.
		LogicEventDispatcher.Instance.AddListener(LogicEventType.GuideEvent, OnGuideEvent);

		LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, new object[] { eventType, args });
		return;
	}
	
	/// <summary>
	/// While a guide runs, every event goes to it alone; otherwise the triggered pool is scanned in
	/// order and at most one guide is started.
	/// </summary>
	private void CheckAndRunGuide(string eventType, object args)
	{
		if (m_IsRunningGuide && currentRunGuide != null)
		{
			currentRunGuide.OnGuideEvent(eventType, args);
			return;
		}

		if (m_TriggerGuideList.Count == 0)
			return;
		int i = 0;
		// i only advances when the start condition fails. A skipped guide has already been removed
		// from the pool through SetFinishGuide, so the same i now points at the next guide.
		while (i <= m_TriggerGuideList.Count - 1)
		{
			// Guards the index because skipping shrinks the list during the scan.
			if (i >= m_TriggerGuideList.Count)
				break;
			if (CheckEventArgs(eventType, args, m_TriggerGuideList[i].m_BaseData.m_startCondition))
			{
				if (CheckGuideNeedSkip(m_TriggerGuideList[i]))
				{
					continue;
				}

				if (!CheckFirstSatifityGuideRun(m_TriggerGuideList[i].m_BaseData.m_satifityType))
				{
					continue;
				}

				m_IsPveDefault = false;

				m_IsRunningGuide = true;
				currentRunGuide = m_TriggerGuideList[i];
				currentRunGuide.OnGuideEvent(eventType, args);
				break;
			}
			i++;
		}
	}

	/// <summary>
	/// A null guide counts as skipped. An empty skip condition never skips. A type of None always
	/// skips. A type that matches no branch leaves result false. A skipped guide is finished and
	/// reported to the server as a side effect.
	/// </summary>
	public bool CheckGuideNeedSkip(Guide guide)
	{
		if (guide == null)
		{
			return true;
		}

		string condition = guide.m_BaseData.m_skipCondition;
		
		if (string.IsNullOrEmpty(condition))
		{
			return false;
		}

		// Field 0 of the skip condition is the SkipGuideCondition value; several branches read a
		// numeric parameter from field 1.
		SkipGuideCondition type = (SkipGuideCondition)XmlHelper.GetIntValue(condition, 0);
		if (type == SkipGuideCondition.None)
		{
			SetFinishGuide(guide);
			return true;
		}
		
		bool result = false;
		
		if (type == SkipGuideCondition.ExistHero)
		{
			int heroId = XmlHelper.GetIntValue(condition, 1); 
			if (GamePlayer.Instance.GetHeroManager().IsExistHeroById(heroId))
			{
				result = true;
			}
		}
		else if (type == SkipGuideCondition.SecondHeroInTeam)
		{
			int heroId = GamePlayer.Instance.GetHeroManager().GetSecondHeroId();
			if (!GamePlayer.Instance.GetHeroManager().IsInPVETeam(heroId))
			{
				result = true;
			}
		}
		else if (type == SkipGuideCondition.MaxPlayerLv)
		{
			int level = XmlHelper.GetIntValue(condition, 1); 
			if (GamePlayer.Instance.Lv >= level)
			{
				result = true;
			}
		}
		else if (type == SkipGuideCondition.SecondHeroInTeam_CanHeroRankUp)
		{
			int heroId = GamePlayer.Instance.GetHeroManager().GetSecondHeroId();
			if (!GamePlayer.Instance.GetHeroManager().CheckSecondHeroEnableRankUp() || !GamePlayer.Instance.GetHeroManager().IsInPVETeam(heroId))
			{
				result = true;
			}
		}
		else if (type == SkipGuideCondition.OverEliteLevelOne)
		{
			if (GamePlayer.Instance.GetPveLevelManager().currentEliteID > 1000001)
			{
				result = true;
			}
		}
		else if (type == SkipGuideCondition.CheckLuXunLevelUp)
		{
			if (!GamePlayer.Instance.GetHeroManager().CanHeroUseExpWhiteItem(VersionDifferenceConstantManager.Instance.GetGuideThirdHero()))
			{
				result = true;
			}
		}
		else if (type == SkipGuideCondition.SecondHeroInTeam_CanHeroStarUp)
		{
			int heroId = GamePlayer.Instance.GetHeroManager().GetSecondHeroId();
			if (!GamePlayer.Instance.GetHeroManager().CheckSecondHeroEnableStarUp() || !GamePlayer.Instance.GetHeroManager().IsInPVETeam(heroId))
			{
				result = true;
			}
		}
		else if (type == SkipGuideCondition.IsLuXunInPve)
		{
			// Skips when the guide's third hero is already in the PVE team or the team already has
			// three members.
			if (GamePlayer.Instance.GetHeroManager().IsInPVETeam(VersionDifferenceConstantManager.Instance.GetGuideThirdHero()) || GamePlayer.Instance.GetHeroManager().PveTeamData.Count == 3)
			{
				result = true;
			}
		}
		else if (type == SkipGuideCondition.SecondHeroSkillTwoActive)
		{
			if (!GamePlayer.Instance.GetHeroManager().CheckSecondHeroSecondSkillEnableActivate())
			{
				result = true;
			}
		}
		else if (type == SkipGuideCondition.SecondHeroSkillOneUp)
		{
			if (!GamePlayer.Instance.GetHeroManager().CheckSecondHeroFirstSkillEnableLevelUp())
			{
				result = true;
			}
		}
		else if (type == SkipGuideCondition.Wash)
		{
			if (!GamePlayer.Instance.GetEquipManager().IfHaveEquipToPolish())
			{
				result = true;
			}
		}
		else if (type == SkipGuideCondition.SecondHero)
		{
			if (GamePlayer.Instance.GetHeroManager().PveTeamData.Count >= 2)
			{
				result = true;
			}
		}
		else if (type == SkipGuideCondition.IsAlreadyStudyInnSkill)
		{
			if (GamePlayer.Instance.GetHeroManager().IsFirstHeroStudyGuideInnateSkill())
			{
				result = true;
			}
		}
		else if (type == SkipGuideCondition.TrialOver)
		{
			if (GamePlayer.Instance.GetTrialManager().IsInFight)
			{
				result = true;
			}
		}
		else if (type == SkipGuideCondition.CompleteTask)
		{
			Task mainTask = GamePlayer.Instance.GetTaskManager().MainTask;
			int needCompleteTaskId = XmlHelper.GetIntValue(condition, 1); 
			// Skips when there is no main task, when the main task's id is past the needed one, or
			// when it is the needed task and completed. With a needed id of 5, a main task 6
			// skips, and task 5 that is only accepted does not.
			if (mainTask == null || mainTask.TempId > needCompleteTaskId || (mainTask.TempId == needCompleteTaskId && mainTask.State == TASK_STATE.Completed))
			{
				result = true;
			}
		}
		else if (type == SkipGuideCondition.AcceptTask)
		{
			Task mainTask = GamePlayer.Instance.GetTaskManager().MainTask;
			int needAcceptTaskId = XmlHelper.GetIntValue(condition, 1); 
			if (mainTask != null && mainTask.State == TASK_STATE.Accepted && mainTask.TempId == needAcceptTaskId)
			{
				result = true;
			}
		}
		else if (type == SkipGuideCondition.UnAcceptTask)
		{
			Task mainTask = GamePlayer.Instance.GetTaskManager().MainTask;
			int unNeedAcceptTaskId = XmlHelper.GetIntValue(condition, 1); 
			if (mainTask != null && mainTask.State == TASK_STATE.UnCompleted && mainTask.TempId == unNeedAcceptTaskId)
			{
				result = true;
			}
		}
		else if (type == SkipGuideCondition.StudyInnerSkill)
		{
			if (GamePlayer.Instance.GetHeroManager().CheckExistHeroHasStudyInnateSkill())
			{
				result = true;
			}
		}
		else if (type == SkipGuideCondition.DailyTask)
		{
			if (!GamePlayer.Instance.GetTaskManager().isDailyTaskFinish)
			{
				result = true;
			}
		}
		
		// A skip finishes the guide on the server as well, so it is never offered again.
		if (result)
		{
			SetFinishGuide(guide);
		}
		
		return result;
	}

	/// <summary>
	/// Running state is cleared before the re-scan, so a next guide whose start condition matches
	/// the same finishing event starts at once, before the pop is ended.
	/// </summary>
	public void FinishGuide(Guide guide, string eventType, object args)
	{
		m_IsRunningGuide = false;
		currentRunGuide = null;
		SetFinishGuide(guide);
		CheckAndRunGuide(eventType, args);
		RichPopManager.Instance.EndGuidePopShow();
	}

	/// <summary>
	/// Unlike ForceFinishCurGuideWithoutReqServer, this reports the finish to the server and
	/// analytics through SetFinishGuide.
	/// </summary>
	public void ForceFinishCurGuide()
	{
		if (currentRunGuide != null)
		{
			m_IsRunningGuide = false;
			SetFinishGuide(currentRunGuide);
			currentRunGuide = null;
			LogicEventDispatcher.Instance.SendLogicEventForce<GuideView>(LogicEventType.HideGuide);
			RichPopManager.Instance.EndGuidePopShow();
		}
	}

	/// <summary>
	/// Removes every Guide with the current id locally; no server request or analytics call is
	/// made. The guide can therefore trigger again after reload or through RestTriggerCurGuide.
	/// </summary>
	public void ForceFinishCurGuideWithoutReqServer()
	{
		if (currentRunGuide != null)
		{
			m_IsRunningGuide = false;
			if(m_TriggerGuideList.Contains(currentRunGuide))
			{
                Debuger.Log("Remove Guide : " + currentRunGuide.m_BaseData.m_id + "   from  m_TriggerGuideList");
				m_TriggerGuideList.RemoveAll(data => data.m_BaseData.m_id == currentRunGuide.m_BaseData.m_id);
			}

			if (m_TriggerGuideList.Count == 0 && m_UnTriggerGuideList.Count == 0)
			{
				LogicEventDispatcher.Instance.RemoveListener(LogicEventType.GuideEvent, OnGuideEvent);
			}
			currentRunGuide = null;
			LogicEventDispatcher.Instance.SendLogicEventForce<GuideView>(LogicEventType.HideGuide);
			RichPopManager.Instance.EndGuidePopShow();
		}
	}

	/// <summary>
	/// Only clears running state; the guide stays in the triggered pool and can start again when
	/// its start condition next matches.
	/// </summary>
	public void ReStartGuide()
	{
		m_IsRunningGuide = false;
		currentRunGuide = null;
	}

	public void OnReceiveServerFinishGuide(int guideId)
	{
	}

	public void CheckGuideSpecialCondition()
	{
		if(currentRunGuide != null)
		{
			// For guide 10160, points the PVE level manager at the nearest normal full-star level
			// in the normal chapter.
			if(currentRunGuide.m_BaseData.m_id == 10160)
			{
				GamePlayer.Instance.GetPveLevelManager().CurrentSetID = GamePlayer.Instance.GetPveLevelManager().GetNearestNromalFullStarLevel();
				GamePlayer.Instance.GetPveLevelManager().chapterType = EChapterType.Normal;
			}
		}
	}

	/// <summary>
	/// get guide from unTrigger list
	/// </summary>
	GuideDesc GetUntriggerGuide(int guideId)
	{
		GuideDesc guide = null;

		for (int i = 0; i < m_UnTriggerGuideList.Count; i++)
		{
			if(m_UnTriggerGuideList[i].m_id == guideId)
			{
				return m_UnTriggerGuideList[i];
			}
		}

		return guide;
	}

	/// <summary>
	/// Returns the first triggered Guide with this id, or null if none.
	/// </summary>
	Guide GetTriggeredGuide(int guideId)
	{
		Guide guide = null;
		
		for (int i = 0; i < m_TriggerGuideList.Count; i++)
		{
			if(m_TriggerGuideList[i].m_BaseData.m_id == guideId)
			{
				return m_TriggerGuideList[i];
			}
		}
		
		return guide;
	}

	/// <summary>
	/// Returns 0 when no guide is running.
	/// </summary>
	public int GetCurrentRunGuideId()
	{
		if (currentRunGuide != null)
		{
			return currentRunGuide.m_BaseData.m_id;
		}

		return 0;
	}

	public bool IsGuidePausing()
	{
		if (currentRunGuide != null)
		{
			return currentRunGuide.IsGuidePausing();
		}
		return false;
	}

	/// <summary>
	/// Acts only while the guide is still in the triggered pool, so repeated calls do not report
	/// again, and a null guide does nothing. RemoveAll by id also clears duplicate Guides created
	/// for the same id.
	/// </summary>
	public void ReqFinishGuide(Guide guide)
	{
		if(m_TriggerGuideList.Contains(guide))
		{
			m_TriggerGuideList.RemoveAll(data => data.m_BaseData.m_id == guide.m_BaseData.m_id);
			NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqCommonInt("updateGuide", guide.m_BaseData.m_id);
			QTAnalyticsSdk.LogCompletedTutorial(guide.m_BaseData.m_id.ToString(), guide.m_BaseData.m_desc);
			QTIGAWGameSdk.LogCompletedTutorial(guide.m_BaseData.m_id);
		}
	}

	/// <summary>
	/// Once both pools are empty, guide events are no longer handled, though the experience change
	/// listener stays registered.
	/// </summary>
	private void SetFinishGuide(Guide guide)
	{
		ReqFinishGuide(guide);

		if (m_TriggerGuideList.Count == 0 && m_UnTriggerGuideList.Count == 0)
		{
			LogicEventDispatcher.Instance.RemoveListener(LogicEventType.GuideEvent, OnGuideEvent);
		}
	}
}
