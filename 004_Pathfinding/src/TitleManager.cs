/*
 * Tracks which titles the player owns and which two are worn: one slot holds a level-1 title and
 * the other a level-2 title. It also keeps a per-attribute total of the bonuses all owned titles
 * grant. Init and InitOwnedTitleData rebuild the state from server data, while AddTitle and
 * DelTitle change it one title at a time. Each change to the owned set recomputes the totals
 * through CalcAddSumAttr. AddTitle and DelTitle raise TitleData_Update, and the slot setters raise
 * it only when a slot value actually changes.
 */
using UnityEngine;
using System.Collections.Generic;
using netData;

public class TitleManager
{
    /// <summary>
    /// Owned titles keyed by their TitleDesc m_id; only ids found in the TitleDescContainer are
    /// stored.
    /// </summary>
    private Dictionary<int, TitleDesc> m_TitleData;
    public Dictionary<int, TitleDesc> TiTleData
    {
        get { return m_TitleData; }
    }

    public TitleManager()
    {
        m_CurTitle = 0;
        m_CurSecondTitle = 0;

        m_TitleData = new Dictionary<int, TitleDesc>();
        m_AddSumAttr = new Dictionary<AttrType, float>();
    }

    /// <summary>
    /// Worn level-1 title id; 0 is the value that unloading and Init with null data write.
    /// </summary>
    private int m_CurTitle;
    public int CurTile
    {
        get { return m_CurTitle; }
    }

    private int m_CurSecondTitle;
    public int CurSecondTitle
    {
        get { return m_CurSecondTitle; }
    }

    /// <summary>
    /// Summed bonus per attribute across the owned titles, rebuilt from scratch by CalcAddSumAttr.
    /// </summary>
    private Dictionary<AttrType, float> m_AddSumAttr;
    public Dictionary<AttrType, float> AddSumAttr
    {
        get { return m_AddSumAttr; }
    }

    public int m_nCacheShowId = 0;
    public bool m_bNeedShowTitleGet = false;

    /// <summary>
    /// Null data resets both slots to 0 and empties the owned set; the slots are set before the
    /// owned set is rebuilt.
    /// </summary>
    public void Init(netData.TitleData titleData)
    {
        if (titleData != null)
        {
            SetCurTitle(titleData.titleId);
            SetCurSecondTitle(titleData.titleId2);
            InitOwnedTitleData(titleData.list);
        }
        else
        {
            SetCurTitle(0);
            SetCurSecondTitle(0);
            InitOwnedTitleData(null);
        }
    }

    /// <summary>
    /// 设置称号
    /// </summary>
    /// <param name="titleID"></param>
    public void SetTitle(int titleID)
    {
        TitleDesc data = DataManager.Instance.TitleDescContainer.GetData(titleID);
        if (data != null)
        {
            int nLevel = data.m_level;
            // The title's level picks the slot: level 1 goes to the main slot and level 2 to the
            // second; unknown ids and other levels change nothing.
            switch (nLevel)
            {
                case 1:
                    SetCurTitle(titleID);
                    break;
                case 2:
                    SetCurSecondTitle(titleID);
                    break;
            }
        }
    }

    /// <summary>
    /// 取消称号
    /// </summary>
    /// <param name="titleID"></param>
    public void UnLoadTitle(int titleID)
    {
        TitleDesc data = DataManager.Instance.TitleDescContainer.GetData(titleID);
        if (data != null)
        {
            int nLevel = data.m_level;
            // Unloading sets the slot for the title's level to 0; titleID is only used to find
            // that level and is not compared with the worn id.
            switch(nLevel)
            {
                case 1:
                    UnloadCurTitle(titleID);
                    break;
                case 2:
                    UnLoadCurSecondTitle(titleID);
                    break;
            }
        }
    }

    /// <summary>
    /// 取消一级称号
    /// </summary>
    /// <param name="titleID"></param>
    void UnloadCurTitle(int titleID)
    {
        SetCurTitle(0);
    }

