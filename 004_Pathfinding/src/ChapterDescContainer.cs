/*
 * Builds two indexes from the chapter config, both keyed by m_id: chapter records, and each
 * chapter's m_Color string. The lookups by id, color, highest level and name read these. The
 * normal and elite lists are built by filtering on an id threshold of 100000.
 */
using System.Collections.Generic;

/// <summary>
/// 章节配置管理类
/// </summary>
public class ChapterDescContainer : DescContianer
{
	Dictionary<int, ChapterDesc> m_chapterDescDic = null;
    /// <summary>
    /// Filled together with m_chapterDescDic and only for ids kept there, so both dictionaries
    /// share the same keys.
    /// </summary>
    Dictionary<int, string> m_chapterColor;

	public ChapterDescContainer()
	{		
	}

	public Dictionary<int, ChapterDesc> ChapterDescDic
	{
		get{ return m_chapterDescDic;}
	}

	public ChapterDesc GetChapterData(int id)
	{
		ChapterDesc chapterDesc;
		m_chapterDescDic.TryGetValue(id, out chapterDesc);
		return chapterDesc;
	}

    /// <summary>
    /// Returns the same dictionary object as ChapterDescDic, not a copy.
    /// </summary>
    public Dictionary<int, ChapterDesc> GetAllDatas()
    {
        return m_chapterDescDic;
    }

    public int GetChapterByColor(string c)
    {
        // Matches the string exactly and returns 0 when nothing matches. If several chapters share
        // a color, the result is whichever id the enumeration reaches first.
        foreach (int i in m_chapterColor.Keys)
        {
            if (m_chapterColor[i] == c)
                return i;
        }
        return 0;
    }

    /// <summary>
    /// 获取最高关卡
    /// </summary>
    public int GetHighestLevelId(int chapter)
    {
        ChapterDesc data = GetChapterData(chapter);
        // Takes the last entry of m_levelList; a missing chapter or an empty list falls back to 1.
        if (data != null && data.m_levelList != null && data.m_levelList.Length > 0)
            return data.m_levelList[data.m_levelList.Length - 1];

        return 1;
    }


    /// <summary>
    /// 获取普通模式章节列表
    /// </summary>
    public List<ChapterDesc> GetNormalModeList()
    {
        List<ChapterDesc> cdList = new List<ChapterDesc>(m_chapterDescDic.Values);
        for (int i = cdList.Count - 1; i >= 0; i--)
        {
            // Removes ids above 100000, scanning backward so that RemoveAt does not shift items
            // not yet visited. An id of exactly 100000 passes both this filter and the elite one.
            if (cdList[i].m_id > 100000)
                cdList.RemoveAt(i);
        }
        return cdList;
    }

    /// <summary>
    /// 获取精英模式章节列表
    /// </summary>
    public List<ChapterDesc> GetEliteModeList()
    {
        List<ChapterDesc> cdList = new List<ChapterDesc>(m_chapterDescDic.Values);
        for (int i = cdList.Count - 1; i >= 0; i--)
        {
            // Removes ids below 100000 with the same backward scan.
            if (cdList[i].m_id < 100000)
                cdList.RemoveAt(i);
        }
        return cdList;
    }

	public string GetName(int chapter)
	{
		ChapterDesc desc = GetChapterData(chapter);
		if (desc != null)
			return desc.m_name;
		return string.Empty;
	}

	public override void Load()
	{
		m_chapterDescDic = new Dictionary<int, ChapterDesc>();
        m_chapterColor = new Dictionary<int, string>();
		string xml = ResourcesManager.Instance.LoadConfigXML("ChapterConfig");
		ChapterDesc[] config = ChapterDesc.Parse(xml);
		for (int i = 0; i < config.Length; i++)
		{
			if (!m_chapterDescDic.ContainsKey(config[i].m_id))
			{
				m_chapterDescDic.Add(config[i].m_id, config[i]);
                m_chapterColor.Add(config[i].m_id, config[i].m_Color);
			}
			else
			{
				Debuger.LogWarning("ChapterConfig :id is repeated: " + config[i].m_id);
			}
		}
	}
}
