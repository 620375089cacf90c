/*
 * Loads DuobaoConfig rows into an id dictionary and builds a type-to-ids index alongside it. A row
 * can also be found from a material item, whose m_attrValue holds the target item id. Load must
 * run first, since it creates both dictionaries.
 */
using System.Collections.Generic;

public class DuoBaoDescContainer : LazyDescContainer
{
    private Dictionary<int, DuobaoDesc> m_duobaoDescDic;
	/// <summary>
	/// Maps a type to the ids of its accepted rows, in config order.
	/// </summary>
	private Dictionary<int, List<int>> m_nDuoBaoTypeDic;
    public Dictionary<int, DuobaoDesc> DuoBaoDescDic
    {
        get { return m_duobaoDescDic; }
    }

	public Dictionary<int, List<int>> DuoBaoTypeDic
	{
		get { return m_nDuoBaoTypeDic;}
	}

    public bool IsExist(int id)
    {
        return m_duobaoDescDic.ContainsKey(id);
    }

    public DuobaoDesc GetDuoBaoData(int id)
    {
        DuobaoDesc desc;
        m_duobaoDescDic.TryGetValue(id, out desc);
        return desc;
    }

    public DuobaoDesc GetDuobaoDataByMaterial(int itemId)
    {
        ItemDesc itemDesc = DataManager.Instance.ItemDescContainer.GetItemData(itemId);
        if (itemDesc != null)
        {
            // int.Parse throws FormatException when the item's attribute value is not numeric. The
            // scan then returns the first row, in dictionary value order, whose m_itemId equals
            // that parsed number.
            int id = int.Parse(itemDesc.m_attrValue);
            foreach (var each in m_duobaoDescDic.Values)
            {
                if (each.m_itemId == id)
                {
                    return each;
                }
            }
        }

        return null;
    }

	public string GetTypeName(int type)
	{
		if (m_nDuoBaoTypeDic.ContainsKey(type))
		{
			List<int> nCurList = m_nDuoBaoTypeDic[type];

			// A type's name is taken from the row of the first id in its list. An empty list or a
			// missing row gives an empty string.
			if (nCurList.Count > 0 && GetDuoBaoData(nCurList[0]) != null)
			{
				DuobaoDesc desc = GetDuoBaoData(nCurList[0]);
				return desc.m_typeName;
			}
		}

		return string.Empty;
	}

    public override void Load()
    {
        m_duobaoDescDic = new Dictionary<int, DuobaoDesc>();
		m_nDuoBaoTypeDic = new Dictionary<int, List<int>>();
        string text = ResourcesManager.Instance.LoadConfigXML("DuobaoConfig");
        DuobaoDesc[] descList = DuobaoDesc.Parse(text);
        for (int i = 0; i < descList.Length; i++)
        {
            if (!m_duobaoDescDic.ContainsKey(descList[i].m_id))
            {
                m_duobaoDescDic.Add(descList[i].m_id, descList[i]);
				// Type grouping happens only inside the accepted-id branch, so a duplicate id
				// never appears twice in a type list.
				if(!m_nDuoBaoTypeDic.ContainsKey(descList[i].m_type))
				{
					m_nDuoBaoTypeDic[descList[i].m_type] = new List<int>();
				}
				m_nDuoBaoTypeDic[descList[i].m_type].Add(descList[i].m_id);
            }
            else
            {
                Debuger.LogWarning("DuobaoConfig :id is repeated:" + descList[i].m_id);
            }
        }
    }
}
