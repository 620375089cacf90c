/*
 * Loads the "FusionTypeConfig" XML into a dictionary keyed by m_kindId and serves lookups by that
 * id, returning null for an unknown id. Load must run first because it creates the dictionary. A
 * repeated kind id keeps the first row and logs a warning for each later one.
 */
using System.Collections.Generic;

public class FusionTypeDescContainer : LazyDescContainer
{
    private Dictionary<int, FusionTypeDesc> m_kFusionTypeDescDic;

    public FusionTypeDescContainer()
    { }

    public Dictionary<int, FusionTypeDesc> FusionTypeDescDic
    {
        get { return m_kFusionTypeDescDic; }
    }

    public FusionTypeDesc GetData(int id)
    {
        FusionTypeDesc desc = null;
        m_kFusionTypeDescDic.TryGetValue(id, out desc);
        return desc;
    }

    public override void Load()
    {
        m_kFusionTypeDescDic = new Dictionary<int, FusionTypeDesc>();

        string xmlStr = ResourcesManager.Instance.LoadConfigXML("FusionTypeConfig");

        FusionTypeDesc[] resArray = FusionTypeDesc.Parse(xmlStr);
        for (int i = 0; i < resArray.Length; i++)
        {
            if (!m_kFusionTypeDescDic.ContainsKey(resArray[i].m_kindId))
            {
                m_kFusionTypeDescDic.Add(resArray[i].m_kindId, resArray[i]);
            }
            else
            {
                Debuger.LogWarning("FusionTypeConfig :id is repeated:" + resArray[i].m_kindId);
            }
        }
    }
}
