/*
 * Keeps trial buff rows from TrialBuffConfig in a dictionary keyed by the pair of m_id and m_lv,
 * so one id can have a row for each level. GetTrialBuffDesc builds the same pair to look a row up,
 * and logs a warning before returning null when the row is missing.
 */
using System.Collections.Generic;
using UnityEngine;

public class TrialBuffDescContainer : LazyDescContainer
{

    Dictionary<KeyValuePair<int,int>, TrialBuffDesc> m_TrialBuffDic;

    public Dictionary<KeyValuePair<int, int>, TrialBuffDesc> TrialBuffDic
    {
        get { return m_TrialBuffDic; }
    }

    public TrialBuffDesc GetTrialBuffDesc(int id, int lv)
    {
        TrialBuffDesc trialBuffDesc = null;
        m_TrialBuffDic.TryGetValue(new KeyValuePair<int, int>(id,lv), out trialBuffDesc);

        if ( trialBuffDesc == null )
        {
            Debuger.LogWarning("TrialBuffDesc is not exist: id  " + id + "  lv " + lv );
        }

        return trialBuffDesc;
    }

    public override void Load()
    {
        this.m_TrialBuffDic = new Dictionary<KeyValuePair<int,int>, TrialBuffDesc>();
        string data = ResourcesManager.Instance.LoadConfigXML("TrialBuffConfig");
        TrialBuffDesc[] descList = TrialBuffDesc.Parse(data);
        for (int index = 0; index < descList.Length; ++index)
        {
            // Only the exact id and level pair counts as a repeat; the same id at another level is
            // added normally.
            if (!this.m_TrialBuffDic.ContainsKey(new KeyValuePair<int, int>(descList[index].m_id, descList[index].m_lv)))
            {
                this.m_TrialBuffDic.Add(new KeyValuePair<int, int>(descList[index].m_id, descList[index].m_lv), descList[index]);
            }
            else
            {
                Debuger.LogWarning("TrialBuffConfig: id is repeated: " + descList[index].m_id);
            }
        }
    }
};
