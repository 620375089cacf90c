/*
 * Loads union war rank award rows from UnionWarRankAwardConfig keyed by m_id. Once loading is
 * done, it copies the kept rows into the public m_DataList. GetData looks rows up by id and
 * returns null when a row is absent.
 */
using System.Collections.Generic;
using UnityEngine;

public class UnionWarRankAwardDescContainer : LazyDescContainer
{

	Dictionary<int, UnionWarRankAwardDesc> m_unionWarRankAward;
    public List<UnionWarRankAwardDesc> m_DataList;
    public UnionWarRankAwardDesc GetData(int id)
    {
        UnionWarRankAwardDesc unionWarRankAward = null;
        m_unionWarRankAward.TryGetValue(id, out unionWarRankAward);
        return unionWarRankAward;
    }



    public override void Load()
    {
		this.m_unionWarRankAward = new Dictionary<int, UnionWarRankAwardDesc>();
        this.m_DataList = new List<UnionWarRankAwardDesc>();
        string data = ResourcesManager.Instance.LoadConfigXML("UnionWarRankAwardConfig");
        UnionWarRankAwardDesc[] descList = UnionWarRankAwardDesc.Parse(data);
        for (int index = 0; index < descList.Length; ++index)
        {
            if (!m_unionWarRankAward.ContainsKey(descList[index].m_id))
            {
                m_unionWarRankAward.Add(descList[index].m_id, descList[index]);
            }
            else
            {
                Debuger.LogWarning("UnionWarRankAwardConfig :id is repeated: " + descList[index].m_id);
            }
        }
        // Rebuilt from the dictionary after the loop, so the list holds one row per id; it
        // replaces the empty list created above.
        m_DataList = new List<UnionWarRankAwardDesc>(m_unionWarRankAward.Values);
    }
};