    /// <summary>
    /// 取消二级称号
    /// </summary>
    /// <param name="titleID"></param>
    void UnLoadCurSecondTitle(int titleID)
    {
        SetCurSecondTitle(0);
    }

    void SetCurTitle(int titleID)
    {
        // The event fires only on a real change, so setting the same id again is silent.
        if (m_CurTitle != titleID)
        {
            m_CurTitle = titleID;
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.TitleData_Update);
        }
    }

    void SetCurSecondTitle(int titleID)
    {
        if (m_CurSecondTitle != titleID)
        {
            m_CurSecondTitle = titleID;
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.TitleData_Update);
        }
    }

    public void InitOwnedTitleData(List<netData.TitleInfoData> dataList)
    {
        // Clearing first makes this a full replace; ids without a TitleDesc are skipped, and a
        // list holding the same id twice makes Dictionary.Add throw.
        m_TitleData.Clear();

        if (dataList != null)
        {
            for (int i = 0; i < dataList.Count; ++i)
            {
                TitleDesc data = DataManager.Instance.TitleDescContainer.GetData(dataList[i].id);
                if (data != null)
                {
                    m_TitleData.Add(data.m_id, data);
                }
            }
        }

        // Totals are rebuilt here, but no update event is sent.
        CalcAddSumAttr();
    }

    public void AddTitle(netData.TitleInfoData data)
    {
        // An already owned title returns here, with no recalculation, event or popup.
        if (m_TitleData.ContainsKey(data.id))
        {
            return;
        }

        // Reset so that a grant outside a fight drops any earlier pending popup flag.
        m_bNeedShowTitleGet = false;
        if (data != null)
        {
            TitleDesc titleData = DataManager.Instance.TitleDescContainer.GetData(data.id);
            if (titleData != null)
            {
                m_TitleData[titleData.m_id] = titleData;
            }
        }

        CalcAddSumAttr();
        GamePlayer.Instance.GetHeroManager().UpdateAllHeroAttr();
        // 更新称号属性
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.TitleData_Update);

        // 战斗内获得的称号数据，先显示成就
        if (GameMain.Instance.IsGameState<GameFight>())
        {
            // In a fight no popup is shown here; the flag and id are stored instead.
            m_bNeedShowTitleGet = true;
            m_nCacheShowId = data.id;
        }
        else
        {
            // 显示称号获得界面
            RichPopManager.Instance.PopGetTitle(data.id);
        }
    }

    public void DelTitle(int titleID)
    {
        if (m_TitleData != null && m_TitleData.ContainsKey(titleID))
        {
            m_TitleData.Remove(titleID);
        }

        // Recalculation, the hero refresh and the event run even when the id was not owned.
        CalcAddSumAttr();
        GamePlayer.Instance.GetHeroManager().UpdateAllHeroAttr();
        // 更新称号属性
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.TitleData_Update);
    }

    void CalcAddSumAttr()
    {
        AttrType attrType;
        // Entries for enum values 0 to 25 are reset to 0, so totals restart from scratch and the
        // += below finds an existing key.
        for (int i = 0, icnt = 26; i < icnt; ++i)
        {
            attrType = (AttrType)i;
            m_AddSumAttr[attrType] = 0;
        }

        foreach (TitleDesc data in m_TitleData.Values)
        {
            foreach (KeyValuePair<string, int> pair in data.m_effect)
            {
                attrType = UIHelper.GetAttrType(pair.Key);
                // Effect keys that map to no attribute are ignored.
                if (attrType == AttrType.None)
                {
                    continue;
                }

                // Values add up across titles: if two titles convert to 10 and 5 for the same
                // attribute, the total is 15.
                float value = UIHelper.GetAttrTypeValue(pair.Key, pair.Value);
                m_AddSumAttr[attrType] += value;
            }
        }
    }
}
