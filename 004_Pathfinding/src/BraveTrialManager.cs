/*
 * Keeps a trial entry for each owned hero whose template id is in the trial table, filled from the
 * server's per-hero log, and orders those entries for display. SetBaseData stores the server data,
 * creates or updates the entries, then calls RefreshHeroList and raises the BraveTrialData event.
 * After a fight, RefreshHeroData uses the fightID and heroID fields set elsewhere to count the
 * attempt and raise that hero's level. Start, kill and finish requests are forwarded to
 * FightNetLogic.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// Brave Trial Manager  
/// 1、管理试炼所需要的数据
/// </summary>
public class BraveTrialManager
{
	/// <summary>
	/// Must be set by SetBaseData before GetLogData or RefreshHeroData run, since both read it.
	/// </summary>
	public netData.HeroTrialData baseData;
	public List<BraveTrialHero> heroDetailList = new List<BraveTrialHero>();
	//Enter this fight
	public int fightID;
	/// <summary>
	/// Compared against template ids, not unique hero ids.
	/// </summary>
	public int heroID;
    public int lastFightHero;

	public BraveTrialManager()
	{

	}


	public void Init()
	{
	
	}

	public void OnReceiveLogicEvent(EventPackage package)
	{
		
	}

	public void SetBaseData(netData.HeroTrialData data)
	{
		baseData = data;
		List<long> list = GamePlayer.Instance.GetHeroManager().SortHeroDic;
		for (int i = 0; i < list.Count; i++) {
			// Entries are matched by unique id here, but by template id in the log and in
			// RefreshHeroData.
			if(GetBraveHero(list[i])==null)
			{
				BraveTrialHero brave = new BraveTrialHero();
				Hero hero = GamePlayer.Instance.GetHeroManager().GetHero (list [i]);
                // Heroes not in the trial table get no entry.
                if (!DataManager.Instance.HeroTrialDescContainer.m_heroIDList.Contains(hero.TempId))
                    continue;
				brave.heroData = hero;
				netData.HeroTrialData.HeroTrialLogData logData = GetLogData (hero.TempId);
				if (logData == null) {
					brave.fightNum = 0;
					brave.braveLevel = 0;
					brave.selectLevel = 0;
				} else {
					brave.fightNum = logData.cnt;
                    if (brave.braveLevel < logData.type)
                    {
                        brave.selectLevel = 0;
                    }
					brave.braveLevel = logData.type;
				}
                brave.fightLevel = brave.braveLevel;
				heroDetailList.Add(brave);
			}
			else
			{
				BraveTrialHero brave =GetBraveHero(list[i]);
				Hero hero = GamePlayer.Instance.GetHeroManager().GetHero (list [i]);
                if (!DataManager.Instance.HeroTrialDescContainer.m_heroIDList.Contains(hero.TempId))
                    continue;
				brave.heroData = hero;
				netData.HeroTrialData.HeroTrialLogData logData = GetLogData(hero.TempId);
				if (logData == null) {
					brave.fightNum = 0;
					brave.braveLevel = 0;
					brave.selectLevel = 0;
				} else {
					brave.fightNum = logData.cnt;
					brave.braveLevel = logData.type;
				}
                brave.fightLevel = brave.braveLevel;
                // A non-zero selectLevel is used once: fightLevel becomes selectLevel - 1 and
                // selectLevel is cleared. For example, selectLevel 3 gives fightLevel 2.
                if (brave.selectLevel != 0)
                {
                    brave.fightLevel = brave.selectLevel - 1;
                    brave.selectLevel = 0;
                }
                else
                {
                    brave.fightLevel = brave.braveLevel;
                }
			}
		}

		RefreshHeroList ();
		LogicEventDispatcher.Instance.SendLogicEvent (LogicEventType.BraveTrialData);	
	}

	public void RefreshHeroData()
	{
		// The attempt count is raised locally, without waiting for new server data.
		baseData.count += 1;
		netData.HeroTrialData.HeroTrialLogData logData = GetLogData (heroID);
		HeroTrialDesc heroDesc = DataManager.Instance.HeroTrialDescContainer.GetData (fightID);
		if (logData != null) {
			logData.type = heroDesc.m_type;
		}
		BraveTrialHero brave = heroDetailList.Find((BraveTrialHero obj) => {
			return obj.heroData.TempId == heroID;
		});
        // braveLevel only rises; fightLevel is set to one below the level just fought, so type 4
        // gives 3.
        if (heroDesc.m_type > brave.braveLevel)
        {
            brave.braveLevel = heroDesc.m_type;
            brave.selectLevel = 0;               
        }

        brave.fightLevel = heroDesc.m_type - 1;


	}

	public void RefreshHeroList()
	{
        if (heroDetailList != null)
        {
            List<BraveTrialHero> heroOnTeamList = new List<BraveTrialHero>();
            List<int> tempIdsOnTeam = new List<int>();
            // Collects template ids of the heroes in the PVE team.
            foreach (var item in GamePlayer.Instance.GetHeroManager().PveTeamData.Keys)
            {
                tempIdsOnTeam.Add(GamePlayer.Instance.GetHeroManager().GetHero(item).BaseData.m_tempId);

            }
            for(int i = 0; i < heroDetailList.Count; i++)
            {
                if (tempIdsOnTeam.Contains(heroDetailList[i].heroData.BaseData.m_tempId))
                {
                    heroOnTeamList.Add(heroDetailList[i]);
                }
            }
            // Team heroes are taken out, both groups are sorted by CompareHero, and the team group
            // is put back at the front.
            for(int i = 0; i < heroOnTeamList.Count; i++)
            {
                heroDetailList.Remove(heroOnTeamList[i]);
            }

            if (heroOnTeamList.Count > 1)
            {
                heroOnTeamList.Sort(CompareHero);
            }

            heroDetailList.Sort(CompareHero);


            heroDetailList.InsertRange(0, heroOnTeamList);
        }



        // While this guide runs, the entry for GetSecondHeroId is moved to the front. If none
        // matches, the method returns before the last-fought step below.
        if (GamePlayer.Instance.GetGuideManager().GetCurrentRunGuideId() == 10100)
        {
            BraveTrialHero guideHero = null;
            for(int i = 0; i < heroDetailList.Count; i++)
            {
                if (heroDetailList[i].heroData.TempId == GamePlayer.Instance.GetHeroManager().GetSecondHeroId())
                {
                    guideHero = heroDetailList[i];
                }
            }
            if (guideHero == null)
                return;
            heroDetailList.Remove(guideHero);
            heroDetailList.Insert(0,guideHero);

        }



        // The last fought hero goes to the very front, ahead of the guide hero and the team.
        if (lastFightHero != 0)
        {
            BraveTrialHero lastComeHero = null;
            for (int i = 0; i < heroDetailList.Count; i++)
            {
                if (heroDetailList[i].heroData.TempId == lastFightHero)
                {
                    lastComeHero = heroDetailList[i];
                }
            }
            if (lastComeHero == null)
                return;
            heroDetailList.Remove(lastComeHero);
            heroDetailList.Insert(0, lastComeHero);
        }
    }

	private BraveTrialHero GetBraveHero(long uid)
	{
		for (int i = 0; i <heroDetailList.Count; i++) {
			if(heroDetailList[i].heroData.Uid == uid)
			{
				return heroDetailList[i];
			}
		}
		return null;
	}

    /// <summary>
    /// Sorts descending by Color, then Star, then fightNum, then template id. For example, two
    /// heroes of equal color and star with 5 and 2 fights put the one with 5 first.
    /// </summary>
    public int CompareHero(BraveTrialHero a, BraveTrialHero b)
    {
        if (a.heroData.Color > b.heroData.Color)
            return -1;
        if (a.heroData.Color < b.heroData.Color)
            return 1;
        if (a.heroData.Star > b.heroData.Star)
            return -1;
        if (a.heroData.Star < b.heroData.Star)
            return 1;
        if (a.fightNum > b.fightNum)
            return -1;
        if (a.fightNum < b.fightNum)
            return 1;
        if (a.heroData.BaseData.m_tempId > b.heroData.BaseData.m_tempId)
            return -1;
        if (a.heroData.BaseData.m_tempId < b.heroData.BaseData.m_tempId)
            return 1;
        return 0;
    }

	/// <summary>
	/// Returns the first log whose heroId equals the template id, or null if the hero has none.
	/// </summary>
	private netData.HeroTrialData.HeroTrialLogData GetLogData(int tempId)
	{
		List<netData.HeroTrialData.HeroTrialLogData> logList = baseData.log;
		netData.HeroTrialData.HeroTrialLogData log = null;
		for (int i = 0,iMax = logList.Count; i < iMax; i++) {
			if(logList[i].heroId == tempId)
			{
				log = logList[i];
				break;
			}
		}
		return log;
	}

	/// <summary>
	/// Lookup by template id; GetBraveHero looks up by unique id instead.
	/// </summary>
	private BraveTrialHero GetTrialHero(int tempId)
	{
		BraveTrialHero hero = null;
		for (int i = 0,iMax = heroDetailList.Count; i < iMax; i++) {
			if(tempId == heroDetailList[i].heroData.TempId)
			{
				hero = heroDetailList[i];
				break;
			}
		}
		return hero;
	}

	/// <summary>
	/// Reqs the start brave trial.
	/// </summary>
	/// <param name="id">Identifier.</param>
	public void ReqStartBraveTrial(int id)
	{
		NetLogicManager.Instance.GetNetLogic<FightNetLogic>().OnStartBraveTrial(id);
	}

	public void ReqKillBraveTrial(int id)
	{
		NetLogicManager.Instance.GetNetLogic<FightNetLogic>().ReqKillHeroTrial(id);
	}

	public void ReqOverBraveTrial(int star)
	{
		NetLogicManager.Instance.GetNetLogic<FightNetLogic>().OnOverBraveTrial(star);
	}
}

public class BraveTrialHero
{
	public Hero heroData;

	/// <summary>
	/// Taken from the log's cnt, or 0 when the hero has no log.
	/// </summary>
	public int fightNum;

	/// <summary>
	/// Highest level taken from the log type, or 0 with no log. RefreshHeroData only ever raises
	/// it.
	/// </summary>
	public int braveLevel;
    /// <summary>
    /// 这个用来标记进去的难度  如果一进入界面就会从上次通关台+1 设置为上次通关台  如果一进该英雄界面 继续使用本次通关台
    /// </summary>
    public int fightLevel;
    /// <summary>
    /// 这个用来存储筛选出来的难度
    /// </summary>
    public int selectLevel;
}
