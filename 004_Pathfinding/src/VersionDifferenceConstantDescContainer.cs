/*
 * Holds version difference constant rows from VersionDifferenceConstantConfig keyed by m_id,
 * keeping the first row for a repeated id. GetData returns a row by id, or null. The dictionary is
 * created in Load, so GetData needs Load to have run.
 */
using System.Collections.Generic;
using UnityEngine;

public class VersionDifferenceConstantDescContainer : DescContianer
{
    Dictionary<int, VersionDifferenceConstantDesc> m_dataDescDic;

    public VersionDifferenceConstantDesc GetData(int id)
    {
        VersionDifferenceConstantDesc VersionDifferenceConstant = null;
        m_dataDescDic.TryGetValue(id, out VersionDifferenceConstant);
        return VersionDifferenceConstant;
    }

    public override void Load()
    {
        this.m_dataDescDic = new Dictionary<int, VersionDifferenceConstantDesc>();
        string data = ResourcesManager.Instance.LoadConfigXML("VersionDifferenceConstantConfig");
        VersionDifferenceConstantDesc[] descList = VersionDifferenceConstantDesc.Parse(data);
        for (int index = 0; index < descList.Length; ++index)
        {
            // Repeats are logged and skipped, so the earliest row in the file wins.
            if (!m_dataDescDic.ContainsKey(descList[index].m_id))
            {
                m_dataDescDic.Add(descList[index].m_id, descList[index]);
            }
            else
            {
                Debuger.LogWarning("VersionDifferenceConstantConfig :id is repeated: " + descList[index].m_id);
            }
        }
    }
};
