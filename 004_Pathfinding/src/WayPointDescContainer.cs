/*
 * Holds way-point rows by id and hands out their m_way point arrays. Load must run first because
 * it creates the dictionary; it keeps the first row for each id and logs later repeats.
 */
using System.Collections.Generic;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class WayPointDescContainer : LazyDescContainer
{
    private Dictionary<int, WayPointDesc> m_WayPointDescDic = null;

    public WayPointDesc GetData(int id)
    {
        WayPointDesc value = null;
        m_WayPointDescDic.TryGetValue(id, out value);
        return value;
    }

    /// <summary>
    /// Returns 0 both for an unknown id and for a row with no points.
    /// </summary>
    public int GetWayPointCount(int id)
    {
        WayPointDesc value = GetData(id);
        if (value != null)
        {
            return value.m_way.Length;
        }

        return 0;
    }

    // way点列表
    public Vector4[] GetWayPointList(int id)
    {
        WayPointDesc value = GetData(id);

        // Id 0 is treated as having no path: it returns an empty array without a warning, while
        // any other unknown id logs one. A known id returns the row's own array, not a copy.
        if (value == null && id != 0)
        {
            Debuger.LogWarning("WayPoint id is not exist: " + id);
            return new Vector4[0];
        }

        if (value != null)
        {
            return value.m_way;
        }
        return new Vector4[0];
    }

    public override void Load()
    {
        m_WayPointDescDic = new Dictionary<int, WayPointDesc>();
        string dataText = ResourcesManager.Instance.LoadConfigXML("WayPointConfig");

        WayPointDesc[] descArray = WayPointDesc.Parse(dataText);
        for (int i = 0; i < descArray.Length; i++)
        {
            if (!m_WayPointDescDic.ContainsKey(descArray[i].m_id))
            {
                m_WayPointDescDic.Add(descArray[i].m_id, descArray[i]);
            }
            else
            {
                Debuger.LogWarning("WayPointConfig: id is repeated: " + descArray[i].m_id);
            }
        }
    }
}
