/*
 * Holds union FB chapter rows from UnionFBChapterConfig keyed by m_chapter, keeping the first row
 * when a chapter number repeats. Each getter looks the chapter up directly and returns a field of
 * the row. A missing chapter gives null, an empty string or 0. Load must run first, since it
 * creates the dictionary.
 */
using System.Collections.Generic;
using UnityEngine;

public class UnionFBChapterDescContainer : DescContianer
{

	Dictionary<int, UnionFBChapterDesc> m_UnionFBChapterDescDic;

    /// <summary>
    /// Builds a new list from the dictionary values on each call, so callers can reorder or trim it
    /// without touching the stored map. The row objects themselves are shared.
    /// </summary>
    public List<UnionFBChapterDesc> GetChapters()
    {
        return new List<UnionFBChapterDesc>(m_UnionFBChapterDescDic.Values);
    }

    public UnionFBChapterDesc GetData(int chapter)
    {
        UnionFBChapterDesc UnionFBChapterDesc = null;
        m_UnionFBChapterDescDic.TryGetValue(chapter, out UnionFBChapterDesc);
        return UnionFBChapterDesc;
    }


    public string GetChapterName(int chapter)
    {
        UnionFBChapterDesc UnionFBChapterDesc = null;
        m_UnionFBChapterDescDic.TryGetValue(chapter, out UnionFBChapterDesc);
        if (UnionFBChapterDesc != null)
            return UnionFBChapterDesc.m_chapterName;
        return string.Empty;
    }

    /// <summary>
    /// Returns the row's own m_list array rather than a copy, so changing it alters the loaded
    /// data; a missing chapter gives null.
    /// </summary>
    public string[] GetDropList(int chapter)
    {
        UnionFBChapterDesc UnionFBChapterDesc = null;
        m_UnionFBChapterDescDic.TryGetValue(chapter, out UnionFBChapterDesc);
        if (UnionFBChapterDesc != null)
            return UnionFBChapterDesc.m_list;
        return null;
    }

    /// <summary>
    /// A missing chapter yields 0, the same value as a row whose m_unionLvLimit is 0.
    /// </summary>
    public int GetFBChapterLimint(int chapter)
    {
        UnionFBChapterDesc UnionFBChapterDesc = null;
        m_UnionFBChapterDescDic.TryGetValue(chapter, out UnionFBChapterDesc);
        if (UnionFBChapterDesc != null)
            return UnionFBChapterDesc.m_unionLvLimit;
        return 0;
    }

    /// <summary>
    /// The reset getters use the same direct lookup and fall back to 0 for an unknown chapter.
    /// </summary>
    public int GetFBResetTime(int chapter)
    {
        UnionFBChapterDesc UnionFBChapterDesc = null;
        m_UnionFBChapterDescDic.TryGetValue(chapter, out UnionFBChapterDesc);
        if (UnionFBChapterDesc != null)
            return UnionFBChapterDesc.m_resetTimes;
        return 0;
    }

    public int GetFBResetCost(int chapter)
    {
        UnionFBChapterDesc UnionFBChapterDesc = null;
        m_UnionFBChapterDescDic.TryGetValue(chapter, out UnionFBChapterDesc);
        if (UnionFBChapterDesc != null)
            return UnionFBChapterDesc.m_resetCost;
        return 0;
    }

    public override void Load()
    {
		this.m_UnionFBChapterDescDic = new Dictionary<int, UnionFBChapterDesc>();
        string data = ResourcesManager.Instance.LoadConfigXML("UnionFBChapterConfig");
        UnionFBChapterDesc[] descList = UnionFBChapterDesc.Parse(data);
        for (int index = 0; index < descList.Length; ++index)
        {
            if (!m_UnionFBChapterDescDic.ContainsKey(descList[index].m_chapter))
            {
                m_UnionFBChapterDescDic.Add(descList[index].m_chapter, descList[index]);
            }
            else
            {
                Debuger.LogWarning("UnionFBChapterConfig :id is repeated: " + descList[index].m_chapter);
            }
        }
    }
};
