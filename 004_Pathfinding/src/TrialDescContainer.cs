/*
 * Maps each trial row from TrialConfig by its m_chapId, keeping the first row when a chapter
 * repeats. Lookups answer with the row, or with its m_needTili for GetTiliCost. An absent chapter
 * gives null or 0.
 */
using System.Collections.Generic;
using UnityEngine;

public class TrialDescContainer : DescContianer
{

	Dictionary<int, TrialDesc> m_trialDic;

    public TrialDesc GetData(int chapterId)
    {
        TrialDesc os = null;
        m_trialDic.TryGetValue(chapterId, out os);
        return os;

    }


    /// <summary>
    /// Returns 0 for an unknown chapter, so a missing chapter and a stored cost of zero read the
    /// same to the caller.
    /// </summary>
    public int GetTiliCost(int chapterId)
    {
        TrialDesc os = null;
        m_trialDic.TryGetValue(chapterId, out os);
        if (os != null)
            return os.m_needTili;

        return 0;

    }

    public override void Load()
    {
		this.m_trialDic = new Dictionary<int, TrialDesc>();
        string data = ResourcesManager.Instance.LoadConfigXML("TrialConfig");
        TrialDesc[] descList = TrialDesc.Parse(data);
        for (int index = 0; index < descList.Length; ++index)
        {
            if (!m_trialDic.ContainsKey(descList[index].m_chapId))
            {
                m_trialDic.Add(descList[index].m_chapId, descList[index]);
            }
            else
            {
                Debuger.LogWarning("TrialConfig :id is repeated: " + descList[index].m_chapId);
            }
        }
    }
};
