/*
 * Counts a fatigue value down to zero on a one-second repeating timer and sums per-army attribute
 * bonuses from rank and strategy table data. Init, and later RefreshStrategicData, take the server
 * StrategicData, pass fatigue to SetFatigue, then build or update one BingFaArmyModel per army
 * entry with its strategy slots. ReCaculateAttrs then folds each army's rank bonuses and slot
 * bonuses into a BingFaArmyAttrListObj keyed by army type and asks the hero manager to update all
 * hero attributes. m_ArmyModelList is created only in Init, so Init must run before the refresh
 * and lookup methods. Fatigue changes are broadcast as BingFa_FatigueChange events.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class BingFaManager
{
    List<BingFaArmyModel> m_ArmyModelList;

    public BingFaManager()
    {
        // Created here rather than in Init, so the same dictionary and its per-type entries
        // survive repeated Init calls.
        attrDics = new Dictionary<EBingFaArmyType, BingFaArmyAttrListObj>();
        // Assigning through the property also computes cdCycle, which TimeCd needs before any
        // countdown starts.
        FatigueRecoveryPerSixM = DataManager.Instance.VipDescContainer.GetFaFatigueRecovery(GamePlayer.Instance.Vip);
    }

    int m_FatigueRecoveryPerSixM;//diff for Vip
    public int FatigueRecoveryPerSixM
    {
        get { return m_FatigueRecoveryPerSixM; }
        set
        {
            m_FatigueRecoveryPerSixM = value;
            // Seconds per fatigue point: 360 divided by the rate, truncated to an int. A rate of 3
            // gives 120 and a rate of 7 gives 51.
            cdCycle = (int)(360.0f / m_FatigueRecoveryPerSixM);
        }
    }

    int m_Fatigue; // current Fatigue
    public int Fatigue { get { return m_Fatigue; } }

    /// <summary>
    /// Set Fatigue current Value
    /// </summary>
    /// <param name="value"> Current Value </param>
    /// <param name="nextRecoveryPointTime"> When will the next restore point appear</param>
    public void SetFatigue(int value, int nextRecoveryPointTime)
    {
        // The running countdown is removed first, so one call never leaves two timers under this
        // key; it is restarted below only when fatigue is above zero.
        TimerManager.Instance.Destroy("BingFaCdTime");
        // Only a change from non-zero to zero writes the recovery log and raises the tip flag, so
        // repeated zero updates add no duplicate log.
        if (m_Fatigue != 0 && value == 0)
        {
            GamePlayer.Instance.GetRoyalWorldManager().AddNormalLog(ERoyalWorldLogType.BingFaFatigueRecovery, UIHelper.GetReplaceText("BingFaFatigueRecovery"), CommonHelper.ServerTimestamp);
            GamePlayer.Instance.GetRoyalWorldManager().SortNormalLogListByTime();
            m_IsShowTip = true;
        }

        m_Fatigue = value;
        // Reset on every call; it is cleared only when fatigue is at or above the VIP maximum.
        m_IsCanRead = true; // default is true

        if (m_Fatigue == 0)
        {
            cdTime = 0;
        }
        else
        {
            if (m_Fatigue < DataManager.Instance.VipDescContainer.GetMaxBingFaFatigue(GamePlayer.Instance.Vip))
                LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.BingFa_CanUseBook);
            else
                m_IsCanRead = false;
            // The rate is read again from the current VIP level so that cdCycle matches it before
            // cdTime is derived from it.
            FatigueRecoveryPerSixM = DataManager.Instance.VipDescContainer.GetFaFatigueRecovery(GamePlayer.Instance.Vip);
            // Total seconds until fatigue is back to zero: each point but the current one takes a
            // full cycle, and the current one takes what the server says is left. E.g. fatigue 3,
            // cycle 120 and next point in 50 gives 120*2+50-1 = 289.
            cdTime = cdCycle * (m_Fatigue - 1) + nextRecoveryPointTime - 1;//server cd adjust
            // Calls TimeCd once per second until TimeCd removes the timer at zero.
            TimerManager.Instance.AddRealTimerRepeat("BingFaCdTime", 1, TimeCd);
        }

        // Sent on every call, including when fatigue is zero and no timer runs.
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.BingFa_FatigueChange);
    }

    public int cdTime;//eg: 7200 means 2hour
    private int cdCycle;//seconds per fatigue point
    void TimeCd()
    {
        // Each tick removes one second. When cdTime lands on a multiple of cdCycle, one local
        // fatigue point is removed and the server is asked to do the same. With cdTime 289 and
        // cycle 120, fatigue drops at 240, 120 and 0. The `<= 0` test also ends a countdown that
        // starts below zero. For example, fatigue 1 with next point 0 gives cdTime -1, and the
        // first tick at -2 deducts and stops.
        cdTime--;
        if (cdTime % cdCycle == 0 || cdTime <= 0)
        {
            m_Fatigue--;
            ReqMinusCdTime();
            if (cdTime <= 0) TimerManager.Instance.Destroy("BingFaCdTime");
        }

        // Sent every tick so listeners can redraw the remaining time.
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.BingFa_FatigueChange);
    }

/// <summary>
/// whether a book can be read; SetFatigue() sets it
/// </summary>
    bool m_IsCanRead = true;
    public bool IsCanRead
    {
        get { return m_IsCanRead; }
        set { m_IsCanRead = value; }
    }

    /// <summary>
    /// Set true by SetFatigue when fatigue recovers to zero, and overwritten by Init from fatigue
    /// &lt; VIP maximum.
    /// </summary>
    public bool m_IsShowTip;


    Dictionary<EBingFaArmyType, BingFaArmyAttrListObj> attrDics;
    /// <summary>
    /// Returns the field itself, so callers see the entries that ReCaculateAttrs fills in.
    /// </summary>
    public Dictionary<EBingFaArmyType, BingFaArmyAttrListObj> GetCurrentAttrDic()
    {
        return attrDics;
    }

    /// <summary>
    /// Only sends the minus-fatigue request and changes no local state.
    /// </summary>
    public void RecaculateFatigueData()
    {
        Debug.Log("Recaculate Fatigue Data");
        ReqMinusCdTime();
    }

    public void Init(netData.StrategicData data)
    {
        // A new list drops all earlier models, but attrDics is kept, so entries for army types no
        // longer sent stay in it.
        m_ArmyModelList = new List<BingFaArmyModel>();
        SetFatigue(data.fatigue, data.clearTime);
        // Overrides the flag that SetFatigue may have just set.
        m_IsShowTip = Fatigue < DataManager.Instance.VipDescContainer.GetMaxBingFaFatigue(GamePlayer.Instance.Vip);

        for (int i = 0; i < data.armyList.Count; i++)
        {
            netData.StrategicExpData armyData = data.armyList[i];
            BingFaArmyModel model = new BingFaArmyModel((EBingFaArmyType)armyData.id);
            model.SetCurrentRank(armyData.lv);
            // Each army gets the whole strategy list; SetData keeps only the entries whose table
            // army type matches.
            model.SetData(data.strategicList);
            m_ArmyModelList.Add(model);
        }

        ReCaculateAttrs();
    }

    public void RefreshStrategicData(netData.StrategicData data)
    {
        SetFatigue(data.fatigue, data.clearTime);

        for (int i = 0; i < data.armyList.Count; i++)
        {
            netData.StrategicExpData armyData = data.armyList[i];
            // Only existing models are updated here. Army types absent at Init get no new model.
            BingFaArmyModel model = GetBingFaData((EBingFaArmyType)armyData.id);
            model.SetCurrentRank(armyData.lv);
        }

        var list = data.strategicList;
        for (int i = 0; i < list.Count; i++)
        {
            // Each strategy entry is routed to its army through the table row's m_armyType, and
            // SetAttrData then matches the slot by strategy id.
            StrategicsDesc desc = DataManager.Instance.StrategicsContainer.GetStrategicData(list[i].id, list[i].lv);
            EBingFaArmyType modelType = (EBingFaArmyType)desc.m_armyType;
            BingFaArmyModel model = GetBingFaData(modelType);
            model.SetAttrData(desc.m_id, desc.m_lvl, list[i].exp);
        }
        ReCaculateAttrs();
    }

    public int  GetArmyModelRankLv(EBingFaArmyType type)
    {
        for (int i = 0; i < m_ArmyModelList.Count; i++)
        {
            if (m_ArmyModelList[i].m_CurrentType == type)
            {
                return m_ArmyModelList[i].GetCurrentRank();
            }
        }
        // 0 when no model has this type.
        return 0;
    }
    public BingFaArmyModel GetBingFaData(EBingFaArmyType type)
    {
        for (int i = 0; i < m_ArmyModelList.Count; i++)
        {
            if (m_ArmyModelList[i].m_CurrentType == type)
            {
                return m_ArmyModelList[i];
            }
        }
        // null when no model has this type.
        return null;
    }

    public void ReCaculateAttrs()
    {
        for (int i = 0; i < m_ArmyModelList.Count; i++)
        {
            // A fresh dictionary is built for each army and seeded with AttrType values 0 through
            // 25 at zero, so the += below has a key to add to.
            int attrCount = 26;
            Dictionary<AttrType, float> attrDicTemp = new Dictionary<AttrType, float>();
            for (int j = 0; j < attrCount; j++)
            {
                attrDicTemp[(AttrType)j] = 0;
            }

            BingFaArmyModel model = m_ArmyModelList[i];
            BingFaArmyAttrListObj listObj;
            int rank = model.GetCurrentRank();
            // One list object is kept per army type; SetDic swaps its whole dictionary on each
            // recalculation.
            if (attrDics.ContainsKey(model.m_CurrentType))
            {
                listObj = attrDics[model.m_CurrentType];
            }
            else
            {
                listObj = new BingFaArmyAttrListObj(model.m_CurrentType);
                attrDics[model.m_CurrentType] = listObj;
            }
            // Adds the bonus of every rank from the current rank down to 1, so rank 3 adds the
            // rows for ranks 3, 2 and 1. Element 0 of the attr string names the attribute and
            // element 1 is its raw value, converted by GetAttrTypeValue.
            while (rank > 0)
            {
                //1.army
                StrategicAdvancedDesc aDesc = DataManager.Instance.StrategicsAdvancedContainer.GetCurrentRankData(model.m_CurrentType, rank);
                string adAttr = aDesc.m_attr;
                if (adAttr != string.Empty)
                {
                    AttrType at = UIHelper.GetAttrType(XmlHelper.GetStrValue(adAttr, 0));
                    if (at == AttrType.None)
                    {
                        // Skipped rows must still lower rank, or the loop would not advance.
                        rank--;
                        continue;
                    }

                    float value2 = UIHelper.GetAttrTypeValue(XmlHelper.GetStrValue(adAttr, 0), XmlHelper.GetFloatValue(adAttr, 1));
                    attrDicTemp[at] += value2;
                }
                rank--;
            }

            List<BingFaArmyAttrModel> attrList = model.m_StrategicsAttrList;
            // Adds each strategy slot's bonus from the table row loaded for its current level.
            for (int j = 0; j < attrList.Count; j++)
            {
                //2.strategic attr
                StrategicsDesc desc = attrList[j].m_DescData;
                string attr = desc.m_attr;
                if (attr != string.Empty)
                {
                    AttrType at = UIHelper.GetAttrType(XmlHelper.GetStrValue(attr, 0));
                    if (at == AttrType.None) continue;

                    float value = UIHelper.GetAttrTypeValue(XmlHelper.GetStrValue(attr, 0), XmlHelper.GetFloatValue(attr, 1));
                    attrDicTemp[at] += value;
                }
            }
            listObj.SetDic(attrDicTemp);
        }
        // Runs after every army's dictionary is replaced, so heroes read the new totals.
        GamePlayer.Instance.GetHeroManager().UpdateAllHeroAttr();
    }

    /// <summary>
    /// PlayerReq
    /// </summary>
    public void UseBookItem(int tempId, int num, EBingFaArmyType type)
    {
        NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqUseBingFaBook(tempId, num, type);
    }

    /// <summary>
    /// rankup
    /// </summary>
    public void ReqArmyUp(EBingFaArmyType type)
    {
        NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqUpBingFaArmy(type);
    }

    public void ReqMinusCdTime()
    {
        NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqMinusFatigue();
    }
}

public class BingFaArmyModel
{
    /// <summary>
    /// The book list comes from the static table for this army type; rank and slots are filled
    /// later by Init.
    /// </summary>
    public BingFaArmyModel(EBingFaArmyType type)
    {
        m_CurrentType = type;
        m_StrategicsAttrList = new List<BingFaArmyAttrModel>();
        //init data
        m_StrategicBookList = DataManager.Instance.StrategicBasicContainer.GetArmyStrategicBooksList(m_CurrentType);

    }
    public EBingFaArmyType m_CurrentType;
    int currentRank;

    public List<BingFaArmyAttrModel> m_StrategicsAttrList;

    List<StrategicBasicDesc> m_StrategicBookList = new List<StrategicBasicDesc>();
    public List<StrategicBasicDesc> StrategicBookList
    {
        get { return m_StrategicBookList; }
    }
    public void SetCurrentRank(int rank)
    {
        currentRank = rank;
    }

    public int GetCurrentRank()
    {
        return currentRank;
    }

    public void SetData(List<netData.StrategicExpData> dataList)
    {
        m_StrategicsAttrList.Clear();
        // Matching entries take EBingFaAttrType 1 to 4 in list order, and at most four are kept.
        // Entries for other armies are skipped without using an index.
        int index = 1;
        for (int i = 0; i < dataList.Count; i++)
        {
            if (index > 4) break;
            StrategicsDesc desc = DataManager.Instance.StrategicsContainer.GetStrategicData(dataList[i].id, dataList[i].lv);
            if (desc.m_armyType == (int)m_CurrentType)
            {
                BingFaArmyAttrModel model = new BingFaArmyAttrModel((EBingFaAttrType)index, desc.m_id);
                model.SetDescData(desc.m_id, dataList[i].lv);
                model.SetExp(dataList[i].exp);
                m_StrategicsAttrList.Add(model);
                index++;
            }
        }
    }

    /// <summary>
    /// Finds the slot by its current table id and reloads that row at the new level with the new
    /// exp. An id with no slot changes nothing.
    /// </summary>
    public void SetAttrData(int attrId, int lv, int exp)
    {
        for (int i = 0; i < m_StrategicsAttrList.Count; i++)
        {
            if (m_StrategicsAttrList[i].m_DescData.m_id == attrId)
            {
                m_StrategicsAttrList[i].SetDescData(attrId, lv);
                m_StrategicsAttrList[i].SetExp(exp);
            }
        }
    }
}

public class BingFaArmyAttrModel
{
    public BingFaArmyAttrModel(EBingFaAttrType armyType, int id)
    {
        m_AttrType = armyType;
    }

    /// <summary>
    /// Set only through SetDescData, from the table row for an id and level.
    /// </summary>
    public StrategicsDesc m_DescData;
    public EBingFaAttrType m_AttrType;
    int m_Exp;
    public void SetDescData(int id, int lv)
    {
        m_DescData = DataManager.Instance.StrategicsContainer.GetStrategicData(id, lv);
    }

    public void SetExp(int exp)
    {
        m_Exp = exp;
    }

    public int GetExp()
    {
        return m_Exp;
    }
}

public class BingFaArmyAttrListObj
{
    private EBingFaArmyType m_Type;
    public EBingFaArmyType Type
    {
        get { return m_Type; }
    }

    /// <summary>
    /// Stays null until SetDic is first called by ReCaculateAttrs.
    /// </summary>
    Dictionary<AttrType, float> attrDic;
    public BingFaArmyAttrListObj(EBingFaArmyType type)
    {
        m_Type = type;
    }

    public Dictionary<AttrType, float> GetCurrentAttrDic()
    {
        return attrDic;
    }

    public void SetDic(Dictionary<AttrType, float> dic)
    {
        attrDic = dic;
    }
}
