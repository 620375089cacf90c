/*
 * Tracks the training slots and keeps hero busy flags in the royal world manager in step with the
 * heroes placed in them. Init takes the server list and marks each placed hero busy; UnlockTrain
 * appends a slot, and SetTrainData swaps a slot's heroes, freeing and marking busy as needed
 * before CheckReport refreshes the special log entries. An fHero or tHero of 0 means no hero, and
 * a slot's time is compared with CommonHelper.ServerTimestamp to decide whether training has
 * ended. Countdown timers named "TrainCd_" plus a caller-given name repeat at interval 1 until
 * that time is reached.
 */
using System.Collections.Generic;
using UnityEngine;
using netData;


//神兵训练房间的管理器
public class TrainManager
{
    public int lastTrainSource, lastTrainTarget;
    public TrainManager()
    {

    }

    List<netData.TrainingData> m_TrainningData = null;
    public List<netData.TrainingData> TrainningData { get { return m_TrainningData; } }

    public void Init(List<netData.TrainingData> data)
    {
        // The server list is kept and later changed by UnlockTrain and SetTrainData, so Init must
        // run before them while the field is still null.
        m_TrainningData = data;
        for (int i = 0; i < m_TrainningData.Count; i++)
        {
            if (m_TrainningData[i].fHero != 0)
            {
                // Each non-zero hero id is resolved through the hero manager to its template id,
                // which is what SetHeroBusy receives.
                GamePlayer.Instance.GetRoyalWorldManager().SetHeroBusy(GamePlayer.Instance.GetHeroManager().GetHero(m_TrainningData[i].fHero).BaseData.m_tempId);
            }
            if (m_TrainningData[i].tHero != 0)
            {
                GamePlayer.Instance.GetRoyalWorldManager().SetHeroBusy(GamePlayer.Instance.GetHeroManager().GetHero(m_TrainningData[i].tHero).BaseData.m_tempId);
            }
        }
    }

