/*
 * Holds world boss state in public fields that other code fills and reads; only worshipLv carries
 * logic, using bInit to keep its first assignment silent.
 */
using UnityEngine;
using System.Collections.Generic;
using netData;

/// <summary>
/// 魔王管理器
/// </summary>
public class WorldBossManager
{
    public netData.CharInfoData m_lastKiller;
    public BossHurtRankData bossHurtRankForMoBai;
    public BossListData bossListData;
    public string bossName;
    public float bossHp;
    public float bossMaxHp;
    public List<BossRankGroupData> rankGroupList;
    public long hurt;
    public int myRank;
    public int myGroup;
    public int bossIndex;
    public bool bInit = false;
    private int _worshipLv;
    public int worshipLv
    {
        get
        {
            return _worshipLv;
        }
        set
        {
            // The first assignment only sets bInit. After that, a new value raises
            // World_Boss_Inspire, and the same value shows InspireFailed and raises
            // World_Boss_InspireFailed. Setting 0, then 1, then 1 gives no event, then success,
            // then failure.
            if (value != _worshipLv)
            {
                _worshipLv = value;
                if (bInit)
                {
                    LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.World_Boss_Inspire);
                }
            }
            else
            {
                if (bInit)
                {
                    GUIManager.Instance.ShowFloatView("InspireFailed");
                    LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.World_Boss_InspireFailed);
                }
            }
            bInit = true;
        }
    }
    public float resurrectTime;

    public long killBossCid;
    public string killBossName;
    public long fiftyCid;
    public string fiftyName;
    public long eightyCid;
    public string eightyName;
    public float resurrectLocTime;
    public float closeTime;
    public float closeLocTime;
    public long lastBattleHurt;
    public bool autoFightBoss = false;

    public WorldBossManager()
    {

    }
}
