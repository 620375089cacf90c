/*
 * Indexes equipment rows from EquipmentsConfig by m_tempId and answers lookups by id, by army,
 * kind and color, and by sell and refine fields. Load must run before any query, since it creates
 * the dictionary. Unknown ids fall back to null, color 1 or not sellable.
 */
using System.Collections.Generic;

public class EquipmentsDescContainer : DescContianer
{
    private Dictionary<int, EquipmentsDesc> m_equipmentsDescDic;

    public bool IsExist(int id)
    {
        return m_equipmentsDescDic.ContainsKey(id);
    }

    public EquipmentsDesc GetEquipmentsData(int id)
    {
        EquipmentsDesc desc;
        m_equipmentsDescDic.TryGetValue(id, out desc);
        return desc;
    }

    public List<EquipmentsDesc> GetDataByArmyAndKindAndColor(int armyType, int kind, int quality)
    {
        List<EquipmentsDesc> equipmentDescList = new List<EquipmentsDesc>();
        foreach (var it in m_equipmentsDescDic.Values)
        {
            bool isArmyMatch = false;
            // A row fits an army when any entry in m_reqArmy is EArmy.Null, which accepts every
            // army, or equals armyType. The loop has no early exit, but the flag only turns true,
            // so the result is the same.
            for (int i = 0; i < it.m_reqArmy.Length; i++)
            {
                if (it.m_reqArmy[i] == (int)EArmy.Null || it.m_reqArmy[i] == armyType)
                {
                    isArmyMatch = true;
                }
            }

            // All three conditions must hold. For example, armyType 2, kind 3 and quality 4 keeps
            // only rows that allow army 2 or any army, with m_kind 3 and m_color 4.
            if (isArmyMatch && it.m_kind == kind && it.m_color == quality)
            {
                equipmentDescList.Add(it);
            }
        }
        return equipmentDescList;
    }

    public string[] GetRefineAttr(int id)
    {
        EquipmentsDesc desc = GetEquipmentsData(id);
        // Returns null when the row is missing, the array is empty, or its first element is the
        // empty string. Callers can therefore test for null alone.
        if (desc != null && desc.m_refine_attr.Length > 0 && desc.m_refine_attr[0] != string.Empty)
        {
            return desc.m_refine_attr;
        }
        return null;
    }

    public int GetEquipColor(int id)
    {
        EquipmentsDesc desc = GetEquipmentsData(id);
        if (desc != null)
        {
            return desc.m_color;
        }
        // An unknown id reports color 1.
        return 1;
    }

    public bool GetEquipEnableSell(int id)
    {
        EquipmentsDesc desc = GetEquipmentsData(id);
        // Only m_canSell equal to 1 allows selling; any other value, or a missing row, returns
        // false.
        if (desc != null && desc.m_canSell == 1)
        {
            return true;
        }
        return false;
    }

    public override void Load()
    {
        m_equipmentsDescDic = new Dictionary<int, EquipmentsDesc>();
        string text = ResourcesManager.Instance.LoadConfigXML("EquipmentsConfig");
        EquipmentsDesc[] descList = EquipmentsDesc.Parse(text);
        for (int i = 0; i < descList.Length; i++)
        {
            if (!m_equipmentsDescDic.ContainsKey(descList[i].m_tempId))
            {
                m_equipmentsDescDic.Add(descList[i].m_tempId, descList[i]);
            }
            else
            {
                Debuger.LogWarning("EquipmentsConfig :id is repeated:" + descList[i].m_tempId);
            }
        }
    }
}
