/*
 * Loads the LevelConfig table into a dictionary keyed by each row's m_id and answers per-level
 * queries from it. Each getter returns a fixed fallback when the id has no row. Load must run
 * first because the dictionary is only created there, so a lookup before it throws a
 * NullReferenceException. Most getters go through GetData, while GetSpecialDrop and GetOverItems
 * scan every row for a matching m_id. LevelSceneDescContainer calls GetSceneId to turn a level id
 * into a scene id.
 */
using System.Collections.Generic;


public class LevelDescContainer : DescContianer
{
    //对象数据容器
    private Dictionary<int, LevelDesc> m_LevelDescDic;

    public LevelDescContainer()
    {

    }

    /// <summary>
    /// 获取对象数据
    /// </summary>
    public LevelDesc GetData(int id)
    {
        LevelDesc data = null;
        // TryGetValue leaves data null when the id is missing, so callers get null instead of an
        // exception.
        m_LevelDescDic.TryGetValue(id, out data);
        return data;
    }

    /// <summary>
    /// 获取关卡名
    /// </summary>
    public string GetLevelName(int id)
    {
        LevelDesc data = this.GetData(id);
        if (data != null)
        {
            return data.m_name;
        }
        return string.Empty;
    }

    /// <summary>
    /// 获取关卡开出的物品
    /// </summary>
    public string GetSpecialDrop(int levelId)
    {
        // Copies all rows into a list and compares m_id one by one. Each key equals its row's
        // m_id, so a hit is the same row GetData would return. An unknown id falls through to the
        // string "0".
        List<LevelDesc> levelList = new List<LevelDesc>(this.m_LevelDescDic.Values);
        for (int i = 0; i < levelList.Count; i++)
        {
            if (levelList[i].m_id == levelId)
            {
                return levelList[i].m_specialDrop;
            }
        }
        return "0";
    }

    /// <summary>
    /// 获取胜利描述
    /// </summary>
    public string GetWinDesc(int levelId)
    {
        LevelDesc data = this.GetData(levelId);
        if (data != null)
        {
            return data.m_winDesc;
        }
        return string.Empty;
    }

    public KeyValuePair<int, int>[] GetOverItems(int levelId)
    {
        List<LevelDesc> levelList = new List<LevelDesc>(this.m_LevelDescDic.Values);
        for (int i = 0; i < levelList.Count; i++)
        {
            if (levelList[i].m_id == levelId)
            {
                return levelList[i].m_getItem;
            }
        }
        // An unknown level yields an empty array, not null, so callers can loop over the result
        // without a check.
        return new KeyValuePair<int, int>[0];
    }

    public int GetSceneId(int id)
    {
        LevelDesc data = this.GetData(id);
        if (data != null)
        {
            return data.m_scene;
        }
        return 0;
    }

    public int GetChapterId(int levelId)
    {
        LevelDesc data = this.GetData(levelId);
        if (data != null)
        {
            return data.m_chapter;
        }
        // Unknown ids fall back to 1 here and in GetNextId, while GetSceneId falls back to 0.
        return 1;
    }

    public int GetNextId(int levelId)
    {
        LevelDesc data = this.GetData(levelId);
        if (data != null)
        {
            return data.m_nextId;
        }
        return 1;
    }


    public int GetEliteChapterId(int levelId)
    {
        LevelDesc data = this.GetData(levelId);
        if (data != null)
        {
            return data.m_chapter;
        }
        return 100001;
    }

    /// <summary>
    /// 读取配置表
    /// </summary>
    public override void Load()
    {
        // Load builds a new dictionary on each call, so a second call replaces the earlier data
        // instead of merging with it.
        this.m_LevelDescDic = new Dictionary<int, LevelDesc>();

        string xml = ResourcesManager.Instance.LoadConfigXML("LevelConfig");
        LevelDesc[] dataList = LevelDesc.Parse(xml);
        for (int i = 0; i < dataList.Length; i++)
        {
            // Only the first row for an id is kept; later rows with the same id are skipped and
            // logged.
            if (!this.m_LevelDescDic.ContainsKey(dataList[i].m_id))
            {
                this.m_LevelDescDic.Add(dataList[i].m_id, dataList[i]);
            }
            else
            {
                Debuger.LogWarning("LevelConfig :id is repeated: " + dataList[i].m_id);
            }
        }
    }
}