    /// <summary>
    /// 购买解锁的训练室
    /// </summary>
    /// <param name="data"></param>
    public void UnlockTrain(TrainingData data)
    {
        m_TrainningData.Add(data);
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.OpenTrainSpace, new object[] { data });
    }


    /// <summary>
    /// 改变信息
    /// </summary>
    /// <param name="data"></param>
    public void SetTrainData(TrainingData data)
    {
        // Busy flags change whenever a slot's hero changes: the old hero is freed and the new one
        // marked busy. The entry matching pos is then
        // replaced wholesale.
        for (int i = 0; i < m_TrainningData.Count; i++)
        {
            if (m_TrainningData[i].pos == data.pos)
            {
                // Old values are read before the entry is replaced below, so the free and busy
                // calls compare against what the slot held; a hero kept in place triggers neither.
                if (m_TrainningData[i].fHero != 0 && data.fHero != m_TrainningData[i].fHero)
                {
                    GamePlayer.Instance.GetRoyalWorldManager().RemoveHeroBusy(GamePlayer.Instance.GetHeroManager().GetHero(m_TrainningData[i].fHero).TempId);
                }
                if (m_TrainningData[i].tHero != 0 && data.tHero != m_TrainningData[i].tHero)
                {
                    GamePlayer.Instance.GetRoyalWorldManager().RemoveHeroBusy(GamePlayer.Instance.GetHeroManager().GetHero(m_TrainningData[i].tHero).TempId);
                }
                if (data.fHero != 0 && data.fHero != m_TrainningData[i].fHero)
                {
                    GamePlayer.Instance.GetRoyalWorldManager().SetHeroBusy(GamePlayer.Instance.GetHeroManager().GetHero(data.fHero).TempId);
                }
                if (data.tHero != 0 && data.tHero != m_TrainningData[i].tHero)
                {
                    GamePlayer.Instance.GetRoyalWorldManager().SetHeroBusy(GamePlayer.Instance.GetHeroManager().GetHero(data.tHero).TempId);
                }
                m_TrainningData[i] = data;
            }
        }

        // CheckReport runs after every change, even when no slot matched pos.
        CheckReport();
    }

    public bool CheckCanOperate()
    {
        // Returns true at the first slot with no fHero or with training over; otherwise returns
        // false.
        bool isHas = false;

        for (int i = 0; i < m_TrainningData.Count; i++)
        {
            if (m_TrainningData[i].fHero == 0)
            {
                return true;
            }
            else
            {
                if (m_TrainningData[i].time <= CommonHelper.ServerTimestamp)
                {
                    return true;
                }
            }
        }

        return isHas;
    }


    public void CheckReport()
    {
        // Empty slots add a SpecialTrain log (only while the JiaoChang function is open), and
        // ended trainings with a hero add a SpecialTrainExp log, once per qualifying slot; a log
        // type with no qualifying slot is removed.
        bool IsHasCanOperate = false;
        bool isCanHaveFinishTrain = false;

        for (int i = 0; i < m_TrainningData.Count; i++)
        {
            if (m_TrainningData[i].fHero == 0 && GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.JiaoChang))
            {
                IsHasCanOperate = true;
                GamePlayer.Instance.GetRoyalWorldManager().AddSpecialLog(new RoyalWorldLogObj(ERoyalWorldLogType.SpecialTrain, UIHelper.GetReplaceText("BarracksTips2")));
            }
        }
        for (int i = 0; i < m_TrainningData.Count; i++)
        {
            if (m_TrainningData[i].time <= CommonHelper.ServerTimestamp && m_TrainningData[i].fHero != 0)
            {
                isCanHaveFinishTrain = true;
                GamePlayer.Instance.GetRoyalWorldManager().AddSpecialLog(new RoyalWorldLogObj(ERoyalWorldLogType.SpecialTrainExp, UIHelper.GetReplaceText("BarracksTips3")));
            }
        }
        if (!IsHasCanOperate)
        {
            GamePlayer.Instance.GetRoyalWorldManager().RemoveSpeicalLog(ERoyalWorldLogType.SpecialTrain);
        }
        if (!isCanHaveFinishTrain)
        {
            GamePlayer.Instance.GetRoyalWorldManager().RemoveSpeicalLog(ERoyalWorldLogType.SpecialTrainExp);
        }
    }



    public void SetRealTimer(string name, int time)
    {
        // Only one timer per name; a second call while it runs is ignored, even with a different
        // time.
        if (TimerManager.Instance.GetTimer("TrainCd_" + name) == null)
        {
            TimerManager.Instance.AddRealTimerRepeat("TrainCd_" + name, 1, TrainCdCount, name, time);
        }

    }

    void TrainCdCount(params object[] args)
    {
        // The args arrive in the order given to AddRealTimerRepeat: name, then end time.
        string name = (string)args[0];
        int time = (int)args[1];
        // Before the end time each tick reports the remaining span; at or after it the timer
        // destroys itself and reports the finish.
        if (CommonHelper.ServerTimestamp < time)
        {
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Train_Cd, new object[] { name, CommonHelper.GetTimeSpan(time - CommonHelper.ServerTimestamp) });
        }
        else
        {
            TimerManager.Instance.Destroy("TrainCd_" + name);
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Train_FinishTrain, new object[] { name });
        }
    }

    /// <summary>
    /// 获得神兵训练 最近的结束时间 剩余时间 
    /// </summary>
    public int GetTrainFinMinTime()
    {
        // Returns seconds until the nearest future end time, or 0 when there is no list, no slot,
        // or no slot still training.
        if (m_TrainningData == null || m_TrainningData.Count == 0)
            return 0;
        // Example: end times now+30, now+10 and now-5 give 10, as the past one is skipped.
        int mintime = 0;
        for (int i = 0; i < m_TrainningData.Count; i++)
        {
            if (m_TrainningData[i] == null || m_TrainningData[i].time <= CommonHelper.ServerTimestamp)
                continue;
            if (mintime == 0 || mintime > (m_TrainningData[i].time - CommonHelper.ServerTimestamp))
            {
                mintime = m_TrainningData[i].time - (int)CommonHelper.ServerTimestamp;
            }
        }
        return mintime;
    }
}
