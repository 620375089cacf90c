/*
 * Keeps the player's heroes in memory, keyed both by unique id and by template id, together with
 * the hero-to-slot maps of the PVE, PVP and cross-server dispatch teams and each team's summed
 * fight value. Server data enters through Init, AddHeroData, UpdateHeroData, the team Init/Update
 * methods and UpdateEquipData. Each of these rebuilds the affected maps, recomputes fight totals
 * or attributes, re-sorts SortHeroDic and then raises a LogicEventDispatcher event so listeners
 * can refresh. The Check methods are queries that combine hero state with DataManager tables and
 * the item, equipment and function managers on GamePlayer to decide whether an upgrade action is
 * possible now. Init has to run before the team methods, because team totals and sorting look
 * every team uid up in the uid map.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using netData;
using ProtoBuf;
using ProtoBuf.Meta;

/// <summary>
/// 英雄管理器
/// 是主角角色拥有的所有英雄的集合
/// </summary>
public class HeroManager
{
    //英雄数据字典，source：服务器下发的英雄数据（此数据上不含装备数据）
    private Dictionary<long, Hero> m_HeroDic = null;
    //PVE队伍英雄字典<英雄ID，所在队伍位置>
    private Dictionary<long, int> m_PveTeamData = null;
    //PVP队伍英雄字典<英雄ID，所在队伍位置>
    private Dictionary<long, int> m_PvpTeamData = null;
    //跨服派遣队伍英雄字典<英雄ID，所在队伍位置>
    private Dictionary<long, int> m_KuaFuTeamData = null;
    //PVE总战力
    private int m_TeamPveFightValue = 0;
    //PVP总战力
    private int m_TeamPvpFightValue = 0;
    //跨服派遣总战力
    private int m_TeamKuaFuFightValue = 0;
    //英雄灵魂石对应 tempId<heroTempId，tempId>
    private Dictionary<int, int> m_SoulStoneIndex = new Dictionary<int, int>();
    //英雄表字典<tempId,heroData>
    private Dictionary<int, Hero> m_HeroList_TempId = new Dictionary<int, Hero>();
    //装备变更影响到的英雄Uid集合
    private List<long> m_EquipUpdateHeroList = new List<long>();
    /// <summary>
    /// Uids of equipment newly put on during the latest UpdateEquipData call. The list is cleared
    /// at the start of that call and sent with the HeroEquip_Update event alongside
    /// m_EquipUpdateHeroList.
    /// </summary>
    private List<long> m_SpecEquipUpdateList = new List<long>();
    //英雄列表（主英雄队伍英雄在前，其他英雄队伍英雄在后）
    private List<long> m_SortHeroDic = new List<long>();
    //pve队伍中是否拥有可操作的英雄状态标记
    private bool m_IsTeamHeroDirty = false;
    public List<long> m_nNewHeroList = new List<long>(); // 新英雄添加集合
    public bool m_bNeedUpdateTeam = false;
    /// <summary>
    /// When other code sets this before a PVE team update arrives, UpdatePveTeamData reruns
    /// JudgeTeamAvailableOperation and then resets it to false.
    /// </summary>
    public bool m_bPveChangeHero = false;
    /// <summary>
    /// Template ids of heroes gained through AddHeroData while the player already held another
    /// hero. It is emptied only after the add-hero popup is shown, so ids collected during a fight
    /// stay queued.
    /// </summary>
    public List<int> m_nNewNeedShowHeroId = new List<int>();
    public bool m_bCurShowActive = false; //正在显示中的Slot
    public int m_nCurShowIndex = 0;
    
    /// <summary>
    /// Only the uid map and the three team maps are created here; the other collections are
    /// initialised at their declarations, so every map is non-null from construction on.
    /// </summary>
    public HeroManager()
    {
        m_HeroDic = new Dictionary<long, Hero>();
        m_PveTeamData = new Dictionary<long, int>();
        m_PvpTeamData = new Dictionary<long, int>();
        m_KuaFuTeamData = new Dictionary<long, int>();
    }

    /// <summary>
    /// Each of these properties hands out the live collection itself, so a caller that adds or
    /// removes entries changes this manager's state directly.
    /// </summary>
    public Dictionary<long, Hero> HeroList
    {
        get { return m_HeroDic; }
    }

    public Dictionary<long, int> PveTeamData
    {
        get { return m_PveTeamData; }
    }

    public Dictionary<long, int> PvpTeamData
    {
        get { return m_PvpTeamData; }
    }

    public Dictionary<long, int> KuaFuTeamData
    {
        get { return m_KuaFuTeamData; }
    }

    public int TeamPveFightValue
    {
        get { return m_TeamPveFightValue; }
    }

    public int TeamPvpFightValue
    {
        get { return m_TeamPvpFightValue; }
    }

    public int TeamKuaFuFightValue
    {
        get { return m_TeamKuaFuFightValue; }
    }

    public Dictionary<int, int> SoulStoneIndex
    {
        get { return m_SoulStoneIndex; }
    }

    public Dictionary<int, Hero> HeroList_TempId
    {
        get { return m_HeroList_TempId; }
    }

    public List<long> SortHeroDic
    {
        get { return m_SortHeroDic; }
    }

    public bool IsTeamHeroDirty
    {
        get { return m_IsTeamHeroDirty; }
    }

    /// <summary>
    /// 初始化
    /// </summary>
	public void Init(List<HeroData> heroList)
    {
        // The uid map is rebuilt from scratch, but m_HeroList_TempId is not cleared. Its entries
        // are only replaced when a hero with the same template id arrives.
        m_HeroDic.Clear();
        if (heroList != null)
        {
            for (int i = 0; i < heroList.Count; i++)
            {
                Hero _hero = new Hero(heroList[i]);
                m_HeroDic[_hero.Uid] = _hero;
                // If two heroes share a template id, the one listed later wins in this map, while
                // both stay in m_HeroDic.
                m_HeroList_TempId[_hero.TempId] = _hero;
            }
        }

        // Soul-stone ids come from the static tables, not from the hero list, so this index is
        // rebuilt on every Init whatever heroes were passed.
        InitSoulStoneDic();
    }

    /// <summary>
    /// pve队伍内容发生变化，更新战力计算
    /// </summary>
    public void UpdatePveTeamFV()
    {
        // The total is reset first so the loop produces a fresh sum; a team holding heroes of
        // fight value 300, 250 and 100 ends at 650.
        m_TeamPveFightValue = 0;
        if (m_PveTeamData != null)
        {
            System.Collections.IEnumerator itor = m_PveTeamData.Keys.GetEnumerator();
            while (itor.MoveNext())
            {
                // The non-generic enumerator yields boxed keys, so Convert turns each back into
                // the long uid that GetHero(long) expects.
                long heroKey = System.Convert.ToInt64(itor.Current);
                Hero hero = GetHero(heroKey);
                m_TeamPveFightValue += hero.FightValue;
            }
        }
        // GamePlayer is notified only after the new total is stored, so it reads the updated
        // value.
        GamePlayer.Instance.SetPveFightValue();
    }
    /// <summary>
    /// pvp队伍内容发生变化，更新战力计算
    /// </summary>
    public void UpdatePvpTeamFV()
    {
        m_TeamPvpFightValue = 0;
        if (m_PvpTeamData != null)
        {
            System.Collections.IEnumerator itor = m_PvpTeamData.Keys.GetEnumerator();
            while (itor.MoveNext())
            {
                long heroKey = System.Convert.ToInt64(itor.Current);
                Hero hero = GetHero(heroKey);
                m_TeamPvpFightValue += hero.FightValue;
            }
        }
        GamePlayer.Instance.SetPvpFightValue();
    }

    /// <summary>
    /// 跨服派遣队伍内容发生变化，更新战力计算
    /// </summary>
    public void UpdateKuaFuTeamFV()
    {
        // The summation is the same as in the PVE and PVP versions, but this one ends without a
        // GamePlayer notification. Its caller sends the dispatch-team event instead.
        m_TeamKuaFuFightValue = 0;
        if (m_KuaFuTeamData != null)
        {
            System.Collections.IEnumerator itor = m_KuaFuTeamData.Keys.GetEnumerator();
            while (itor.MoveNext())
            {
                long heroKey = System.Convert.ToInt64(itor.Current);
                Hero hero = GetHero(heroKey);
                m_TeamKuaFuFightValue += hero.FightValue;
            }
        }
    }

	/// <summary>
	/// Rebuilds SortHeroDic so that PVE team members come first, each group ordered by descending
	/// fight value. Every new uid is appended at index sortIndex and compared with the earlier
	/// entries of its group; whenever it beats the entry at position a, the two positions swap, so
	/// the displaced entry moves to the tail and keeps being compared. Example: with team values
	/// 100 and 50, adding 80 gives [100,50,80]; a=0 keeps 100, and a=1 swaps to give [100,80,50].
	/// Equal values never swap, so ties keep insertion order.
	/// </summary>
	public void SortHeroList()
	{
		m_SortHeroDic.Clear();

		int sortIndex = 0;
		foreach(KeyValuePair<long,int> item in m_PveTeamData)
		{
			Hero tempHero = GetHero(item.Key);
            // The first team member needs no comparison and simply opens the list.
            if (m_SortHeroDic.Count == 0)
            {
				m_SortHeroDic.Add(item.Key);
                sortIndex += 1;
            }
            else
            {
				m_SortHeroDic.Add(item.Key);
                // The compared value stays tempHero's even after a swap has moved that hero, which
                // lets a large value bubble to the front. Inserting 200 into [100,50] swaps at a=0
                // to give [200,50,100], then at a=1 to give [200,100,50].
                for (int a = 0; a < sortIndex; a++)
				{
					if (tempHero.FightValue > GetHero(m_SortHeroDic[a]).FightValue)
					{
						long temp = m_SortHeroDic[a];
						m_SortHeroDic[a] = m_SortHeroDic[sortIndex];
						m_SortHeroDic[sortIndex] = temp;
					}
				}
                sortIndex += 1;
            }
		}

		// Non-team heroes follow the team block in m_HeroDic's enumeration order. Their comparison
		// window starts at m_PveTeamData.Count, so a stronger non-team hero never displaces a team
		// member.
		foreach(KeyValuePair<long,Hero> item in m_HeroDic)
		{
			if(!m_PveTeamData.ContainsKey(item.Key))
			{
				m_SortHeroDic.Add(item.Key);
				for (int a = m_PveTeamData.Count; a < sortIndex; a++)
				{
					if (item.Value.FightValue > GetHero(m_SortHeroDic[a]).FightValue)
					{
						long temp = m_SortHeroDic[a];
						m_SortHeroDic[a] = m_SortHeroDic[sortIndex];
						m_SortHeroDic[sortIndex] = temp;
					}
				}
				sortIndex += 1;
			}
		}
	}

    /// <summary>
    /// 初始化队伍数据
    /// </summary>
    public void InitTeamData(TeamData teamData)
    {
        // PVE data is loaded and sorted before the PVP data, because SortHeroList groups heroes
        // only by PVE membership and needs the new team in place.
        m_PveTeamData.Clear();
        for (int i = 0; i < teamData.pveTeam.Count; i++)
        {
            m_PveTeamData[teamData.pveTeam[i].heroId] = teamData.pveTeam[i].pos;
        }
        //更新战力计算
        UpdatePveTeamFV();

		// Sorting runs after the fight-value update. Both read heroes through GetHero, so every
		// team uid is expected to be in m_HeroDic by now.
		SortHeroList();

        m_PvpTeamData.Clear();
        for (int i = 0; i < teamData.pvpTeam.Count; i++)
        {
            m_PvpTeamData[teamData.pvpTeam[i].heroId] = teamData.pvpTeam[i].pos;
        }

		UpdatePvpTeamFV();

        // 派发逻辑事件
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.HeroPveTeam_Update);
        // Both events go out only after both teams and both totals are stored, so a listener to
        // either event sees a consistent pair.
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.HeroPvpTeam_Update);
    }

    /// <summary>
    /// 更新PVE队伍数据
    /// </summary>
    public void UpdatePveTeamData(TeamData teamData)
    {
        // The server message is treated as the full team: old slots are dropped rather than
        // merged, so a hero absent from pveTeam leaves the team. If a uid repeats, the later
        // position wins.
        m_PveTeamData.Clear();
        for (int i = 0; i < teamData.pveTeam.Count; i++)
        {
            m_PveTeamData[teamData.pveTeam[i].heroId] = teamData.pveTeam[i].pos;
        }

        UpdatePveTeamFV();

		SortHeroList();

        // The availability scan runs only when another part of the code has flagged a hero change,
        // so an ordinary team refresh does not re-evaluate every upgrade check.
        if (m_bPveChangeHero)
        {
            JudgeTeamAvailableOperation();
            m_bPveChangeHero = false;
        }

        // 派发逻辑事件
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.HeroPveTeam_Update);

        //猎魔英雄
        if (m_PveTeamData.Count >= 2)
        {
            // This guide step fires on every PVE update while the team holds at least two heroes,
            // not only when the count goes from one to two.
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "FinishChooseRaffleHero");
        }
    }

    /// <summary>
    /// 更新PVP队伍数据
    /// </summary>
    public void UpdatePvpTeamData(TeamData teamData)
    {
        // Replaces the PVP map wholesale, recomputes its fight total and then notifies listeners.
        // The PVE-based ordering in SortHeroList is not touched.
        m_PvpTeamData.Clear();
        for (int i = 0; i < teamData.pvpTeam.Count; i++)
        {
            m_PvpTeamData[teamData.pvpTeam[i].heroId] = teamData.pvpTeam[i].pos;
        }
        UpdatePvpTeamFV();

        // 派发逻辑事件
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.HeroPvpTeam_Update);


    }

    /// <summary>
    /// 更新跨服派遣队伍数据
    /// </summary>
    public void UpdateKuaFuTeamData(TeamData teamData)
    {
        // The map is filled from the message's pvpTeam entries, the same list UpdatePvpTeamData
        // reads, and replaced wholesale before its total is recomputed.
        m_KuaFuTeamData.Clear();
        for (int i = 0; i < teamData.pvpTeam.Count; i++)
        {
            m_KuaFuTeamData[teamData.pvpTeam[i].heroId] = teamData.pvpTeam[i].pos;
        }

        UpdateKuaFuTeamFV();

        // 派发逻辑事件
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.HeroKuaFuTeam_Update);
    }

    //初始化 灵魂石
    void InitSoulStoneDic()
    {
        // Each hero template's entry starts at 0, meaning no soul stone was found; callers pass
        // the stored value to GetItemCount as an item id. The whole item table is scanned for each
        // hero, so the cost grows with heroes times items.
        foreach (HeroDesc hero in DataManager.Instance.HeroDesContainer.HeroDecList.Values)
        {
            m_SoulStoneIndex[hero.m_tempId] = 0;
            foreach (ItemDesc item in DataManager.Instance.ItemDescContainer.ItemDescDic.Values)
            {
                if (item.m_mainType != (int)ITEM_OWN_TYPE.SOUL_STONE)
                    continue;
                // The item's attribute string must equal the template id as decimal text; template
                // 42 needs "42". If several soul-stone items match, the last one scanned is kept,
                // because continue only moves on to the next item.
                if (item.m_attrValue == hero.m_tempId.ToString())
                {
                    m_SoulStoneIndex[hero.m_tempId] = item.m_id;
                    continue;
                }
            }
        }
    }

    /// <summary>
    /// 获取英雄
    /// </summary>
    public Hero GetHero(long uid)
    {
        Hero _hero = null;
        // A missing uid yields null plus a warning log, so callers that only probe for existence
        // should use IsExistHero instead.
        if (m_HeroDic.TryGetValue(uid, out _hero) == false)
        {
            Debuger.LogWarning("HeroManager: it is not exist hero@ " + uid);
        }
        return _hero;
    }

    /// <summary>
    /// 获取英雄
    /// </summary>
    public Hero GetHero(int id)
    {
        // This overload searches by template id, not by uid, and C# picks it for any int argument;
        // passing an int where a uid was meant therefore does a template lookup. It scans every
        // hero and returns the first match in dictionary order, or null if none matches.
        System.Collections.IEnumerator itor = m_HeroDic.Values.GetEnumerator();
        while (itor.MoveNext())
        {
            Hero tempHero = itor.Current as Hero;
            if (tempHero.TempId == id)
            {
                return tempHero;
            }
        }
        return null;
    }

    /// <summary>
    /// 英雄是否真实存在
    /// </summary>
    public bool IsExistHero(long uid)
    {
        // Unlike GetHero(long), a miss here logs nothing.
        return m_HeroDic.ContainsKey(uid);
    }

    /// <summary>
    /// 判断主角是否拥有某id英雄
    /// </summary>
    public bool IsExistHeroById(int id)
    {
        // Scans all owned heroes and compares template ids. It reads m_HeroDic rather than
        // m_HeroList_TempId, which can still hold entries that Init did not clear.
        System.Collections.IEnumerator itor = m_HeroDic.Values.GetEnumerator();
        while (itor.MoveNext())
        {
            Hero curHero = itor.Current as Hero;
            if (curHero.TempId == id)
                return true;
        }
        return false;
    }

    /// <summary>
    /// 更新英雄等级
    /// </summary>
    public void UpdateHeroLv(long uid, int lv)
    {
        // An unknown uid is skipped with only GetHero's warning, and no level-up event is sent.
        Hero _hero = GetHero(uid);
        if (_hero != null)
        {
            _hero.UpdateLevel(lv);
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Hero_LevelUp);
        }
    }

    /// <summary>
    /// 更新英雄经验
    /// 经验可能升级
    /// </summary>
    public void UpdateHeroExp(long uid, int lv, long exp)
    {
        // Checking the map first avoids GetHero's warning for uids this client does not hold. The
        // event carries the uid so listeners can refresh just that hero.
        if(m_HeroDic.ContainsKey(uid))
        {
            Hero _hero = GetHero(uid);
			if(_hero != null)
            {
                _hero.UpdateExp(lv, exp);
                LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Hero_ExpUpdate,uid);
            }
        }
    }

    /// <summary>
    /// 英雄星级变化
    /// </summary>
    public void UpdateHeroStar(long uid, int star)
    {
        Hero _hero = GetHero(uid);        
        if (_hero != null)
        {
            // Two events follow the star change: the general star-up notice and a guide event that
            // carries the new star count.
            _hero.UpdateStar(star);
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Hero_StarUp);
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "HeroStarUp", star);
        }
    } 

    /// <summary>
    /// 服务器下发的hero数据操作（添加）
    /// </summary>
    public void AddHeroData(List<HeroData> heroList)
    {
        // Each incoming hero replaces any existing entry with the same uid rather than merging
        // with it. Its uid is also recorded in m_nNewHeroList until ClearNewList runs.
        int size = heroList.Count;
        List<Hero> tList = new List<Hero>();
        for (int i = 0; i < size; i++)
        {
            Hero _hero = new Hero(heroList[i]);
            m_HeroDic[_hero.Uid] = _hero;
            m_HeroList_TempId[_hero.TempId] = _hero;
            tList.Add(_hero);
            m_nNewHeroList.Add(_hero.Uid);
            // The count is taken after insertion, so the first hero an empty roster receives is
            // not queued for display, while every later one is.
            if (m_HeroDic.Count > 1)
                m_nNewNeedShowHeroId.Add(_hero.TempId);
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "HeroStarUp", _hero.Star);
        }
		// Sorting before the event means listeners to HeroList_Add read a SortHeroDic that already
		// has the new heroes in place.
		SortHeroList();

        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.HeroList_Add);

        // No popup is shown while there is only one hero in total or a fight is running; in both
        // cases m_nNewNeedShowHeroId keeps its queued ids. tList is empty only when heroList was
        // empty, because every entry adds one hero.
        if (m_SortHeroDic.Count == 1 || GameMain.Instance.IsGameState<GameFight>())
        {
            return;
        }
        else if (tList == null || tList.Count == 0)
        {
            return;
        }
        else
        {
            // The popup receives only the Hero objects from this call, and the display queue is
            // emptied afterwards.
            RichPopManager.Instance.PopAddHeroList(tList);
            m_nNewNeedShowHeroId.Clear();
        }
    }

    /// <summary>
    /// 服务器下发的hero数据操作（更新）
    /// </summary>
    public void UpdateHeroData(List<HeroData> heroList)
    {
        int size = heroList.Count;
        for (int i = 0; i < size; i++)
        {
            // Only heroes that GetHero finds are refreshed; other entries are skipped, so this
            // path never adds heroes. The existing Hero object is re-initialised in place, so
            // references held elsewhere see the new data.
            Hero _hero = GetHero(heroList[i].id);
            if (_hero != null)
            {
                _hero.Init(heroList[i]);
                m_HeroDic[_hero.Uid] = _hero;
                m_HeroList_TempId[_hero.TempId] = _hero;
            }
        }
		// Fight values may have changed, so the order is rebuilt before listeners receive
		// HeroList_Update.
		SortHeroList();

        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.HeroList_Update);
    }

    /// <summary>
    /// 穿装备，脱装备
    /// 装备字典数据发生变化
    /// </summary>
    public void UpdateEquipData(List<HeroEuqipSetData.ChangeData> updateList)
    {
        // Applies server equipment changes slot by slot, keeps each item's owner in step with the
        // hero's EquipData and EquipBaseData, and then recomputes attributes once per touched
        // hero.
        int size = updateList.Count;
        Hero hero = null;
        List<Hero> heroList = new List<Hero>();
        EquipManager equipManager = GamePlayer.Instance.GetEquipManager();

        // Both lists are reset on each call, so HeroEquip_Update listeners see only this batch's
        // heroes and equipment.
        m_EquipUpdateHeroList.Clear();
        m_SpecEquipUpdateList.Clear();

        for (int i = 0; i < size; i++)
        {
            hero = GetHero(updateList[i].id);
            // heroList removes duplicate heroes so each is recalculated once.
            // m_EquipUpdateHeroList records the uid once per change entry and can hold it more
            // than once.
            if (!heroList.Contains(hero))
                heroList.Add(hero);

            m_EquipUpdateHeroList.Add(hero.Uid);
            int need = updateList[i].equipList.Count;
            for (int j = 0; j < need; j++)
            {
                int pos = updateList[i].equipList[j].pos;
                long uid = updateList[i].equipList[j].equipId;

                // An equipId of 0 empties the slot. A non-zero id that EquipManager does not know
                // is ignored, and the slot keeps its current value.
                if (uid != 0)
                {
                    //装备存在会更新
                    if (equipManager.IsExistEquip(uid) == true)
                    {
                        // The previous occupant loses its owner before the new item is assigned.
                        // If the same item is sent for its own slot again, it goes to owner 0 and
                        // then back to this hero, ending owned as before.
                        if (hero.EquipData != null && hero.EquipData.ContainsKey(pos) && hero.EquipData[pos] != 0)
                        {
                            //之前有装备脱掉该装备
                            Equip _eqip = equipManager.GetEquip(hero.EquipData[pos]);
                            _eqip.SetOwner(0);
                        }
                        Equip equip = equipManager.GetEquip(uid);
                        hero.EquipData[pos] = uid;
                        // Both maps are written together: EquipData holds the equipment uid and
                        // EquipBaseData its template id. Other checks read EquipData and expect 0
                        // for an empty slot.
                        hero.EquipBaseData[pos] = equip.TempId;
                        equip.SetOwner(hero.Uid);
                        m_SpecEquipUpdateList.Add(uid);
                    }
                }
                else
                {
                    // Emptying a slot writes 0 into both maps; the removed item's owner is not
                    // changed on this path.
                    if(hero.EquipData != null && hero.EquipData.ContainsKey(pos) && hero.EquipData[pos] != 0)
                    {
                        //脱掉装备
                        hero.EquipData[pos] = 0;
                        hero.EquipBaseData[pos] = 0;
                    }
                }
            }
        }

        // Attributes are recalculated only after all slots are applied, so a hero with several
        // changed slots is recalculated once.
        for(int i = 0; i < heroList.Count; i++)
        {
            heroList[i].CalcOriginAttr();
            heroList[i].UpdateHeroSumAttr(true, false);
        }

        // Equipment order is refreshed after every owner has been set and before the event goes
        // out.
        equipManager.RefreshEquipSort();
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.HeroEquip_Update, m_EquipUpdateHeroList, m_SpecEquipUpdateList);
    }

    //全体刷新
    public void UpdateAllHeroAttr()
    {
        // Every hero's base and summed attributes are recomputed first, then the list is re-sorted
        // and all three team totals are recomputed. This order is needed because sorting and
        // totals read the fight values just updated.
        System.Collections.IEnumerator itor = m_HeroDic.Values.GetEnumerator();
        while (itor.MoveNext())
        {
            Hero hero = itor.Current as Hero;
            hero.CalcOriginAttr();
            hero.EasilyUpdateSumAttr();
        }
		SortHeroList();

        UpdatePveTeamFV();
        UpdatePvpTeamFV();
        UpdateKuaFuTeamFV();
    }

    /// <summary>
    /// 判断英雄是否还可进行升级操作(moneyLimit=false时不需要判断金币是否足以升级)
    /// </summary>
    public bool CheckEnableLevelUp(Hero hero, bool moneyLimit = false)
    {
        // Returns false whenever the level-up function is locked, whatever items are held.
        if (GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.HeroLevelUp) == false)
        {
            return false;
        }
        //不能超过上限
        if (hero.Level < GamePlayer.Instance.Lv && DataManager.Instance.HeroUpDescContainer.GetHeroUpData(hero.Level) != null)
        {
            // Reached only while the hero is below the player's level and a level-up row exists
            // for the hero's current level. The counts of four item templates are summed, each
            // only if the player meets that item's m_reqLv. For example, holding 0, 3, 0 and 0 of
            // them gives 3, which returns true.
            ItemManager item = GamePlayer.Instance.GetItemManager();
            int tid1 = 80001, tid2 = 80002, tid3 = 80003, tid4 = 80004;
            ItemDesc itemDesc = DataManager.Instance.ItemDescContainer.GetItemData(tid1);
            ItemDesc itemDesc2 = DataManager.Instance.ItemDescContainer.GetItemData(tid2);
            ItemDesc itemDesc3 = DataManager.Instance.ItemDescContainer.GetItemData(tid3);
            ItemDesc itemDesc4 = DataManager.Instance.ItemDescContainer.GetItemData(tid4);
            int count = 0;
            if(GamePlayer.Instance.Lv >= itemDesc.m_reqLv)
                count += item.GetItemCount(tid1);
            if (GamePlayer.Instance.Lv >= itemDesc2.m_reqLv)
                count += item.GetItemCount(tid2);
            if (GamePlayer.Instance.Lv >= itemDesc3.m_reqLv)
                count += item.GetItemCount(tid3);
            if (GamePlayer.Instance.Lv >= itemDesc4.m_reqLv)
                count += item.GetItemCount(tid4);

            if (count > 0)
                return true;
        }
        return false;
    }

    //判断是否有装备
    public bool CheckHeroHaveEquip(Hero hero)
    {
        // Returns true at the first slot holding a non-zero equipment uid. A hero whose slots all
        // hold 0, or who has no slots, returns false.
        System.Collections.IEnumerator itor = hero.EquipData.Values.GetEnumerator();
        while (itor.MoveNext())
        {
            long tempId = (long)itor.Current;
            if (tempId != 0)
                return true;
        }
        return false;
    }

    /// <summary>
    /// 获取本身英雄能穿戴的其他英雄的足够好的装备
    /// </summary>
    public List<long> GetEnableWearEquipInOtherHero(long selfUid, long OtherUid)
    {
        // Returns an empty list when either uid is unknown. Otherwise it lists, in the other
        // hero's slot enumeration order, each equipped item that EquipManager accepts for this
        // hero.
        List<long> resultList = new List<long>();

        Hero hero = GetHero(selfUid);
        Hero curHero = GetHero(OtherUid);
        if (hero == null || curHero == null)
            return resultList;

        EquipManager equipManager = GamePlayer.Instance.GetEquipManager();
        System.Collections.IEnumerator itor = curHero.EquipData.Values.GetEnumerator();
        while (itor.MoveNext())
        {
            long tempId = (long)itor.Current;
            if (tempId != 0)
            {
                if(equipManager.CheckEquipEnableWearByHero(tempId,hero))
                    resultList.Add(tempId);
            }
        }

        return resultList;
    }

    /// <summary>
    /// 判断英雄是否能进阶
    /// </summary>
    public bool CheckEnableRankUp(Hero hero)
    {
        if (GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.HeroStarUp) == false)
        {
            return false;
        }

        // time scales the stone cost by the hero's awakening; with m_need 10 and time 2, 20 soul
        // stones are required.
        int time = UIHelper.GetRankUpTimeByAwoke(hero.Awoke);

        int heroLv = DataManager.Instance.HeroStarDescContainer.GetHeroStarData(hero.Rank).m_lv;
        // This first gate applies to every rank: enough soul stones, hero level at least the row's
        // m_lv, and Star below 10. m_SoulStoneIndex must hold the hero's template id.
        if (GamePlayer.Instance.GetItemManager().GetItemCount(m_SoulStoneIndex[hero.TempId]) >= DataManager.Instance.HeroStarDescContainer.GetHeroStarData(hero.Rank).m_need * time
            && hero.Level >= heroLv && hero.Star < 10)
        {
            // Ranks where Rank+1 is a multiple of 3 pass on the first gate alone. Rank 2 gives 3
            // and returns true, while Rank 0 or 1 also needs the upgrade item and a qualifying
            // piece of equipment.
            if ((hero.Rank + 1) % 3 != 0)
            {
                //灵魂石
                int ssbId = GamePlayer.Instance.GetHeroManager().SoulStoneIndex[hero.BaseData.m_tempId];
                int soulCore = GamePlayer.Instance.GetItemManager().GetItemCount(ssbId);
                HeroStarDesc starData = DataManager.Instance.HeroStarDescContainer.GetHeroStarData(hero.Rank);
                int needSoulStone = starData.m_need * time;

                //进阶石
                int upBaseId = 70012;
                int upItem = GamePlayer.Instance.GetItemManager().GetItemCount(upBaseId);
                // The upgrade-item requirement is scaled by the same awakening multiplier as the
                // stones.
                int needUpItem = starData.m_upItem * time;

                int lv = starData.m_lv;
                int needArmyType = 0;
                int needQulity = 0;
                int needStar = 0;
                // Each m_needEquip entry is read as army type, quality and star. The last entry
                // matching the hero's army type wins, and if none matches, all three stay 0.
                for (int i = 0; i < starData.m_needEquip.Length; i++)
                {
                    int armyType = starData.m_needEquip[i].GetIntValue(0);
                    if (armyType == hero.BaseData.m_armyType)
                    {
                        needArmyType = armyType;
                        needQulity = starData.m_needEquip[i].GetIntValue(1);
                        needStar = starData.m_needEquip[i].GetIntValue(2);
                    }
                }
                // GetEquipListByType has to return at least one piece of equipment meeting the
                // type, quality and star found above.
                if (soulCore >= needSoulStone && hero.Level >= lv && upItem >= needUpItem
                    && GamePlayer.Instance.GetEquipManager().GetEquipListByType(needArmyType, needQulity, needStar, true).Count > 0)
                {
                    return true;
                }
            }
            else
            {
                return true;
            }
        }
        return false;
    }


    /// <summary>
    /// 判断英雄是否能觉醒
    /// </summary>
    public bool CheckHeroEnableAwoke(long heroUid)
    {
        Hero hero = GetHero(heroUid);
        if (hero != null)
        {
            // A black colour, an awakening count at the configured maximum, or a rank below what
            // the colour needs each refuse at once.
            int nRankNeed = DataManager.Instance.HeroAwokeDescContainer.GetNeedRank(hero.Color);
            if (hero.Color == (int)HERO_COLOR.BLACK)
            {
                return false;
            }
            if (hero.Awoke >= VersionDifferenceConstantManager.Instance.GetHeroAwokeMaxTime())
            {
                return false;
            }
            if (hero.Rank < nRankNeed)
            {
                return false;
            }
            // bIsCanAwoke becomes true as soon as any requirement falls short, so true here means
            // the hero cannot awaken.
            bool bIsCanAwoke = false;
            int nColor = hero.Color;
            HeroAwokeDesc desc = DataManager.Instance.HeroAwokeDescContainer.GetData(nColor);
            int nSoulId = GamePlayer.Instance.GetHeroManager().SoulStoneIndex[hero.TempId];
            int nSoulNeed = desc.m_needSoul;
            int nAwokeId = hero.BaseData.m_awoke;
            int nAwokeNeed = desc.m_needAwoke;
            string[] materarr = desc.m_awokeMaterial;
            // Two fixed checks come first, soul stones at i 0 and the template's awakening item at
            // i 1, then one check per material string. With two materials the loop runs four
            // times.
            int nCount = materarr.Length + 2;
            for (int i = 0; i < nCount; i++)
            {
                if (i == 0)
                {
                    int nSoul = GamePlayer.Instance.GetItemManager().GetItemCount(nSoulId);
                    bIsCanAwoke |= (nSoul < nSoulNeed) ? true : false;
                }
                else if (i == 1)
                {
                    int nAwoke = GamePlayer.Instance.GetItemManager().GetItemCount(nAwokeId);
                    bIsCanAwoke |= (nAwoke < nAwokeNeed) ? true : false;
                }
                else
                {
                    // A material string gives the item id at index 0 and the required amount at
                    // index 2; index 1 is not read.
                    int id = materarr[i - 2].GetIntValue(0);
                    int value1 = materarr[i - 2].GetIntValue(2);
                    int nCurM = GamePlayer.Instance.GetItemManager().GetItemCount(id);
                    bIsCanAwoke |= (nCurM < value1) ? true : false;
                }
            }
            if (bIsCanAwoke)
            {
                return false;
            }

        }
        else
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// 判断英雄主技能是否可以进阶
    /// </summary>
    public bool CheckHeroEnableStarUp(int id)
    {
        int heroId = id;
        // The template id must be a key of HeroList_TempId, because the indexer is used without a
        // ContainsKey check.
        Hero hero = GamePlayer.Instance.GetHeroManager().HeroList_TempId[heroId];
        if (hero != null)
        {
            HeroStarDesc starData = DataManager.Instance.HeroStarDescContainer.GetHeroStarData(hero.Rank);
            if (starData != null)
            {
                // Rows with m_need 0 never pass here; CheckHeroEnableRankUp accepts only those
                // rows.
                if (starData.m_need != 0)
                {
                    int time = UIHelper.GetRankUpTimeByAwoke(hero.Awoke);
                    // The ItemDesc is looked up only to take its m_id, which is the same
                    // soul-stone id stored in the index.
                    ItemDesc soulStone = DataManager.Instance.ItemDescContainer.GetItemData(GamePlayer.Instance.GetHeroManager().SoulStoneIndex[hero.TempId]);
                    int have = GamePlayer.Instance.GetItemManager().GetItemCount(soulStone.m_id);
                    // For example, with m_need 15 and an awakening multiplier of 1, the hero needs
                    // 15 stones and the row's level.
                    if (have >= starData.m_need * time && hero.Level >= starData.m_lv)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 判读根据相应技能卡及等级是否可进阶
    /// </summary>
    public bool CheckHeroEnableRankUp(int id)
    {
        int heroId = id;
        Hero hero = GamePlayer.Instance.GetHeroManager().HeroList_TempId[heroId];
        if (hero != null)
        {
            HeroStarDesc starData = DataManager.Instance.HeroStarDescContainer.GetHeroStarData(hero.Rank);
            if (starData != null)
            {
                if (starData.m_need != 0)
                {
                    // Ranks that cost soul stones belong to CheckHeroEnableStarUp, so this check
                    // refuses them.
                    return false;

                }
                else
                {

                    // Unlike CheckEnableRankUp, the army type always comes from the hero; if no
                    // m_needEquip entry matches, quality and star stay 0.
                    int needArmyType = hero.BaseData.m_armyType;
                    int needQulity = 0;
                    int needStar = 0;
                    for (int i = 0; i < starData.m_needEquip.Length; i++)
                    {
                        int armyType = starData.m_needEquip[i].GetIntValue(0);
                        if (armyType == needArmyType)
                        {
                            needQulity = starData.m_needEquip[i].GetIntValue(1);
                            needStar = starData.m_needEquip[i].GetIntValue(2);
                        }
                    }
                    {
                        // At least one matching piece of equipment and the row's level are both
                        // required.
                        List<long> tList = GamePlayer.Instance.GetEquipManager().GetEquipListByType(needArmyType, needQulity, needStar, true);
                        if (tList.Count > 0 && hero.Level >= starData.m_lv)
                            return true;
                        else
                            return false;
                    }
                }

            }
        }
        return false;
    }

    /// <summary>
    /// 判断英雄是否还可进行淬炼操作（如果有 but don't enough money 也判定为可以淬炼）
    /// </summary>
    public bool CheckEquipEnableIntensify(Hero hero, bool moneyLimit = false)
    {
        // With moneyLimit false only the enhancement level is checked; with true the player must
        // also have enough coins.
        if (GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.EquipStrength) == false)
        {
            return false;
        }

        EquipManager equipManager = GamePlayer.Instance.GetEquipManager();
        System.Collections.IEnumerator itor = hero.EquipData.Values.GetEnumerator();
        while (itor.MoveNext())
        {
            long tempId = (long)itor.Current;
            // Empty slots hold 0, which IsExistEquip rejects, so only real equipment is examined.
            if (equipManager.IsExistEquip(tempId))
            {
                Equip tempEquip = equipManager.GetEquip(tempId);
                //还没淬炼满
                if (tempEquip.IntenLv < GamePlayer.Instance.Lv)
                {
                    if (moneyLimit == false)
                    {
                        return true;
                    }
                    else if (GamePlayer.Instance.Coin >= (tempEquip.IntenLv + 1) * 120)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 检查英雄的装备是否还可以换装操作（有比目前穿戴的装备能力更好则认为可以换装操作）
    /// </summary>
    public bool CheckEquipEnableChange(Hero hero)
    {
        EquipManager equipManager = GamePlayer.Instance.GetEquipManager();
        // A hero without an EquipData map returns false. Each existing item is passed to
        // EquipManager's comparison, and the first positive answer ends the scan.
        if (hero.EquipData != null)
        {
            System.Collections.IEnumerator itor = hero.EquipData.Values.GetEnumerator();
            while (itor.MoveNext())
            {
                long tempId = (long)itor.Current;
                if (equipManager.IsExistEquip(tempId))
                {
                    Equip tempEquip = equipManager.GetEquip(tempId);
                    if (tempEquip == null) continue;
                    if (equipManager.CheckEquipShouldChange(tempEquip, hero))
                        return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 获取英雄对应灵魂石
    /// </summary>
    private int GetHeroSoulStone(Hero hero)
    {
        // Although the local variable is named equipManager, it holds the item manager; a null
        // manager yields 0.
        ItemManager equipManager = GamePlayer.Instance.GetItemManager();
        if (equipManager == null)
        {
            return 0;
        }
        // Returns the count of the first owned soul-stone item whose attribute text matches the
        // hero's template id, or 0 if none is owned.
        System.Collections.IEnumerator itor = equipManager.ItemDic.Values.GetEnumerator();
        while (itor.MoveNext())
        {
            Item item = itor.Current as Item;
            if (item.BaseData.m_mainType == (int)ITEM_OWN_TYPE.SOUL_STONE && item.BaseData.m_attrValue == hero.BaseData.m_tempId.ToString())
                return equipManager.GetItemCount(item.TempId);
        }
        return 0;
    }

    /// <summary>
    /// 判断队伍是否还拥有可操作的英雄
    /// </summary>
    public void JudgeTeamAvailableOperation()
    {
        // Only PVE team heroes are scanned. The checks short-circuit, so a later check runs only
        // when all earlier ones failed.
        System.Collections.IEnumerator itor = m_PveTeamData.Keys.GetEnumerator();
        while (itor.MoveNext())
        {
            long uid = (long)itor.Current;
            Hero hero = GetHero(uid);
            if (hero != null)
            {
                //升级
                if (CheckEnableLevelUp(hero, false) 
                //进阶
                || CheckEnableRankUp(hero)
                //换装
                || CheckEquipEnableChange(hero)
                //淬炼
                || CheckEquipEnableIntensify(hero, false)
                || CheckInnateSkillEnableOperate(hero)
				|| CheckHeroExistEnableOpSkill(hero))
                {
                    // The flag is raised here and lowered by ClearTeamHeroDirty. The event fires
                    // once per qualifying hero, because continue moves on to the next hero.
                    m_IsTeamHeroDirty = true;
                    LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Hero_Operation_Available);
                    continue;
                }
            }
        }
    }

    /// <summary>
    /// 检查英雄的先天技能是否还有可操作
    /// </summary>
    public bool CheckInnateSkillEnableOperate(Hero hero)
    {
        if (GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.InnateSkill) == false)
        {
            return false;
        }
		if (hero.TempInnateSkillData == null)
		{
			return false;
		}
        for (int i = 0; i < hero.TempInnateSkillData.Count; i++)
        {
            InnateDesc desc = null;
            int tempId = hero.TempInnateSkillData[i];
            int lv = 0;
            // An innate skill that has not been learned counts as level 0.
            if (hero.InnateSkillData.ContainsKey(tempId))
            {
                lv = hero.InnateSkillData[tempId].Level;
            }

            // A skill is considered only at star 3 or above and below level 10. The row for
            // (tempId, current level) gives the hero level needed and a cost string read as item
            // id, then count.
            if (hero.Star >= 3 && lv < 10)
            {
                desc = DataManager.Instance.InnateDescContainer.GetData(tempId, lv);
                int lvNeed = desc.m_heroLv;
                if (hero.Level >= lvNeed)
                {
                    int itemId = desc.m_item.GetIntValue(0);
                    int needValue = desc.m_item.GetIntValue(1);
                    int curValue = GamePlayer.Instance.GetItemManager().GetItemCount(itemId);

                    if (curValue >= needValue)
                    {
                        // The first affordable skill ends the scan with true.
                        return true;
                    }
                }
            }
        }

        return false;
    }

    //判断主角已拥有英雄中是否存在先天技能已生效的
    public bool CheckExistHeroHasStudyInnateSkill()
    {
        if (GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.InnateSkill) == false)
        {
            return false;
        }
        // Heroes are walked in sorted order, PVE team first.
        for (int i = 0; i < m_SortHeroDic.Count; i++)
        {
            Hero hero = GetHero(m_SortHeroDic[i]);
            // A hero without a template list ends the whole scan with false, so heroes after it in
            // the order are not examined.
            if (hero.TempInnateSkillData == null)
            {
                return false;
            }
            for (int j = 0; j < hero.TempInnateSkillData.Count; j++)
            {
                int tempId = hero.TempInnateSkillData[j];
                int lv = 0;
                if (hero.InnateSkillData.ContainsKey(tempId))
                {
                    lv = hero.InnateSkillData[tempId].Level;
                }

                // Any innate skill above level 0 on any examined hero gives true.
                if (lv > 0)
                {
                    return true;
                }
            }
        }
        return false;
    }

    //判断主角已拥有英雄的先天技能是否存在未被学习的
    public bool CheckExistHeroStudyInnateSkill()
    {
        // True when at least one hero in sorted order has an innate skill it can learn now.
        if (GetHeroCanStudyInnateSkill() != null)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Returns the first hero in SortHeroDic order that passes CheckInnateSkillEnableStudy, so PVE
    /// team members are found first; returns null if none passes.
    /// </summary>
    public Hero GetHeroCanStudyInnateSkill()
    {
        for (int i = 0; i < m_SortHeroDic.Count; i++)
        {
            Hero hero = GetHero(m_SortHeroDic[i]);
            if (CheckInnateSkillEnableStudy(hero))
            {
                return hero;
            }
        }
        return null;
    }

    /// <summary>
    /// 检查英雄是否有未学习的先天技能
    /// </summary>
    public bool CheckInnateSkillEnableStudy(Hero hero)
    {
        if (GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.InnateSkill) == false)
        {
            return false;
        }
		if (hero.TempInnateSkillData == null)
		{
			return false;
		}
        for (int i = 0; i < hero.TempInnateSkillData.Count; i++)
        {
            InnateDesc desc = null;
            int tempId = hero.TempInnateSkillData[i];
            int lv = 0;
            if (hero.InnateSkillData.ContainsKey(tempId))
            {
                lv = hero.InnateSkillData[tempId].Level;
            }

            // The first skill found already learned ends the check with false, even if a later
            // skill could be learned. An unlearned, affordable skill earlier in the list returns
            // true before that point.
            if (lv > 0)
            {
                //已学习
                return false;
            }
            // Learning requires star 3 or any awakening, while CheckInnateSkillEnableOperate
            // requires star 3.
            if (hero.Star >= 3 || hero.Awoke>0)
            {
                // lv is 0 here, so the level-0 row holds the cost of first learning.
                desc = DataManager.Instance.InnateDescContainer.GetData(tempId, lv);
                int lvNeed = desc.m_heroLv;
                if (hero.Level >= lvNeed)
                {
                    int itemId = desc.m_item.GetIntValue(0);
                    int needValue = desc.m_item.GetIntValue(1);
                    int curValue = GamePlayer.Instance.GetItemManager().GetItemCount(itemId);

                    if (curValue >= needValue)
                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// 检查主角英雄的技能是否可操作（技能升级）
    /// </summary>
    public bool CheckHeroExistEnableOpSkill(Hero hero)
    {
        // True when any of the hero's skills can be levelled; a null SkillData gives false.
        if (hero.SkillData != null)
        {
            foreach (var item in hero.SkillData)
            {
                if (CheckSkillEnableLevelUp(item.Value, hero))
                    return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 检查英雄技能是否可升级
    /// </summary>
    public bool CheckSkillEnableLevelUp(Skill skill, Hero hero)
    {
        ItemDesc needsoulStone = null;
        // The upgrade item depends on the hero's army type 1 to 4; any other army type leaves
        // needsoulStone null.
        switch (hero.BaseData.m_armyType)
        {
            case 1: needsoulStone = DataManager.Instance.ItemDescContainer.GetItemData(30001); break;
            case 2: needsoulStone = DataManager.Instance.ItemDescContainer.GetItemData(30002); break;
            case 3: needsoulStone = DataManager.Instance.ItemDescContainer.GetItemData(30003); break;
            case 4: needsoulStone = DataManager.Instance.ItemDescContainer.GetItemData(30004); break;
        }

        // A skill stops qualifying once LogList holds 9 entries. With 3 entries, cost row 4 gives
        // the count needed.
        if (GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.HeroSkillUp) && skill.LogList.Count < 9)
        {
            int haveNum = GamePlayer.Instance.GetItemManager().GetItemCount(needsoulStone.m_id);
            int needNum = DataManager.Instance.SkillUpDescContainer.GetData(skill.LogList.Count + 1).m_num;
            if (haveNum >= needNum)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 检查英雄技能是否可激活
    /// </summary>
    public bool CheckSkillEnableActivate(Hero _hero, int skillTempId)
    {
        SkillDesc skillDesp = DataManager.Instance.SkillDescContainer.GetData(skillTempId, 1);
        // A skill the hero already has, or one without a level-1 description, cannot be activated.
        if (_hero.SkillData.ContainsKey(skillTempId))
        {
            return false;
        }
        if (skillDesp == null)
        {
            return false;
        }
        // The star needed is 1 by default, 2 for the second slot and 4 for the third; any
        // awakening skips the star requirement.
        int star = 1;
        if (skillDesp.m_nIsBig == (int)HeroSkillSlotType.SECOND_SKILL)
        {
            star = 2;
        }
        else if (skillDesp.m_nIsBig == (int)HeroSkillSlotType.THIRD_SKILL)
        {
            star = 4;
        }

        if (_hero.Star >= star || _hero.Awoke > 0)
        {
            ItemDesc needsoulStone = null;
            // The activation item also follows army type 1 to 4, but with different item ids from
            // those in CheckSkillEnableLevelUp.
            switch (_hero.BaseData.m_armyType)
            {
                case 1: needsoulStone = DataManager.Instance.ItemDescContainer.GetItemData(20001); break;
                case 2: needsoulStone = DataManager.Instance.ItemDescContainer.GetItemData(20002); break;
                case 3: needsoulStone = DataManager.Instance.ItemDescContainer.GetItemData(20003); break;
                case 4: needsoulStone = DataManager.Instance.ItemDescContainer.GetItemData(20004); break;
            }
            int haveNum = 0;
            haveNum = GamePlayer.Instance.GetItemManager().GetItemCount(needsoulStone.m_id);
            // Only the second slot uses the SECOND values for item count and chapter; every other
            // slot uses the THIRD values.
            int needNum = (skillDesp.m_nIsBig == (int)HeroSkillSlotType.SECOND_SKILL)?(int)HeroSkillLevevlUpType.SECOND_SKILL_TYPE:(int)HeroSkillLevevlUpType.THIRD_SKILL_TYPE;
            int nbattleNum = (skillDesp.m_nIsBig == (int)HeroSkillSlotType.SECOND_SKILL) ? (int)HeroSkillBattleLevelType.SECOND_SKILL_TYPE : (int)HeroSkillBattleLevelType.THIRD_SKILL_TYPE;
            int curBattleLevel = GamePlayer.Instance.GetPveLevelManager().GetChapter();
            // Both the current PVE chapter and the item count must reach their thresholds.
            if (curBattleLevel >= nbattleNum)
            {
                if (haveNum >= needNum)
                {
                    return true;
                }
            }
            return false;
        }
        return false;
    }

    /// <summary>
    /// 判断某英雄是否为PVE队伍英雄
    /// </summary>
    public bool IsInPVETeam(long uid)
    {
        return m_PveTeamData.ContainsKey(uid);
    }

    /// <summary>
    /// 判断某英雄是否为PVE队伍英雄（id）
    /// </summary>
    public bool IsInPVETeam(int id)
    {
        // The int overload finds the hero by template id, then checks team membership by that
        // hero's uid.
        Hero tempHero = GetHero(id);
        if (tempHero != null)
            return IsInPVETeam(tempHero.Uid);
        return false;
    }

    /// <summary>
    /// 设置英雄抽卡数据
    /// </summary>
    public void SetHeroBuyData(HeroBuyData data)
    {
        // Server entries become HeroBuy objects in the same order, including the change flag, and
        // go out in one Hero_Buy event.
        List<HeroBuy> list = new List<HeroBuy>();
        for (int i = 0, imax = data.list.Count; i < imax; ++i)
        {
            HeroBuy _hero = new HeroBuy();
			_hero.type = data.list[i].type;
			_hero.id = data.list[i].id;
            _hero.num = data.list[i].num;
            _hero.star = data.list[i].star;
            _hero.needChange = data.list[i].change;
            list.Add(_hero);
        }
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Hero_Buy, list);
    }

    /// <summary>
    /// 设置自由出兵寻宝英雄数据
    /// </summary>
    public void SetHeroFreeData(HeroBuyData data)
    {
        // Uses the same conversion and the same event as SetHeroBuyData, but needChange keeps its
        // default value.
        List<HeroBuy> list = new List<HeroBuy>();
        for (int i = 0, imax = data.list.Count; i < imax; ++i)
        {
            HeroBuy _hero = new HeroBuy();
            _hero.type = data.list[i].type;
            _hero.id = data.list[i].id;
            _hero.num = data.list[i].num;
            _hero.star = data.list[i].star;
            list.Add(_hero);
        }
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Hero_Buy, list);
    }

    /// <summary>
    /// 清理掉pve队伍中是否拥有可操作的英雄状态标记
    /// </summary>
    public void ClearTeamHeroDirty()
    {
        // Lowers the flag raised by JudgeTeamAvailableOperation.
        m_IsTeamHeroDirty = false;
    }

    public void ClearNewList()
    {
        // Empties the uids collected by AddHeroData; m_nNewNeedShowHeroId is a separate list and
        // is not touched.
        m_nNewHeroList.Clear();
    }

    public void ShowTalentView(Hero hero)
    {
        // Force-sends the event typed to TalentView, with the hero as its argument.
        LogicEventDispatcher.Instance.SendLogicEventForce<TalentView>(LogicEventType.Talent_Show, hero);
    }

    public void ShowAwakenView(Hero hero)
    {
        LogicEventDispatcher.Instance.SendLogicEventForce<HeroAwakenView>(LogicEventType.Awaken_Show, hero);
    }

    //判断是否可以使用白秘宝
    public bool CanHeroUseExpWhiteItem(int tempId)
    {
        // tempId goes to GetHero(int), so this is a template lookup; an unowned template gives
        // false.
        Hero hero = GetHero(tempId);
        if (hero == null)
        {
            return false;
        }
        // Item 80001 is the first of the four ids summed in CheckEnableLevelUp. Here that item
        // alone must be held, together with the same level cap and table-row checks.
        if (GamePlayer.Instance.GetItemManager().GetItemCount(80001) == 0 ||
            hero.Level >= GamePlayer.Instance.Lv ||
            DataManager.Instance.HeroUpDescContainer.GetHeroUpData(hero.Level) == null)
        {
            return false;
        }
        return true;
    }

    public bool IsFirstHeroBringGuideInnateSkill()
    {
        int heroId1 = 10005;
        int heroId2 = 20006;
        int heroId3 = 30002;

        int innateId1 = InnateType.DUNSHOU;
        int innateId2 = InnateType.BEIXI;
        int innateId3 = InnateType.YUANSHE;
        // Each of three starting hero templates maps to one innate type; any other first pick
        // leaves skillId at 0.
        int firstId = GamePlayer.Instance.m_nFirstSelectHeroId;

        int skillId = 0;
        if (firstId == heroId1)
        {
            skillId = innateId1;
        }
        else if (firstId == heroId2)
        {
            skillId = innateId2;
        }
        else if (firstId == heroId3)
        {
            skillId = innateId3;
        }
        // The first pick must be a key of HeroList_TempId, because the indexer is used directly.
        Hero hero = HeroList_TempId[firstId];
        if (hero != null && hero.CurInnateSkillData != null)
        {
            // True only when the guide innate skill is among the hero's currently applied innate
            // skills.
            if (hero.CurInnateSkillData.Contains(skillId))
            {
                return true;
            }
        }
        return false;
    }

    public bool CheckSecondHeroEnableRankUp()
    {
        // Passes the companion template id on. If the first pick is not one of the three known
        // templates, the id is 0, and 0 must then be a key of HeroList_TempId for the check to
        // proceed.
        int tempId = GetSecondHeroId();
        return CheckHeroEnableRankUp(tempId);
    }

    public bool CheckSecondHeroEnableStarUp()
    {
        int tempId = GetSecondHeroId();
        return CheckHeroEnableStarUp(tempId);
    }

    public int GetSecondHeroId()
    {
        // Maps each of the three starting templates to a fixed companion template; any other value
        // returns 0.
        int secondId = 0;
        if (GamePlayer.Instance.m_nFirstSelectHeroId == 10005)
        {
            secondId = 20010;
        }
        else if (GamePlayer.Instance.m_nFirstSelectHeroId == 20006)
        {
            secondId = 10007;
        }
        else if (GamePlayer.Instance.m_nFirstSelectHeroId == 30002)
        {
            secondId = 10009;
        }
        return secondId;
    }

    public bool CheckSecondHeroFirstSkillEnableLevelUp()
    {
        int secondId = GetSecondHeroId();
        // Unlike the rank and star checks, this check and the next one guard with ContainsKey and
        // return false when the companion is not owned.
        if (m_HeroList_TempId.ContainsKey(secondId))
        {
            Hero hero = m_HeroList_TempId[secondId];
            Skill skill = null;
            foreach (var item in hero.SkillData)
            {
                // Picks the skill whose m_nIsBig is 1; if several match, the last one in
                // enumeration order wins.
                if (item.Value.BaseData.m_nIsBig == 1)
                {
                    skill = item.Value;
                }
            }
            if (skill != null)
            {
                return CheckSkillEnableLevelUp(skill, hero);
            }
            return false;
        }
        return false;
    }

    public bool CheckSecondHeroSecondSkillEnableActivate()
    {
        int secondId = GetSecondHeroId();
        if (m_HeroList_TempId.ContainsKey(secondId))
        {
            Hero hero = m_HeroList_TempId[secondId];
            int skillId = 0;
            foreach (var item in hero.BaseData.m_skill)
            {
                // Each of the template's skill pairs is indexed by SkillDescContainer. The pair at
                // index 2 is passed to CheckSkillEnableActivate, and if several match, the last
                // one wins.
                int index = DataManager.Instance.SkillDescContainer.GetSkillIndex(item.Key, item.Value);
                if (index == 2)
                {
                    skillId = item.Key;
                }
            }
            if (skillId != 0)
            {
                return CheckSkillEnableActivate(hero, skillId);
            }

            return false;
        }
        return false;
    }

    public void ShowSpecHeroInfo(Hero curHero)
    {
        List<Hero> cList = new List<Hero>();
        cList.Add(curHero);
        bool bEnableChange = true;
        bool bEnableShowTime = true;
        // The static HeroInfo.m_bInit is set before the request is force-sent with both flags true
        // and a one-hero list.
        HeroInfo.m_bInit = true;
        LogicEventDispatcher.Instance.SendLogicEventForce<HeroInfo>(LogicEventType.HeroInfo_Req, bEnableChange, bEnableShowTime, cList);
    }

    /// <summary>
    /// 探险英雄获取
    /// </summary>
    public List<long> GetExploreNeedHero(string[] reqvList)
    {
        // Picks heroes for an exploration in three steps: exclusions, then required picks, then
        // filling up to five. It works on a copy of SortHeroDic, so the stored order stays intact
        // and picks favour PVE team members and higher fight values.
        List<long> tRetList = new List<long>();
        List<long> tAllList = new List<long>();
        tAllList.AddRange(m_SortHeroDic);
        List<ExploreReqv> tPoolList = new List<ExploreReqv>();
        List<int> tNeverList = new List<int>();
        List<int> inRoyalList = new List<int>();
        inRoyalList.AddRange(GamePlayer.Instance.GetRoyalWorldManager().InRoyalWorldList);
        for (int i = 0; i < reqvList.Length; i++)
        {
            // Each requirement string is read as type, id, star and amount. Only the two demand
            // types below are used; other types are ignored.
            int type = reqvList[i].GetIntValue(0);
            int id = reqvList[i].GetIntValue(1);
            int star = reqvList[i].GetIntValue(2);
            int amount = reqvList[i].GetIntValue(3);
            if (type == (int)EXPLORE_HERO_DEMAND.ARMYTYPE_UNEXIST)
            {
                tNeverList.Add(id);
            }
            else if (type == (int)EXPLORE_HERO_DEMAND.EXIST_REQV)
            {
                tPoolList.Add(new ExploreReqv(type, id, star, amount));
            }
        }

        // Heroes of excluded army types, and heroes already in the royal world, are dropped. The
        // filter runs when there is an exclusion entry or any hero is in the royal world.
        if (tNeverList.Count > 0 || inRoyalList.Count > 0)//先删除不符合条件的英雄
        {
            for (int i = m_SortHeroDic.Count - 1; i >= 0; i--)
            {
                Hero tHero = GetHero(m_SortHeroDic[i]);
                if (tNeverList.Contains(tHero.BaseData.m_armyType) || inRoyalList.Contains(tHero.TempId))
                {
                    // Removals are made on the copy while the original list is walked backwards,
                    // so they never disturb the indices being read.
                    tAllList.Remove(tHero.Uid);
                }
            }
        }

        if (tPoolList.Count > 0)//算出必须的英雄
        {
            // For each required pool, up to m_Num heroes are taken in order. An m_ArmyType of 0
            // matches any army type, and heroes below m_Star are skipped.
            for (int i = 0; i < tPoolList.Count; i++)
            {
                int tCurCount = 0;
                for (int k = 0; k < tAllList.Count; k++)
                {
                    Hero tHero = GetHero(tAllList[k]);
                    if (tPoolList[i].m_ArmyType != 0)
                    {
                        if (tHero.BaseData.m_armyType != (int)(tPoolList[i].m_ArmyType))
                        {
                            continue;
                        }
                    }
                    if (tHero.Star < tPoolList[i].m_Star)
                    {
                        continue;
                    }
                    if (tCurCount >= tPoolList[i].m_Num)
                    {
                        continue;
                    }
                    tRetList.Add(tAllList[k]);
                    tCurCount += 1;
                }
            }
        }

        int tCurNum = tRetList.Count;
        // The fill step adds heroes not yet chosen until the result holds five; picks already
        // above five are kept. For example, if requirements picked 2 of 8 candidates, 3 more join
        // in sorted order.
        if (tRetList.Count < tAllList.Count)//防呆补足一队或者不足一队的时候
        {
            for (int i = 0; i < tAllList.Count; i++)
            {
                if (tCurNum < 5 && !tRetList.Contains(tAllList[i]))
                {
                    tRetList.Add(tAllList[i]);
                    tCurNum = tCurNum + 1;
                }
            }
        }
        return tRetList;
    }

    /// <summary>
    /// 判断当前英雄队伍是否可探险
    /// </summary>
    public bool CheckCurHeroEnableExplore(List<long>heroUids, string[] reqvList)
    {
        // Validates a chosen team against the same requirement strings, read the same way as in
        // GetExploreNeedHero.
        List<Hero> tHeroList = new List<Hero>();
        List<ExploreReqv> tPoolList = new List<ExploreReqv>();
        List<int> tNeverList = new List<int>();
        for (int i = 0; i < reqvList.Length; i++)
        {
            int type = reqvList[i].GetIntValue(0);
            int id = reqvList[i].GetIntValue(1);
            int star = reqvList[i].GetIntValue(2);
            int amount = reqvList[i].GetIntValue(3);
            if (type == (int)EXPLORE_HERO_DEMAND.ARMYTYPE_UNEXIST)
            {
                tNeverList.Add(id);
            }
            else if (type == (int)EXPLORE_HERO_DEMAND.EXIST_REQV)
            {
                tPoolList.Add(new ExploreReqv(type, id, star, amount));
            }
        }

        for (int i = 0; i < heroUids.Count; ++i)
        {
            Hero tHero = GetHero(heroUids[i]);
            tHeroList.Add(tHero);
            // Any hero of an excluded army type rejects the team at once.
            if (tNeverList.Contains(tHero.BaseData.m_armyType))
            {
                return false;
            }
        }

        if (tPoolList.Count > 0)//算出必须的英雄
        {
            for (int i = 0; i < tPoolList.Count; i++)
            {
                int curCount = 0;
                for (int k = 0; k < tHeroList.Count; k++)
                {
                    Hero tHero = tHeroList[k];
                    if (tPoolList[i].m_ArmyType != 0)
                    {
                        if (tHero.BaseData.m_armyType != (int)(tPoolList[i].m_ArmyType))
                        {
                            continue;
                        }
                    }
                    if (tHero.Star < tPoolList[i].m_Star)
                    {
                        continue;
                    }
                    curCount += 1;
                }
                // Every requirement must count at least m_Num matching heroes, and one hero can
                // count toward several requirements.
                if (curCount < tPoolList[i].m_Num)
                {
                    return false;
                }
            }
        }
        return true;
    }

    public bool IsFirstHeroStudyGuideInnateSkill()
    {
        int heroId1 = 10005;
        int heroId2 = 20006;
        int heroId3 = 30002;

        int innateId1 = InnateType.DUNSHOU;
        int innateId2 = InnateType.BEIXI;
        int innateId3 = InnateType.YUANSHE;
        int firstId = GamePlayer.Instance.m_nFirstSelectHeroId;

        int skillId = 0;
        if (firstId == heroId1)
        {
            skillId = innateId1;
        }
        else if (firstId == heroId2)
        {
            skillId = innateId2;
        }
        else if (firstId == heroId3)
        {
            skillId = innateId3;
        }
        // The first pick must be a key of HeroList_TempId. Returns true when the hero has learned
        // the guide innate skill but that skill is not among the currently applied ones.
        Hero hero = HeroList_TempId[firstId];
        if (hero != null && hero.InnateSkillData != null && hero.InnateSkillData.ContainsKey(skillId))
        {
            if (hero.CurInnateSkillData!=null && !hero.CurInnateSkillData.Contains(skillId))
            {
                return true;
            }
        }
        return false;
    }

    public int GetInnateResetCost(int skillLevel)
    {
        int cost = 0;
        // The cost grows linearly with level: with a configured unit of 50, level 3 costs 150.
        cost = skillLevel * VersionDifferenceConstantManager.Instance.GetHeroInnateResetCost();
        return cost;
    }

    public int GetSkillAddRateCost(int improveRate)
    {
        // Also linear: improveRate times the configured unit cost.
        return improveRate * VersionDifferenceConstantManager.Instance.GetHeroSkillUpRatioCost();
    }
}
