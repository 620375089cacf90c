/*
 * Loads union FB level rows from UnionFBConfig into two views: one dictionary keyed by m_levelId,
 * and one that groups rows by m_chapter in file order. GetChapterLevels hands out the stored group
 * list itself. GetDatas and GetChapterByLevel work on fresh copies of the level dictionary's
 * values.
 */
using System.Collections.Generic;
using UnityEngine;

public class UnionFBDescContainer : DescContianer
{

	Dictionary<int, UnionFBDesc> m_UnionFBDic;

    Dictionary<int, List<UnionFBDesc>> m_UnionFBChapterLevelsDic;

    public List<UnionFBDesc> GetDatas()
    {
        return new List<UnionFBDesc>(m_UnionFBDic.Values);
    }

    /// <summary>
    /// Returns the list that Load built, not a copy, or null for an unknown chapter.
    /// </summary>
    public List<UnionFBDesc> GetChapterLevels(int chapter)
    {
        if (m_UnionFBChapterLevelsDic.ContainsKey(chapter))
            return m_UnionFBChapterLevelsDic[chapter];
        return null;
    }

    public UnionFBDesc GetDataByLevelId(int levelId)
    {
        UnionFBDesc UnionFBDesc = null;
        m_UnionFBDic.TryGetValue(levelId, out UnionFBDesc);
        return UnionFBDesc;
    }

    /// <summary>
    /// Scans every level in turn and returns the first matching row's chapter, or 0 when the level
    /// id is unknown.
    /// </summary>
    public int GetChapterByLevel(int levelId)
    {
        List<UnionFBDesc> all_date = GetDatas();
        for (int i = 0; i < all_date.Count; i++)
        {
            if (all_date[i].m_levelId == levelId)
                return all_date[i].m_chapter;
        }
        return 0;
    }

    public override void Load()
    {
        this.m_UnionFBDic = new Dictionary<int, UnionFBDesc>();
        this.m_UnionFBChapterLevelsDic = new Dictionary<int, List<UnionFBDesc>>();
        string data = ResourcesManager.Instance.LoadConfigXML("UnionFBConfig");
        UnionFBDesc[] descList = UnionFBDesc.Parse(data);
        for (int index = 0; index < descList.Length; ++index)
        {
            if (!m_UnionFBDic.ContainsKey(descList[index].m_levelId))
            {
                m_UnionFBDic.Add(descList[index].m_levelId, descList[index]);
                
            }
            else
            {
                Debuger.LogWarning("UnionFBConfig :id is repeated: " + descList[index].m_chapter);
            }

            // Runs for every parsed row, including one whose level id was a repeat, so a chapter
            // list can hold rows that the level dictionary dropped.
            if (!m_UnionFBChapterLevelsDic.ContainsKey(descList[index].m_chapter))
            {
                List<UnionFBDesc> Levels = new List<UnionFBDesc>();
                Levels.Add(descList[index]);
                m_UnionFBChapterLevelsDic[descList[index].m_chapter] = Levels;
            }
            else
            {
                m_UnionFBChapterLevelsDic[descList[index].m_chapter].Add(descList[index]);
            }

        }
    }
};
